/*
 * Checks the wrapper factory and the values its wrappers expose, using live Outlook items. NewItem
 * adds a fresh item of a given message class to Drafts. The factory is expected to map each
 * standard class to its own wrapper type, and to return null for a class it has no wrapper for and
 * for null input. The second test reads a seeded calendar meeting, a new mail and a new
 * appointment. It pins the defaults a wrapper gives for properties its item type lacks.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using OutlookMessageWrapper;
using Xunit;

namespace OutlookMM.Tests
{
    public class OutlookMessageWrapperTests
    {
        /// <summary>
        /// xUnit creates a new test-class instance for each test, so each test gets its own
        /// application object.
        /// </summary>
        private readonly ApplicationClass outlook = new ApplicationClass();

        /// <summary>
        /// Items.Add takes a message class string, so this can create items of any type, including
        /// ones no wrapper handles.
        /// </summary>
        private object NewItem(string messageClass)
        {
            return outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts).Items.Add(messageClass);
        }

        [Fact]
        public void GetMailItemPicksTheWrapperOfEachItemType()
        {
            Assert.IsType<OutlookMailItem>(OutlookMessageItemFactory.GetMailItem(NewItem("IPM.Note")));
            Assert.IsType<OutlookAppointmentItem>(OutlookMessageItemFactory.GetMailItem(NewItem("IPM.Appointment")));
            Assert.IsType<OutlookTaskItem>(OutlookMessageItemFactory.GetMailItem(NewItem("IPM.Task")));
            Assert.IsType<OutlookPostItem>(OutlookMessageItemFactory.GetMailItem(NewItem("IPM.Post")));
            Assert.IsType<OutlookContactItem>(OutlookMessageItemFactory.GetMailItem(NewItem("IPM.Contact")));
            Assert.IsType<OutlookDocumentItem>(OutlookMessageItemFactory.GetMailItem(NewItem("IPM.Document")));
            // An SMS message class has no wrapper, so the factory returns null rather than a base
            // wrapper.
            Assert.Null(OutlookMessageItemFactory.GetMailItem(NewItem("IPM.Note.Mobile.SMS")));
            Assert.Null(OutlookMessageItemFactory.GetMailItem(null));
        }

        [Fact]
        public void WrappersReadTheValuesTheMacrosUse()
        {
            // Single throws unless exactly one calendar item has this subject, so the seeded
            // calendar must hold one such meeting.
            AppointmentItem meeting = outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items
                .Cast<AppointmentItem>().Single(a => a.Subject == "Team meeting");
            using (OutlookMessageItemWrapper wrapper = OutlookMessageItemFactory.GetMailItem(meeting))
            {
                Assert.Equal("Room 2", wrapper.Location);
                Assert.Equal(meeting.Start, wrapper.Start);
                // The seeded meeting is expected to last 30 minutes from its start.
                Assert.Equal(meeting.Start.AddMinutes(30), wrapper.End);
                Assert.Equal(OlMeetingStatus.olMeeting, wrapper.MeetingStatus);
                Assert.Equal(2, wrapper.Recipients.Count);
            }

            var mail = (MailItem)NewItem("IPM.Note");
            mail.Subject = "Hello";
            mail.Body = "Text";
            mail.Recipients.Add("maria.ivanova@example.com");
            using (OutlookMessageItemWrapper wrapper = OutlookMessageItemFactory.GetMailItem(mail))
            {
                Assert.Equal("Hello", wrapper.Subject);
                Assert.Equal("Text", wrapper.Body);
                // A draft that has not been sent has no sender, so SenderName is null.
                Assert.Null(wrapper.SenderName);
                Assert.Null(wrapper.Location);
                // A mail has no start or end. The wrapper returns DateTime.MinValue for both
                // instead of throwing, and it reports a non-meeting status.
                Assert.Equal(DateTime.MinValue, wrapper.Start);
                Assert.Equal(DateTime.MinValue, wrapper.End);
                Assert.Equal(OlMeetingStatus.olNonMeeting, wrapper.MeetingStatus);
                // Outlook collections are 1-based, so index 1 is the first recipient. The added
                // address resolves to its contact's display name.
                Assert.Equal("Maria Ivanova", wrapper.Recipients[1].Name);
            }

            var appointment = (AppointmentItem)NewItem("IPM.Appointment");
            // A new, unsaved appointment also reads as DateTime.MinValue for start and end here.
            Assert.Equal(DateTime.MinValue, OutlookMessageItemFactory.GetMailItem(appointment).Start);
            Assert.Equal(DateTime.MinValue, OutlookMessageItemFactory.GetMailItem(appointment).End);
        }
    }
}
