// Stand-in for the Add-in Express framework: the solution module that makes the add-in's folder
// tree in the store, and the forms manager that puts the add-in's form regions into inspectors
// (see Module.cs).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
    public enum ADXOLSolutionFoldersScope { adxFSFolders = 0 }

    public enum ADXOLNavigationPanePosition { adxNPPbottom = 1 }

    /// <summary>The add-in's folder tree, made beside the Inbox when the add-in loads.</summary>
    public class ADXOLSolutionModule : Component
    {
        public ADXOLSolutionModule(IContainer container)
        {
            container.Add(this);
            Folders = new List<ADXOLSolutionFolder>();
        }

        public List<ADXOLSolutionFolder> Folders { get; private set; }
        public ADXOLSolutionFoldersScope FoldersScope { get; set; }
        public int NavigationPaneDisplayedModuleCount { get; set; }
        public ADXOLNavigationPanePosition NavigationPanePosition { get; set; }

        internal void Create(NameSpace session)
        {
            var top = (MAPIFolder)session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Parent;
            foreach (ADXOLSolutionFolder folder in Folders) folder.Create(top);
        }
    }

    public class ADXOLSolutionFolder : Component
    {
        public ADXOLSolutionFolder(IContainer container)
        {
            container.Add(this);
            Folders = new List<ADXOLSolutionFolder>();
        }

        public string FolderName { get; set; }
        public List<ADXOLSolutionFolder> Folders { get; private set; }
        public int Image { get; set; }
        public ImageList ImageList { get; set; }

        /// <summary>Makes the folder under the parent unless it is there, then its subfolders.</summary>
        internal void Create(MAPIFolder parent)
        {
            MAPIFolder folder = parent.Folders[FolderName] ?? parent.Folders.Add(FolderName);
            foreach (ADXOLSolutionFolder child in Folders) child.Create(folder);
        }
    }
}

namespace AddinExpress.OL
{
    public enum ADXOlInspectorLayout { ilBusinessContact = 1 }

    public enum ADXOlInspectorMode { compose = 1, read = 2 }

    /// <summary>A form region the forms manager shows in an inspector.</summary>
    public class ADXOlForm : Form
    {
        /// <summary>The inspector the region is shown in.</summary>
        public object InspectorObj { get; internal set; }
    }

    public class ADXOlFormsCollectionItem : Component
    {
        public ADXOlFormsCollectionItem(IContainer container)
        {
            container.Add(this);
        }

        public bool AlwaysShowHeader { get; set; }
        public bool CloseButton { get; set; }
        public string FormClassName { get; set; }
        public ADXOlInspectorLayout InspectorLayout { get; set; }
        public string InspectorMessageClass { get; set; }
        public ADXOlInspectorMode InspectorMode { get; set; }
        public bool UseOfficeThemeForBackground { get; set; }
    }

    /// <summary>Creates the named form region in each inspector of the matching message class and mode.</summary>
    public class ADXOlFormsManager : Component
    {
        private object owner;

        public ADXOlFormsManager(IContainer container)
        {
            container.Add(this);
            Items = new List<ADXOlFormsCollectionItem>();
        }

        public List<ADXOlFormsCollectionItem> Items { get; private set; }

        public void SetOwner(object module)
        {
            owner = module;
        }

        internal void Attach(Inspector inspector, OutlookItem item)
        {
            var sendable = item as SendableItem;
            var mode = sendable != null && sendable.Sent ? ADXOlInspectorMode.read : ADXOlInspectorMode.compose;
            foreach (ADXOlFormsCollectionItem region in Items.Where(i => i.InspectorMessageClass == item.MessageClass && i.InspectorMode == mode))
            {
                AddinExpress.MSO.ADXLoader.Guard(() =>
                {
                    Type type = owner.GetType().Assembly.GetType(region.FormClassName, true);
                    var form = (ADXOlForm)Activator.CreateInstance(type);
                    form.InspectorObj = inspector;
                    form.TopLevel = false;
                    form.FormBorderStyle = FormBorderStyle.None;
                    form.Dock = DockStyle.Fill;
                    inspector.RegionSlot.Controls.Add(form);
                    form.Show();
                });
            }
        }
    }
}
