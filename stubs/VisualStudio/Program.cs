// Stand-in for Visual Studio's programs, which are not rebuilt here. Run as
// "VisualStudio.exe register <folder>", it records in the registry what Visual Studio's help
// (Document Explorer) writes there for 2005 and 2008, and lays a copy of itself as dexplore.exe.
// Run under any other arguments, as that copy, it prints the command line it was given and
// exits 0.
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
                RegisterHelp(folder, "8.0", "DExplore8");
                RegisterHelp(folder, "9.0", "DExplore9");
                return 0;
            }
            Console.WriteLine(Path.GetFileName(typeof(Program).Assembly.Location) + " " + string.Join(" ", args));
            return 0;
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
