/*
 * Each subclass wraps one Outlook interop item type and forwards only the properties that type can
 * supply, mapping differently named fields onto the shared ones, such as an appointment's
 * Organizer and a task's Owner both becoming SenderName. Any property a subclass does not override
 * falls back to the base default, so a caller reading through the base type gets a value of the
 * same kind for every item.
 */
using System;
using Microsoft.Office.Interop.Outlook;

namespace OutlookMessageWrapper
{
    /// <summary>
    /// One view over the Outlook item types: the values the notification macros and the reminder
    /// form read. A value the item type does not have is null, and an unset time is MinValue.
    /// </summary>
    public abstract class OutlookMessageItemWrapper : IDisposable
    {
        public virtual string Body { get { return null; } }
        public virtual string Subject { get { return null; } }
        public virtual string Location { get { return null; } }
        public virtual string SenderName { get { return null; } }
        public virtual DateTime Start { get { return DateTime.MinValue; } }
        public virtual DateTime End { get { return DateTime.MinValue; } }
        public virtual Recipients Recipients { get { return null; } }
        /// <summary>
        /// Only OutlookAppointmentItem overrides this, so every other wrapper reports olNonMeeting.
        /// </summary>
        public virtual OlMeetingStatus MeetingStatus { get { return OlMeetingStatus.olNonMeeting; } }

        public void Dispose()
        {
        }
    }

    public class OutlookMailItem : OutlookMessageItemWrapper
    {
        private readonly MailItem item;

        /// <summary>
        /// The item is stored without a null check, as in every subclass below, so a null item only
        /// shows up as a NullReferenceException when a property is first read.
        /// </summary>
        public OutlookMailItem(MailItem item)
        {
            this.item = item;
        }

        public override string Body { get { return item.Body; } }
        public override string Subject { get { return item.Subject; } }
        public override string SenderName { get { return item.SenderName; } }
        /// <summary>
        /// Location, Start and End are not overridden, so a mail wrapper gives null and
        /// DateTime.MinValue for them.
        /// </summary>
        public override Recipients Recipients { get { return item.Recipients; } }
    }

    public class OutlookAppointmentItem : OutlookMessageItemWrapper
    {
        private readonly AppointmentItem item;

        public OutlookAppointmentItem(AppointmentItem item)
        {
            this.item = item;
        }

        public override string Body { get { return item.Body; } }
        public override string Subject { get { return item.Subject; } }
        public override string Location { get { return item.Location; } }
        /// <summary>
        /// An appointment reports its organizer as SenderName.
        /// </summary>
        public override string SenderName { get { return item.Organizer; } }
        public override DateTime Start { get { return item.Start; } }
        public override DateTime End { get { return item.End; } }
        public override Recipients Recipients { get { return item.Recipients; } }
        public override OlMeetingStatus MeetingStatus { get { return item.MeetingStatus; } }
    }

    public class OutlookTaskItem : OutlookMessageItemWrapper
    {
        private readonly TaskItem item;

        public OutlookTaskItem(TaskItem item)
        {
            this.item = item;
        }

        public override string Body { get { return item.Body; } }
        public override string Subject { get { return item.Subject; } }
        public override string SenderName { get { return item.Owner; } }
        /// <summary>
        /// A task's StartDate and DueDate become Start and End, so for a task End is the due date.
        /// </summary>
        public override DateTime Start { get { return item.StartDate; } }
        public override DateTime End { get { return item.DueDate; } }
        public override Recipients Recipients { get { return item.Recipients; } }
    }

    public class OutlookPostItem : OutlookMessageItemWrapper
    {
        private readonly PostItem item;

        public OutlookPostItem(PostItem item)
        {
            this.item = item;
        }

        public override string Body { get { return item.Body; } }
        public override string Subject { get { return item.Subject; } }
        /// <summary>
        /// Recipients is not overridden, so a post item gives null recipients.
        /// </summary>
        public override string SenderName { get { return item.SenderName; } }
    }

    public class OutlookContactItem : OutlookMessageItemWrapper
    {
        private readonly ContactItem item;

        public OutlookContactItem(ContactItem item)
        {
            this.item = item;
        }

        public override string Body { get { return item.Body; } }
        /// <summary>
        /// The contact's full name stands in as Subject, and SenderName stays null.
        /// </summary>
        public override string Subject { get { return item.FullName; } }
    }

    public class OutlookDocumentItem : OutlookMessageItemWrapper
    {
        private readonly DocumentItem item;

        public OutlookDocumentItem(DocumentItem item)
        {
            this.item = item;
        }

        public override string Body { get { return item.Body; } }
        /// <summary>
        /// Only Body and Subject come from a document item, and every other value is the base
        /// default.
        /// </summary>
        public override string Subject { get { return item.Subject; } }
    }
}
