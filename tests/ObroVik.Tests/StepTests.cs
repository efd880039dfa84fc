/*
 * Runs single setup steps through EntryPoint.Main: product, Install or UnInstall, step name, then
 * the step's arguments. Each test checks what the step writes to disk, the registry or the GAC,
 * and that the matching uninstall step removes it. Source is compiled per test with that test's
 * digit, so class ids and ProgIds differ between tests; Clsid and Value read the results back. A
 * failing step is expected to trace "Step failed:" with its arguments while Main returns normally.
 */
using System.IO;
using Microsoft.Win32;
using ObroVik.OL;
using Xunit;

namespace ObroVik.Tests
{
    public class StepTests
    {
        /// <summary>
        /// A string.Format template: doubled braces are literal braces and {0} is the sample digit.
        /// Wizard is expected to get COM keys. Hidden, which is ComVisible(false), and NoDefault,
        /// which has no public parameterless constructor, are expected to get none. WizardPackage
        /// keeps one fixed GUID in every sample for the package tests.
        /// </summary>
        internal const string Source = @"using System.Runtime.InteropServices;
namespace Sample
{{
    [Guid(""C0000000-0000-4000-8000-00000000000{0}""), ProgId(""Sample.Wizard{0}"")] public class Wizard {{ }}
    [Guid(""C0000000-0000-4000-8000-00000000001{0}""), ComVisible(false)] public class Hidden {{ }}
    [Guid(""C0000000-0000-4000-8000-00000000002{0}"")] public class NoDefault {{ public NoDefault(int i) {{ }} }}
    [Guid(""ADE6F0D5-2005-406d-A001-F9879F000005"")] public class WizardPackage {{ }}
}}";

        static string Clsid(int n, int sample)
        {
            // n picks the class and sample picks the test. For example, Clsid(1, 3) gives
            // CLSID\{C0000000-0000-4000-8000-000000000013}, the Hidden class of sample 3.
            return "CLSID\\{C0000000-0000-4000-8000-0000000000" + n + sample + "}";
        }

        internal static string Value(RegistryKey root, string key, string name)
        {
            using (RegistryKey k = root.OpenSubKey(key))
            {
                // Returns null for a missing key as well as for a missing value; the cast throws
                // when the value is not a string.
                return k == null ? null : (string)k.GetValue(name);
            }
        }

