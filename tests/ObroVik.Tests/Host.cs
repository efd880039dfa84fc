/*
 * Shared test helpers. They start built programs from the test output folder as processes and
 * capture their output, compile sample libraries, capture Trace text and ask gacutil what the GAC
 * holds. Registration of the Visual Studio folders runs once per test process through a Lazy, and
 * every caller gets the same folder back. Parallel test runs are turned off because the tests
 * share the registry, the Trace listeners and process environment variables.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Microsoft.CSharp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObroVik.Tests
{
    // Runs the built programs as processes and registers the Visual Studio stand-in once.
    static class Host
    {
        /// <summary>
        /// Lazy's default mode runs this factory once even under concurrent access. If the
        /// assertion throws, that exception is cached and thrown again on every later access.
        /// </summary>
        static readonly Lazy<string> visualStudio = new Lazy<string>(() =>
        {
            string folder = NewFolder();
            // The folder is quoted because the temp path may contain spaces.
            Assert.Equal(0, Run("VisualStudio.exe", "register \"" + folder + "\"").Item1);
            return folder;
        });

        public static string VisualStudio { get { return visualStudio.Value; } }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "obrovik-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // Compiles source into a library at path, strong-named when asked.
        public static string Compile(string path, string source, bool strongName)
        {
            var parameters = new CompilerParameters { OutputAssembly = path };
            if (strongName)
            {
                string key = Path.Combine(NewFolder(), "key.snk");
                // Each call creates a fresh 1024-bit key and exports it with its private part so
                // the compiler can sign. Each strong-named library therefore gets its own public
                // key token.
                File.WriteAllBytes(key, new RSACryptoServiceProvider(1024).ExportCspBlob(true));
                parameters.CompilerOptions = "/keyfile:\"" + key + "\"";
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, source);
            // Errors also holds warnings, so a warning fails the compile too.
            Assert.Empty(results.Errors);
            return path;
        }

        // What action wrote to Trace.
        public static string Traced(Action action)
        {
            var writer = new StringWriter();
            var listener = new TextWriterTraceListener(writer);
            Trace.Listeners.Add(listener);
            try
            {
                action();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            // The listener is removed in finally even when the action throws; flushing it
            // afterwards makes sure the StringWriter holds all the written text.
            listener.Flush();
            return writer.ToString();
        }

        // Whether the global assembly cache holds this very assembly: its full name, public key token included.
        public static bool InGac(string dll)
        {
            AssemblyName name = AssemblyName.GetAssemblyName(dll);
            // gacutil lists by simple name. Matching on FullName, which includes the version,
            // culture and public key token, means a same-named assembly signed with another key
            // does not count.
            return Run(Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "gacutil.exe"), "-l " + name.Name).Item2.Contains(name.FullName);
        }

        // Returns the exit code and what the program and the programs it started printed.
        public static Tuple<int, string> Run(string exe, string arguments)
        {
            var info = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe), arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(info))
            {
                // Reading the output to its end before WaitForExit keeps a child that fills the
                // pipe buffer from blocking forever.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return Tuple.Create(process.ExitCode, output);
            }
        }
    }
}
