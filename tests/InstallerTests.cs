/*
 * Loads the updater's installer from a copy of its built dll placed in a fresh temp folder, then
 * calls Commit twice: first with no database beside it, then with one under Install. Commit reads
 * and writes relative to the dll's folder, so each run's effect shows up in that folder as
 * installer.log and Data/Store.sdf. The first run must only log that the install file is missing.
 * The second must copy the file's exact content into Data.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Reflection;
using Xunit;

namespace OutlookMM.Tests
{
    public class InstallerTests
    {
        [Fact]
        public void CommitCopiesTheStoreWhenPresentAndLogsWhenAbsent()
        {
            // A copy of the installer in its own folder: Commit works beside the dll.
            string dir = Path.Combine(Path.GetTempPath(), "installer-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            // Four levels up from the test output folder is the solution root, where the updater's
            // Debug net48 build is expected; File.Copy throws if it has not been built.
            string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "MMSComposerUpdater", "bin", "Debug", "net48", "MMSComposerUpdater.dll");
            File.Copy(built, Path.Combine(dir, "MMSComposerUpdater.dll"));
            Type installer = Assembly.LoadFrom(Path.Combine(dir, "MMSComposerUpdater.dll")).GetType("MMSComposerUpdater.Installer1");
            // The copy's destination. It must not exist after the first Commit, since there is
            // nothing to copy then.
            string data = Path.Combine(dir, "Data", "Store.sdf");

            ((Installer)Activator.CreateInstance(installer)).Commit(new Hashtable());
            Assert.Contains("install file not found. Working dir = " + dir, File.ReadAllText(Path.Combine(dir, "installer.log")));
            Assert.False(File.Exists(data));

            // Putting an Install/Store.sdf beside the dll makes Commit take the copy branch. The
            // marker text lets the test check the copied content byte for byte.
            Directory.CreateDirectory(Path.Combine(dir, "Install"));
            File.WriteAllText(Path.Combine(dir, "Install", "Store.sdf"), "<store />");
            ((Installer)Activator.CreateInstance(installer)).Commit(new Hashtable());
            string log = File.ReadAllText(Path.Combine(dir, "installer.log"));
            Assert.Contains("Copying new DB...", log);
            Assert.Contains("Path = ", log);
            Assert.Equal("<store />", File.ReadAllText(data));
            // Removes the temp folder with the copied dll, the log and the database.
            Directory.Delete(dir, true);
        }
    }
}
