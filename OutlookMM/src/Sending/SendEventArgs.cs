using System;

namespace OutlookMM.Sending
{
    /// <summary>A message sent: the item's "id" and the service's transaction ID.</summary>
    public class SendEventArgs : EventArgs
    {
        public string ID { get; set; }
        public string TransactionID { get; set; }
    }
}
