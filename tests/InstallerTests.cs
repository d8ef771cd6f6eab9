using System;
using System.Collections;
using System.IO;
using MMSComposerUpdater;
using Xunit;

namespace OutlookMM.Tests
{
    public class InstallerTests
    {
        [Fact]
        public void CommitCopiesTheStoreWhenPresentAndLogsWhenAbsent()
        {
            string dir = Path.GetDirectoryName(typeof(Installer1).Assembly.Location);
            string install = Path.Combine(dir, "Install", "Store.sdf");
            string data = Path.Combine(dir, "Data", "Store.sdf");
            string saved = File.Exists(install) ? File.ReadAllText(install) : null;
            try
            {
                if (File.Exists(install)) File.Delete(install);
                if (File.Exists(data)) File.Delete(data);
                new Installer1().Commit(new Hashtable());
                Assert.Contains("install file not found", File.ReadAllText(Path.Combine(dir, "installer.log")));
                Assert.False(File.Exists(data));

                Directory.CreateDirectory(Path.GetDirectoryName(install));
                File.WriteAllText(install, "<store />");
                new Installer1().Commit(new Hashtable());
                string log = File.ReadAllText(Path.Combine(dir, "installer.log"));
                Assert.Contains("Copying new DB...", log);
                Assert.Contains("Path = ", log);
                Assert.Equal("<store />", File.ReadAllText(data));
            }
            finally
            {
                if (saved != null) File.WriteAllText(install, saved);
            }
        }
    }
}
