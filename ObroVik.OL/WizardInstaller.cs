/*
 * Writes and removes the wizard launch (.vsz) and item listing (.vsdir) files that add Outlook,
 * Excel, Word and PowerPoint form items to Visual Studio item templates, for full editions "7.1"
 * to "10.0" and for the C# and VB Express editions. It also extracts, and later deletes, two
 * embedded VSTO item archives. Each public entry point takes an index label such as "2008" or
 * "VCS2010EXPRESS", turns it into a version string and hands off to a worker for one host and one
 * kind of edition. The create workers fetch template text from ADXOLWizardGenerator.GetItemData by
 * a numeric key, fill its placeholders through RenderFile, and write it under folders given by
 * VSADXPaths. The delete workers remove the same file names and then their folders, so a host's
 * create and delete code must keep the same paths and names. The class holds no state of its own;
 * the only shared state it touches is EntryPoint.VisualStudioUninstallVersions, which
 * DeleteVSTOWizards updates.
 */
using System;
namespace ObroVik.OL {
	/// <summary>
	/// OBDELIX Regions for Outlook
	/// </summary>
	internal class WizardInstaller {
		/// <summary>
		/// Names the Office host that a generated item belongs to. Within this class its only use
		/// is choosing, through GetFormImageID, the image ID that RenderFile writes into .vsdir
		/// entries.
		/// </summary>
		internal enum FormHost {
			Outlook,
			Excel,
			Word,
			PowerPoint
		}

		/// <summary>
		/// Maps each host to a fixed image ID string that replaces Consts.ImageIDTemplate in .vsdir
		/// text; for example, FormHost.Excel yields "202". The default branch is reached only by a
		/// value cast outside the four members, and it throws instead of writing an empty ID into a
		/// listing.
		/// </summary>
		internal static string GetFormImageID(FormHost formHost) {
			switch (formHost) {
				case FormHost.Outlook :
					return "201";
				case FormHost.Excel :
					return "202";
				case FormHost.Word :
					return "203";
				case FormHost.PowerPoint :
					return "204";
				default :
					throw new Exception("Unknown FormHost. (GetFormImageID)");
			}
		}

		/// <summary>
		/// Extracts two embedded zip archives from this assembly's resources, one for C# and one
		/// for Visual Basic, into the locale folders that VSADXPaths gives for one version. "2005",
		/// "2008" and "2010" map to "8.0", "9.0" and "10.0"; any other label writes nothing. The
		/// first argument of each extraction is the manifest resource name with its namespace
		/// prefix, and the second keeps the same zip name on disk, which DeleteVSTOWizards relies
		/// on later.
		/// </summary>
		internal static void CreateVSTOWizards(string index) {
			if (index == "2003") {
			}
			// s holds the current locale folder, first for C# and then for VB; every branch
			// assigns it before using it.
			string s;
			if (index == "2005") {
				// VSTOItemObroVikLocaleFolder is called with the version string and the language
				// name "CSharp" or "VisualBasic", and the same pair is passed when deleting.
				s = VSADXPaths.VSTOItemObroVikLocaleFolder("8.0", "CSharp");
				FileInstaller.ExtractFileFromResourceAndSaveIt("ObroVik.OL.Resources.ADXXOlFormVSTOCS.zip", System.IO.Path.Combine(s, "ADXXOlFormVSTOCS.zip"));
				s = VSADXPaths.VSTOItemObroVikLocaleFolder("8.0", "VisualBasic");
				FileInstaller.ExtractFileFromResourceAndSaveIt("ObroVik.OL.Resources.ADXXOlFormVSTOVB.zip", System.IO.Path.Combine(s, "ADXXOlFormVSTOVB.zip"));
			}
			// The "2008" and "2010" branches differ from "2005" only in the version string, "9.0"
			// or "10.0", used to find the folder.
			if (index == "2008") {
				s = VSADXPaths.VSTOItemObroVikLocaleFolder("9.0", "CSharp");
				FileInstaller.ExtractFileFromResourceAndSaveIt("ObroVik.OL.Resources.ADXXOlFormVSTOCS.zip", System.IO.Path.Combine(s, "ADXXOlFormVSTOCS.zip"));
				s = VSADXPaths.VSTOItemObroVikLocaleFolder("9.0", "VisualBasic");
				FileInstaller.ExtractFileFromResourceAndSaveIt("ObroVik.OL.Resources.ADXXOlFormVSTOVB.zip", System.IO.Path.Combine(s, "ADXXOlFormVSTOVB.zip"));
			}
			if (index == "2010") {
				s = VSADXPaths.VSTOItemObroVikLocaleFolder("10.0", "CSharp");
				FileInstaller.ExtractFileFromResourceAndSaveIt("ObroVik.OL.Resources.ADXXOlFormVSTOCS.zip", System.IO.Path.Combine(s, "ADXXOlFormVSTOCS.zip"));
				s = VSADXPaths.VSTOItemObroVikLocaleFolder("10.0", "VisualBasic");
				FileInstaller.ExtractFileFromResourceAndSaveIt("ObroVik.OL.Resources.ADXXOlFormVSTOVB.zip", System.IO.Path.Combine(s, "ADXXOlFormVSTOVB.zip"));
			}
		}

