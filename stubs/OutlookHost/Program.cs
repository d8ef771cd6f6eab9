// The start, standing in for Outlook with the add-in registered: makes the Outlook stand-in with
// its seed data, loads OutlookMM.AddinModule (from the path given, else OutlookMM's build output)
// through the Add-in Express stand-in, shows the explorer and runs.
using System;
using System.IO;
using System.Reflection;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string addin = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "..", "..", "..", "..", "..", "OutlookMM", "bin", "Debug", "net48", "OutlookMM.dll");
            // Like Office, the host finds the add-in's own assemblies in the add-in's folder.
            string folder = Path.GetDirectoryName(Path.GetFullPath(addin));
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            var outlook = new ApplicationClass();
            ADXLoader.Guard(() => ADXLoader.Load(outlook, Assembly.LoadFrom(addin).GetType("OutlookMM.AddinModule", true)));
            System.Windows.Forms.Application.Run(outlook.ActiveExplorer());
            outlook.Exit();
        }
    }
}
