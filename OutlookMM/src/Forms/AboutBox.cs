/*
 * Builds a fixed, centered dialog in code: the brand logo on top, the product name with the
 * executing assembly's version in the middle, and a localized OK button at the bottom that closes
 * it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using OutlookMM.Branding;

namespace OutlookMM.Forms
{
    /// <summary>The brand's logo, the product and its version.</summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            var sentences = AddinModule.CurrentInstance.LocalizationManager.Sentences;
            Text = sentences.AboutGroup;
            ClientSize = new Size(360, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            var logo = new PictureBox { Name = "pbLogo", Dock = DockStyle.Top, Height = 120, SizeMode = PictureBoxSizeMode.Zoom, Image = BrandingManager.GetLogo() };
            var about = new Label
            {
                Name = "lAbout",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = "OutlookMM " + Assembly.GetExecutingAssembly().GetName().Version + Environment.NewLine + "SMS and MMS from Outlook through the CYSAVAN messaging service"
            };
            var ok = new Button { Name = "bOk", Text = sentences.ConfirmButton, Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            ok.Click += (s, e) => Close();
            // The Fill label is added first, so docking places the later Top logo and Bottom
            // button first and the label takes the space they leave.
            Controls.Add(about);
            Controls.Add(logo);
            Controls.Add(ok);
            // Enter presses OK.
            AcceptButton = ok;
        }
    }
}
