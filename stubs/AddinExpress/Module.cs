// Stand-in for the Add-in Express framework (AddinExpress.MSO and AddinExpress.OL), which loads an
// add-in into Office and can't be had here. The add-in module base and a loader that plays the
// host's part over the Outlook stand-in: it creates the module, raises its start-up events, builds
// its solution folders, puts its ribbon controls and form regions into the stand-in's windows and
// passes Outlook's events on. As the framework does, an exception from an add-in handler is caught
// and reported (stderr and Trace) and the host goes on. Only what the project calls. Not the real
// product.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);

    public enum ADXOfficeHostApp { ohaOutlook = 8 }

    public class ADXAddinModule : Component
    {
        public ADXAddinModule()
        {
            CurrentInstance = this;
        }

        /// <summary>The module the loader created last.</summary>
        public static ADXAddinModule CurrentInstance { get; private set; }

        public object HostApplication { get; internal set; }
        public string AddinName { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }
        public ADXRibbons StartFromScratch { get; set; }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;

        public virtual IContainer GetContainer()
        {
            return null;
        }

        public virtual void UninstallControls()
        {
        }

        /// <summary>COM registration is Windows' own; here it only says so.</summary>
        public static void ADXRegister(Type t)
        {
            Trace.TraceInformation("COM registration of " + t.FullName + " is not done outside Windows.");
        }

        public static void ADXUnregister(Type t)
        {
            Trace.TraceInformation("COM unregistration of " + t.FullName + " is not done outside Windows.");
        }

        internal void RaiseInitialize() { if (AddinInitialize != null) AddinInitialize(this, EventArgs.Empty); }
        internal void RaiseStartupComplete() { if (AddinStartupComplete != null) AddinStartupComplete(this, EventArgs.Empty); }
    }

    /// <summary>Plays the host's part: loads an add-in module into the Outlook stand-in.</summary>
    public static class ADXLoader
    {
        /// <summary>Runs an add-in handler; what it throws is reported and the host goes on.</summary>
        public static void Guard(Action handler)
        {
            try
            {
                handler();
            }
            catch (System.Exception e)
            {
                Console.Error.WriteLine("Add-in handler failed: " + e);
                Trace.TraceError("Add-in handler failed: " + e);
            }
        }

        public static ADXAddinModule Load(ApplicationClass outlook, Type moduleType)
        {
            var module = (ADXAddinModule)Activator.CreateInstance(moduleType);
            module.HostApplication = outlook;
            var components = module.GetContainer().Components.Cast<IComponent>().ToList();
            Guard(module.RaiseInitialize);
            foreach (ADXOLSolutionModule solution in components.OfType<ADXOLSolutionModule>())
                solution.Create(outlook.Session);
            var tabs = components.OfType<ADXRibbonTab>().ToList();
            var forms = components.OfType<AddinExpress.OL.ADXOlFormsManager>().ToList();
            var events = components.OfType<ADXOutlookAppEvents>().ToList();
            Explorer explorer = outlook.ActiveExplorer();
            RibbonView.Show(tabs, ADXRibbons.msrOutlookExplorer, explorer.RibbonSlot, explorer);
            outlook.NewInspector += inspector =>
            {
                var item = (OutlookItem)inspector.CurrentItem;
                RibbonView.Show(tabs, RibbonOf(item), inspector.RibbonSlot, inspector);
                foreach (var manager in forms) manager.Attach(inspector, item);
                foreach (var e in events) e.RaiseNewInspector(inspector, item.Parent.Name);
                inspector.Activated += (s, a) => { foreach (var e in events) e.RaiseInspectorActivate(inspector, item.Parent.Name); };
            };
            explorer.FolderSwitch += () => { foreach (var e in events) e.RaiseExplorerFolderSwitch(explorer); };
            explorer.SelectionChange += () => { foreach (var e in events) e.RaiseExplorerSelectionChange(explorer); };
            outlook.NewMailEx += ids => { foreach (var e in events) e.RaiseNewMailEx(ids); };
            outlook.Quit += () => { foreach (var e in events) e.RaiseQuit(); };
            Guard(module.RaiseStartupComplete);
            return module;
        }

        /// <summary>The ribbon Outlook shows in an inspector of the item.</summary>
        private static ADXRibbons RibbonOf(OutlookItem item)
        {
            if (item.MessageClass.StartsWith("IPM.Note.Mobile.SMS")) return ADXRibbons.msrOutlookMobileTextCompose;
            if (item.MessageClass.StartsWith("IPM.Note.Mobile.MMS")) return ADXRibbons.msrOutlookMobileMultimediaCompose;
            if (item is AppointmentItem) return ADXRibbons.msrOutlookAppointment;
            if (item is MailItem) return ADXRibbons.msrOutlookMailRead;
            return 0;
        }
    }
}
