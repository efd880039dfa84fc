/*
 * String constants shared by the setup helper. InstallerUtils.ProductKey joins the first key
 * pieces with backslashes into each product's HKLM key, and the product and company names are
 * written into Visual Studio package keys and later matched there. The file names at the end
 * belong to the wizard files for the four hosts.
 */
namespace ObroVik.OL
{
    /// <summary>
    /// Names of the product, of its registry keys and of the wizard files it writes.
    /// </summary>
    internal class Consts
    {
        // The product key that Macroses reads: SWKey\CompanyName\InsProdKey\ObroVikKey\PluginsKey\<product>,
        // with its InstallDirValue and CommandsKey.
        public const string SWKey = "SOFTWARE";
        /// <summary>
        /// RegisterPackage also writes this value into each package key, and UpdatePackageVersion
        /// matches it exactly, so packages registered before a change of this value are no longer
        /// matched.
        /// </summary>
        public const string CompanyName = "ObroVik";
        public const string InsProdKey = "Installed Products";
        public const string ObroVikKey = "OBDELIX";
        public const string PluginsKey = "Plugins";
        /// <summary>
        /// EntryPoint.ProductName maps the literal targets ADXOLFM, ADXXLFM, ADXWDFM and ADXPPFM to
        /// these four names, so changing a value moves the product key while the command-line
        /// target stays the same.
        /// </summary>
        public const string ADXXOLProductName = "ADXOLFM";
        public const string ADXXXLProductName = "ADXXLFM";
        public const string ADXXWDProductName = "ADXWDFM";
        public const string ADXXPPProductName = "ADXPPFM";
        public const string CommandsKey = "Commands";
        public const string InstallDirValue = "InstallDir";

        public const string ProductName = "OBDELIX Regions for Outlook";
        public const string productFullName = "OBDELIX Regions for Outlook and VSTO";
        /// <summary>
        /// Name of the HKCU subkey under SOFTWARE\ObroVik that DeleteActivation1 removes with its
        /// whole tree.
        /// </summary>
        public const string ProductNameForActivation = "OBDELIX Regions for Outlook";
        /// <summary>
        /// UpdatePackageVersion writes this as ProductVersion on every matching package key.
        /// </summary>
        public const string CompileVersion = "1.0.0";

        /// <summary>
        /// Placeholder in the .vsdir files that WizardInstaller.GetFormImageID's value replaces.
        /// </summary>
        public const string ImageIDTemplate = "[%imageid%]";

        /// <summary>
        /// ADXOLWizardGenerator picks the .vsz names by host in the order Outlook, Excel, Word,
        /// PowerPoint, and the form .vsdir it builds points to this file one folder up.
        /// </summary>
        public const string obdelixOLNewFolderForm_vsz_FileName = "obdelixOLNewFolderForm.vsz";
        public const string obdelixOLNewFolderForm_vsdir_FileName = "obdelixOLNewFolderForm.vsdir";
        public const string obdelixOLItems_vsdir_FileName = "obdelixOLItems.vsdir";
        public const string obdelixXLNewOBDELIXXlForm_vsz_FileName = "obdelixXLNewOBDELIXXlForm.vsz";
        public const string obdelixXLNewOBDELIXXlForm_vsdir_FileName = "obdelixXLNewOBDELIXXlForm.vsdir";
        public const string obdelixXLItems_vsdir_FileName = "obdelixXLItems.vsdir";
        public const string obdelixWDNewOBDELIXWdForm_vsz_FileName = "obdelixWDNewOBDELIXWdForm.vsz";
        public const string obdelixWDNewOBDELIXWdForm_vsdir_FileName = "obdelixWDNewOBDELIXWdForm.vsdir";
        public const string obdelixWDItems_vsdir_FileName = "obdelixWDItems.vsdir";
        public const string obdelixPPNewOBDELIXPpForm_vsz_FileName = "obdelixPPNewOBDELIXPpForm.vsz";
        public const string obdelixPPNewOBDELIXPpForm_vsdir_FileName = "obdelixPPNewOBDELIXPpForm.vsdir";
        public const string obdelixPPItems_vsdir_FileName = "obdelixPPItems.vsdir";
    }
}
