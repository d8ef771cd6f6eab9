namespace MMSComposerUpdater
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Configuration.Install;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Security.Permissions;
    using Microsoft.Win32;
    using System.Windows.Forms;

    /// <summary>
    /// Lets installer tools and setup custom actions find and run this class.
    /// </summary>
    [RunInstallerAttribute(true)]
    public class Installer1 : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Shared by the static steps. fs is open only inside Commit, so InstallDB and the update
        /// steps need Commit to open it first.
        /// </summary>
        private static TextWriter fs;
        private static string workDirectoryPath;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        public Installer1()
        {
            InitializeComponent();
           // The folder this assembly was installed to. The database, DLLs and .sml files are
           // copied from here, and installer.log is written here.
           workDirectoryPath= Path.GetDirectoryName(Assembly.GetAssembly(typeof(Installer1)).Location);
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }


        [SecurityPermission(SecurityAction.Demand)]
        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
            // Runs after base.Commit, so copying happens only once the install is committed.
            // CreateText replaces the previous log.
            fs = File.CreateText(Path.Combine(workDirectoryPath, "installer.log"));
           
            try
            {
                // An exception from InstallDB isn't caught here: the log is closed and
                // UpdateMMSComposer is skipped.
                InstallDB();
                UpdateMMSComposer();
            }
            finally
            {
                fs.Close();
            }
        }


        [SecurityPermission(SecurityAction.Demand)]
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
        }

        public static void InstallDB()
        {
            // Overwrites any existing Data\Store.sdf with the copy shipped under Install.
            if (File.Exists(Path.Combine(workDirectoryPath, "Install\\Store.sdf")))
            {
                fs.WriteLine("Copying new DB...");
                // the data folder, if not exists, will be created.
                Directory.CreateDirectory(Path.Combine(workDirectoryPath, "Data"));

                File.Copy(Path.Combine(workDirectoryPath, "Install\\Store.sdf"),
                    Path.Combine(workDirectoryPath, "Data\\Store.sdf"), true);
            }
            else fs.WriteLine("install file not found. Working dir = {0}", workDirectoryPath);
        }

        private static void UpdateMMSComposer()
        {
            try
            {
                // With no key or no value the path stays empty, and the GUI DLL in the working
                // folder is registered instead.
                RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"Software\ObveMex\MMSComposer");
                string MMSComposerPath = "";
                if (Key != null)
                {
                    object val = Key.GetValue("MMSComposerDllPath");
                    Key.Close();
                    if (val != null)
                        MMSComposerPath = (string)val;
                }

                fs.WriteLine("Path = {0}", MMSComposerPath);
                if (MMSComposerPath != "")
                {
                    fs.WriteLine("Working dir = {0}", workDirectoryPath);
                    
                    if (File.Exists(Path.Combine(MMSComposerPath, "MMSComposerGUI.dll")))
                    {
                        FileVersionInfo VersionInfo = FileVersionInfo.GetVersionInfo(Path.Combine(MMSComposerPath, "MMSComposerGUI.dll"));
                        fs.WriteLine("Current version MMScomposerGUI = {0}", VersionInfo.FileVersion);
                        // Versions below 1.8 are replaced, retrying until UpdateComposer returns
                        // true. 1.8 and later, e.g. 1.10, are only registered again.
                        if (VersionInfo.FileMajorPart < 1 || (VersionInfo.FileMajorPart == 1 && VersionInfo.FileMinorPart < 8))
                            while (!UpdateComposer(MMSComposerPath)) ;
                        else
                        {
                           Registar_Dlls(Path.Combine(MMSComposerPath, "MMSComposerGUI.dll"));
                            fs.WriteLine("Reregistered success!");
                        }
                    }
                    else
                    {
                        while (!UpdateComposer(MMSComposerPath));
                    }
                }
          
                else
                {

                    fs.WriteLine(workDirectoryPath);
                    Registar_Dlls(Path.Combine(workDirectoryPath, "MMSComposerGUI.dll"));
                }
            }
            catch (Exception e)
            {

                fs.WriteLine(e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>
        /// Returns false only after an IOException when the user picks OK, so the caller's loop
        /// retries. Cancel returns true and ends the loop with the files as they are.
        /// FileNotFoundException and other exceptions go up to UpdateMMSComposer, which logs them.
        /// </summary>
        private static bool UpdateComposer(string composerPath)
        {
            try
            {
                fs.WriteLine("Updating composer...");
                // Each file is copied with overwrite, so a retry after a partial copy writes all
                // five again.
                File.Copy(Path.Combine(workDirectoryPath, "MMSComposer.dll"),
                    Path.Combine(composerPath, "MMSComposer.dll"), true);

                File.Copy(Path.Combine(workDirectoryPath, "MMSComposerGUI.dll"),
                    Path.Combine(composerPath, "MMSComposerGUI.dll"), true);

                File.Copy(Path.Combine(workDirectoryPath, "ar-mmscgui.sml"),
                    Path.Combine(composerPath, "ar-mmscgui.sml"), true);

                File.Copy(Path.Combine(workDirectoryPath, "en-mmscgui.sml"),
                    Path.Combine(composerPath, "en-mmscgui.sml"), true);

                File.Copy(Path.Combine(workDirectoryPath, "fr-mmscgui.sml"),
                    Path.Combine(composerPath, "fr-mmscgui.sml"), true);

                Registar_Dlls(Path.Combine(composerPath, "MMSComposerGUI.dll"));
                
                fs.WriteLine("Success!");
               
                return true;
            }
            catch (IOException exce) when (!(exce is FileNotFoundException))
            {
                fs.WriteLine(exce.ToString());
                if (MessageBox.Show("MMS Composer is used by another process!", "Error", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Runs regsvr32 silently (/s) and waits for it to end. The path is quoted so folders with
        /// spaces work.
        /// </summary>
        public static void Registar_Dlls(string filePath)
        {
            // A failure is passed on to the caller, which logs it in installer.log and logs no
            // success.
            string strArguments = "/s \"" + filePath + "\"";
            Process proc = new Process();
            proc.StartInfo.FileName = "regsvr32.exe";
            proc.StartInfo.Arguments = strArguments;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.Start();
            proc.WaitForExit();
            int exitCode = proc.ExitCode;
            proc.Close();
            if (exitCode != 0)
                throw new Exception(string.Format("regsvr32 returned {0} for {1}", exitCode, filePath));
        }
    }
}
