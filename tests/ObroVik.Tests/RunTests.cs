/*
 * Drives whole setup runs, both through EntryPoint.Main in this process and through ObroVikOL.exe
 * as a child process, against the registered Visual Studio folders. The tests then check what each
 * run leaves in the registry, the GAC, the template folders and Bin. Each test builds its own
 * TARGETDIR from sample libraries carrying its own digit, so their COM class keys do not collide.
 * An install run is followed by an uninstall run that must undo it. The SkipStudioRefreshing and
 * SkipDeleteActivation variables, the activation key and the product key under Plugins steer the
 * runs, and the tests reset them in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using ObroVik.OL;
using Xunit;

namespace ObroVik.Tests
{
    public class RunTests
    {
        const string Studio = @"SOFTWARE\Microsoft\VisualStudio\";
        /// <summary>
        /// The key where ADXMSOCommand records InstallDir; runs given no TARGETDIR look for it
        /// there.
        /// </summary>
        const string Product = @"SOFTWARE\ObroVik\Installed Products\OBDELIX\Plugins\";
        const string Activation = @"SOFTWARE\ObroVik\OBDELIX Regions for Outlook";
        /// <summary>
        /// Prefix of the Wizard class's CLSID in StepTests.Source. Appending the sample digit and
        /// "}" completes it, e.g. Clsid + "5}" for sample 5.
        /// </summary>
        const string Clsid = @"CLSID\{C0000000-0000-4000-8000-00000000000";
        const string Help = @"SOFTWARE\Microsoft\Help";

        // Every run reads the Visual Studio that the stand-in registers, whatever test runs first.
        public RunTests()
        {
            Assert.NotNull(Host.VisualStudio);
        }

        // A TARGETDIR as the setup program lays it, ending with a separator.
        static string MakeTargetDir(int sample)
        {
            // The trailing separator matters because the paths below are built by plain
            // concatenation, as in target + "Bin/...".
            string target = Host.NewFolder() + Path.DirectorySeparatorChar;
            string source = string.Format(StepTests.Source, sample);
            // All three libraries share the sample digit and so the same Wizard CLSID. Only
            // Wizards.dll is strong-named, and it is the one the install run is expected to put
            // into the GAC.
            Host.Compile(target + "Bin/ObroVik.Outlook.Regions.Wizards.2005.dll", source, false);
            Host.Compile(target + "Bin/ObroVik.Outlook.Regions.Wizards.dll", source, true);
            Host.Compile(target + "Bin/ObroVik.Outlook.Regions.WizardUI.dll", source, false);
            return target;
        }

        static string InStudio(string version, string path)
        {
            return Path.Combine(Host.VisualStudio, "VisualStudio" + version, path);
        }

        static string[] Files(string folder)
        {
            // An ordinal sort makes the array comparison exact. "WizardUI" sorts before "Wizards"
            // because 'U' (0x55) is less than 's' (0x73), and "Wizards.2005.dll" before
            // "Wizards.dll" because '2' is less than 'd'.
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void InstallRunLeavesTheProductInVisualStudioAndUninstallRunRemovesIt()
        {
            string target = MakeTargetDir(5);
            // Clears any leftover value so that the install runs devenv.exe /setup, which the
            // trace assertions below look for.
            Environment.SetEnvironmentVariable("SkipStudioRefreshing", null);
            // The arguments are the product, the action, the step, the Visual Studio versions
            // joined by ';' and TARGETDIR.
            string trace = Host.Traced(() => EntryPoint.Main(new[] { "ANY", "Install", "VSTO", "2008;2010", target }));

            Assert.Equal(target + "Bin/ObroVik.Outlook.Regions.Wizards.2005.dll",
                new Uri(StepTests.Value(Registry.ClassesRoot, Clsid + @"5}\InprocServer32", "CodeBase")).LocalPath);
            Assert.True(Host.InGac(target + "Bin/ObroVik.Outlook.Regions.Wizards.dll"));
            Assert.True(File.Exists(InStudio("9.0", "Common7/IDE/ItemTemplates/CSharp/ObroVik/1033/ADXXOlFormVSTOCS.zip")));
            Assert.True(File.Exists(InStudio("10.0", "Common7/IDE/ItemTemplates/VisualBasic/ObroVik/1033/ADXXOlFormVSTOVB.zip")));
            Assert.True(File.Exists(InStudio("9.0", "VC#/CSharpProjectItems/OBDELIX Outlook/obdelixOLNewFolderForm.vsz")));
            Assert.Equal("OBDELIX", StepTests.Value(Registry.LocalMachine, Studio + @"10.0\Projects\{A58A78EB-1C92-4DDD-80CF-E8BD872ABFC4}", "TemplateGroupIDs"));
            // A run that names only 2008 and 2010 is still expected to leave the 2005 (8.0)
            // AssemblyFolders entry pointing at Bin.
            Assert.Equal(target + "Bin", StepTests.Value(Registry.LocalMachine, Studio + @"8.0\AssemblyFolders\" + Consts.ProductName, ""));
            Assert.Equal(Consts.CompileVersion, StepTests.Value(Registry.LocalMachine, Studio + @"9.0\Packages\{ADE6F0D5-2005-406d-A001-F9879F000005}", "ProductVersion"));
            Assert.Contains("Executed: " + InStudio("9.0", "Common7/IDE/devenv.exe") + " /setup", trace);
            Assert.Contains("Executed: " + InStudio("10.0", "Common7/IDE/devenv.exe") + " /setup", trace);
            // Install adds ObroVik.Outlook.Regions.dll beside the three compiled libraries, and
            // the uninstall run is expected to remove only that file.
            Assert.Equal(new[] { "ObroVik.Outlook.Regions.WizardUI.dll", "ObroVik.Outlook.Regions.Wizards.2005.dll", "ObroVik.Outlook.Regions.Wizards.dll", "ObroVik.Outlook.Regions.dll" },
                Files(target + "Bin"));

            // Creates the activation key so the uninstall run has one to delete;
            // SkipDeleteActivation is unset here.
            Registry.CurrentUser.CreateSubKey(Activation).Close();
            // Main runs inside the test process, so this static keeps whatever earlier runs left
            // in it; the test sets it to 0 before uninstalling.
            EntryPoint.VisualStudioUninstallVersions = 0;
            trace = Host.Traced(() => EntryPoint.Main(new[] { "ANY", "UnInstall", "VSTO", "2008;2010", target }));

            Assert.Null(Registry.ClassesRoot.OpenSubKey(Clsid + "5}"));
            Assert.False(Host.InGac(target + "Bin/ObroVik.Outlook.Regions.Wizards.dll"));
            Assert.False(Directory.Exists(InStudio("9.0", "Common7/IDE/ItemTemplates/CSharp/ObroVik")));
            Assert.False(Directory.Exists(InStudio("10.0", "Common7/IDE/ItemTemplates/VisualBasic/ObroVik")));
            Assert.False(Directory.Exists(InStudio("9.0", "VC#/CSharpProjectItems/OBDELIX Outlook")));
            Assert.Null(Registry.LocalMachine.OpenSubKey(Studio + @"10.0\Projects\{A58A78EB-1C92-4DDD-80CF-E8BD872ABFC4}"));
            Assert.Null(Registry.LocalMachine.OpenSubKey(Studio + @"8.0\AssemblyFolders\" + Consts.ProductName));
            Assert.Null(Registry.LocalMachine.OpenSubKey(Studio + @"9.0\Packages\{ADE6F0D5-2005-406d-A001-F9879F000005}"));
            Assert.Contains("Executed: " + InStudio("10.0", "Common7/IDE/devenv.exe") + " /setup", trace);
            Assert.Null(Registry.CurrentUser.OpenSubKey(Activation));
            Assert.Equal(new[] { "ObroVik.Outlook.Regions.WizardUI.dll", "ObroVik.Outlook.Regions.Wizards.2005.dll", "ObroVik.Outlook.Regions.Wizards.dll" },
                Files(target + "Bin"));
        }

        [Fact]
        public void RunsTakeTargetDirFromTheProductKeyAndHonourTheSkipSettings()
        {
            string target = MakeTargetDir(6);
            // Records target as InstallDir under Plugins\ADXOLFM; the runs below are given no
            // TARGETDIR.
            EntryPoint.Main(new[] { "ADXOLFM", "Install", "ADXMSOCommand", "2005", target });
            Environment.SetEnvironmentVariable("SkipStudioRefreshing", "1");
            Environment.SetEnvironmentVariable("SkipDeleteActivation", "1");
            Registry.CurrentUser.CreateSubKey(Activation).Close();
            try
            {
                string trace = Host.Traced(() => EntryPoint.Main(new[] { "ANY", "Install", "VSTO", "2010" }));
                Assert.True(File.Exists(InStudio("10.0", "Common7/IDE/ItemTemplates/CSharp/ObroVik/1033/ADXXOlFormVSTOCS.zip")));
                // An install with Studio refreshing skipped is expected to leave no Encrypt.exe in
                // Bin.
                Assert.False(File.Exists(target + "Bin/Encrypt.exe"));
                Assert.Contains("Skip VS 2010 refreshing", trace);
                Assert.DoesNotContain("devenv.exe", trace);

                EntryPoint.Main(new[] { "ANY", "UnInstall", "VSTO", "2010" });
                Assert.False(Directory.Exists(InStudio("10.0", "Common7/IDE/ItemTemplates/CSharp/ObroVik")));
                Assert.Null(Registry.ClassesRoot.OpenSubKey(Clsid + "6}"));
                // With SkipDeleteActivation set, the activation key survives the uninstall.
                Assert.NotNull(Registry.CurrentUser.OpenSubKey(Activation));
            }
            finally
            {
                Environment.SetEnvironmentVariable("SkipStudioRefreshing", null);
                Environment.SetEnvironmentVariable("SkipDeleteActivation", null);
                // Passing false lets cleanup go ahead when a key is already gone.
                Registry.CurrentUser.DeleteSubKeyTree(Activation, false);
                Registry.LocalMachine.DeleteSubKeyTree(Product + "ADXOLFM", false);
            }
        }

        [Fact]
        public void RunsRegisterAndRemoveTheHelpWithTheDocsToolsAndGoOnWithoutTheHelpKey()
        {
            string target = MakeTargetDir(8);
            Directory.CreateDirectory(target + "Docs");
            // VisualStudio.exe prints its own file name and its arguments, so under this name the
            // captured output records each help registration command.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VisualStudio.exe"), target + "Docs/InnovaHxReg.exe");
            // An empty .msha file is enough for the HelpLibManager command built from it.
            File.WriteAllText(target + "Docs/helpcontentsetup.msha", "");
            string install = "ANY Install VSTO 2010 \"" + target + "\"";
            string appRoot = StepTests.Value(Registry.LocalMachine, Help + @"\v1.0", "AppRoot");
            // The first run starts with no Help key at all; the finally block restores only
            // v1.0\AppRoot.
            Registry.LocalMachine.DeleteSubKeyTree(Help);
            string output;
            try
            {
                // Run as a process so that the output of the programs it starts lands in the
                // captured text.
                output = Host.Run("ObroVikOL.exe", install).Item2;
            }
            finally
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Help + @"\v1.0"))
                {
                    key.SetValue("AppRoot", appRoot);
                }
            }
            // Without the Help key, the run still registers the product namespace, skips
            // HelpLibManager and goes on to devenv.exe /setup.
            Assert.Contains("InnovaHxReg.exe /R /P /productnamespace:MS.VSIPCC.v90", output);
            Assert.DoesNotContain("HelpLibManager.exe", output);
            Assert.Contains("devenv.exe /setup", output);

            // With AppRoot restored, the second install also registers the namespace and titles
            // and installs the content from Docs. The path uses '\\' because target ends with
            // DirectorySeparatorChar.
            output = Host.Run("ObroVikOL.exe", install).Item2;
            Assert.Contains("InnovaHxReg.exe /R /N /Namespace:obrovik.vsto.panes.outlook", output);
            Assert.Contains("InnovaHxReg.exe /R /T /namespace:obrovik.vsto.panes.outlook /id:adxolvsto", output);
            Assert.Contains("HelpLibManager.exe /silent /product VS /version 100 /locale en-US /sourceMedia " + target + "Docs\\helpcontentsetup.msha", output);

            output = Host.Run("ObroVikOL.exe", "ANY UnInstall VSTO 2010 \"" + target + "\"").Item2;
            Assert.Contains("InnovaHxReg.exe /U /P /productnamespace:MS.VSIPCC.v90", output);
            Assert.Contains("InnovaHxReg.exe /U /N /Namespace:obrovik.vsto.panes.outlook", output);
            Assert.Contains("HelpLibManager.exe /silent /product VS /version 100 /locale en-US /uninstall /vendor", output);
            // The uninstall also removes the COM class of sample 8.
            Assert.Null(Registry.ClassesRoot.OpenSubKey(Clsid + "8}"));
        }

        [Fact]
        public void UpdateReRegistersTheComponentOnlyWhenTheProductKeyHoldsCommands()
        {
            string folder = Host.NewFolder() + Path.DirectorySeparatorChar;
            string component = Host.Compile(folder + "ObroVik.PP.VSTO.2005.dll", string.Format(StepTests.Source, 7), false);
            // Registers sample 7 with its codebase in folder, before any product key exists.
            EntryPoint.Main(new[] { "ANY", "Install", "RegisterComponent", "2005", component, folder });
            // Sets InstallDir by hand without a Commands subkey; with that, the Update below is
            // expected to leave both the class and the folder as they were.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Product + "ADXPPFM"))
            {
                key.SetValue("InstallDir", folder);
            }

            EntryPoint.Main(new[] { "ADXPPFM", "Install", "Update" });
            Assert.NotNull(Registry.ClassesRoot.OpenSubKey(Clsid + "7}"));
            Assert.Equal(new[] { "ObroVik.PP.VSTO.2005.dll" }, Files(folder));

            // ADXMSOCommand writes Commands\VisualStudio, and the next Update is expected to
            // remove the class, write the .crypt file and leave an empty dll.
            EntryPoint.Main(new[] { "ADXPPFM", "Install", "ADXMSOCommand", "2005", folder });
            EntryPoint.Main(new[] { "ADXPPFM", "Install", "Update" });
            Assert.Null(Registry.ClassesRoot.OpenSubKey(Clsid + "7}"));
            Assert.Equal(new[] { "ObroVik.PP.VSTO.2005.crypt", "ObroVik.PP.VSTO.2005.dll" }, Files(folder));
            Assert.Equal(0, new FileInfo(component).Length);
            // Removes the product key so later runs do not find it.
            Registry.LocalMachine.DeleteSubKeyTree(Product + "ADXPPFM");
        }
    }
}
