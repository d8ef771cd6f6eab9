/*
 * Sends SMS, MMS and mail notifications through the add-in's ribbon and compose regions. It then
 * checks the service's logged send line, the account balance and the folder the item ends up in.
 * Each test starts logged in as the demo account through the shared fixture. Send lines are
 * tab-separated with the transaction ID in the second field, which the SMS test passes to
 * MoveMessageToSent to finish the move out of the outbox. Mail notifications are driven by ribbon
 * toggles that are set before Send.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using OutlookMM.Forms;
using OutlookMM.Helpers;
using Xunit;

namespace OutlookMM.Tests
{
    [Collection("Addin")]
    public class SendingTests
    {
        private readonly AddinFixture addin;

        public SendingTests(AddinFixture addin)
        {
            this.addin = addin;
            addin.LogIn("demo", 1001, "demo123");
        }

        [Fact]
        public void NewSmsWithATemplateIsSentAndMovesToSent()
        {
            // RefreshTemplateRibbonMenu puts the new template into the ribbon combo that is used
            // below to insert it.
            addin.Module.TemplateManager.AddTemplate("See you at 5");
            addin.Call("RefreshTemplateRibbonMenu");
            // The service client reports the balance as text, so it is parsed here to compare
            // against the balance after sending.
            int balance = int.Parse(addin.Module.ServiceClient.SMSBalance);
            AddinFixture.Click(AddinFixture.RibbonView(addin.Outlook.ActiveExplorer().RibbonSlot, "SMS"));
            Inspector inspector = addin.Outlook.ActiveInspector();
            var item = (MobileItem)inspector.CurrentItem;
            Assert.Equal("New SMS", item.Subject);
            var region = (SMSCompose)inspector.RegionSlot.Controls[0];
            AddinFixture.Find<TextBox>(region, "tbTo").Text = "John Smith; 79123456789";
            AddinFixture.Find<TextBox>(region, "tbBody").Text = "Hello ";
            // With the caret after 'Hello ', the template is inserted at that point: 6 + 12
            // letters make the 18-letter body.
            AddinFixture.Find<TextBox>(region, "tbBody").SelectionStart = 6;
            AddinFixture.All(inspector.RibbonSlot).OfType<ComboBox>().Single(c => c.Items.Contains("See you at 5")).SelectedItem = "See you at 5";
            // 18 letters fit within the account's 160-letter ASCII limit, so the counter shows one
            // part.
            Assert.Equal("18 / 160 (1)", AddinFixture.Find<Label>(region, "lCount").Text);

            AddinFixture.Click(AddinFixture.Find<Button>(region, "bSend"));
            string line = AddinFixture.Sent("text=Hello See you at 5");
            // The originator Alpha goes out with the send. The contact name resolves to its
            // number, which comes ahead of the typed one.
            Assert.Contains("\tAlpha\t447700900123,79123456789\t", line);
            // One part times two recipients costs two from the SMS balance.
            Assert.Equal(balance - 2, int.Parse(addin.Module.ServiceClient.SMSBalance));
            // Sending moves the item to the add-in's SMS outbox and closes its inspector.
            Assert.Same(addin.Module._smsOutboxFolder, item.Parent);
            Assert.DoesNotContain(inspector, addin.Outlook.Inspectors);

            // What the handler queues on the UI thread: the item moves to SMS Sent.
            string id = (string)item.UserProperties[CustomProperties.ID].Value;
            // The second tab-separated field of the send line is the transaction ID.
            string transaction = line.Split('\t')[1];
            addin.Call("MoveMessageToSent", id, transaction);
            MobileItem sent = addin.Module._smsSentFolder.Items.Cast<MobileItem>().Single(i => (string)i.UserProperties["id"].Value == id);
            Assert.Equal(transaction, sent.UserProperties["transactionID"].Value);
            Assert.True(sent.Sent);
            Assert.Equal("Hello See you at 5", sent.Body);
            // The sent copy is a separate item, and the outbox no longer holds the original.
            Assert.DoesNotContain(item, addin.Module._smsOutboxFolder.Items.Cast<object>());
        }

        [Fact]
        public void NewMmsIsComposedPreviewedAndSentWithItsZip()
        {
            int balance = int.Parse(addin.Module.ServiceClient.MMSBalance);
            AddinFixture.Click(AddinFixture.RibbonView(addin.Outlook.ActiveExplorer().RibbonSlot, "MMS"));
            Inspector inspector = addin.Outlook.ActiveInspector();
            var item = (MobileItem)inspector.CurrentItem;
            Assert.Equal("New MMS", item.Subject);
            var region = (MMSComposeForm)inspector.RegionSlot.Controls[0];

            string picture = Path.Combine(Path.GetTempPath(), "photo.png");
            using (var bitmap = new Bitmap(40, 30))
                bitmap.Save(picture);
            AddinFixture.Modal(() => AddinFixture.Click(AddinFixture.Find<Button>(region, "bCompose")), composer =>
            {
                AddinFixture.Find<TextBox>(composer, "picture").Text = picture;
                AddinFixture.Find<TextBox>(composer, "text").Text = "Привет";
                AddinFixture.Click(AddinFixture.Find<Button>(composer, "ok"));
            });
            Assert.NotNull(AddinFixture.Find<PictureBox>(region, "pbPreview").Image);
            // The size is shown against the account's 300 KB MMS limit, and the composed picture
            // and text count as 1 KB.
            Assert.Equal("1 / 300 KB", AddinFixture.Find<Label>(region, "lSize").Text);
            // Composing attaches the picture plus a text.txt holding the text, and the SMIL body
            // refers to the picture by its file name.
            Assert.Equal(new[] { "photo.png", "text.txt" }, item.Attachments.Cast<Attachment>().Select(a => a.FileName).OrderBy(n => n));
            Assert.Contains("photo.png", item.SMILBody);

            AddinFixture.Find<TextBox>(region, "tbTo").Text = "Maria Ivanova";
            AddinFixture.Click(AddinFixture.Find<Button>(region, "bSend"));
            string line = AddinFixture.Sent("subject=New MMS");
            // The send line carries the MMS type, the recipient's resolved number, the zipped file
            // names and the encoded text file.
            Assert.Contains("\tMMS\t", line);
            Assert.Contains("\t79123456789\t", line);
            Assert.Contains("files=", line);
            Assert.Contains("encoded=text.txt", line);
            // One MMS to one recipient costs one from the MMS balance.
            Assert.Equal(balance - 1, int.Parse(addin.Module.ServiceClient.MMSBalance));
            Assert.Same(addin.Module._mmsOutboxFolder, item.Parent);
        }

        private MailItem NewMail(string subject)
        {
            var mail = (MailItem)addin.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts).Items.Add("IPM.Note");
            mail.Subject = subject;
            mail.Body = "Text of " + subject;
            // The recipient is added by display name, and the notification below expects it to
            // resolve to the contact's number.
            mail.Recipients.Add("John Smith");
            mail.Display();
            return mail;
        }

        [Fact]
        public void SentMailNotifiesItsRecipientsByCopyDeferredOrNow()
        {
            MailItem mail = NewMail("Lunch");
            Control slot = addin.Outlook.ActiveInspector().RibbonSlot;
            // The Notify toggle is set before Send, so the send notifies the recipients at once.
            AddinFixture.Click(AddinFixture.RibbonView(slot, "Notify"));
            mail.Send();
            Assert.Contains("\t447700900123\t", AddinFixture.Sent("text=Outlook User sent you a mail: Lunch"));

            mail = NewMail("Report");
            slot = addin.Outlook.ActiveInspector().RibbonSlot;
            // Copy sends the mail's text in the SMS, and Deferred opens a date picker for when the
            // SMS goes out.
            AddinFixture.Click(AddinFixture.RibbonView(slot, "Copy"));
            // Three days ahead at 10:00 local time keeps the date in the future whenever the test
            // runs.
            DateTime deferred = DateTime.Today.AddDays(3).AddHours(10);
            AddinFixture.Modal(() => AddinFixture.Click(AddinFixture.RibbonView(slot, "Deferred")),
                form => AddinFixture.Find<DateTimePicker>(form, "dtpDate").Value = deferred);
            // The ribbon shows the chosen time with two spaces between the date and the time.
            Assert.Equal(deferred.ToString("yyyy.MM.dd  HH:mm"), addin.Module.ribtbDeferredDate.Text);
            mail.Send();
            string line = AddinFixture.Sent("text=Copy of the mail Report from Outlook User to John Smith; : Text of Report");
            // The service receives the deferral in UTC as yyyyMMddHHmmss.
            Assert.Contains("deferred=" + deferred.ToUniversalTime().ToString("yyyyMMddHHmmss"), line);
        }
    }
}
