using System;
using System.Drawing;
using System.Windows.Forms;
using OutlookMM.Localization;

namespace OutlookMM.Forms
{
    /// <summary>Asks for the date and time an SMS is sent at.</summary>
    public class DeferredDateTimeForm : Form
    {
        private readonly DateTimePicker dtpDate;

        /// <param name="text">The time chosen before, or any other text for now.</param>
        public DeferredDateTimeForm(LocalizationManager localization, string text)
        {
            Text = localization.Sentences.DeferredLabel;
            ClientSize = new Size(260, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            DateTime value;
            dtpDate = new DateTimePicker
            {
                Name = "dtpDate",
                Location = new Point(12, 12),
                Width = 236,
                Format = DateTimePickerFormat.Custom,
                CustomFormat = "yyyy.MM.dd HH:mm",
                Value = DateTime.TryParse(text, out value) ? value : DateTime.Now
            };
            var ok = new Button { Name = "bOk", Text = localization.Sentences.ConfirmButton, Location = new Point(168, 44), DialogResult = DialogResult.OK };
            Controls.Add(dtpDate);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        /// <summary>Shows the form modally and returns the chosen time.</summary>
        public new DateTime Show()
        {
            ShowDialog();
            return dtpDate.Value;
        }
    }
}
