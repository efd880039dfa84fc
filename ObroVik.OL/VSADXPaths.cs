/*
 * Builds Visual Studio item-template folder paths from values that Visual Studio records under
 * HKLM\SOFTWARE\Microsoft. ReadValue is the only place the registry is read, and it turns a
 * missing key or value into "". ItemsTemplatesPath reads a language's ItemTemplatesDir, and
 * HostItemsPath adds the product's per-host folder to it. VSTOItemObroVikFolder starts from
 * InstallDir instead. An empty result at any stage is passed on as "", so callers test for "" to
 * skip an edition.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace ObroVik.OL
{
    /// <summary>
    /// Where an installed Visual Studio keeps its item templates, read from the keys where it
    /// records its folders: HKLM\SOFTWARE\Microsoft\VisualStudio\&lt;v&gt; for the full editions,
    /// VCSExpress\&lt;v&gt; and VBExpress\&lt;v&gt; for the Express ones. Each member returns "" when
    /// that edition or language is not installed.
    /// </summary>
    internal class VSADXPaths
    {
        /// <summary>
        /// Project-type subkeys under Projects\ that hold each language's ItemTemplatesDir. The C#
        /// and VB strings match those that VisualStudio.exe register writes; it writes none for the
        /// Chrome one, so the Chrome paths come out "" there.
        /// </summary>
        private const string CSharpProjectGuid = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";
        private const string VBProjectGuid = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
        private const string ChromeProjectGuid = "{656346D9-4656-40DA-A068-22D5425D4639}";

        /// <summary>
        /// A value of HKLM\SOFTWARE\Microsoft\&lt;product&gt;\&lt;vsVersion&gt;&lt;subKey&gt;, or "" when it is missing.
        /// </summary>
        internal static string ReadValue(string product, string vsVersion, string subKey, string name)
        {
            // subKey is appended right after the version, so it must be empty or start with a
            // separator. For example ("VisualStudio", "9.0", "\\Projects\\{...}") opens
            // SOFTWARE\Microsoft\VisualStudio\9.0\Projects\{...}. The key is opened read-only, and
            // using accepts the null returned for a missing key.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\" + product + "\\" + vsVersion + subKey))
            {
                // A missing value also yields "" through GetValue's default, and Convert.ToString
                // turns a non-string value into text.
                return key == null ? string.Empty : Convert.ToString(key.GetValue(name, string.Empty));
            }
        }

        /// <summary>
        /// Reads ItemTemplatesDir from the project-type key of one product and version; the result
        /// is "" when that edition or language is absent.
        /// </summary>
        private static string ItemsTemplatesPath(string product, string vsVersion, string projectGuid)
        {
            return ReadValue(product, vsVersion, "\\Projects\\" + projectGuid, "ItemTemplatesDir");
        }

        /// <summary>
        /// The product's folder for one host inside a language's items folder (true), or the
        /// folder of its form .vsdir inside that one (false), so that deleting the false-folder
        /// and then the true-folder leaves nothing behind.
        /// </summary>
        private static string HostItemsPath(string itemsPath, string host, bool vszFolder)
        {
            // Returning "" here stops Path.Combine("", ...) from producing the relative path
            // "OBDELIX Outlook", which would not compare equal to "".
            if (itemsPath == string.Empty)
            {
                return string.Empty;
            }
            // Example: itemsPath ...\VC#\CSharpProjectItems with host "Outlook" gives
            // ...\CSharpProjectItems\OBDELIX Outlook. With vszFolder false it gives ...\OBDELIX
            // Outlook\Forms. The install run is expected to place obdelixOLNewFolderForm.vsz in
            // the first of these.
            string path = Path.Combine(itemsPath, "OBDELIX " + host);
            return vszFolder ? path : Path.Combine(path, "Forms");
        }

        /// <summary>
        /// The full-edition readers all use the VisualStudio product key and differ only in the
        /// project-type GUID.
        /// </summary>
        public static string CSharpItemsTemplatesPath(string vsVersion)
        {
            return ItemsTemplatesPath("VisualStudio", vsVersion, CSharpProjectGuid);
        }

        public static string VBItemsTemplatesPath(string vsVersion)
        {
            return ItemsTemplatesPath("VisualStudio", vsVersion, VBProjectGuid);
        }

        public static string ChromeItemsTemplatesPath(string vsVersion)
        {
            return ItemsTemplatesPath("VisualStudio", vsVersion, ChromeProjectGuid);
        }

        /// <summary>
        /// The Express readers use their own product keys, VCSExpress and VBExpress, with the C#
        /// and VB project GUIDs respectively.
        /// </summary>
        public static string CSharpExpressItemsTemplatesPath(string vsVersion)
        {
            return ItemsTemplatesPath("VCSExpress", vsVersion, CSharpProjectGuid);
        }

        public static string VBExpressItemsTemplatesPath(string vsVersion)
        {
            return ItemsTemplatesPath("VBExpress", vsVersion, VBProjectGuid);
        }

        /// <summary>
        /// Each per-host method below pairs one edition's language folder with one host name
        /// through HostItemsPath; vszFolder is passed through unchanged.
        /// </summary>
        public static string CSharpOBDELIXOutlookItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(CSharpItemsTemplatesPath(vsVersion), "Outlook", vszFolder);
        }

        public static string CSharpOBDELIXExcelItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(CSharpItemsTemplatesPath(vsVersion), "Excel", vszFolder);
        }

        public static string CSharpOBDELIXWordItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(CSharpItemsTemplatesPath(vsVersion), "Word", vszFolder);
        }

        public static string CSharpOBDELIXPowerPointItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(CSharpItemsTemplatesPath(vsVersion), "PowerPoint", vszFolder);
        }

        public static string VBADXOutlookItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(VBItemsTemplatesPath(vsVersion), "Outlook", vszFolder);
        }

        public static string VBADXExcelItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(VBItemsTemplatesPath(vsVersion), "Excel", vszFolder);
        }

        public static string VBADXWordItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(VBItemsTemplatesPath(vsVersion), "Word", vszFolder);
        }

        public static string VBADXPowerPointItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(VBItemsTemplatesPath(vsVersion), "PowerPoint", vszFolder);
        }

        public static string ChromeOBDELIXExcelItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(ChromeItemsTemplatesPath(vsVersion), "Excel", vszFolder);
        }

        public static string ChromeOBDELIXWordItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(ChromeItemsTemplatesPath(vsVersion), "Word", vszFolder);
        }

        public static string ChromeOBDELIXPowerPointItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(ChromeItemsTemplatesPath(vsVersion), "PowerPoint", vszFolder);
        }

        public static string CSharpExpressOBDELIXOutlookItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(CSharpExpressItemsTemplatesPath(vsVersion), "Outlook", vszFolder);
        }

        public static string CSharpExpressOBDELIXExcelItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(CSharpExpressItemsTemplatesPath(vsVersion), "Excel", vszFolder);
        }

        public static string CSharpExpressOBDELIXWordItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(CSharpExpressItemsTemplatesPath(vsVersion), "Word", vszFolder);
        }

        public static string CSharpExpressOBDELIXPowerPointItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(CSharpExpressItemsTemplatesPath(vsVersion), "PowerPoint", vszFolder);
        }

        public static string VBExpressOBDELIXOutlookItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(VBExpressItemsTemplatesPath(vsVersion), "Outlook", vszFolder);
        }

        public static string VBExpressOBDELIXExcelItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(VBExpressItemsTemplatesPath(vsVersion), "Excel", vszFolder);
        }

        public static string VBExpressOBDELIXWordItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(VBExpressItemsTemplatesPath(vsVersion), "Word", vszFolder);
        }

        public static string VBExpressOBDELIXPowerPointItemsPath(string vsVersion, bool vszFolder)
        {
            return HostItemsPath(VBExpressItemsTemplatesPath(vsVersion), "PowerPoint", vszFolder);
        }

        /// <summary>
        /// The product's folder among the item templates of that Visual Studio for language
        /// ("CSharp" or "VisualBasic"): &lt;InstallDir&gt;\ItemTemplates\&lt;language&gt;\ObroVik.
        /// </summary>
        public static string VSTOItemObroVikFolder(string vsVersion, string language)
        {
            // An empty subKey reads InstallDir from the version key itself. VisualStudio.exe
            // register stores ...\Common7\IDE there, so the result is
            // ...\Common7\IDE\ItemTemplates\<language>\ObroVik, the folder that RunTests checks.
            string installDir = ReadValue("VisualStudio", vsVersion, string.Empty, "InstallDir");
            if (installDir == string.Empty)
            {
                return string.Empty;
            }
            return Path.Combine(installDir, "ItemTemplates", language, "ObroVik");
        }

        /// <summary>
        /// The locale folder (1033) inside VSTOItemObroVikFolder.
        /// </summary>
        public static string VSTOItemObroVikLocaleFolder(string vsVersion, string language)
        {
            string folder = VSTOItemObroVikFolder(vsVersion, language);
            // "" passes through, so callers never get a relative "1033" path.
            return folder == string.Empty ? string.Empty : Path.Combine(folder, "1033");
        }
    }
}
