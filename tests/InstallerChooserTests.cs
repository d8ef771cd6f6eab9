/*
 * Runs InstallerChooser.exe under mono against Office keys that the tests write to HKLM, then
 * checks its console output and which setup program it starts. The constructor and Dispose both
 * delete the Office key tree, so every test starts with no Office installed. Setup compiles a
 * small program under a given name that writes that name to started.txt, and Started reads that
 * file to tell which installer the chooser launched. Each test instance works in its own temporary
 * folder, which is the chooser's working directory.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace OutlookMM.Tests
{
    public class InstallerChooserTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "chooser-" + Guid.NewGuid());
        private const string Office = @"SOFTWARE\Microsoft\Office";

        // Mono keeps HKLM in one folder (MONO_REGISTRY_PATH, else /etc/mono/registry) that the chooser reads too.
        public InstallerChooserTests()
        {
            Directory.CreateDirectory(dir);
            Dispose();
        }

        public void Dispose()
        {
            // With false as the second argument, a missing key causes no exception, so this is
            // harmless in the constructor.
            Registry.LocalMachine.DeleteSubKeyTree(Office, false);
        }

        private void Outlook(string version, string path)
        {
            // For example, version 14.0 writes SOFTWARE\Microsoft\Office\14.0\Outlook\InstallRoot
            // with a Path value.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Office + @"\" + version + @"\Outlook\InstallRoot"))
                key.SetValue("Path", path);
        }

        private void Setup(string name)
        {
            var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(dir, name) };
            var result = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(options,
                "class S { static void Main() { System.IO.File.WriteAllText(\"started.txt\", \"" + name + "\"); } }");
            Assert.False(result.Errors.HasErrors);
        }

        private string Run()
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstallerChooser.exe") + "\"")
            {
                WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true
            };
            using (Process process = Process.Start(info))
            {
                // All output is read before WaitForExit, so a full output pipe cannot stall the
                // child process while this process waits.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        private string Started()
        {
            string marker = Path.Combine(dir, "started.txt");
            // Waits up to 100 times 100 ms, about 10 s, and returns null if no setup ever ran.
            for (int i = 0; i < 100 && !File.Exists(marker); i++) System.Threading.Thread.Sleep(100);
            return File.Exists(marker) ? File.ReadAllText(marker) : null;
        }

        [Fact]
        public void NoOfficeOrEmptyOfficeOrNoOutlook()
        {
            // With no Office key at all, the chooser reports no Outlook; with an empty Office key,
            // it reports that Office is not installed.
            Assert.Contains("Can't find Outlook!", Run());
            Registry.LocalMachine.CreateSubKey(Office).Close();
            Assert.Contains("Office is not installed!", Run());
            // A Common key and a version whose Path is empty still count as no Outlook.
            Outlook("Common", @"C:\Office");
            Outlook("14.0", "");
            Assert.Contains("Can't find Outlook!", Run());
        }

        [Fact]
        public void OldOutlookStartsOldSetup()
        {
            Outlook("11.0", @"C:\Office11");
            Setup("OldSetup.exe");
            Assert.Contains("Max installed version of Outlook is 11", Run());
            Assert.Equal("OldSetup.exe", Started());
        }

        [Fact]
        public void OldOutlookWithoutOldSetupGoesOnToSetup()
        {
            Outlook("11.0", @"C:\Office11");
            string output = Run();
            // With no OldSetup.exe, the chooser goes on to the newer setup, which is missing too
            // at this point.
            Assert.Contains("Can't find old OutlookMM installer", output);
            Assert.Contains("Outlook 2010 and higher doesn't support!", output);
            Setup("setup.exe");
            Run();
            Assert.Equal("setup.exe", Started());
        }

        [Fact]
        public void Outlook2007IsUnsupported()
        {
            Outlook("12.0", @"C:\Office11");
            Outlook("12.5", @"C:\Office12");
            Setup("setup.exe");
            // With only 12.x versions present, the chooser refuses and starts nothing, even though
            // setup.exe exists.
            Assert.Contains("Outlook version doesn't support!", Run());
            Assert.Null(Started());
        }

        [Fact]
        public void NewOutlookStartsSetupOrSaysSo()
        {
            // Of 14.0 and 12.0, the highest version, 14, decides which installer is started.
            Outlook("14.0", @"C:\Office14");
            Outlook("12.0", @"C:\Office12");
            Assert.Contains("Outlook 2010 and higher doesn't support!", Run());
            Setup("setup.exe");
            Assert.Contains("Max installed version of Outlook is 14", Run());
            Assert.Equal("setup.exe", Started());
        }
    }
}
