using System.Collections.Generic;

namespace OutlookMM.UserData.Notifications
{
    /// <summary>
    /// Which incoming mails are passed on by SMS: subject text, lowest importance and senders.
    /// </summary>
    public class Filter
    {
        public Filter()
        {
            Containt = string.Empty;
            Priority = MailPriority.Low;
            From = new List<string>();
        }

        public string ID { get; set; }
        public string Containt { get; set; }
        public MailPriority Priority { get; set; }
        public List<string> From { get; set; }
    }
}
