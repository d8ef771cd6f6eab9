/*
 * Drives the add-in's reminder and notify-by-SMS ribbon commands on a mail draft and on seeded
 * calendar items, then checks the line the messaging service logged for each send. Every test
 * starts with the fixture logged in as the demo account. AddinFixture.Modal runs the click that
 * opens a form and lets the test fill and submit it. The appointment tests show that the
 * notify-now button appears only for a meeting. They also show that a reminder's deferral is
 * counted back from the appointment's start.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace OutlookMM.Tests
{
    /// <summary>
    /// Shares the add-in fixture with the other Addin classes. xUnit runs the tests of one
    /// collection one at a time, so they don't race on the same Outlook session and accounts.
    /// </summary>
    [Collection("Addin")]
    public class ReminderTests
    {
        private readonly AddinFixture addin;

        public ReminderTests(AddinFixture addin)
        {
            this.addin = addin;
            // Runs before each test, because xUnit constructs the class anew for every test.
            addin.LogIn("demo", 1001, "demo123");
        }

        private AppointmentItem Appointment(string subject)
        {
            // Single throws if the subject is missing from the calendar or appears more than once.
            return addin.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items.Cast<AppointmentItem>().Single(a => a.Subject == subject);
        }

        [Fact]
        public void NotifyOthersOfAMailFromTheReminderForm()
        {
            var mail = (MailItem)addin.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts).Items.Add("IPM.Note");
            mail.Subject = "Party";
            mail.Recipients.Add("ahmed.ali@example.com");
            mail.Display();
            string shown = AddinFixture.Modal(() => AddinFixture.Click(AddinFixture.RibbonView(addin.Outlook.ActiveInspector().RibbonSlot, "Notify others")), form =>
            {
                // The recipient box is prefilled with an entry of the form name <number> followed
                // by '; ' for each recipient of the mail.
                Assert.Equal("Ahmed Ali <+973 3600 1234>; ", AddinFixture.Find<RichTextBox>(form, "tbTo").Text);
                AddinFixture.Click(AddinFixture.Find<Button>(form, "bSend"));
            });
            Assert.Contains("Outlook User sent you a mail: Party", shown);
            // The number loses its plus sign and spaces. The short text needs one part, and the
            // deferred field stays empty for an immediate send.
            Assert.Contains("\t97336001234\tparts=1\tdeferred=\t", AddinFixture.Sent("text=Outlook User sent you a mail: Party"));
        }

        [Fact]
        public void AppointmentReminderIsDeferredByTheChosenDelay()
        {
            AppointmentItem dentist = Appointment("Dentist");
            dentist.Display();
            // Dentist is a plain appointment, not a meeting, so the notify-now button stays
            // hidden.
            Assert.False(addin.Field<AddinExpress.MSO.ADXRibbonButton>("ribbtnNotifyNowMeeting").Visible);
            AddinFixture.Modal(() => AddinFixture.Click(AddinFixture.RibbonView(addin.Outlook.ActiveInspector().RibbonSlot, "Schedule Reminder")), form =>
            {
                var to = AddinFixture.Find<RichTextBox>(form, "tbTo");
                to.AppendText("+44 7700 900123; +1 555 0100; +1 555 0101; +973 3600 1234");
                // One change that drops two entries (as undoing their paste does) drops both recipients.
                to.Text = to.Text.Replace("+1 555 0100; +1 555 0101; ", "");
                // Index 2 is the delay that the expectation below treats as 15 minutes before the
                // start.
                AddinFixture.Find<ComboBox>(form, "combDelay").SelectedIndex = 2;
                AddinFixture.Click(AddinFixture.Find<Button>(form, "bSend"));
            });
            // The deferral is the start minus 15 minutes, in UTC, formatted yyyyMMddHHmmss. For
            // example, a 10:00 start at UTC+3 gives 09:45 local, which is 06:45 UTC.
            string deferred = dentist.Start.AddMinutes(-15).ToUniversalTime().ToString("yyyyMMddHHmmss");
            string line = AddinFixture.Sent("text=Reminder: Dentist at City clinic");
            // Only the two numbers left after the edit are sent, joined by a comma with no spaces
            // and digits only.
            Assert.Contains("447700900123,97336001234\t", line);
            Assert.Contains("\tdeferred=" + deferred + "\t", line);
        }

        [Fact]
        public void MeetingIsNotifiedNowToItsAttendees()
        {
            Appointment("Team meeting").Display();
            // Team meeting has attendees, so the notify-now button is shown.
            Assert.True(addin.Field<AddinExpress.MSO.ADXRibbonButton>("ribbtnNotifyNowMeeting").Visible);
            AddinFixture.Click(AddinFixture.RibbonView(addin.Outlook.ActiveInspector().RibbonSlot, "Notify by SMS"));
            // The meeting's attendees get the message at once, with their numbers in attendee
            // order.
            Assert.Contains("\t447700900123,97336001234\t", AddinFixture.Sent("text=Meeting Team meeting at Room 2"));
        }
    }
}
