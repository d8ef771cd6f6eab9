/*
 * SMS message holding a text body, on top of the shared mobile message base.
 */
using System;


namespace OutlookMM.Sending
{
    public class SMS : MobileBase
    {
        private string _body;

        public string Body
        {
            get => _body;
            set => _body = value;
        }

        public SMS()
        {
            // Body starts empty, so a new message reports IsEmpty until text is set. A null Body
            // also counts as empty.
            Body = string.Empty;
        }

        public bool IsEmpty
        {
            get
            {
                return String.IsNullOrEmpty(Body);
            }
        }
    }
}
