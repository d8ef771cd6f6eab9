// Stand-in for the Redemption MAPI library (RDO objects), which can't be had outside Windows.
// It works on the Outlook stand-in's store, so what is saved here is found there by EntryID.
// Only the members the project calls. Not the real product.
using System;
using System.Collections;
using System.Linq;
using Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public interface RDOSession
    {
        object MAPIOBJECT { get; set; }
        object GetRDOObjectFromOutlookObject(object outlookObject, object shareSession = null);
    }

    public class RDOSessionClass : RDOSession
    {
        public object MAPIOBJECT { get; set; }

        /// <summary>Wraps an Outlook folder or item of the shared session.</summary>
        public object GetRDOObjectFromOutlookObject(object outlookObject, object shareSession = null)
        {
            if (!(MAPIOBJECT is NameSpace))
                throw new InvalidOperationException("MAPIOBJECT is not set to an Outlook session.");
            var folder = outlookObject as MAPIFolder;
            if (folder != null) return new RDOFolder(folder);
            var item = outlookObject as OutlookItem;
            if (item != null) return new RDOMail(item);
            throw new ArgumentException("Not an Outlook folder or item.");
        }
    }

    public interface IRDOFolder
    {
        RDOItems Items { get; }
    }

    public class RDOFolder : IRDOFolder
    {
        internal RDOFolder(MAPIFolder folder)
        {
            Items = new RDOItems(folder);
        }

        public RDOItems Items { get; private set; }
    }

    public interface IRDOItems : IEnumerable
    {
        RDOMail Add(object type);
    }

    public class RDOItems : IRDOItems
    {
        private readonly MAPIFolder folder;

        internal RDOItems(MAPIFolder folder)
        {
            this.folder = folder;
        }

        public RDOMail Add(object type)
        {
            return new RDOMail((OutlookItem)folder.Items.Add(type));
        }

        public IEnumerator GetEnumerator()
        {
            return folder.Items.Cast<OutlookItem>().Select(i => new RDOMail(i)).ToList().GetEnumerator();
        }
    }

    public interface IRDOMail
    {
        string EntryID { get; }
        string Subject { get; set; }
        string Body { get; set; }
        string SenderName { get; set; }
        bool Sent { get; set; }
        DateTime SentOn { get; set; }
        DateTime ReceivedTime { get; set; }
        RDORecipients Recipients { get; set; }
        RDOUserProperties UserProperties { get; }
        RDOAttachments Attachments { get; }
        void Save();
        void Delete(object flags = null);
    }

    public class RDOMail : IRDOMail
    {
        private readonly OutlookItem item;

        internal RDOMail(OutlookItem item)
        {
            this.item = item;
        }

        private SendableItem Sendable { get { return item as SendableItem; } }

        public string EntryID { get { return item.EntryID; } }
        public string Subject { get { return item.Subject; } set { item.Subject = value; } }
        public string Body { get { return item.Body; } set { item.Body = value; } }
        public string SenderName
        {
            get { return Sendable != null ? Sendable.SenderName : null; }
            set { if (Sendable != null) Sendable.SenderName = value; }
        }
        public bool Sent { get { return Sendable != null && Sendable.Sent; } set { Sendable.Sent = value; } }
        public DateTime SentOn { get { return Sendable.SentOn; } set { Sendable.SentOn = value; } }
        public DateTime ReceivedTime { get { return Sendable.ReceivedTime; } set { Sendable.ReceivedTime = value; } }

        /// <summary>Setting copies the other message's recipients onto this one.</summary>
        public RDORecipients Recipients
        {
            get { return new RDORecipients(item.Recipients); }
            set
            {
                while (item.Recipients.Count > 0) item.Recipients.Remove(1);
                foreach (Recipient r in value.Outlook) item.Recipients.Add(r);
            }
        }

        public RDOUserProperties UserProperties { get { return new RDOUserProperties(item.UserProperties); } }
        public RDOAttachments Attachments { get { return new RDOAttachments(item.Attachments); } }

        public void Save() { item.Save(); }
        /// <summary>
        /// In this stub flags is ignored and the item is always deleted through Outlook; in
        /// Redemption the flags choose between a soft delete, a hard delete and a move to Deleted
        /// Items.
        /// </summary>
        public void Delete(object flags = null) { item.Delete(); }
    }

    public class RDORecipients
    {
        internal readonly Recipients Outlook;

        internal RDORecipients(Recipients recipients)
        {
            Outlook = recipients;
        }

        /// <summary>Adds a recipient by name, address or number, or an Outlook recipient.</summary>
        public object Add(object nameOrRecipient)
        {
            return Outlook.Add(nameOrRecipient);
        }
    }

    public interface IRDOUserProperty
    {
        object Value { get; set; }
    }

    public class RDOUserProperty : IRDOUserProperty
    {
        private readonly UserProperty property;

        internal RDOUserProperty(UserProperty property)
        {
            this.property = property;
        }

        public object Value { get { return property.Value; } set { property.Value = value; } }
    }

    public interface IRDOUserProperties
    {
        RDOUserProperty this[string name] { get; }
        RDOUserProperty Find(string name, object custom = null);
    }

    public class RDOUserProperties : IRDOUserProperties
    {
        private readonly UserProperties properties;

        internal RDOUserProperties(UserProperties properties)
        {
            this.properties = properties;
        }

        public RDOUserProperty this[string name] { get { return Find(name); } }

        /// <summary>The property of that name, or null.</summary>
        public RDOUserProperty Find(string name, object custom = null)
        {
            UserProperty property = properties.Find(name);
            return property == null ? null : new RDOUserProperty(property);
        }
    }

    public class RDOAttachment
    {
        internal RDOAttachment(Attachment attachment)
        {
            Outlook = attachment;
        }

        internal Attachment Outlook { get; private set; }
    }

    public interface IRDOAttachments : IEnumerable
    {
        RDOAttachment Add(object source, object type = null, object position = null, object displayName = null);
    }

    public class RDOAttachments : IRDOAttachments
    {
        private readonly Attachments attachments;

        internal RDOAttachments(Attachments attachments)
        {
            this.attachments = attachments;
        }

        /// <summary>Adds a copy of another attachment, or a file by path.</summary>
        public RDOAttachment Add(object source, object type = null, object position = null, object displayName = null)
        {
            var other = source as RDOAttachment;
            return new RDOAttachment(attachments.Add(other != null ? (object)other.Outlook : source));
        }

        public IEnumerator GetEnumerator()
        {
            return attachments.Cast<Attachment>().Select(a => new RDOAttachment(a)).ToList().GetEnumerator();
        }
    }
}
