/*
 * Handles the panel data view's cellular and cloud actions. Cellular query, plan suspend and plan
 * unsuspend each build an RPSCellular.CellularService from the RPSCellular.ini file under the FACP
 * PanelConfig folder. Each one must pass ValidateCellularService and a SUCCEEDED TestService
 * result before it sends its real request. Selection handlers for unattended mode, the VPN
 * checkbox and the cellular connector keep control enablement in step with each other and copy
 * text-box values into m_oPanelData.CellularData slots. Cloud registration runs ValidateClouID,
 * then CheckIfSubscriptionActivated, then posts an authentication token and sends removal-token
 * details through CloudRestfulService. The converter methods turn proxy and HTTP-style statuses
 * into CloudConnectionStatus values for display.
 */
namespace RAMV
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using RAMV.DataStorage;
    using RAMV.UTIL;
    using System.Text.RegularExpressions;
    using RAMV.GlobalSettings;
    using System.Management;
    using RAMV.Compression;
    using RAMV.CMessageResource;
	using RAMV.Resources;
	using RAMV.ConfigurationData;
    using static System.Collections.Specialized.BitVector32;
    using RAMV.PanelPrivilege;
    using OutdoorCommon;
    using System.Threading;
    using System.Diagnostics;
    using System.Linq;
    using Bosch.PanelConfig.Interfaces;
    using Bosch.CertMakerComponent.CustomControl;
    using Bosch.CertMakerComponent.Api.Workflows;
    using System.Threading.Tasks;
    using Bosch.CertMakerComponent.Api;
    using Bosch.Core;
    using RPSCloud;
    using System.Net.Http;
    using RPSCloud.JSONObjects;
    using RPSCloud.WebProxyTest;
    using RPSCloud.Exceptions;
    using RPSCloud.Enums;
    using System.Net;
    using RPSCloud.CloudAuthentication;
    using RPSCloud.ServicePlan;
    using static RPSCloud.CloudRestfulService;
	/// <summary>
	///  Panel Data
	/// </summary>
	public partial class CPanelDataView : CBaseDataViewDialog
    {
        /// <summary>
        /// Method used to test the given cellular device Id.
        /// </summary>
        private void btnCellularQuery_Click(object sender, EventArgs e)
        {
            // The wait cursor is set before the try, so the finally block restores the default
            // cursor on every path, including an exception thrown while building the INI path or
            // calling the service.
            this.Cursor = Cursors.WaitCursor;
            // TestService fills this through its ref parameter. These handlers show a status-based
            // message instead, so this text is never displayed.
            string ConnectionError = string.Empty;
            try
            {
                // The INI path is plain string concatenation, so any trailing separator has to
                // come from the FACP folder value itself.
                string xmlINIPath = CGlobalSettings.GetFolderValue(FolderType.FACP) + @"PanelConfig\RPSCellular.ini";
                RPSCellular.CellularService cellularservice = new RPSCellular.CellularService();
                cellularservice.INIPath = xmlINIPath;
                // Unlike the suspend and unsuspend handlers, the query sets INIPath on a
                // default-constructed service. It also calls GetWylessDetails with the logged-in
                // operator GUID before validation.
                cellularservice.GetWylessDetails(m_oLoggedInOperatorData.GUID);
                //Fix-156949
                btnSetPlan.Enabled = false;
                // The set-plan button has just been disabled on every path that reaches here, and
                // nothing in this method enables it again. When ValidateCellularService rejects
                // the service, the user is asked to change the cellular details instead of
                // querying.
                if (ValidateCellularService(cellularservice))
                {
                    // Starts as ERR_WS_UNREACHABLE, so if the test is not run, the warning shown
                    // is the one for that status.
                    RPSCellular.Cellular.WSConnectionStatus ConnectionStatus = RPSCellular.Cellular.WSConnectionStatus.ERR_WS_UNREACHABLE;
                    if (cellularservice != null)
                        ConnectionStatus = cellularservice.TestService(ref ConnectionError, false);

                    // Only a SUCCEEDED test goes on to the lookup. Any other status is turned into
                    // text by GetCellularConnectionError and shown as a warning.
                    if ((cellularservice != null) && (ConnectionStatus == RPSCellular.Cellular.WSConnectionStatus.SUCCEEDED))
                    {
                        // The MEID is trimmed and passed by ref, so
                        // GetPanelCellularDetailsFromMEID may rewrite it. The rewritten value is
                        // not written back to txtMEID.
                        string strMEID = txtMEID.Text.Trim();
                        string strMSISDN = string.Empty;
                        string strIPAddress = string.Empty;
                        // The grid is unbound and the data-plan table is emptied and rebuilt
                        // before the lookup. A failed lookup therefore leaves an empty plan grid
                        // instead of rows from an earlier query.
                        dgvDataPlan.DataSource = null; // unbinding the datagrid source
                        oDataTableDataPlan.Rows.Clear();//to clear the rows from the datatable
                        CreateDataPlanTableView();//will add table is already deleted
                        // On true, the IP address and MSISDN returned through the ref arguments
                        // replace the text-box contents. On false, an invalid-MEID message is
                        // shown and both text boxes keep their previous values.
                        if (cellularservice.GetPanelCellularDetailsFromMEID(ref strMEID, ref strIPAddress, ref strMSISDN))
                        {
                            txtCellularIPAddress.Text = strIPAddress;
                            txtCellNumber.Text = strMSISDN;
                            CMessageBox.Show(m_oResourceManger.GetResourceString(ConfigurationString.ConnectionSuccessMsg,
                                      CMessageString.MSG_CELLULAR_CONNECTION_SUCCESS_MSG), m_oResourceManger.GetResourceString(
                              ConfigurationString.MSG_CELL_INFO_TITLE, CMessageString.CELL_INFO_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // The message body is the CMessageString value passed directly,
                            // without going through GetResourceString as the success message does.
                            CMessageBox.Show(CMessageString.CELLULAR_INVALID_MEID_MSG, m_oResourceManger.GetResourceString(
                              ConfigurationString.MSG_CELL_INFO_TITLE, CMessageString.CELL_INFO_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        CMessageBox.Show(this.GetCellularConnectionError(ConnectionStatus), m_oResourceManger.GetResourceString(
                                ConfigurationString.MSG_CELL_INFO_TITLE, CMessageString.CELL_INFO_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ConfigurationString.CellularChangeMessageText, CMessageString.MSG_CHANGECELLULARDETAILBEFORECELLQUERY),
                         m_oResourceManger.GetResourceString(ConfigurationString.MSG_CELL_INFO_TITLE, CMessageString.CELL_INFO_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exp)
            {
                // Any exception in the whole sequence ends here. Its Message is shown in an error
                // box and nothing is rethrown, so the click handler never propagates a failure.
                CMessageBox.Show(exp.Message, m_oResourceManger.GetResourceString(
                              ConfigurationString.MSG_CELL_ERROR_TITLE, CMessageString.MSG_CELL_ERROR_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Event handler for Suspend plan menu item
        /// Called when the contex menu is called from the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void suspendPlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A suspend request needs an MEID. An empty box shows a warning and returns before the
            // cursor is changed, so no cursor restore is needed on this path.
            if (txtMEID.Text == null || txtMEID.Text.Length == 0)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(ConfigurationString.MSG_MEID_SUSPEND,
                         CMessageString.MSG_MEID_SUSPEND), m_oResourceManger.GetResourceString(
                             ConfigurationString.MSG_CELL_INFO_TITLE, CMessageString.CELL_INFO_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            string ConnectionError = string.Empty;
            try
            {
                // Passes the INI path to the constructor instead of setting INIPath, and skips
                // GetWylessDetails, unlike the query handler.
                RPSCellular.CellularService cellularservice = new RPSCellular.CellularService(
                    CGlobalSettings.GetFolderValue(FolderType.FACP) + @"PanelConfig\RPSCellular.ini");
                if (ValidateCellularService(cellularservice))
                {
                    RPSCellular.Cellular.WSConnectionStatus ConnectionStatus = RPSCellular.Cellular.WSConnectionStatus.ERR_WS_UNREACHABLE;
                    if (cellularservice != null)
                        ConnectionStatus = cellularservice.TestService(ref ConnectionError, false);

                    if ((cellularservice != null) && (ConnectionStatus == RPSCellular.Cellular.WSConnectionStatus.SUCCEEDED))
                    {
                        // SuspendPlan receives the raw, untrimmed txtMEID text. A false result is
                        // reported in an information box, not an error box.
                        if (cellularservice.SuspendPlan(txtMEID.Text))
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(ConfigurationString.SuspendSuccessMsg,
                                 CMessageString.MSG_CELL_SUSPEND_SUCCESS), m_oResourceManger.GetResourceString(
                                     ConfigurationString.MSG_CELL_SUSPEND, CMessageString.MSG_CELL_SUSPEND), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // As in the query handler, the failure text is the CMessageString
                            // value itself, without a resource lookup.
                            CMessageBox.Show(CMessageString.MSG_CELL_SERVICE_SUSPEND_ERROR, m_oResourceManger.GetResourceString(
                                     ConfigurationString.MSG_CELL_SUSPEND, CMessageString.MSG_CELL_SUSPEND), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        CMessageBox.Show(this.GetCellularConnectionError(ConnectionStatus), m_oResourceManger.GetResourceString(
                                ConfigurationString.MSG_CELL_INFO_TITLE, CMessageString.CELL_INFO_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ConfigurationString.CellularChangeMessageText, CMessageString.MSG_CHANGECELLULARDETAILBEFORECELLQUERY),
                             m_oResourceManger.GetResourceString(ConfigurationString.MSG_CELL_INFO_TITLE, CMessageString.CELL_INFO_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exp)
            {
                // Exceptions are shown under the cellular error title and swallowed, like the
                // query handler.
                CMessageBox.Show(exp.Message, m_oResourceManger.GetResourceString(
                              ConfigurationString.MSG_CELL_ERROR_TITLE, CMessageString.MSG_CELL_ERROR_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Event handler for Unsuspend plan menu item
        /// Called when the contex menu is called from the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void unsuspendPlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirrors the suspend handler: same MEID guard, service construction, validation and
            // connection test. It differs only in calling UnsuspendPlan and in its message keys.
            if (txtMEID.Text == null || txtMEID.Text.Length == 0)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(ConfigurationString.MSG_MEID_UNSUSPEND,
                         CMessageString.MSG_MEID_UNSUSPEND), m_oResourceManger.GetResourceString(
                             ConfigurationString.MSG_CELL_INFO_TITLE, CMessageString.CELL_INFO_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            string ConnectionError = string.Empty;
            try
            {
                RPSCellular.CellularService cellularservice = new RPSCellular.CellularService(
                    CGlobalSettings.GetFolderValue(FolderType.FACP) + @"PanelConfig\RPSCellular.ini");
                if (ValidateCellularService(cellularservice))
                {
                    RPSCellular.Cellular.WSConnectionStatus ConnectionStatus = RPSCellular.Cellular.WSConnectionStatus.ERR_WS_UNREACHABLE;
                    if (cellularservice != null)
						ConnectionStatus = cellularservice.TestService(ref ConnectionError, false);

                    if ((cellularservice != null) && (ConnectionStatus == RPSCellular.Cellular.WSConnectionStatus.SUCCEEDED))
                    {
                        // UnsuspendPlan also receives the untrimmed MEID text from the box.
                        if (cellularservice.UnsuspendPlan(txtMEID.Text))
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(ConfigurationString.UnSuspendSuccessMsg,
                                     CMessageString.MSG_CELL_UNSUSPEND_SUCCESS), m_oResourceManger.GetResourceString(
                                         ConfigurationString.MSG_CELL_UNSUSPEND, CMessageString.MSG_CELL_UNSUSPEND), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // A failed unsuspend is reported in an information box with the
                            // unsuspend title, and the cursor is still restored by the finally
                            // block.
                            CMessageBox.Show(CMessageString.MSG_CELL_SERVICE_UNSUSPEND_ERROR, m_oResourceManger.GetResourceString(
                                     ConfigurationString.MSG_CELL_UNSUSPEND, CMessageString.MSG_CELL_UNSUSPEND), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        CMessageBox.Show(this.GetCellularConnectionError(ConnectionStatus), m_oResourceManger.GetResourceString(
                                ConfigurationString.MSG_CELL_INFO_TITLE, CMessageString.CELL_INFO_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ConfigurationString.CellularChangeMessageText, CMessageString.MSG_CHANGECELLULARDETAILBEFORECELLQUERY),
                        m_oResourceManger.GetResourceString(ConfigurationString.MSG_CELL_INFO_TITLE, CMessageString.CELL_INFO_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exp)
            {
                CMessageBox.Show(exp.Message, m_oResourceManger.GetResourceString(
                              ConfigurationString.MSG_CELL_ERROR_TITLE, CMessageString.MSG_CELL_ERROR_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        ///Customize first language and second language
        /// </summary>
        private void DisplayCustomTextField(string comboboxname, string language)
        {
            try
            {
            // The dialog is skipped entirely while m_bLoadFirstTime is true. The cancel branch
            // below sets this flag around its own SelectedIndex change, so any call back into this
            // method from that change does nothing.
            if (m_bLoadFirstTime == false)
            {
                CustomTextField customTextField = new CustomTextField(language);

                // The dialog result doubles as the custom text value to store. A value of -1 is
                // treated as no choice.
                int result = customTextField.DisplayDialog();
                // On -1, the combo box named by comboboxname returns to the index saved after the
                // last accepted choice. Any name other than the first-language one is treated as
                // the second language here.
                if (result == -1)
                {
                    if (comboboxname == ConfigurationString.cboFirstLanguageName)
                    {
                        // The flag is set around the assignment because changing SelectedIndex
                        // raises SelectedIndexChanged. It is reset afterwards so later user
                        // changes open the dialog again.
                        m_bLoadFirstTime = true;
                        cboFirstLanguage.SelectedIndex = m_previousFirstLangIndex;
                        m_bLoadFirstTime = false;
                    }
                    else
                    {
                        m_bLoadFirstTime = true;
                        cboSecondLanguage.SelectedIndex = m_previousSecondLangIndex;
                        m_bLoadFirstTime = false;
                    }
                    return;
                }

                // An accepted result is stored on the panel data, and the current index becomes
                // the fallback for a later cancel. Unlike the cancel branch, a name that matches
                // neither combo box stores nothing.
                if (comboboxname == ConfigurationString.cboFirstLanguageName)
                {
                    m_oPanelData.FirstLanguageCustomText = result;
                    m_previousFirstLangIndex = cboFirstLanguage.SelectedIndex;
                }
                else if (comboboxname == ConfigurationString.cboSecondLanguageName)
                {
                    m_oPanelData.SecondLanguageCustomText = result;
                    m_previousSecondLangIndex = cboSecondLanguage.SelectedIndex;
                }
            }
            }
            catch (Exception)
            {
                // Rethrows with `throw;`, so the original exception and its stack trace reach the
                // caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Maps the mode combo index to UnattendedStatus and decides which time, sync, VPN and
        /// history controls can be edited. Indices 0 to 3 are ATTENDED, UNATTENDED,
        /// UNATTENDED_PRIMARY and UNATTENDED_SECONDARY. Any other index, such as -1, leaves
        /// UnattendedStatus unchanged but still counts as unattended, so the controls below are
        /// enabled.
        /// </summary>
        private void cmbUnattendedMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool isAttendedMode = false;

            // The VPN combo is disabled first and re-enabled only by the cell primary or cell
            // secondary rule below.
            cmbVPN.Enabled = false;

            if (cmbUnattendedMode.SelectedIndex == 0)
            {
                m_oPanelData.UnattendedStatus = (short)UnattendedMode.ATTENDED;
                isAttendedMode = true;
            }
            else if (cmbUnattendedMode.SelectedIndex == 1)
            {
                isAttendedMode = false;
                m_oPanelData.UnattendedStatus = (short)UnattendedMode.UNATTENDED;
            }
            //Bug Fix:226758 - If this option is chosen cell primary or secondary is used, if not, the VPN selection box is disabled
            else if (cmbUnattendedMode.SelectedIndex == 2)//cell primary
            {
                isAttendedMode = false;
                m_oPanelData.UnattendedStatus = (short)UnattendedMode.UNATTENDED_PRIMARY;
            }
            else if (cmbUnattendedMode.SelectedIndex == 3)//cell secondary
            {
                isAttendedMode = false;
                m_oPanelData.UnattendedStatus = (short)UnattendedMode.UNATTENDED_SECONDARY;
            }

            // In attended mode the pointer, date-time and time-adjustment controls are disabled.
            // Every unattended index enables them, though the history option below may disable
            // SetPointer again.
            SetPointer.Enabled = !isAttendedMode;
            chkDateTime.Enabled = !isAttendedMode;
            udPanelTimeAdjustment.Enabled = !isAttendedMode;

            if (isAttendedMode == false)//unattended --primary/ secondary
            {
                if (cmbUnattendedMode.SelectedIndex == 2 || cmbUnattendedMode.SelectedIndex == 3)
                {
                    if (cmbUnattendedMode.SelectedIndex == 2)
                    {
                        // Cell primary (2) uses connector slot 0. For example, mode 2 with
                        // connector 0 shown and chkUseVPN checked enables cmbVPN. So does mode 2
                        // with CellularData[0].UseVPN already true, whatever the checkbox shows.
                        if ((cmbCellularConnector.SelectedIndex == 0 && chkUseVPN.Checked) || (m_oPanelData.CellularData[0].UseVPN))
                            cmbVPN.Enabled = true;
                    }
                    else
                    {
                        // Cell secondary (3) uses slot 1 in the same way. When the checkbox
                        // condition fails, CellularData[1] is read, so the panel data needs at
                        // least two cellular entries for this mode.
                        if ((cmbCellularConnector.SelectedIndex == 1 && chkUseVPN.Checked) || (m_oPanelData.CellularData[1].UseVPN))
                            cmbVPN.Enabled = true;
                    }
                }
                else
                    cmbVPN.Enabled = false;
            }
            else
                cmbVPN.Enabled = false;

            // The time-adjustment control is set again, and the time window and sync option
            // controls follow the same attended/unattended rule.
            udPanelTimeAdjustment.Enabled = !isAttendedMode;
            cmbTimeWindow.Enabled = !isAttendedMode;
            cmbPanelSyncOption.Enabled = !isAttendedMode;

            // In unattended mode the history combo becomes editable, and history options 0 and 1
            // clear and disable SetPointer, overriding the enable set above. Attended mode
            // disables the history combo and leaves SetPointer disabled.
            if (isAttendedMode == false)
            {
                //Bug Fix:226758
                if (cmbHistoryRetrievalOption.SelectedIndex == 0 || cmbHistoryRetrievalOption.SelectedIndex == 1)
                {
                    SetPointer.Checked = false;
                    SetPointer.Enabled = false;
                }
                cmbHistoryRetrievalOption.Enabled = true;
            }
            else
                cmbHistoryRetrievalOption.Enabled = false;

            // Covers only history option 0 in unattended mode, which the block above already
            // handles, so the outcome is the same clear-and-disable.
            if ((isAttendedMode == false) && (cmbHistoryRetrievalOption.SelectedIndex == 0))
            {
                SetPointer.Checked = false;
                SetPointer.Enabled = false;
            }
        }

        /// <summary>
        /// Recomputes whether cmbVPN is usable when the VPN checkbox changes. The checkbox speaks
        /// for the connector slot currently shown, and the stored UseVPN flag speaks for the other
        /// slot. For example, in cell primary mode (2) with connector 1 shown, the checkbox is
        /// ignored and CellularData[0].UseVPN decides.
        /// </summary>
        private void chkUseVPN_CheckedChanged(object sender, EventArgs e)
        {
            bool isVPNEnabled = false;

            if (cmbUnattendedMode.SelectedIndex == 2 || cmbUnattendedMode.SelectedIndex == 3)
            {
                if (cmbUnattendedMode.SelectedIndex == 2)
                {
                    if ((cmbCellularConnector.SelectedIndex == 0 && chkUseVPN.Checked) || (cmbCellularConnector.SelectedIndex != 0 && m_oPanelData.CellularData[0].UseVPN))
                        isVPNEnabled = true;
                    else
                        isVPNEnabled = false;
                }
                else
                {
                    if ((cmbCellularConnector.SelectedIndex == 1 && chkUseVPN.Checked) || (cmbCellularConnector.SelectedIndex != 1 && m_oPanelData.CellularData[1].UseVPN))
                        isVPNEnabled = true;
                    else
                        isVPNEnabled = false;
                }

                // When VPN is not usable in a cell mode, the selection is reset to index 0.
                // Outside modes 2 and 3, cmbVPN is disabled but its selection is left as it was.
                if (isVPNEnabled == false)
                {
                    cmbVPN.SelectedIndex = 0;
                }
            }

            cmbVPN.Enabled = isVPNEnabled;
            // The cellular port box is editable only while the checkbox is checked, regardless of
            // the unattended mode.
            if (chkUseVPN.Checked == false)
            {
                txtCellularPort.Enabled = false;
            }
            else
                txtCellularPort.Enabled = true;
        }

        /// <summary>
        /// Event handler for cellmouse click
        /// Called when the contex menu is called from the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDataPlan_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Event handler for mouse click 
        /// Called when the mouse typically clicked from the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDataPlan_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right-click opens _suspendContextMenu. e.Location is relative to the grid,
            // which is why the grid is passed as the menu's anchor control.
            if (e.Button == MouseButtons.Right)
            {
                _suspendContextMenu.Show(this.dgvDataPlan, e.Location);
            }
        }

        /// <summary>
        /// Switches between the connector 0 and connector 1 views, first saving the text boxes into
        /// the slot that was shown before. CellularConnectorValue still holds the old index while
        /// the values are saved and UpdatePanelCellularInfo runs. It is set to the new index only
        /// afterwards.
        /// </summary>
        private void cmbCellularConnector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection of -1 (nothing selected) leaves both the form and the panel data
            // untouched.
            if (cmbCellularConnector.SelectedIndex != -1)
            {
                // Connector 1 hides the IP address and port fields and shows the secondary label
                // text in their place.
                if (cmbCellularConnector.SelectedIndex == 1)
                {
                    lblCellularIPAddress.Hide();
                    txtCellularIPAddress.Hide();
                    lblCellularPort.Hide();
                    txtCellularPort.Hide();
                    lblsecondaryCellular.Show();
                    //Bug 109520: the word 'Secondary' in GUI with added double quotation marks, to avoid the confusion with cellular module secondary IP connection.
                    lblsecondaryCellular.Text = m_oResourceManger.GetResourceString(ConfigurationString.CELLULAR_SECONDARY_MSG, CMessageString.CELLULARSECONDARYMESSAGE);
                }
                else
                {
                    lblsecondaryCellular.Hide();
                    lblCellularIPAddress.Show();
                    txtCellularIPAddress.Show();
                    lblCellularPort.Show();
                    txtCellularPort.Show();
                }

                // A CellularConnectorValue of -1 means no slot was shown before, so there is
                // nothing to save. A null CellularData also skips the save.
                if (CellularConnectorValue != -1 && m_oPanelData.CellularData != null)
                {
                    m_oPanelData.CellularData[CellularConnectorValue].MEID = txtMEID.Text;
                    m_oPanelData.CellularData[CellularConnectorValue].CellularPhoneNumber = txtCellNumber.Text;
                    m_oPanelData.CellularData[CellularConnectorValue].CellularIPAddress = txtCellularIPAddress.Text;
                    int iPortNumber = 0;
                    // A port that is empty or not a valid int is stored as 0, because TryParse
                    // sets its out value to 0 on failure.
                    int.TryParse(txtCellularPort.Text, out iPortNumber);
                    m_oPanelData.CellularData[CellularConnectorValue].CellularPort = iPortNumber;
                    m_oPanelData.CellularData[CellularConnectorValue].CellularDescription = txtCellularDescription.Text;
                    m_oPanelData.CellularData[CellularConnectorValue].UseVPN = chkUseVPN.Checked;
                }

                UpdatePanelCellularInfo();

                // Remembered as the slot that the next connector change will save into.
                CellularConnectorValue = cmbCellularConnector.SelectedIndex;

                //151251:XR200-GUI - the referenced checkbox vanishes after primery and secondary respectively.
                if (cmbCellularConnector.SelectedIndex == 1)
                {
                    // chkUseVPN is hidden for connector 1, and this method never shows it again
                    // when switching back to connector 0.
                    chkUseVPN.Visible = false;
                }
            }
        }

        /// <summary>
        /// Validate customer product ID which is used for fetching CBS data with this proudct ID.
        /// </summary>
        /// <returns></returns>
        public bool ValidateClouID()
        {
            bool bValidClouID = false;
            // Empty or whitespace-only text returns false without any message, so a caller such as
            // btnRegister_Click simply does nothing.
            if (txtPanelProductID.Text.Trim() != string.Empty)
            {
                // The match runs on the untrimmed text. Regex.Match succeeds on a match anywhere
                // in the text unless ProductIDRegex anchors itself, so only the pattern decides
                // whether surrounding characters are rejected.
                Regex productIdRegEx = new Regex(ValidationRegex.ProductIDRegex);
                var ret = productIdRegEx.Match(txtPanelProductID.Text);
                if (!ret.Success)
                {
                    // On a mismatch, an error box titled with the product-ID attribute is shown
                    // and focus moves back to the box for correction.
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ConfigurationString.MSG_CLOUDID_REGXMATCH, CMessageString.MSG_CLOUDID_REGXMATCH), m_oResourceManger.GetResourceString(ConfigurationString.ATTRIBUTE_PANELPRODUCTID, CMessageString.ATTRIBUTE_PANELPRODUCTID), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtPanelProductID.Focus();
                }
                else
                {
                    bValidClouID = true;
                }
            }
            return bValidClouID;
        }

        /// <summary>
        /// Check if the cloud service is activated.
        /// </summary>
        /// <returns></returns>
        public async Task<bool> CheckIfSubscriptionActivated()
        {
            // Stays Success unless a CBSRestException is caught, in which case it is replaced by
            // the mapped status.
            RPSCloud.CloudRestfulService.CloudConnectionStatus cloudConnectionStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.Success;
            bool boolSubscriptionActivated = false;
            RPSCloud.Enums.CBSEnums.Status statusSubscriptionActivated = RPSCloud.Enums.CBSEnums.Status.PENDING;
            // The checkbox state of the selected tree node supplies the power-unit counts. When it
            // is null, the method returns false with no message.
            CheckBoxStates selectedPanelCheckBoxStates = GetTreeViewNodesSelectionInfo(tvBox.SelectedNode);
            RPSCloud.CloudRestfulService cloudservice = new RPSCloud.CloudRestfulService(CGlobalSettings.GetFolderValue(FolderType.FACP), CloudServices.Instance(Process.GetCurrentProcess().Id.ToString()).CredentialType);

            try
            {
                if (selectedPanelCheckBoxStates != null)
                {
                    //FIX 228759 invalid no. of PUs issue
                    int usedpowerunits = selectedPanelCheckBoxStates.UsedPowerValue - selectedPanelCheckBoxStates.LicensedPowerValue;

                    //To get the subscription information
                    string currentpnneltype = PanelTypeCode.Instance.AsString(CurrentPanelType);
                    // The panel status is read from configuration as a DB value and converted to
                    // its CBS status name for the query. The power units sent are the used value
                    // minus the licensed value; for example, 10 used and 4 licensed gives "6".
                    Bosch.RpsSystemData.Interfaces.Status tempStatus = GetPTConfigData<Bosch.RpsSystemData.Interfaces.Status>((int)Attributes.PanelStatus, (int)Accessors.DB_VALUE);
                    string statustext = RPSEnumConverter.ConvertFrom<Bosch.RpsSystemData.Interfaces.Status, Bosch.RpsSystemData.CBSStatus>(tempStatus).ToString();

                    CloudServices cloudservices = CloudServices.Instance(Process.GetCurrentProcess().Id.ToString());
                    ServicePlanInfo servicePlanInfo = null;
                    // requestJson starts with a query built with PENDING status. A non-null query
                    // in the server's reply replaces it, and IsSubscriptionValid below judges
                    // whichever query ends up here.
                    RPSCloud.JSONObjects.JSONServicePlan requestJson = new JSONServicePlan();
                    requestJson.servicePlanQuery = new RPSCloud.JSONObjects.ServicePlanQuery(cloudservices.DeviceType, CurrentPanelType, Convert.ToString(usedpowerunits), statusSubscriptionActivated.ToString(), CloudServices.Instance(Process.GetCurrentProcess().Id.ToString()).CloudEnvironment);
                    // The client returned by CheckIfRegisteredandSubscribed is disposed when the
                    // using block ends, after its reply has been copied into requestJson.
                    using (var cs = new CloudServices().CheckIfRegisteredandSubscribed())
                    {
                        RPSCloud.JSONObjects.JSONServicePlanStatus t1 = await cs.GetSubscribedServices(txtPanelProductID.Text, cloudservices.DeviceType, CurrentPanelType, Convert.ToString(usedpowerunits), statustext, cloudservices.CloudEnvironment);
                        if (t1 != null)
                        {
                            if (t1.servicePlanQuery != null)
                                requestJson.servicePlanQuery = t1.servicePlanQuery;

                            servicePlanInfo = cloudservices.convertJsonToServicePlan(t1.servicePlanData);
                        }
                    }

                    // On a valid subscription, boolSubscriptionActivated becomes true. Otherwise
                    // an error box says the subscription is not active and false is returned. Both
                    // branches store the current connection status, which is Success at this
                    // point, into the status field.
                    if (CloudServices.Instance(Process.GetCurrentProcess().Id.ToString()).IsSubscriptionValid(requestJson) && cloudConnectionStatus == RPSCloud.CloudRestfulService.CloudConnectionStatus.Success)
                    {
                        status = cloudConnectionStatus;
                        boolSubscriptionActivated = true;
                    }
                    else
                    {
                        status = cloudConnectionStatus;
                        CMessageBox.Show(CGlobalSettings.GetDefaultMessage(MessageKeys.IDD_PANEL_DATA_VIEW, MessageKeys.CLOUD_SUBSCRIPTION_NOT_ACTIVE), CGlobalSettings.GetDefaultMessage(MessageKeys.IDD_PANEL_DATA_VIEW, MessageKeys.CLOUD_SUBSCRIPTION_REQUIRED), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (RPSCloud.Exceptions.CBSRestException cex)
            {
                // A CBS exception is not shown here. It is mapped to a connection status and the
                // method returns false.
                cloudConnectionStatus = ConvertConnectionStatustoCBSStatus(cex.ConnectionStatus);
            }
            catch (Exception ex)
            {
                // Any other exception is rethrown as a new plain Exception carrying only the
                // message, so callers see the text but not the original exception type.
                throw new Exception(ex.Message);
            }

            // Of all mapped failures, only HTTPRequestAttemptExceeded is reported to the user
            // here. That covers, for example, a ConnectionTimeout or an unlisted status.
            if (cloudConnectionStatus == RPSCloud.CloudRestfulService.CloudConnectionStatus.HTTPRequestAttemptExceeded)
            {
                DisplayPanelCloudStatus(cloudConnectionStatus);
            }
            return boolSubscriptionActivated;
        }

        /// <summary>
        /// button to register the panel to cbs from ram, trigger cbs to send registration email.
        /// </summary>
        /// <returns></returns>
        private async void btnRegister_Click(object sender, EventArgs e)
        {
            // Check for internet connectivity from 'VerifyProxyConnection(bool isWebClient, bool isControlTest)'
            RPSCloud.CloudRestfulService.CloudConnectionStatus cloudConnectionStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.Success;
            // The message template is formatted later with two arguments: the product ID and the
            // real name returned in the token.
            string successfulCBSCallMessage = CGlobalSettings.GetDefaultMessage(MessageKeys.IDD_PANEL_DATA_VIEW, MessageKeys.CLOUD_MSG_REGISTRATION_EMAIL_SENT);
            RPSCloud.CloudRestfulService cloudservice = new RPSCloud.CloudRestfulService(CGlobalSettings.GetFolderValue(FolderType.FACP), CloudServices.Instance(Process.GetCurrentProcess().Id.ToString()).CredentialType);
            string resultMessage = string.Empty;
            bool bRegistered = false;

            // Registration runs in this order: ID check, subscription check, an optional
            // power-unit guard, the proxy test, posting the authentication token, then sending the
            // removal-token details. Any step that fails returns or falls through without setting
            // bRegistered, which keeps CLOUD_ENABLED unset.
            try
            {
                // An invalid or empty ID, an inactive subscription or a null token all reach the
                // result box with an empty message. resultMessage is filled only on success or by
                // a caught exception.
                if (ValidateClouID())
                {
                    bool boolSubscriptionActivated = await CheckIfSubscriptionActivated();
                    if (boolSubscriptionActivated)
                    {
                        //---Fix 154378---part 1 5: SyncIcons for Cloud.
                        ConfigurationData.ConfigureItemSelectionManager.Instance.IsTreeViewNodeItemClicked = true;
                        // Marks the tree-view node as clicked for the duration of registration.
                        // The finally block clears the flag on every path, including the early
                        // returns.
                        IConfiguration configuration = ConfigureItemSelectionManager.Instance.ConfiguredObjectMap[TreeNodeType.TREENODE_PANEL_DATAVIEW];
                        if (ConfigurationManager.Instance.NeedToVerifyProxyConnection(configuration))
                        {
                            CheckBoxStates selectedPanelCheckBoxStates = GetTreeViewNodesSelectionInfo(tvBox.SelectedNode);
                            bool boolEndUserActivationRequaired = selectedPanelCheckBoxStates.IsEndUserActivationRequaired;
                            int iInvalidPowerUnitCount = selectedPanelCheckBoxStates.InvalidPowerUnit;
                            // When the proxy check applies, registration stops silently if
                            // end-user activation is required and some power units are invalid, or
                            // if the register button is already disabled. This return skips the
                            // result box, so nothing is shown.
                            if ((boolEndUserActivationRequaired && iInvalidPowerUnitCount != 0) || (btnRegister.Enabled == false))
                            {
                                return;
                            }
                        }
                        // CBS and Proxy test will be triggered in the beginning
                        VerifyProxyConnection(false, false);

                        //Send data to CBS.
                        RPSCloud.JSONObjects.JSONAuthenticationToken t = cloudservice.GetAuthenticationToken(txtPanelProductID.Text);
                        // Both token objects are requested for the product ID after the proxy
                        // test, whose result is not checked. t carries the registration, and t1
                        // carries the details sent after a successful post.
                        RPSCloud.JSONObjects.JSONRemoveAuthenticationToken t1 = cloudservice.GetRemoveAuthenticationToken(txtPanelProductID.Text);
                        if (t != null)
                        {
                            // With a logged-in user, user details go into the token. When UserName
                            // is null, the textBoxCmaSiteUserId text supplies the name and the
                            // type is forced to End_User, while email and names still come from
                            // the user.
                            if (m_oLoggedInUser != null)
                            {
                                if (m_oLoggedInUser.UserName != null)
                                    t.userDetails = new RPSCloud.JSONObjects.JSONUserDetails(m_oLoggedInUser.UserName, m_oLoggedInUser.UserType, m_oLoggedInUser.ContactEmail, m_oLoggedInUser.FirstName, m_oLoggedInUser.LastName);
                                else
                                    t.userDetails = new RPSCloud.JSONObjects.JSONUserDetails(textBoxCmaSiteUserId.Text, RPSCloud.Enums.CBSEnums.UserType.End_User.ToString(), m_oLoggedInUser.ContactEmail, m_oLoggedInUser.FirstName, m_oLoggedInUser.LastName);
                            }
                            //fix 142012 when register to system, use wyless method to override the cellular panel default life cycle, 30 days by default
                            //this is workaround before cloud defect 38449 fixed.
                            if (m_oPanelData.AccountPanelMappingData.WyLessCellularServiceEnable)
                            {
                                // When the account mapping's WyLessCellularServiceEnable flag is
                                // set, the token asks the server to override panel provisioning
                                // with lifecycle status Active, flow type unavailable and a
                                // duration of 120.
                                t.overridePanelProvision = new OverridePanelProvision();
                                t.overridePanelProvision.comment = "Vendor/WyLess cellular panel test default 120 days, making panel active from cloud from the beginning";
                                t.overridePanelProvision.panelLifeCycle = new PanelLifeCycle();
                                t.overridePanelProvision.panelLifeCycle.panelLifeCycleStatus = "Active";
                                t.overridePanelProvision.panelLifeCycle.panelLifeCycleFlowtype = "unavailable";
                                t.overridePanelProvision.panelLifeCycle.panelLifeCycleDuration = 120;
                            }
                            //END cellular default
                            ExceptionData exceptionData = null;
                            // The post reports back in three ways: exceptionData for a captured
                            // failure, the returned status, and the raw response that is passed on
                            // to DisplayPanelCloudStatus.
                            cloudConnectionStatus = cloudservice.PostAuthenticationToken(t, out exceptionData, out var response);
                            // A captured failure is logged and shown with the formatted exception
                            // data, then the method returns with bRegistered still false.
                            if (exceptionData != null)
                            {
                                var logMsg = exceptionData.FormatExceptionData(nameof(CPanelDataView), "btnRegister_Click");
                                Log.Instance.Error(logMsg);
                                CMessageBox.Show(logMsg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // A status other than Success is reported together with the response,
                            // and the method returns before the removal-token step.
                            if (!cloudConnectionStatus.Equals(RPSCloud.CloudRestfulService.CloudConnectionStatus.Success))
                            {
                                DisplayPanelCloudStatus(cloudConnectionStatus, response);
                                return;
                            }
                            //Was sending empty strings before so to avoid that we check for null strings.
                            if ((m_oLoggedInUser != null) && (m_oLoggedInUser.FirstName != string.Empty) && (m_oLoggedInUser.LastName != string.Empty))
                            {
                                // Reached only when both first and last names are non-empty. When
                                // the call is skipped, exceptionData still holds the null left by
                                // the post.
                                t1.userDetails = new RPSCloud.JSONObjects.JSONUserDetails(m_oLoggedInUser.UserName, m_oLoggedInUser.UserType, m_oLoggedInUser.ContactEmail, m_oLoggedInUser.FirstName, m_oLoggedInUser.LastName);
                                cloudservice.GetRemoveAuthenticationToken(t1, out exceptionData, out response);
                            }

                            // Checks exceptionData from the removal call when it ran. A failure
                            // here returns after the token was already posted, so this view does
                            // not mark the panel as registered.
                            if (exceptionData != null)
                            {
                                var logMsg = exceptionData.FormatExceptionData(nameof(CPanelDataView), "btnRegister_Click");
                                Log.Instance.Error(logMsg);
                                CMessageBox.Show(logMsg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // The register button is disabled only after both token steps succeed.
                            // Where the proxy check applies, a later click then stops at the
                            // power-unit guard.
                            btnRegister.Enabled = false;
                            bRegistered = true;
                            // The extend-access-token setting is switched on only if GetStatus
                            // already returns a value for it.
                            if (CGlobalSettings.Instance.GetStatus(GlobalSettingKeys.CLOUD_ExtendAccessTokenAtLoginLogout) != null)
                            {
                                CGlobalSettings.Instance.SetStatus(GlobalSettingKeys.CLOUD_ExtendAccessTokenAtLoginLogout, true);
                            }

                            string realname = string.Empty;
                            if (t.realName != null)
                            {
                                realname = t.realName;
                            }

                            // Builds the success line from the template with the product ID and
                            // the token's realName, using an empty name when realName is null,
                            // followed by a line break.
                            string resultMessageWithPanelProductID = string.Format(successfulCBSCallMessage, txtPanelProductID.Text, realname);
                            resultMessage += resultMessageWithPanelProductID + Environment.NewLine;
                        }
                    }
                }
            }
            catch (RPSCloud.Exceptions.CBSRestException cex)
            {
                // A CBS exception with no TextMessage adds nothing to the result.
                // cloudConnectionStatus stays Success, but CLOUD_ENABLED is set below only after a completed registration.
                if (cex.TextMessage != null)
                {
                    // Maps the exception's connection status, then appends an error block with the
                    // origin system, request ID, code, description and detail, followed by the
                    // generic failed-to-send message.
                    cloudConnectionStatus = ConvertConnectionStatustoCBSStatus(cex.ConnectionStatus);
                    string cbsError = "[ectia error code= " + cex.OriginalSystem + " requestID =" + cex.UniqueRequestId + "]"
                                        + Environment.NewLine + cex.ErrorCode + " " + cex.ErrorDescription + " , " + cex.ErrorDetail;
                    string modifiedMessage = Environment.NewLine + CGlobalSettings.GetDefaultMessage(MessageKeys.IDD_PANEL_DATA_VIEW, MessageKeys.MSG_PANELDATAVIEW_FAILED_SEND_PANEL_DATA_TO_CBS_SERVER) + ". " + Environment.NewLine;
                    resultMessage += Environment.NewLine + cbsError + Environment.NewLine + modifiedMessage;
                }
            }
            catch (Exception ex)
            {
                // Any other exception replaces the accumulated result text with its own message.
                resultMessage = ex.Message;
            }
            finally
            {
                ConfigurationData.ConfigureItemSelectionManager.Instance.IsTreeViewNodeItemClicked = false;
            }

            // True only when the registration completed and the status is still Success.
            if (bRegistered && cloudConnectionStatus.Equals(RPSCloud.CloudRestfulService.CloudConnectionStatus.Success))
            {
                CGlobalSettings.Instance.SetStatus(GlobalSettingKeys.CLOUD_ENABLED, true);
            }

            // The result box is sized from the text as measured on a Graphics created from this
            // form, so long CBS error blocks get a larger box.
            Size messageSize = CommonUtilitiesForCBS.GetMessageSize(this.CreateGraphics(), resultMessage);
            CMessageBox.Show(new CCustomizedMessageBoxInfo(resultMessage, CGlobalSettings.GetDefaultMessage(MessageKeys.IDD_PANEL_DATA_VIEW, MessageKeys.CLOUD_PANEL_ACTIVATION_RESULT), MessageBoxButtons.OK, MessageBoxIcon.None, messageSize, false));
        }

        /// <summary>
        /// method to generate cbs token.
        /// </summary>
        /// <param name="cloudservice"></param>
        /// <returns></returns>
        private void GetTokenFromCBS(RPSCloud.CloudRestfulService cloudservice)
        {
            // Starts as HTTPRequestAttemptExceeded. If every attempt ends without a CBS exception
            // but also without a token, this is the status reported.
            RPSCloud.CloudRestfulService.CloudConnectionStatus connectionstatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.HTTPRequestAttemptExceeded;
            //defect 153325 added retry until 3 attempts of error cbs100305
            RPSCloud.JSONObjects.JSONAuthenticationToken response = null;
            bool breturn = false;
            int iCountRetry = 0;
            // Retries until a reply carries a token or four attempts have run: the finally block
            // increments the count on every pass and stops the loop once it exceeds 3. Only a
            // CBSRestException waits one second before the next try. A reply without a token
            // retries at once, and any other exception leaves both the loop and the method.
            while (!breturn)
            {
                try
                {
                    response = cloudservice.GetAuthenticationToken(txtPanelProductID.Text);
                    if (response != null && response.token != null)
                    {
                        breturn = true;
                    }
                }
                catch (RPSCloud.Exceptions.CBSRestException cbsRestException)
                {
                    Thread.Sleep(1000);
                    connectionstatus = ConvertConnectionStatustoCBSStatus(cbsRestException.ConnectionStatus);
                }
                finally
                {
                    iCountRetry++;
                    if (iCountRetry > 3)
                    {
                        breturn = true;
                    }
                }
            }
            // A returned token is stored as a string in RSCToken on the account mapping data.
            if (response != null && response.token != null)
            {
                m_oPanelData.AccountPanelMappingData.RSCToken = response.token.ToString();
            }
            else
            {
                // Without a token, a non-null CloudRestfulService.CiamAccessToken makes the last
                // mapped status be thrown as an Exception message. Otherwise RSCToken is cleared
                // and the status is displayed.
                if (RPSCloud.CloudRestfulService.CiamAccessToken != null)
                {
                    throw new Exception(connectionstatus.ToString());
                }
                else
                {
                    m_oPanelData.AccountPanelMappingData.RSCToken = null;
                    DisplayPanelCloudStatus(connectionstatus);
                }
            }
        }

        /// <summary>
        ///  method to remove panel rsc token right away after cbs token generated
        /// </summary>
        /// <param name="cloudservice"></param>
        /// <returns></returns>
        private void DeleteTokenFromCBS(RPSCloud.CloudRestfulService cloudservice)
        {
            // remove by putting in a do .. loop until the response is not http error code 403, which means ciam token not ready. and try before cbs internal wait method
            RPSCloud.CloudRestfulService.CloudConnectionStatus connectionstatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.HTTPRequestAttemptExceeded;
            //defect 153325 added retry until 3 attempts of error cbs100305
            bool breturn = true;
            // bRevoked is the only sign of success. It is set when a revoke call returns any HTTP
            // status other than Forbidden.
            bool bRevoked = false;
            int count = 0;
            // Uses the same attempt budget as GetTokenFromCBS: at most four calls, with a
            // one-second wait only after a CBSRestException. A Forbidden reply retries
            // immediately.
            while (breturn)
            {
                try
                {
                    var response = cloudservice.RevokeAuthenticationToken(txtPanelProductID.Text);
                    if (response != HttpStatusCode.Forbidden)
                    {
                        breturn = false;
                        bRevoked = true;
                    }
                }
                catch (RPSCloud.Exceptions.CBSRestException cbsRestException)
                {
                    Thread.Sleep(1000);
                    connectionstatus = ConvertConnectionStatustoCBSStatus(cbsRestException.ConnectionStatus);
                }
                finally
                {
                    count++;
                    if (count > 3)
                    {
                        breturn = false;

                    }
                }
            }
            
            // We are removing the rsc token after PostAuthenticationToken (in method GetTokenFromCBS). So after, cloudService.RevokeAuthenticationToken call success,  set m_oPanelData.AccountPanelMappingData.RSCToken = null;
            if (bRevoked)
            {
                m_oPanelData.AccountPanelMappingData.RSCToken = null;
            }
            else
            {
                // When revoking failed and CloudRestfulService.CiamAccessToken is set, the last
                // mapped status is thrown. Otherwise it is displayed. RSCToken keeps its value in
                // both cases.
                if (RPSCloud.CloudRestfulService.CiamAccessToken != null)
                {
                    throw new Exception(connectionstatus.ToString());
                }
                else
                {
                    DisplayPanelCloudStatus(connectionstatus);
                }
            }
        }

        /// <summary>
        /// wrap the proxystatus into cbs status.
        /// </summary>
        /// <param name="proxyStatus"></param>
        /// <returns></returns>
        private RPSCloud.CloudRestfulService.CloudConnectionStatus ConvertProxystatustoCBSStatus(ProxyConnectionStatus proxyStatus)
        {
            // Maps five proxy statuses by name onto the cloud statuses with the same names. Any
            // other value falls to AttemptsExceeded, the same result as AttemptsExceeded itself.
            RPSCloud.CloudRestfulService.CloudConnectionStatus status;
            switch (proxyStatus)
            {
                case ProxyConnectionStatus.TLSError:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.TLSError;
                    break;
                case ProxyConnectionStatus.ProxyFailed:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.ProxyFailed;
                    break;
                case ProxyConnectionStatus.ServerError:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.ServerError;
                    break;
                case ProxyConnectionStatus.IvalidAuthContext:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.IvalidAuthContext;
                    break;
                case ProxyConnectionStatus.AttemptsExceeded:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.AttemptsExceeded;
                    break;
                default:
                    // The fallback never yields Success, so an unlisted proxy status always reads
                    // as a failure to callers.
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.AttemptsExceeded;
                    break;
            }
            return status;
        }

        /// <summary>
        /// wrapping the CBSmessages into the cloudstatus.
        /// </summary>
        /// <param name="connectionStatus"></param>
        /// <returns></returns>
		private RPSCloud.CloudRestfulService.CloudConnectionStatus ConvertConnectionStatustoCBSStatus(RPSCloud.Enums.CBSEnums.ConnectionStatus connectionStatus)
        {
            // This initial value is the result whenever a case leaves it untouched.
            // ToBeDetermined_000 breaks without assigning, so it maps to
            // HTTPRequestAttemptExceeded, like ConnectionTimeout and any unlisted value.
            RPSCloud.CloudRestfulService.CloudConnectionStatus status = RPSCloud.CloudRestfulService.CloudConnectionStatus.HTTPRequestAttemptExceeded;
            switch (connectionStatus)
            {
                // None_200 maps to None, not Success, so callers that compare against Success
                // treat a caught 200 as a failure.
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.None_200:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.None;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.UNAUTHORIZED_401:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.IvalidAuthContext;
                    break;
                // Forbidden is reported as TLSError. Likewise, Conflict_409 becomes
                // PanelAlreadyRegistered and Accepted_202 becomes PanelAlreadyExists.
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.FORBIDDEN_403:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.TLSError;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.ConnectionTimeout:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.HTTPRequestAttemptExceeded;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.NotFound_404:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.InvalidCloudId;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.BadRequest_400:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.EcatSchemaValidationFail;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.Accepted_202:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.PanelAlreadyExists;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.Conflict_409:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.PanelAlreadyRegistered;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.BadGateway_502:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.InternalDecryptionError;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.ServiceUnavailable_503:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.GSpCisaResponseTimeOut;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.GatewayTimeout_504:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.RequestTimedOut;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.InternalServerError_500: 
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.CiamUnrecognisedException;
                    break;
				case RPSCloud.Enums.CBSEnums.ConnectionStatus.ToBeDetermined_000: 
					break;
                default:
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.HTTPRequestAttemptExceeded;
                    break;
            }
            return status;
        }

        /// <summary>
        /// display proxy connection test status
        /// </summary>
        /// <param name="status"></param>
        private void DisplayProxyStatus(RPSCloud.CloudRestfulService.CloudConnectionStatus status)
        {
            {
                // Four failure statuses each show a warning built from the resource strings and
                // titled with the product-ID attribute. Success and every other status show
                // nothing.
                switch (status)
                {
                    case RPSCloud.CloudRestfulService.CloudConnectionStatus.ProxyFailed:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ConfigurationString.MSG_CLOUD_PROXY_FAILED_MSG, CMessageString.MSG_CLOUD_PROXY_FAILED_MSG), m_oResourceManger.GetResourceString(ConfigurationString.ATTRIBUTE_PANELPRODUCTID, CMessageString.ATTRIBUTE_PANELPRODUCTID), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case RPSCloud.CloudRestfulService.CloudConnectionStatus.TLSError:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ConfigurationString.MSG_CLOUD_TLS_ERROR, CMessageString.MSG_CLOUD_TLS_ERROR), m_oResourceManger.GetResourceString(ConfigurationString.ATTRIBUTE_PANELPRODUCTID, CMessageString.ATTRIBUTE_PANELPRODUCTID), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case RPSCloud.CloudRestfulService.CloudConnectionStatus.ServerError:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ConfigurationString.MSG_CLOUD_SERVER_ERROR, CMessageString.MSG_CLOUD_SERVER_ERROR), m_oResourceManger.GetResourceString(ConfigurationString.ATTRIBUTE_PANELPRODUCTID, CMessageString.ATTRIBUTE_PANELPRODUCTID), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case RPSCloud.CloudRestfulService.CloudConnectionStatus.IvalidAuthContext:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ConfigurationString.MSG_CLOUD_AUTH_CONT_ERROR, CMessageString.MSG_CLOUD_AUTH_CONT_ERROR), m_oResourceManger.GetResourceString(ConfigurationString.ATTRIBUTE_PANELPRODUCTID, CMessageString.ATTRIBUTE_PANELPRODUCTID), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case RPSCloud.CloudRestfulService.CloudConnectionStatus.Success:
                        break;
                }
            }
        }
    }
}
