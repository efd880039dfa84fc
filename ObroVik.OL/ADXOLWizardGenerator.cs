namespace ObroVik.OL
{
    /// <summary>
    /// Holds the text of the item wizard files, with its lines joined by ';'.
    /// </summary>
    internal class ADXOLWizardGenerator
    {
        /// <summary>
        /// The text of one wizard file. index is a host and language base (6100/6200 Outlook
        /// C#/VB, 7100/7200/7800 Excel C#/VB/Chrome, 8100/8200/8800 Word, 9100/9200/9800
        /// PowerPoint) plus 1 for Visual Studio 2003 or 2 for 2005 and later; that number times
        /// ten is the Items .vsdir. kind 1 is the .vsz, kind 2 a .vsdir. Returns "" when there is
        /// no such file.
        /// </summary>
        public static string GetItemData(int index, int kind)
        {
            bool items = index >= 10000;
            int number = items ? index / 10 : index;
            string[] hosts = { "Outlook", "Excel", "Word", "PowerPoint" };
            string[] vszNames = { Consts.obdelixOLNewFolderForm_vsz_FileName, Consts.obdelixXLNewOBDELIXXlForm_vsz_FileName,
                                  Consts.obdelixWDNewOBDELIXWdForm_vsz_FileName, Consts.obdelixPPNewOBDELIXPpForm_vsz_FileName };
            int host = number / 1000 - 6;
            int language = number / 100 % 10;
            int studio = number % 100;
            if ((items && index % 10 != 0) || number < 6000 || number >= 10000 || (studio != 1 && studio != 2) ||
                (language != 1 && language != 2 && (language != 8 || host == 0)))
            {
                return string.Empty;
            }
            string languageName = language == 1 ? "CSharp" : (language == 2 ? "VisualBasic" : "Chrome");
            if (kind == 1 && !items)
            {
                return "VSWIZARD " + (studio == 1 ? "7.0" : "8.0") + ";Wizard=[%wizardprogid%];" +
                    "Param=\"HOST=" + hosts[host] + "\";Param=\"LANGUAGE=" + languageName + "\"";
            }
            if (kind == 2)
            {
                // RelPathName|{clsidPackage}|LocalizedName|SortPriority|Description|{clsidPackage}|IconResourceId|Flags|SuggestedBaseName;
                // the form .vsdir lies one folder below its .vsz.
                return (items ? string.Empty : "..\\") + vszNames[host] + "|[%wizardui%]|OBDELIX " + hosts[host] + " Form|10|" +
                    "OBDELIX " + hosts[host] + " form for " + languageName + ", version [%compileversion%]|[%wizardui%]|" +
                    Consts.ImageIDTemplate + "|0|OBDELIX" + hosts[host] + "Form1";
            }
            return string.Empty;
        }
    }
}
