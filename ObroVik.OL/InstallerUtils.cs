using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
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

        private const string StudioRoot = "SOFTWARE\\Microsoft\\VisualStudio\\";

        private static RegistryKey OpenStudioKey(string vsVersion, string subKey, bool writable)
        {
            return Registry.LocalMachine.OpenSubKey(StudioRoot + vsVersion + "\\" + subKey, writable);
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
    
        /// <summary>
        /// The registry version of a Visual Studio given as "2005", "2008" or "2010".
        /// </summary>
        private static string StudioVersion(string vs)
        {
            switch (vs)
            {
                case "2005":
                    return "8.0";
                case "2008":
                    return "9.0";
                case "2010":
                    return "10.0";
                default:
                    throw new ArgumentException("Unknown Visual Studio " + vs + ".");
            }
        }

        private static string StudioKey(string vs)
        {
            return StudioRoot + StudioVersion(vs);
        }

        private static void DeleteKey(RegistryKey root, string parent, string name)
        {
            using (RegistryKey key = root.OpenSubKey(parent, true))
            {
                if (key != null)
                {
                    key.DeleteSubKeyTree(name, false);
                }
            }
        }

        /// <summary>
        /// The public types of an assembly, read from its bytes so that the file stays free;
        /// its dependencies are taken from folder.
        /// </summary>
        private static Type[] ExportedTypes(string fileName, string folder)
        {
            ResolveEventHandler resolve = delegate(object sender, ResolveEventArgs e)
            {
                string dependency = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(dependency) ? Assembly.Load(File.ReadAllBytes(dependency)) : null;
            };
            AppDomain.CurrentDomain.AssemblyResolve += resolve;
            try
            {
                return Assembly.Load(File.ReadAllBytes(fileName)).GetExportedTypes();
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= resolve;
            }
        }

        /// <summary>
        /// The classes that registering the assembly for COM registers: creatable, COM-visible
        /// classes with a GUID (Mono gives none to a class that declares none).
        /// </summary>
        private static List<Type> ComClasses(string fileName, string folder)
        {
            List<Type> classes = new List<Type>();
            foreach (Type type in ExportedTypes(fileName, folder))
            {
                object[] visible = type.GetCustomAttributes(typeof(ComVisibleAttribute), false);
                if (visible.Length == 0)
                {
                    visible = type.Assembly.GetCustomAttributes(typeof(ComVisibleAttribute), false);
                }
                if (type.IsClass && !type.IsAbstract && !type.IsGenericTypeDefinition && type.GetConstructor(Type.EmptyTypes) != null &&
                    (visible.Length == 0 || ((ComVisibleAttribute)visible[0]).Value) && type.GUID != Guid.Empty)
                {
                    classes.Add(type);
                }
            }
            return classes;
        }

        private static string ProgId(Type type)
        {
            object[] progId = type.GetCustomAttributes(typeof(ProgIdAttribute), false);
            return progId.Length > 0 ? ((ProgIdAttribute)progId[0]).Value : type.FullName;
        }

        /// <summary>
        /// Registers the assembly's classes for COM as the framework that Visual Studio vs builds
        /// for would: HKCR\CLSID\{guid} with its InprocServer32 values and ProgId, and the ProgId's
        /// own key.
        /// </summary>
        public static void RegisterForCom(string vs, string fileName, bool codeBase, string folder)
        {
            string runtimeVersion = StudioVersion(vs) == "10.0" ? "v4.0.30319" : "v2.0.50727";
            foreach (Type type in ComClasses(fileName, folder))
            {
                string clsid = type.GUID.ToString("B").ToUpperInvariant();
                string progIdName = ProgId(type);
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey("CLSID\\" + clsid))
                {
                    key.SetValue(string.Empty, type.FullName);
                    using (RegistryKey server = key.CreateSubKey("InprocServer32"))
                    {
                        server.SetValue(string.Empty, "mscoree.dll");
                        server.SetValue("ThreadingModel", "Both");
                        server.SetValue("Class", type.FullName);
                        server.SetValue("Assembly", type.Assembly.FullName);
                        server.SetValue("RuntimeVersion", runtimeVersion);
                        if (codeBase)
                        {
                            server.SetValue("CodeBase", new Uri(Path.GetFullPath(fileName)).AbsoluteUri);
                        }
                    }
                    using (RegistryKey progId = key.CreateSubKey("ProgId"))
                    {
                        progId.SetValue(string.Empty, progIdName);
                    }
                }
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progIdName))
                {
                    key.SetValue(string.Empty, type.FullName);
                    using (RegistryKey clsidKey = key.CreateSubKey("CLSID"))
                    {
                        clsidKey.SetValue(string.Empty, clsid);
                    }
                }
            }
        }

        /// <summary>
        /// Removes what RegisterForCom wrote for the assembly.
        /// </summary>
        public static void UnregisterForCom(string fileName)
        {
            foreach (Type type in ComClasses(fileName, Path.GetDirectoryName(Path.GetFullPath(fileName))))
            {
                DeleteKey(Registry.ClassesRoot, "CLSID", type.GUID.ToString("B").ToUpperInvariant());
                Registry.ClassesRoot.DeleteSubKeyTree(ProgId(type), false);
            }
        }

        /// <summary>
        /// Installs the assembly into the framework's global assembly cache with its gacutil.
        /// </summary>
        public static void GacInstall(string fileName)
        {
            FileInstaller.ProcessFile(Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "gacutil.exe"), "-i \"" + fileName + "\"", true);
        }

        public static void GacUninstall(string fileName)
        {
            FileInstaller.ProcessFile(Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "gacutil.exe"),
                "-u \"" + AssemblyName.GetAssemblyName(fileName).FullName + "\"", true);
        }

        /// <summary>
        /// Lists folder in Visual Studio's Add Reference, under AssemblyFolders\name.
        /// </summary>
        public static void RegisterAssemblyFolder(string vs, string name, string folder)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(StudioKey(vs) + "\\AssemblyFolders\\" + name))
            {
                key.SetValue(string.Empty, folder);
            }
        }

        public static void UnregisterAssemblyFolder(string vs, string name)
        {
            DeleteKey(Registry.LocalMachine, StudioKey(vs) + "\\AssemblyFolders", name);
        }

        /// <summary>
        /// Registers the Visual Studio package whose class in fileName has packageGuid.
        /// </summary>
        public static void RegisterPackage(string vs, string fileName, string packageGuid)
        {
            Guid guid = new Guid(packageGuid);
            Type package = Array.Find(ExportedTypes(fileName, Path.GetDirectoryName(Path.GetFullPath(fileName))),
                delegate(Type type) { return type.GUID == guid; });
            if (package == null)
            {
                throw new Exception("There is no package " + packageGuid + " in " + fileName + ".");
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(StudioKey(vs) + "\\Packages\\" + packageGuid))
            {
                key.SetValue("InprocServer32", "mscoree.dll");
                key.SetValue("Class", package.FullName);
                key.SetValue("CodeBase", Path.GetFullPath(fileName));
                key.SetValue("CompanyName", Consts.CompanyName);
                key.SetValue("ProductName", Consts.ProductName);
            }
        }

        public static void UnregisterPackage(string vs, string packageGuid)
        {
            DeleteKey(Registry.LocalMachine, StudioKey(vs) + "\\Packages", packageGuid);
        }

        /// <summary>
        /// The product's key under HKLM, as one path.
        /// </summary>
        public static string ProductKey(string productName)
        {
            return Consts.SWKey + "\\" + Consts.CompanyName + "\\" + Consts.InsProdKey + "\\" +
                Consts.ObroVikKey + "\\" + Consts.PluginsKey + "\\" + productName;
        }

        /// <summary>
        /// Records the product's install folder and its Commands subkey, with the Visual Studio
        /// version in it, under the product's key, where Macroses reads them back.
        /// </summary>
        public static void RegisterCommand(string productName, string vs, string installDir)
        {
            using (RegistryKey product = Registry.LocalMachine.CreateSubKey(ProductKey(productName)))
            {
                product.SetValue(Consts.InstallDirValue, installDir);
                using (RegistryKey commands = product.CreateSubKey(Consts.CommandsKey))
                {
                    commands.SetValue("VisualStudio", vs);
                }
            }
        }
    }
}
