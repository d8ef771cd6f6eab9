/*
 * Tests how the add-in reacts to Outlook events and errors through the shared fixture. Incoming
 * mail that passes the filter is sent as an SMS to the default number. A mobile item's Forward and
 * AutoSave, and an explorer's selection, reach the add-in's item-events object. Exceptions queued
 * on the sending manager appear to the user as localized messages. Incoming handling is driven by
 * calling the add-in's private method directly rather than through its timer.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using OutlookMM.Errors;
using OutlookMM.ServiceClient;
using OutlookMM.Settings;
using OutlookMM.UserData.Notifications;
using Xunit;

namespace OutlookMM.Tests
{
    [Collection("Addin")]
    public class EventTests
    {
        private readonly AddinFixture addin;

        public EventTests(AddinFixture addin)
        {
            this.addin = addin;
        }

        [Fact]
        public void IncomingMailPassingTheFilterGoesToTheDefaultNumber()
        {
            addin.LogIn("demo", 1001, "demo123");
            NotificationManager notifications = addin.Module.NotificationManager;
            notifications.DefaultPhoneNumber = "+7 912 345 6789";
            // Matches subjects containing urgent that come from the boss's address and have at
            // least Normal priority.
            notifications.IncomingFilter = new Filter { Containt = "urgent", Priority = MailPriority.Normal, From = { "boss@example.com" } };
            // With the setting on, NewMailEx starts a timer whose callback stops at Mono's
            // Dispatcher.Invoke; the tests call what it would run on the UI thread.
            UserSettings.Instance.NotifyAboutIncoming = false;
            // The test expects only the first mail to pass: the second lacks urgent, the third has
            // Low importance and the fourth has another sender.
            string[] ids =
            {
                addin.Outlook.DeliverMail("Boss", "boss@example.com", "urgent report", "", OlImportance.olImportanceHigh).EntryID,
                addin.Outlook.DeliverMail("Boss", "boss@example.com", "lunch", "", OlImportance.olImportanceHigh).EntryID,
                addin.Outlook.DeliverMail("Boss", "boss@example.com", "urgent low", "", OlImportance.olImportanceLow).EntryID,
                addin.Outlook.DeliverMail("Other", "other@example.com", "urgent other", "", OlImportance.olImportanceNormal).EntryID
            };
            // The outbox is counted first, so the check holds whatever earlier tests left there.
            int outbox = addin.Module._smsOutboxFolder.Items.Count;
            // The EntryIDs are joined with commas, the form in which Outlook's NewMailEx event
            // passes them.
            addin.Call("SendSMSByIncomingMail", string.Join(",", ids));
            Assert.Equal(outbox + 1, addin.Module._smsOutboxFolder.Items.Count);
            // The number goes out as 79123456789 between tabs in the service's log, so the plus
            // sign and the spaces are dropped.
            Assert.Contains("\t79123456789\t", AddinFixture.Sent("urgent report"));
        }

        [Fact]
        public void ItemEventsForwardAutoSaveAndSelection()
        {
            var sms = (MobileItem)addin.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts).Items.Add("IPM.Note.Mobile.SMS");
            sms.Subject = "Hi there";
            sms.Display();
            // The test expects the forwarded item to carry the subject as its body.
            Assert.Equal("Hi there", ((MobileItem)sms.Forward()).Body);
            Assert.False(sms.AutoSave());
            // Closes the inspector so that the selection part below works in the explorer alone.
            addin.Outlook.ActiveInspector().Close();

            Explorer explorer = addin.Outlook.ActiveExplorer();
            explorer.SelectFolder(addin.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox));
            var list = AddinFixture.All(explorer).OfType<ListView>().Single();
            list.Items[0].Selected = true;
            // Raises the list's selection event directly, so the add-in hears of the new selection
            // without a real click.
            typeof(ListView).GetMethod("OnSelectedIndexChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(list, new object[] { EventArgs.Empty });
            var events = addin.Field<OutlookItemEventsClass>("outItemEventsObj");
            // The events object must hold the very item behind the first row, not a copy.
            Assert.Same(list.Items[0].Tag, events.ItemObj);
            Assert.True(((MailItem)events.ItemObj).AutoSave());
        }

        [Fact]
        public void SendErrorsReachTheUserLocalized()
        {
            Func<Exception, string> shown = e => AddinFixture.Modal(() => addin.Module.SendingManager.Exceptions.Enqueue(e));
            // The empty entry is left out, so "John", "" and "12" show as "John, 12".
            Assert.Contains("These numbers were rejected: John, 12", shown(new HasRejectedNumberException { RejectedNumbers = { "John", "", "12" } }));
            Assert.Contains("The message is empty.", shown(new MessageEmptyException()));
            Assert.Contains("Log in before sending.", shown(new NonLoginException()));
            Assert.Contains("No connection to the service.", shown(new TimeoutException()));
            // Timeouts and web errors both show the same connection message.
            Assert.Contains("No connection to the service.", shown(new WebException()));
            Assert.Contains("The message has no recipients.", shown(new NoRecipientsException()));
            Assert.Contains("The service gave an incorrect response.", shown(new IncorrectResponse()));
            // An exception of no known type shows its own message.
            Assert.Contains("Insufficient balance.", shown(new Exception("Insufficient balance.")));
        }
    }
}
