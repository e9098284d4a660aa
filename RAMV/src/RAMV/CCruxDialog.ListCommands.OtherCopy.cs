/*
 * Handles the menu, toolbar, combo box and grid events of the main list window, and routes most of
 * them into RefreshList or PerformToolBarClick with a Lists or ToolBarItems value. The current
 * list kind in m_eLists, the per-list filter objects and the m_bShowFilterFor… flags are shared
 * state. Click handlers set those flags before RefreshList runs, and Filter writes the resulting
 * on/off status back afterwards. Report handlers pick one of two reporter objects from the
 * account's PanelSource, and always finish by clearing the reporter and restoring normal status.
 * Grid mouse and key handlers refresh menu states, sorting and the right-click context menu.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using I = f;

using Microsoft.IdentityModel.Tokens;

using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.ExceptionHandler.Exceptions;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RAMV.RAMVTypeLib;
using RAMV.Report;
using RAMV.StartUp;
using RAMV.UTIL;

using RpsConfigurationServices;

using RPSLicensing.Common;
using RPSLicensing.ResourceAccess;
using RPSLicensing.SDKS;

using RalsaRa;

using RPSOSDialog = RAMV.RAMVControls.CRPSOSD;
using RPSOSDSharedData = RAMV.RAMVControls.CRPSOSDSharedData;

namespace RAMV
{
    public partial class CCruxDialog : Form
    {

        #region Form Methods


        /// <summary>
        /// Shows the filter dialog that matches m_eLists and returns its DialogResult. The filter
        /// object kept for that list is passed in, so the dialog edits state that lasts across
        /// calls. On OK, the list's FilterStatus field is recomputed from that stored object's
        /// IsFileterON. For any other list kind, no dialog is shown and Cancel is returned.
        /// </summary>
        private System.Windows.Forms.DialogResult Filter()
        {
            try
            {
                // At most one of these two locals is used, depending on whether the current list
                // is the panel list.
                CFilterData oFilterData = null;
                CFilterDataPanel oFilterDataPanelData = null;

                System.Windows.Forms.DialogResult eRetVal = System.Windows.Forms.DialogResult.Cancel;

                // Both dialogs are built up front, but only one of them is displayed, chosen by
                // the switch below.
                CFilterDialog oFilter = new CFilterDialog(m_eLists);
                CFilterDialogPanel oFilterDialogPanel = new CFilterDialogPanel(m_eLists);

                // The panel dialog's ShowDialogOnStartup is seeded from a registry value that
                // defaults to 1 when absent. Any non-zero number maps to true through
                // Convert.ToBoolean.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(I.dp.aph(), true);
                if (key != null)
                {
                    int ishowdialog = Convert.ToInt32(key.GetValue(I.dp.dmm(), 1));
                    oFilterDialogPanel.ShowDialogOnStartup = Convert.ToBoolean(ishowdialog);
                }

                switch (m_eLists)
                {
                    case Lists.HistoryList:
                        // Each list keeps its own filter object, created lazily on first use and
                        // reused afterwards. A history filter therefore survives switching to
                        // another list and back.
                        if (m_oFilterDataHistory == null)
                        {
                            m_oFilterDataHistory = new CFilterData();
                        }
                        oFilterData = m_oFilterDataHistory;
                        oFilter.FilterData = oFilterData;
                        eRetVal = oFilter.DisplayDialog();
                        break;

                    case Lists.ActivityList:
                        if (m_oFilterDataActivity == null)
                        {
                            m_oFilterDataActivity = new CFilterData();
                        }

                        oFilterData = m_oFilterDataActivity;
                        oFilter.FilterData = oFilterData;
                        eRetVal = oFilter.DisplayDialog();
                        break;

                    case Lists.PanelAccountList:
                        if (m_oFilterDataPanel == null)
                        {
                            m_oFilterDataPanel = new CFilterDataPanel();
                        }

                        oFilterDataPanelData = m_oFilterDataPanel;
                        oFilterDialogPanel.FilterData = oFilterDataPanelData;
                        eRetVal = oFilterDialogPanel.DisplayDialog();
                        break;
                }

                // Filter status is only updated on OK, so cancelling leaves the previous
                // FilterOn/FilterOff value in place.
                if (eRetVal == System.Windows.Forms.DialogResult.OK)
                {
                    if (m_eLists.Equals(Lists.PanelAccountList))
                    {
                        oFilterDataPanelData = oFilterDialogPanel.FilterData;

                        // The status is read from the stored field rather than the local copy,
                        // which works because that same object was handed to the dialog as its
                        // FilterData.
                        if (m_oFilterDataPanel != null && m_oFilterDataPanel.IsFileterON)
                        {
                            m_iPanelFilterStatus = FilterStatus.FilterOn;
                        }
                        else
                        {
                            m_iPanelFilterStatus = FilterStatus.FilterOff;
                        }

                        // Only on OK for the panel list is the startup flag written back, as 1 or
                        // 0, so the setting made in the dialog persists for the next call.
                        key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(I.dp.aph(), true);
                        if (key != null)
                        {
                            int iShowDialogOnStartup = (oFilterDialogPanel.ShowDialogOnStartup == true) ? 1 : 0;
                            key.SetValue(I.dp.dmm(), iShowDialogOnStartup, Microsoft.Win32.RegistryValueKind.String);
                            key.Close();
                        }
                    }
                    else
                    {
                        oFilterData = oFilter.FilterData;
                        if (m_eLists == Lists.ActivityList)
                        {
                            if (m_oFilterDataActivity != null && m_oFilterDataActivity.IsFileterON)
                            {
                                m_iActivityFilterStatus = FilterStatus.FilterOn;
                            }
                            else
                            {
                                m_iActivityFilterStatus = FilterStatus.FilterOff;
                            }
                        }
                        else if (m_eLists == Lists.HistoryList)
                        {
                            if (m_oFilterDataHistory != null && m_oFilterDataHistory.IsFileterON)
                            {
                                m_iHistoryFilterStatus = FilterStatus.FilterOn;
                            }
                            else
                            {
                                m_iHistoryFilterStatus = FilterStatus.FilterOff;
                            }
                        }
                    }
                }

                return eRetVal;
            }
            catch (Exception exception)
            {
                CErrorLog.GetInstance().ShowMessage(exception);
                return System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// A null history filter means no filter has been set up yet. The flag is raised before
        /// RefreshList so the refresh can act on it.
        /// </summary>
        private void oMIHistory_Click(object sender, System.EventArgs e)
        {
            if (m_oFilterDataHistory == null)
            {
                m_bShowFilterForHistory = true;
            }
            RefreshList(Lists.HistoryList);
        }

        /// <summary>
        /// The operator and time-window lists carry no filter, so these handlers only switch lists.
        /// </summary>
        private void oMIOperators_Click(object sender, System.EventArgs e)
        {
            RefreshList(Lists.OperatorList);
        }

        private void oMIWindows_Click(object sender, System.EventArgs e)
        {
            RefreshList(Lists.TimeWindowList);
        }
        #region Added for Enterprise

        /// <summary>
        /// Function Returns True in Case there is a change detecte.
        /// </summary>
        /// <returns></returns>
        private bool IsDataChanged()
        {
            switch (m_eLists)
            {
                case Lists.TimeWindowList:
                    CTimeWindowData oTimeWindow = (CTimeWindowData)m_oDataView.Data;
                    if (oTimeWindow.Dirty)
                    {
                        return true;
                    }
                    break;

                case Lists.HistoryList:
                    CHistoryData oHistoryData = (CHistoryData)m_oDataView.Data;
                    if (oHistoryData.Dirty)
                    {
                        return true;
                    }
                    break;

                case Lists.OperatorList:
                    COperatorData oOperatorData = (COperatorData)m_oDataView.Data;
                    if (oOperatorData.Dirty)
                    {
                        return true;
                    }
                    break;

                case Lists.PanelAccountList:
                    CAccountData oPanelData = (CAccountData)m_oDataView.Data;
                    if (oPanelData.Dirty)
                    {
                        return true;
                    }
                    break;

                // Panel and template lists both store CAccountData, so they share the same check.
                case Lists.TemplateAccountList:
                    CAccountData oTemplateData = (CAccountData)m_oDataView.Data;
                    if (oTemplateData.Dirty)
                    {
                        return true;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Same lazy-filter pattern as the history handler, applied to the panel list.
        /// </summary>
        private void oMIPanels_Click(object sender, System.EventArgs e)
        {
            if (m_oFilterDataPanel == null)
            {
                m_bShowFilterForPanel = true;
            }
            RefreshList(Lists.PanelAccountList);
        }

        private void oMIActivities_Click(object sender, System.EventArgs e)
        {
            if (m_oFilterDataActivity == null)
            {
                m_bShowFilterForActivity = true;
            }
            RefreshList(Lists.ActivityList);
        }
        #endregion
        /// <summary>
        /// Function to open Bosch Security Manager Application
        /// </summary>
        private void ManageBoschSecurityManager()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                bool InternetAvailability = NetworkTest.CheckInternetavailability();
                if (!InternetAvailability)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(I.dp.amu(), I.dp.amv()), I.dp.amp(), MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }

                RPSManager rpsManager = DataStorage.RPSManager.GetInstance();

                // An empty URL triggers one call to GetAppSettings, which is expected to fill
                // MobyURL on the shared RPSManager instance. If it is still empty afterwards, a
                // warning is shown instead of starting a process.
                if (string.IsNullOrEmpty(rpsManager.MobyURL))
                {
                    RPSManagerServiceHandler oRPSManager = new RPSManagerServiceHandler(rpsManager.OnlineServiceKey);

                    oRPSManager.GetAppSettings(rpsManager.RPSIdentifier, rpsManager.DealerID, m_boschAgent, rpsManager.OnlineServiceKey);

                    if (string.IsNullOrEmpty(rpsManager.MobyURL))
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(I.dp.dmn(), I.dp.dmo()), I.dp.amp(), MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Failures of Process.Start are caught here, so they are logged and reported with
                // the same resource message as the outer handler.
                try
                {
                    Process.Start(rpsManager.MobyURL);

                }
                catch (Exception ex)
                {
                    CLogFileManager.GetInstance().WriteExceptionLog(ex, I.dp.czq(), I.dp.dmp());
                    CErrorLog.GetInstance().ShowMessage(new Exception(m_oResourceManger.GetResourceString(I.dp.dmn(), I.dp.dmo()), ex));
                    return;
                }
            }
            catch (Exception ex)
            {
                CLogFileManager.GetInstance().WriteExceptionLog(ex, I.dp.czq(), I.dp.dmp());
                CErrorLog.GetInstance().ShowMessage(new Exception(m_oResourceManger.GetResourceString(I.dp.dmn(), I.dp.dmo()), ex));
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

        }
        /// <summary>
        /// Deletes rows from the current list and then refreshes both the list and the links.
        /// Screen settings are saved first, so column layout is kept across the refresh.
        /// </summary>
        private void Delete(DeleteItems eDeleteItems)
        {
            ArrayList oKeys = new ArrayList();
            SaveScreenSettings(m_eLists);
            // For DeleteItems.All, an empty key list is passed and the selection is never read.
            if (eDeleteItems == DeleteItems.All)
            {
                oCurrentList.Delete(oKeys);
                RefreshList();
                RefreshLinks();
                return;
            }

            oKeys = SelectedKeys(eDeleteItems);

            // When the list's table name matches this fixed value, the logged-in operator's own
            // GUID is dropped from the keys after an information message. The remaining keys are
            // still deleted. If that GUID was the only key, the count becomes 0 and nothing is
            // deleted.
            if ((oCurrentList.TableName) == I.dp.djq())
            {
                if (oKeys.Contains(m_oLoggedOperator.GUID))
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(I.dp.dmq(), I.dp.dmr()), m_oResourceManger.GetResourceString(I.dp.cfc(), I.dp.cfd()), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    oKeys.Remove(m_oLoggedOperator.GUID);
                }
            }

            if (oKeys.Count != 0)
            {
                // The help keyword is switched to the list's delete topic before Delete runs, so
                // help opened during the deletion shows that topic.
                m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
                m_oHelpProvider.SetHelpKeyword(this, oCurrentList.DeleteHelpString);
                oCurrentList.Delete(oKeys);
                RefreshList();
                RefreshLinks();
            }
        }

        private void EnterpriseSolution()
        {
        }
        private void oMITemplates_Click(object sender, System.EventArgs e)
        {
            RefreshList(Lists.TemplateAccountList);
        }

        /// <summary>
        /// Returns false when DateTime.Parse succeeds and true when it throws, so true means the
        /// text could not be parsed. Parsing follows the current culture. For example, "31/31/2020"
        /// throws a FormatException and returns true, and a null string throws
        /// ArgumentNullException and also returns true. The exception is only shown when
        /// bDisplayMessageBox is set.
        /// </summary>
        public static bool ValidateDateTime(string sDateTime, bool bDisplayMessageBox)
        {
            try
            {
                DateTime oDateTime = DateTime.Parse(sDateTime);
                return false;
            }
            catch (Exception exception)
            {
                if (bDisplayMessageBox)
                {
                    CErrorLog.GetInstance().ShowMessage(exception);
                }
                return true;
            }
        }

        private void oMISystemNote_Click(object sender, System.EventArgs e)
        {
            try
            {
                CSystemNotes dlg = new CSystemNotes();
                dlg.DisplayDialog();
            }
            catch (Exception exception)
            {
                CErrorLog.GetInstance().ShowMessage(exception);
            }
        }

        /// <summary>
        /// This method is called to display the change password dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void oMIChangePassword_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog receives the logged-in operator, so the password change applies to
                // that operator.
                CPassword dlg = new CPassword();
                dlg.Operator = m_oLoggedOperator;
                dlg.DisplayDialog();
            }
            catch (Exception exception)
            {
                CErrorLog.GetInstance().ShowMessage(exception);
            }
        }

        /// <summary>
        /// Button.Tag is unboxed as an int holding a Lists value, and any other Tag type throws. As
        /// with the menu handlers, the show-filter flag is raised only for filterable lists whose
        /// filter object is still null.
        /// </summary>
        private void tbQuickTraverse_ButtonClick(object oSender, ToolBarButtonClickEventArgs oToolBarButtonClickEventArgs)
        {
            int iTag = ((int)(oToolBarButtonClickEventArgs.Button.Tag));
            if ((iTag == (int)Lists.ActivityList) && (m_oFilterDataActivity == null))
            {
                m_bShowFilterForActivity = true;
            }
            if ((iTag == (int)Lists.HistoryList) && (m_oFilterDataHistory == null))
            {
                m_bShowFilterForHistory = true;
            }
            if ((iTag == (int)Lists.PanelAccountList) && (m_oFilterDataPanel == null))
            {
                m_bShowFilterForPanel = true;
            }

            RefreshList((Lists)iTag);
        }

        private void UpdateListChange(int iTag)
        {
            RefreshList((Lists)iTag);
        }

        /// <summary>
        /// Maps the combo text back to a list by comparing it with each list's resource string,
        /// then switches to that list. Text that matches none leaves iTag at -1, so no refresh
        /// happens, although the View/Open captions are still set to the non-panel wording.
        /// </summary>
        private void cmbLists_SelectedIndexChanged(Object oSender, EventArgs oEventArgs)
        {
            // When the quick access bar changed the selection, it has already switched the list.
            // The flag is cleared and this one event is ignored so the refresh does not run twice.
            if (m_bFromQuickAccessBar)
            {
                m_bFromQuickAccessBar = false;
                return;
            }
            string sListItemTapped = cmbLists.Text;

            int iTag = -1;

            if (m_oResourceManger.GetResourceString(I.dp.dgm(), I.dp.dgn()) == sListItemTapped)

            {
                iTag = (int)Lists.PanelAccountList;
            }
            else if ((m_oResourceManger.GetResourceString(I.dp.dgo(), I.dp.dgp())) == sListItemTapped)
            {
                iTag = (int)Lists.HistoryList;
            }
            else if (m_oResourceManger.GetResourceString(I.dp.dgs(), I.dp.dgt()) == sListItemTapped)
            {
                iTag = (int)Lists.EnterpriseSolution;
            }
            else if (m_oResourceManger.GetResourceString(I.dp.dgq(), I.dp.dgr()) == sListItemTapped)
            {
                iTag = (int)Lists.TemplateAccountList;
            }
            else if (m_oResourceManger.GetResourceString(I.dp.dgu(), I.dp.dgv()) == sListItemTapped)
            {
                iTag = (int)Lists.ActivityList;
            }
            else if (m_oResourceManger.GetResourceString(I.dp.dgw(), I.dp.dgx()) == sListItemTapped)
            {
                iTag = (int)Lists.OperatorList;
            }

            // Only the panel list uses its own captions for the View and Open menu items, and
            // every other list uses the shared pair.
            if (iTag == (int)Lists.PanelAccountList)
            {
                oMIView.Text = m_oResourceManger.GetResourceString(I.dp.dce(), I.dp.cwi());
                oMIOpen.Text = m_oResourceManger.GetResourceString(I.dp.dcg(), I.dp.cwk());
            }
            else
            {
                oMIView.Text = m_oResourceManger.GetResourceString(I.dp.dms(), I.dp.dmt());
                oMIOpen.Text = m_oResourceManger.GetResourceString(I.dp.dmu(), I.dp.dmv());
            }

            if (iTag != -1)
            {
                UpdateListChange(iTag);
            }
        }

        /// <summary>
        /// Used tohhandle mouse right-click over the datagrid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgList_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Handles right-click selection, column-header sorting, and the bHeaderSelected
                // flag for later grid handlers.
                DataGrid.HitTestInfo oHitTest = dgList.HitTest(e.X, e.Y);
                if (e.Button == MouseButtons.Right)
                {
                    t.Hide(dgList);
                    t.RemoveAll();
                    // A right-click on a row moves the selection to that row only when exactly one
                    // key is selected. With several rows selected, the multi-selection is kept.
                    if (oHitTest.Row != -1 && SelectedKeys(DeleteItems.SelectedItems).Count == 1)
                    {
                        ((DataGrid)dgList).UnSelect(((DataGrid)dgList).CurrentCell.RowNumber);
                        ((DataGrid)dgList).Select(oHitTest.Row);
                        ((DataGrid)dgList).CurrentCell = new DataGridCell(oHitTest.Row, oHitTest.Column);
                    }
                }
                // Clicks on a resize handle are excluded, so resizing a column does not also
                // re-sort it.
                if (oHitTest.Type != DataGrid.HitTestType.ColumnResize)
                {
                    if (oHitTest.Type == DataGrid.HitTestType.ColumnHeader)
                    {
                        bHeaderSelected = true;
                        oCurrentList.SortField = oHitTest.Column;
                        ViewSort();
                    }
                }
                // bHeaderSelected ends up false only for a non-right click on a row header. Every
                // right click forces it to true.
                if (oHitTest.Type == DataGrid.HitTestType.RowHeader)
                {
                    bHeaderSelected = false;
                }
                else
                {
                    bHeaderSelected = true;
                }
                if (e.Button == MouseButtons.Right)
                {
                    bHeaderSelected = true;
                }
            }
            catch (Exception exception)
            {
                CErrorLog.GetInstance().ShowMessage(exception);
            }
        }

        /// <summary>
        /// Re-sorts the grid's DataView on the current list's SortField and SortBy, keeping the
        /// selected row. The key is captured only when the table has rows, and it is re-selected
        /// after sorting because changing Sort reorders the rows.
        /// </summary>
        private void ViewSort()
        {
            DataView dv = (DataView)dgList.DataSource;
            DataTable dt = dv.Table;

            string sSelectedKey = I.dp.aak();
            if (dt.Rows.Count != 0)
            {
                sSelectedKey = this.SelectedKey;
            }

            // The sort expression is the column name, then a fixed separator, then SortBy, which
            // is the form DataView.Sort expects (column then direction).
            dv.Sort = dt.Columns[oCurrentList.SortField] + I.dp.aax() + oCurrentList.SortBy;

            if (sSelectedKey != I.dp.aak())
            {
                SelectRowByValue(sSelectedKey);
            }
            UpdateStatusBar();
        }

        /// <summary>
        /// Creates the view object based on the listtype selected.
        /// </summary>
        /// <param name="type"></param>
        private void CreateViewObject(string type)
        {
            switch (m_eLists)
            {
                case Lists.PanelAccountList:

                    m_oDataView = new CPanelDataView(type);
                    m_oDataView.OperatorData = m_oLoggedOperator;
                    // Panel and template views each receive their own "new" flag, m_bIsNew or
                    // m_bIsNewTemplate, before their data is set.
                    m_oDataView.IsNew = m_bIsNew;
                    m_oDataView.Data = CAccountData.Create();
                    break;

                case Lists.TemplateAccountList:

                    m_oDataView = new CTemplateDataView(type);
                    m_oDataView.OperatorData = m_oLoggedOperator;
                    m_oDataView.IsNewTemplate = m_bIsNewTemplate;
                    m_oDataView.Data = CAccountData.Create();
                    break;
                case Lists.OperatorList:

                    m_oDataView = new COperatorDataView();
                    m_oDataView.OperatorData = m_oLoggedOperator;
                    m_oDataView.Data = COperatorData.Create();
                    break;
                case Lists.HistoryList:

                    m_oDataView = new CHistoryDataView();
                    m_oDataView.OperatorData = m_oLoggedOperator;
                    m_oDataView.Data = CHistoryData.Create();
                    break;
                case Lists.ActivityList:

                    m_oDataView = new CActivityDataView();
                    m_oDataView.OperatorData = m_oLoggedOperator;
                    m_oDataView.Data = CActivityData.Create();
                    break;

                case Lists.TimeWindowList:

                    m_oDataView = new CTimeWindowDataViewDialog();
                    m_oDataView.OperatorData = m_oLoggedOperator;
                    m_oDataView.Data = CTimeWindowData.Create();
                    break;
            }
        }

        private void oMIAboutRemoteProgrammer_Click(object sender, System.EventArgs e)
        {
            try
            {
                CAbout dlg = new CAbout();
                dlg.DisplayDialog();
            }
            catch (Exception exception)
            {
                CErrorLog.GetInstance().ShowMessage(exception);
            }
        }

        /// <summary>
        /// Called when a key is released in the dglist, used to refresh
        /// the menu states for the current selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgList_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                UpdateListOperationSecurity();
                UpdateRAPBuilderStatus();
                UpdateAccountAssistantMenuItemStatus();
                dglist_Clicked(null, null);
            }
            catch (Exception exception)
            {
                CErrorLog.GetInstance().ShowMessage(exception);
            }
        }

        private void oMINew_Click(object sender, System.EventArgs e)
        {
            PerformToolBarClick(ToolBarItems.New);
        }

        private void oMIView_Click(object sender, System.EventArgs e)
        {
            PerformToolBarClick(ToolBarItems.View);
        }

        private void oMIDelete_Click(object sender, System.EventArgs e)
        {
            PerformToolBarClick(ToolBarItems.Delete);
        }

        private void oMILocate_Click(object sender, System.EventArgs e)
        {
            PerformToolBarClick(ToolBarItems.Locate);
        }

        private void oMIOpen_Click(object sender, System.EventArgs e)
        {
            // The flag is set before the toolbar Open runs, so that operation sees it as coming
            // from this menu item.
            OpenExpertPanelView = true;
            PerformToolBarClick(ToolBarItems.Open);
        }

        private void oMIFilter_Click(object sender, System.EventArgs e)
        {
            PerformToolBarClick(ToolBarItems.Filter);
        }

        private void oMIEnterpriseSoln_Click(System.Object sender, System.EventArgs e)
        {
            PerformToolBarClick(ToolBarItems.EnterpriseSolution);
        }

        private void oMIDeleteView_Click(System.Object sender, System.EventArgs e)
        {
            PerformToolBarClick(ToolBarItems.DeleteView);
        }

        /// <summary>
        /// Refreshes menu enablement on every mouse-up. On a right click over a cell, it builds a
        /// context menu from the Operations menu.
        /// </summary>
        private void dgList_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                DataGrid.HitTestInfo oHitTest = dgList.HitTest(e.X, e.Y);
                UpdateListOperationSecurity();
                UpdateRAPBuilderStatus();
                UpdateAccountAssistantMenuItemStatus();
                if (oHitTest.Type == DataGrid.HitTestType.Cell)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        UpdateUnattendedStatus();
                        UpdateCloudSatus();
                        UpdateRAPBuilderStatus();
                        UpdateAccountAssistantMenuItemStatus();
                        ContextMenu oContextMenu = new ContextMenu();
                        // Items are cloned so the originals stay in the main menu. One item, the
                        // one compared against here, is left out of the context menu.
                        foreach (MenuItem oItem in oMIOperations.MenuItems)
                        {
                            if (!oItem.Equals(oMIManageBoschSecurityManager))
                                oContextMenu.MenuItems.Add(oItem.CloneMenu());
                        }
                        switch (m_eLists)
                        {
                            // Only account-based lists get the separator and the export-selected
                            // entry at the end of the context menu.
                            case Lists.PanelAccountList:
                            case Lists.TemplateAccountList:
                            {
                                oContextMenu.MenuItems.Add(oMIListsSeparator.CloneMenu());
                                oContextMenu.MenuItems.Add(oMIExportSelected.CloneMenu());
                                break;
                            }
                        }

                        oContextMenu.Show(dgList, new Point(e.X, e.Y));
                    }
                }
            }
            catch (Exception exception)
            {
                CErrorLog.GetInstance().ShowMessage(exception);
            }
        }

        /// <summary>
        /// Adds a link for the selected account, keyed on the account name and the logged-in
        /// operator's GUID. An existing record makes GetRecord succeed and nothing is inserted, so
        /// the same link cannot be added twice. Only NoRecordException leads to the insert.
        /// </summary>
        private void oMIMakeLink_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sName = I.dp.aak();
                // Select is cast to CAccountData, so this handler assumes an account list is
                // showing. On other lists, the cast throws and the outer catch reports it.
                sName = ((CAccountData)oCurrentList.Select(SelectedKey)).Name;
                System.Collections.ArrayList oKeys = new System.Collections.ArrayList();
                oKeys.Add(sName);
                oKeys.Add(m_oLoggedOperator.GUID);
                try
                {
                    CDatabaseManager.GetInstance().GetRecord(DataType.LinksList, oKeys);
                }
                catch (NoRecordException)
                {
                    CLinksData oLink = CLinksData.Create();
                    oLink.OperatorGUID = m_oLoggedOperator.GUID;
                    oLink.GUID = CUtility.GetGUID();
                    // The stored Key is the name wrapped by the same fixed string on both sides,
                    // while Caption holds the bare name.
                    oLink.Key = I.dp.aat() + sName + I.dp.aat();
                    oLink.Caption = sName;
                    CDatabaseManager.GetInstance().InsertRecord(DataType.LinksList, oLink);
                    RefreshLinks();
                }
            }
            catch (Exception exception)
            {
                CErrorLog.GetInstance().ShowMessage(exception);
            }
        }

        private void dgList_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter in the grid runs the same default operation as a double click would
            // trigger through PerformDefaultOperation.
            if (e.KeyChar == '\r')
            {
                PerformDefaultOperation();
            }
        }

        private void oMIRemoteProgrammerHelp_Click(object sender, System.EventArgs e)
        {
            // Blanks the help keyword while showing general help, then restores the saved keyword
            // so context help stays unchanged.
            String sHelpKeyword = m_oHelpProvider.GetHelpKeyword(this);
            m_oHelpProvider.SetHelpKeyword(this, I.dp.aak());
            Help.ShowHelp(this, m_oHelpProvider.HelpNamespace, m_oHelpProvider.GetHelpNavigator(this));
            m_oHelpProvider.SetHelpKeyword(this, sHelpKeyword);
        }

        private void oMISystemNoteReport_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetBusyStatus();
                // The report is only started when the system-notes table has rows. Otherwise an
                // information message is shown and normal status is restored before returning.
                DataTable dt = CDatabaseManager.GetInstance().GetDataTable(
                                                TableType.SystemNotes,
                                                ConditionType.None,
                                                I.dp.aks());
                if (dt.Rows.Count == 0)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(I.dp.dmw(), I.dp.dmx()),
                    m_oResourceManger.GetResourceString(I.dp.cfc(), I.dp.cfd()), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    SetNormalStatus();
                    return;
                }

                // The registry value is written before InitiaiseReporter_NET, so the reporter is
                // set up after the setting is in place. The reporter is then released and a
                // collection forced.
                CUOMSettings.WriteRegistry(I.dp.dkc(), I.dp.dkd(), I.dp.air());
                InitiaiseReporter_NET();
                m_oReporterNet.StartSystemNoteReport();
                m_oReporterNet = null;
                GC.Collect();
                SetNormalStatus();
            }
            catch (Exception exception)
            {
                SetNormalStatus();
                CErrorLog.GetInstance().ShowMessage(exception);
            }
        }

        /// <summary>
        /// Reports the notes of the selected account. It returns early with a message when the grid
        /// is empty or the account has no customer note record. Which reporter is used depends on
        /// PanelSource: 0 uses m_oReporter and 2 uses m_oReporterNet, and other values show a
        /// message. The finally block restores normal status on every path, including those
        /// returns.
        /// </summary>
        private void oMIAccountNoteReport_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataView dv = (DataView)dgList.DataSource;
                DataTable dt = dv.Table;

                if (dt.Rows.Count == 0)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(I.dp.dmy(), I.dp.dmz()), m_oResourceManger.GetResourceString(I.dp.cfc(), I.dp.cfd()), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                SetBusyStatus();

                IData oData = (IData)oCurrentList.Select(SelectedKey);
                if (((CAccountData)oData).PanelSource == 0)
                {
                    m_oHelpProvider.SetShowHelp(this, false);
                    string sPanelGUID = ((CAccountData)oData).GUID;
                    try
                    {
                        ArrayList oKeys = new ArrayList();
                        oKeys.Add(sPanelGUID);
                        oKeys.Add((int)AccountNoteType.CustomerRTSNote);
                        // The lookup is used only as an existence check, because a
                        // NoRecordException means there is nothing to report.
                        CDatabaseManager.GetInstance().GetRecord(RAMV.DataBaseManager.DataType.AccountNotesList, oKeys);
                    }
                    catch (NoRecordException)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(I.dp.dmy(), I.dp.dmz()), m_oResourceManger.GetResourceString(I.dp.cfc(), I.dp.cfd()), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // Source 0 writes a different registry value from source 2 before creating its
                    // reporter, and it also turns off help for this form first.
                    CUOMSettings.WriteRegistry(I.dp.dkc(), I.dp.dkd(), I.dp.bao());
                    InitiaiseReporter(sPanelGUID);
                    m_oReporter.PanelGUID = sPanelGUID;
                    m_oReporter.StartAccountNoteReport();
                    m_oReporter = null;
                    GC.Collect();
                }
                else if (((CAccountData)oData).PanelSource == 2)
                {
                    string sPanelGUID = ((CAccountData)oData).GUID;
                    try
                    {
                        ArrayList oKeys = new ArrayList();
                        oKeys.Add(sPanelGUID);
                        oKeys.Add((int)AccountNoteType.CustomerRTSNote);
                        CDatabaseManager.GetInstance().GetRecord(RAMV.DataBaseManager.DataType.AccountNotesList, oKeys);
                    }
                    catch (NoRecordException)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(I.dp.dmy(), I.dp.dmz()), m_oResourceManger.GetResourceString(I.dp.cfc(), I.dp.cfd()), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    CUOMSettings.WriteRegistry(I.dp.dkc(), I.dp.dkd(), I.dp.air());
                    InitiaiseReporter_NET();
                    m_oReporterNet.PanelGUID = sPanelGUID;
                    m_oReporterNet.StartAccountNoteReport();
                    m_oReporterNet = null;
                    GC.Collect();
                }
                else
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(I.dp.dna(), I.dp.dnb()), m_oResourceManger.GetResourceString(I.dp.cfc(), I.dp.cfd()), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                CErrorLog.GetInstance().ShowMessage(exception);
            }
            finally
            {
                SetNormalStatus();
            }
        }

        /// <summary>
        /// Shows a message when the grid is empty, so PanelReportClick is never called without a
        /// row to select.
        /// </summary>
        private void oMIPanelReport_Click(object sender, System.EventArgs e)
        {
            DataView dv = (DataView)dgList.DataSource;
            DataTable dt = dv.Table;
            if (dt.Rows.Count == 0)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(I.dp.dnc(), I.dp.dnd()), m_oResourceManger.GetResourceString(I.dp.cfc(), I.dp.cfd()), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                PanelReportClick(SelectedKey);
            }
        }

        /// <summary>
        /// Produces the panel report for the given key, using the same PanelSource split as the
        /// account-note report. Source 0 uses m_oReporter and source 2 uses m_oReporterNet, each
        /// with its own registry value. Other sources show a message. Busy status is set first and
        /// undone in finally.
        /// </summary>
        private void PanelReportClick(object oSelectedKey)
        {
            try
            {
                SetBusyStatus();

                IData oData = (IData)oCurrentList.Select(oSelectedKey);
                string sPanelGUID = ((CAccountData)oData).GUID;
                if (((CAccountData)oData).PanelSource == 0)
                {
                    CUOMSettings.WriteRegistry(I.dp.dkc(), I.dp.dkd(), I.dp.bao());
                    m_oHelpProvider.SetShowHelp(this, false);
                    InitiaiseReporter(sPanelGUID);
                    m_oReporter.PanelGUID = sPanelGUID;
                    m_oReporter.StartPanelReport();
                    m_oReporter = null;
                    GC.Collect();
                }
                else if (((CAccountData)oData).PanelSource == 2)
                {
                    CUOMSettings.WriteRegistry(I.dp.dkc(), I.dp.dkd(), I.dp.air());
                    InitiaiseReporter_NET();
                    m_oReporterNet.PanelGUID = sPanelGUID;
                    m_oReporterNet.StartPanelReport();
                    m_oReporterNet = null;
                    GC.Collect();
                }
                else
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(I.dp.dne(), I.dp.dnf()), m_oResourceManger.GetResourceString(I.dp.cfc(), I.dp.cfd()), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                CErrorLog.GetInstance().ShowMessage(exception);
            }
            finally
            {
                SetNormalStatus();
            }
        }

        /// <summary>
        /// Prints the visible list. An empty grid shows a message and stops. Otherwise m_oReporter
        /// is created first with an empty GUID, ahead of the list report dialog.
        /// </summary>
        private void oMIPrint_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataView dv = (DataView)dgList.DataSource;
                DataTable dt = dv.Table;
                if (dt.Rows.Count == 0)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(I.dp.dng(), I.dp.dnh()), m_oResourceManger.GetResourceString(I.dp.cfc(), I.dp.cfd()), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                InitiaiseReporter(string.Empty);
                // Only on OK are the print options saved and the grid contents copied into an
                // SFlexArray for the .NET reporter, titled with the list's resource text. Both
                // reporter references are cleared whether or not the dialog was confirmed.
                if (oCurrentList.ListReportDialog() == DialogResult.OK)
                {
                    SetBusyStatus();
                    oCurrentList.WritePrintStatusToRegistry();
                    SFlexArray oFlexArray = FillvsFlexArray();
                    object oObject = new object();
                    oObject = oFlexArray;
                    string sReportHeader = m_oResourceManger.GetResourceString(oCurrentList.TitleText, I.dp.aak());
                    CUOMSettings.WriteRegistry(I.dp.dkc(), I.dp.dkd(), I.dp.air());
                    InitiaiseReporter_NET();
                    m_oReporterNet.StartListReport(oObject, sReportHeader);
                }
                m_oReporter = null;
                m_oReporterNet = null;
                GC.Collect();
            }
            catch (Exception exception)
            {
                CErrorLog.GetInstance().ShowMessage(exception);
            }
            finally
            {
                SetNormalStatus();
            }
        }
        #endregion Form Methods
    }
}
