// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), which can't be had
// outside Windows and Office. It holds the members the project calls over one in-memory store
// (default folders and the store root), seed data, and plain WinForms windows for the explorer
// and the inspectors (Windows.cs). Not the real product.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: InternalsVisibleTo("Interop.Redemption")]

namespace Microsoft.Office.Interop.Outlook
{
    public delegate void ApplicationEvents_NewMailExEventHandler(string EntryIDCollection);
    public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);

    public interface Application
    {
        NameSpace Session { get; }
        NameSpace GetNamespace(string type);
        Inspector ActiveInspector();
        Explorer ActiveExplorer();
    }

    public interface _Application : Application
    {
    }

    public class ApplicationClass : _Application
    {
        private readonly List<Inspector> inspectors = new List<Inspector>();
        private Inspector activeInspector;
        private readonly Explorer explorer;

        public ApplicationClass()
        {
            Session = new NameSpace(this);
            // Unlike Outlook, which opens the store of the user's profile, each new
            // ApplicationClass starts its own empty in-memory store and fills it with three seed
            // contacts, one Inbox mail and two calendar items.
            Seed();
            explorer = new Explorer(this);
        }

        public NameSpace Session { get; private set; }
        /// <summary>
        /// The type argument is ignored here, so any string returns the session; in Outlook, "MAPI"
        /// is the only supported namespace type.
        /// </summary>
        public NameSpace GetNamespace(string type) { return Session; }
        public Explorer ActiveExplorer() { return explorer; }
        public Inspector ActiveInspector() { return activeInspector; }
        public IList<Inspector> Inspectors { get { return inspectors.AsReadOnly(); } }

        public event ApplicationEvents_NewMailExEventHandler NewMailEx;
        public event InspectorsEvents_NewInspectorEventHandler NewInspector;
        public event Action Quit;

        /// <summary>A mail arrives in the Inbox; raises NewMailEx with its EntryID.</summary>
        public MailItem DeliverMail(string senderName, string senderAddress, string subject, string body, OlImportance importance = OlImportance.olImportanceNormal)
        {
            var mail = (MailItem)Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Items.Add("IPM.Note");
            mail.SenderName = senderName;
            mail.SenderEmailAddress = senderAddress;
            mail.Subject = subject;
            mail.Body = body;
            mail.Importance = importance;
            mail.ReceivedTime = DateTime.Now;
            mail.Recipients.Add(Session.CurrentUser.Address);
            mail.Save();
            if (NewMailEx != null) NewMailEx(mail.EntryID);
            return mail;
        }

        public void Exit()
        {
            if (Quit != null) Quit();
        }

        internal void Show(OutlookItem item)
        {
            Inspector inspector = inspectors.FirstOrDefault(i => i.CurrentItem == item);
            if (inspector == null)
            {
                inspector = new Inspector(this, item);
                inspectors.Add(inspector);
                activeInspector = inspector;
                inspector.FormClosed += (s, e) =>
                {
                    inspectors.Remove(inspector);
                    if (activeInspector == inspector) activeInspector = inspectors.LastOrDefault();
                };
                inspector.Activated += (s, e) => activeInspector = inspector;
                if (NewInspector != null) NewInspector(inspector);
                inspector.Show();
            }
            inspector.Activate();
        }

        internal void CloseInspector(OutlookItem item)
        {
            Inspector inspector = inspectors.FirstOrDefault(i => i.CurrentItem == item);
            if (inspector != null) inspector.Close();
        }

        private void Seed()
        {
            MAPIFolder contacts = Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
            AddContact(contacts, "John Smith", "john.smith@example.com", "+44 7700 900123");
            AddContact(contacts, "Maria Ivanova", "maria.ivanova@example.com", "+7 912 345 6789");
            AddContact(contacts, "Ahmed Ali", "ahmed.ali@example.com", "+973 3600 1234");

            var mail = (MailItem)Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Items.Add("IPM.Note");
            mail.SenderName = "Maria Ivanova";
            mail.SenderEmailAddress = "maria.ivanova@example.com";
            mail.Subject = "Project update";
            mail.Body = "The report is ready.";
            mail.Recipients.Add("john.smith@example.com");
            mail.Recipients.Add("ahmed.ali@example.com");
            mail.ReceivedTime = DateTime.Today.AddHours(9);
            mail.Save();

            MAPIFolder calendar = Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
            var appointment = (AppointmentItem)calendar.Items.Add("IPM.Appointment");
            appointment.Subject = "Dentist";
            appointment.Location = "City clinic";
            appointment.Start = DateTime.Today.AddDays(1).AddHours(10);
            appointment.End = appointment.Start.AddHours(1);
            appointment.Save();

            var meeting = (AppointmentItem)calendar.Items.Add("IPM.Appointment");
            meeting.Subject = "Team meeting";
            meeting.Location = "Room 2";
            meeting.Organizer = Session.CurrentUser.Name;
            meeting.MeetingStatus = OlMeetingStatus.olMeeting;
            meeting.Start = DateTime.Today.AddDays(2).AddHours(14);
            meeting.End = meeting.Start.AddMinutes(30);
            meeting.Recipients.Add("John Smith");
            meeting.Recipients.Add("ahmed.ali@example.com");
            meeting.Save();
        }

        private static void AddContact(MAPIFolder contacts, string name, string email, string mobile)
        {
            var contact = (ContactItem)contacts.Items.Add("IPM.Contact");
            contact.FullName = name;
            contact.Subject = name;
            contact.Email1Address = email;
            contact.MobileTelephoneNumber = mobile;
            contact.Save();
        }
    }

    /// <summary>The MAPI session: the store root, its default folders and every saved item by EntryID.</summary>
    public class NameSpace
    {
        private readonly Dictionary<OlDefaultFolders, MAPIFolder> defaults = new Dictionary<OlDefaultFolders, MAPIFolder>();
        private readonly Dictionary<string, OutlookItem> items = new Dictionary<string, OutlookItem>();

        internal NameSpace(ApplicationClass application)
        {
            Application = application;
            Root = new MAPIFolder(this, "Personal Folders", this);
            defaults[OlDefaultFolders.olFolderInbox] = Root.Folders.Add("Inbox");
            defaults[OlDefaultFolders.olFolderDrafts] = Root.Folders.Add("Drafts");
            defaults[OlDefaultFolders.olFolderOutbox] = Root.Folders.Add("Outbox");
            defaults[OlDefaultFolders.olFolderSentMail] = Root.Folders.Add("Sent Items");
            defaults[OlDefaultFolders.olFolderDeletedItems] = Root.Folders.Add("Deleted Items");
            defaults[OlDefaultFolders.olFolderCalendar] = Root.Folders.Add("Calendar");
            defaults[OlDefaultFolders.olFolderContacts] = Root.Folders.Add("Contacts");
            CurrentUser = new Recipient(this, "user@example.com");
            CurrentUser.Name = "Outlook User";
        }

        internal ApplicationClass Application { get; private set; }
        /// <summary>The top of the default store, parent of the default folders.</summary>
        public MAPIFolder Root { get; private set; }
        public Recipient CurrentUser { get; private set; }
        /// <summary>The session object that Redemption's MAPIOBJECT shares.</summary>
        public object MAPIOBJECT { get { return this; } }

        /// <summary>
        /// Only the seven folders added in the constructor exist here, so any other value, such as
        /// olFolderTasks or olFolderNotes, throws KeyNotFoundException, while Outlook returns that
        /// default folder.
        /// </summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders folder) { return defaults[folder]; }

        internal bool IsDefault(MAPIFolder folder) { return defaults.ContainsValue(folder); }

        /// <summary>
        /// storeID is ignored in this stub, and the lookup runs over its single in-memory store; in
        /// Outlook, the StoreID selects which store is searched.
        /// </summary>
        public object GetItemFromID(string entryID, object storeID = null)
        {
            OutlookItem item;
            if (!items.TryGetValue(entryID ?? "", out item))
                throw new COMException("The item could not be found.");
            return item;
        }

        public SelectNamesDialog GetSelectNamesDialog() { return new SelectNamesDialog(this); }

        internal void Register(OutlookItem item) { items[item.EntryID] = item; }
        internal void Forget(OutlookItem item) { items.Remove(item.EntryID); }

        /// <summary>The contact whose name, e-mail address or mobile number (digits only) matches.</summary>
        internal ContactItem FindContact(string text)
        {
            string digits = Digits(text);
            foreach (ContactItem contact in GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items.List.OfType<ContactItem>())
            {
                if (contact.FullName == text || contact.Email1Address == text || contact.Email2Address == text
                    || contact.Email3Address == text || (digits.Length > 0 && Digits(contact.MobileTelephoneNumber) == digits))
                    return contact;
            }
            return null;
        }

        private static string Digits(string text)
        {
            return new string((text ?? "").Where(char.IsDigit).ToArray());
        }
    }

    public class Recipient
    {
        private readonly NameSpace session;

        internal Recipient(NameSpace session, string text)
        {
            this.session = session;
            ContactItem contact = session.FindContact(text);
            Name = contact != null ? contact.FullName : text;
            Address = contact != null && contact.FullName == text ? contact.Email1Address : text;
            AddressEntry = new AddressEntry(session, this);
        }

        public string Name { get; internal set; }
        public string Address { get; private set; }
        public AddressEntry AddressEntry { get; private set; }
    }

    public class AddressEntry
    {
        private readonly NameSpace session;
        private readonly Recipient recipient;

        internal AddressEntry(NameSpace session, Recipient recipient)
        {
            this.session = session;
            this.recipient = recipient;
        }

        /// <summary>The contact behind the entry; an entry that is no contact throws, as a one-off address does.</summary>
        public ContactItem GetContact()
        {
            ContactItem contact = session.FindContact(recipient.Address);
            if (contact == null)
                throw new COMException("The address entry is not a contact.");
            return contact;
        }
    }

    public class Recipients : System.Collections.IEnumerable
    {
        private readonly NameSpace session;
        private readonly List<Recipient> list = new List<Recipient>();

        internal Recipients(NameSpace session)
        {
            this.session = session;
        }

        public int Count { get { return list.Count; } }
        public Recipient this[int index] { get { return list[index - 1]; } }

        /// <summary>Adds a recipient by name, address or number, or a copy of another recipient.</summary>
        public Recipient Add(object nameOrRecipient)
        {
            var other = nameOrRecipient as Recipient;
            var recipient = new Recipient(session, other != null ? other.Address : (string)nameOrRecipient);
            list.Add(recipient);
            return recipient;
        }

        public void Remove(int index) { list.RemoveAt(index - 1); }

        public System.Collections.IEnumerator GetEnumerator() { return list.ToList().GetEnumerator(); }
    }
}
