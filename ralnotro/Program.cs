/*
 * Launches the Document Explorer help viewer on a named help collection when given exactly two
 * arguments: a version selector and a collection name. The selector "2005" or "2008" picks which
 * MSDN registry key supplies the install folder. Any other selector, a missing key or an empty
 * InstallDir leaves no file name, so nothing starts. Once the process object exists, the finally
 * block closes and disposes it whether or not it started.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ralnotro
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Any other argument count, including none, makes Main return without doing anything.
            if (args != null && args.Length == 2)
            {
                Process helpProcess = null;
                string collection = args[1];
                try
                {
                    helpProcess = new Process();
                    if (args[0] == "2005")
                    {
                        using (Microsoft.Win32.RegistryKey key =
                            Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MSDN\8.0"))
                        {
                            if (key != null)
                            {
                                // GetValue returns the empty-string default when InstallDir is
                                // absent; the cast throws if the stored value is not a string.
                                string path = (string)key.GetValue("InstallDir", string.Empty);
                                if (!string.IsNullOrEmpty(path))
                                {
                                    helpProcess.StartInfo.FileName = Path.Combine(path, "dexplore.exe");
                                }
                            }
                        }
                    }
                    else if (args[0] == "2008")
                    {
                        using (Microsoft.Win32.RegistryKey key =
                            Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MSDN\9.0"))
                        {
                            if (key != null)
                            {
                                string path = (string)key.GetValue("InstallDir", string.Empty);
                                if (!string.IsNullOrEmpty(path))
                                {
                                    helpProcess.StartInfo.FileName = Path.Combine(path, "dexplore.exe");
                                }
                            }
                        }
                    }
                    // The existence check stops a launch when the folder from the registry no
                    // longer holds dexplore.exe.
                    if (!string.IsNullOrEmpty(helpProcess.StartInfo.FileName) &&
                         File.Exists(helpProcess.StartInfo.FileName))
                    {
                        helpProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                        helpProcess.StartInfo.Arguments = string.Format("/HelpCol ms-help://{0}", collection);
                        helpProcess.StartInfo.UseShellExecute = true;
                        // Start does not wait, so Main returns while the viewer keeps running.
                        helpProcess.Start();
                    }
                }
                finally
                {
                    if (helpProcess != null)
                    {
                        helpProcess.Close();
                        helpProcess.Dispose();
                    }
                }
            }
        }
    }
}
