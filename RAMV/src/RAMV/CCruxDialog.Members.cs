using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32;
using RAMV.Archive;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.UTIL;

namespace RAMV
{
	// The main window's members that its files call and no copy holds: the language, the screen and filter
	// settings kept between sessions, the links bar, the reporters, the unattended state of the selected account,
	// and the handlers of the File, Operations and Unattended items that had none.
	public partial class CCruxDialog
	{
		// The installation's INI file (RPS.sys, [Installation] LangId): the language folder of the help file.
		private CIni m_oIni = new CIni("RPS.sys");
		private RPSReport.clsReporter m_oReporter;
		private RPSReport.clsReporter m_oReporterNet;
		// Set by the locate's Open to skip the account assistant; cleared by the toolbar and a double click.
		private bool OpenExpertPanelView;
		private Languages m_eLanguage = Languages.English;
		private string m_sLinkUnderMouse;
		private List<int> m_oAssistantPanelTypes;
		private List<int> m_oRAPProductIDs;

		/// <summary>
		/// The panel types the account assistant opens: the types the database lists.
		/// </summary>
		private List<int> list
		{
			get
			{
				if (m_oAssistantPanelTypes == null)
					LoadPanelTypeLists();
				return m_oAssistantPanelTypes;
			}
		}

		/// <summary>
		/// The product IDs of the panel types the remote-access profile is built for: those that reach the cloud.
		/// </summary>
		private List<int> ProductID
		{
			get
			{
				if (m_oRAPProductIDs == null)
					LoadPanelTypeLists();
				return m_oRAPProductIDs;
			}
		}

		private void LoadPanelTypeLists()
		{
			m_oAssistantPanelTypes = new List<int>();
			m_oRAPProductIDs = new List<int>();
			foreach (DataRow oRow in CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType).Rows)
			{
				m_oAssistantPanelTypes.Add(Convert.ToInt32(oRow["PanelTypeID"]));
				int iProductID;
				if (Convert.ToBoolean(oRow["IsCloudSupported"]) && int.TryParse(oRow["ProductID"].ToString(), out iProductID))
					m_oRAPProductIDs.Add(iProductID);
			}
		}

		/// <summary>
		/// Switches the texts to the language (the resource manager's) and renews the menus; the language's item is
		/// then the one that cannot be picked. A window not set up yet (the sign-in dialog's own) only sets the language.
		/// </summary>
		public void SetLanguageParameters(Languages eLanguage)
		{
			m_eLanguage = eLanguage;
			CResourceManger.LanguageSupport(eLanguage);
			if (m_oResourceManger == null)
				return;
			InitalizeMenuBar();
			DisableLangMenuItem();
		}

		/// <summary>
		/// Every language item can be picked but the one of the language in use.
		/// </summary>
		private void DisableLangMenuItem()
		{
			Dictionary<MenuItem, Languages> oItems = new Dictionary<MenuItem, Languages>
			{
				{ oMIEnglish, Languages.English }, { oMISpanish, Languages.Spanish }, { oMISwedish, Languages.Swedish },
				{ oMIFrench, Languages.French }, { oMIGerman, Languages.German }, { oMIItalian, Languages.Italian },
				{ oMIGreek, Languages.Greek }, { oMIRussian, Languages.Russian }, { oMIPolish, Languages.Polish },
				{ oMIPortuguese, Languages.Portuguese }, { oMICzech, Languages.Czech }, { oMIDanish, Languages.Danish },
				{ oMIHungarian, Languages.Hungarian }, { oMIDutch, Languages.Dutch }, { oMITurkish, Languages.Turkish },
				{ oMINorwegian, Languages.Norwegian }
			};
			foreach (KeyValuePair<MenuItem, Languages> oItem in oItems)
				oItem.Key.Enabled = oItem.Value != m_eLanguage;
		}

