/*
 * Loads the notification texts, the default phone number and the incoming filter once, in the
 * constructor, and then serves them from memory. The phone number and the filter are written to
 * the store as soon as they are set. The notification list is written only when SaveNotifications
 * is called.
 */
using System.Collections.Generic;
using OutlookMM.Data;

namespace OutlookMM.UserData.Notifications
{
    /// <summary>
    /// The user's notification texts, the phone number that incoming-mail alerts go to and the
    /// filter those mails must pass.
    /// </summary>
    public class NotificationManager
    {
        public const string IncomingFilterID = "Incoming";

        private readonly IDataManager DataManager;
        private string defaultPhoneNumber;
        private Filter incomingFilter;

        public NotificationManager(IDataManager dataManager)
        {
            DataManager = dataManager;
            Notifications = DataManager.LoadUserNotifications();
            defaultPhoneNumber = DataManager.LoadDefaultPhoneNumber();
            incomingFilter = DataManager.LoadUserFilter(IncomingFilterID);
        }

        /// <summary>One text per notification type; SaveNotifications keeps changes.</summary>
        public List<Notification> Notifications { get; private set; }

        public string DefaultPhoneNumber
        {
            get { return defaultPhoneNumber; }
            set
            {
                // The value is saved before the field changes, so if saving throws, the old number
                // stays in use.
                DataManager.SaveDefaultPhoneNumber(value);
                defaultPhoneNumber = value;
            }
        }

        public Filter IncomingFilter
        {
            get { return incomingFilter; }
            set
            {
                // The ID is forced to Incoming on the object passed in, so any filter assigned
                // here is stored under that key. A null value throws here, before anything is
                // saved.
                value.ID = IncomingFilterID;
                DataManager.SaveUserFilter(value);
                incomingFilter = value;
            }
        }

        public void SaveNotifications()
        {
            DataManager.SaveUserNotifications(Notifications);
        }
    }
}
