// Stand-in for Visual Studio's programs, which are not rebuilt here. Run as
// "VisualStudio.exe register <folder>", it records in the registry what Visual Studio 2005, 2008
// and 2010, their C# and VB Express editions, the help (Document Explorer) of 2005 and 2008 and
// the help library of 2010 write there and the setup helper reads, creates those folders in
// <folder>, and lays copies of itself as devenv.exe, dexplore.exe and HelpLibManager.exe. Run under
// any other arguments, as such a copy, it prints the command line it was given and exits 0.
using System;
using System.IO;
using Microsoft.Win32;

namespace VisualStudio
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "register")
            {
                string folder = Path.GetFullPath(args[1]);
                string[] versions = { "8.0", "9.0", "10.0" };
                foreach (string version in versions)
                {
                    RegisterStudio(folder, version);
                }
                RegisterHelp(folder, "8.0", "DExplore8");
                RegisterHelp(folder, "9.0", "DExplore9");
                SetValue(@"SOFTWARE\Microsoft\Help\v1.0", "AppRoot", LayCopy(Path.Combine(folder, "HelpLibrary"), "HelpLibManager.exe"));
                return 0;
            }
            Console.WriteLine(Path.GetFileName(typeof(Program).Assembly.Location) + " " + string.Join(" ", args));
            return 0;
        }

        // The install folder with devenv.exe, and the C# and VB item template folders of the full
        // edition and of the Express editions, each under its project type's key.
        static void RegisterStudio(string folder, string version)
        {
            string root = Path.Combine(folder, "VisualStudio" + version);
            SetValue(@"SOFTWARE\Microsoft\VisualStudio\" + version, "InstallDir", LayCopy(Path.Combine(root, "Common7", "IDE"), "devenv.exe"));
            RegisterItems("VisualStudio", version, CSharpProject, Path.Combine(root, "VC#", "CSharpProjectItems"));
            RegisterItems("VisualStudio", version, VBProject, Path.Combine(root, "VB", "VBProjectItems"));
            RegisterItems("VCSExpress", version, CSharpProject, Path.Combine(folder, "VCSExpress" + version, "VC#", "CSharpProjectItems"));
            RegisterItems("VBExpress", version, VBProject, Path.Combine(folder, "VBExpress" + version, "VB", "VBProjectItems"));
        }

        const string CSharpProject = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";
        const string VBProject = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        static void RegisterItems(string product, string version, string project, string dir)
        {
            Directory.CreateDirectory(dir);
            SetValue(@"SOFTWARE\Microsoft\" + product + @"\" + version + @"\Projects\" + project, "ItemTemplatesDir", dir);
        }

        static void RegisterHelp(string folder, string version, string name)
        {
            SetValue(@"SOFTWARE\Microsoft\MSDN\" + version, "InstallDir", LayCopy(Path.Combine(folder, name), "dexplore.exe"));
        }

        // Copies this program into dir under the given name and returns dir.
        static string LayCopy(string dir, string name)
        {
            Directory.CreateDirectory(dir);
            File.Copy(typeof(Program).Assembly.Location, Path.Combine(dir, name), true);
            return dir;
        }

        static void SetValue(string key, string name, string value)
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
            {
                k.SetValue(name, value);
            }
        }
    }
}
