/*
 * Declares the storage contract for account credentials, templates, notifications, filters, the
 * default phone number, user features, localized strings, and global and per-user setting values,
 * plus loading and saving the user's XML document. Factory.GetDataManager hands callers the
 * add-in's shared implementation, or a new one.
 */
using OutlookMM.Accounts;
using OutlookMM.UserData.Templates;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using OutlookMM.UserData.Notifications;

namespace OutlookMM.Data
{
    public interface IDataManager
    {
        void AddTemplate(Template newTemplate);

        string GetLocalizedStringFromDB(string name, string lang);

        string GetValueFromGlobalDB(string name);

        string LoadDefaultPhoneNumber();

        Filter LoadUserFilter(string id);

        List<Notification> LoadUserNotifications();

        List<Template> LoadUserTemplates();

        XDocument LoadUserXMLData();

        void LogOutCurrentAccountFromDataSource();

        Account ReadSavedAccountFromDataSource();

        void RemoveAllTemplates();

        void RemoveTemplate(Guid id);

        void SaveAccountToDataSource(string CustomerID, string UserName, string Password);

        void SaveDefaultPhoneNumber(string number);

        void SaveUserFilter(Filter filter);

        void SaveUserNotifications(List<Notification> notifications);

        void SaveXDocument(XDocument document);

        bool SetValueInGlobalDB(string name, string value);

        string GetValueFromUserSettingsSource(string config, string name);

        bool SetValueInUserSettingsSource(string config, string name, object value);

        string LoadUserFeature(string id);

        void SetUserFeature(string id, string value);

        /// <summary>
        /// MMSComposer builds every message folder under this path, as an MMS subfolder followed by
        /// the message id.
        /// </summary>
        string UserDataDirectory { get; }
    }
}