		/// <summary>
		/// Reverses CreateVSTOWizards for one version. For each language it removes the zip, the
		/// locale folder and the folder returned by VSTOItemObroVikFolder. Labels other than
		/// "2005", "2008" and "2010" do nothing.
		/// </summary>
		internal static void DeleteVSTOWizards(string index) {
			if (index == "2003") {
			}
			// s carries the locale folder from the file delete to the folder delete, so both steps
			// act on the same path.
			string s;
			if (index == "2005") {
				s = VSADXPaths.VSTOItemObroVikLocaleFolder("8.0", "CSharp");
				// The archive goes first, then the locale folder, then the folder from
				// VSTOItemObroVikFolder; keep this order.
				FileInstaller.DeleteFile(System.IO.Path.Combine(s, "ADXXOlFormVSTOCS.zip"));
				FileInstaller.DeleteDir(s);
				FileInstaller.DeleteDir(VSADXPaths.VSTOItemObroVikFolder("8.0", "CSharp"));
				s = VSADXPaths.VSTOItemObroVikLocaleFolder("8.0", "VisualBasic");
				FileInstaller.DeleteFile(System.IO.Path.Combine(s, "ADXXOlFormVSTOVB.zip"));
				FileInstaller.DeleteDir(s);
				FileInstaller.DeleteDir(VSADXPaths.VSTOItemObroVikFolder("8.0", "VisualBasic"));
			}
			// For "9.0" and "10.0", the zip is removed through FileInstaller.DeleteWizard, and its
			// bool result controls everything after it. When it returns false, both folders are
			// left in place and no flag is recorded. The "8.0" branch instead deletes without a
			// check and records nothing in EntryPoint.VisualStudioUninstallVersions.
			if (index == "2008") {
				s = VSADXPaths.VSTOItemObroVikLocaleFolder("9.0", "CSharp");
				if (FileInstaller.DeleteWizard(System.IO.Path.Combine(s, "ADXXOlFormVSTOCS.zip"))) {
					FileInstaller.DeleteDir(s);
					FileInstaller.DeleteDir(VSADXPaths.VSTOItemObroVikFolder("9.0", "CSharp"));
					// Setting the bit with |= keeps the bits from earlier calls. The C# and VB
					// branches set the same v2008 bit, so a success in either language marks the
					// version.
					EntryPoint.VisualStudioUninstallVersions |= VisualStudioVersion.v2008;
				}
				// The VB removal runs whatever the C# result was, so a failed C# removal does not
				// stop the VB one.
				s = VSADXPaths.VSTOItemObroVikLocaleFolder("9.0", "VisualBasic");
				if (FileInstaller.DeleteWizard(System.IO.Path.Combine(s, "ADXXOlFormVSTOVB.zip"))) {
					FileInstaller.DeleteDir(s);
					FileInstaller.DeleteDir(VSADXPaths.VSTOItemObroVikFolder("9.0", "VisualBasic"));
					EntryPoint.VisualStudioUninstallVersions |= VisualStudioVersion.v2008;
				}
			}
			// Same steps as the "2008" branch, with "10.0" paths and the v2010 bit.
			if (index == "2010") {
				s = VSADXPaths.VSTOItemObroVikLocaleFolder("10.0", "CSharp");
				if (FileInstaller.DeleteWizard(System.IO.Path.Combine(s, "ADXXOlFormVSTOCS.zip"))) {
					FileInstaller.DeleteDir(s);
					FileInstaller.DeleteDir(VSADXPaths.VSTOItemObroVikFolder("10.0", "CSharp"));
					// If both languages succeed, the second OR sets a bit that is already set and
					// changes nothing.
					EntryPoint.VisualStudioUninstallVersions |= VisualStudioVersion.v2010;
				}
				s = VSADXPaths.VSTOItemObroVikLocaleFolder("10.0", "VisualBasic");
				if (FileInstaller.DeleteWizard(System.IO.Path.Combine(s, "ADXXOlFormVSTOVB.zip"))) {
					FileInstaller.DeleteDir(s);
					FileInstaller.DeleteDir(VSADXPaths.VSTOItemObroVikFolder("10.0", "VisualBasic"));
					EntryPoint.VisualStudioUninstallVersions |= VisualStudioVersion.v2010;
				}
			}
		}

		/// <summary>
		/// Routes an index label to the Outlook workers. Full-edition labels "2003", "2005", "2008"
		/// and "2010" become "7.1", "8.0", "9.0" and "10.0" for CreateOLWizardsForOneVersion.
		/// Express labels go to CreateOLWizardsForExpress, which keeps the label so it can pick C#
		/// or VB. The tests are separate ifs, but the labels are distinct, so at most one worker
		/// runs, and an unknown label does nothing without an error.
		/// </summary>
		internal static void CreateOLWizards(string index, string wizarduifile, string wizardprogid) {
			if (index == "2003")
				CreateOLWizardsForOneVersion("7.1", wizarduifile, wizardprogid);
			if (index == "2005")
				CreateOLWizardsForOneVersion("8.0", wizarduifile, wizardprogid);
			if (index == "2008")
				CreateOLWizardsForOneVersion("9.0", wizarduifile, wizardprogid);
			if (index == "2010")
				CreateOLWizardsForOneVersion("10.0", wizarduifile, wizardprogid);
			// The VB and C# Express labels of one year share a call; the worker tests the label
			// itself to choose which language folders to fill.
			if (index == "VB2005EXPRESS" || index == "VCS2005EXPRESS")
				CreateOLWizardsForExpress(index, "8.0", wizarduifile, wizardprogid);
			if (index == "VB2008EXPRESS" || index == "VCS2008EXPRESS")
				CreateOLWizardsForExpress(index, "9.0", wizarduifile, wizardprogid);
			if (index == "VB2010EXPRESS" || index == "VCS2010EXPRESS")
				CreateOLWizardsForExpress(index, "10.0", wizarduifile, wizardprogid);
			if (index == "D9") {
			}
		}

		/// <summary>
		/// Same routing as CreateOLWizards, sent to the Excel workers. wizarduifile and
		/// wizardprogid pass through unchanged to become placeholder values.
		/// </summary>
		internal static void CreateXLWizards(string index, string wizarduifile, string wizardprogid) {
			if (index == "2003")
				CreateXLWizardsForOneVersion("7.1", wizarduifile, wizardprogid);
			if (index == "2005")
				CreateXLWizardsForOneVersion("8.0", wizarduifile, wizardprogid);
			if (index == "2008")
				CreateXLWizardsForOneVersion("9.0", wizarduifile, wizardprogid);
			if (index == "2010")
				CreateXLWizardsForOneVersion("10.0", wizarduifile, wizardprogid);
			if (index == "VB2005EXPRESS" || index == "VCS2005EXPRESS")
				CreateXLWizardsForExpress(index, "8.0", wizarduifile, wizardprogid);
			if (index == "VB2008EXPRESS" || index == "VCS2008EXPRESS")
				CreateXLWizardsForExpress(index, "9.0", wizarduifile, wizardprogid);
			if (index == "VB2010EXPRESS" || index == "VCS2010EXPRESS")
				CreateXLWizardsForExpress(index, "10.0", wizarduifile, wizardprogid);
			if (index == "D9") {
			}
		}

