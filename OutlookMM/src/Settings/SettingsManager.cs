/*
 * Gives the add-in one settings object that forwards reads and writes of global database values,
 * user config values and user features to an injected data manager. Update copies MMS switches and
 * message limits from a service client into the global and user settings singletons. SettingsNames
 * holds the string keys for these settings.
 */
using OutlookMM.Data;
using OutlookMM.Log;
using OutlookMM.MMSComposer;
using OutlookMM.ServiceClient;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace OutlookMM.Settings
{
    public class SettingsManager : ISettingsManager
    {
        TraceSource Logger;

        private IDataManager DataManager;

        public string GetValueDB(string name)
        {
            return DataManager.GetValueFromGlobalDB(name);
        }

        public bool SetValueDB(string name, string value)
        {
            return DataManager.SetValueInGlobalDB(name, value);
        }

        public string GetValueConfig(string config, string name)
        {
            return DataManager.GetValueFromUserSettingsSource(config, name);
        }

        public bool SetValueConfig(string config, string name, object value)
        {
            return DataManager.SetValueInUserSettingsSource(config, name, value);
        }

        /// <summary>
        /// The data manager is stored as given, and every get and set method calls straight through
        /// to it.
        /// </summary>
        public SettingsManager(IDataManager datamanager)
        {
            DataManager = datamanager;
            Logger = LogManager.GetLogger("SettingsManager");
        }

        /// <summary>
        /// Returns false if reading any service value or setting any property throws. Values
        /// assigned before the failure stay changed, because nothing is rolled back; if
        /// MaxASCIILetters throws, for example, MMS, OneBalance and MMSEnable are already updated.
        /// </summary>
        public bool Update(IServiceClient service)
        {
            try
            {
                GlobalSettings.Instance.MMS=service.GlobalMMS;
                GlobalSettings.Instance.OneBalance = service.OneBalance;
                // The user-level MMS switch goes to UserSettings, while every other value goes to
                // GlobalSettings.
                UserSettings.Instance.MMSEnable = service.UserMMS;
                GlobalSettings.Instance.MaxASCIILetters = service.MaxASCIILetters;
                GlobalSettings.Instance.MaxUnicodLetters = service.MaxUnicodLetters;
                GlobalSettings.Instance.MaxMmsSizeInKb = service.MaxMmsSizeInKb;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        public void SetValueUserFeature(string id, string value)
        {
            DataManager.SetUserFeature(id, value);
        }
        public string GetValueUserFeature(string id)
        {
            return DataManager.LoadUserFeature(id);
        }
    }

    /// <summary>
    /// String keys for settings values; some spellings such as "Aviable" and "Unicod" are part of
    /// the stored key text itself.
    /// </summary>
    public static class SettingsNames
    {
        public static readonly string MMS = "mms";
        public static readonly string CysavanMMServiceURL = "CysavanMMServiceURL";
        public static readonly string ListOfAviableLanguages = "ListOfAviableLanguages";
        public static readonly string OneBalance = "OneBalance";
        public static readonly string MaxUnicodLetters = "MaxUnicodLetters";
        public static readonly string OtherUnicodLetters = "OtherUnicodLetters";
        public static readonly string MaxASCIILetters = "MaxASCIILetters";
        public static readonly string OtherASCIILetters = "OtherASCIILetters";
        public static readonly string AllowChangePassword = "AllowChangePassword";
        public static readonly string MaxMmsSizeInKb = "MaxMmsSizeInKb";
        public static readonly string ShowMessageType = "ShowMessageType";
        public static readonly string KeepMeLogIn = "KeepMeLogIn";
        public static readonly string Language = "Language";
        public static readonly string NotifyAboutIncoming = "NotifyAboutIncoming";

    }
}
