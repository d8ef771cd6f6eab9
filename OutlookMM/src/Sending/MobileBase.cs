using System;
using System.Collections.Generic;

namespace OutlookMM.Sending
{
    /// <summary>
    /// What an SMS and an MMS share: the item's "id", the originator, the recipients' numbers and
    /// the deferral.
    /// </summary>
    public abstract class MobileBase
    {
        protected MobileBase()
        {
            Recipients = new List<string>();
        }

        public string ID { get; set; }
        public string Originator { get; set; }
        public List<string> Recipients { get; set; }
        public bool IsDeferred { get; set; }
        public DateTime DeferredDateTime { get; set; }
    }
}