		/// <summary>
		/// Same routing as CreateOLWizards, sent to the Word workers with unchanged arguments.
		/// </summary>
		internal static void CreateWDWizards(string index, string wizarduifile, string wizardprogid) {
			if (index == "2003")
				CreateWDWizardsForOneVersion("7.1", wizarduifile, wizardprogid);
			if (index == "2005")
				CreateWDWizardsForOneVersion("8.0", wizarduifile, wizardprogid);
			if (index == "2008")
				CreateWDWizardsForOneVersion("9.0", wizarduifile, wizardprogid);
			if (index == "2010")
				CreateWDWizardsForOneVersion("10.0", wizarduifile, wizardprogid);
			if (index == "VB2005EXPRESS" || index == "VCS2005EXPRESS")
				CreateWDWizardsForExpress(index, "8.0", wizarduifile, wizardprogid);
			if (index == "VB2008EXPRESS" || index == "VCS2008EXPRESS")
				CreateWDWizardsForExpress(index, "9.0", wizarduifile, wizardprogid);
			if (index == "VB2010EXPRESS" || index == "VCS2010EXPRESS")
				CreateWDWizardsForExpress(index, "10.0", wizarduifile, wizardprogid);
			if (index == "D9") {
			}
		}

		/// <summary>
		/// Same routing as CreateOLWizards, sent to the PowerPoint workers with unchanged
		/// arguments.
		/// </summary>
		internal static void CreatePPWizards(string index, string wizarduifile, string wizardprogid) {
			if (index == "2003")
				CreatePPWizardsForOneVersion("7.1", wizarduifile, wizardprogid);
			if (index == "2005")
				CreatePPWizardsForOneVersion("8.0", wizarduifile, wizardprogid);
			if (index == "2008")
				CreatePPWizardsForOneVersion("9.0", wizarduifile, wizardprogid);
			if (index == "2010")
				CreatePPWizardsForOneVersion("10.0", wizarduifile, wizardprogid);
			if (index == "VB2005EXPRESS" || index == "VCS2005EXPRESS")
				CreatePPWizardsForExpress(index, "8.0", wizarduifile, wizardprogid);
			if (index == "VB2008EXPRESS" || index == "VCS2008EXPRESS")
				CreatePPWizardsForExpress(index, "9.0", wizarduifile, wizardprogid);
			if (index == "VB2010EXPRESS" || index == "VCS2010EXPRESS")
				CreatePPWizardsForExpress(index, "10.0", wizarduifile, wizardprogid);
			if (index == "D9") {
			}
		}

		/// <summary>
		/// Removal counterpart of CreateOLWizards. The same labels map to the same version strings,
		/// so files written for a label are looked for in the same places. No wizard UI file or
		/// ProgID is needed, because deletion works from the fixed file names in Consts.
		/// </summary>
		internal static void DeleteOLWizards(string index) {
			if (index == "2003")
				DeleteOLWizardsForOneVersion("7.1");
			if (index == "2005")
				DeleteOLWizardsForOneVersion("8.0");
			if (index == "2008")
				DeleteOLWizardsForOneVersion("9.0");
			if (index == "2010")
				DeleteOLWizardsForOneVersion("10.0");
			if (index == "D9") {
			}
			// The Express label passes through so that the delete worker clears only the folders
			// of the language named in the label.
			if (index == "VB2005EXPRESS" || index == "VCS2005EXPRESS")
				DeleteOLWizardsForExpress(index, "8.0");
			if (index == "VB2008EXPRESS" || index == "VCS2008EXPRESS")
				DeleteOLWizardsForExpress(index, "9.0");
			if (index == "VB2010EXPRESS" || index == "VCS2010EXPRESS")
				DeleteOLWizardsForExpress(index, "10.0");
		}

		/// <summary>
		/// Removal counterpart of CreateXLWizards, with the same label-to-version mapping.
		/// </summary>
		internal static void DeleteXLWizards(string index) {
			if (index == "2003")
				DeleteXLWizardsForOneVersion("7.1");
			if (index == "2005")
				DeleteXLWizardsForOneVersion("8.0");
			if (index == "2008")
				DeleteXLWizardsForOneVersion("9.0");
			if (index == "2010")
				DeleteXLWizardsForOneVersion("10.0");
			if (index == "D9") {
			}
			if (index == "VB2005EXPRESS" || index == "VCS2005EXPRESS")
				DeleteXLWizardsForExpress(index, "8.0");
			if (index == "VB2008EXPRESS" || index == "VCS2008EXPRESS")
				DeleteXLWizardsForExpress(index, "9.0");
			if (index == "VB2010EXPRESS" || index == "VCS2010EXPRESS")
				DeleteXLWizardsForExpress(index, "10.0");
		}

		/// <summary>
		/// Removal counterpart of CreateWDWizards, with the same label-to-version mapping.
		/// </summary>
		internal static void DeleteWDWizards(string index) {
			if (index == "2003")
				DeleteWDWizardsForOneVersion("7.1");
			if (index == "2005")
				DeleteWDWizardsForOneVersion("8.0");
			if (index == "2008")
				DeleteWDWizardsForOneVersion("9.0");
			if (index == "2010")
				DeleteWDWizardsForOneVersion("10.0");
			if (index == "D9") {
			}
			if (index == "VB2005EXPRESS" || index == "VCS2005EXPRESS")
				DeleteWDWizardsForExpress(index, "8.0");
			if (index == "VB2008EXPRESS" || index == "VCS2008EXPRESS")
				DeleteWDWizardsForExpress(index, "9.0");
			if (index == "VB2010EXPRESS" || index == "VCS2010EXPRESS")
				DeleteWDWizardsForExpress(index, "10.0");
		}

		/// <summary>
		/// Removal counterpart of CreatePPWizards, with the same label-to-version mapping.
		/// </summary>
		internal static void DeletePPWizards(string index) {
			if (index == "2003")
				DeletePPWizardsForOneVersion("7.1");
			if (index == "2005")
				DeletePPWizardsForOneVersion("8.0");
			if (index == "2008")
				DeletePPWizardsForOneVersion("9.0");
			if (index == "2010")
				DeletePPWizardsForOneVersion("10.0");
			if (index == "D9") {
			}
			if (index == "VB2005EXPRESS" || index == "VCS2005EXPRESS")
				DeletePPWizardsForExpress(index, "8.0");
			if (index == "VB2008EXPRESS" || index == "VCS2008EXPRESS")
				DeletePPWizardsForExpress(index, "9.0");
			if (index == "VB2010EXPRESS" || index == "VCS2010EXPRESS")
				DeletePPWizardsForExpress(index, "10.0");
		}

		internal static void RegisterDelphi10Wizards(string wizarduifile) {

		}

