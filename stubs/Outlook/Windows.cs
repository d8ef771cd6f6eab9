// Stand-in for Outlook's object model: plain WinForms windows for the explorer, the inspectors
// and the select-names dialog. Each window has a ribbon slot (and an inspector a form-region
// slot) where the Add-in Express stand-in puts the add-in's controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    public delegate void ExplorerEvents_EventHandler();

    public interface _Explorer
    {
        NavigationPane NavigationPane { get; }
        Selection Selection { get; }
        MAPIFolder CurrentFolder { get; }
    }

    public interface _Inspector
    {
        object CurrentItem { get; }
    }

    public class NavigationModule
    {
        public string Name { get; internal set; }
    }

    public class NavigationPane
    {
        public NavigationModule CurrentModule { get; internal set; }
    }

    public class Selection : System.Collections.IEnumerable
    {
        private readonly List<object> list;

        internal Selection(IEnumerable<object> items)
        {
            list = items.ToList();
        }

        public int Count { get { return list.Count; } }
        public object this[int index] { get { return list[index - 1]; } }
        public System.Collections.IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>The main window: folder tree, item list, ribbon slot and a button that lets a mail arrive.</summary>
    public class Explorer : Form, _Explorer
    {
        private readonly ApplicationClass application;
        private readonly TreeView tree = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false };
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        internal Explorer(ApplicationClass application)
        {
            this.application = application;
            Text = "Outlook";
            Size = new Size(1000, 600);
            NavigationPane = new NavigationPane { CurrentModule = new NavigationModule { Name = "Mail" } };
            RibbonSlot = new Panel { Dock = DockStyle.Top, Height = 170 };
            var receive = new Button { Text = "Receive a mail", Dock = DockStyle.Top };
            receive.Click += (s, e) =>
            {
                application.DeliverMail("Maria Ivanova", "maria.ivanova@example.com", "Mail of " + DateTime.Now.ToString("HH:mm:ss"), "New mail.");
                FillItems();
            };
            list.Columns.Add("Subject", 300);
            list.Columns.Add("From / To", 250);
            list.Columns.Add("Class", 200);
            Controls.Add(list);
            Controls.Add(tree);
            Controls.Add(receive);
            Controls.Add(RibbonSlot);
            tree.AfterSelect += (s, e) => SelectFolder((MAPIFolder)e.Node.Tag);
            list.SelectedIndexChanged += (s, e) => { if (SelectionChange != null) SelectionChange(); };
            list.DoubleClick += (s, e) => { foreach (OutlookItem item in Selection) item.Display(); };
            Load += (s, e) => Refresh();
            Activated += (s, e) => Refresh();
            CurrentFolder = application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
        }

        /// <summary>Where the Add-in Express stand-in puts the explorer's ribbon controls.</summary>
        public Panel RibbonSlot { get; private set; }
        public NavigationPane NavigationPane { get; private set; }
        public MAPIFolder CurrentFolder { get; private set; }

        public Selection Selection
        {
            get { return new Selection(list.Items.Cast<ListViewItem>().Where(i => i.Selected).Select(i => i.Tag)); }
        }

        public event ExplorerEvents_EventHandler FolderSwitch;
        public event ExplorerEvents_EventHandler SelectionChange;

        public void Display()
        {
            Show();
        }

        /// <summary>Opens a folder: Solutions for the add-in's folders, else the module of the default folder.</summary>
        public void SelectFolder(MAPIFolder folder)
        {
            CurrentFolder = folder;
            NameSpace session = application.Session;
            string module = "Solutions";
            if (folder == session.Root || folder.Parent == session.Root && session.IsDefault(folder))
                module = folder == session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar) ? "Calendar"
                    : folder == session.GetDefaultFolder(OlDefaultFolders.olFolderContacts) ? "Contacts" : "Mail";
            NavigationPane.CurrentModule = new NavigationModule { Name = module };
            FillItems();
            if (FolderSwitch != null) FolderSwitch();
        }

        public override void Refresh()
        {
            tree.BeginUpdate();
            tree.Nodes.Clear();
            tree.Nodes.Add(Node(application.Session.Root));
            tree.ExpandAll();
            tree.EndUpdate();
            FillItems();
            base.Refresh();
        }

        private TreeNode Node(MAPIFolder folder)
        {
            var node = new TreeNode(folder.Name) { Tag = folder };
            foreach (MAPIFolder child in folder.Folders) node.Nodes.Add(Node(child));
            return node;
        }

        private void FillItems()
        {
            list.Items.Clear();
            foreach (OutlookItem item in CurrentFolder.Items)
            {
                var sendable = item as SendableItem;
                string who = sendable == null ? "" : sendable.Sent || sendable.SenderName == null
                    ? string.Join("; ", sendable.Recipients.Cast<Recipient>().Select(r => r.Name)) : sendable.SenderName;
                list.Items.Add(new ListViewItem(new[] { item.Subject, who, item.MessageClass }) { Tag = item });
            }
        }
    }

    /// <summary>The window of one item: its fields, a ribbon slot and a form-region slot.</summary>
    public class Inspector : Form, _Inspector
    {
        private readonly TextBox to = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox subject = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox location = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox body = new TextBox { Dock = DockStyle.Fill, Multiline = true };

        internal Inspector(ApplicationClass application, OutlookItem item)
        {
            CurrentItem = item;
            Text = item.Subject + " - " + item.MessageClass;
            Size = new Size(900, 660);
            RibbonSlot = new Panel { Dock = DockStyle.Top, Height = 170 };
            RegionSlot = new Panel { Dock = DockStyle.Bottom, Height = 280 };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            var sendable = item as SendableItem;
            var appointment = item as AppointmentItem;
            Recipients recipients = sendable != null ? sendable.Recipients : appointment != null ? appointment.Recipients : null;
            subject.Text = item.Subject;
            body.Text = item.Body;
            if (recipients != null) to.Text = string.Join("; ", recipients.Cast<Recipient>().Select(r => r.Address));
            if (appointment != null) location.Text = appointment.Location;
            AddButton(buttons, "Save", () => { Commit(); item.Save(); });
            if (sendable != null)
            {
                AddButton(buttons, "Send", () => { Commit(); sendable.Send(); });
                AddButton(buttons, "Forward", () => { var copy = sendable.Forward() as OutlookItem; if (copy != null) copy.Display(); });
            }
            AddButton(buttons, "AutoSave", () => { Commit(); item.AutoSave(); });
            Controls.Add(RegionSlot);
            if (!(item is MobileItem)) Controls.Add(body);
            if (appointment != null)
            {
                Controls.Add(location);
                Controls.Add(new Label { Dock = DockStyle.Top, Text = "Location (" + appointment.Start + " - " + appointment.End + ")" });
            }
            Controls.Add(subject);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = "Subject" });
            if (recipients != null && !(item is MobileItem))
            {
                Controls.Add(to);
                Controls.Add(new Label { Dock = DockStyle.Top, Text = "To" });
            }
            Controls.Add(buttons);
            Controls.Add(RibbonSlot);
        }

        public object CurrentItem { get; private set; }
        /// <summary>Where the Add-in Express stand-in puts the ribbon controls for this item.</summary>
        public Panel RibbonSlot { get; private set; }
        /// <summary>Where the Add-in Express stand-in puts the add-in's form region.</summary>
        public Panel RegionSlot { get; private set; }

        private void AddButton(Control panel, string text, Action action)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => action();
            panel.Controls.Add(button);
        }

        /// <summary>Writes the window's fields back to the item.</summary>
        private void Commit()
        {
            var item = (OutlookItem)CurrentItem;
            item.Subject = subject.Text;
            if (item is MobileItem) return;
            item.Body = body.Text;
            var appointment = item as AppointmentItem;
            if (appointment != null) appointment.Location = location.Text;
            var sendable = item as SendableItem;
            if (sendable == null) return;
            while (sendable.Recipients.Count > 0) sendable.Recipients.Remove(1);
            foreach (string entry in to.Text.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                if (entry.Trim().Length > 0) sendable.Recipients.Add(entry.Trim());
        }
    }

    /// <summary>A small picker over the contacts; the chosen ones are added to Recipients.</summary>
    public class SelectNamesDialog
    {
        private readonly NameSpace session;

        internal SelectNamesDialog(NameSpace session)
        {
            this.session = session;
        }

        public Recipients Recipients { get; set; }
        /// <summary>
        /// Stored only, since Display never reads it, where Outlook with it set requires every
        /// chosen name to resolve.
        /// </summary>
        public bool ForceResolution { get; set; }
        public OlDefaultSelectNamesDisplayMode DisplayMode { get; private set; }

        /// <summary>
        /// The mode is only stored, where Outlook uses it to set the dialog's caption and recipient
        /// buttons, such as Required and Optional for meetings.
        /// </summary>
        public void SetDefaultDisplayMode(OlDefaultSelectNamesDisplayMode mode) { DisplayMode = mode; }

        /// <summary>
        /// Lists only the default Contacts folder's contacts and adds each checked one's
        /// Email1Address, where Outlook shows the address book's lists.
        /// </summary>
        public bool Display()
        {
            var contacts = session.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items.List.OfType<ContactItem>().ToList();
            using (var form = new Form { Text = "Select Names", Size = new Size(400, 300) })
            {
                var box = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (ContactItem contact in contacts) box.Items.Add(contact.FullName + " (" + contact.MobileTelephoneNumber + ")");
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(box);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog() != DialogResult.OK) return false;
                foreach (int index in box.CheckedIndices) Recipients.Add(contacts[index].Email1Address);
                return true;
            }
        }
    }
}
