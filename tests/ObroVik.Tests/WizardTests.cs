/*
 * Drives the installer through EntryPoint.Main with argument arrays and checks the wizard files it
 * writes under the Host.VisualStudio tree, then checks that the matching uninstall removes them.
 * The arguments run in this order: add-in code, Install or UnInstall, step name, Visual Studio
 * version, wizard UI GUID and wizard ProgID. Uninstall calls pass only the first four. Further
 * tests pin the template strings from ADXOLWizardGenerator.GetItemData, placeholder filling in
 * WizardInstaller.RenderFile and FileInstaller.DeleteDir. The static
 * EntryPoint.VisualStudioUninstallVersions is shared state that one test resets before reading.
 */
using System.IO;
using ObroVik.OL;
using Xunit;

namespace ObroVik.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// Passed as the fifth argument, and expected twice in each rendered .vsdir line.
        /// </summary>
        const string WizardUI = "{ADE6F0D5-2005-406d-A001-F9879F000005}";

        [Fact]
        public void ExcelWizardsOf2008AreWrittenAndRemoved()
        {
            // The version argument "2008" selects the VisualStudio9.0 folder.
            string items = Path.Combine(Host.VisualStudio, "VisualStudio9.0", "VC#", "CSharpProjectItems", "OBDELIX Excel");
            EntryPoint.Main(new[] { "ADXXLFM", "Install", "Wizards", "2008", WizardUI, "ADXXVSTOWizard2005.NewItem" });

            // The ProgID from the last argument becomes the Wizard= line, and the host comes from
            // the add-in code.
            Assert.Equal(new[] { "VSWIZARD 8.0", "Wizard=ADXXVSTOWizard2005.NewItem", "Param=\"HOST=Excel\"", "Param=\"LANGUAGE=CSharp\"" },
                File.ReadAllLines(Path.Combine(items, "obdelixXLNewOBDELIXXlForm.vsz")));
            // The .vsdir is one pipe-separated line; 202 is the image id this Excel item gets,
            // while Outlook gets 201.
            Assert.Equal("obdelixXLNewOBDELIXXlForm.vsz|" + WizardUI + "|OBDELIX Excel Form|10|OBDELIX Excel form for CSharp, version 1.0.0|" + WizardUI + "|202|0|OBDELIXExcelForm1",
                File.ReadAllText(Path.Combine(items, "obdelixXLItems.vsdir")).TrimEnd());
            // The copy in Forms points one folder up to the same .vsz.
            Assert.StartsWith("..\\obdelixXLNewOBDELIXXlForm.vsz|", File.ReadAllText(Path.Combine(items, "Forms", "obdelixXLNewOBDELIXXlForm.vsdir")));
            // A full edition also gets the Visual Basic items, although no language was passed.
            Assert.True(File.Exists(Path.Combine(Host.VisualStudio, "VisualStudio9.0", "VB", "VBProjectItems", "OBDELIX Excel", "obdelixXLItems.vsdir")));

            EntryPoint.Main(new[] { "ADXXLFM", "UnInstall", "Wizards", "2008" });
            Assert.False(Directory.Exists(items));
            Assert.False(Directory.Exists(Path.Combine(Host.VisualStudio, "VisualStudio9.0", "VB", "VBProjectItems", "OBDELIX Excel")));
        }

        [Fact]
        public void OutlookWizardsOfAnExpressEditionGoToThatEditionAlone()
        {
            // An Express edition maps to its own folder, here VCSExpress8.0.
            string items = Path.Combine(Host.VisualStudio, "VCSExpress8.0", "VC#", "CSharpProjectItems", "OBDELIX Outlook");
            EntryPoint.Main(new[] { "ADXOLFM", "Install", "Wizards", "VCS2005EXPRESS", WizardUI, "ADXXVSTOWizard2005.NewItem" });

            Assert.Contains("|201|", File.ReadAllText(Path.Combine(items, "obdelixOLItems.vsdir")));
            Assert.True(File.Exists(Path.Combine(items, "obdelixOLNewFolderForm.vsz")));
            Assert.True(File.Exists(Path.Combine(items, "Forms", "obdelixOLNewFolderForm.vsdir")));
            // Neither the other Express edition nor the full 2005 edition gets any files.
            Assert.False(Directory.Exists(Path.Combine(Host.VisualStudio, "VBExpress8.0", "VB", "VBProjectItems", "OBDELIX Outlook")));
            Assert.False(Directory.Exists(Path.Combine(Host.VisualStudio, "VisualStudio8.0", "VC#", "CSharpProjectItems", "OBDELIX Outlook")));

            EntryPoint.Main(new[] { "ADXOLFM", "UnInstall", "Wizards", "VCS2005EXPRESS" });
            Assert.False(Directory.Exists(items));
        }

        [Fact]
        public void VstoWizardsOf2010AreUnpackedAndRemoved()
        {
            string templates = Path.Combine(Host.VisualStudio, "VisualStudio10.0", "Common7", "IDE", "ItemTemplates");
            // Resets the static field so the check at the end sees only what this uninstall
            // records.
            EntryPoint.VisualStudioUninstallVersions = 0;
            EntryPoint.Main(new[] { "ANY", "Install", "VSTOWizards", "2010" });
            Assert.True(File.Exists(Path.Combine(templates, "CSharp", "ObroVik", "1033", "ADXXOlFormVSTOCS.zip")));
            Assert.True(File.Exists(Path.Combine(templates, "VisualBasic", "ObroVik", "1033", "ADXXOlFormVSTOVB.zip")));

            EntryPoint.Main(new[] { "ANY", "UnInstall", "VSTOWizards", "2010" });
            Assert.False(Directory.Exists(Path.Combine(templates, "CSharp", "ObroVik")));
            Assert.False(Directory.Exists(Path.Combine(templates, "VisualBasic", "ObroVik")));
            // Uninstall records the version it removed.
            Assert.Equal(VisualStudioVersion.v2010, EntryPoint.VisualStudioUninstallVersions);
        }

        [Fact]
        public void AnUnknownStepOnlyWritesATraceLine()
        {
            // Snapshot of the whole tree, compared afterwards to prove nothing was written.
            string before = string.Join("\n", Directory.GetFileSystemEntries(Host.VisualStudio, "*", SearchOption.AllDirectories));
            // "Wizard" instead of "Wizards" is not a known step; Host.Traced returns the trace
            // text written during the call.
            Assert.Contains("Unknown step: ADXXLFM Install Wizard 2008", Host.Traced(() =>
                EntryPoint.Main(new[] { "ADXXLFM", "Install", "Wizard", "2008", WizardUI, "ADXXVSTOWizard2005.NewItem" })));
            Assert.Equal(before, string.Join("\n", Directory.GetFileSystemEntries(Host.VisualStudio, "*", SearchOption.AllDirectories)));
        }

        /// <summary>
        /// Kind 1 gives the .vsz text, whose semicolons become line breaks when rendered; kind 2
        /// gives the .vsdir line. Unmatched index and kind pairs give an empty string.
        /// </summary>
        [Theory]
        [InlineData(6101, 1, "VSWIZARD 7.0;Wizard=[%wizardprogid%];Param=\"HOST=Outlook\";Param=\"LANGUAGE=CSharp\"")]
        [InlineData(9802, 1, "VSWIZARD 8.0;Wizard=[%wizardprogid%];Param=\"HOST=PowerPoint\";Param=\"LANGUAGE=Chrome\"")]
        [InlineData(82020, 2, "obdelixWDNewOBDELIXWdForm.vsz|[%wizardui%]|OBDELIX Word Form|10|OBDELIX Word form for VisualBasic, version [%compileversion%]|[%wizardui%]|[%imageid%]|0|OBDELIXWordForm1")]
        [InlineData(7201, 2, "..\\obdelixXLNewOBDELIXXlForm.vsz|[%wizardui%]|OBDELIX Excel Form|10|OBDELIX Excel form for VisualBasic, version [%compileversion%]|[%wizardui%]|[%imageid%]|0|OBDELIXExcelForm1")]
        [InlineData(6802, 1, "")]
        [InlineData(7103, 1, "")]
        [InlineData(71020, 1, "")]
        [InlineData(71021, 2, "")]
        [InlineData(5102, 1, "")]
        public void GetItemDataNumbersTheFilesByHostLanguageAndVersion(int index, int kind, string expected)
        {
            Assert.Equal(expected, ADXOLWizardGenerator.GetItemData(index, kind));
        }

        [Fact]
        public void RenderFileFillsPlaceholdersAndBreaksLinesAtSemicolons()
        {
            string file = Path.Combine(Host.NewFolder(), "new", "a.vsz");
            // Replacements run in order: [%a%] first becomes [%b%], then every [%b%] becomes
            // "2;3". So "A=2;3;B=2;3" splits into four lines, and the missing "new" folder is
            // created.
            Assert.Equal(file, WizardInstaller.RenderFile("A=[%a%];B=[%b%]", file, new[] { "[%a%]", "[%b%]" }, new[] { "[%b%]", "2;3" }));
            Assert.Equal(new[] { "A=2", "3", "B=2", "3" }, File.ReadAllLines(file));
            // An empty template returns "" and writes no file.
            Assert.Equal("", WizardInstaller.RenderFile("", file + "x", new string[0], new string[0]));
            Assert.False(File.Exists(file + "x"));
        }

        [Fact]
        public void DeleteDirLeavesAFolderThatHoldsFiles()
        {
            string folder = Host.NewFolder();
            File.WriteAllText(Path.Combine(folder, "kept.txt"), "");
            // A folder that still holds a file is kept.
            FileInstaller.DeleteDir(folder);
            Assert.True(File.Exists(Path.Combine(folder, "kept.txt")));
            File.Delete(Path.Combine(folder, "kept.txt"));
            // Once empty, the folder is deleted.
            FileInstaller.DeleteDir(folder);
            Assert.False(Directory.Exists(folder));
        }
    }
}
