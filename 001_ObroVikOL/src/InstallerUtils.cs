using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace ObroVik.OL
{
    /// <summary>
    /// Visual Studio registrations and settings of the setup runs.
    /// </summary>
    internal class InstallerUtils
    {
        /// <summary>
        /// The TemplateGroupID of the product's item templates.
        /// </summary>
        private const string TemplateGroupId = "OBDELIX";

        private static RegistryKey OpenStudioKey(string vsVersion, string subKey, bool writable)
        {
            return Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\VisualStudio\\" + vsVersion + "\\" + subKey, writable);
        }

        private static List<string> TemplateGroupIds(RegistryKey project)
        {
            return new List<string>(Convert.ToString(project.GetValue("TemplateGroupIDs", string.Empty))
                .Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Adds the product's template group id, once, to the TemplateGroupIDs of a project type
        /// of an installed Visual Studio.
        /// </summary>
        public static void RegisterTemplateGroupId(string projectGuid, string vsVersion)
        {
            using (RegistryKey projects = OpenStudioKey(vsVersion, "Projects", true))
            {
                if (projects == null)
                {
                    return;
                }
                using (RegistryKey project = projects.CreateSubKey(projectGuid))
                {
                    List<string> ids = TemplateGroupIds(project);
                    if (!ids.Contains(TemplateGroupId))
                    {
                        ids.Add(TemplateGroupId);
                        project.SetValue("TemplateGroupIDs", string.Join(";", ids.ToArray()));
                    }
                }
            }
        }

        /// <summary>
        /// Removes the product's template group id from a project type; a value or a key that
        /// is left empty goes too.
        /// </summary>
        public static void UnregisterTemplateGroupId(string projectGuid, string vsVersion)
        {
            using (RegistryKey projects = OpenStudioKey(vsVersion, "Projects", true))
            {
                using (RegistryKey project = projects == null ? null : projects.OpenSubKey(projectGuid, true))
                {
                    if (project == null)
                    {
                        return;
                    }
                    List<string> ids = TemplateGroupIds(project);
                    if (ids.Remove(TemplateGroupId))
                    {
                        if (ids.Count > 0)
                        {
                            project.SetValue("TemplateGroupIDs", string.Join(";", ids.ToArray()));
                        }
                        else
                        {
                            project.DeleteValue("TemplateGroupIDs");
                        }
                    }
                    if (project.ValueCount == 0 && project.SubKeyCount == 0)
                    {
                        projects.DeleteSubKey(projectGuid, false);
                    }
                }
            }
        }

        /// <summary>
        /// Sets ProductVersion to Consts.CompileVersion on every package of that Visual Studio
        /// whose CompanyName is Consts.CompanyName.
        /// </summary>
        public static void UpdatePackageVersion(string vsVersion)
        {
            using (RegistryKey packages = OpenStudioKey(vsVersion, "Packages", true))
            {
                if (packages == null)
                {
                    return;
                }
                foreach (string name in packages.GetSubKeyNames())
                {
                    using (RegistryKey package = packages.OpenSubKey(name, true))
                    {
                        if (Convert.ToString(package.GetValue("CompanyName")) == Consts.CompanyName)
                        {
                            package.SetValue("ProductVersion", Consts.CompileVersion);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A setting is an environment variable of the setup run; true when it is present.
        /// </summary>
        public static bool CheckSetting(string name)
        {
            return Environment.GetEnvironmentVariable(name) != null;
        }

        /// <summary>
        /// Runs that Visual Studio's devenv.exe /setup, so that it takes in the new templates and
        /// packages.
        /// </summary>
        public static void RefreshStudio(VisualStudioVersion version)
        {
            string installDir = VSADXPaths.ReadValue("VisualStudio", version == VisualStudioVersion.v2010 ? "10.0" : "9.0", string.Empty, "InstallDir");
            if (installDir == string.Empty)
            {
                Trace.WriteLine("Visual Studio " + version + " is not installed.");
                return;
            }
            FileInstaller.Execute(Path.Combine(installDir, "devenv.exe"), "/setup");
        }

        /// <summary>
        /// Removes the product's activation key HKCU\SOFTWARE\CompanyName\ProductNameForActivation.
        /// </summary>
        public static void DeleteActivation1()
        {
            using (RegistryKey company = Registry.CurrentUser.OpenSubKey(Consts.SWKey + "\\" + Consts.CompanyName, true))
            {
                if (company != null)
                {
                    company.DeleteSubKeyTree(Consts.ProductNameForActivation, false);
                }
            }
        }
    }
}
