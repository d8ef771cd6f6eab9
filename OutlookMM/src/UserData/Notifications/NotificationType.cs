/*
 * Notification kinds numbered from 0. None is last, with value 5.
 */
namespace OutlookMM.UserData.Notifications
{
    public enum NotificationType
    {
        EmailOutgoing = 0,
        EmailCopy,
        EmailIncoming,
        ApointmentReminder,
        MeetingRequest,
        None
    }
}
