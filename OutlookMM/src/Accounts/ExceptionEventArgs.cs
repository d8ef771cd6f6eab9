/*
 * Carries an exception to event handlers, as AccountManager does when it raises LoginError.
 */
using System;

namespace OutlookMM.Accounts
{
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
