using System;
using System.Diagnostics;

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
            try
            {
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
                    default:
                        Trace.WriteLine("Unknown step: " + string.Join(" ", args));
                        break;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Step failed: " + string.Join(" ", args) + ": " + ex.Message);
            }
        }

        /// <summary>
        /// &lt;target&gt; Install Wizards &lt;edition&gt; &lt;wizardui&gt; &lt;wizardprogid&gt;, or
        /// &lt;target&gt; UnInstall Wizards &lt;edition&gt;.
        /// </summary>
        private static void Wizards(string target, bool install, string[] args)
        {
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
                default:
                    Trace.WriteLine("Unknown target: " + target);
                    break;
            }
        }
    }
}
