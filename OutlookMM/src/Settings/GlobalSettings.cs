/*
 * Holds one process-wide object that reads configuration values through a settings manager taken
 * from a factory, and keeps each value in a nullable backing field after the first read. Each
 * getter calls GetValueDB only while its cache is empty, then parses the stored string as a bool
 * or an int. Each setter first writes the value's string form through SetValueDB and then updates
 * the cache. The language list is read-only and is built from one delimited string.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using OutlookMM.Factories;

namespace OutlookMM.Settings
{
    /// <summary>
    /// Wrap access to values of some properties.
    /// Realizes Singleton pattern.
    /// </summary>
    public class GlobalSettings : INotifyPropertyChanged
    {
		#region private fields
		/// <summary>
		/// Assigned once, in the private constructor. Every getter and setter goes through it, so
		/// the factory must be able to supply a manager when the static instance is created.
		/// </summary>
		private ISettingsManager SettingsManager;
		#endregion

        #region PropertyChange support
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check makes raising the event a no-op when nothing has subscribed.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Singleton pattern
        ///Implementation of Singleton pattern: http://msdn.microsoft.com/en-us/library/ff650316.aspx
        private static readonly GlobalSettings _instance = new GlobalSettings();

        /// <summary>
        /// Returns the single object built by the static initializer, so all callers share the same
        /// cached values.
        /// </summary>
        public static GlobalSettings Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Being private, the constructor stops other instances from being made. If the factory
        /// call throws here, the failure surfaces as a type initialization exception on the first
        /// access to Instance.
        /// </summary>
        private GlobalSettings()
        {     
            SettingsManager = Factory.GetSettingsManager();
        }
        #endregion

        #region private fields for saving results of ~ methods. 
        /// <summary>
        /// For this field, null or empty means not loaded yet. The other fields use null alone.
        /// </summary>
        private string cysavanMMServiceURL;
        private bool? showMessageType;
        private bool? mms;
        private int?  maxUnicodLetters;
        private int? otherUnicodLetters;
        private int? maxASCIILetters;
        private int? otherASCIILetters;
        private int? maxMmsSizeInKb;
        private List<string> listOfAviableLanguages;
        private bool? oneBalance;
        private bool? allowChangePassword;
		#endregion

        #region Public properties
        /// <summary>
        /// Get property from database. Reads the database until a non-empty value is cached.
        /// </summary>
        public string CysavanMMServiceURL
        {
            get
            {
                if (String.IsNullOrEmpty(cysavanMMServiceURL))
                {
                    // A null or empty result is returned as it is, but it is not kept, so the next
                    // read queries the database again.
                    cysavanMMServiceURL = SettingsManager.GetValueDB(SettingsNames.CysavanMMServiceURL);
                }

                return cysavanMMServiceURL;
            }
        }

        /// <summary>
        /// Check DataBase for ShowMessageType on first access, then use the cached value.
        /// </summary>
        public bool ShowMessageType
        {
            get
            {
                if (!showMessageType.HasValue)
                {
                    // Boolean.Parse accepts "True" or "False" in any letter case and throws on
                    // other text or on null. After a throw the cache stays empty, so the next
                    // access tries again.
                    showMessageType = Boolean.Parse(SettingsManager.GetValueDB(SettingsNames.ShowMessageType));
                }
                return showMessageType.Value;
            }
            set
            {
                // The database is written before the cache, so if SetValueDB throws, the old
                // cached value stays. bool.ToString writes "True" or "False", which the getter
                // parses back.
                SettingsManager.SetValueDB(SettingsNames.ShowMessageType, value.ToString());
                showMessageType = value;
            }
        }
        /// <summary>
        /// Uses the same lazy read and write-through pattern as ShowMessageType.
        /// </summary>
        public bool MMS
        {
            get
            {
                if (!mms.HasValue)
                {
                    mms = Boolean.Parse(SettingsManager.GetValueDB(SettingsNames.MMS));
                }
                return mms.Value;
            }
            set
            {
                SettingsManager.SetValueDB(SettingsNames.MMS, value.ToString());
                mms = value;
            }
        }

        public int MaxUnicodLetters
        {
            get
            {
                if (!maxUnicodLetters.HasValue)
                {
                    // Int32.Parse throws on empty, non-numeric or out-of-range text, for example
                    // "4294967296". When it throws, nothing is cached.
                    maxUnicodLetters = Int32.Parse(SettingsManager.GetValueDB(SettingsNames.MaxUnicodLetters));
                }
                return maxUnicodLetters.Value;
            }
            set
            {
                // int.ToString uses the current culture, and the getter's Int32.Parse reads it
                // back with the same culture.
                SettingsManager.SetValueDB(SettingsNames.MaxUnicodLetters, value.ToString());
                maxUnicodLetters = value;
            }
        }

        public int OtherUnicodLetters
        {
            get
            {
                if (!otherUnicodLetters.HasValue)
                {
                    otherUnicodLetters = Int32.Parse(SettingsManager.GetValueDB(SettingsNames.OtherUnicodLetters));
                }
                return otherUnicodLetters.Value;
            }
            set
            {
                SettingsManager.SetValueDB(SettingsNames.OtherUnicodLetters, value.ToString());
                otherUnicodLetters = value;
            }
        }

        public int MaxASCIILetters
        {
            get
            {
                if (!maxASCIILetters.HasValue)
                {
                    maxASCIILetters = Int32.Parse(SettingsManager.GetValueDB(SettingsNames.MaxASCIILetters));
                }
                return maxASCIILetters.Value;
            }
            set
            {
                SettingsManager.SetValueDB(SettingsNames.MaxASCIILetters, value.ToString());
                maxASCIILetters = value;
            }
        }

        public int OtherASCIILetters
        {
            get
            {
                if (!otherASCIILetters.HasValue)
                {
                    otherASCIILetters = Int32.Parse(SettingsManager.GetValueDB(SettingsNames.OtherASCIILetters));
                }
                return otherASCIILetters.Value;
            }
            set
            {
                SettingsManager.SetValueDB(SettingsNames.OtherASCIILetters, value.ToString());
                otherASCIILetters = value;
            }
        }

        public int MaxMmsSizeInKb 
        {
            get
            {
                if (!maxMmsSizeInKb.HasValue)
                {
                    // The value is kept exactly as stored. No range check is made, so zero or a
                    // negative number passes through.
                    maxMmsSizeInKb = Int32.Parse(SettingsManager.GetValueDB(SettingsNames.MaxMmsSizeInKb));
                }
                return maxMmsSizeInKb.Value;
            }
            set
            {
                SettingsManager.SetValueDB(SettingsNames.MaxMmsSizeInKb, value.ToString());
                maxMmsSizeInKb = value;
            }
        }

        public List<string> ListOfAviableLanguages
        {
            get
            {
                if (listOfAviableLanguages == null)
                {
                    // The empty list is assigned before the read and split. If either of them
                    // throws, this empty list stays cached, and later reads return it without
                    // querying again.
                    listOfAviableLanguages = new List<string>();
                    var dbString = SettingsManager.GetValueDB(SettingsNames.ListOfAviableLanguages);
                    // Either a semicolon or a comma separates entries.
                    var splitter = new char[] {';', ','};
                    // Pieces that are empty after trimming, such as " " between separators, are
                    // dropped.
                    var rangeList = dbString.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var item in rangeList)
                    {
                        // For example, "ru; en,, de" splits into "ru", " en" and " de", which
                        // become "ru", "en" and "de".
                        if (item.Trim().Length != 0)
                            listOfAviableLanguages.Add(item.Trim());
                    }
                    // When no entry remains, the list falls back to the single entry "en".
                    if (listOfAviableLanguages.Count == 0)
                        listOfAviableLanguages.Add("en");
                }
                // Returns the same list object each time, so any change a caller makes to it is
                // seen by every later reader.
                return listOfAviableLanguages;
            }
        }

        public bool OneBalance
        {
            get
            {
                // Comparing with null here works the same as checking HasValue in the other
                // properties.
                if (oneBalance == null)
                {
                    oneBalance = Boolean.Parse(SettingsManager.GetValueDB(SettingsNames.OneBalance));
                }
                return (bool)oneBalance;
            }
            set
            {
                SettingsManager.SetValueDB(SettingsNames.OneBalance, value.ToString());
                oneBalance = value;
            }
        }

        public bool AllowChangePassword
        {
            get
            {
                if (allowChangePassword == null)
                {
                    allowChangePassword = Boolean.Parse(SettingsManager.GetValueDB(SettingsNames.AllowChangePassword));
                    // Returns right after loading. It gives the same result as the shared return
                    // below.
                    return (bool)allowChangePassword;
                }
                return (bool)allowChangePassword;
            }
            set
            {
                SettingsManager.SetValueDB(SettingsNames.AllowChangePassword, value.ToString());
                allowChangePassword = value;
            }
        }

		#endregion
    }
}
