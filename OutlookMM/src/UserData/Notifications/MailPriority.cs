/*
 * Mail priority levels stored as integers: Low = 0, Normal = 1, High = 2.
 */
namespace OutlookMM.UserData.Notifications
{
    public enum MailPriority
    {
        Low = 0,
        Normal,
        High
    }
}
