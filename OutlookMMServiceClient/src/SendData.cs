/*
 * Holds one outgoing message from the caller. The send methods copy its fields into the service's
 * own SendData.
 */
namespace OutlookMM.ServiceClient
{
    using System;

    using OutlookMM.ServiceClient.CYSAVAN;

    public class SendData
    {
        public string SMSBody { get; set; }
        public string MMSSubject { get; set; }  
        public string Recipients { get; set; }
        public bool IsDeferred { get; set; }
        public DateTime DeferredDateTime { get; set; }
        public string Originator { get; set; }
		public MessageType MessageType { get; set; }
    }
}
