/*
 * Dialog that schedules an SMS reminder for an Outlook mail or appointment and passes it to the
 * add-in's sending manager. The recipient list lives in a temporary draft MailItem, which the
 * constructor creates and OnClosing deletes. The Select Names dialog edits that list directly,
 * while typing in tbTo is mirrored into it by tbTo_TextChanged using editmode and oldList. On Load
 * the message is built from the notification template for the item's type, with macros expanded.
 * bSend_Click gets the send time from ProcessDelay, builds the SMS in the SMS outbox through
 * Redemption, sets the reminder properties and sends it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using OutlookMessageWrapper;
using OutlookMM.Localization;
using OutlookMM.Macros;
using OutlookMM.Helpers;
using OutlookMM.Errors;
using OutlookMM.Accounts;
using OutlookMM.UserData.Notifications;
using OutlookMM.Log;
using System.Diagnostics;
using System.Runtime.InteropServices;
using OutlookMM.Sending;

namespace OutlookMM.Forms
{
    public partial class ScheduleReminderForm : Form
    {
        /// <summary>
        /// Temporary draft whose Recipients collection is the working recipient list. It exists
        /// from the constructor until OnClosing deletes it.
        /// </summary>
        private MailItem fake;
        private NotificationManager NotificationManager;
        private LocalizationManager Localization;
        private LocalizeWrapper wrapper;
        private AccountManager AccountManager;
        private OutlookMessageItemWrapper Item;
        private TraceSource Logger;

        /// <summary>
        /// Time the reminder is counted back from. When it is null, the delay controls are hidden
        /// and bSend_Click uses the current time.
        /// </summary>
        private DateTime? _start = null;
        private NotificationType type = NotificationType.None;
        /// <summary>
        /// Set after typed entries were appended and cleared by RefreshToTextbox. While it is set,
        /// a text change that keeps the entry count replaces the last recipient.
        /// </summary>
        private bool editmode = false;
        /// <summary>
        /// The tbTo entries from the previous text change, used to find which recipients were
        /// deleted.
        /// </summary>
        List<string> oldList = new List<string>();

        public ScheduleReminderForm(OutlookMessageItemWrapper item, LocalizationManager localization, DateTime? deferred = null, DateTime? start = null, NotificationType notificationType = NotificationType.None)
        {
            this.Localization = localization;
            // Set before InitializeComponent so the designer's ApplyResources calls use this
            // culture.
            Thread.CurrentThread.CurrentUICulture = this.Localization.CurrentCultureInfo;

            InitializeComponent();

            NotificationManager = AddinModule.CurrentInstance.NotificationManager;
            AccountManager = AddinModule.CurrentInstance.AccountManager;
            Logger = OutlookMM.Log.LogManager.GetLogger("OutlookMM");

            wrapper = new LocalizeWrapper(localization);
            Item = item;
            type = notificationType;

            // Creates an IPM.Note in the default Drafts folder only to hold recipients. The item's
            // recipients are copied into it by address, or by name when the address is null.
            NameSpace ns = AddinModule.CurrentInstance.OutlookApp.GetNamespace("MAPI");
            MAPIFolder drafts = ns.GetDefaultFolder(OlDefaultFolders.olFolderDrafts);
            fake = drafts.Items.Add("IPM.Note") as MailItem;

            foreach (Recipient recipient in item.Recipients)
                fake.Recipients.Add(recipient.Address ?? recipient.Name);

            FillReminderList();
            // The DataSource must be bound first. Entry 0 is the one ProcessDelay treats as "send
            // now".
            combDelay.SelectedIndex = 0;
            
            ApplyLocalization();
            dtpDate.Value = DateTime.Now;
            if (deferred.HasValue)
            {
                dtpDate.Value = deferred.Value;
                rbDate.Checked = true;
            }

            // Without a start time there is nothing to count a delay back from, so only the date
            // mode is left.
            if (!start.HasValue)
            {
                lRemindBefore.Visible = false;
                rbDelay.Visible = false;
                rbDate.Checked = true;
                combDelay.Visible = false;
            }
            _start = start;
        }

        private void SheduleReminderForm_Load(object sender, EventArgs e)
        {
            // An explicit type from the constructor is kept; None is replaced by the type derived
            // from Item.
            if (type == NotificationType.None)
                type = OutlookMM.Helpers.Converter.FromOutlookItemToNotificationType(Item);

            switch (type)
            {
                case NotificationType.ApointmentReminder:
                    tbTo.Text = NotificationManager.DefaultPhoneNumber;
                    break;
            }

            // Setting the text raises tbTo_TextChanged, which stores the shown entries in oldList.
            tbTo.Text = OutlookMM.Helpers.Converter.FromRecipientsToStringWithPhoneNumber(fake.Recipients);

            // Single needs exactly one notification of this type and throws otherwise.
            string text = NotificationManager.Notifications.Single(n => n.Type == type).Text;
            tbMessage.Text = MacrosManager.ProcessItem(text, Item);
            // Needed because the designer checks rbDelay before its CheckedChanged handler is
            // attached, so that default has not yet set the Enabled flags.
            RefreshDateControl();

        }

        private void ApplyLocalization()
        {
            this.bSend.Text = this.Localization.Sentences.SendButton;
            this.bTo.Text = this.Localization.Sentences.ToButton;
            this.Text = this.Localization.Sentences.ScheduleReminderWindowName;
            this.lRemindAt.Text = this.Localization.Sentences.SchedulereminderWindowRemindAt;
            this.lRemindBefore.Text = this.Localization.Sentences.SchedulereminderWindowRemindBefore;
        }

        /// <summary>
        /// Enables only the input that belongs to the checked radio button. Both radio buttons call
        /// this from CheckedChanged.
        /// </summary>
        private void RefreshDateControl()
        {
            this.dtpDate.Enabled = this.rbDate.Checked;
            this.combDelay.Enabled = this.rbDelay.Checked;
        }

        private void rbDelay_CheckedChanged(object sender, EventArgs e)
        {
            RefreshDateControl();
        }

        private void FillReminderList()
        {
            // Each entry shows its Title and carries a TimeSpan as Span, which ProcessDelay reads
            // through SelectedValue.
            combDelay.DataSource = wrapper.GetDelayLocalizeDatasource();
            combDelay.DisplayMember = "Title";
            combDelay.ValueMember = "Span";
        }

        private void bSend_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.TraceInformation("Compose sms by 'notify other'");

                // Starts from _start, or from now when there is none, and then ProcessDelay shifts
                // or replaces it.
                DateTime date = _start ?? DateTime.Now;
                date = ProcessDelay(date);

                MailItem mailItem = null;
                AppointmentItem appointment = null;
                bool isMail = true;

                Microsoft.Office.Interop.Outlook.Application app = AddinModule.CurrentInstance.OutlookApp;
                // The Outlook item comes from the active inspector. The SMS is built only when
                // that item is a mail or an appointment; otherwise the click does nothing and the
                // dialog stays open.
                Inspector inspector = app.ActiveInspector();
                if (inspector != null)
                {
                    mailItem = inspector.CurrentItem as MailItem;
                    if (mailItem == null)
                        appointment = inspector.CurrentItem as AppointmentItem;

                    if (appointment != null)
                        isMail = false;
                }


                if ((mailItem != null && isMail) || (appointment != null && !isMail))
                    try
                    {
                        if (!AccountManager.Current.IsLogin)
                            throw new NonLoginException();

                        // Attaches Redemption to Outlook's own MAPI session through MAPIOBJECT, so
                        // objects can be converted between the two models.
                        Redemption.RDOSession redemptionSession = new Redemption.RDOSessionClass();
                        redemptionSession.MAPIOBJECT = OutlookMM.Helpers.Utils.OLLateBoundPropertyGetHelper(app.Session, "MAPIOBJECT");

                        Redemption.RDOFolder outbox = (Redemption.RDOFolder)redemptionSession.GetRDOObjectFromOutlookObject(AddinModule.CurrentInstance._smsOutboxFolder, Missing.Value);

                        Redemption.RDOMail rdMailItem = null;
                        if (isMail)
                            rdMailItem = (Redemption.RDOMail)redemptionSession.GetRDOObjectFromOutlookObject(mailItem, Missing.Value);
                        if (!isMail)
                            rdMailItem = (Redemption.RDOMail)redemptionSession.GetRDOObjectFromOutlookObject(appointment, Missing.Value);

                        Redemption.RDOMail receiver = outbox.Items.Add("IPM.Note.Mobile.SMS");
                        string body = tbMessage.Text;
                        string sbj = NotificationManager.Notifications.Find(n => n.Type == NotificationType.EmailCopy).Text;

                        receiver.SenderName = AccountManager.Current.UserName;
                        // Each draft recipient is copied. If adding the Recipient object raises a
                        // COMException, it is added by name instead.
                        foreach (Recipient recipient in fake.Recipients)
                        {
                            try
                            {                                
                                receiver.Recipients.Add(recipient);
                            }
                            catch (COMException)
                            {
                                receiver.Recipients.Add(recipient.Name);
                            }
                            Logger.TraceInformation("Source Recipient: {0}", recipient.Name);
                        }

                        // Saving gives the item an EntryID, which is needed to reopen it as an
                        // Outlook MobileItem.
                        receiver.Save();
                        MobileItem item = app.Session.GetItemFromID(receiver.EntryID, Missing.Value) as MobileItem;

                        // Must run before the indexers below, which look up the user properties by
                        // name.
                        OutlookMM.Helpers.CustomProperties.AddCustomPropertiesToSMSItem(item);

                        item.UserProperties["id"].Value = Guid.NewGuid().ToString();
                        item.UserProperties["Deferred at"].Value = date;
                        // True only for a future send time. With delay entry 0 the time was taken
                        // in ProcessDelay and is already past here, so this is false.
                        item.UserProperties["Deferred"].Value = date > DateTime.Now;
                        item.UserProperties["is reminder"].Value = true;


                        item.Body = body;
                        item.Save();
                        Logger.TraceInformation("Composing end.");

                        // Maps the saved item onto the sending model and sets the current
                        // account's originator. Close then triggers OnClosing, which deletes the
                        // draft.
                        Sending.SMS sendingItem = new Sending.SMS();
                        var mapper = new Helpers.SMSMapper();
                        mapper.MapOutlookMobileItem(item, sendingItem);
                        sendingItem.Originator = AccountManager.Current.CurrentOriginator;
                        AddinModule.CurrentInstance.SendingManager.SendMessage(sendingItem);
                        Close();
                    }
                    catch (NonLoginException)
                    {
                        ErrorMessageBox.Show(Localization.Sentences.Error_NonLoginSending, false);
                    }
                    catch (System.Exception ex)
                    {
                        ErrorMessageBox.Show(ex.Message, false);
                    }
            }
            catch (System.Exception ex)
            {
                // Errors outside the inner try, such as those from ProcessDelay, are only logged
                // and not shown to the user.
                Logger.TraceEvent(TraceEventType.Error, 1, ex.ToString());                
            }
        }

        /// <summary>
        /// In delay mode, entry 0 returns now. Otherwise the span of a matching listed title is
        /// subtracted; if that span is zero, the span Converter parses from the typed text is used
        /// instead. For example, a start of 10:00 with a 30-minute span gives 9:30. In date mode
        /// the picker value is returned, and with neither mode checked the date is unchanged.
        /// </summary>
        private DateTime ProcessDelay(DateTime date)
        {
            if (rbDelay.Checked)
            {
                TimeSpan span = new TimeSpan();
                if (combDelay.SelectedIndex == 0)
                    return DateTime.Now;
                foreach (var localize in wrapper.GetDelayLocalizeDatasource())
                    if (localize.Title == combDelay.Text)
                    {
                        span = (TimeSpan)combDelay.SelectedValue;
                        break;
                    }

                if (span == TimeSpan.Zero)
                    span = OutlookMM.Helpers.Converter.FromStringToTimeSpan(combDelay.Text);
                date = date.Add(-span);
            }
            else
                if (rbDate.Checked)
                {
                    date = dtpDate.Value;
                }

            return date;
        }

        private void rbDate_CheckedChanged(object sender, EventArgs e)
        {
            RefreshDateControl();
        }


        /// <summary>
        /// Runs both after a send and when the user closes the window, and removes the temporary
        /// draft from Drafts.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            fake.Delete();
            base.OnClosing(e);
        }

        /// <summary>
        /// The Select Names dialog works on the draft's own Recipients, so picks change the list
        /// directly. With ForceResolution false, unresolved entries are accepted.
        /// </summary>
        private void bTo_Click(object sender, EventArgs e)
        {
            SelectNamesDialog dialog = AddinModule.CurrentInstance.OutlookApp.Session.GetSelectNamesDialog();
            dialog.SetDefaultDisplayMode(OlDefaultSelectNamesDisplayMode.olDefaultMeeting);
            dialog.ForceResolution = false;
            dialog.Recipients = fake.Recipients;
            dialog.Display();
            RefreshToTextbox();
        }

        /// <summary>
        /// Splits on ';' and ',' and drops blank entries, then mirrors the change into the draft by
        /// comparing counts.
        /// </summary>
        private void tbTo_TextChanged(object sender, EventArgs e)
        {
            List<string> recipients = tbTo.Text.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            recipients.RemoveAll(s => s.Trim().Length == 0);

            // If the count is the same while editing, the last entry was retyped. For example,
            // "a;b" becoming "a;bc" removes b and adds bc. If the count is the same without
            // editmode, nothing changes.
            if (recipients.Count == fake.Recipients.Count && editmode && recipients.Count != 0)
            {
                fake.Recipients.Remove(fake.Recipients.Count);
                AddRecipient(recipients.Last());
            }
            else
                if (recipients.Count > fake.Recipients.Count)
                {
                    // Appends the entries past the current count. For example, one recipient and
                    // the text "a;b;c" adds b and c.
                    int index = fake.Recipients.Count;
                    while (index < recipients.Count)
                        AddRecipient(recipients[index++]);
                    editmode = true;
                }
                else
                    if (recipients.Count < fake.Recipients.Count)
                    {
                        // Removes the recipients from the first position that differs from the
                        // previous list, as many as were deleted. Recipients is 1-based, hence
                        // i + 1. For example, "a;b;c;d" becoming "a;d" differs at i = 1, so
                        // recipient 2 is removed twice (b, then c).
                        for (int i = 0; i < oldList.Count; i++)
                        {
                            if (i >= recipients.Count())
                            {
                                while (recipients.Count < fake.Recipients.Count)
                                    fake.Recipients.Remove(i + 1);
                                break;
                            }
                            if (recipients[i] != oldList[i])
                            {
                                while (recipients.Count < fake.Recipients.Count)
                                    fake.Recipients.Remove(i + 1);
                                break;
                            }
                        }
                    }
            oldList = recipients.ToList();
        }

        private void AddRecipient(string name)
        {
            // Angle brackets are stripped, so "<x>" becomes "x". An entry left empty, such as
            // "<>", adds nothing.
            string address = name.Replace("<", "").Replace(">", "");
            if (address != "")
                fake.Recipients.Add(address);
        }

        private void RefreshToTextbox()
        {
            // The text is set only when it differs, because setting it raises tbTo_TextChanged.
            // editmode is cleared afterwards, so the next same-count edit does not replace the
            // last recipient.
            if (OutlookMM.Helpers.Converter.FromRecipientsToStringWithPhoneNumber(fake.Recipients) != tbTo.Text)
                tbTo.Text = OutlookMM.Helpers.Converter.FromRecipientsToStringWithPhoneNumber(fake.Recipients);
            editmode = false;
        }

        private void tbTo_Leave(object sender, EventArgs e)
        {
            RefreshToTextbox();
        }

        private bool selectingEntry;

        /// <summary>
        /// Expands the caret to the whole ';'-separated entry, without its separators. For example,
        /// in "ab;cd" with the caret at 4, prev is 2 and next is 5, so the selection starts at 3
        /// with length 2, giving "cd"; with the caret at 0 or 2 it gives "ab".
        /// </summary>
        private void tbTo_SelectionChanged(object sender, EventArgs e)
        {
            // Does nothing when the caret is at the end or the text is empty. Mono raises
            // SelectionChanged again for the selection set here, so that one is skipped.
            if (!selectingEntry && tbTo.SelectionStart < tbTo.Text.Length && tbTo.Text != "")
            {
                int indexOfPrev = 0, indexOfNext = tbTo.Text.Length;
                // Looks left from the character before the caret for the nearest ';'. indexOfPrev
                // stays 0 when there is none.
                for (int i = tbTo.SelectionStart - 1; i >= 0; i--)
                {
                    if (tbTo.Text[i] == ';')
                    {
                        indexOfPrev = i;
                        break;
                    }
                }

                for (int i = tbTo.SelectionStart; i < tbTo.Text.Length; i++)
                {
                    if (tbTo.Text[i] == ';')
                    {
                        indexOfNext = i;
                        break;
                    }
                }

                // A value of 0 means no separator was found and becomes -1, so the selection
                // starts at 0. A ';' at position 0 is treated the same way.
                if (indexOfPrev == 0)
                    indexOfPrev = -1;
                selectingEntry = true;
                tbTo.SelectionStart = indexOfPrev + 1;
                tbTo.SelectionLength = indexOfNext - indexOfPrev - 1;
                selectingEntry = false;
            }
        }
    }
}
