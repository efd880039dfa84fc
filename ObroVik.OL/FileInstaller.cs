using System;
using System.Diagnostics;
using System.IO;

namespace ObroVik.OL
{
    /// <summary>
    /// File and process steps of the setup runs.
    /// </summary>
    internal class FileInstaller
    {
        /// <summary>
        /// Saves a resource embedded in this program to fileName, creating its folder.
        /// </summary>
        public static void ExtractFileFromResourceAndSaveIt(string resourceName, string fileName)
        {
            using (Stream input = typeof(FileInstaller).Assembly.GetManifestResourceStream(resourceName))
            {
                if (input == null)
                {
                    throw new FileNotFoundException("There is no resource " + resourceName + ".");
                }
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                using (FileStream output = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    input.CopyTo(output);
                }
            }
        }

        public static void DeleteFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// Removes the folder only when it is empty.
        /// </summary>
        public static void DeleteDir(string path)
        {
            if (Directory.Exists(path) && Directory.GetFileSystemEntries(path).Length == 0)
            {
                Directory.Delete(path);
            }
        }

        public static void DeleteDirWithFiles(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// Deletes a wizard file; true when there was one.
        /// </summary>
        public static bool DeleteWizard(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }
            File.Delete(fileName);
            return true;
        }

        /// <summary>
        /// Runs a program and waits for it. A missing program or a failure is written to Trace.
        /// </summary>
        public static void Execute(string fileName, string parameters)
        {
            try
            {
                ProcessFile(fileName, parameters, true);
                Trace.WriteLine("Executed: " + fileName + " " + parameters);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Unable to execute " + fileName + " " + parameters + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Runs a tool, waiting for it when waitForExit is set; a tool that then ends with a
        /// non-zero exit code throws, as does one that cannot be started.
        /// </summary>
        public static void ProcessFile(string fileName, string arguments, bool waitForExit)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                if (waitForExit)
                {
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                    {
                        throw new Exception(fileName + " exited with code " + process.ExitCode + ".");
                    }
                }
            }
        }
    }
}
