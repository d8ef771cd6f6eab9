/*
 * Checks a message on the calling thread, turns it into a SendData and sends it on a thread-pool
 * thread. The checks run in a fixed order: login, then emptiness, then recipients, and each one
 * throws to the caller. After the work is queued, a service failure is logged and put on
 * Exceptions. A success is logged and raises SendComplete. Both outcomes happen on the pool
 * thread.
 */
using System;
using System.Diagnostics;
using System.Threading;
using OutlookMM.Accounts;
using OutlookMM.Errors;
using OutlookMM.Helpers;
using OutlookMM.Log;
using OutlookMM.ServiceClient;

namespace OutlookMM.Sending
{
    /// <summary>
    /// Sends SMS and MMS through the service off the calling thread. The login, empty-message and
    /// recipient checks throw to the caller; what fails at the service goes to Exceptions, and a
    /// send that went through raises SendComplete.
    /// </summary>
    public class SendingManager
    {
        private readonly TraceSource Logger;
        private readonly IServiceClient ServiceClient;
        private readonly AccountManager AccountManager;

        public SendingManager(IServiceClient serviceClient, AccountManager accountManager)
        {
            ServiceClient = serviceClient;
            AccountManager = accountManager;
            Logger = LogManager.GetLogger("SendingManager");
            Exceptions = new ObservableErrorsQueue();
        }

        public ObservableErrorsQueue Exceptions { get; private set; }

        public event SendEventHandler SendComplete;

        public void SendMessage(MobileBase message)
        {
            // The login check comes first, so a logged-out user gets NonLoginException even for an
            // empty message.
            if (!AccountManager.Current.IsLogin)
                throw new NonLoginException();
            var sms = message as SMS;
            var mms = message as MMS;
            // The SMS and MMS casts are made once here, and the later branch uses them: a non-null
            // sms means the SMS path, otherwise the MMS path.
            if ((sms != null && sms.IsEmpty) || (mms != null && mms.IsEmpty))
                throw new MessageEmptyException();
            if (message.Recipients == null || message.Recipients.Count == 0)
                throw new NoRecipientsException();

            var data = new SendData
            {
                Originator = message.Originator,
                Recipients = string.Join(",", message.Recipients),
                IsDeferred = message.IsDeferred,
                DeferredDateTime = message.DeferredDateTime
            };
            if (sms != null)
            {
                data.SMSBody = sms.Body;
                // The message type of an SMS comes from its body, while that of an MMS comes from
                // its subject alone.
                data.MessageType = Utils.GetMessageType(sms.Body);
            }
            else
            {
                data.MMSSubject = mms.Subject;
                data.MessageType = Utils.GetMessageType(mms.Subject);
            }

            // Everything the work item uses is captured before it is queued, so SendMessage
            // returns at once with no result. The outcome arrives only through SendComplete or
            // Exceptions.
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    string transactionID = sms != null
                        ? ServiceClient.SendSMS(data)
                        : ServiceClient.SendMMS(data, mms.Zip, mms.EncodedFileNames);
                    Logger.TraceInformation("Message {0} sent, transaction {1}", message.ID, transactionID);
                    // Handlers run on the pool thread, so a Windows Forms handler has to marshal
                    // back to the UI thread before it touches controls.
                    if (SendComplete != null)
                        SendComplete(this, new SendEventArgs { ID = message.ID, TransactionID = transactionID });
                }
                catch (Exception e)
                {
                    Logger.TraceEvent(TraceEventType.Error, 0, e.ToString());
                    // Catching every exception keeps a failure from escaping the pool thread,
                    // where an unhandled exception would end the process.
                    Exceptions.Enqueue(e);
                }
            });
        }
    }
}