		/// <summary>
		/// Writes the Outlook item files for one full edition, in up to two language sets, C# and
		/// VB. Each set is written only if VSADXPaths reports an item templates path for that
		/// language and version. Each set gets a .vsz file carrying the wizard ProgID and an items
		/// .vsdir carrying the wizard UI file, the compile version and the Outlook image ID. Both
		/// go into the folder returned by the path call with true; no per-form .vsdir is written
		/// here.
		/// </summary>
		internal static void CreateOLWizardsForOneVersion(string vsVersion, string wizarduifile, string wizardprogid) {
			// CIndex puts the version into the GetItemData keys: 1 for "7.1" and 2 for "8.0"
			// through "10.0". This gives the older release its own template text while the three
			// later versions share one.
			int CIndex = 0;
			string itemAsString;
			switch (vsVersion) {
				case "7.1" :
					CIndex = 1;
					break;
				case "8.0" :
				case "9.0" :
				case "10.0" :
					CIndex = 2;
					break;
				// An unlisted version is reported through OBDELIXExceptionManager. If that call
				// returns, CIndex stays 0 and the lookups below still run, with keys such as 6100
				// and 61000.
				default :
					OBDELIXExceptionManager.DoError(new Exception("Version is not defined."), null, "CreateWizards");
					break;
			}
			try {
				// An empty path means there are no C# item templates for this version, so no C#
				// Outlook file is fetched or written.
				if (VSADXPaths.CSharpItemsTemplatesPath(vsVersion) != string.Empty) {
					// Key example: for "8.0", CIndex is 2, so the .vsz text is fetched with key
					// 6102 and selector 1, and only the ProgID placeholder is filled.
					itemAsString = ADXOLWizardGenerator.GetItemData((6100 + CIndex), 1);
					// An empty string from the generator means there is nothing to write for this
					// item, so the file is not created and the next item is still tried.
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXOutlookItemsPath(vsVersion, true), Consts.obdelixOLNewFolderForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					// The items .vsdir key is the .vsz key times ten; for "8.0" that is 6102 * 10
					// = 61020, fetched with selector 2. Its three placeholder pairs are filled by
					// position, so the template and value arrays must stay in the same order.
					itemAsString = ADXOLWizardGenerator.GetItemData((6100 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXOutlookItemsPath(vsVersion, true), Consts.obdelixOLItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Outlook)});
					}				
				}
				// VB uses base 6200 instead of 6100, so for "9.0" the keys are 6202 and 62020. It
				// writes the same two file names into VBADXOutlookItemsPath.
				if (VSADXPaths.VBItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((6200 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBADXOutlookItemsPath(vsVersion, true), Consts.obdelixOLNewFolderForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((6200 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBADXOutlookItemsPath(vsVersion, true), Consts.obdelixOLItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Outlook)});
					}							
				}
			} finally {
			}
		}

		/// <summary>
		/// Excel counterpart of the Outlook worker, with three sets instead of two: C# (base 7100),
		/// the set gated by ChromeItemsTemplatesPath (base 7800) and VB (base 7200). Each set
		/// writes three files. The .vsz and the items .vsdir go into the folder from the path call
		/// with true, and a per-form .vsdir goes into the folder from the call with false. Version
		/// handling and the CIndex rule match CreateOLWizardsForOneVersion.
		/// </summary>
		internal static void CreateXLWizardsForOneVersion(string vsVersion, string wizarduifile, string wizardprogid) {
			int CIndex = 0;
			string itemAsString;

			switch (vsVersion) {
				case "7.1":
					CIndex = 1;
					break;
				case "8.0":
				case "9.0":
				case "10.0":
					CIndex = 2;
					break;
				default :
					OBDELIXExceptionManager.DoError(new Exception("Version is not defined."), null, "CreateWizards");
					break;
			}
			try {
				if (VSADXPaths.CSharpItemsTemplatesPath(vsVersion) != string.Empty) {
					// For "7.1", CIndex is 1, so this lookup uses key 7101 and the next one uses
					// 71010.
					itemAsString = ADXOLWizardGenerator.GetItemData((7100 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLNewOBDELIXXlForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((7100 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Excel)});
					}				
					// The key is the same as the .vsz key, but selector 2 returns the per-form
					// .vsdir text, for example (7102, 2) for "8.0". It takes the same three
					// placeholders as the items listing.
					itemAsString = ADXOLWizardGenerator.GetItemData((7100 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXExcelItemsPath(vsVersion, false), Consts.obdelixXLNewOBDELIXXlForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Excel)});
					}							
				}
				// This block is tested independently of the C# block, so one, two or all three
				// sets may be written, depending on which template paths exist.
				if (VSADXPaths.ChromeItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((7800 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLNewOBDELIXXlForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					// Same times-ten rule on base 7800; for "8.0" the items .vsdir key is 78020.
					itemAsString = ADXOLWizardGenerator.GetItemData((7800 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Excel)});
					}				
					itemAsString = ADXOLWizardGenerator.GetItemData((7800 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXExcelItemsPath(vsVersion, false), Consts.obdelixXLNewOBDELIXXlForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Excel)});
					}							
				}
				// VB set, base 7200; for "10.0" the three lookups are (7202, 1), (72020, 2) and
				// (7202, 2).
				if (VSADXPaths.VBItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((7200 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBADXExcelItemsPath(vsVersion, true), Consts.obdelixXLNewOBDELIXXlForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((7200 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBADXExcelItemsPath(vsVersion, true), Consts.obdelixXLItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Excel)});
					}							
					itemAsString = ADXOLWizardGenerator.GetItemData((7200 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBADXExcelItemsPath(vsVersion, false), Consts.obdelixXLNewOBDELIXXlForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Excel)});
					}							
				}
			} finally {
			}
		}

		/// <summary>
		/// Word counterpart of CreateXLWizardsForOneVersion, using bases 8100 (C#), 8800 (Chrome
		/// path set) and 8200 (VB), the Word file names and the Word image ID. Each set writes the
		/// same three files under the same key rule.
		/// </summary>
		internal static void CreateWDWizardsForOneVersion(string vsVersion, string wizarduifile, string wizardprogid) {
			int CIndex = 0;
			string itemAsString;
			switch (vsVersion) {
				case "7.1" :
					CIndex = 1;
					break;
				case "8.0" :
				case "9.0" :
				case "10.0" :
					CIndex = 2;
					break;
				default :
					OBDELIXExceptionManager.DoError(new Exception("Version is not defined."), null, "CreateWizards");
					break;
			}
			try {
				if (VSADXPaths.CSharpItemsTemplatesPath(vsVersion) != string.Empty) {
					// For "8.0" the C# Word lookups are (8102, 1) for the .vsz, (81020, 2) for the
					// items .vsdir and (8102, 2) for the per-form .vsdir.
					itemAsString = ADXOLWizardGenerator.GetItemData((8100 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDNewOBDELIXWdForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((8100 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Word)});
					}				
					itemAsString = ADXOLWizardGenerator.GetItemData((8100 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXWordItemsPath(vsVersion, false), Consts.obdelixWDNewOBDELIXWdForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Word)});
					}							
				}
				// Chrome path set for Word, base 8800; for "7.1" its keys are 8801 and 88010.
				if (VSADXPaths.ChromeItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((8800 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDNewOBDELIXWdForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((8800 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Word)});
					}				
					itemAsString = ADXOLWizardGenerator.GetItemData((8800 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXWordItemsPath(vsVersion, false), Consts.obdelixWDNewOBDELIXWdForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Word)});				
					}
				}
				// VB Word set, base 8200, written to VBADXWordItemsPath.
				if (VSADXPaths.VBItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((8200 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBADXWordItemsPath(vsVersion, true), Consts.obdelixWDNewOBDELIXWdForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((8200 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBADXWordItemsPath(vsVersion, true), Consts.obdelixWDItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Word)});
					}							
					itemAsString = ADXOLWizardGenerator.GetItemData((8200 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBADXWordItemsPath(vsVersion, false), Consts.obdelixWDNewOBDELIXWdForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Word)});
					}							
				}
			} finally {
			}
		}

		/// <summary>
		/// Resolves the COM class registered under the ProgID to a .NET Type. Because true is
		/// passed for throwOnError, Type.GetTypeFromProgID raises the exception itself when the
		/// ProgID is not registered, and the caller sees that exception.
		/// </summary>
		internal static System.Type CreateTypeOfADXOLWizardGenerator() {
			System.Type convertedType = System.Type.GetTypeFromProgID("ADXXNETOL1VSTOPREUtils.ADXOLWizardGenerator", true);
			if (convertedType == null) {
				throw new Exception("Class ADXXNETOL1VSTOPREUtils.ADXOLWizardGenerator is not registered."); 
			}
			return convertedType;
		}

		/// <summary>
		/// PowerPoint counterpart of CreateXLWizardsForOneVersion, using bases 9100 (C#), 9800
		/// (Chrome path set) and 9200 (VB) and the PowerPoint image ID. Each set writes the same
		/// three files under the same key rule.
		/// </summary>
		internal static void CreatePPWizardsForOneVersion(string vsVersion, string wizarduifile, string wizardprogid) {
			int CIndex = 0;
			string itemAsString;
			switch (vsVersion) {
				case "7.1" :
					CIndex = 1;
					break;
				case "8.0" :
				case "9.0" :
				case "10.0" :
					CIndex = 2;
					break;
				default :
					OBDELIXExceptionManager.DoError(new Exception("Version is not defined."), null, "CreateWizards");
					break;
			}
			try {
				if (VSADXPaths.CSharpItemsTemplatesPath(vsVersion) != string.Empty) {
					// For "9.0" the C# PowerPoint lookups are (9102, 1), (91020, 2) and (9102, 2).
					itemAsString = ADXOLWizardGenerator.GetItemData((9100 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPNewOBDELIXPpForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((9100 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.PowerPoint)});
					}							
					itemAsString = ADXOLWizardGenerator.GetItemData((9100 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXPowerPointItemsPath(vsVersion, false), Consts.obdelixPPNewOBDELIXPpForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.PowerPoint)});
					}											
				}
				// Chrome path set for PowerPoint, base 9800.
				if (VSADXPaths.ChromeItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((9800 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPNewOBDELIXPpForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((9800 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.PowerPoint)});
					}							
					itemAsString = ADXOLWizardGenerator.GetItemData((9800 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXPowerPointItemsPath(vsVersion, false), Consts.obdelixPPNewOBDELIXPpForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.PowerPoint)});
					}											
				}
				// VB PowerPoint set, base 9200, written to VBADXPowerPointItemsPath.
				if (VSADXPaths.VBItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((9200 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBADXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPNewOBDELIXPpForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((9200 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBADXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.PowerPoint)});
					}							
					itemAsString = ADXOLWizardGenerator.GetItemData((9200 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBADXPowerPointItemsPath(vsVersion, false), Consts.obdelixPPNewOBDELIXPpForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.PowerPoint)});
					}											
				}
			} finally {
			}
		}

		/// <summary>
		/// Writes Outlook items for an Express edition, taking paths from the Express variants in
		/// VSADXPaths. The language label selects one set: a VCS label writes C# files and a VB
		/// label writes VB files. The year inside the label is not compared with vsVersion, because
		/// the dispatcher already paired them. Only "8.0" to "10.0" are listed, all with CIndex 2,
		/// so every key ends in 2.
		/// </summary>
		internal static void CreateOLWizardsForExpress(string language, string vsVersion, string wizarduifile, string wizardprogid) {
			int CIndex = 0;
			string itemAsString;
			switch (vsVersion) {
				case "8.0":
				case "9.0":
				case "10.0":
					CIndex = 2;
					break;
				default :
					OBDELIXExceptionManager.DoError(new Exception("Version is not defined."), null, "CreateWizards");
					break;
			}
			try {
				// A C# file is written only when the label names C# and an Express C# templates
				// path exists; a VB label never enters this block.
				if ((language == "VCS2005EXPRESS" || language == "VCS2008EXPRESS" || language == "VCS2010EXPRESS") && VSADXPaths.CSharpExpressItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((6100 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXOutlookItemsPath(vsVersion, true), Consts.obdelixOLNewFolderForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((6100 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXOutlookItemsPath(vsVersion, true), Consts.obdelixOLItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Outlook)});
					}
					// Unlike the full-edition Outlook worker, this one also writes a per-form
					// .vsdir into the folder from the call with false, fetched with (6102, 2).
					itemAsString = ADXOLWizardGenerator.GetItemData((6100 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXOutlookItemsPath(vsVersion, false), Consts.obdelixOLNewFolderForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Outlook)});
					}
				}
				// VB Express Outlook set: base 6200, so the keys are 6202, 62020 and (6202, 2).
				if ((language == "VB2005EXPRESS" || language == "VB2008EXPRESS" || language == "VB2010EXPRESS") && VSADXPaths.VBExpressItemsTemplatesPath(vsVersion) != string.Empty) {				
					itemAsString = ADXOLWizardGenerator.GetItemData((6200 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXOutlookItemsPath(vsVersion, true), Consts.obdelixOLNewFolderForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((6200 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXOutlookItemsPath(vsVersion, true), Consts.obdelixOLItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Outlook)});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((6200 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXOutlookItemsPath(vsVersion, false), Consts.obdelixOLNewFolderForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Outlook)});
					}
				}
			} finally {
			}
		}

		/// <summary>
		/// Excel for Express editions: the same label and path rules as the Outlook Express worker,
		/// with bases 7100 and 7200 and the Excel file names. No Chrome path set is written for
		/// Express.
		/// </summary>
		internal static void CreateXLWizardsForExpress(string language, string vsVersion, string wizarduifile, string wizardprogid) {
			int CIndex = 0;
			string itemAsString;
			switch (vsVersion) {
				case "8.0":
				case "9.0":
				case "10.0":
					CIndex = 2;
					break;
				default :
					OBDELIXExceptionManager.DoError(new Exception("Version is not defined."), null, "CreateWizards");
					break;
			}
			try {
				if ((language == "VCS2005EXPRESS" || language == "VCS2008EXPRESS" || language == "VCS2010EXPRESS") && VSADXPaths.CSharpExpressItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((7100 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLNewOBDELIXXlForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((7100 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Excel)});
					}				
					// Per-form Excel .vsdir for C# Express, key (7102, 2), written to the folder
					// from the call with false.
					itemAsString = ADXOLWizardGenerator.GetItemData((7100 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXExcelItemsPath(vsVersion, false), Consts.obdelixXLNewOBDELIXXlForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Excel)});
					}							
				}
				// VB Express Excel set, base 7200, giving keys 7202, 72020 and (7202, 2).
				if ((language == "VB2005EXPRESS" || language == "VB2008EXPRESS" || language == "VB2010EXPRESS") && VSADXPaths.VBExpressItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((7200 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLNewOBDELIXXlForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((7200 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Excel)});
					}							
					itemAsString = ADXOLWizardGenerator.GetItemData((7200 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXExcelItemsPath(vsVersion, false), Consts.obdelixXLNewOBDELIXXlForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Excel)});
					}							
				}
			} finally {
			}
		}

		/// <summary>
		/// Word for Express editions: the same label and path rules, with bases 8100 and 8200 and
		/// the Word file names and image ID.
		/// </summary>
		internal static void CreateWDWizardsForExpress(string language, string vsVersion, string wizarduifile, string wizardprogid) {
			int CIndex = 0;
			string itemAsString;
			switch (vsVersion) {
				case "8.0":
				case "9.0":
				case "10.0":
					CIndex = 2;
					break;
				default :
					OBDELIXExceptionManager.DoError(new Exception("Version is not defined."), null, "CreateWizards");
					break;
			}
			try {
				if ((language == "VCS2005EXPRESS" || language == "VCS2008EXPRESS" || language == "VCS2010EXPRESS") && VSADXPaths.CSharpExpressItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((8100 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDNewOBDELIXWdForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((8100 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Word)});
					}				
					// Per-form Word .vsdir for C# Express, key (8102, 2), written to the folder
					// from the call with false.
					itemAsString = ADXOLWizardGenerator.GetItemData((8100 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXWordItemsPath(vsVersion, false), Consts.obdelixWDNewOBDELIXWdForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Word)});
					}							
				}
				// VB Express Word set, base 8200.
				if ((language == "VB2005EXPRESS" || language == "VB2008EXPRESS" || language == "VB2010EXPRESS") && VSADXPaths.VBExpressItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((8200 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDNewOBDELIXWdForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((8200 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Word)});
					}							
					itemAsString = ADXOLWizardGenerator.GetItemData((8200 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXWordItemsPath(vsVersion, false), Consts.obdelixWDNewOBDELIXWdForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.Word)});
					}							
				}
			} finally {
			}
		}

		/// <summary>
		/// PowerPoint for Express editions: the same label and path rules, with bases 9100 and 9200
		/// and the PowerPoint file names and image ID.
		/// </summary>
		internal static void CreatePPWizardsForExpress(string language, string vsVersion, string wizarduifile, string wizardprogid) {
			int CIndex = 0;
			string itemAsString;
			switch (vsVersion) {
				case "8.0":
				case "9.0":
				case "10.0":
					CIndex = 2;
					break;
				default :
					OBDELIXExceptionManager.DoError(new Exception("Version is not defined."), null, "CreateWizards");
					break;
			}
			try {
				if ((language == "VCS2005EXPRESS" || language == "VCS2008EXPRESS" || language == "VCS2010EXPRESS") && VSADXPaths.CSharpExpressItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((9100 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPNewOBDELIXPpForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((9100 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.PowerPoint)});
					}							
					// Per-form PowerPoint .vsdir for C# Express, key (9102, 2).
					itemAsString = ADXOLWizardGenerator.GetItemData((9100 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXPowerPointItemsPath(vsVersion, false), Consts.obdelixPPNewOBDELIXPpForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.PowerPoint)});
					}							
				}
				// VB Express PowerPoint set, base 9200.
				if ((language == "VB2005EXPRESS" || language == "VB2008EXPRESS" || language == "VB2010EXPRESS") && VSADXPaths.VBExpressItemsTemplatesPath(vsVersion) != string.Empty) {
					itemAsString = ADXOLWizardGenerator.GetItemData((9200 + CIndex), 1);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPNewOBDELIXPpForm_vsz_FileName), 
							new string[1]{"[%wizardprogid%]"}, new string[1]{wizardprogid});
					}
					itemAsString = ADXOLWizardGenerator.GetItemData((9200 + CIndex) * 10, 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPItems_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.PowerPoint)});
					}							
					itemAsString = ADXOLWizardGenerator.GetItemData((9200 + CIndex), 2);
					if (itemAsString != string.Empty) {
						RenderFile(itemAsString, 
							System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXPowerPointItemsPath(vsVersion, false), Consts.obdelixPPNewOBDELIXPpForm_vsdir_FileName), 
							new string[3]{"[%wizardui%]", "[%compileversion%]", Consts.ImageIDTemplate}, 
							new string[3] {wizarduifile, Consts.CompileVersion, GetFormImageID(FormHost.PowerPoint)});
					}							
				}
			} finally {
			}
		}

		/// <summary>
		/// Removes what CreateOLWizardsForOneVersion writes: the .vsz and the items .vsdir in each
		/// language's folder, then that folder. The guards repeat the templates-path checks used
		/// during creation, so a language whose templates path now reports empty is left alone.
		/// </summary>
		internal static void DeleteOLWizardsForOneVersion(string vsVersion) {
			if (VSADXPaths.CSharpItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXOutlookItemsPath(vsVersion, true), Consts.obdelixOLNewFolderForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXOutlookItemsPath(vsVersion, true), Consts.obdelixOLItems_vsdir_FileName));
				// The folder is deleted only after the two files this class put in it.
				FileInstaller.DeleteDir(VSADXPaths.CSharpOBDELIXOutlookItemsPath(vsVersion, true));
			}
			if (VSADXPaths.VBItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBADXOutlookItemsPath(vsVersion, true), Consts.obdelixOLNewFolderForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBADXOutlookItemsPath(vsVersion, true), Consts.obdelixOLItems_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.VBADXOutlookItemsPath(vsVersion, true));
			}
		}

		/// <summary>
		/// Removes the Excel files for the C#, Chrome path and VB sets. Each set loses the three
		/// files that creation wrote, then the folder from the call with false, then the folder
		/// from the call with true.
		/// </summary>
		internal static void DeleteXLWizardsForOneVersion(string vsVersion) {
			if (VSADXPaths.CSharpItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLNewOBDELIXXlForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXExcelItemsPath(vsVersion, false), Consts.obdelixXLNewOBDELIXXlForm_vsdir_FileName));
				// The per-form folder goes first and the items folder second, each after the files
				// written into it.
				FileInstaller.DeleteDir(VSADXPaths.CSharpOBDELIXExcelItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.CSharpOBDELIXExcelItemsPath(vsVersion, true));
			}
			// Chrome path set, guarded by the same ChromeItemsTemplatesPath check as creation.
			if (VSADXPaths.ChromeItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLNewOBDELIXXlForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXExcelItemsPath(vsVersion, false), Consts.obdelixXLNewOBDELIXXlForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.ChromeOBDELIXExcelItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.ChromeOBDELIXExcelItemsPath(vsVersion, true));
			}
			if (VSADXPaths.VBItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBADXExcelItemsPath(vsVersion, true), Consts.obdelixXLNewOBDELIXXlForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBADXExcelItemsPath(vsVersion, true), Consts.obdelixXLItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBADXExcelItemsPath(vsVersion, false), Consts.obdelixXLNewOBDELIXXlForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.VBADXExcelItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.VBADXExcelItemsPath(vsVersion, true));
			}
		}

		/// <summary>
		/// Word counterpart of DeleteXLWizardsForOneVersion, using the Word paths and file names,
		/// with the same per-set file and folder order.
		/// </summary>
		internal static void DeleteWDWizardsForOneVersion(string vsVersion) {
			if (VSADXPaths.CSharpItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDNewOBDELIXWdForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXWordItemsPath(vsVersion, false), Consts.obdelixWDNewOBDELIXWdForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.CSharpOBDELIXWordItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.CSharpOBDELIXWordItemsPath(vsVersion, true));
			}
			if (VSADXPaths.ChromeItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDNewOBDELIXWdForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXWordItemsPath(vsVersion, false), Consts.obdelixWDNewOBDELIXWdForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.ChromeOBDELIXWordItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.ChromeOBDELIXWordItemsPath(vsVersion, true));
			}
			if (VSADXPaths.VBItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBADXWordItemsPath(vsVersion, true), Consts.obdelixWDNewOBDELIXWdForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBADXWordItemsPath(vsVersion, true), Consts.obdelixWDItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBADXWordItemsPath(vsVersion, false), Consts.obdelixWDNewOBDELIXWdForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.VBADXWordItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.VBADXWordItemsPath(vsVersion, true));
			}
		}

		/// <summary>
		/// PowerPoint counterpart of DeleteXLWizardsForOneVersion, using the PowerPoint paths and
		/// file names, with the same order.
		/// </summary>
		internal static void DeletePPWizardsForOneVersion(string vsVersion) {
			if (VSADXPaths.CSharpItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPNewOBDELIXPpForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpOBDELIXPowerPointItemsPath(vsVersion, false), Consts.obdelixPPNewOBDELIXPpForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.CSharpOBDELIXPowerPointItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.CSharpOBDELIXPowerPointItemsPath(vsVersion, true));
			}
			if (VSADXPaths.ChromeItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPNewOBDELIXPpForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.ChromeOBDELIXPowerPointItemsPath(vsVersion, false), Consts.obdelixPPNewOBDELIXPpForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.ChromeOBDELIXPowerPointItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.ChromeOBDELIXPowerPointItemsPath(vsVersion, true));
			}
			if (VSADXPaths.VBItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBADXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPNewOBDELIXPpForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBADXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBADXPowerPointItemsPath(vsVersion, false), Consts.obdelixPPNewOBDELIXPpForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.VBADXPowerPointItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.VBADXPowerPointItemsPath(vsVersion, true));
			}
		}

		/// <summary>
		/// Removes the Express Outlook files for the language named in the label. It is gated the
		/// same way as CreateOLWizardsForExpress, so it touches only the folders that worker could
		/// have filled.
		/// </summary>
		internal static void DeleteOLWizardsForExpress(string language, string vsVersion) {
			if ((language == "VCS2005EXPRESS" || language == "VCS2008EXPRESS" || language == "VCS2010EXPRESS") && VSADXPaths.CSharpExpressItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXOutlookItemsPath(vsVersion, true), Consts.obdelixOLNewFolderForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXOutlookItemsPath(vsVersion, true), Consts.obdelixOLItems_vsdir_FileName));
				// The per-form .vsdir is removed here because the Express create worker writes
				// one, which the full-edition Outlook pair does not.
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXOutlookItemsPath(vsVersion, false), Consts.obdelixOLNewFolderForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.CSharpExpressOBDELIXOutlookItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.CSharpExpressOBDELIXOutlookItemsPath(vsVersion, true));
			}
			// A VB label clears only the VB Express Outlook folders and leaves any C# Express
			// files in place.
			if ((language == "VB2005EXPRESS" || language == "VB2008EXPRESS" || language == "VB2010EXPRESS") && VSADXPaths.VBExpressItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXOutlookItemsPath(vsVersion, true), Consts.obdelixOLNewFolderForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXOutlookItemsPath(vsVersion, true), Consts.obdelixOLItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXOutlookItemsPath(vsVersion, false), Consts.obdelixOLNewFolderForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.VBExpressOBDELIXOutlookItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.VBExpressOBDELIXOutlookItemsPath(vsVersion, true));
			}
		}

		/// <summary>
		/// Removes the Express Excel files for the labelled language: three files, then the
		/// false-path folder, then the true-path folder.
		/// </summary>
		internal static void DeleteXLWizardsForExpress(string language, string vsVersion) {
			if ((language == "VCS2005EXPRESS" || language == "VCS2008EXPRESS" || language == "VCS2010EXPRESS") && VSADXPaths.CSharpExpressItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLNewOBDELIXXlForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXExcelItemsPath(vsVersion, false), Consts.obdelixXLNewOBDELIXXlForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.CSharpExpressOBDELIXExcelItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.CSharpExpressOBDELIXExcelItemsPath(vsVersion, true));
			}
			if ((language == "VB2005EXPRESS" || language == "VB2008EXPRESS" || language == "VB2010EXPRESS") && VSADXPaths.VBExpressItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLNewOBDELIXXlForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXExcelItemsPath(vsVersion, true), Consts.obdelixXLItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXExcelItemsPath(vsVersion, false), Consts.obdelixXLNewOBDELIXXlForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.VBExpressOBDELIXExcelItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.VBExpressOBDELIXExcelItemsPath(vsVersion, true));
			}
		}

		/// <summary>
		/// Removes the Express Word files for the labelled language, in the same order as the Excel
		/// Express removal.
		/// </summary>
		internal static void DeleteWDWizardsForExpress(string language, string vsVersion) {
			if ((language == "VCS2005EXPRESS" || language == "VCS2008EXPRESS" || language == "VCS2010EXPRESS") && VSADXPaths.CSharpExpressItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDNewOBDELIXWdForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXWordItemsPath(vsVersion, false), Consts.obdelixWDNewOBDELIXWdForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.CSharpExpressOBDELIXWordItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.CSharpExpressOBDELIXWordItemsPath(vsVersion, true));
			}
			if ((language == "VB2005EXPRESS" || language == "VB2008EXPRESS" || language == "VB2010EXPRESS") && VSADXPaths.VBExpressItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDNewOBDELIXWdForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXWordItemsPath(vsVersion, true), Consts.obdelixWDItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXWordItemsPath(vsVersion, false), Consts.obdelixWDNewOBDELIXWdForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.VBExpressOBDELIXWordItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.VBExpressOBDELIXWordItemsPath(vsVersion, true));
			}
		}

		/// <summary>
		/// Removes the Express PowerPoint files for the labelled language, in the same order as the
		/// other Express removals.
		/// </summary>
		internal static void DeletePPWizardsForExpress(string language, string vsVersion) {
			if ((language == "VCS2005EXPRESS" || language == "VCS2008EXPRESS" || language == "VCS2010EXPRESS") && VSADXPaths.CSharpExpressItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPNewOBDELIXPpForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.CSharpExpressOBDELIXPowerPointItemsPath(vsVersion, false), Consts.obdelixPPNewOBDELIXPpForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.CSharpExpressOBDELIXPowerPointItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.CSharpExpressOBDELIXPowerPointItemsPath(vsVersion, true));
			}
			if ((language == "VB2005EXPRESS" || language == "VB2008EXPRESS" || language == "VB2010EXPRESS") && VSADXPaths.VBExpressItemsTemplatesPath(vsVersion) != string.Empty) {
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPNewOBDELIXPpForm_vsz_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXPowerPointItemsPath(vsVersion, true), Consts.obdelixPPItems_vsdir_FileName));
				FileInstaller.DeleteFile(System.IO.Path.Combine(VSADXPaths.VBExpressOBDELIXPowerPointItemsPath(vsVersion, false), Consts.obdelixPPNewOBDELIXPpForm_vsdir_FileName));
				FileInstaller.DeleteDir(VSADXPaths.VBExpressOBDELIXPowerPointItemsPath(vsVersion, false));
				FileInstaller.DeleteDir(VSADXPaths.VBExpressOBDELIXPowerPointItemsPath(vsVersion, true));
			}
		}

		/// <summary>
		/// Fills placeholders in template text and writes the result to newName, returning newName
		/// once the file is written. When data is empty it returns "" and touches no file or
		/// folder. Pairs are applied in array order, so a substituted value that contains a later
		/// placeholder, such as "[%compileversion%]", is itself replaced by the later pair.
		/// </summary>
		internal static string RenderFile(string data, string newName, string[] template, string[] value) {
			System.IO.FileStream output = null;
			System.IO.StreamWriter Writer = null;
			if (data != string.Empty) {
				// The loop runs value.Length times. Each Replace has its own try, so a pair that
				// throws is skipped and the remaining pairs still apply. A null or empty template
				// entry throws, and so does a template array shorter than value.
				for (int i = 0; i < value.Length; i++) {
					try {
						data = data.Replace(template[i], value[i]);
					} catch (Exception) {
					}
				}
				// Creates the target folder and any missing parents, so callers can render into a
				// folder that does not yet exist.
				if (!(System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(newName)))) {
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(newName));
				}
				// FileMode.Create truncates an existing file, so running the install again
				// overwrites earlier output instead of appending to it.
				output = new System.IO.FileStream(newName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
				if (output != null) {
					Writer = new System.IO.StreamWriter(output);
					if (Writer != null) {
						// Every ';' in the rendered text becomes a line break: "a;b" is written as
						// the two lines "a" and "b", each followed by a newline. A semicolon
						// inside a substituted value is split in the same way.
						string[] lines = data.Split(new char[1]{';'});
						for (int i = 0; i < lines.Length; i++) {
							Writer.WriteLine(lines[i]);
						}
						// Closing the writer flushes its buffered text to the file; without this,
						// the file could be left empty or cut short.
						Writer.Close();
					}
					output.Close();
					// newName is returned only after both closes have run; the callers in this
					// class do not use the returned value.
					return newName;
				}
			}
			return "";
		}
	}
}
