/*
 * Shows an MMS's preview and size, opens the composer on demand and builds the MMS that the base
 * form sends. On Load the item gets its properties before ShowMMS reads the "id" folder, so the
 * user property exists when Id is read. Compose builds a composer on the temp id folder, refreshes
 * it from "id", and marks it open in the add-in's openComposerLog. It then saves the item and
 * redraws, and closing the form clears that mark. Map zips the "id" folder and returns null when
 * the zip is empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using OutlookMM.Helpers;
using OutlookMM.Sending;
using OutlookMM.Settings;

namespace OutlookMM.Forms
{
    /// <summary>
    /// The form region of an MMS: recipients, the composer with its preview and size against
    /// MaxMmsSizeInKb, and send with the zipped SMIL folder. The composer works in the item's
    /// "temp id" folder; saving the item maps that folder into it and swaps the ids (see
    /// OutlookItemEventsClass), so "id" names the folder that is sent.
    /// </summary>
    public class MMSComposeForm : MobileComposeForm
    {
        private readonly PictureBox pbPreview;
        private readonly Label lSize;

        public MMSComposeForm()
        {
            pbPreview = new PictureBox { Name = "pbPreview", Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            lSize = new Label { Name = "lSize", Dock = DockStyle.Bottom, Height = 20 };
            var bCompose = new Button { Name = "bCompose", Text = Localization.Sentences.NewMMSTitle, Dock = DockStyle.Top, Height = 28 };
            bCompose.Click += (s, e) => Compose();
            // The Fill preview is added first because docking lays out the collection from its
            // end: the label and button take their edges, and the preview gets what is left.
            pContent.Controls.Add(pbPreview);
            pContent.Controls.Add(bCompose);
            pContent.Controls.Add(lSize);
            Load += (s, e) =>
            {
                AddProperties();
                ShowMMS();
            };
            FormClosed += (s, e) => AddinModule.CurrentInstance.openComposerLog[Id] = false;
        }

        private string Id
        {
            get { return (string)Item.UserProperties[CustomProperties.ID].Value; }
        }

        private void Compose()
        {
            // Read before Item.Save, which swaps the ids, so Refresh and the log entry use the
            // same folder.
            string id = Id;
            var composer = new MMSComposer.MMSComposer((string)Item.UserProperties[CustomProperties.TEMP_ID].Value);
            composer.Refresh(id);
            composer.Open();
            AddinModule.CurrentInstance.openComposerLog[id] = true;
            Item.Save();
            ShowMMS();
        }

        private void ShowMMS()
        {
            int size = MMSComposer.MMSComposer.GetSizeOfMMSInKB(Id);
            int max = GlobalSettings.Instance.MaxMmsSizeInKb;
            pbPreview.Image = MMSComposer.MMSComposer.GetPreview(Id);
            lSize.Text = string.Format("{0} / {1} KB", size, max);
            // With a 300 KB limit, 310 KB turns the label red and disables send, while exactly 300
            // KB is still allowed.
            lSize.ForeColor = size > max ? Color.Red : SystemColors.ControlText;
            bSend.Enabled = size <= max;
        }

        protected override MobileBase Map(MobileItem item)
        {
            string[] encoded;
            var mms = new MMS
            {
                ID = Id,
                Subject = item.Subject,
                Recipients = Converter.FromRecipientsToListPhoneNumbers(item.Recipients),
                Zip = MMSComposer.MMSComposer.GetMMSContentInZip(Id, out encoded)
            };
            // These file names come from the same zip call, so they match Zip.
            mms.EncodedFileNames = encoded;
            return mms.IsEmpty ? null : mms;
        }

        protected override MAPIFolder Outbox
        {
            get { return AddinModule.CurrentInstance._mmsOutboxFolder; }
        }
    }
}