		/// <summary>
		/// Keeps the window's bounds and state (read back by InitializeSettings) and the list's column widths.
		/// </summary>
		private void SaveScreenSettings(Lists eList)
		{
			if (WindowState == FormWindowState.Normal)
				CGlobalSettings.WriteUserConfigRegKey(KeyType.KeyRAMV, ValueType.ValueBounds, Left + "," + Top + "," + Width + "," + Height);
			CGlobalSettings.WriteUserConfigRegKey(KeyType.KeyRAMV, ValueType.ValueWindowState, WindowState.ToString());
			if (eList == Lists.NoList || dgList.TableStyles.Count == 0)
				return;
			List<string> oWidths = new List<string>();
			foreach (DataGridColumnStyle oColumn in dgList.TableStyles[0].GridColumnStyles)
				oWidths.Add(oColumn.Width.ToString());
			CGlobalSettings.WriteUserConfigRegKey(KeyType.KeyRAMV + "\\" + eList, ValueType.ValueColumnWidths, string.Join(",", oWidths.ToArray()));
		}

		/// <summary>
		/// Gives the list's columns the widths SaveScreenSettings kept, when the list still has as many columns.
		/// </summary>
		private void LoadScreenSettings(Lists eList)
		{
			if (dgList.TableStyles.Count == 0)
				return;
			string[] asWidths = CGlobalSettings.ReadUserConfigRegKey(KeyType.KeyRAMV + "\\" + eList, ValueType.ValueColumnWidths, string.Empty).Split(',');
			GridColumnStylesCollection oColumns = dgList.TableStyles[0].GridColumnStyles;
			if (asWidths.Length != oColumns.Count)
				return;
			for (int i = 0; i < asWidths.Length; i++)
			{
				int iWidth;
				if (int.TryParse(asWidths[i], out iWidth))
					oColumns[i].Width = iWidth;
			}
		}

		/// <summary>The file the panel, history and activity filters are kept in between sessions.</summary>
		private static string FilterDataFile
		{
			get { return Path.Combine(CGlobalSettings.GetFolderValue(FolderType.ApplicationData), "FilterData.dat"); }
		}

