/*
 * Builds a settings dialog in code from NotificationManager's current values: one multiline box
 * per notification, then the default phone number, the incoming-mail switch, and the incoming
 * filter's subject text, priority and senders. Nothing is written until OK, when Save copies each
 * box back into its notification and saves them, sets the phone number and a new filter on the
 * NotificationManager, stores the switch in the user settings and closes the dialog. Help opens a
 * separate help dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OutlookMM.Localization;
using OutlookMM.Settings;
using OutlookMM.UserData.Notifications;

namespace OutlookMM.Forms
{
    /// <summary>
    /// The SMS text of each notification type (with macros, see the help), the phone number that
    /// incoming-mail alerts go to, whether they are sent, and the filter mails must pass.
    /// </summary>
    public class NotificationConfiguration : Form
    {
        /// <summary>
        /// English row titles; a type missing here is labelled by its enum name.
        /// </summary>
        private static readonly Dictionary<NotificationType, string> Titles = new Dictionary<NotificationType, string>
        {
            { NotificationType.EmailOutgoing, "Outgoing mail" },
            { NotificationType.EmailCopy, "Copy of a mail" },
            { NotificationType.EmailIncoming, "Incoming mail" },
            { NotificationType.ApointmentReminder, "Appointment reminder" },
            { NotificationType.MeetingRequest, "Meeting" }
        };

        private readonly LocalizationManager Localization;
        private readonly NotificationManager NotificationManager;
        /// <summary>
        /// Maps each notification type to its box, so Save can read the edited texts back; the keys
        /// come from the manager's list.
        /// </summary>
        private readonly Dictionary<NotificationType, TextBox> texts = new Dictionary<NotificationType, TextBox>();
        private readonly TextBox tbPhone, tbContains, tbFrom;
        private readonly ComboBox cbPriority;
        private readonly CheckBox cbNotifyIncoming;

        public NotificationConfiguration(LocalizationManager localization)
        {
            Localization = localization;
            NotificationManager = AddinModule.CurrentInstance.NotificationManager;
            Text = Localization.Sentences.SettingsNotificationsButton;
            ClientSize = new Size(520, 400);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            RightToLeft = Localization.IsRTL ? RightToLeft.Yes : RightToLeft.No;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (Notification notification in NotificationManager.Notifications)
            {
                var box = new TextBox { Name = "tb" + notification.Type, Text = notification.Text, Multiline = true, Height = 40, Dock = DockStyle.Fill };
                // With two notifications of one type the later box replaces the earlier one here,
                // and Save writes its text into both.
                texts[notification.Type] = box;
                Row(table, Titles.ContainsKey(notification.Type) ? Titles[notification.Type] : notification.Type.ToString(), box);
            }
            tbPhone = new TextBox { Name = "tbPhone", Text = NotificationManager.DefaultPhoneNumber, Dock = DockStyle.Fill };
            Row(table, "Default phone number", tbPhone);
            cbNotifyIncoming = new CheckBox { Name = "cbNotifyIncoming", Text = "Send incoming mails by SMS", Checked = UserSettings.Instance.NotifyAboutIncoming, AutoSize = true };
            Row(table, "", cbNotifyIncoming);
            Filter filter = NotificationManager.IncomingFilter;
            tbContains = new TextBox { Name = "tbContains", Text = filter.Containt, Dock = DockStyle.Fill };
            Row(table, "Subject contains", tbContains);
            cbPriority = new ComboBox { Name = "cbPriority", DropDownStyle = ComboBoxStyle.DropDownList };
            // The choices are the enum's names, so the filter's priority is selected by its name
            // and Save parses the chosen name back; Save needs an item to be selected.
            cbPriority.Items.AddRange(Enum.GetNames(typeof(MailPriority)));
            cbPriority.SelectedItem = filter.Priority.ToString();
            Row(table, "Importance at least", cbPriority);
            // Senders are shown joined by "; " and read back by splitting on ';' or ','.
            tbFrom = new TextBox { Name = "tbFrom", Text = string.Join("; ", filter.From), Dock = DockStyle.Fill };
            Row(table, "From (separated by ;)", tbFrom);

            // Right-to-left flow puts the first button added, OK, at the right edge with Help to
            // its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var ok = new Button { Name = "bOk", Text = Localization.Sentences.ConfirmButton };
            ok.Click += (s, e) => Save();
            var help = new Button { Name = "bHelp", Text = Localization.Sentences.Help };
            help.Click += (s, e) => new NotificationsHelpForm(Localization).ShowDialog();
            buttons.Controls.Add(ok);
            buttons.Controls.Add(help);
            // The Fill table is added before the Bottom buttons, so it takes only the space they
            // leave.
            Controls.Add(table);
            Controls.Add(buttons);
        }

        /// <summary>
        /// With two columns each call fills one row, the title on the left and the control on the
        /// right; rows are added as needed.
        /// </summary>
        private static void Row(TableLayoutPanel table, string title, Control control)
        {
            table.Controls.Add(new Label { Text = title, AutoSize = true });
            table.Controls.Add(control);
        }

        private void Save()
        {
            // The edited texts go into the manager's own notification objects, which
            // SaveNotifications then writes.
            foreach (Notification notification in NotificationManager.Notifications)
                notification.Text = texts[notification.Type].Text;
            NotificationManager.SaveNotifications();
            NotificationManager.DefaultPhoneNumber = tbPhone.Text.Trim();
            NotificationManager.IncomingFilter = new Filter
            {
                Containt = tbContains.Text,
                Priority = (MailPriority)Enum.Parse(typeof(MailPriority), (string)cbPriority.SelectedItem),
                From = tbFrom.Text.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(f => f.Trim()).Where(f => f.Length > 0).ToList()
            };
            // The incoming switch is kept in UserSettings, not in the NotificationManager.
            UserSettings.Instance.NotifyAboutIncoming = cbNotifyIncoming.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
