/*
 * Keeps the main window's list grid, menus, toolbars and status bar in step with who is logged in
 * and what that operator may do, and drives startup and login. RefreshList(Lists) records the
 * chosen list and its filter state, then RefreshList() binds the matching list singleton to dgList
 * and calls UpdateListOperationSecurity, UpdateStatusBar and RefreshQuickAccessBar in turn.
 * UpdateMenuSecurity rebuilds menu enablement and the cmbLists entries from m_bLoginStatus and
 * CSecuritySettings, and RefreshQuickAccessBar later selects among those same entries. Shared
 * fields carry state between the methods: m_eLists names the active list, oCurrentList holds its
 * data object, and m_bReportsAllowed is set by UpdateMenuSecurity and read by
 * UpdateListOperationSecurity. DisplayDialog and LoadCIAMLogin both go through PerformLogin, which
 * chooses between CIAM and local login.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.ServiceProcess;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using RamVTypeLib;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;


namespace RAMV
{
	public partial class CCruxDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Mirrors m_eLists onto the quick-access toolbar and the list selector. Each button's Tag
		/// holds a Lists value, so only buttons whose Tag equals m_eLists end up pushed.
		/// </summary>
		private void RefreshQuickAccessBar()
		{
			var oQuickBar = tbQuickTraverse;

			// The whole bar is disabled when logged out, whatever state its individual buttons
			// have.
			oQuickBar.Enabled = m_bLoginStatus;

			foreach (ToolBarButton _item in oQuickBar.Buttons)
			{
				if ((Lists)_item.Tag == m_eLists)
				{
					_item.Pushed = true;
				}
				else
				{
					_item.Pushed = false;
				}
				// This branch only ever disables buttons; when someone is logged in, each button
				// keeps whatever Enabled state it already had.
				if (!m_bLoginStatus)
				{
					_item.Enabled = m_bLoginStatus;
				}
			}
			// cmbLists is emptied on logout and filled only with permitted lists, so the selection
			// step is skipped when nothing is there.
			if (cmbLists.Items.Count > 0)
			{
				// Items are matched by the same localized strings that UpdateMenuSecurity adds, so
				// both places must use identical resource ids. Lists.NoList and any unlisted value
				// leave the selection untouched.
				switch (m_eLists)
				{
					case Lists.PanelAccountList:
						cmbLists.SelectedItem = m_oResourceManger.GetResourceString(StringId.eSTRID_PanelsMenu, StringId.eSTRID_PanelsMenu);
						break;
					case Lists.HistoryList:
						cmbLists.SelectedItem = m_oResourceManger.GetResourceString(StringId.eSTRID_HistoryMenu, StringId.eSTRID_HistoryMenu);
						break;
					case Lists.OperatorList:
						cmbLists.SelectedItem = m_oResourceManger.GetResourceString(StringId.eSTRID_OperatorsMenu, StringId.eSTRID_OperatorsMenu);
						break;
					case Lists.TemplateAccountList:
						cmbLists.SelectedItem = m_oResourceManger.GetResourceString(StringId.eSTRID_TemplatesMenu, StringId.eSTRID_TemplatesMenu);
						break;
					case Lists.ActivityList:
						cmbLists.SelectedItem = m_oResourceManger.GetResourceString(StringId.eSTRID_ActivityMenu, StringId.eSTRID_ActivityMenu);
						break;
					case Lists.TimeWindowList:
						cmbLists.SelectedItem = m_oResourceManger.GetResourceString(StringId.eSTRID_TimeWindowsMenu, StringId.eSTRID_TimeWindowsMenu);
						break;
				}
			}
		}

		/// <summary>
		/// Recomputes menu enablement from scratch. Every top-level menu is enabled and every
		/// direct child disabled, then the logged-out or logged-in branch switches items back on by
		/// name and rebuilds cmbLists.
		/// </summary>
		private void UpdateMenuSecurity()
		{
			//Disables all menu items under File,Edit etc 
			foreach (MenuItem mItem in mnuMain.MenuItems)
			{
				mItem.Enabled = true;
				// Only one level of submenus is reset here; deeper items keep their state unless
				// they are set by name below.
				foreach (MenuItem oItem in mItem.MenuItems)
				{
					oItem.Enabled = false;
				}
			}

			//If no one is logged in currently
			if (m_bLoginStatus == false)
			{
				// The logged-out branch sets each item explicitly, including nested items that the
				// reset loop above does not reach.
				oMIMyProfile.Visible = false;
				oMIBackup.Enabled = false;
				oMIRestore.Enabled = false;
				oMIImport.Enabled = false;
				oMIExport.Enabled = false;
				oMIHistoryExportAll.Enabled = false;
				oMIHistoryExportView.Enabled = false;
				oMISystemNote.Enabled = false;
				oMIPrint.Enabled = false;

				//Enable logoff and exit
				oMILoginLogout.Enabled = true;
				oMIExit.Enabled = true;
				oMIPanels.Enabled = false;
				oMIHistory.Enabled = false;
				oMIOperators.Enabled = false;
				oMITemplates.Enabled = false;
				oMIActivities.Enabled = false;
				oMIWindows.Enabled = false;
				oMIRefresh.Enabled = false;
				oMISystemNoteReport.Enabled = false;
				oMIAccountNoteReport.Enabled = false;
				oMIPanelReport.Enabled = false;
				oMILogo.Enabled = false;
				oMICustomText.Enabled = false;
				oMINew.Enabled = false;
				oMIView.Enabled = false;
				oMIDelete.Enabled = false;
				oMILocate.Enabled = false;
				oMIOpen.Enabled = false;
				oMIOpenAccountAssistant.Enabled = false;
				oMISaveTemplate.Enabled = false;
				oMIFilter.Enabled = false;
				oMIEnterpriseSoln.Enabled = false;
				oMIDeleteView.Enabled = false;
				oMIMakeLink.Enabled = false;
				oMIBuildRSCCertificate.Enabled = false;
				oMICloud.Enabled = false;
				oMIEnableUnAttended.Enabled = false;
				oMIDisableUnattended.Enabled = false;
				oMIManageIxdalinSecurityManager.Enabled = false;
				oMIStart.Enabled = false;
				oMIStop.Enabled = false;
				oMIStartUp.Enabled = false;
				oMIStartUOM.Enabled = false;
				oMIStopUOM.Enabled = false;
				// Help and About stay available without a login.
				oMIRemoteProgrammerHelp.Enabled = true;
				oMIAboutRemoteProgrammer.Enabled = true;
				oMIChangePassword.Enabled = false;
				oMISystemConfig.Enabled = false;
				oMIOpenConfigAssistant.Enabled = false;

				//cIAMStatus, PBI 468891
				if (RPSManager.GetInstance().CIAMEnabled == false)
				{
					// With CIAM disabled the item offers a local login. With CIAM enabled it keeps
					// the logout text even though no local operator is logged in.
					oMILoginLogout.Text = m_oResourceManger.GetResourceString(StringId.eSTRID_LogIn, StringId.eSTRID_LogIn);
				}
				else
				{
					oMILoginLogout.Text = ConstantStringValues.strLOGOUT;
				}

				// clear all the lists
				cmbLists.Items.Clear();
				// An empty combo box also makes RefreshQuickAccessBar skip its selection step.
				cmbLists.Refresh();
				DisableLangMenuItem();
				chkEnableCloud.Enabled = false;
				lblISstatus.Enabled = false;
				link_label_manage_onine.Enabled = false;
				link_display_errors.Enabled = false;
			}
			else // Someone is logged in 
			{
				//Removing all the items from the list
				cmbLists.Items.Clear();
				// My Profile is both shown and enabled only when RPSManager reports
				// CIAMSwitchtoUserHub.
				oMIMyProfile.Visible = RPSManager.GetInstance().CIAMSwitchtoUserHub;
				oMIMyProfile.Enabled = RPSManager.GetInstance().CIAMSwitchtoUserHub;

				//Logged in . Hence disable login menu item
				oMILoginLogout.Enabled = true;
				// The text is built from the localized log-out label, strCOLON and the logged-in
				// operator's UserName, so m_oLoggedOperator must be set before this runs.
				oMILoginLogout.Text = m_oResourceManger.GetResourceString(StringId.eSTRID_LogOut, StringId.eSTRID_LogOut) + ConstantStringValues.strCOLON + m_oLoggedOperator.UserName;
				oMIExit.Enabled = true;
				oMIRemoteProgrammerHelp.Enabled = true;
				oMIAboutRemoteProgrammer.Enabled = true;
				oMIChangePassword.Enabled = true;
				oMIAdvancedSetting.Enabled = true;
				oMIStart.Enabled = true; //Start button
				oMIStop.Enabled = true;
				oMIStartUp.Enabled = true;
				oMIStartUOM.Enabled = true;
				oMIStopUOM.Enabled = true;

				// Every permission below comes from the CSecuritySettings singleton; the bare
				// braces only group the permission-driven statements.
				CSecuritySettings oSecuritySettings = CSecuritySettings.GetInstance();
				{
					oMIBackup.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.Backup_Restore);
					oMIRestore.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.Backup_Restore);
					oSecuritySettings.OperationAllowed(SecuredOperations.Import_Export);
					oMIImport.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.Import_Export);
					oMIExport.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.Import_Export);
					// History export stays open to every operator here; which records can be
					// exported is decided later by the export filter.
					oMIHistoryExport.Enabled = true; // allowed to all, then export filter applies
					oMISystemNote.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.Create_Update_System_Notes);
					oMIPrint.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.Print);
					oMIReports.Enabled = true; // allowed for all the users but filters applies internally
					// Each list follows the same pattern: the menu item takes its permission, the
					// matching button copies it, and the localized list name joins cmbLists only
					// when allowed. The combo therefore holds at most six entries, always in the
					// order Panels, History, Operators, Templates, Activity, Time windows.
					oMIPanels.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.Panel_List);
					btnPanel.Enabled = oMIPanels.Enabled;
					if (oMIPanels.Enabled)
					{
						cmbLists.Items.Add(m_oResourceManger.GetResourceString(StringId.eSTRID_PanelsMenu, StringId.eSTRID_PanelsMenu)); //Panels
					}
					oMIHistory.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.History_List);
					btnHistory.Enabled = oMIHistory.Enabled;
					if (oMIHistory.Enabled)
					{
						cmbLists.Items.Add(m_oResourceManger.GetResourceString(StringId.eSTRID_HistoryMenu, StringId.eSTRID_HistoryMenu)); //History
					}
					oMIOperators.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.Operator_List);
					btnOperator.Enabled = oMIOperators.Enabled;
					if (oMIOperators.Enabled)
					{
						cmbLists.Items.Add(m_oResourceManger.GetResourceString(StringId.eSTRID_OperatorsMenu, StringId.eSTRID_OperatorsMenu)); //Operator
					}
					oMITemplates.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.Template_List);
					btnTemplate.Enabled = oMITemplates.Enabled;
					if (oMITemplates.Enabled)
					{
						cmbLists.Items.Add(m_oResourceManger.GetResourceString(StringId.eSTRID_TemplatesMenu, StringId.eSTRID_TemplatesMenu)); //Template
					}
					oMIActivities.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.Activity_List);
					btnActivity.Enabled = oMIActivities.Enabled;
					if (oMIActivities.Enabled)
					{
						cmbLists.Items.Add(m_oResourceManger.GetResourceString(StringId.eSTRID_ActivityMenu, StringId.eSTRID_ActivityMenu));//Activity
					}
					oMIWindows.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.Time_Window_List);
					btnTimeWindow.Enabled = oMIWindows.Enabled;
					if (oMIWindows.Enabled)
					{
						cmbLists.Items.Add(m_oResourceManger.GetResourceString(StringId.eSTRID_TimeWindowsMenu, StringId.eSTRID_TimeWindowsMenu));//Time windows
					}
					oMIRefresh.Enabled = true; //Refresh Button
					// Cached because UpdateListOperationSecurity ANDs it with per-list flags for
					// the account and panel note reports.
					m_bReportsAllowed = oSecuritySettings.OperationAllowed(SecuredOperations.Reports);
					oMISystemNoteReport.Enabled = m_bReportsAllowed;
					oMIAccountNoteReport.Enabled = m_bReportsAllowed;
					oMIPanelReport.Enabled = m_bReportsAllowed;
					oMILogo.Enabled = m_bReportsAllowed;
					// [set check to the menu option - change logo if defalut logo (non customized one applied)]
					if (CUOMSettings.ReadRegistry(ConstantStringValues.FULL_REGISTRY_PATH, ConstantStringValues.REGISTRY_LOGO) == (CGlobalSettings.GetFolderValue(FolderType.CommonAppDataDirectory) + "Images\\Logo.JPG"))
					{
						oMIChangeLogo.Checked = false;
						oMIUseIxdalinLogo.Checked = true;
					}
					else
					{
						oMIChangeLogo.Checked = true;
						oMIUseIxdalinLogo.Checked = false;
					}

					oMICustomText.Enabled = m_bReportsAllowed;
					oMISystemConfig.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.Global_Settings);
					// The configuration assistant needs both the CPE_CONFIG application type and
					// the Global_Settings permission.
					if (iAppType == (int) eApplicationType.CPE_CONFIG)
					{
						oMIOpenConfigAssistant.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.Global_Settings);
					}
					else
					{
						oMIOpenConfigAssistant.Enabled = false;
					}

					DisableLangMenuItem();
					chkEnableCloud.Enabled = true;
					lblISstatus.Enabled = true;
					link_label_manage_onine.Enabled = true;
					link_display_errors.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Switches to eList and reloads it. For the panel, activity and history lists, a missing
		/// filter object raises that list's show-filter flag and marks the filter off; an existing
		/// one takes its status from IsFileterON, which GetFilterString later turns into status-bar
		/// text.
		/// </summary>
		private void RefreshList(Lists eList)
		{
			if (eList != Lists.NoList)
			{
				// The order matters: saving after the assignment would store the old list's column
				// layout under the new list's key.
				SaveScreenSettings(m_eLists); //save the current screen settings
				m_eLists = eList; // now assign the new list
			}
			else
			{
				// NoList falls back to the panel list without saving any screen settings first.
				m_eLists = Lists.PanelAccountList;
				eList = Lists.PanelAccountList;
			}

			// Check for Activity List filter object
			if (eList == Lists.ActivityList)
			{
				if (m_oFilterDataActivity == null)
				{
					m_bShowFilterForActivity = true;
					m_iActivityFilterStatus = FilterStatus.FilterOff;
				}
				else
				{
					if (m_oFilterDataActivity.IsFileterON == true)
					{
						m_iActivityFilterStatus = FilterStatus.FilterOn;
					}
					else
					{
						m_iActivityFilterStatus = FilterStatus.FilterOff;
					}
				}
			}

			// Check for History List filter object
			if (eList == Lists.HistoryList)
			{
				if (m_oFilterDataHistory == null)
				{
					m_bShowFilterForHistory = true;
					m_iHistoryFilterStatus = FilterStatus.FilterOff;
				}
				else
				{
					if (m_oFilterDataHistory.IsFileterON == true)
					{
						m_iHistoryFilterStatus = FilterStatus.FilterOn;
					}
					else
					{
						m_iHistoryFilterStatus = FilterStatus.FilterOff;
					}
				}
			}

			// Check for Panel List filter object
			if (eList == Lists.PanelAccountList)
			{
				if (m_oFilterDataPanel == null)
				{
					m_bShowFilterForPanel = true;
					m_iPanelFilterStatus = FilterStatus.FilterOff;
				}
				else
				{
					if (m_oFilterDataPanel.IsFileterON == true)
					{
						m_iPanelFilterStatus = FilterStatus.FilterOn;
					}
					else
					{
						m_iPanelFilterStatus = FilterStatus.FilterOff;
					}
				}
			}
			//Filter value set for respective list
			RefreshList();
		}

		/// <summary>
		/// Rebinds dgList to the list named by m_eLists. Cloud status polling stops first, and
		/// polling restarts only for a non-empty panel list that has cloud credentials and passes
		/// the connection test. When logged out the grid is simply unbound. Any exception restores
		/// normal status and is reported through CErrorLog.
		/// </summary>
		private void RefreshList()
		{
			tmrCloudStatus.Enabled = false;
			if (bgworkerCloud != null)
			{
				if (bgworkerCloud.IsBusy)
				{
					// CancelAsync only requests cancellation; the worker has to notice
					// CancellationPending and stop on its own.
					bgworkerCloud.CancelAsync();
				}
			}
			try
			{
				// Only the panel list uses CFilterDataPanel, history and activity use CFilterData,
				// and templates, operators and time windows are not filtered here.
				CFilterData oFilterVal = null;
				CFilterDataPanel oFilterPanelVal = null;

				//Check weather someone is logged in or not
				if (m_bLoginStatus == true)
				{
					// Each case sets the F1 help keyword on both the combo and the grid and picks
					// the list singleton. A value that matches no case leaves oCurrentList
					// pointing at the previous list.
					switch (m_eLists)
					{
						case Lists.PanelAccountList:
							m_oHelpProvider.SetHelpKeyword(cmbLists, m_oResourceManger.GetResourceString(StringId.eSTRID_PanelsHelpTopic,StringId.eSTRID_PanelsMenu));
							m_oHelpProvider.SetHelpKeyword(dgList, m_oResourceManger.GetResourceString(StringId.eSTRID_PanelsHelpTopic,StringId.eSTRID_PanelsMenu));
							oCurrentList = CPanelList.GetInstance();
							oFilterPanelVal = m_oFilterDataPanel;
							break;
						case Lists.TemplateAccountList:
							m_oHelpProvider.SetHelpKeyword(cmbLists, m_oResourceManger.GetResourceString(StringId.eSTRID_TemplatesHelpTopic,StringId.eSTRID_TemplatesMenu));
							m_oHelpProvider.SetHelpKeyword(dgList, m_oResourceManger.GetResourceString(StringId.eSTRID_TemplatesHelpTopic,StringId.eSTRID_TemplatesMenu));
							oCurrentList = CTemplateList.GetInstance();
							break;
						case Lists.OperatorList:
							m_oHelpProvider.SetHelpKeyword(cmbLists, m_oResourceManger.GetResourceString(StringId.eSTRID_OperatorsHelpTopic, StringId.eSTRID_OperatorsMenu));
							m_oHelpProvider.SetHelpKeyword(dgList, m_oResourceManger.GetResourceString(StringId.eSTRID_OperatorsHelpTopic, StringId.eSTRID_OperatorsMenu));
							oCurrentList = COperatorList.GetInstance();
							break;
						case Lists.HistoryList:
							m_oHelpProvider.SetHelpKeyword(cmbLists, m_oResourceManger.GetResourceString(StringId.eSTRID_HistoryHelpTopic,StringId.eSTRID_HistoryMenu));
							m_oHelpProvider.SetHelpKeyword(dgList, m_oResourceManger.GetResourceString(StringId.eSTRID_HistoryHelpTopic,StringId.eSTRID_HistoryMenu));
							oCurrentList = CHistoryList.GetInstance();
							oFilterVal = m_oFilterDataHistory;
							break;
						case Lists.ActivityList:
							m_oHelpProvider.SetHelpKeyword(cmbLists, m_oResourceManger.GetResourceString(StringId.eSTRID_ActivityHelpTopic,  StringId.eSTRID_ActivityMenu));
							m_oHelpProvider.SetHelpKeyword(dgList, m_oResourceManger.GetResourceString(StringId.eSTRID_ActivityHelpTopic,  StringId.eSTRID_ActivityMenu));
							oCurrentList = CActivityList.GetInstance();
							oFilterVal = m_oFilterDataActivity;
							break;
						case Lists.TimeWindowList:
							m_oHelpProvider.SetHelpKeyword(cmbLists, m_oResourceManger.GetResourceString(StringId.eSTRID_TimeWindowsHelpTopic, StringId.eSTRID_TimeWindowsMenu));
							m_oHelpProvider.SetHelpKeyword(dgList, m_oResourceManger.GetResourceString(StringId.eSTRID_TimeWindowsHelpTopic, StringId.eSTRID_TimeWindowsMenu));
							oCurrentList = CTimeWindowList.GetInstance();
							break;
					}
					//Setting operator name if user or admin
					//Set the busy status as we are fetching a big list from the database
					SetBusyStatus();
					// The list is given the logged-in operator before it is filtered or its
					// TableData is read.
					oCurrentList.OperatorData = m_oLoggedOperator;
					// [Filtering list data]
					if ((oFilterVal != null))
					{
						oCurrentList.Filter(oFilterVal);
					}
					else if (((oFilterPanelVal != null) && (m_eLists == Lists.PanelAccountList)))
					{
						((CAccountList) oCurrentList).Filter(oFilterPanelVal); // FOR PANEL LIST ONLY
					}
					DataTable oDt = oCurrentList.TableData;
					// Fetch column sizes stored and store it in the table style
					try
					{
						// Clear is wrapped in an empty catch so that a failure here cannot stop
						// the new style from being added and the data from being bound.
						dgList.TableStyles.Clear();
					}
					catch
					{
					}
					dgList.TableStyles.Add(oCurrentList.TableStyle);
					// A fresh view is built on every refresh. Rows can never be added or deleted
					// through the grid, and only the panel list allows edits, which are used for
					// renaming panels.
					DataView oDv = new DataView(oDt);
					oDv.AllowNew = false;
					// for panel list to allow updating name of the panel
					if (m_eLists == Lists.PanelAccountList)
					{
						oDv.AllowEdit = true;
					}
					else
					{
						oDv.AllowEdit = false;
					}
					oDv.AllowDelete = false;
					// The row position is captured before rebinding so that the same index can be
					// reselected afterwards, provided the table has rows.
					int RowCounter = dgList.CurrentRowIndex;
					dgList.SetDataBinding(oDv, ConstantStringValues.strEMPTY);
					ViewSort();
					// to hide the selection border and prevent the select row to become current
					if (dgList.CurrentRowIndex >= 0)
					{
						// Unselecting hides the selection border so the current row does not
						// appear selected until SelectRow chooses it.
						dgList.UnSelect(dgList.CurrentRowIndex);
					}
					//Restoring the column sizes,colorings
					LoadScreenSettings(m_eLists);
					dgList.SetLastColumnMaxSize(false);
					if (((DataView) dgList.DataSource).Table.Rows.Count > 0)
					{
						SelectRow(RowCounter);
					}
					// UpdateListOperationSecurity ends by calling UpdateStatusBar itself, so the
					// status bar is refreshed twice on this path.
					UpdateListOperationSecurity();
					UpdateStatusBar();
					UpdateStatusBarOnlineService();
					try
					{
						// A non-empty controller partition table shows the partitioning text. If
						// the lookup fails, the previous text simply stays.
						if (CDatabaseManager.GetInstance().GetDataTable(TableType.CNTLRPARTITIONTABLE).Rows.Count > 0)
						{
							sbpProgress.Text = m_oResourceManger.GetResourceString(StringId.eSTRID_Partitioning, StringId.eSTRID_Partitioning);
						}
						else
						{
							sbpProgress.Text = string.Empty;
						}
					}
					catch (Exception)
					{
						// Do not show any messsage as we are not much concerned with this one, the status bar will not show up 
						// the Partition message until this happens.
					}
					// The flag is true only for the duration of RefreshQuickAccessBar, which lets
					// code that reacts to the resulting selection change tell that this refresh
					// caused it.
					m_bFromQuickAccessBar = true;
					RefreshQuickAccessBar();
					m_bFromQuickAccessBar = false;
					SetNormalStatus();
					if (m_eLists == Lists.PanelAccountList && dgList.DataSource != null)
					{
						if (((DataView) dgList.DataSource).Table.Rows.Count > 0 && CheckForCloudCredentails() == true)
						{
							if (CConfigurationDialog.CloudConnectionTest == true)
								StartCloudStatusTimer();
						}
					}

					//[TTP#530654] Add DDNS Pop-up at Account List
					if (m_eLists == Lists.PanelAccountList)
					{
						// The tooltip picture is shown when the panel table's default view is
						// empty and hidden when another list is shown. A non-empty panel list
						// leaves its visibility as it was.
						if (CDatabaseManager.GetInstance().GetDataTable(TableType.PANELTABLE).DefaultView.Count == 0)
						{
							pbShowtooltip.Visible = true;
						}
					}
					else
					{
						pbShowtooltip.Visible = false;
					}
				}
				else
				{
					// clear out the data
					dgList.SetDataBinding(null, ConstantStringValues.strEMPTY);
				}
			}
			catch (Exception oEx)
			{
				SetNormalStatus();
				CErrorLog.GetInstance().ShowMessage(oEx);
			}
		}

		/// <summary>
		/// Asks the current list which operations apply to the current selection size and applies
		/// the resulting table, indexed by ToolBarItems and holding boxed bools, to the toolbar and
		/// the menu items. For example, two selected rows give MultiItemsSelected, and New, Delete
		/// and the rest are then enabled from that table.
		/// </summary>
		private void UpdateListOperationSecurity()
		{
			if (!m_bLoginStatus) return;
			// The operator's authority level is pushed into the security settings before the list
			// is queried, so GetListOperations sees the right level.
			RAMV.ConfigurationSettings.CSecuritySettings.GetInstance().SecurityLevel = m_oLoggedOperator.AuthorityLevel;
			switch (SelectedKeys(DeleteItems.SelectedItems).Count)
			{
				case 0:
					oListOperationSecurity = oCurrentList.GetListOperations(ItemsSelected.NoItemsSelected);
					break;
				case 1:
					oListOperationSecurity = oCurrentList.GetListOperations(ItemsSelected.OneItemSelected);
					break;
				default:
					oListOperationSecurity = oCurrentList.GetListOperations(ItemsSelected.MultiItemsSelected);
					break;
			}
			// Every item in tbMain is cast to ToolStripButton and its Tag to ToolBarItems, so an
			// item of any other type would throw. The CIAMStatus button is never touched here, and
			// EnterpriseSolution is always enabled.
			foreach (ToolStripButton ctlItem in tbMain.Items)
			{
				if ((ToolBarItems)ctlItem.Tag != ToolBarItems.CIAMStatus)
				{
					ToolBarItems tbTag = (ToolBarItems)ctlItem.Tag;
					if (tbTag != ToolBarItems.EnterpriseSolution)
					{
						ctlItem.Enabled = (bool) oListOperationSecurity[tbTag];
					}
					else
					{
						ctlItem.Enabled = true;
					}
				}
			}
			oMINew.Enabled = (bool)oListOperationSecurity[ToolBarItems.New];
			oMIView.Enabled = (bool)oListOperationSecurity[ToolBarItems.View];
			oMIDelete.Enabled = (bool)oListOperationSecurity[ToolBarItems.Delete];
			oMILocate.Enabled = (bool)oListOperationSecurity[ToolBarItems.Locate];
			oMIOpen.Enabled = (bool)oListOperationSecurity[ToolBarItems.Open];
			oMIOpenAccountAssistant.Enabled = (bool)oListOperationSecurity[ToolBarItems.AccountAssistant];
			oMISaveTemplate.Enabled = (bool)oListOperationSecurity[ToolBarItems.SaveTemplate];
			oMIFilter.Enabled = (bool)oListOperationSecurity[ToolBarItems.Filter];
			oMIEnterpriseSoln.Enabled = true; // always this is enabled. the enterprise solution form will take care of enable or disable 
			oMIDeleteView.Enabled = (bool)oListOperationSecurity[ToolBarItems.DeleteView];
			// Note reports need both the global Reports permission cached in m_bReportsAllowed and
			// the list's own flag.
			oMIAccountNoteReport.Enabled = m_bReportsAllowed && (bool)oListOperationSecurity[ToolBarItems.AccountNoteReport];
			oMIPanelReport.Enabled = m_bReportsAllowed && (bool)oListOperationSecurity[ToolBarItems.PanelNoteReport];
			oMIManageIxdalinSecurityManager.Enabled = (bool)oListOperationSecurity[ToolBarItems.ManageIxdalinSecurityManager];
			oMIHistoryExportAll.Enabled = (bool)oListOperationSecurity[ToolBarItems.HistoryExport];
			oMIHistoryExportView.Enabled = (bool)oListOperationSecurity[ToolBarItems.HistoryExport];
			oMIBuildRSCCertificate.Enabled = (bool)oListOperationSecurity[ToolBarItems.RAPBuilder];
			// Export is governed by Import_Export only on the panel and template lists and is
			// switched off elsewhere; oMIExportSelected is left unchanged on other lists.
			if (m_eLists == Lists.PanelAccountList)
			{
				oMIExport.Enabled = CSecuritySettings.GetInstance().OperationAllowed(SecuredOperations.Import_Export) ;
				oMIExportSelected.Enabled = (bool)oListOperationSecurity[ToolBarItems.ExportSelection];
				UpdateRAPBuilderStatus();
				UpdateAccountAssistantMenuItemStatus();
			}
			else if (m_eLists == Lists.TemplateAccountList)
			{
				oMIExport.Enabled = CSecuritySettings.GetInstance().OperationAllowed(SecuredOperations.Import_Export) ;
				oMIExportSelected.Enabled = (bool)oListOperationSecurity[ToolBarItems.ExportSelection];
			}
			else
			{
				oMIExport.Enabled = false ;
			}
			UpdateStatusBar();
		}

		/// <summary>
		/// Writes sort, user and selection text for the current list. The selection text replaces
		/// the selected and total tokens, so 3 selected rows in a 120-row view fill in 3 and 120,
		/// followed by the list's filter suffix.
		/// </summary>
		private void UpdateStatusBar()
		{
			string sFilterString = string.Empty;
			if (m_bLoginStatus == true)
			{
				DataView oDv = (DataView) dgList.DataSource;
				if (oDv != null)
				{
					// TableStyles[0] must be the current list's style, which RefreshList adds
					// after clearing the collection, and SortField must name or index one of its
					// column styles.
					string strSortFieldName = dgList.TableStyles[0].GridColumnStyles[oCurrentList.SortField].HeaderText;
					string strSortDirection = ConstantStringValues.strASCENDING;

					if (oCurrentList.SortBy == ConstantStringValues.strASCENDING)
					{
						strSortDirection = m_oResourceManger.GetResourceString(StringId.eSTRID_Ascending, ConstantStringValues.strASCENDING);
					}
					else
					{
						strSortDirection = m_oResourceManger.GetResourceString(StringId.eSTRID_Descending, StringId.eSTRID_Descending);
					}
					sbpSortOrder.Text = m_oResourceManger.GetResourceString(StringId.eSTRID_SortedBy, StringId.eSTRID_SortedBy) + ConstantStringValues.strCOLON + strSortFieldName + ConstantStringValues.strCOLON + strSortDirection;
				}

				// A user label that already contains the login-failed marker is left as it is
				// rather than being overwritten with the operator name.
				if (!sbpUser.Text.Contains(ConstantStringValues.strLOGGED_FAILED))
				{
					sbpUser.Text = m_oLoggedOperator.UserName;
				}
				string strSelected = m_oResourceManger.GetResourceString(StringId.eSTRID_AccountsSelected, StringId.eSTRID_AccountsSelected);
				// Without a bound view, the total count is 0.
				strSelected = strSelected.Replace(ConstantStringValues.TOKEN_SELECTED, SelectedKeys(DeleteItems.SelectedItems).Count.ToString()).Replace(ConstantStringValues.TOKEN_TOTAL, (oDv != null ? oDv.Count : 0).ToString());
				sFilterString = GetFilterString(m_eLists);
				sbpSelected.Text = strSelected + sFilterString;
			}
			else
			{
				// When logged out only the sort and user panels change; sbpSelected keeps its last
				// text.
				sbpSortOrder.Text = ConstantStringValues.strEMPTY;
				sbpUser.Text = m_oResourceManger.GetResourceString(StringId.eSTRID_NotLoggedIn, StringId.eSTRID_NotLoggedIn);
			}
		}

		//[#TTP476846]
		private string GetFilterString(Lists iListEnum)
		{
			// Only the panel, activity and history lists get an on or off suffix; every other list
			// gets strEMPTY, so no filter state is shown for it.
			string sRetStr = ConstantStringValues.strEMPTY;

			switch (iListEnum)
			{
				case Lists.PanelAccountList:
					if (m_iPanelFilterStatus == FilterStatus.FilterOn)
					{
						sRetStr = ConstantStringValues.strFILTER_ON;
					}
					else
					{
						sRetStr = ConstantStringValues.strFILTER_OFF;
					}
					break;
				case Lists.ActivityList:
					if (m_iActivityFilterStatus == FilterStatus.FilterOn)
					{
						sRetStr = ConstantStringValues.strFILTER_ON;
					}
					else
					{
						sRetStr = ConstantStringValues.strFILTER_OFF;
					}
					break;
				case Lists.HistoryList:
					if (m_iHistoryFilterStatus == FilterStatus.FilterOn)
					{
						sRetStr = ConstantStringValues.strFILTER_ON;
					}
					else
					{
						sRetStr = ConstantStringValues.strFILTER_OFF;
					}
					break;
				default:
					sRetStr = ConstantStringValues.strEMPTY;
					break;
			}
			return sRetStr;
		}

		/// <summary>
		/// Applies the Unicode font and settings and shows the form, then calls Application.Exit,
		/// which asks all message loops to stop and closes the open forms.
		/// </summary>
		public void DisplayFirstTimeDialog()
		{
			CUtility.SetUniCodeFont(Controls);
			InitializeSettings();
			Show();
			Application.Exit();
		}

		/// <summary>
		/// Startup path: font, splash progress text, settings, icon, then login. If m_bExit is set
		/// while the settings initialize, the method returns before any login is attempted.
		/// </summary>
		public void DisplayDialog()
		{
			CUtility.SetUniCodeFont(Controls);

			m_oSplash.UpdateOperation(ConstantStringValues.INFO_CHECKING_LOGOUT_STATUS);
			InitializeSettings();
			if (m_bExit)
			{
				return;
			}
			//App Icon set
			this.Icon = CGlobalSettings.GetProjectIcon();
			PerformLogin();
			if (m_bLoginStatus == true)
			{
				// Security settings are initialized only after a successful login.
				InitalizeSecuritySettings();
			}
			// Write to event log the RAMV launch activity
			CActivityTypeSettings.GetInstance().WriteToActivity( RAMV.ConfigurationSettings.eActivityTypesID.REMOTE_ACCESS_MODEMS_LAUNCHED, m_oResourceManger.GetResourceString(StringId.eSTRID_ServiceName, StringId.eSTRID_ServiceName), m_oResourceManger.GetResourceString(StringId.eSTRID_RampLaunch, StringId.eSTRID_RampLaunch));
		}

		public void DestroyDialog()
		{
			// The database connection is closed before the form itself is closed.
			m_oDatabase.CloseConnection();
			Close();
		}

		/// <summary>
		/// Repeats the login once the grid has been set up at least once, which is signalled by
		/// existing table styles. The result is true when that path runs without throwing, even if
		/// the login itself failed. It is false on cancellation, or on any other error, which also
		/// unbinds the grid.
		/// </summary>
		public async Task<bool> LoadCIAMLogin()
		{
			bool result = false;
			try
			{
				if (dgList.TableStyles.Count > 0)
				{
					PerformLogin();
					if (m_bLoginStatus == true)
					{
						InitalizeSecuritySettings();
						// After login the grid is rebound to the current list's default view and
						// any previously saved row selection is restored.
						dgList.SetDataBinding(oCurrentList.TableData.DefaultView, ConstantStringValues.strEMPTY);

						if (selectedRows.Any())
							dgList.SelectedRows = selectedRows;

						//[start]Request accessToken with refreshToken, addresses Token Expiry issue
						string accessCode = await CIAMLogin.GetIAMAccessTokenAsync();
						ICIAMPanel oCIAMAssiatnt = null;
						if (!string.IsNullOrEmpty(accessCode))
						{
							// The COM object is created from its ProgID. If that ProgID is not
							// registered, GetTypeFromProgID returns null and CreateInstance
							// throws, which lands in the general catch.
							oCIAMAssiatnt = (ICIAMPanel)Activator.CreateInstance(Type.GetTypeFromProgID("System.CIAMPanel"));
							oCIAMAssiatnt.SetDataValue("GetTokens", accessCode);
							// The COM reference is dropped as soon as the token has been handed
							// over.
							oCIAMAssiatnt = null;
						}
						//[end]Request accessToken with refreshToken, addresses Token Expiry issue
					}
					result = true;
				}
			}
			catch (OperationCanceledException)
			{
				result = false;
			}
			catch (Exception oEx)
			{
				CUtility.ShowErrorDetails(oEx, ErrorSource.Connectivity, ErrorSourceType.CoreModule, ErrorSourceName.CIAMLogin);
				result = false;
				dgList.SetDataBinding(null, ConstantStringValues.strEMPTY);
			}
			return result;
		}

		/// <summary>
		/// Returns true only when the registry key exists and its value differs from
		/// KEY_VALUE_Policy. A missing key, a matching value, or any read error, such as a missing
		/// value whose ToString throws, gives false.
		/// </summary>
		public bool ReadDisableCiamloginPC()
		{
			bool result = false;
			try
			{
				RegistryKey oKey = null;
				oKey = Registry.LocalMachine.OpenSubKey(ConstantStringValues.FULL_REGISTRY_PATH, false);
				if (oKey != null)
				{
					if (oKey.GetValue(ConstantStringValues.REGISTRY_KEYDisableCiamloginPC).ToString() == ConstantStringValues.KEY_VALUE_Policy)
					{
						result = false;
					}
					else
					{
						result = true;
					}
				}
				return result;
			}
			catch (Exception)
			{
				return result;
			}
		}

		public void PerformSoftmapping(string CaimGlobalGUID)
		{
			// Passes the global id, the CIAM user's email address and the logged-in operator to
			// the database manager.
			CDatabaseManager.GetInstance().SetSoftmapping(CaimGlobalGUID, CIAMLogin.CIAMUserEmailAddress, m_oLoggedOperator);
		}

		public void UpdateboschGlobalID(string CaimGlobalGUID, string Preferred_CaimGlobalGUID)
		{
			// Forwards both ids unchanged to the database manager's soft-mapping update.
			CDatabaseManager.GetInstance().UpdateSoftmapping(CaimGlobalGUID, Preferred_CaimGlobalGUID);
		}

		//Ciam Registry for OSK and Manager to know client have enabled Ciam login
		public void SetCiamflagRegistryKey(bool CiamEnabled, bool AllowCBSAuthCloudPanelConnections, bool OSKMapped)
		{
			// Writes three flags under HKLM with the key opened for writing. RegistryKey.SetValue
			// stores a bool as a string value such as "True". A missing key writes nothing, and
			// any failure, for example missing write rights, is swallowed.
			try
			{
				RegistryKey oKey = Registry.LocalMachine.OpenSubKey(ConstantStringValues.FULL_REGISTRY_PATH, true);
				if (oKey != null)
				{
					oKey.SetValue(ConstantStringValues.REGISTRY_CIAM_ENABLED, CiamEnabled);
					oKey.SetValue(ConstantStringValues.REGISTRY_CBSAuth_Cloudpaneldefault, AllowCBSAuthCloudPanelConnections);
					oKey.SetValue(ConstantStringValues.REGISTRY_OSK_MAPPED, OSKMapped);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Chooses the login route. CIAM login is used when RPSManager has CIAM enabled and the
		/// identity OAuth file exists; otherwise the local login dialog is used. Both CIAM
		/// sub-branches show the CIAM form and then call the same login; they differ only in
		/// IsConnectionAvailable, which records the connectivity check. Any exception is reported
		/// and sets m_bExit.
		/// </summary>
		private async void PerformLogin()
		{
			try
			{
				LogInInfo oLogInInfo = new LogInInfo();
				// The dialog position is computed first so that both login routes can center their
				// dialogs.
				oLogInInfo.DialogPoint = CUtility.GetPointToCenterUOM(m_oConfigDialog.ShowLogInDialog);
				if (RAMV.DataStorage.RPSManager.GetInstance().CIAMEnabled && File.Exists(CIAMLogin.IdentityOAuthFile))
				{
					// CIAM is enabled & refresh token file exists it seems, then try login 
					// PBI 459428:RAP: Show operator login screen while syncing test accounts only when changing user

					//### CIAM Login Flow:If Portal login is scucessfull, then only we can get the user details & sync XML, provided login screen needs to be displayed with Portal Username & Password details
					//### CIAM Connectivity check 
					if (!CUtility.IsCIAMServicesConnectivity())
					{
						object[] ParamArray = { null };
						LayoutCallBack oCallBack = new LayoutCallBack(ShowCIAMLogin);
						// ShowCIAMLogin is invoked through the delegate with a single null
						// argument, and whatever it returns must be a Form or the cast throws.
						Form oForm = (Form)oCallBack.DynamicInvoke(ParamArray);
						oForm.ShowDialog();

						// The centering point is taken from the CIAM form after its modal dialog
						// has closed.
						Point pt = CConfigurationDialog.GetPointToCenterUOM(oForm);
						oLogInInfo.IsConnectionAvailable = false;
						CIxdalinLogin.CIAMLogin(this, this, oLogInInfo, pt);
						ShowModel(iShowLogin, LayoutAppearance.Normal, true);
					}
					else
					{
						object[] ParamArray = { null };
						LayoutCallBack oCallBack = new LayoutCallBack(ShowCIAMLogin);
						Form oForm = (Form)oCallBack.DynamicInvoke(ParamArray);
						oForm.ShowDialog();

						Point pt = CConfigurationDialog.GetPointToCenterUOM(oForm);
						oLogInInfo.IsConnectionAvailable = true;
						//method to validate Portal login & fetch Panel details
						CIxdalinLogin.CIAMLogin(this, this, oLogInInfo, pt);
						ShowModel(iShowLogin, LayoutAppearance.Normal, true);
					}
				}
				else
				{
					// PBI 400990:[RCS TCP/IP] Unable to launch RAP
					Point oPoint = CConfigurationDialog.GetPointToCenterUOM(oLogInInfo.DialogPoint);
					// The point is recentered before the local login is called.
					oLogInInfo.DialogPoint = oPoint;
					CIxdalinLogin.Login(this, this, oLogInInfo);
					ShowModel(iShowLogin, LayoutAppearance.Normal, true);
				}
			}
			catch (Exception oEx)
			{
				CUtility.ShowErrorDetails(oEx, ErrorSource.Connectivity, ErrorSourceType.CoreModule, ErrorSourceName.LaunchApplicationException);
				m_bExit = true;
			}
		}
	}
}
