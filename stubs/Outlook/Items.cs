// Stand-in for Outlook's object model: folders, items, user properties and attachments over one
// in-memory store (see Application.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public delegate void ItemCancelEventHandler(ref bool Cancel);
    public delegate void ItemForwardEventHandler(object Forward, ref bool Cancel);
    public delegate void ItemsItemAddEventHandler(object Item);

    public class MAPIFolder
    {
        internal readonly NameSpace Session;

        internal MAPIFolder(NameSpace session, string name, object parent)
        {
            Session = session;
            Name = name;
            Parent = parent;
            EntryID = Guid.NewGuid().ToString("N");
            Folders = new Folders(this);
            Items = new Items(this);
        }

        public string Name { get; set; }
        public string EntryID { get; private set; }
        public object Parent { get; private set; }
        public Folders Folders { get; private set; }
        public Items Items { get; private set; }
    }

    public class Folders : IEnumerable
    {
        private readonly MAPIFolder owner;
        private readonly List<MAPIFolder> list = new List<MAPIFolder>();

        internal Folders(MAPIFolder owner)
        {
            this.owner = owner;
        }

        public int Count { get { return list.Count; } }
        /// <summary>
        /// A name with no matching folder gives null in this stub, where Outlook raises an error.
        /// </summary>
        public MAPIFolder this[object index]
        {
            get { return index is string ? list.FirstOrDefault(f => f.Name == (string)index) : list[(int)index - 1]; }
        }

        /// <summary>
        /// The type argument is ignored and a duplicate name is accepted, where Outlook uses type
        /// for the folder's kind and rejects a duplicate name.
        /// </summary>
        public MAPIFolder Add(string name, object type = null)
        {
            var folder = new MAPIFolder(owner.Session, name, owner);
            list.Add(folder);
            return folder;
        }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Items : IEnumerable
    {
        private readonly MAPIFolder folder;
        internal readonly List<OutlookItem> List = new List<OutlookItem>();

        internal Items(MAPIFolder folder)
        {
            this.folder = folder;
        }

        public event ItemsItemAddEventHandler ItemAdd;
        public event ItemsItemAddEventHandler ItemChange;
        public event Action ItemRemove;

        public int Count { get { return List.Count; } }
        public object this[int index] { get { return List[index - 1]; } }

        /// <summary>Creates an unsaved item of the message class in this folder.</summary>
        public object Add(object type)
        {
            // A non-string type, such as an OlItemType value, or none gives IPM.Note here, where
            // Outlook maps OlItemType and, with no type, uses the folder's default item type.
            string messageClass = type as string ?? "IPM.Note";
            OutlookItem item;
            if (messageClass.StartsWith("IPM.Note.Mobile")) item = new MobileItem();
            else if (messageClass.StartsWith("IPM.Appointment")) item = new AppointmentItem();
            else if (messageClass.StartsWith("IPM.Contact")) item = new ContactItem();
            else if (messageClass.StartsWith("IPM.Task")) item = new TaskItem();
            else if (messageClass.StartsWith("IPM.Post")) item = new PostItem();
            else if (messageClass.StartsWith("IPM.Document")) item = new DocumentItem();
            else item = new MailItem();
            item.MessageClass = messageClass;
            item.Attach(folder);
            List.Add(item);
            return item;
        }

        internal void Insert(OutlookItem item)
        {
            List.Add(item);
            if (item.EntryID != "" && ItemAdd != null) ItemAdd(item);
        }

        internal void Saved(OutlookItem item, bool isNew)
        {
            var handler = isNew ? ItemAdd : ItemChange;
            if (handler != null) handler(item);
        }

        internal void Remove(OutlookItem item)
        {
            if (List.Remove(item) && ItemRemove != null) ItemRemove();
        }

        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }
    }

    /// <summary>What every item of the store has: identity, text, properties, attachments, events.</summary>
    public abstract class OutlookItem
    {
        internal NameSpace Session;

        protected OutlookItem()
        {
            EntryID = "";
            Subject = "";
            Body = "";
            UserProperties = new UserProperties();
            Attachments = new Attachments();
        }

        internal void Attach(MAPIFolder folder)
        {
            Session = folder.Session;
            Parent = folder;
            if (Recipients == null && HasRecipients) Recipients = new Recipients(Session);
        }

        protected virtual bool HasRecipients { get { return false; } }
        internal Recipients Recipients { get; set; }

        public MAPIFolder Parent { get; private set; }
        public string EntryID { get; private set; }
        public string MessageClass { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public UserProperties UserProperties { get; private set; }
        public Attachments Attachments { get; private set; }
        public bool Saved { get; private set; }

        public event ItemCancelEventHandler Write;
        public event ItemCancelEventHandler BeforeAutoSave;

        public void Save()
        {
            bool cancel = false;
            if (Write != null) Write(ref cancel);
            if (cancel) return;
            bool isNew = EntryID == "";
            if (isNew)
            {
                EntryID = Guid.NewGuid().ToString("N").ToUpper();
                Session.Register(this);
            }
            Saved = true;
            Parent.Items.Saved(this, isNew);
        }

        /// <summary>Outlook's periodic save of an open item; the add-in may cancel it.</summary>
        public bool AutoSave()
        {
            bool cancel = false;
            if (BeforeAutoSave != null) BeforeAutoSave(ref cancel);
            if (!cancel) Save();
            return !cancel;
        }

        /// <summary>
        /// The item leaves the store entirely here, where Outlook moves it to Deleted Items.
        /// </summary>
        public void Delete()
        {
            Parent.Items.Remove(this);
            Session.Forget(this);
        }

        /// <summary>Saves the item into the destination folder (raising Write) and returns it.</summary>
        public object Move(MAPIFolder destination)
        {
            bool cancel = false;
            if (Write != null) Write(ref cancel);
            Parent.Items.Remove(this);
            Parent = destination;
            destination.Items.Insert(this);
            return this;
        }

        /// <summary>
        /// The modal argument is ignored, where Outlook shows the inspector modally when it is
        /// true.
        /// </summary>
        public void Display(object modal = null)
        {
            Session.Application.Show(this);
        }

        /// <summary>
        /// The saveMode argument is ignored, where Outlook uses it to save, discard or prompt for
        /// changes.
        /// </summary>
        public void Close(object saveMode = null)
        {
            Session.Application.CloseInspector(this);
        }

        /// <summary>Copies text, recipients and attachments into a new item of the same class.</summary>
        protected OutlookItem CopyInto(string messageClass)
        {
            var copy = (OutlookItem)Parent.Items.Add(messageClass);
            copy.Subject = Subject;
            copy.Body = Body;
            foreach (Attachment a in Attachments) copy.Attachments.Add(a);
            return copy;
        }
    }

    public interface _MailItem
    {
        Recipients Recipients { get; }
    }

    /// <summary>Items that are sent: mail and mobile messages.</summary>
    public abstract class SendableItem : OutlookItem, _MailItem
    {
        public SendableItem()
        {
            Importance = OlImportance.olImportanceNormal;
        }

        protected override bool HasRecipients { get { return true; } }
        public new Recipients Recipients { get { return base.Recipients; } set { base.Recipients = value; } }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public OlImportance Importance { get; set; }
        public bool Sent { get; set; }
        public DateTime SentOn { get; set; }
        public DateTime ReceivedTime { get; set; }

        public event ItemCancelEventHandler Sending;
        public event ItemForwardEventHandler Forwarding;

        /// <summary>Raises Send; unless cancelled the item goes to the Sent Items folder.</summary>
        public void Send()
        {
            bool cancel = false;
            if (Sending != null) Sending(ref cancel);
            if (cancel) return;
            Sent = true;
            SentOn = DateTime.Now;
            if (EntryID == "") Save();
            Move(Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail));
            Close();
        }

        public object Forward()
        {
            var copy = (SendableItem)CopyInto(MessageClass);
            bool cancel = false;
            if (Forwarding != null) Forwarding(copy, ref cancel);
            if (cancel)
            {
                copy.Parent.Items.Remove(copy);
                return null;
            }
            return copy;
        }
    }

    public class MailItem : SendableItem
    {
    }

    public class MobileItem : SendableItem
    {
        public string SMILBody { get; set; }
    }

    public class AppointmentItem : OutlookItem
    {
        public AppointmentItem()
        {
            Location = "";
            MeetingStatus = OlMeetingStatus.olNonMeeting;
        }

        protected override bool HasRecipients { get { return true; } }
        public new Recipients Recipients { get { return base.Recipients; } }
        public string Location { get; set; }
        public string Organizer { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public OlMeetingStatus MeetingStatus { get; set; }
    }

    public class ContactItem : OutlookItem
    {
        public string FullName { get; set; }
        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string Email3Address { get; set; }
        public string MobileTelephoneNumber { get; set; }
    }

    public class TaskItem : OutlookItem
    {
        protected override bool HasRecipients { get { return true; } }
        public new Recipients Recipients { get { return base.Recipients; } }
        public string Owner { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
    }

    public class PostItem : OutlookItem
    {
        public string SenderName { get; set; }
    }

    public class DocumentItem : OutlookItem
    {
    }

    public class UserProperty
    {
        internal UserProperty(string name, OlUserPropertyType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }
        public OlUserPropertyType Type { get; private set; }
        public object Value { get; set; }
    }

    public class UserProperties : IEnumerable
    {
        private readonly List<UserProperty> list = new List<UserProperty>();

        public int Count { get { return list.Count; } }

        /// <summary>The property of that name, or null when the item has none.</summary>
        public UserProperty this[string name] { get { return Find(name); } }

        /// <summary>
        /// The custom argument is ignored, where Outlook with custom set to false searches built-in
        /// properties.
        /// </summary>
        public UserProperty Find(string name, object custom = null)
        {
            return list.FirstOrDefault(p => p.Name == name);
        }

        /// <summary>Adds the property, or returns the one the item already has under that name.</summary>
        public UserProperty Add(string name, OlUserPropertyType type, object addToFolderFields = null, object displayFormat = null)
        {
            // addToFolderFields and displayFormat are ignored here, where Outlook uses them to add
            // the field to the folder and to choose how the value is shown.
            UserProperty property = Find(name);
            if (property == null)
            {
                property = new UserProperty(name, type);
                list.Add(property);
            }
            return property;
        }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class PropertyAccessor
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// The value is only kept in a dictionary with no check of the schema name, where Outlook
        /// validates the name and writes the property to the object.
        /// </summary>
        public void SetProperty(string schemaName, object value) { values[schemaName] = value; }
    }

    public class Attachment
    {
        internal Attachment(string fileName, byte[] content)
        {
            FileName = fileName;
            Content = content;
            PropertyAccessor = new PropertyAccessor();
        }

        public string FileName { get; private set; }
        public PropertyAccessor PropertyAccessor { get; private set; }
        /// <summary>The attachment's bytes, kept in the store.</summary>
        public byte[] Content { get; private set; }
    }

    public class Attachments : IEnumerable
    {
        private readonly List<Attachment> list = new List<Attachment>();

        public int Count { get { return list.Count; } }
        public Attachment this[int index] { get { return list[index - 1]; } }

        /// <summary>Attaches a file (by path) or a copy of another attachment.</summary>
        public Attachment Add(object source, object type = null, object position = null, object displayName = null)
        {
            // type, position and displayName are ignored here, and an Attachment is accepted as
            // source, where Outlook uses those arguments and takes a file path or an Outlook item.
            var other = source as Attachment;
            var path = source as string;
            var attachment = other != null
                ? new Attachment(other.FileName, other.Content)
                : new Attachment(Path.GetFileName(path), File.ReadAllBytes(path));
            list.Add(attachment);
            return attachment;
        }

        public void Remove(int index) { list.RemoveAt(index - 1); }

        public IEnumerator GetEnumerator() { return list.ToList().GetEnumerator(); }
    }
}
