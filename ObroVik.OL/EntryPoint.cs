/*
 * Command-line dispatcher of the setup helper: Main reads the target from args[0], the direction
 * from args[1] and the step from args[2], then hands the later arguments to FileInstaller,
 * InstallerUtils, WizardInstaller or Macroses. Each run handles one step, and the VSTO step fills
 * the static VisualStudioVersion field before it calls Macroses. Update, Wizards and ProductName
 * translate the target: the first two trace an unknown one and return, while the last throws.
 * Failures end as Trace lines rather than as exceptions leaving Main.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ObroVik.OL
{
    /// <summary>
    /// The setup helper's start. The setup program, and Macroses for its runs, call it with a
    /// target (ANY, ADXOLFM, ADXXLFM, ADXWDFM or ADXPPFM), Install or UnInstall, a step name and
    /// that step's parameters. A failing step writes a Trace line and the run goes on.
    /// </summary>
    internal class EntryPoint
    {
        /// <summary>
        /// The Visual Studio versions selected for this run.
        /// </summary>
        public static VisualStudioVersion VisualStudioVersion;

        /// <summary>
        /// The Visual Studio versions whose wizards an uninstall run removed.
        /// </summary>
        public static VisualStudioVersion VisualStudioUninstallVersions;

        [STAThread]
        public static void Main(string[] args)
        {
            // Exceptions from any step, including IndexOutOfRangeException when a step gets too
            // few arguments, end in the catch below; since Main is void, the process exit code
            // does not report a failed step.
            try
            {
                // Only the exact, case-sensitive word Install installs; UnInstall or any other
                // word takes the removal branch of the steps that have one, and the other steps
                // ignore it.
                bool install = args[1] == "Install";
                switch (args[2])
                {
                    case "Wizards":
                        Wizards(args[0], install, args);
                        break;
                    case "VSTOWizards":
                        if (install)
                        {
                            WizardInstaller.CreateVSTOWizards(args[3]);
                        }
                        else
                        {
                            WizardInstaller.DeleteVSTOWizards(args[3]);
                        }
                        break;
                    case "ExtractFile":
                        // args[3] is the manifest resource name and args[4] the target path; a
                        // resource that is not in the assembly throws FileNotFoundException, which
                        // the catch below traces.
                        FileInstaller.ExtractFileFromResourceAndSaveIt(args[3], args[4]);
                        break;
                    case "ExtractCryptFile":
                        // The encrypted component lies beside its target file as .crypt, and
                        // Encrypt.exe writes the target file from it.
                        string cryptFile = Path.ChangeExtension(args[4], ".crypt");
                        // For args[4] C:\App\Plugin.dll, the resource is saved as
                        // C:\App\Plugin.crypt.
                        FileInstaller.ExtractFileFromResourceAndSaveIt(args[3], cryptFile);
                        // args[5] is the program that runs, with both paths quoted; Execute traces
                        // its own failures, so a failed run here never reaches the catch below.
                        FileInstaller.Execute(args[5], "\"" + cryptFile + "\" \"" + args[4] + "\"");
                        break;
                    case "DeleteFile":
                        FileInstaller.DeleteFile(args[3]);
                        break;
                    case "RegisterComponent":
                        // This step always registers with a code base and loads dependencies from
                        // the folder in args[5], while Register derives that folder from the
                        // assembly's own path.
                        InstallerUtils.RegisterForCom(args[3], args[4], true, args[5]);
                        break;
                    case "Register":
                        // Options: "COM;" or "COM;CODEBASE;" register for COM, "GAC;" installs
                        // into the global assembly cache.
                        string options = ";" + args[5];
                        // The leading ';' lets the first option match too: "COM;CODEBASE;" becomes
                        // ";COM;CODEBASE;" and contains both tokens, while "GAC" without a
                        // trailing ';' matches nothing.
                        if (options.Contains(";COM;"))
                        {
                            // When both options are given, COM registration runs before the GAC
                            // install, so a failing COM registration stops the GAC install.
                            InstallerUtils.RegisterForCom(args[3], args[4], options.Contains(";CODEBASE;"), Path.GetDirectoryName(Path.GetFullPath(args[4])));
                        }
                        if (options.Contains(";GAC;"))
                        {
                            InstallerUtils.GacInstall(args[4]);
                        }
                        break;
                    case "UnRegisterAssembly":
                        // This step only removes the COM keys, and UnRegisterComponent below also
                        // removes the assembly from the global assembly cache; both read only
                        // args[4].
                        InstallerUtils.UnregisterForCom(args[4]);
                        break;
                    case "UnRegisterComponent":
                        InstallerUtils.UnregisterForCom(args[4]);
                        // Both calls read the file at args[4], so this step must run while the
                        // file still exists; if gacutil fails, the COM keys are already gone.
                        InstallerUtils.GacUninstall(args[4]);
                        break;
                    case "AssemblyFolder":
                        if (install)
                        {
                            InstallerUtils.RegisterAssemblyFolder(args[3], args[4], args[5]);
                        }
                        else
                        {
                            // Removal ignores the folder in args[5].
                            InstallerUtils.UnregisterAssemblyFolder(args[3], args[4]);
                        }
                        break;
                    case "RegisterPackage":
                        if (install)
                        {
                            InstallerUtils.RegisterPackage(args[3], args[4], args[5]);
                        }
                        else
                        {
                            // Removal needs only the package GUID in args[5], and args[4] is
                            // skipped.
                            InstallerUtils.UnregisterPackage(args[3], args[5]);
                        }
                        break;
                    case "ADXMSOCommand":
                        // ProductName throws for any target outside the four products, ANY
                        // included, so the step fails before anything is written.
                        InstallerUtils.RegisterCommand(ProductName(args[0]), args[3], args[4]);
                        break;
                    case "VSTO":
                        // ANY Install|UnInstall VSTO <versions> [TARGETDIR]: versions such as
                        // "2008;2010"; TARGETDIR ends with a separator, and comes from the
                        // product key when it is left out.
                        VisualStudioVersion = 0;
                        foreach (string version in args[3].Split(';'))
                        {
                            if (version == "2008")
                            {
                                VisualStudioVersion |= VisualStudioVersion.v2008;
                            }
                            if (version == "2010")
                            {
                                VisualStudioVersion |= VisualStudioVersion.v2010;
                            }
                        }
                        // A fifth argument, even an empty one, is used instead of the registry
                        // value.
                        string targetDir = args.Length > 4 ? args[4] : Macroses.GetTARGETDIRFromRegistry();
                        if (install)
                        {
                            Macroses.InstallVSTO(targetDir);
                        }
                        else
                        {
                            Macroses.UninstallVSTO(targetDir);
                        }
                        break;
                    case "Update":
                        // args[1] is not checked here, so an UnInstall run of Update re-registers
                        // too.
                        Update(args[0]);
                        break;
                    default:
                        Trace.WriteLine("Unknown step: " + string.Join(" ", args));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only the exception's type name and message are kept, not its stack trace.
                Trace.WriteLine("Step failed: " + string.Join(" ", args) + ": " + ex.GetType().Name + ": " + ex.Message);
            }
        }

        /// <summary>
        /// &lt;target&gt; Install Update: re-registers that product's component.
        /// </summary>
        private static void Update(string target)
        {
            // Any other target, ANY included, is traced and nothing else happens.
            switch (target)
            {
                case "ADXOLFM":
                    Macroses.UpdateOL();
                    break;
                case "ADXXLFM":
                    Macroses.UpdateXL();
                    break;
                case "ADXWDFM":
                    Macroses.UpdateWD();
                    break;
                case "ADXPPFM":
                    Macroses.UpdatePP();
                    break;
                default:
                    Trace.WriteLine("Unknown target: " + target);
                    break;
            }
        }

        /// <summary>
        /// The product whose key under Consts.PluginsKey a target names.
        /// </summary>
        private static string ProductName(string target)
        {
            // Unlike Update and Wizards, an unknown target throws here, so the caller's whole step
            // fails.
            switch (target)
            {
                case "ADXOLFM":
                    return Consts.ADXXOLProductName;
                case "ADXXLFM":
                    return Consts.ADXXXLProductName;
                case "ADXWDFM":
                    return Consts.ADXXWDProductName;
                case "ADXPPFM":
                    return Consts.ADXXPPProductName;
                default:
                    throw new ArgumentException("Unknown target " + target + ".");
            }
        }

        /// <summary>
        /// &lt;target&gt; Install Wizards &lt;edition&gt; &lt;wizardui&gt; &lt;wizardprogid&gt;, or
        /// &lt;target&gt; UnInstall Wizards &lt;edition&gt;.
        /// </summary>
        private static void Wizards(string target, bool install, string[] args)
        {
            // An uninstall needs only args[3] and works with four arguments, while an install
            // reads up to args[5] and, with fewer, throws IndexOutOfRangeException, which Main
            // catches.
            switch (target)
            {
                case "ADXOLFM":
                    if (install) WizardInstaller.CreateOLWizards(args[3], args[4], args[5]);
                    else WizardInstaller.DeleteOLWizards(args[3]);
                    break;
                case "ADXXLFM":
                    if (install) WizardInstaller.CreateXLWizards(args[3], args[4], args[5]);
                    else WizardInstaller.DeleteXLWizards(args[3]);
                    break;
                case "ADXWDFM":
                    if (install) WizardInstaller.CreateWDWizards(args[3], args[4], args[5]);
                    else WizardInstaller.DeleteWDWizards(args[3]);
                    break;
                case "ADXPPFM":
                    if (install) WizardInstaller.CreatePPWizards(args[3], args[4], args[5]);
                    else WizardInstaller.DeletePPWizards(args[3]);
                    break;
                // An unknown target is traced rather than thrown, so the run ends without error.
                default:
                    Trace.WriteLine("Unknown target: " + target);
                    break;
            }
        }
    }
}
