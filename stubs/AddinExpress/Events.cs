// Stand-in for the Add-in Express framework: the Outlook event classes, fed by the Outlook
// stand-in's events (see Module.cs).
using System;
using System.ComponentModel;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
    public delegate void ADXOlInspector_EventHandler(object sender, object inspector, string folderName);
    public delegate void ADXOlExplorer_EventHandler(object sender, object explorer);
    public delegate void ADXOlNewMailEx_EventHandler(object sender, string entryIDCollection);

    public enum ADXOlDefaultFolders
    {
        olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6,
        olFolderCalendar = 9, olFolderContacts = 10, olFolderDrafts = 16
    }

    public class ADXCancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>Outlook's application events for the module.</summary>
    public class ADXOutlookAppEvents : Component
    {
        public ADXOutlookAppEvents(IContainer container)
        {
            container.Add(this);
        }

        public event EventHandler Quit;
        public event ADXOlInspector_EventHandler NewInspector;
        public event ADXOlInspector_EventHandler InspectorActivate;
        public event ADXOlExplorer_EventHandler ExplorerFolderSwitch;
        public event ADXOlExplorer_EventHandler ExplorerSelectionChange;
        public event ADXOlNewMailEx_EventHandler NewMailEx;

        internal void RaiseQuit() { ADXLoader.Guard(() => { if (Quit != null) Quit(this, EventArgs.Empty); }); }
        internal void RaiseNewInspector(object inspector, string folder) { ADXLoader.Guard(() => { if (NewInspector != null) NewInspector(this, inspector, folder); }); }
        internal void RaiseInspectorActivate(object inspector, string folder) { ADXLoader.Guard(() => { if (InspectorActivate != null) InspectorActivate(this, inspector, folder); }); }
        internal void RaiseExplorerFolderSwitch(object explorer) { ADXLoader.Guard(() => { if (ExplorerFolderSwitch != null) ExplorerFolderSwitch(this, explorer); }); }
        internal void RaiseExplorerSelectionChange(object explorer) { ADXLoader.Guard(() => { if (ExplorerSelectionChange != null) ExplorerSelectionChange(this, explorer); }); }
        internal void RaiseNewMailEx(string ids) { ADXLoader.Guard(() => { if (NewMailEx != null) NewMailEx(this, ids); }); }
    }

    /// <summary>The events of one Outlook item, passed to the Process* methods an add-in overrides.</summary>
    public abstract class ADXOutlookItemEvents
    {
        private OutlookItem item;

        protected ADXOutlookItemEvents(ADXAddinModule module)
        {
        }

        public object ItemObj { get { return item; } }
        public bool IsConnected { get { return item != null; } }

        /// <summary>
        /// This stub wires only Write and BeforeAutoSave, plus Send and Forward when the item is a
        /// SendableItem, so the other Process methods are never called here, while the real class
        /// raises each of the item's events; eventClassReleasesComObject is ignored.
        /// </summary>
        public void ConnectTo(object anItem, bool eventClassReleasesComObject)
        {
            RemoveConnection();
            item = (OutlookItem)anItem;
            item.Write += OnWrite;
            item.BeforeAutoSave += OnBeforeAutoSave;
            var sendable = item as SendableItem;
            if (sendable == null) return;
            sendable.Sending += OnSend;
            sendable.Forwarding += OnForward;
        }

        public void RemoveConnection()
        {
            if (item == null) return;
            item.Write -= OnWrite;
            item.BeforeAutoSave -= OnBeforeAutoSave;
            var sendable = item as SendableItem;
            if (sendable != null)
            {
                sendable.Sending -= OnSend;
                sendable.Forwarding -= OnForward;
            }
            item = null;
        }

        private static void Raise(Action<ADXCancelEventArgs> process, ref bool cancel)
        {
            var e = new ADXCancelEventArgs { Cancel = cancel };
            ADXLoader.Guard(() => process(e));
            cancel = e.Cancel;
        }

        private void OnWrite(ref bool cancel) { Raise(ProcessWrite, ref cancel); }
        private void OnBeforeAutoSave(ref bool cancel) { Raise(ProcessBeforeAutoSave, ref cancel); }
        private void OnSend(ref bool cancel) { Raise(ProcessSend, ref cancel); }
        private void OnForward(object forward, ref bool cancel) { Raise(e => ProcessForward(forward, e), ref cancel); }

        public abstract void ProcessAttachmentAdd(object attachment);
        public abstract void ProcessAttachmentRead(object attachment);
        public abstract void ProcessBeforeAttachmentSave(object attachment, ADXCancelEventArgs e);
        public abstract void ProcessBeforeCheckNames(ADXCancelEventArgs e);
        public abstract void ProcessClose(ADXCancelEventArgs e);
        public abstract void ProcessCustomAction(object action, object response, ADXCancelEventArgs e);
        public abstract void ProcessCustomPropertyChange(string name);
        public abstract void ProcessForward(object forward, ADXCancelEventArgs e);
        public abstract void ProcessOpen(ADXCancelEventArgs e);
        public abstract void ProcessPropertyChange(string name);
        public abstract void ProcessRead();
        public abstract void ProcessReply(object response, ADXCancelEventArgs e);
        public abstract void ProcessReplyAll(object response, ADXCancelEventArgs e);
        public abstract void ProcessSend(ADXCancelEventArgs e);
        public abstract void ProcessWrite(ADXCancelEventArgs e);
        public abstract void ProcessBeforeDelete(object item, ADXCancelEventArgs e);
        public abstract void ProcessAttachmentRemove(object attachment);
        public abstract void ProcessBeforeAttachmentAdd(object attachment, ADXCancelEventArgs e);
        public abstract void ProcessBeforeAttachmentPreview(object attachment, ADXCancelEventArgs e);
        public abstract void ProcessBeforeAttachmentRead(object attachment, ADXCancelEventArgs e);
        public abstract void ProcessBeforeAttachmentWriteToTempFile(object attachment, ADXCancelEventArgs e);
        public abstract void ProcessUnload();
        public abstract void ProcessBeforeAutoSave(ADXCancelEventArgs e);
        public abstract void ProcessBeforeRead();
        public abstract void ProcessAfterWrite();
    }

    /// <summary>The item events of one folder (add, change, remove).</summary>
    public abstract class ADXOutlookItemsEvents
    {
        private readonly ADXAddinModule module;

        protected ADXOutlookItemsEvents(ADXAddinModule module)
        {
            this.module = module;
        }

        /// <summary>
        /// The stub ignores eventClassReleasesComObject and never removes the lambdas added here,
        /// so it offers no way to disconnect a folder's item events, unlike the real class.
        /// </summary>
        public void ConnectTo(ADXOlDefaultFolders folderType, bool eventClassReleasesComObject)
        {
            var session = ((Microsoft.Office.Interop.Outlook.Application)module.HostApplication).Session;
            MAPIFolder folder = session.GetDefaultFolder((OlDefaultFolders)(int)folderType);
            folder.Items.ItemAdd += item => ADXLoader.Guard(() => ProcessItemAdd(item));
            folder.Items.ItemChange += item => ADXLoader.Guard(() => ProcessItemChange(item));
            folder.Items.ItemRemove += () => ADXLoader.Guard(ProcessItemRemove);
        }

        public abstract void ProcessItemAdd(object item);
        public abstract void ProcessItemChange(object item);
        public abstract void ProcessItemRemove();
    }

    /// <summary>The folder events of a folder (add, change, remove).</summary>
    public abstract class ADXOutlookFoldersEvents
    {
        /// <summary>
        /// This stub has no ConnectTo, so its Process methods are never called, unlike the real
        /// class, which connects to a folder's subfolder events.
        /// </summary>
        protected ADXOutlookFoldersEvents(ADXAddinModule module)
        {
        }

        public abstract void ProcessFolderAdd(object folder);
        public abstract void ProcessFolderChange(object folder);
        public abstract void ProcessFolderRemove();
    }
}
