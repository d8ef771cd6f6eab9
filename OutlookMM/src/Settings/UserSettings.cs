/*
 * Singleton that exposes typed user preferences, stored as values in settings sections through an
 * ISettingsManager. The manager is fetched from Factory once, when the instance is created, and
 * kept for the process.
 */
using System;
using System.ComponentModel;
using OutlookMM.Factories;

namespace OutlookMM.Settings
{
    public class UserSettings
    {
        ISettingsManager SettingsManager;

        /// <summary>
        /// Created during type initialization, so the settings manager captured is whatever Factory
        /// returns at that moment.
        /// </summary>
        static readonly UserSettings _instance = new UserSettings();

        private UserSettings()
        {
            SettingsManager = Factory.GetSettingsManager();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public static UserSettings Instance
        {
            get
            {
                return _instance;
            }
        }

        public bool KeepMeLogin
        {
            get
            {
                // Boolean.Parse throws when the stored value is missing or is not true or false
                // text.
                return Boolean.Parse(SettingsManager.GetValueConfig("Account", SettingsNames.KeepMeLogIn));
            }
            set
            {
                SettingsManager.SetValueConfig("Account", SettingsNames.KeepMeLogIn, value);
            }
        }

        public string Language
        {
            get
            {
                // A stored code that is not in GlobalSettings' available-languages list, including
                // a missing one, falls back to "en".
                string language = SettingsManager.GetValueConfig("Language", SettingsNames.Language);
                if (GlobalSettings.Instance.ListOfAviableLanguages.Contains(language))
                    return language;
                return "en";
            }
            set
            {
                SettingsManager.SetValueConfig("Language", SettingsNames.Language, value);
            }
        }

        public bool NotifyAboutIncoming
        {
            get
            {
                return Boolean.Parse(SettingsManager.GetValueConfig("Notifications", SettingsNames.NotifyAboutIncoming));
            }
            set
            {
                SettingsManager.SetValueConfig("Notifications", SettingsNames.NotifyAboutIncoming, value);
            }
        }

        public bool MMSEnable
        {
            get
            {
                // The value is stored by ToString() as "True" or "False", which Boolean.Parse
                // reads back.
                return Boolean.Parse(SettingsManager.GetValueUserFeature(SettingsNames.MMS));
            }
            set
            {
                SettingsManager.SetValueUserFeature(SettingsNames.MMS, value.ToString());
            }
        }
    }
}
