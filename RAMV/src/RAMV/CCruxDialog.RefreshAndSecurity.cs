/*
 * Keeps the main window's menus, toolbars, quick access bar, list selector, data grid and status
 * bar in step with the login state and the logged-in operator's rights, and runs the startup and
 * login sequence. RefreshList(Lists) records which list is shown and works out its filter status.
 * RefreshList() then loads that list's singleton, binds it to dgList and calls
 * UpdateListOperationSecurity, UpdateStatusBar and RefreshQuickAccessBar, which all read the
 * shared fields m_eLists, m_bLoginStatus, oCurrentList and m_oLoggedOperator. UpdateMenuSecurity
 * rebuilds the cmbLists items that RefreshQuickAccessBar later selects by the same resource
 * strings. Small helpers read and write values under REGISTRYPATH_100 in HKEY_LOCAL_MACHINE.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.RAMVTypeLib;
using RAMV.GlobalSettings;
using Ixdalin.AccountAssistant;
using System.Threading.Tasks;
using System.Threading;
using System.Net;
using Ixdalin.CertMakerComponent.Api;
using System.Net.Http;
using Newtonsoft.Json;
using CefSharp;
using CefSharp.Handler;
using System.Management;
using Microsoft.Win32;
using RpsConfigurationServices;
using RPSLicensing;

namespace RAMV
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class CCruxDialog : Form
    {
        /// <summary>
        /// Method to refresh the quick access bar
        /// </summary>
        private void RefreshQuickAccessBar()
        {
            // Both branches set Enabled to the login state, so the toolbar follows m_bLoginStatus
            // either way, and the braced block below runs whether or not the user is logged in.
            if (!m_bLoginStatus)
                tbQuickTraverse.Enabled = m_bLoginStatus;
            else
                tbQuickTraverse.Enabled = m_bLoginStatus;
            {

                //select the corresponding button in the quick access bar
                foreach (ToolBarButton button in tbQuickTraverse.Buttons)
                {
                    // Each button's Tag holds a Lists value. A button is shown pushed when its Tag
                    // equals the current list in m_eLists, and every other button is released.
                    if ((Lists)button.Tag == m_eLists)
                    {
                        button.Pushed = true;
                    }
                    else
                    {
                        button.Pushed = false;
                    }
                    // When logged out each button is also disabled. When logged in, this loop
                    // leaves the button's Enabled value unchanged.
                    if (!m_bLoginStatus)
                    {
                        button.Enabled = m_bLoginStatus;
                    }

                }
                // UpdateMenuSecurity clears the combo on logout and fills it only with the lists
                // the operator may open, so selection happens only when it has items. The strings
                // here must use the same resource key pairs as the items added there.
                if (cmbLists.Items.Count > 0)
                {
                    // A value with no case here, such as NoList, leaves the combo's selection as
                    // it was.
                    switch (m_eLists)
                    {
                        case Lists.PanelAccountList:
                            cmbLists.SelectedItem = m_oResourceManger.GetResourceString(ResourceConstants.STRING1900, ResourceConstants.STRING191);
                            break;

                        case Lists.HistoryList:
                            cmbLists.SelectedItem = m_oResourceManger.GetResourceString(ResourceConstants.STRING2113, ResourceConstants.STRING211);
                            break;

                        case Lists.OperatorList:
                            cmbLists.SelectedItem = m_oResourceManger.GetResourceString(ResourceConstants.STRING2062, ResourceConstants.STRING192);
                            break;

                        case Lists.TemplateAccountList:
                            cmbLists.SelectedItem = m_oResourceManger.GetResourceString(ResourceConstants.STRING2395, ResourceConstants.STRING240);
                            break;

                        case Lists.ActivityList:
                            cmbLists.SelectedItem = m_oResourceManger.GetResourceString(ResourceConstants.STRING1591, ResourceConstants.STRING151);
                            break;

                        case Lists.TimeWindowList:
                            cmbLists.SelectedItem = m_oResourceManger.GetResourceString(ResourceConstants.STRING1972, ResourceConstants.STRING1973);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Function to update the menu security.
        /// </summary>
        private void UpdateMenuSecurity()
        {

            // Enable the main menus and disable their sub menu items
            foreach (MenuItem mainMenuItems in mnuMain.MenuItems)
            {
                // Baseline: top-level menus are enabled and every submenu item is disabled. The
                // branches below re-enable items, and any item they do not touch stays disabled.
                mainMenuItems.Enabled = true;

                foreach (MenuItem subMenuItem in mainMenuItems.MenuItems)
                {
                    subMenuItem.Enabled = false;
                }
            }
            if (!m_bLoginStatus)
            {
                // Disable all menu items
                oMIMyProfile.Visible = false;
                // Logged out: data, list, report and service items are switched off one by one on
                // top of the baseline.
                oMIBackup.Enabled = false;
                oMIRestore.Enabled = false;
                oMIImport.Enabled = false;
                oMIExport.Enabled = false;

                oMIHistoryExportAll.Enabled = false;
                oMIHistoryExportView.Enabled = false;

                oMISystemNote.Enabled = false;
                oMIPrint.Enabled = false;
                // Login/Logout, Exit, Help and About stay usable so a logged-out user can still
                // sign in, read help or quit.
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
                oMIRemoteProgrammerHelp.Enabled = true;
                oMIAboutRemoteProgrammer.Enabled = true;
                oMIChangePassword.Enabled = false;
                oMISystemConfig.Enabled = false;
                oMIOpenConfigAssistant.Enabled = false;
                // With CIAM enabled the item gets a fixed "Sign In/Out" label. Otherwise the label
                // comes from the resource manager.
                if (RPSManager.GetInstance().CIAMEnabled)
                {
                    oMILoginLogout.Text = "Sign In/Out";
                }
                else
                {
                    oMILoginLogout.Text = m_oResourceManger.GetResourceString(ResourceConstants.STRING855, ResourceConstants.STRING845);
                }
                // An empty list selector makes RefreshQuickAccessBar skip selecting an item while
                // logged out.
                cmbLists.Items.Clear();
                cmbLists.Refresh();
                DisableLangMenuItem();
                chkEnableCloud.Enabled = false;
                lblISstatus.Enabled = false;
                link_label_manage_onine.Enabled = false;
                link_display_errors.Enabled = false;
            }
            else//user is logged in
            {
                // Logged in: the list selector is rebuilt from scratch. Below, an item is added
                // for each list the operator may open, always in the order Panels, History,
                // Operators, Templates, Activities, Time Windows.
                cmbLists.Items.Clear();
                RPSManager rpsManager = RPSManager.GetInstance();
                // My Profile is both shown and enabled only when the CIAMSwitchtoUserHub flag is
                // set.
                oMIMyProfile.Visible = rpsManager.CIAMSwitchtoUserHub;
                oMIMyProfile.Enabled = rpsManager.CIAMSwitchtoUserHub;
                oMILoginLogout.Enabled = true;
                // The label has the form "<resource text> - <user name>", so the logged-in
                // operator's name is visible on the menu.
                oMILoginLogout.Text = m_oResourceManger.GetResourceString(ResourceConstants.STRING847, ResourceConstants.STRING838) + " - " + m_oLoggedOperator.UserName;
                oMIExit.Enabled = true;
                oMIRemoteProgrammerHelp.Enabled = true;
                oMIAboutRemoteProgrammer.Enabled = true;
                oMIChangePassword.Enabled = true;
                oMIAdvancedSetting.Enabled = true;
                oMIStart.Enabled = true;
                oMIStop.Enabled = true;
                oMIStartUp.Enabled = true;
                oMIStartUOM.Enabled = true;
                oMIStopUOM.Enabled = true;
                {

                    // OperationAllowed answers for whatever security level the singleton already
                    // holds. UpdateListOperationSecurity sets that level from the operator's
                    // AuthorityLevel.
                    CSecuritySettings oSecuritySettings = CSecuritySettings.GetInstance();

                    // Backup requires the ReadDatabase right. Restore, which overwrites the
                    // database, requires WriteDatabase as well, as Import and Export do.
                    oMIBackup.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.ReadDatabase);
                    // Restore is first set from the read right and then ANDed with the write
                    // right, so it needs both. For example, read allowed and write denied gives
                    // false.
                    oMIRestore.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.ReadDatabase);
                    oMIRestore.Enabled &= oSecuritySettings.OperationAllowed(SecuredOperations.WriteDatabase);
                    // Import and Export depend only on the WriteDatabase right.
                    oMIImport.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.WriteDatabase);
                    oMIExport.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.WriteDatabase);
                    // History export is enabled here for every logged-in operator.
                    // UpdateListOperationSecurity later sets the All and View sub-items from the
                    // per-list table.
                    oMIHistoryExport.Enabled = true;

                    oMISystemNote.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.AddSystemNote);
                    oMIPrint.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.PrintView);
                    oMIReports.Enabled = true;

                    // Enable/disable the Panel menu
                    oMIPanels.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.PanelList);
                    // Each quick access button mirrors its menu item, and the list is offered in
                    // cmbLists only when the item is enabled.
                    btnPanel.Enabled = oMIPanels.Enabled;
                    if (oMIPanels.Enabled)
                    {
                        cmbLists.Items.Add(m_oResourceManger.GetResourceString(ResourceConstants.STRING1900, ResourceConstants.STRING191));
                    }

                    // Enable/disable the History menu
                    oMIHistory.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.HistoryList);
                    btnHistory.Enabled = oMIHistory.Enabled;
                    if (oMIHistory.Enabled)
                    {
                        cmbLists.Items.Add(m_oResourceManger.GetResourceString(ResourceConstants.STRING2113, ResourceConstants.STRING211));
                    }

                    // Enable/disable the Operator menu
                    oMIOperators.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.OperatorList);
                    btnOperator.Enabled = oMIOperators.Enabled;
                    if (oMIOperators.Enabled)
                    {
                        cmbLists.Items.Add(m_oResourceManger.GetResourceString(ResourceConstants.STRING2062, ResourceConstants.STRING192));
                    }

                    // Enable/disable the Templates menu
                    oMITemplates.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.TemplateAccountList);
                    btnTemplate.Enabled = oMITemplates.Enabled;
                    if (oMITemplates.Enabled)
                    {
                        cmbLists.Items.Add(m_oResourceManger.GetResourceString(ResourceConstants.STRING2395, ResourceConstants.STRING240));
                    }

                    // Enable/disable the Activities menu
                    oMIActivities.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.ActivityList);
                    btnActivity.Enabled = oMIActivities.Enabled;
                    if (oMIActivities.Enabled)
                    {
                        cmbLists.Items.Add(m_oResourceManger.GetResourceString(ResourceConstants.STRING1591, ResourceConstants.STRING151));
                    }

                    // Enable/disable the Time Windows menu
                    oMIWindows.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.EditTimeWindow);
                    btnTimeWindow.Enabled = oMIWindows.Enabled;
                    if (oMIWindows.Enabled)
                    {
                        cmbLists.Items.Add(m_oResourceManger.GetResourceString(ResourceConstants.STRING1972, ResourceConstants.STRING1973));
                    }

                    // Refresh menu is always enabled when logged-in
                    oMIRefresh.Enabled = true;

                    // Kept in a field because UpdateListOperationSecurity ANDs it with the
                    // per-list flags for the account note and panel report items.
                    m_bReportsAllowed = oSecuritySettings.OperationAllowed(SecuredOperations.PrintViewOrReport);
                    oMISystemNoteReport.Enabled = m_bReportsAllowed;
                    oMIAccountNoteReport.Enabled = m_bReportsAllowed;
                    oMIPanelReport.Enabled = m_bReportsAllowed;
                    oMILogo.Enabled = m_bReportsAllowed;
                    // The stored logo path is compared, as an exact string, with the default logo
                    // file in the logo folder joined by the directory separator. A match checks
                    // "use built-in logo". Any other value, including a difference only in letter
                    // case, checks "change logo".
                    if (CUOMSettings.ReadRegistry(ConfigurationConstants.REGISTRYPATH_100, ConfigurationConstants.REGISTRYPATH_101) == (CGlobalSettings.GetFolderValue(FolderType.eLogoFolder) + Path.DirectorySeparatorChar + ConfigurationConstants.FILENAME_1))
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

                    oMISystemConfig.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.WriteSystemConfigSettings);
                    // The configuration assistant item can be enabled only when iAppType is 0, and
                    // then only with the system-config write right.
                    if (iAppType == 0)
                    {
                        oMIOpenConfigAssistant.Enabled = oSecuritySettings.OperationAllowed(SecuredOperations.WriteSystemConfigSettings);
                    }
                    else
                    {
                        oMIOpenConfigAssistant.Enabled = false;
                    }

                    // DisableLangMenuItem runs in both the logged-in and the logged-out branch.
                    DisableLangMenuItem();
                    // The cloud checkbox, status label and the two links are enabled only after
                    // login and disabled again in the logged-out branch.
                    chkEnableCloud.Enabled = true;
                    lblISstatus.Enabled = true;
                    link_label_manage_onine.Enabled = true;
                    link_display_errors.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Refresh the current list
        /// </summary>
        private void RefreshList(Lists eList)
        {

            // Before switching, the outgoing list's screen settings are saved so they can be
            // reloaded later. NoList does not save anything and falls back to the panel list.
            if (eList != Lists.NoList)
            {
                SaveScreenSettings(m_eLists);
                m_eLists = eList;
            }
            else
            {
                m_eLists = Lists.PanelAccountList;
                eList = Lists.PanelAccountList;
            }

            // Filter status rule, the same for activity, history and panel lists: no filter object
            // yet sets the show-filter flag and marks the list unfiltered. An existing filter with
            // IsFileterON false is off. Otherwise it is on. GetFilterString reads these statuses
            // for the status bar.
            if (eList == Lists.ActivityList)
            {
                if (m_oFilterDataActivity == null)
                {
                    m_bShowFilterForActivity = true;
                    m_iActivityFilterStatus = FilterStatus.FilterOff;
                }
                else if (m_oFilterDataActivity.IsFileterON == false)
                {
                    m_iActivityFilterStatus = FilterStatus.FilterOff;
                }
                else
                {
                    m_iActivityFilterStatus = FilterStatus.FilterOn;
                }
            }

            if (eList == Lists.HistoryList)
            {
                if (m_oFilterDataHistory == null)
                {
                    m_bShowFilterForHistory = true;
                    m_iHistoryFilterStatus = FilterStatus.FilterOff;
                }
                else if (m_oFilterDataHistory.IsFileterON == false)
                {
                    m_iHistoryFilterStatus = FilterStatus.FilterOff;
                }
                else
                {
                    m_iHistoryFilterStatus = FilterStatus.FilterOn;
                }
            }

            if (eList == Lists.PanelAccountList)
            {
                if (m_oFilterDataPanel == null)
                {
                    m_bShowFilterForPanel = true;
                    m_iPanelFilterStatus = FilterStatus.FilterOff;
                }
                else if (m_oFilterDataPanel.IsFileterON == false)
                {
                    m_iPanelFilterStatus = FilterStatus.FilterOff;
                }
                else
                {
                    m_iPanelFilterStatus = FilterStatus.FilterOn;
                }
            }

            // The parameterless overload does the actual reload for the list now held in m_eLists.
            RefreshList();
        }

        /// <summary>
        /// Refresh the current list
        /// </summary>
        private void RefreshList()
        {
            // Stop the cloud status timer
            tmrCloudStatus.Enabled = false;

            // Cloud status polling is stopped before the grid is rebound. CancelAsync only
            // requests cancellation, so the worker may still be finishing when the reload starts.
            // The timer restarts at the end only under the panel-list conditions below.
            if (bgworkerCloud != null)
            {
                if (bgworkerCloud.IsBusy)
                {
                    bgworkerCloud.CancelAsync();
                }
            }

            try
            {
                // oFilterData is set for history and activity lists and oFilterDataPanel for the
                // panel list. Template, operator and time-window lists stay unfiltered.
                CFilterData oFilterData = null;
                CFilterDataPanel oFilterDataPanel = null;
                if (m_bLoginStatus)
                {

                    // Each case sets the F1 help keyword for both the combo and the grid and picks
                    // the list's singleton. A value with no case leaves oCurrentList as it was.
                    switch (m_eLists)
                    {
                        case Lists.PanelAccountList:
                            m_oHelpProvider.SetHelpKeyword(cmbLists, m_oResourceManger.GetResourceString(ResourceConstants.STRING2289, ResourceConstants.STRING191));
                            m_oHelpProvider.SetHelpKeyword(dgList, m_oResourceManger.GetResourceString(ResourceConstants.STRING2289, ResourceConstants.STRING191));
                            oCurrentList = CPanelList.GetInstance();
                            oFilterDataPanel = m_oFilterDataPanel;
                            break;
                        case Lists.TemplateAccountList:
                            m_oHelpProvider.SetHelpKeyword(cmbLists, m_oResourceManger.GetResourceString(ResourceConstants.STRING2316, ResourceConstants.STRING240));
                            m_oHelpProvider.SetHelpKeyword(dgList, m_oResourceManger.GetResourceString(ResourceConstants.STRING2316, ResourceConstants.STRING240));
                            oCurrentList = CTemplateList.GetInstance();
                            break;
                        case Lists.OperatorList:
                            m_oHelpProvider.SetHelpKeyword(cmbLists, m_oResourceManger.GetResourceString(ResourceConstants.STRING2007, ResourceConstants.STRING192));
                            m_oHelpProvider.SetHelpKeyword(dgList, m_oResourceManger.GetResourceString(ResourceConstants.STRING2007, ResourceConstants.STRING192));
                            oCurrentList = COperatorList.GetInstance();
                            break;
                        case Lists.HistoryList:
                            m_oHelpProvider.SetHelpKeyword(cmbLists, m_oResourceManger.GetResourceString(ResourceConstants.STRING2315, ResourceConstants.STRING211));
                            m_oHelpProvider.SetHelpKeyword(dgList, m_oResourceManger.GetResourceString(ResourceConstants.STRING2315, ResourceConstants.STRING211));
                            oCurrentList = CHistoryList.GetInstance();
                            oFilterData = m_oFilterDataHistory;
                            break;
                        case Lists.ActivityList:
                            m_oHelpProvider.SetHelpKeyword(cmbLists, m_oResourceManger.GetResourceString(ResourceConstants.STRING2107, ResourceConstants.STRING151));
                            m_oHelpProvider.SetHelpKeyword(dgList, m_oResourceManger.GetResourceString(ResourceConstants.STRING2107, ResourceConstants.STRING151));
                            oCurrentList = CActivityList.GetInstance();
                            oFilterData = m_oFilterDataActivity;
                            break;
                        case Lists.TimeWindowList:
                            m_oHelpProvider.SetHelpKeyword(cmbLists, m_oResourceManger.GetResourceString(ResourceConstants.STRING2063, ResourceConstants.STRING2192));
                            m_oHelpProvider.SetHelpKeyword(dgList, m_oResourceManger.GetResourceString(ResourceConstants.STRING2063, ResourceConstants.STRING2192));
                            oCurrentList = CTimeWindowList.GetInstance();
                            break;

                    }
                    // Busy status is set before loading. SetNormalStatus restores it both on
                    // success and in the catch block.
                    SetBusyStatus();

                    // The operator is assigned before filtering and before reading TableData.
                    oCurrentList.OperatorData = m_oLoggedOperator;

                    // A generic filter takes precedence. The panel filter needs the CAccountList
                    // overload, so it is applied only on the panel list through a cast.
                    if (oFilterData != null)
                    {
                        oCurrentList.Filter(oFilterData);
                    }
                    else if (oFilterDataPanel != null)
                    {
                        if (m_eLists == Lists.PanelAccountList)
                        {
                            ((CAccountList)oCurrentList).Filter(oFilterDataPanel);
                        }
                    }

                    // TableData is read after any filter has been applied.
                    DataTable oData = oCurrentList.TableData;

                    // Any exception from clearing the old table styles is swallowed, and the new
                    // style is added regardless.
                    try
                    {
                        dgList.TableStyles.Clear();
                    }
                    catch
                    {

                    }
                    dgList.TableStyles.Add(oCurrentList.TableStyle);

                    // The grid view never allows adding or deleting rows. In-place editing is
                    // allowed only on the panel list.
                    DataView oDView = new DataView(oData);
                    oDView.AllowNew = false;
                    if (m_eLists == Lists.PanelAccountList)
                    {
                        oDView.AllowEdit = true;
                    }
                    else
                    {
                        oDView.AllowEdit = false;
                    }
                    oDView.AllowDelete = false;

                    // The current row position is captured before rebinding so the row at the same
                    // index can be reselected afterwards.
                    int iCurrentRowIndex = dgList.CurrentRowIndex;
                    dgList.SetDataBinding(oDView, CConfigurationConstants.EMPTY_STRING);

                    // Sorting, then clearing the selection, then restoring saved screen settings:
                    // in this order the saved layout is applied to the freshly sorted view.
                    ViewSort();

                    //for deselect
                    if (dgList.CurrentRowIndex >= 0)
                    {
                        dgList.UnSelect(dgList.CurrentRowIndex);
                    }
                    LoadScreenSettings(m_eLists);

                    dgList.SetLastColumnMaxSize(false);

                    // Reselection happens only when the bound table has rows. The check counts
                    // rows in the underlying table, not in the view.
                    if (dgList.DataSource != null)
                    {
                        if (((DataView)dgList.DataSource).Table.Rows.Count > 0)
                        {

                            SelectRow(iCurrentRowIndex);
                        }
                    }

                    // Toolbar and menu rights are recalculated for the new list and its selection
                    // before the status bar panels are updated.
                    UpdateListOperationSecurity();
                    UpdateStatusBar();
                    UpdateStatusBarOnlineService();

                    // If the work list alert table has any rows, the progress panel shows an alert
                    // text. Otherwise it is cleared. If reading the table fails, the previous text
                    // stays.
                    try
                    {
                        if (CDatabaseManager.GetInstance().GetDataTable(TableType.WorkListAlerts).Rows.Count > 0)
                        {
                            sbpProgress.Text = m_oResourceManger.GetResourceString(ResourceConstants.STRING2014, ResourceConstants.STRING2015);
                        }
                        else
                        {
                            sbpProgress.Text = string.Empty;
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // The flag is true only for the duration of the quick access bar refresh and
                    // is reset right after.
                    m_bFromQuickAccessBar = true;
                    RefreshQuickAccessBar();
                    m_bFromQuickAccessBar = false;
                    SetNormalStatus();

                    // If panel list and the view has panels to be listed, start
                    // the cloud status timer
                    if (m_eLists == Lists.PanelAccountList)
                    {
                        if (dgList.DataSource != null)
                        {
                            if (((DataView)dgList.DataSource).Table.Rows.Count > 0)
                            {
                                if (CheckForCloudCredentails())
                                {
                                    if (CConfigurationDialog.CloudConnectionTest)
                                    {
                                        StartCloudStatusTimer();
                                    }
                                }
                            }


                        }
                    }
                    // On the panel list the tooltip picture is shown when no panel accounts exist
                    // at all. When panels exist it is left unchanged. Every other list hides it.
                    if ((m_eLists == Lists.PanelAccountList))
                    {
                        if (CDatabaseManager.GetInstance().GetDataTable(TableType.PanelAccountAll).DefaultView.Count == 0)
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
                    // Logged out: the grid is unbound and the list is not reloaded.
                    dgList.SetDataBinding(null, CConfigurationConstants.EMPTY_STRING);
                }

            }
            catch (Exception oEx)
            {
                // Any failure during the reload restores the normal status and is shown to the
                // user. The cloud timer stays stopped in that case.
                SetNormalStatus();
                // The error must be shown to the user here
                CErrorLog.GetInstance().ShowMessage(oEx);
            }
        }

        /// <summary>
        ///  Sets the security for each list.
        ///  This has to be generalized for any new feature added to security list
        /// </summary>
        private void UpdateListOperationSecurity()
        {
            // Nothing is changed while logged out. UpdateMenuSecurity has already disabled the
            // list items.
            if (!m_bLoginStatus)
            {
                return;
            }

            CSecuritySettings oSecuritySettings = CSecuritySettings.GetInstance();
            // The security level is refreshed from the logged-in operator each time before the
            // list's rights table is built.
            oSecuritySettings.SecurityLevel = m_oLoggedOperator.AuthorityLevel;


            // The selection count picks the rights set: 0 gives NoItemsSelected, 1 gives
            // OneItemSelected, and any larger count, for example 3, gives MultiItemsSelected.
            int iCount = SelectedKeys(DeleteItems.SelectedItems).Count;

            switch (iCount)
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

            ToolBarItems eOltBarItem;
            // Each toolbar button's Tag is a ToolBarItems key into the rights table. The CIAM
            // status button is skipped and Enterprise Solution is always enabled; every other
            // button takes its boolean from the table.
            foreach (ToolStripButton oToolBarButton in tbMain.Items)
            {
                eOltBarItem = (ToolBarItems)oToolBarButton.Tag;
                if ((ToolBarItems)oToolBarButton.Tag != ToolBarItems.CIAMStatus)
                {
                    eOltBarItem = (ToolBarItems)oToolBarButton.Tag;
                    //Feature 3473371: Enterprise solutions to be always enabled
                    if (eOltBarItem == ToolBarItems.EnterpriseSolution)
                    {
                        oToolBarButton.Enabled = true;
                    }
                    else
                    {
                        oToolBarButton.Enabled = (bool)(oListOperationSecurity[eOltBarItem]);
                    }
                }
            }

            //'/ Menu will also have the same security rules as the toolbar
            oMINew.Enabled = (bool)(oListOperationSecurity[ToolBarItems.New]);
            // The matching menu items take the same boolean entries as their toolbar buttons.
            oMIView.Enabled = (bool)(oListOperationSecurity[ToolBarItems.View]);
            oMIDelete.Enabled = (bool)(oListOperationSecurity[ToolBarItems.Delete]);
            oMILocate.Enabled = (bool)(oListOperationSecurity[ToolBarItems.Locate]);
            oMIOpen.Enabled = (bool)(oListOperationSecurity[ToolBarItems.Open]);
            oMIOpenAccountAssistant.Enabled = (bool)(oListOperationSecurity[ToolBarItems.AccountAssistant]);
            oMISaveTemplate.Enabled = (bool)(oListOperationSecurity[ToolBarItems.SaveTemplate]);
            oMIFilter.Enabled = (bool)(oListOperationSecurity[ToolBarItems.Filter]);

            //Feature 3473371: Enterprise solutions to be always enabled
            oMIEnterpriseSoln.Enabled = true;
            oMIDeleteView.Enabled = (bool)(oListOperationSecurity[ToolBarItems.DeleteView]);
            // Account note and panel reports need both the general report right stored by
            // UpdateMenuSecurity and the list's own entry.
            oMIAccountNoteReport.Enabled = (bool)m_bReportsAllowed && (bool)(oListOperationSecurity[ToolBarItems.AccountNoteReport]);
            oMIPanelReport.Enabled = (bool)m_bReportsAllowed && (bool)(oListOperationSecurity[ToolBarItems.PanelNoteReport]);
            oMIManageIxdalinSecurityManager.Enabled = (bool)(oListOperationSecurity[ToolBarItems.ManageIxdalinSecurityManager]);
            // Both history export items follow the single HistoryExport entry.
            oMIHistoryExportAll.Enabled = (bool)(oListOperationSecurity[ToolBarItems.HistoryExport]);
            oMIHistoryExportView.Enabled = (bool)(oListOperationSecurity[ToolBarItems.HistoryExport]);
            oMIBuildRSCCertificate.Enabled = (bool)(oListOperationSecurity[ToolBarItems.RAPBuilder]);

            // Export is enabled by the database write right only on panel and template lists, and
            // Export Selected follows the table there. On other lists Export is disabled and
            // Export Selected is left unchanged.
            if (m_eLists == Lists.PanelAccountList)
            {
                oMIExport.Enabled = CSecuritySettings.GetInstance().OperationAllowed(SecuredOperations.WriteDatabase);
                oMIExportSelected.Enabled = (bool)(oListOperationSecurity[ToolBarItems.ExportSelection]);
                // Only the panel list refreshes the builder and account assistant item states.
                UpdateRAPBuilderStatus();
                UpdateAccountAssistantMenuItemStatus();
            }
            else if (m_eLists == Lists.TemplateAccountList)
            {
                oMIExport.Enabled = CSecuritySettings.GetInstance().OperationAllowed(SecuredOperations.WriteDatabase);
                oMIExportSelected.Enabled = (bool)(oListOperationSecurity[ToolBarItems.ExportSelection]);
            }
            else
            {
                oMIExport.Enabled = false;
            }

            // The status bar is updated so its selected count matches the selection used above.
            UpdateStatusBar();
        }


        /// <summary>
        /// Update the status bar
        /// </summary>
        private void UpdateStatusBar()
        {
            // While logged in, the status text is built from the list's sort, the selection count,
            // the visible row count and the filter state.
            string sFilter = CConfigurationConstants.EMPTY_STRING;
            if (m_bLoginStatus)
            {
                // DataSource is null when no view is bound, and then the sort panel is left
                // unchanged.
                DataView oDView = (DataView)dgList.DataSource;


                if (oDView != null)
                {
                    // The sort column's name is the header of the column at index SortField in the
                    // first table style.
                    string sColumn = dgList.TableStyles[0].GridColumnStyles[(int)(oCurrentList.SortField)].HeaderText;
                    string sOrder = CConfigurationConstants.ASC;
                    // Only SortBy equal to ASC is shown as ascending. Any other value is shown as
                    // descending.
                    if (oCurrentList.SortBy == CConfigurationConstants.ASC)
                    {
                        sOrder = m_oResourceManger.GetResourceString(ResourceConstants.STRING715, CConfigurationConstants.ASC);
                    }
                    else
                    {
                        sOrder = m_oResourceManger.GetResourceString(ResourceConstants.STRING716, CConfigurationConstants.DESC);
                    }
                    sbpSortOrder.Text = m_oResourceManger.GetResourceString(ResourceConstants.STRING1976, ResourceConstants.STRING2070) + " - " + sColumn + " - " + sOrder;
                }

                // An existing user text containing "@" is kept, so a value such as an email
                // address set elsewhere is not replaced by the operator name.
                if (!(sbpUser.Text.Contains("@")))
                    sbpUser.Text = m_oLoggedOperator.UserName;

                // The template's BLANK_6 marker gets the selected count and BLANK_7 gets the
                // view's row count, which is 0 when unbound. For example, 2 selected of 15 rows
                // fills both markers before the filter text is appended.
                string sSelected = m_oResourceManger.GetResourceString(ResourceConstants.STRING1902, ResourceConstants.STRING2071).Replace(CDBConstants.BLANK_6, SelectedKeys(DeleteItems.SelectedItems).Count.ToString()).Replace(CDBConstants.BLANK_7, (oDView != null ? oDView.Count : 0).ToString());

                sFilter = GetFilterString(m_eLists);

                sbpSelected.Text = sSelected + sFilter;
            }
            else
            {
                // Logged out: the sort panel is cleared and the user panel shows a resource text
                // instead of a name.
                sbpSortOrder.Text = CConfigurationConstants.EMPTY_STRING;
                sbpUser.Text = m_oResourceManger.GetResourceString(ResourceConstants.STRING1898, ResourceConstants.STRING853);
            }
        }

        /// <summary>
        /// Gets the filter status text for the list
        /// </summary>
        private string GetFilterString(Lists iListEnum)
        {

            string sFilter = CConfigurationConstants.EMPTY_STRING;

            // Only the panel, activity and history lists have a filter state. Every other list
            // gets an empty string, so nothing is appended to the status text.
            switch (iListEnum)
            {
                case Lists.PanelAccountList:
                    if (m_iPanelFilterStatus == FilterStatus.FilterOn)
                    {
                        sFilter = CConfigurationConstants.FILTER_ON;
                    }
                    else
                    {
                        sFilter = CConfigurationConstants.FILTER_OFF;
                    }
                    break;
                case Lists.ActivityList:
                    if (m_iActivityFilterStatus == FilterStatus.FilterOn)
                    {
                        sFilter = CConfigurationConstants.FILTER_ON;
                    }
                    else
                    {
                        sFilter = CConfigurationConstants.FILTER_OFF;
                    }
                    break;
                case Lists.HistoryList:
                    if (m_iHistoryFilterStatus == FilterStatus.FilterOn)
                    {
                        sFilter = CConfigurationConstants.FILTER_ON;
                    }
                    else
                    {
                        sFilter = CConfigurationConstants.FILTER_OFF;
                    }
                    break;
                default:
                    {
                        sFilter = CConfigurationConstants.EMPTY_STRING;
                    }
                    break;
            }
            return sFilter;
        }

        /// <summary>
        /// Displays the first time dialog if the user does not exist
        /// </summary>
        public void DisplayFirstTimeDialog()
        {
            // The window is initialized and shown, then Application.Exit is called, so the login
            // flow and activity logging of DisplayDialog are not reached from here.
            CUtility.SetUniCodeFont(this.Controls);
            InitializeSettings();
            this.Show();
            Application.Exit();
        }

        /// <summary>
        /// Displays the dialog if the user exist
        /// </summary>
        public void DisplayDialog()
        {
            CUtility.SetUniCodeFont(this.Controls);
            // The splash screen's progress is advanced before settings are loaded.
            m_oSplash.UpdateOperation(CConfigurationConstants.PROGRESS_15);

            InitializeSettings();
            // InitializeSettings can set m_bExit, and in that case the icon, login and activity
            // log are skipped.
            if (m_bExit)
            {
                return;
            }
            Icon = CGlobalSettings.GetProjectIcon();

            // PerformLogin is async void and is not awaited. This method continues once
            // PerformLogin reaches its first await, so the login check below can run before a CIAM
            // sign-in completes.
            PerformLogin();

            if (m_bLoginStatus)
            {
                InitalizeSecuritySettings();
            }

            //Log to the applicaiton info
            CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.eStartRemoteProgrammer,
                m_oResourceManger.GetResourceString(ActivityConstants.STRING16, ActivityConstants.STRING168),
                m_oResourceManger.GetResourceString(ActivityConstants.STRING49, ActivityConstants.STRING50));
        }

        /// <summary>
        /// Destroys the form and initiates the closure process
        /// </summary>
        public void DestroyDialog()
        {
            // The database connection is closed before the form is closed.
            m_oDatabase.CloseConnection();
            this.Close();
        }

        /// <summary>
        /// Reads whether the sign in is disabled on this PC
        /// </summary>
        public bool ReadDisableCiamloginPC()
        {
            // Starts as false, so any path that never reaches the value check reports sign-in as
            // not disabled.
            bool disableCiamLogin = false;
            try
            {
                // The key is opened read-only, and a missing key returns null, which keeps the
                // default.
                RegistryKey oRegistryKey = Registry.LocalMachine.OpenSubKey(ConfigurationSettings.ConfigurationConstants.REGISTRYPATH_100, false);

                if (oRegistryKey != null)
                {
                    // Only the exact string ZEROSTRING counts as "not disabled"; any other value
                    // disables sign-in on this PC. A missing key gives false. A missing value
                    // makes GetValue return null, ToString then throws, and the catch also returns
                    // false.
                    if (oRegistryKey.GetValue(ConfigurationConstants.DISABLECIAMLOGIN_PC).ToString() == ConfigurationConstants.ZEROSTRING)
                    {
                        disableCiamLogin = false;
                    }
                    else
                    {
                        disableCiamLogin = true;
                    }
                }
                return disableCiamLogin;
            }
            catch (Exception)
            {
                return disableCiamLogin;
            }
        }

        public void PerformSoftmapping(string CaimGlobalGUID)
        {
            // The CIAM GUID, the CIAM user's email address and the logged-in operator are passed
            // together to the database manager to store a mapping.
            CDatabaseManager.GetInstance().SetSoftmapping(CaimGlobalGUID, CIAMLogin.CIAMUserEmailAddress, m_oLoggedOperator);
        }
        public void UpdateboschGlobalID(string CaimGlobalGUID, string Preferred_CaimGlobalGUID)
        {
            // Both GUIDs are passed on unchanged to UpdateSoftmapping.
            CDatabaseManager.GetInstance().UpdateSoftmapping(CaimGlobalGUID, Preferred_CaimGlobalGUID);
        }
        /// <summary>
        /// Common method to set the ciam and Allow CBSAuth/CloudPanel connections registry keys
        /// Method parameters:
        /// CiamEnabled - bool - Value to be set to a registry key - CiamEnabled
        /// AllowCBSAuthCloudPanelConnections - bool - Value to be set to a registry key - AllowCBSAuthCloudPanelConnections
        /// OSKMapped - bool - Value to be set to a registry key - OSKMapped
        /// </summary>
        public void SetCiamflagRegistryKey(bool CiamEnabled, bool AllowCBSAuthCloudPanelConnections, bool OSKMapped)
        {
            try
            {
                // The key is opened writable. If it is missing nothing is written, and any
                // exception, such as missing write access, is swallowed.
                RegistryKey oRegistryKey = Registry.LocalMachine.OpenSubKey(ConfigurationSettings.ConfigurationConstants.REGISTRYPATH_100, true);
                if (oRegistryKey != null)
                {
                    // SetValue stores a bool as a string value from ToString, so readers see the
                    // text "True" or "False", not a number.
                    oRegistryKey.SetValue(ConfigurationConstants.CIAMENABLED, CiamEnabled);
                    oRegistryKey.SetValue(ConfigurationConstants.ALLOWCBSAUTH, AllowCBSAuthCloudPanelConnections);
                    oRegistryKey.SetValue(ConfigurationConstants.OSKMAPPED, OSKMapped);
                }
            }
            catch (Exception)
            {
            }
        }

        private async void PerformLogin()
        {

            // The license controller is chosen once per login: the online controller when an
            // internet connection is found, otherwise the offline one.
            OfflineLicenseInstance.LicenseControllerInstance = s_CheckInternetConnection() ? (ILProtection)LicenseController.SharedInstance : (ILProtection)OfflineLicenseController.SharedInstance;


            // CIAM sign-in is used only when enabled in RPSManager and not disabled for this PC in
            // the registry. Otherwise the local Start path runs.
            bool ciamOn = ((RPSManager.GetInstance().CIAMEnabled) && (!ReadDisableCiamloginPC()));
            if (ciamOn)
            {
                // The web services interface must give a service URL, which is written to
                // m_soscrucisburl100. If this returns false, neither CIAM sign-in nor Start runs.
                if (ServiceURL100(RPSManager.GetInstance().InterfaceServiceManager.GetWebServicesInterface(), out m_soscrucisburl100))
                {
                    // The splash screen is updated, and for a new CIAM user the main window is
                    // hidden before the sign-in page loads.
                    this.SplashScreenProcess(true, false);
                    if (CIAMLogin.New_User)
                        this.Hide();

                    //Set to True if requested to login during 2FA
                    m_bRefreshCiamLoginPage = CRamvController.GetInstance().Prompt2Factor;

                    // Control returns to the caller here while the CIAM login page loads.
                    await LoadCIAMLogin();
                }
            }
            else
            {
                Start();
            }
        }

        /// <summary>
        /// Writes the client id, the client secret and the azure url to the registry
        /// </summary>
        /// <param name="sClientId"></param>
        /// <param name="sClientSecret"></param>
        /// <param name="dynamic_azure_url"></param>
        private void SetAttributesToRegistry(string sClientId, string sClientSecret, string dynamic_azure_url)
        {
            // Declared outside the try so the finally block can close it even when a SetValue call
            // throws. There is no catch, so exceptions reach the caller.
            RegistryKey oRegistryKey = null;
            try
            {
                oRegistryKey = Registry.LocalMachine.OpenSubKey(ConfigurationSettings.ConfigurationConstants.REGISTRYPATH_100, true);
                if (oRegistryKey != null)
                {
                    oRegistryKey.SetValue(ConfigurationConstants.CLIENTID, sClientId);
                    oRegistryKey.SetValue(ConfigurationConstants.CLIENTSECRET, sClientSecret);
                    // A null URL is written as an empty string, so the value is always overwritten
                    // and never left from an earlier run.
                    if (dynamic_azure_url != null)
                    {
                        oRegistryKey.SetValue(ConfigurationConstants.DYNAMICAZUREURL, dynamic_azure_url);
                    }
                    else
                    {
                        oRegistryKey.SetValue(ConfigurationConstants.DYNAMICAZUREURL, CConfigurationConstants.EMPTY_STRING);
                    }
                }
            }
            finally
            {
                if (oRegistryKey != null)
                {
                    oRegistryKey.Close();
                }
            }
        }
    }
}
