using System;
using System.Globalization;
using System.Reflection;
using OutlookMM.Data;
using OutlookMM.Helpers;
using OutlookMM.Settings;

namespace OutlookMM.Localization
{
    /// <summary>
    /// Holds the texts of the user's language (UserSettings.Language) and switches them when the
    /// language is changed.
    /// </summary>
    public class LocalizationManager
    {
        private readonly IDataManager DataManager;

        public LocalizationManager(IDataManager dataManager)
        {
            DataManager = dataManager;
            Load(UserSettings.Instance.Language);
        }

        public event ChangedEventHandler Changed;

        public Sentences Sentences { get; private set; }
        public string LanguageID { get; private set; }
        public CultureInfo CurrentCultureInfo { get; private set; }

        public bool IsRTL
        {
            get { return CurrentCultureInfo.TextInfo.IsRightToLeft; }
        }

        /// <summary>
        /// Keeps the language in the user settings, loads its texts and raises Changed.
        /// </summary>
        public void ChangeLanguage(string id)
        {
            Load(id);
            UserSettings.Instance.Language = id;
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        private void Load(string id)
        {
            CultureInfo culture = Converter.GetLanguage(id).CultureInfo;
            var sentences = new Sentences();
            foreach (PropertyInfo property in typeof(Sentences).GetProperties())
                property.SetValue(sentences, DataManager.GetLocalizedStringFromDB(property.Name, id), null);
            Sentences = sentences;
            CurrentCultureInfo = culture;
            LanguageID = id;
        }
    }
}
