/*
 * Three parameterless exception types for the cases not logged in, empty message and no
 * recipients. They carry no data, so only their type tells them apart.
 */
using System;

namespace OutlookMM.Errors
{
    public class NonLoginException : Exception
    {
        public NonLoginException()
            : base()
        { }
    }

    public class MessageEmptyException : Exception
    {
        public MessageEmptyException()
            : base()
        { }
    }

    public class NoRecipientsException : Exception
    {
        public NoRecipientsException()
            : base()
        { }
    }
}
