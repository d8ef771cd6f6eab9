using System;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using OutlookMM.Helpers;
using OutlookMM.Sending;
using OutlookMM.Settings;

namespace OutlookMM.Forms
{
    /// <summary>
    /// The form region of an SMS: recipients, the text with its letter count against the limits,
    /// templates inserted from the ribbon's template list, and send.
    /// </summary>
    public class SMSCompose : MobileComposeForm
    {
        private readonly TextBox tbBody;
        private readonly Label lCount;

        public SMSCompose()
        {
            tbBody = new TextBox { Name = "tbBody", Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            lCount = new Label { Name = "lCount", Dock = DockStyle.Bottom, Height = 20 };
            pContent.Controls.Add(tbBody);
            pContent.Controls.Add(lCount);
            tbBody.TextChanged += (s, e) =>
            {
                Item.Body = tbBody.Text;
                ShowCount();
            };
            ADXRibbonOnActionSelected_EventHandler insert = InsertTemplate;
            Load += (s, e) =>
            {
                tbBody.Text = Item.Body;
                AddinModule.CurrentInstance.ribddTemplates.OnAction += insert;
            };
            FormClosed += (s, e) => AddinModule.CurrentInstance.ribddTemplates.OnAction -= insert;
        }

        /// <summary>
        /// Letters, the limit of one message and the parts: ASCII text has MaxASCIILetters in one
        /// message and OtherASCIILetters in each part of a longer one; other text the Unicode limits.
        /// </summary>
        private void ShowCount()
        {
            bool ascii = Utils.OnlyASCII(tbBody.Text);
            int max = ascii ? GlobalSettings.Instance.MaxASCIILetters : GlobalSettings.Instance.MaxUnicodLetters;
            int other = ascii ? GlobalSettings.Instance.OtherASCIILetters : GlobalSettings.Instance.OtherUnicodLetters;
            int length = tbBody.Text.Length;
            int parts = length <= max ? 1 : (length + other - 1) / other;
            lCount.Text = string.Format("{0} / {1} ({2})", length, max, parts);
        }

        /// <summary>A template chosen in this inspector's ribbon goes in at the cursor; item 0 is the list's title.</summary>
        private void InsertTemplate(object sender, IRibbonControl control, string selectedId, int selectedIndex)
        {
            if (control.Context != InspectorObj || selectedIndex < 1)
                return;
            string body = AddinModule.CurrentInstance.TemplateManager.Templates[selectedIndex - 1].Body;
            int start = tbBody.SelectionStart;
            tbBody.Text = tbBody.Text.Insert(start, body);
            tbBody.SelectionStart = start + body.Length;
        }

        protected override MobileBase Map(MobileItem item)
        {
            var sms = new SMS();
            new SMSMapper().MapOutlookMobileItem(item, sms);
            return sms.IsEmpty ? null : sms;
        }

        protected override MAPIFolder Outbox
        {
            get { return AddinModule.CurrentInstance._smsOutboxFolder; }
        }
    }
}
