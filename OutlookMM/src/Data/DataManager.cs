/*
 * Keeps two XML documents in memory and on disk: a global store loaded from beside the add-in, and
 * the user's data file under the roaming application data folder. Readers query the in-memory
 * documents, and each writer changes its document and saves that whole file before returning.
 * Every public method locks one shared object, so calls from the login worker thread and from the
 * UI thread never interleave their edits. User elements that are missing are created on demand by
 * Child.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Crypt;
using OutlookMM.Accounts;
using OutlookMM.UserData.Notifications;
using OutlookMM.UserData.Templates;

namespace OutlookMM.Data
{
    /// <summary>
    /// The global store (Data\Store.sdf beside the add-in: settings, default notification texts and
    /// localized sentences) and the user's data file (UserData.xml in UserDataDirectory: config
    /// sections, user features, saved account, templates, notifications, filters and the default
    /// phone number), both XML documents.
    /// </summary>
    public class DataManager : IDataManager
    {
        /// <summary>
        /// One lock guards both documents and is held for reads too, so a query never runs while a
        /// writer on another thread is changing the tree.
        /// </summary>
        private readonly object sync = new object();
        private readonly string storePath;
        private readonly string userDataPath;
        private readonly XDocument store;
        private XDocument user;

        /// <param name="resetUserData">Starts the user's data again from the defaults.</param>
        public DataManager(bool resetUserData)
        {
            // Store.sdf is read as plain XML despite its extension; it must sit in a Data folder
            // next to the executing assembly, or Load throws.
            storePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Data", "Store.sdf");
            store = XDocument.Load(storePath);
            UserDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OutlookMM");
            // CreateDirectory does nothing when the folder already exists, so it only matters on
            // first run, before the user file can be written.
            Directory.CreateDirectory(UserDataDirectory);
            userDataPath = Path.Combine(UserDataDirectory, "UserData.xml");
            // A reset or a first run builds the defaults: keep-login off, language en and incoming
            // alerts off as config sections, the mms feature on, no templates and an empty phone
            // number. No notifications element is written, so LoadUserNotifications falls back to
            // the store.
            if (resetUserData || !File.Exists(userDataPath))
            {
                user = new XDocument(new XElement("userdata",
                    Config("Account", "KeepMeLogIn", "False"),
                    Config("Language", "Language", "en"),
                    Config("Notifications", "NotifyAboutIncoming", "False"),
                    new XElement("features", new XElement("feature", new XAttribute("id", "mms"), "True")),
                    new XElement("templates"),
                    new XElement("defaultPhoneNumber", "")));
                // Saved at once, so a reset replaces the old file on disk even if nothing else is
                // written this session.
                Save();
            }
            else
                user = XDocument.Load(userDataPath);
        }

        public string UserDataDirectory { get; private set; }

        /// <summary>
        /// Builds one section holding one named value; Config("Language", "Language", "en") gives
        /// &lt;config name="Language"&gt;&lt;value
        /// name="Language"&gt;en&lt;/value&gt;&lt;/config&gt;, the shape
        /// GetValueFromUserSettingsSource reads.
        /// </summary>
        private static XElement Config(string config, string name, string value)
        {
            return new XElement("config", new XAttribute("name", config), new XElement("value", new XAttribute("name", name), value));
        }

        private XElement Root { get { return user.Root; } }

        /// <summary>
        /// Returns the root's first child of that name, adding an empty one when there is none;
        /// that addition is only in memory and reaches disk with the next Save, even when the
        /// caller only reads.
        /// </summary>
        private XElement Child(string name)
        {
            XElement element = Root.Element(name);
            if (element == null)
            {
                element = new XElement(name);
                Root.Add(element);
            }
            return element;
        }

        private void Save()
        {
            user.Save(userDataPath);
        }

        #region Global store

        /// <summary>
        /// The first setting whose name attribute matches, or null when none does; the store root
        /// must have a settings element.
        /// </summary>
        public string GetValueFromGlobalDB(string name)
        {
            lock (sync)
                return store.Root.Element("settings").Elements("setting").Where(s => (string)s.Attribute("name") == name)
                    .Select(s => (string)s.Attribute("value")).FirstOrDefault();
        }

        /// <summary>
        /// Updates or appends the setting and rewrites the store file next to the add-in; the
        /// result is true whenever the save does not throw.
        /// </summary>
        public bool SetValueInGlobalDB(string name, string value)
        {
            lock (sync)
            {
                XElement settings = store.Root.Element("settings");
                XElement setting = settings.Elements("setting").FirstOrDefault(s => (string)s.Attribute("name") == name);
                if (setting == null)
                {
                    setting = new XElement("setting", new XAttribute("name", name));
                    settings.Add(setting);
                }
                setting.SetAttributeValue("value", value);
                store.Save(storePath);
                return true;
            }
        }

        /// <summary>The sentence in the language, or in English when it has none there.</summary>
        public string GetLocalizedStringFromDB(string name, string lang)
        {
            lock (sync)
            {
                // Sentences are found by their name attribute, and a sentence holds child elements
                // named by language code.
                XElement sentence = store.Root.Element("sentences").Elements("sentence").FirstOrDefault(s => (string)s.Attribute("name") == name);
                if (sentence == null)
                    return null;
                // Falls back to the en child when the language has none, so lang "fr" on a
                // sentence with only <en> returns the English text; null when neither child
                // exists.
                return (string)sentence.Element(lang) ?? (string)sentence.Element("en");
            }
        }

        #endregion

        #region User settings and features

        /// <summary>
        /// Elements("value") runs over every config section with that name, so duplicate sections
        /// are searched in document order and the first matching value wins; null when the section
        /// or the value is missing.
        /// </summary>
        public string GetValueFromUserSettingsSource(string config, string name)
        {
            lock (sync)
                return Root.Elements("config").Where(c => (string)c.Attribute("name") == config).Elements("value")
                    .Where(v => (string)v.Attribute("name") == name).Select(v => v.Value).FirstOrDefault();
        }

        /// <summary>
        /// Creates the section and the value when absent, stores the value as text and saves the
        /// user file; Convert.ToString turns true into "True", the form the defaults use, and null
        /// into an empty string.
        /// </summary>
        public bool SetValueInUserSettingsSource(string config, string name, object value)
        {
            lock (sync)
            {
                XElement section = Root.Elements("config").FirstOrDefault(c => (string)c.Attribute("name") == config);
                if (section == null)
                {
                    section = new XElement("config", new XAttribute("name", config));
                    Root.Add(section);
                }
                XElement element = section.Elements("value").FirstOrDefault(v => (string)v.Attribute("name") == name);
                if (element == null)
                {
                    element = new XElement("value", new XAttribute("name", name));
                    section.Add(element);
                }
                element.Value = Convert.ToString(value);
                Save();
                return true;
            }
        }

        /// <summary>
        /// Null when the feature is missing; Child may add an empty features element to the
        /// in-memory document.
        /// </summary>
        public string LoadUserFeature(string id)
        {
            lock (sync)
                return Child("features").Elements("feature").Where(f => (string)f.Attribute("id") == id).Select(f => f.Value).FirstOrDefault();
        }

        /// <summary>
        /// The feature's text is replaced, or a new feature appended, and then the file is saved.
        /// </summary>
        public void SetUserFeature(string id, string value)
        {
            lock (sync)
            {
                XElement features = Child("features");
                XElement feature = features.Elements("feature").FirstOrDefault(f => (string)f.Attribute("id") == id);
                if (feature == null)
                {
                    feature = new XElement("feature", new XAttribute("id", id));
                    features.Add(feature);
                }
                feature.Value = value;
                Save();
            }
        }

        /// <summary>
        /// Hands out a deep copy, so a caller can edit it freely; nothing reaches the kept data
        /// until SaveXDocument.
        /// </summary>
        public XDocument LoadUserXMLData()
        {
            lock (sync)
                return new XDocument(user);
        }

        public void SaveXDocument(XDocument document)
        {
            lock (sync)
            {
                // Copies the caller's document in, so its later edits do not leak into the kept
                // tree; the file is then rewritten from the copy.
                user = new XDocument(document);
                Save();
            }
        }

        #endregion

        #region Account

        public void SaveAccountToDataSource(string CustomerID, string UserName, string Password)
        {
            lock (sync)
            {
                // Removing every account element first keeps at most one saved account, the one
                // ReadSavedAccountFromDataSource reads.
                Root.Elements("account").Remove();
                Root.Add(new XElement("account", new XAttribute("customerId", CustomerID), new XAttribute("userName", UserName),
                    new XAttribute("password", DesCrypto.Encode(Password))));
                Save();
            }
        }

        /// <summary>The saved account, or null when none is saved.</summary>
        public Account ReadSavedAccountFromDataSource()
        {
            lock (sync)
            {
                XElement account = Root.Element("account");
                if (account == null)
                    return null;
                // The result carries only the credentials: IsLogin stays false and Originators
                // empty, so a login is still needed; the int cast throws when customerId is
                // missing or not a number.
                return new Account
                {
                    CustomerID = (int)account.Attribute("customerId"),
                    UserName = (string)account.Attribute("userName"),
                    Password = DesCrypto.Decode((string)account.Attribute("password"))
                };
            }
        }

        public void LogOutCurrentAccountFromDataSource()
        {
            lock (sync)
            {
                // Only the saved credentials go; every other part of the user data stays.
                Root.Elements("account").Remove();
                Save();
            }
        }

        #endregion

        #region Templates

        public List<Template> LoadUserTemplates()
        {
            // Each template's text is its body and its id attribute is parsed as a Guid, which
            // throws on a malformed id.
            lock (sync)
                return Child("templates").Elements("template").Select(t => new Template(t.Value, (Guid)t.Attribute("id"))).ToList();
        }

        public void AddTemplate(Template newTemplate)
        {
            lock (sync)
            {
                // Appended with no check for an existing template of the same id.
                Child("templates").Add(new XElement("template", new XAttribute("id", newTemplate.ID), newTemplate.Body));
                Save();
            }
        }

        public void RemoveTemplate(Guid id)
        {
            lock (sync)
            {
                // Removes every template with the id; when none matches nothing changes, but the
                // file is still saved.
                Child("templates").Elements("template").Where(t => (Guid)t.Attribute("id") == id).Remove();
                Save();
            }
        }

        public void RemoveAllTemplates()
        {
            lock (sync)
            {
                // RemoveAll clears the children and attributes of the templates element but keeps
                // the element itself.
                Child("templates").RemoveAll();
                Save();
            }
        }

        #endregion

        #region Notifications

        /// <summary>The user's texts, or the store's default texts until the user saves some.</summary>
        public List<Notification> LoadUserNotifications()
        {
            lock (sync)
            {
                // Until the user file has a notifications element the store's default texts are
                // returned; once saved, the user's list replaces them entirely.
                XElement notifications = Root.Element("notifications") ?? store.Root.Element("notifications");
                // Each type attribute is parsed by name, case-sensitively; a name the enum lacks
                // throws ArgumentException.
                return notifications.Elements("notification").Select(n => new Notification
                {
                    Type = (NotificationType)Enum.Parse(typeof(NotificationType), (string)n.Attribute("type")),
                    Text = n.Value
                }).ToList();
            }
        }

        public void SaveUserNotifications(List<Notification> notifications)
        {
            lock (sync)
            {
                // The old list is replaced whole; XAttribute writes the enum's name, which
                // LoadUserNotifications parses back.
                Root.Elements("notifications").Remove();
                Root.Add(new XElement("notifications", notifications.Select(n =>
                    new XElement("notification", new XAttribute("type", n.Type), n.Text))));
                Save();
            }
        }

        public string LoadDefaultPhoneNumber()
        {
            // Child makes an empty element when there is none, so this returns an empty string
            // rather than null.
            lock (sync)
                return Child("defaultPhoneNumber").Value;
        }

        public void SaveDefaultPhoneNumber(string number)
        {
            lock (sync)
            {
                // Null is stored as an empty string, so the element keeps a text value.
                Child("defaultPhoneNumber").Value = number ?? string.Empty;
                Save();
            }
        }

        /// <summary>The saved filter, or one that lets every mail through.</summary>
        public Filter LoadUserFilter(string id)
        {
            lock (sync)
            {
                // Without a saved filter the new one keeps only its id and Filter's own defaults.
                var filter = new Filter { ID = id };
                // Filters sit directly under the root, one element per id.
                XElement saved = Root.Elements("filter").FirstOrDefault(f => (string)f.Attribute("id") == id);
                if (saved != null)
                {
                    // The attribute name containt matches the property and what SaveUserFilter
                    // writes; the priority is parsed by enum name.
                    filter.Containt = (string)saved.Attribute("containt");
                    filter.Priority = (MailPriority)Enum.Parse(typeof(MailPriority), (string)saved.Attribute("priority"));
                    filter.From = saved.Elements("from").Select(f => f.Value).ToList();
                }
                return filter;
            }
        }

        public void SaveUserFilter(Filter filter)
        {
            lock (sync)
            {
                // Replaces any filter with the same id; a null Containt becomes an empty
                // attribute, and From must not be null because it is enumerated.
                Root.Elements("filter").Where(f => (string)f.Attribute("id") == filter.ID).Remove();
                Root.Add(new XElement("filter", new XAttribute("id", filter.ID), new XAttribute("containt", filter.Containt ?? ""),
                    new XAttribute("priority", filter.Priority), filter.From.Select(f => new XElement("from", f))));
                Save();
            }
        }

        #endregion
    }
}