        [Fact]
        public void ExtractFileSavesTheResourceAndDeleteFileRemovesIt()
        {
            string file = Path.Combine(Host.NewFolder(), "Bin", "Encrypt.exe");
            // The Bin folder does not exist yet, so the step has to create it.
            EntryPoint.Main(new[] { "ANY", "Install", "ExtractFile", "encrypt", file });
            // "MZ" is the header that starts a Windows executable.
            Assert.Equal("MZ", File.ReadAllText(file).Substring(0, 2));

            EntryPoint.Main(new[] { "ANY", "UnInstall", "DeleteFile", file });
            Assert.False(File.Exists(file));
            // An unknown resource name is expected to fail with a trace and leave no file behind.
            Assert.Contains("Step failed: ANY Install ExtractFile crypt", Host.Traced(() => EntryPoint.Main(new[] { "ANY", "Install", "ExtractFile", "crypt", file })));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void ExtractCryptFileLaysTheComponentBesideItsTargetAndRunsEncrypt()
        {
            string bin = Path.Combine(Host.NewFolder(), "Bin") + "\\";
            EntryPoint.Main(new[] { "ANY", "Install", "ExtractFile", "encrypt", bin + "Encrypt.exe" });
            // The arguments are the resource name, the target dll and the path of Encrypt.exe.
            // Both a .crypt file and the dll are expected beside the target, and Encrypt.exe is
            // expected to be run.
            string trace = Host.Traced(() => EntryPoint.Main(new[] { "ADXOLFM", "Install", "ExtractCryptFile", "cryptOL",
                bin + "ObroVik.Outlook.Regions.dll", bin + "Encrypt.exe" }));
            Assert.True(File.Exists(bin + "ObroVik.Outlook.Regions.crypt"));
            Assert.True(File.Exists(bin + "ObroVik.Outlook.Regions.dll"));
            Assert.Contains("Executed: " + bin + "Encrypt.exe", trace);
        }

        [Fact]
        public void RegisterComponentRegistersTheComClassesWithCodeBaseAndUnRegisterComponentRemovesThem()
        {
            string bin = Host.NewFolder();
            string dll = Host.Compile(Path.Combine(bin, "Sample1.dll"), string.Format(Source, 1), false);
            EntryPoint.Main(new[] { "ANY", "Install", "RegisterComponent", "2005", dll, bin });

            string server = Clsid(0, 1) + "\\InprocServer32";
            // The class is served through mscoree.dll and its Class value is the type name. The
            // ProgId Sample.Wizard1 comes from the attribute, and the runtime for 2005 is
            // v2.0.50727.
            Assert.Equal("mscoree.dll", Value(Registry.ClassesRoot, server, ""));
            Assert.Equal("Sample.Wizard", Value(Registry.ClassesRoot, server, "Class"));
            // PublicKeyToken=null because this sample is not strong-named.
            Assert.Equal("Sample1, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null", Value(Registry.ClassesRoot, server, "Assembly"));
            Assert.Equal("v2.0.50727", Value(Registry.ClassesRoot, server, "RuntimeVersion"));
            // The CodeBase value written by RegisterComponent is a file URI.
            Assert.Equal(new System.Uri(dll).AbsoluteUri, Value(Registry.ClassesRoot, server, "CodeBase"));
            Assert.Equal("Sample.Wizard1", Value(Registry.ClassesRoot, Clsid(0, 1) + "\\ProgId", ""));
            Assert.Equal("{C0000000-0000-4000-8000-000000000001}", Value(Registry.ClassesRoot, "Sample.Wizard1\\CLSID", ""));
            Assert.Null(Registry.ClassesRoot.OpenSubKey(Clsid(1, 1)));
            Assert.Null(Registry.ClassesRoot.OpenSubKey(Clsid(2, 1)));

            EntryPoint.Main(new[] { "ANY", "UnInstall", "UnRegisterComponent", "2005", dll });
            Assert.Null(Registry.ClassesRoot.OpenSubKey(Clsid(0, 1)));
            Assert.Null(Registry.ClassesRoot.OpenSubKey("Sample.Wizard1"));
        }

        [Fact]
        public void RegisterForComWithoutCodeBaseTakesTheRuntimeOfTheStudioAndUnRegisterAssemblyRemovesIt()
        {
            string dll = Host.Compile(Path.Combine(Host.NewFolder(), "Sample2.dll"), string.Format(Source, 2), false);
            // The options are a ';'-ended list. "COM;" without "CODEBASE;" writes no CodeBase, and
            // 2010 gives runtime v4.0.30319.
            EntryPoint.Main(new[] { "ANY", "Install", "Register", "2010", dll, "COM;" });
            Assert.Equal("v4.0.30319", Value(Registry.ClassesRoot, Clsid(0, 2) + "\\InprocServer32", "RuntimeVersion"));
            Assert.Null(Value(Registry.ClassesRoot, Clsid(0, 2) + "\\InprocServer32", "CodeBase"));

            EntryPoint.Main(new[] { "ANY", "UnInstall", "UnRegisterAssembly", "2010", dll });
            Assert.Null(Registry.ClassesRoot.OpenSubKey(Clsid(0, 2)));
        }

        [Fact]
        public void RegisterIntoTheGacAndUnRegisterComponentOutOfIt()
        {
            string dll = Host.Compile(Path.Combine(Host.NewFolder(), "ObroVikGacSample.dll"), string.Format(Source, 3), true);
            // "GAC;" alone installs into the GAC and writes no CLSID key.
            EntryPoint.Main(new[] { "ANY", "Install", "Register", "2005", dll, "GAC;" });
            Assert.True(Host.InGac(dll));
            Assert.Null(Registry.ClassesRoot.OpenSubKey(Clsid(0, 3)));

            // UnRegisterComponent is expected to remove the assembly from the GAC as well.
            EntryPoint.Main(new[] { "ANY", "UnInstall", "UnRegisterComponent", "2005", dll });
            Assert.False(Host.InGac(dll));
        }

        [Fact]
        public void ARegistrationStepOnAFileThatIsNotAnAssemblyTracesAndTheRunGoesOn()
        {
            string folder = Host.NewFolder();
            File.WriteAllText(Path.Combine(folder, "NotAnAssembly.dll"), "text");
            // Both a file that is not an assembly and a missing file are expected to fail with a
            // trace rather than an exception out of Main.
            Assert.Contains("Step failed: ANY Install Register 2005 " + Path.Combine(folder, "NotAnAssembly.dll"),
                Host.Traced(() => EntryPoint.Main(new[] { "ANY", "Install", "Register", "2005", Path.Combine(folder, "NotAnAssembly.dll"), "COM;CODEBASE;" })));
            Assert.Contains("Step failed: ANY Install RegisterComponent 2005 " + Path.Combine(folder, "Missing.dll"),
                Host.Traced(() => EntryPoint.Main(new[] { "ANY", "Install", "RegisterComponent", "2005", Path.Combine(folder, "Missing.dll"), folder })));
        }

        [Fact]
        public void AssemblyFolderIsListedForAddReferenceAndRemoved()
        {
            string key = @"SOFTWARE\Microsoft\VisualStudio\8.0\AssemblyFolders\OBDELIX Sample";
            EntryPoint.Main(new[] { "ANY", "Install", "AssemblyFolder", "2005", "OBDELIX Sample", "/opt/sample/Bin" });
            Assert.Equal("/opt/sample/Bin", Value(Registry.LocalMachine, key, ""));

            // The same step name with UnInstall removes what Install wrote, unlike the separate
            // UnRegister steps.
            EntryPoint.Main(new[] { "ANY", "UnInstall", "AssemblyFolder", "2005", "OBDELIX Sample", "/opt/sample/Bin" });
            Assert.Null(Registry.LocalMachine.OpenSubKey(key));
        }

        [Fact]
        public void RegisterPackageRecordsThePackageClassAndRemovesIt()
        {
            string dll = Host.Compile(Path.Combine(Host.NewFolder(), "Sample4.dll"), string.Format(Source, 4), false);
            string key = @"SOFTWARE\Microsoft\VisualStudio\10.0\Packages\{ADE6F0D5-2005-406d-A001-F9879F000005}";
            // Class comes from the type whose Guid matches the argument. This CodeBase is a plain
            // path, unlike the URI written under CLSID.
            EntryPoint.Main(new[] { "ANY", "Install", "RegisterPackage", "2010", dll, "{ADE6F0D5-2005-406d-A001-F9879F000005}" });
            Assert.Equal("Sample.WizardPackage", Value(Registry.LocalMachine, key, "Class"));
            Assert.Equal(dll, Value(Registry.LocalMachine, key, "CodeBase"));
            Assert.Equal(Consts.CompanyName, Value(Registry.LocalMachine, key, "CompanyName"));

            EntryPoint.Main(new[] { "ANY", "UnInstall", "RegisterPackage", "2010", dll, "{ADE6F0D5-2005-406d-A001-F9879F000005}" });
            Assert.Null(Registry.LocalMachine.OpenSubKey(key));
        }

        [Fact]
        public void ADXMSOCommandRecordsTheProductThatTheUpdateReadsBack()
        {
            string key = @"SOFTWARE\ObroVik\Installed Products\OBDELIX\Plugins\ADXWDFM";
            // The version is stored under Commands\VisualStudio, where the Update run in RunTests
            // looks for commands.
            EntryPoint.Main(new[] { "ADXWDFM", "Install", "ADXMSOCommand", "2005", "/opt/sample/" });
            Assert.Equal("/opt/sample/", Value(Registry.LocalMachine, key, "InstallDir"));
            Assert.Equal("2005", Value(Registry.LocalMachine, key + "\\Commands", "VisualStudio"));
            Registry.LocalMachine.DeleteSubKeyTree(key);
        }
    }
}
