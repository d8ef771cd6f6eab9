namespace OutlookMM.UserData.Notifications
{
    /// <summary>
    /// The SMS text sent for one kind of event; it may hold the macros of OutlookMM.Macros.
    /// </summary>
    public class Notification
    {
        public NotificationType Type { get; set; }
        public string Text { get; set; }
    }
}