		private void SerializeFilterData()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilterDataFile));
			using (FileStream oStream = File.Create(FilterDataFile))
				new BinaryFormatter().Serialize(oStream, new object[] { m_oFilterDataPanel, m_oFilterDataHistory, m_oFilterDataActivity });
		}

		private void DeSerializeFilterData()
		{
			if (!File.Exists(FilterDataFile))
				return;
			try
			{
				object[] aoFilters;
				using (FileStream oStream = File.OpenRead(FilterDataFile))
					aoFilters = (object[])new BinaryFormatter().Deserialize(oStream);
				m_oFilterDataPanel = (CFilterDataPanel)aoFilters[0];
				m_oFilterDataHistory = (CFilterData)aoFilters[1];
				m_oFilterDataActivity = (CFilterData)aoFilters[2];
			}
			catch (Exception oException)
			{
				CErrorLog.GetInstance().ShowMessage(oException);
			}
		}

		/// <summary>
		/// Fills the links bar with the signed-in operator's links (Make Link), one button each.
		/// </summary>
		private void RefreshLinks()
		{
			tbLists.Buttons.Clear();
			if (m_bLoginStatus && m_oLoggedOperator != null)
			{
				DataTable oLinks = CDatabaseManager.GetInstance().GetDataTable(TableType.Links, ConditionType.Key, m_oLoggedOperator.GUID);
				if (oLinks != null)
				{
					foreach (DataRow oRow in oLinks.Rows)
					{
						ToolBarButton oButton = new ToolBarButton(oRow["Caption"].ToString());
						oButton.Tag = oRow["Caption"].ToString();
						tbLists.Buttons.Add(oButton);
					}
				}
			}
			HandleLinksBar();
		}

		/// <summary>
		/// Empties the links bar while no operator is signed in; shows its scroll bar when the links do not fit.
		/// </summary>
		private void HandleLinksBar()
		{
			if (!m_bLoginStatus)
				tbLists.Buttons.Clear();
			int iWidth = 0;
			foreach (ToolBarButton oButton in tbLists.Buttons)
				iWidth += oButton.Rectangle.Width;
			sbLinks.Visible = iWidth > tbLists.Width;
		}

		/// <summary>
		/// A link opens its account: the panel list is shown with the account selected, then opened.
		/// </summary>
		private void tbLists_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if (m_eLists != Lists.PanelAccountList)
				RefreshList(Lists.PanelAccountList);
			DataView oView = dgList.DataSource as DataView;
			if (oView == null)
				return;
			foreach (DataRowView oRow in oView)
			{
				string sKey = oRow[oCurrentList.KeyName].ToString();
				if (((CAccountData)oCurrentList.Select(sKey)).Name == (string)e.Button.Tag)
				{
					SelectedKey = sKey;
					PerformDefaultOperation();
					return;
				}
			}
		}

		private void tbLists_MouseDown(object sender, MouseEventArgs e)
		{
			m_sLinkUnderMouse = null;
			foreach (ToolBarButton oButton in tbLists.Buttons)
			{
				if (oButton.Rectangle.Contains(e.Location))
					m_sLinkUnderMouse = (string)oButton.Tag;
			}
		}

		/// <summary>
		/// Remove Link (the links bar's menu): deletes the operator's link under the mouse.
		/// </summary>
		private void m_oMenuItemRemoveLink_Click(object sender, EventArgs e)
		{
			if (m_sLinkUnderMouse == null || m_oLoggedOperator == null)
				return;
			try
			{
				CDatabaseManager.GetInstance().DeleteRecord(DataType.Links, new ArrayList { m_sLinkUnderMouse, m_oLoggedOperator.GUID });
				RefreshLinks();
			}
			catch (Exception oException)
			{
				CErrorLog.GetInstance().ShowMessage(oException);
			}
		}

		/// <summary>The reporter of the panel engine's accounts (PanelSource 0), for the account given.</summary>
		private void InitiaiseReporter(string sPanelGUID)
		{
			m_oReporter = new RPSReport.clsReporter();
			m_oReporter.PanelGUID = sPanelGUID;
		}

		/// <summary>The reporter of the .NET panel engine's accounts (PanelSource 2) and of the lists.</summary>
		private void InitiaiseReporter_NET()
		{
			m_oReporterNet = new RPSReport.clsReporter();
		}

		/// <summary>
		/// The grid's rows as the list report prints them (the list fills the array from the rows shown).
		/// </summary>
		private SFlexArray FillvsFlexArray()
		{
			DataView oView = (DataView)dgList.DataSource;
			int nCols = dgList.TableStyles.Count == 0 ? oView.Table.Columns.Count : dgList.TableStyles[0].GridColumnStyles.Count;
			return oCurrentList.FillFlexObject(new SFlexArray(oView.Count + 1, nCols), oView.Count, nCols, BindingContext[dgList.DataSource, dgList.DataMember]);
		}

		/// <summary>
		/// The selected account's unattended state (UnAttendedMode, kept as the account's eUnattendedStatus).
		/// </summary>
		private int UnAttendedStatus()
		{
			return ((CAccountData)oCurrentList.Select(SelectedKey)).UnattendedStatus;
		}

		private void SetControlsEnabled(bool bEnabled)
		{
			foreach (MenuItem oMenu in mnuMain.MenuItems)
				oMenu.Enabled = bEnabled;
			tbMain.Enabled = bEnabled;
			tbQuickTraverse.Enabled = bEnabled;
			cmbLists.Enabled = bEnabled;
			dgList.Enabled = bEnabled;
		}

		/// <summary>The menus, toolbars and list take input again (an export or import has ended).</summary>
		private void EnabletheControls()
		{
			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker)EnabletheControls);
				return;
			}
			SetControlsEnabled(true);
		}

		/// <summary>The menus, toolbars and list take no input while an export or import runs.</summary>
		private void DisabletheControls()
		{
			SetControlsEnabled(false);
		}

		/// <summary>A click in the list: the status bar shows the selection.</summary>
		private void dglist_Clicked(object sender, EventArgs e)
		{
			UpdateStatusBar();
		}

		/// <summary>The splash window during the cloud sign-in: shown, or taken down.</summary>
		private void SplashScreenProcess(bool bShow, bool bUpdate)
		{
			if (bShow)
			{
				DisplaySplashScreen(CDefinitions.cSPLASH_APPSTART);
				if (bUpdate)
					m_oSplash.UpdateOperation(CDefinitions.cSPLASH_CHECK_SVCAVAILABILITY);
			}
			else if (m_oSplash != null)
			{
				DestroySplashScreen();
			}
		}

		/// <summary>
		/// The cloud service's address (the WebServices row of the cloud, ID 2), which the cloud sign-in needs.
		/// </summary>
		private bool ServiceURL100(DataTable oWebServices, out string sURL)
		{
			sURL = string.Empty;
			if (oWebServices != null)
			{
				foreach (DataRow oRow in oWebServices.Select("ID = 2"))
					sURL = oRow["URL"].ToString();
			}
			return !string.IsNullOrEmpty(sURL);
		}

		private static bool s_CheckInternetConnection()
		{
			return RalsaRa.NetworkTest.CheckInternetavailability();
		}

		#region Menu items without a handler in the class's files

		private void ImportCompleted(RefreshListEventArgs e)
		{
			EnabletheControls();
			if (InvokeRequired)
				BeginInvoke((MethodInvoker)delegate { RefreshList(); });
			else
				RefreshList();
		}

		/// <summary>
		/// File > Import: the accounts of XML (CImportXML) or DSF (CImportDSF) files.
		/// </summary>
		private void oMIImport_Click(object sender, EventArgs e)
		{
			OpenFileDialog oOpenFileDialog = new OpenFileDialog();
			oOpenFileDialog.Filter = MessageStrings.XML_FILTER + "|DSF files (*.dsf)|*.dsf";
			oOpenFileDialog.Multiselect = true;
			if (oOpenFileDialog.ShowDialog() != DialogResult.OK || oOpenFileDialog.FileNames.Length == 0)
				return;
			List<string> oFiles = new List<string>(oOpenFileDialog.FileNames);
			CImport oImport = oFiles[0].ToUpper().EndsWith(MessageStrings.XML_EXT) ? (CImport)new CImportXML() : new CImportDSF();
			oImport.LoggedUser = m_oLoggedOperator.UserName;
			oImport.Oncomplete += ImportCompleted;
			DisabletheControls();
			string sGUID = string.Empty;
			oImport.ImportData(ref sGUID, oFiles, 0);
		}

		/// <summary>
		/// File > Backup: the database (every account, with the operators, history, activity and time windows) to
		/// an XML file.
		/// </summary>
		private void oMIBackup_Click(object sender, EventArgs e)
		{
			SaveFileDialog oSaveFileDialog = new SaveFileDialog();
			oSaveFileDialog.Filter = MessageStrings.XML_FILTER;
			if (oSaveFileDialog.ShowDialog() != DialogResult.OK || oSaveFileDialog.FileName == string.Empty)
				return;
			string sFile = oSaveFileDialog.FileName;
			if (!sFile.ToUpper().EndsWith(MessageStrings.XML_EXT))
				sFile += MessageStrings.XML_LOWEREXT;
			CExportXML oBackup = new CExportXML();
			oBackup.BackUp = true;
			oBackup.ExportAll = true;
			oBackup.LoggedUser = m_oLoggedOperator.UserName;
			oBackup.Oncomplete += new EnableControls(oExport_Oncomplete);
			DisabletheControls();
			oBackup.ExportData(sFile);
		}

		/// <summary>
		/// File > Restore: a backup file back into the database (CImportXML asks before it replaces anything).
		/// </summary>
		private void oMIRestore_Click(object sender, EventArgs e)
		{
			OpenFileDialog oOpenFileDialog = new OpenFileDialog();
			oOpenFileDialog.Filter = MessageStrings.XML_FILTER;
			if (oOpenFileDialog.ShowDialog() != DialogResult.OK || oOpenFileDialog.FileName == string.Empty)
				return;
			CImportXML oRestore = new CImportXML();
			oRestore.Restore = true;
			oRestore.LoggedUser = m_oLoggedOperator.UserName;
			oRestore.Oncomplete += ImportCompleted;
			DisabletheControls();
			string sGUID = string.Empty;
			oRestore.ImportData(ref sGUID, new List<string> { oOpenFileDialog.FileName }, 0);
		}

		/// <summary>History Export > All: every history event to an XML file.</summary>
		private void oMIHistoryExportAll_Click(object sender, EventArgs e)
		{
			ExportHistory(string.Empty);
		}

		/// <summary>History Export > View: the events the history list's filter shows.</summary>
		private void oMIHistoryExportView_Click(object sender, EventArgs e)
		{
			ExportHistory(oCurrentList != null ? oCurrentList.FilterString : string.Empty);
		}

		private void ExportHistory(string sFilter)
		{
			SaveFileDialog oSaveFileDialog = new SaveFileDialog();
			oSaveFileDialog.Filter = MessageStrings.XML_FILTER;
			if (oSaveFileDialog.ShowDialog() != DialogResult.OK || oSaveFileDialog.FileName == string.Empty)
				return;
			string sFile = oSaveFileDialog.FileName;
			if (!sFile.ToUpper().EndsWith(MessageStrings.XML_EXT))
				sFile += MessageStrings.XML_LOWEREXT;
			CHistoryExportXML oExport = new CHistoryExportXML();
			oExport.FilterString = sFilter;
			oExport.LoggedUser = m_oLoggedOperator.UserName;
			oExport.Oncomplete += new EnableControls(oExport_Oncomplete);
			DisabletheControls();
			oExport.ExportData(sFile);
		}

		/// <summary>Operations > Enable Unattended: the selected account's unattended mode switched on.</summary>
		private void oMIEnableUnAttended_Click(object sender, EventArgs e)
		{
			SetUnattendedStatus(eUnattendedStatus.usEnabled);
		}

		/// <summary>Operations > Disable Unattended: the selected account's unattended mode switched off.</summary>
		private void oMIDisableUnattended_Click(object sender, EventArgs e)
		{
			SetUnattendedStatus(eUnattendedStatus.usDisabled);
		}

		private void SetUnattendedStatus(eUnattendedStatus eStatus)
		{
			try
			{
				CAccountData oAccount = (CAccountData)oCurrentList.Select(SelectedKey);
				oAccount.UnattendedStatus = (int)eStatus;
				oCurrentList.Update(oAccount);
				RefreshList();
			}
			catch (Exception oException)
			{
				CErrorLog.GetInstance().ShowMessage(oException);
			}
		}

		/// <summary>Unattended > Start: starts the program's service (CApplicationSettings.RPSServiceName).</summary>
		private void oMIStart_Click(object sender, EventArgs e)
		{
			try
			{
				ServiceController oService = new ServiceController(CApplicationSettings.RPSServiceName);
				if (oService.Status == ServiceControllerStatus.Stopped)
					oService.Start();
			}
			catch (Exception oException)
			{
				CErrorLog.GetInstance().ShowMessage(oException);
			}
		}

		/// <summary>Unattended > Stop: stops the program's service.</summary>
		private void oMIStop_Click(object sender, EventArgs e)
		{
			try
			{
				ServiceController oService = new ServiceController(CApplicationSettings.RPSServiceName);
				if (oService.Status == ServiceControllerStatus.Running)
					oService.Stop();
			}
			catch (Exception oException)
			{
				CErrorLog.GetInstance().ShowMessage(oException);
			}
		}

		/// <summary>
		/// Unattended > Start Up: the program's service starts with the system (its start type, kept where the service
		/// manager keeps it, becomes SERVICE_AUTO_START).
		/// </summary>
		private void oMIStartUp_Click(object sender, EventArgs e)
		{
			try
			{
				using (RegistryKey oKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + CApplicationSettings.RPSServiceName, true))
				{
					if (oKey == null)
						throw new InvalidOperationException(CApplicationSettings.RPSServiceName);
					oKey.SetValue("Start", (int)ServiceType.SERVICE_AUTO_START, RegistryValueKind.DWord);
				}
			}
			catch (Exception oException)
			{
				CErrorLog.GetInstance().ShowMessage(oException);
			}
		}

		#endregion
	}
}
