/*
 * Runs an installer's product-specific steps: it reads the install folder from HKLM, re-runs the
 * component update for four product variants, and installs or removes components, wizards, demo
 * projects and help content under a target folder. Most steps are one call to EntryPoint.Main with
 * a string array: the first element is a tag ("ANY" or a product tag), the second is "Install" or
 * "UnInstall", the third is an action name and the rest are its arguments.
 * GetTARGETDIRFromRegistry and the four Update methods share one gate: a Commands subkey under the
 * product key must exist before InstallDir is read from the product key itself. InstallVSTO and
 * UninstallVSTO read the shared flags on EntryPoint to choose per-version steps. Steps that take
 * the path of Encrypt.exe run after it is extracted and before it is deleted.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace ObroVik.OL
{
    /// <summary>
    /// Holds only static helpers and keeps no state of its own; each method works on the registry,
    /// the file system or the flags on EntryPoint.
    /// </summary>
    class Macroses
    {
        /// <summary>
        /// Returns InstallDir from the OL product key, or an empty string in several cases: the
        /// Commands subkey is absent, the product key cannot be opened, the value is missing, or
        /// reading it throws (which also shows a message box). Callers get "" in each of these
        /// cases and cannot tell them apart.
        /// </summary>
        public static string GetTARGETDIRFromRegistry()
        {
            string InstallDir = string.Empty;

            RegistryKey key = null;

            try
            {
                // OpenSubKey opens the whole path at once, with no key left open on the way, and
                // returns null when it is missing at any level.
                // The Commands key only serves as a presence test and is closed right away.
                key = Registry.LocalMachine.OpenSubKey(InstallerUtils.ProductKey(Consts.ADXXOLProductName) + "\\" + Consts.CommandsKey);
            }
            catch
            {
                // Any exception from OpenSubKey, such as a security exception, is treated the same
                // as a key that is not there.
                key = null;
            }

            bool CommandsKeyPresent = (key != null);

            if (key != null)
            {
                key.Close();
            }

            // Without the Commands subkey the product key is never opened and the initial empty
            // InstallDir is returned.
            if (CommandsKeyPresent == true)
            {
                RegistryKey productKey = null;

                try
                {
                    productKey = Registry.LocalMachine.OpenSubKey(InstallerUtils.ProductKey(Consts.ADXXOLProductName));
                }
                catch
                {
                    productKey = null;
                }

                if (productKey != null)
                {
                  try
                  {
                    // GetValue returns null for a missing value and Convert.ToString turns null
                    // into "", so a missing InstallDir gives an empty result rather than an
                    // exception; a value of another type is turned into its text.
                    InstallDir = Convert.ToString(productKey.GetValue(Consts.InstallDirValue));
                  }
                  catch
                  {
                    InstallDir = string.Empty;
                    MessageBox.Show("Unable get InstallDir value.", Consts.productFullName);
                    // The finally block still closes productKey before this return completes.
                    return string.Empty;
                  }
                  finally
                  {
                    productKey.Close();
                  }
                }

            }

            return InstallDir;
        }

        /// <summary>
        /// Uses the same Commands gate and InstallDir read as GetTARGETDIRFromRegistry, then
        /// replaces the installed OL component with a newly extracted one. Returns false when the
        /// Commands subkey or InstallDir is missing or the read fails. Returns true once all seven
        /// calls below have been made; their outcomes are not checked here, so true only means the
        /// sequence ran.
        /// </summary>
        public static bool UpdateOL()
        {
            RegistryKey key = null;

            try
            {
                key = Registry.LocalMachine.OpenSubKey(InstallerUtils.ProductKey(Consts.ADXXOLProductName) + "\\" + Consts.CommandsKey);
            }
            catch
            {
                key = null;
            }

            bool CommandsKeyPresent = (key != null);

            if (key != null)
            {
                key.Close();
            }

            if (CommandsKeyPresent == true)
            {
                RegistryKey productKey = null;

                try
                {
                    productKey = Registry.LocalMachine.OpenSubKey(InstallerUtils.ProductKey(Consts.ADXXOLProductName));
                }
                catch
                {
                    productKey = null;
                }

                // InstallDir starts empty so that a productKey that could not be opened falls
                // through to the empty check below and to a false result.
                string InstallDir = string.Empty;

                if (productKey != null)
                {
                    try
                    {
                        InstallDir = Convert.ToString(productKey.GetValue(Consts.InstallDirValue));
                    }
                    catch
                    {
                        InstallDir = string.Empty;
                        MessageBox.Show("Unable get InstallDir value.", Consts.productFullName);
                        // Unlike GetTARGETDIRFromRegistry, a read failure ends the update with
                        // false after the message box.
                        return false;
                    }
                    finally
                    {
                        productKey.Close();
                    }
                }

                // An empty InstallDir, whether missing or unreadable, skips the whole sequence and
                // falls through to return false.
                if (InstallDir != string.Empty)
                {
                    // Paths below are InstallDir plus a file name with no separator added.
                    // "C:\Tools\OL\" gives "C:\Tools\OL\ObroVik.OL.VSTO.2005.dll", while
                    // "C:\Tools\OL" would give "C:\Tools\OLObroVik.OL.VSTO.2005.dll".
                    string TargetFile = "ObroVik.OL.VSTO.2005.dll";
                    string VSVersion = "2005";

                    // Encrypt.exe has to be written first, because the ExtractCryptFile step below
                    // passes its path as its last argument.
                    EntryPoint.Main(new string[] { "ANY", "Install", "ExtractFile", "encrypt",
                                                        InstallDir + "Encrypt.exe"});

                    // The old component at InstallDir + TargetFile is unregistered and then
                    // deleted before the new one is extracted to that same path.
                    EntryPoint.Main(new string[] { "ANY", "UnInstall", "UnRegisterComponent", VSVersion,
                                                        InstallDir + TargetFile});

                    EntryPoint.Main(new string[] { "ANY", "UnInstall", "DeleteFile", InstallDir + TargetFile});

                    // Writes the new TargetFile with the helper at InstallDir + "Encrypt.exe"; the
                    // fourth element here is "crypt2005OL", built from "crypt" + VSVersion + "OL".
                    EntryPoint.Main(new string[] { "ADXOLFM", "Install", "ExtractCryptFile", "crypt" + VSVersion + "OL",
                                                        InstallDir + TargetFile, InstallDir + "Encrypt.exe"});

                    // Registration comes only after the new file is in place, and it receives
                    // InstallDir as an extra argument.
                    EntryPoint.Main(new string[] { "ANY", "Install", "RegisterComponent", VSVersion,
                                                        InstallDir + TargetFile, InstallDir });

                    EntryPoint.Main(new string[] { "ADXOLFM", "Install", "ADXMSOCommand", VSVersion, InstallDir });

                    // Encrypt.exe is removed last, after the only step that takes its path.
                    EntryPoint.Main(new string[] { "ANY", "Install", "DeleteFile", InstallDir + "Encrypt.exe" });

                    // Reached even when individual calls above did not succeed, as long as none of
                    // them threw.
                    return true;
                }

            }

            return false;
        }

        /// <summary>
        /// Same sequence as UpdateOL for ADXXXLProductName, with ObroVik.XL.VSTO.2005.dll and
        /// "crypt2005XL".
        /// </summary>
        public static bool UpdateXL()
        {
            RegistryKey key = null;

            try
            {
                // The XL product's Commands subkey gates this update, in the same way as in
                // UpdateOL.
                key = Registry.LocalMachine.OpenSubKey(InstallerUtils.ProductKey(Consts.ADXXXLProductName) + "\\" + Consts.CommandsKey);
            }
            catch
            {
                key = null;
            }

            bool CommandsKeyPresent = (key != null);

            if (key != null)
            {
                key.Close();
            }

            if (CommandsKeyPresent == true)
            {
                RegistryKey productKey = null;

                try
                {
                    productKey = Registry.LocalMachine.OpenSubKey(InstallerUtils.ProductKey(Consts.ADXXXLProductName));
                }
                catch
                {
                    productKey = null;
                }

                string InstallDir = string.Empty;

                if (productKey != null)
                {
                    try
                    {
                        InstallDir = Convert.ToString(productKey.GetValue(Consts.InstallDirValue));
                    }
                    catch
                    {
                        InstallDir = string.Empty;
                        MessageBox.Show("Unable get InstallDir value.", Consts.productFullName);
                        // As in UpdateOL, a failed read returns false, and the finally block still
                        // closes productKey.
                        return false;
                    }
                    finally
                    {
                        productKey.Close();
                    }

                }

                // These steps match UpdateOL one for one; only TargetFile, the ADXXLFM tag and the
                // crypt name differ. A change to the order has to be made in all four Update
                // methods to keep them alike.
                if (InstallDir != string.Empty)
                {
                    string TargetFile = "ObroVik.XL.VSTO.2005.dll";
                    string VSVersion = "2005";

                    EntryPoint.Main(new string[] { "ANY", "Install", "ExtractFile", "encrypt",
                                                        InstallDir + "Encrypt.exe"});

                    EntryPoint.Main(new string[] { "ANY", "UnInstall", "UnRegisterComponent", VSVersion,
                                                        InstallDir + TargetFile});

                    EntryPoint.Main(new string[] { "ANY", "UnInstall", "DeleteFile", InstallDir + TargetFile});

                    EntryPoint.Main(new string[] { "ADXXLFM", "Install", "ExtractCryptFile", "crypt" + VSVersion + "XL",
                                                        InstallDir + TargetFile, InstallDir + "Encrypt.exe"});

                    EntryPoint.Main(new string[] { "ANY", "Install", "RegisterComponent", VSVersion,
                                                        InstallDir + TargetFile, InstallDir });

                    EntryPoint.Main(new string[] { "ADXXLFM", "Install", "ADXMSOCommand", VSVersion, InstallDir });

                    EntryPoint.Main(new string[] { "ANY", "Install", "DeleteFile", InstallDir + "Encrypt.exe" });

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same sequence as UpdateOL for ADXXWDProductName, with ObroVik.WD.VSTO.2005.dll and
        /// "crypt2005WD".
        /// </summary>
        public static bool UpdateWD()
        {
            RegistryKey key = null;

            try
            {
                // The WD product's Commands subkey gates this update.
                key = Registry.LocalMachine.OpenSubKey(InstallerUtils.ProductKey(Consts.ADXXWDProductName) + "\\" + Consts.CommandsKey);
            }
            catch
            {
                key = null;
            }

            bool CommandsKeyPresent = (key != null);

            if (key != null)
            {
                key.Close();
            }

            if (CommandsKeyPresent == true)
            {
                RegistryKey productKey = null;

                try
                {
                    productKey = Registry.LocalMachine.OpenSubKey(InstallerUtils.ProductKey(Consts.ADXXWDProductName));
                }
                catch
                {
                    productKey = null;
                }

                string InstallDir = string.Empty;

                if (productKey != null)
                {
                    try
                    {
                        InstallDir = Convert.ToString(productKey.GetValue(Consts.InstallDirValue));
                    }
                    catch
                    {
                        InstallDir = string.Empty;
                        MessageBox.Show("Unable get InstallDir value.", Consts.productFullName);
                        // A failed read shows the message and returns false; productKey is still
                        // closed by the finally block.
                        return false;
                    }
                    finally
                    {
                        productKey.Close();
                    }

                }

                // Same seven calls and order as UpdateOL, with the ADXWDFM tag.
                if (InstallDir != string.Empty)
                {
                    string TargetFile = "ObroVik.WD.VSTO.2005.dll";
                    string VSVersion = "2005";

                    EntryPoint.Main(new string[] { "ANY", "Install", "ExtractFile", "encrypt",
                                                        InstallDir + "Encrypt.exe"});

                    EntryPoint.Main(new string[] { "ANY", "UnInstall", "UnRegisterComponent", VSVersion,
                                                        InstallDir + TargetFile});

                    EntryPoint.Main(new string[] { "ANY", "UnInstall", "DeleteFile", InstallDir + TargetFile});

                    EntryPoint.Main(new string[] { "ADXWDFM", "Install", "ExtractCryptFile", "crypt" + VSVersion + "WD",
                                                        InstallDir + TargetFile, InstallDir + "Encrypt.exe"});

                    EntryPoint.Main(new string[] { "ANY", "Install", "RegisterComponent", VSVersion,
                                                        InstallDir + TargetFile, InstallDir });

                    EntryPoint.Main(new string[] { "ADXWDFM", "Install", "ADXMSOCommand", VSVersion, InstallDir });

                    EntryPoint.Main(new string[] { "ANY", "Install", "DeleteFile", InstallDir + "Encrypt.exe" });

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same sequence as UpdateOL for ADXXPPProductName, with ObroVik.PP.VSTO.2005.dll and
        /// "crypt2005PP".
        /// </summary>
        public static bool UpdatePP()
        {
            RegistryKey key = null;

            try
            {
                // The PP product's Commands subkey gates this update.
                key = Registry.LocalMachine.OpenSubKey(InstallerUtils.ProductKey(Consts.ADXXPPProductName) + "\\" + Consts.CommandsKey);
            }
            catch
            {
                key = null;
            }

            bool CommandsKeyPresent = (key != null);

            if (key != null)
            {
                key.Close();
            }

            if (CommandsKeyPresent == true)
            {
                RegistryKey productKey = null;

                try
                {
                    productKey = Registry.LocalMachine.OpenSubKey(InstallerUtils.ProductKey(Consts.ADXXPPProductName));
                }
                catch
                {
                    productKey = null;
                }

                string InstallDir = string.Empty;

                if (productKey != null)
                {
                    try
                    {
                        InstallDir = Convert.ToString(productKey.GetValue(Consts.InstallDirValue));
                    }
                    catch
                    {
                        InstallDir = string.Empty;
                        MessageBox.Show("Unable get InstallDir value.", Consts.productFullName);
                        // A failed read shows the message and returns false; productKey is still
                        // closed by the finally block.
                        return false;
                    }
                    finally
                    {
                        productKey.Close();
                    }

                }

                // Same seven calls and order as UpdateOL, with the ADXPPFM tag.
                if (InstallDir != string.Empty)
                {
                    string TargetFile = "ObroVik.PP.VSTO.2005.dll";
                    string VSVersion = "2005";

                    EntryPoint.Main(new string[] { "ANY", "Install", "ExtractFile", "encrypt",
                                                        InstallDir + "Encrypt.exe"});

                    EntryPoint.Main(new string[] { "ANY", "UnInstall", "UnRegisterComponent", VSVersion,
                                                        InstallDir + TargetFile});

                    EntryPoint.Main(new string[] { "ANY", "UnInstall", "DeleteFile", InstallDir + TargetFile});

                    EntryPoint.Main(new string[] { "ADXPPFM", "Install", "ExtractCryptFile", "crypt" + VSVersion + "PP",
                                                        InstallDir + TargetFile, InstallDir + "Encrypt.exe"});

                    EntryPoint.Main(new string[] { "ANY", "Install", "RegisterComponent", VSVersion,
                                                        InstallDir + TargetFile, InstallDir });

                    EntryPoint.Main(new string[] { "ADXPPFM", "Install", "ADXMSOCommand", VSVersion, InstallDir });

                    EntryPoint.Main(new string[] { "ANY", "Install", "DeleteFile", InstallDir + "Encrypt.exe" });

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Path.Combine adds a separator only when TARGETDIR lacks one, so this works with or
        /// without a trailing backslash. The method reports whether TARGETDIR\QDemo\VS2008 exists.
        /// </summary>
        private static bool ExistsSamplesDir(string TARGETDIR)
        {
            string samplesFolder = Path.Combine(TARGETDIR, "QDemo\\VS2008");
            return Directory.Exists(samplesFolder);
        }

        /// <summary>
        /// Tests for the Common folder of the shipped sources. InstallVSTO runs ExSources.exe only
        /// when this returns false, so an existing sources tree is left as it is.
        /// </summary>
        private static bool ExistsSourcesDir(string TARGETDIR)
        {
            string sourceFolder = Path.Combine(TARGETDIR, "Sources\\Add-in Express Regions for Microsoft Outlook and VSTO\\OBDELIXOlFormsManager\\Common");
            return Directory.Exists(sourceFolder);
        }

        /// <summary>
        /// Returns true only when every bit of version is also set in
        /// EntryPoint.VisualStudioVersion. With flags v2008 | v2010, passing v2008 gives true; with
        /// only v2008 set, passing v2008 | v2010 gives false. A value with no bits set always gives
        /// true, since x &amp; 0 == 0.
        /// </summary>
        public static bool CheckVSVersion(VisualStudioVersion version)
        {
            return ((EntryPoint.VisualStudioVersion & version) == version);
        }
        
        /// <summary>
        /// TARGETDIR must end with a backslash, because most paths are TARGETDIR + "Bin\\...":
        /// "C:\P\" gives "C:\P\Bin\Encrypt.exe", but "C:\P" would give "C:\PBin\Encrypt.exe". Only
        /// the Docs folder and the sources check use Path.Combine and work either way. Each version
        /// flag on EntryPoint is tested on its own, so both the 2008 and 2010 steps run when both
        /// flags are set.
        /// </summary>
        public static void InstallVSTO(string TARGETDIR)
        {
            // Encrypt.exe is extracted first because both the ExtractCryptFile step and
            // ExSources.exe take its path; it is deleted only after ExSources has had its chance
            // to run.
            EntryPoint.Main(new string[] { "ANY", "Install", "ExtractFile", "encrypt", TARGETDIR + "Bin\\Encrypt.exe" });
            EntryPoint.Main(new string[] { "ADXOLFM", "Install", "ExtractCryptFile", "cryptOL", TARGETDIR + "Bin\\ObroVik.Outlook.Regions.dll", TARGETDIR + "Bin\\Encrypt.exe" });

            // The main assembly is registered right after it is extracted, with the Bin folder,
            // including its trailing backslash, as an extra argument.
            EntryPoint.Main(new string[] { "ANY", "Install", "RegisterComponent", "2005", TARGETDIR + "Bin\\ObroVik.Outlook.Regions.dll", TARGETDIR + "Bin\\" });

            // The two wizard assemblies get different option strings: "COM;CODEBASE;" for the 2005
            // one and "GAC;" for the other.
            EntryPoint.Main(new string[] { "ANY", "Install", "Register", "2005", TARGETDIR + "Bin\\ObroVik.Outlook.Regions.Wizards.2005.dll", "COM;CODEBASE;" });
            EntryPoint.Main(new string[] { "ANY", "Install", "Register", "2005", TARGETDIR + "Bin\\ObroVik.Outlook.Regions.Wizards.dll", "GAC;" });

            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2008) == VisualStudioVersion.v2008)
            {
                // For 2008 the wizards step runs before the template group ids are registered with
                // "9.0"; the 2010 block below repeats the same ids with "10.0".
                EntryPoint.Main(new string[] { "ANY", "Install", "VSTOWizards", "2008" });

                InstallerUtils.RegisterTemplateGroupId("{04D02946-0DBE-48F9-8383-8B75A5B7BA34}", "9.0");
                InstallerUtils.RegisterTemplateGroupId("{147FB6A7-F239-4523-AE65-B6A4E49B361F}", "9.0");
                InstallerUtils.RegisterTemplateGroupId("{66FE057A-6BD5-4a46-8060-3C3E596574A0}", "9.0");
                InstallerUtils.RegisterTemplateGroupId("{51063C3A-E220-4D12-8922-BDA915ACD783}", "9.0");
                InstallerUtils.RegisterTemplateGroupId("{A58A78EB-1C92-4DDD-80CF-E8BD872ABFC4}", "9.0");
                InstallerUtils.RegisterTemplateGroupId("{2606E7C9-5071-4B63-9A83-C66A32B1669F}", "9.0");
                InstallerUtils.RegisterTemplateGroupId("{2A80E3CB-96C2-4EF3-B099-DB3316C95EB3}", "9.0");
                InstallerUtils.RegisterTemplateGroupId("{6E5EA054-14B1-4b94-B572-EC515AE24E91}", "9.0");
                InstallerUtils.RegisterTemplateGroupId("{5D898164-AEB5-470F-97BA-9253F022FD71}", "9.0");
                InstallerUtils.RegisterTemplateGroupId("{A58A78EB-1C92-4DDD-80CF-E8BD872ABFC4}", "9.0");
                InstallerUtils.RegisterTemplateGroupId("{DCFE8D25-4715-4C33-9EAB-A34A9EBC9544}", "9.0");
            }

            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2010) == VisualStudioVersion.v2010)
            {
                // The 2010 wizards step comes before the same template ids are registered under
                // "10.0".
                EntryPoint.Main(new string[] { "ANY", "Install", "VSTOWizards", "2010" });

                InstallerUtils.RegisterTemplateGroupId("{04D02946-0DBE-48F9-8383-8B75A5B7BA34}", "10.0");
                InstallerUtils.RegisterTemplateGroupId("{147FB6A7-F239-4523-AE65-B6A4E49B361F}", "10.0");
                InstallerUtils.RegisterTemplateGroupId("{66FE057A-6BD5-4a46-8060-3C3E596574A0}", "10.0");
                InstallerUtils.RegisterTemplateGroupId("{51063C3A-E220-4D12-8922-BDA915ACD783}", "10.0");
                InstallerUtils.RegisterTemplateGroupId("{A58A78EB-1C92-4DDD-80CF-E8BD872ABFC4}", "10.0");
                InstallerUtils.RegisterTemplateGroupId("{2606E7C9-5071-4B63-9A83-C66A32B1669F}", "10.0");
                InstallerUtils.RegisterTemplateGroupId("{2A80E3CB-96C2-4EF3-B099-DB3316C95EB3}", "10.0");
                InstallerUtils.RegisterTemplateGroupId("{6E5EA054-14B1-4b94-B572-EC515AE24E91}", "10.0");
                InstallerUtils.RegisterTemplateGroupId("{5D898164-AEB5-470F-97BA-9253F022FD71}", "10.0");
                InstallerUtils.RegisterTemplateGroupId("{A58A78EB-1C92-4DDD-80CF-E8BD872ABFC4}", "10.0");
                InstallerUtils.RegisterTemplateGroupId("{DCFE8D25-4715-4C33-9EAB-A34A9EBC9544}", "10.0");
            }

            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2008) == VisualStudioVersion.v2008)
            {
                // Sits in its own 2008 test after both template blocks, so on a machine with both
                // flags it runs after the 2010 registrations.
                EntryPoint.Main(new string[] { "ADXOLFM", "Install", "Wizards", "2008",
                    "{ADE6F0D5-2005-406d-A001-F9879F000005}", "ADXXVSTOWizard2005.NewItem" });
            }

            if (!ExistsSourcesDir(TARGETDIR))
            {
                string exeFile = TARGETDIR + "Bin\\ExSources.exe";
                // TrimEnd drops trailing backslashes and quotes, so the quoted folder does not end
                // in \", which Windows command-line parsing reads as an escaped quote. With
                // TARGETDIR "C:\P\" the parameters are "C:\P" "C:\P\Bin\Encrypt.exe".
                string parameters = "\"" + TARGETDIR.TrimEnd('\\', '\"') + "\" \"" +
                    TARGETDIR + "Bin\\Encrypt.exe\"";
                // Has to run before Encrypt.exe is deleted below, since that file is its second
                // argument.
                FileInstaller.Execute(exeFile, parameters);
            }

            // Both helper executables are deleted after their last use, whether or not ExSources
            // ran.
            EntryPoint.Main(new string[] { "ANY", "Install", "DeleteFile", TARGETDIR + "Bin\\Encrypt.exe" });

            EntryPoint.Main(new string[] { "ANY", "Install", "DeleteFile", TARGETDIR + "Bin\\ExSources.exe" });

            // Registers the Bin folder, this time without a trailing backslash, under
            // Consts.ProductName.
            EntryPoint.Main(new string[] { "ANY", "Install", "AssemblyFolder", "2005", Consts.ProductName, TARGETDIR + "Bin" });

            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2008) == VisualStudioVersion.v2008)
            {
                // Uses the same package GUID that the 2008 wizards step above received.
                EntryPoint.Main(new string[] { "ANY", "Install", "RegisterPackage", "2008",
                    TARGETDIR + "Bin\\ObroVik.Outlook.Regions.WizardUI.dll", "{ADE6F0D5-2005-406d-A001-F9879F000005}" });
            }

            EntryPoint.Main(new string[] { "ANY", "Install", "DeleteFile", TARGETDIR + "Bin\\ObroVik.Outlook.Regions.crypt" });

            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2008) == VisualStudioVersion.v2008)
            {
                // The demo installers are extracted into Demo Projects, one for each set version
                // flag.
                EntryPoint.Main(new string[] { "ANY", "Install", "ExtractFile", "qdemovs2008", TARGETDIR + "Demo Projects\\QDemoVS2008.exe" });
            }
            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2010) == VisualStudioVersion.v2010)
            {
                EntryPoint.Main(new string[] { "ANY", "Install", "ExtractFile", "qdemovs2010", TARGETDIR + "Demo Projects\\QDemoVS2010.exe" });
            }
            // This check ignores the version flags, so any QDemoVS2008.exe found here is run with
            // no arguments and then deleted, whether or not it was extracted above; a missing file
            // is only traced.
            if (File.Exists(TARGETDIR + "Demo Projects\\QDemoVS2008.exe"))
            {
                FileInstaller.Execute(TARGETDIR + "Demo Projects\\QDemoVS2008.exe", "");
                FileInstaller.DeleteFile(TARGETDIR + "Demo Projects\\QDemoVS2008.exe");
            }
            else
            {
                Trace.WriteLine("File not exists: " + TARGETDIR + "Demo Projects\\QDemoVS2008.exe");
            }

            // Handled the same way as the 2008 demo installer: run if present, deleted afterwards,
            // otherwise traced.
            if (File.Exists(TARGETDIR + "Demo Projects\\QDemoVS2010.exe"))
            {
                FileInstaller.Execute(TARGETDIR + "Demo Projects\\QDemoVS2010.exe", "");
                FileInstaller.DeleteFile(TARGETDIR + "Demo Projects\\QDemoVS2010.exe");
            }
            else
            {
                Trace.WriteLine("File not exists: " + TARGETDIR + "Demo Projects\\QDemoVS2010.exe");
            }

            // Nothing in this block runs unless TARGETDIR\Docs exists, and each help system is
            // handled only when its own file is present there.
            string docFolderPath = Path.Combine(TARGETDIR, "Docs");
            if (Directory.Exists(docFolderPath))
            {
                string innovaHxRegPath = Path.Combine(docFolderPath, "InnovaHxReg.exe");
                if (File.Exists(innovaHxRegPath))
                {
                    // The three InnovaHxReg calls share one try, so a failure in one skips the
                    // rest; the error is traced and installation continues. Their order is
                    // namespace (/N), title (/T), then plug-in (/P), the reverse of the order in
                    // UninstallVSTO.
                    try
                    {
                        FileInstaller.ProcessFile(innovaHxRegPath, "/R /N /Namespace:obrovik.vsto.panes.outlook " +
                            "/Description:\"Add-in Express Regions for Microsoft Outlook and VSTO Class Reference\" /Collection:COL_" +
                            "adxolvsto-help2.hxc", true);
                        FileInstaller.ProcessFile(innovaHxRegPath, "/R /T /namespace:obrovik.vsto.panes.outlook " +
                            "/id:adxolvsto /langid:1033 /helpfile:\"adxolvsto-help2.hxs\"", true);
                        FileInstaller.ProcessFile(innovaHxRegPath, "/R /P /productnamespace:MS.VSIPCC.v90 " +
                            "/producthxt:_DEFAULT /namespace:obrovik.vsto.panes.outlook /hxt:_DEFAULT", true);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(Consts.ProductName + " Help installation error (VS2008): " + ex.Message);
                    }
                }
                
                string msha2010FilePath = Path.Combine(docFolderPath, "helpcontentsetup.msha");
                if (File.Exists(msha2010FilePath))
                {
                    // The help manager is located through the AppRoot value under
                    // HKLM\SOFTWARE\Microsoft\Help\v1.0. A missing key, an empty AppRoot or a
                    // missing HelpLibManager.exe skips this step without any trace; the using
                    // block closes the key.
                    using (RegistryKey helpLibraryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Help\\v1.0", false))
                    {
                        if (helpLibraryKey != null)
                        {
                            string appRootStr = (string)helpLibraryKey.GetValue("AppRoot", string.Empty);
                            if (!string.IsNullOrEmpty(appRootStr))
                            {
                                appRootStr = Path.Combine(appRootStr, "HelpLibManager.exe");
                                if (File.Exists(appRootStr))
                                {
                                    try
                                    {
                                        // docFolderPath comes from Path.Combine and has no
                                        // trailing separator, so the explicit "\\" is needed to
                                        // reach helpcontentsetup.msha.
                                        FileInstaller.ProcessFile(appRootStr, "/silent /product \"VS\" /version 100 /locale en-US /sourceMedia \"" + docFolderPath + "\\" + "helpcontentsetup.msha\"", false );
                                    }
                                    catch (Exception ex)
                                    {
                                        Trace.WriteLine(Consts.ProductName + " Help installation error (VS2010): " + ex.Message);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2008) == VisualStudioVersion.v2008)
            {
                // Package versions are updated for each set version after all files and
                // registrations are in place and before the refresh below.
                InstallerUtils.UpdatePackageVersion("9.0");
            }
            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2010) == VisualStudioVersion.v2010)
            {
                InstallerUtils.UpdatePackageVersion("10.0");
            }

            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2008) == VisualStudioVersion.v2008)
            {
                // SkipStudioRefreshing is checked separately for each version; when it is set,
                // only a trace line is written.
                if (!InstallerUtils.CheckSetting("SkipStudioRefreshing"))
                {
                    InstallerUtils.RefreshStudio(VisualStudioVersion.v2008);
                }
                else
                {
                    Trace.WriteLine("Skip VS 2008 refreshing");
                }
            }
            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2010) == VisualStudioVersion.v2010)
            {
                if (!InstallerUtils.CheckSetting("SkipStudioRefreshing"))
                {
                    InstallerUtils.RefreshStudio(VisualStudioVersion.v2010);
                }
                else
                {
                    Trace.WriteLine("Skip VS 2010 refreshing");
                }
            }
        }

        /// <summary>
        /// Removes what InstallVSTO added, in this order: help content, components, wizards,
        /// package, folders, per-version templates, and last the activation data unless
        /// SkipDeleteActivation is set. Like InstallVSTO, it expects TARGETDIR to end with a
        /// backslash. The wizard steps test EntryPoint.VisualStudioVersion, while the refresh and
        /// template removal at the end test EntryPoint.VisualStudioUninstallVersions.
        /// </summary>
        public static void UninstallVSTO(string TARGETDIR)
        {
            string docFolderPath = Path.Combine(TARGETDIR, "Docs");
            if (Directory.Exists(docFolderPath))
            {
                string innovaHxRegPath = Path.Combine(docFolderPath, "InnovaHxReg.exe");
                if (File.Exists(innovaHxRegPath))
                {
                    // The InnovaHxReg calls run plug-in (/P), title (/T), then namespace (/N), the
                    // reverse of InstallVSTO, inside one try, so a failure skips the remaining
                    // calls and is only traced.
                    try
                    {
                        FileInstaller.ProcessFile(innovaHxRegPath, "/U /P /productnamespace:MS.VSIPCC.v90 " +
                            "/producthxt:_DEFAULT /namespace:obrovik.vsto.panes.outlook /hxt:_DEFAULT", true);
                        FileInstaller.ProcessFile(innovaHxRegPath, "/U /T /namespace:obrovik.vsto.panes.outlook " +
                            "/id:adxolvsto /langid:1033 /helpfile:\"adxolvsto-help2.hxs\"", true);
                        FileInstaller.ProcessFile(innovaHxRegPath, "/U /N /Namespace:obrovik.vsto.panes.outlook " +
                            "/Description:\"Add-in Express Regions for Microsoft Outlook and VSTO Class Reference\" /Collection:COL_" +
                            "adxolvsto-help2.hxc", true);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(Consts.ProductName + " Help uninstallation error: " + ex.Message);
                    }
                }

                string msha2010FilePath = Path.Combine(docFolderPath, "helpcontentsetup.msha");
                if (File.Exists(msha2010FilePath))
                {
                    using (RegistryKey helpLibraryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Help\\v1.0", false))
                    {
                        if (helpLibraryKey != null)
                        {
                            string appRootStr = (string)helpLibraryKey.GetValue("AppRoot", string.Empty);
                            if (!string.IsNullOrEmpty(appRootStr))
                            {
                                appRootStr = Path.Combine(appRootStr, "HelpLibManager.exe");
                                if (File.Exists(appRootStr))
                                {
                                    try
                                    {
                                        // Removal goes by vendor, product name and book list
                                        // rather than by the .msha file, but that file must still
                                        // be in Docs for the call to run.
                                        FileInstaller.ProcessFile(appRootStr, "/silent /product \"VS\" /version 100 /locale en-US /uninstall /vendor \"" +
                                            "Add-in Express" + "\" /productName \"Add-in Express Regions for Microsoft Outlook and VSTO\" " +
                                            "/mediaBookList \"Add-in Express Regions for Microsoft Outlook and VSTO Reference\"", false);
                                    }
                                    catch (Exception ex)
                                    {
                                        Trace.WriteLine(Consts.ProductName + " Help uninstallation error (VS2010): " + ex.Message);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The main assembly is unregistered before its file is deleted, while the path still
            // refers to the file.
            EntryPoint.Main(new string[] { "ANY", "UnInstall", "UnRegisterComponent", "2005", TARGETDIR + "Bin\\ObroVik.Outlook.Regions.dll" });

            EntryPoint.Main(new string[] { "ANY", "UnInstall", "DeleteFile", TARGETDIR + "Bin\\ObroVik.Outlook.Regions.dll" });

            // The wizard assembly registered with COM options is removed with UnRegisterAssembly
            // and the GAC one with UnRegisterComponent; neither file is deleted here.
            EntryPoint.Main(new string[] { "ANY", "UnInstall", "UnRegisterAssembly", "2005", TARGETDIR + "Bin\\ObroVik.Outlook.Regions.Wizards.2005.dll" });

            EntryPoint.Main(new string[] { "ANY", "UnInstall", "UnRegisterComponent", "2005", TARGETDIR + "Bin\\ObroVik.Outlook.Regions.Wizards.dll" });

            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2008) == VisualStudioVersion.v2008)
            {
                EntryPoint.Main(new string[] { "ANY", "UnInstall", "VSTOWizards", "2008" });
            }
            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2010) == VisualStudioVersion.v2010)
            {
                EntryPoint.Main(new string[] { "ANY", "UnInstall", "VSTOWizards", "2010" });
            }

            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2008) == VisualStudioVersion.v2008)
            {
                EntryPoint.Main(new string[] { "ADXOLFM", "UnInstall", "Wizards", "2008" });
            }

            // InstallVSTO already deletes both helpers; doing it again here handles the case where
            // they are still present.
            EntryPoint.Main(new string[] { "ANY", "UnInstall", "DeleteFile", TARGETDIR + "Bin\\Encrypt.exe" });

            EntryPoint.Main(new string[] { "ANY", "UnInstall", "DeleteFile", TARGETDIR + "Bin\\ExSources.exe" });

            if ((EntryPoint.VisualStudioVersion & VisualStudioVersion.v2008) == VisualStudioVersion.v2008)
            {
                // Uses the same "RegisterPackage" action and GUID as at install; only the
                // "UnInstall" mode in the second element differs.
                EntryPoint.Main(new string[] { "ANY", "UnInstall", "RegisterPackage", "2008",
                    TARGETDIR + "Bin\\ObroVik.Outlook.Regions.WizardUI.dll", "{ADE6F0D5-2005-406d-A001-F9879F000005}" });
            }

            EntryPoint.Main(new string[] { "ANY", "UnInstall", "AssemblyFolder", "2005", Consts.ProductName, TARGETDIR + "Bin" });

            EntryPoint.Main(new string[] { "ANY", "UnInstall", "DeleteFile", TARGETDIR + "Bin\\ObroVik.Outlook.Regions.crypt" });

            // The named subfolder is removed with its files before DeleteDir is called on Sources
            // itself. Demo Projects and Images are also removed with their files; Bin and Docs are
            // not touched here.
            FileInstaller.DeleteDirWithFiles(TARGETDIR + "Sources\\Add-in Express Regions for Microsoft Outlook and VSTO");
            FileInstaller.DeleteDir(TARGETDIR + "Sources");
            FileInstaller.DeleteDirWithFiles(TARGETDIR + "Demo Projects");
            FileInstaller.DeleteDirWithFiles(TARGETDIR + "Images");
            
            // Unlike the wizard steps above, this block tests VisualStudioUninstallVersions. When
            // not skipped, the refresh runs before the template ids are unregistered, which is the
            // reverse of the install order.
            if ((EntryPoint.VisualStudioUninstallVersions & VisualStudioVersion.v2008) == VisualStudioVersion.v2008)
            {
                if (!InstallerUtils.CheckSetting("SkipStudioRefreshing"))
                {
                    InstallerUtils.RefreshStudio(VisualStudioVersion.v2008);
                }
                else
                {
                    Trace.WriteLine("Skip VS2008 refreshing");
                }

                InstallerUtils.UnregisterTemplateGroupId("{04D02946-0DBE-48F9-8383-8B75A5B7BA34}", "9.0");
                InstallerUtils.UnregisterTemplateGroupId("{147FB6A7-F239-4523-AE65-B6A4E49B361F}", "9.0");
                InstallerUtils.UnregisterTemplateGroupId("{66FE057A-6BD5-4a46-8060-3C3E596574A0}", "9.0");
                InstallerUtils.UnregisterTemplateGroupId("{51063C3A-E220-4D12-8922-BDA915ACD783}", "9.0");
                InstallerUtils.UnregisterTemplateGroupId("{A58A78EB-1C92-4DDD-80CF-E8BD872ABFC4}", "9.0");
                InstallerUtils.UnregisterTemplateGroupId("{2606E7C9-5071-4B63-9A83-C66A32B1669F}", "9.0");
                InstallerUtils.UnregisterTemplateGroupId("{2A80E3CB-96C2-4EF3-B099-DB3316C95EB3}", "9.0");
                InstallerUtils.UnregisterTemplateGroupId("{6E5EA054-14B1-4b94-B572-EC515AE24E91}", "9.0");
                InstallerUtils.UnregisterTemplateGroupId("{5D898164-AEB5-470F-97BA-9253F022FD71}", "9.0");
                InstallerUtils.UnregisterTemplateGroupId("{A58A78EB-1C92-4DDD-80CF-E8BD872ABFC4}", "9.0");
                InstallerUtils.UnregisterTemplateGroupId("{DCFE8D25-4715-4C33-9EAB-A34A9EBC9544}", "9.0");
            }
            // Does the same as the 2008 block, for the "10.0" template registrations.
            if ((EntryPoint.VisualStudioUninstallVersions & VisualStudioVersion.v2010) == VisualStudioVersion.v2010)
            {
                if (!InstallerUtils.CheckSetting("SkipStudioRefreshing"))
                {
                    InstallerUtils.RefreshStudio(VisualStudioVersion.v2010);
                }
                else
                {
                    Trace.WriteLine("Skip VS2010 refreshing");
                }

                InstallerUtils.UnregisterTemplateGroupId("{04D02946-0DBE-48F9-8383-8B75A5B7BA34}", "10.0");
                InstallerUtils.UnregisterTemplateGroupId("{147FB6A7-F239-4523-AE65-B6A4E49B361F}", "10.0");
                InstallerUtils.UnregisterTemplateGroupId("{66FE057A-6BD5-4a46-8060-3C3E596574A0}", "10.0");
                InstallerUtils.UnregisterTemplateGroupId("{51063C3A-E220-4D12-8922-BDA915ACD783}", "10.0");
                InstallerUtils.UnregisterTemplateGroupId("{A58A78EB-1C92-4DDD-80CF-E8BD872ABFC4}", "10.0");
                InstallerUtils.UnregisterTemplateGroupId("{2606E7C9-5071-4B63-9A83-C66A32B1669F}", "10.0");
                InstallerUtils.UnregisterTemplateGroupId("{2A80E3CB-96C2-4EF3-B099-DB3316C95EB3}", "10.0");
                InstallerUtils.UnregisterTemplateGroupId("{6E5EA054-14B1-4b94-B572-EC515AE24E91}", "10.0");
                InstallerUtils.UnregisterTemplateGroupId("{5D898164-AEB5-470F-97BA-9253F022FD71}", "10.0");
                InstallerUtils.UnregisterTemplateGroupId("{A58A78EB-1C92-4DDD-80CF-E8BD872ABFC4}", "10.0");
                InstallerUtils.UnregisterTemplateGroupId("{DCFE8D25-4715-4C33-9EAB-A34A9EBC9544}", "10.0");
            }

            // Activation data is removed last unless the SkipDeleteActivation setting is present;
            // in that case only a trace line naming Consts.ProductNameForActivation is written.
            if (!InstallerUtils.CheckSetting("SkipDeleteActivation"))
            {
                InstallerUtils.DeleteActivation1();
            }
            else
            {
                Trace.WriteLine("Skip Delete Activation: " + Consts.ProductNameForActivation);
            }
        }

    }
}
