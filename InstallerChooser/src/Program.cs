/*
 * Picks and starts an installer from the working directory, based on the highest version number
 * found under the local-machine registry key held in Office. Choose reads each subkey and keeps
 * its name when its Outlook\InstallRoot subkey has a non-empty Path value and the name parses as a
 * number. It then compares the maximum against fixed thresholds to start OldSetup.exe or
 * setup.exe, or prints a console message instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace InstallerChooser
{
    class Program
    {
        private const string Office = @"SOFTWARE\Microsoft\Office";
        private const string Outlook = @"Outlook\InstallRoot";
        private const string Path = "Path";

        static void Main()
        {
            Choose();
        }

        private static void Choose()
        {
            var versions = new List<double>();
            RegistryKey officeKey = Registry.LocalMachine.OpenSubKey(Office);
            // A missing key leaves versions empty, so the run ends in the final else branch.
            if (officeKey != null)
            {
                string[] officeSubKeys = officeKey.GetSubKeyNames();
                if (!officeSubKeys.Any())
                {
                    Console.WriteLine(@"Office is not installed!");
                    return;
                }
                
                foreach (string officeVersion in officeSubKeys)
                {
                    RegistryKey outlookKey = officeKey.OpenSubKey(officeVersion + @"\" + Outlook);
                    if (outlookKey != null)
                    {
                        var installPath = (string) outlookKey.GetValue(Path);
                        if (!string.IsNullOrEmpty(installPath))
                        {
                            double result;
                            // Names that don't parse are skipped; invariant culture makes the dot
                            // the decimal separator, so "14.0" gives 14.
                            if (double.TryParse(officeVersion, NumberStyles.Float,
                                                CultureInfo.InvariantCulture, out result))
                                versions.Add(result);
                        }
                    }
                }
            }

            if (versions.Count != 0)
            {
                double outlookVersion = versions.Max();
                Console.WriteLine(@"Max installed version of Outlook is {0}", outlookVersion);

                if (outlookVersion < 12.1)
                {
                    if (File.Exists("OldSetup.exe"))
                        Process.Start("OldSetup.exe");
                    else
                    {
                        // Raising the value to 13 sends the next check to setup.exe, so 12.0
                        // without OldSetup.exe still tries setup.exe.
                        outlookVersion = 13;
                        Console.WriteLine("Can't find old OutlookMM installer");
                    }
                }
                // Values from 12.1 to 12.9 inclusive match neither range and reach the unsupported
                // message.
                if (outlookVersion > 12.9)
                {
                    if (File.Exists("setup.exe"))
                        Process.Start("setup.exe");
                    else
                        Console.WriteLine("Outlook 2010 and higher doesn't support!");
                }
                else
                {
                    Console.WriteLine("Outlook version doesn't support!");    
                }
            }
            else
            {
                Console.WriteLine("Can't find Outlook!");
            }
        }
    }
}
