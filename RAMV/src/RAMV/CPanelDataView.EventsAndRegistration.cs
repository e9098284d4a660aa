/*
 * Event handlers and helpers behind the panel data dialog: cellular data-plan actions on a MEID,
 * the enabling of scheduling, firmware and VPN controls, the custom language text dialog, Cloud ID
 * checks and cloud registration. The cellular handlers build a CellularService from PRLConfig.ini
 * in the temporary-files folder and run ValidateCellularService and TestService before any plan
 * call. The mode, VPN and connector handlers read and write the shared m_oPanelData, most of all
 * its UnattendedStatus and CellularData slots, and the field CellularConnectorValue remembers
 * which slot the text boxes belong to. EventPanelValidate runs a fixed order of checks, then
 * registers through CloudRestfulService, may revoke the token with DeleteTokenFromCBS, and fills
 * the status labels. ValidateClouID and ValidateDuplicateClouID check the Product ID box against a
 * pattern and against the panel mapping table.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using RAMV.ConfigurationSettings;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RPSCellular;
using RPSCloud;
using RPSCloud.Enums;
using RPSCloud.Exceptions;
using RPSCloud.JSONObjects;
using RalsaRa;
using RAMV.CPanelRegistration;
using RAMV.DataBaseManager;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        #region Private Events

        /// <summary>
        /// Looks up the cellular IP address and phone number for the MEID typed in txtMEID and
        /// shows them in the form. The service loads details for the logged-in operator's GUID,
        /// then must pass ValidateCellularService and a TestService call before any lookup. Each
        /// failure path ends in a message box rather than an exception, and the finally block
        /// restores the cursor on every exit.
        /// </summary>
        private void btnCellularQuery_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            String strStatusMessage = String.Empty;
            try
            {
                var _INIPath = "";
                string TempFolder = CGlobalSettings.GetFolderValue(FolderType.TemporaryFiles);
                _INIPath = TempFolder + @"\PRLConfig.ini";

                var cellularService = new CellularService();
                cellularService.INIPath = _INIPath;
                cellularService.GetWylessDetails(m_oLoggedInOperatorData.GUID);

                // btnSetPlan is disabled before validation and is not enabled again anywhere in
                // this handler, whatever the outcome.
                btnSetPlan.Enabled = false;

                if (ValidateCellularService(cellularService))
                {
                    // The status starts as TestConnectionFailed, so if no test runs, the error
                    // branch below reports a failed test.
                    var connectionStatus = RPSCellular.Cellular.WSConnectionStatus.TestConnectionFailed;
                    // TestService fills strStatusMessage through ref. When the result is not
                    // ConnectionOk, that text is shown under the connection error.
                    if (cellularService != null) connectionStatus = cellularService.TestService(ref strStatusMessage, false);

                    if (cellularService != null && connectionStatus == RPSCellular.Cellular.WSConnectionStatus.ConnectionOk)
                    {
                        // Clean the screen before get the new information
                        var strMEID = txtMEID.Text.Trim();
                        var strCellularIPAddress = "";
                        var strCellNumber = "";

                        // The grid is detached and its backing table emptied before the lookup, so
                        // old plan rows are gone even when the MEID is not found.
                        dgvDataPlan.DataSource = null;
                        oDataTableDataPlan.Rows.Clear();
                        CreateDataPlanTableView();

                        // strMEID goes in trimmed and, being passed by ref, may come back changed.
                        // Only the IP address and cell number returned through ref are copied into
                        // the text boxes.
                        if (cellularService.GetPanelCellularDetailsFromMEID(ref strMEID, ref strCellularIPAddress, ref strCellNumber))
                        {
                            txtCellularIPAddress.Text = strCellularIPAddress;
                            txtCellNumber.Text = strCellNumber;

                            CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_GETDATAPLAN_SUCCESS"), m_oResourceManger.GetResourceString("IDS_DATAPLANQUERY"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            CMessageBox.Show("No MEID Found", m_oResourceManger.GetResourceString("IDS_DATAPLANQUERY"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        CMessageBox.Show(GetCellularConnectionError(connectionStatus) + Environment.NewLine + strStatusMessage, m_oResourceManger.GetResourceString("IDS_DATAPLANQUERY"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_PROXY_INVALID_CELLULAR_SERVICE"), m_oResourceManger.GetResourceString("IDS_DATAPLANQUERY"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString("IDS_UNABLE_TO_GET_PANEL_FIRMWARE_INFO"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Suspends the data plan for the MEID in txtMEID. An empty MEID stops the handler before
        /// the cursor changes or any service is built. Unlike the query handler, no operator
        /// details are loaded here; validation and the connection test must still both pass before
        /// SuspendPlan runs.
        /// </summary>
        private void suspendPlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txtMEID.Text == null || txtMEID.Text.Length == 0)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_NO_MEID"), m_oResourceManger.GetResourceString("IDS_SUSPEND_PLAN"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            String strStatusMessage = String.Empty;
            try
            {
                // The INI path is built the same way as in the query handler but is passed to the
                // constructor instead of the INIPath property.
                var cellularService = new CellularService(CGlobalSettings.GetFolderValue(FolderType.TemporaryFiles) + @"\PRLConfig.ini");

                if (ValidateCellularService(cellularService))
                {
                    var connectionStatus = RPSCellular.Cellular.WSConnectionStatus.TestConnectionFailed;
                    if (cellularService != null) connectionStatus = cellularService.TestService(ref strStatusMessage, false);

                    if (cellularService != null && connectionStatus == RPSCellular.Cellular.WSConnectionStatus.ConnectionOk)
                    {
                        // A false result shows the unable-to-suspend box. A thrown exception goes
                        // instead to the catch below, which shows its message.
                        if (cellularService.SuspendPlan(txtMEID.Text))
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_PLANSUSPENDED"), m_oResourceManger.GetResourceString("IDS_SUSPENDPLAN"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            CMessageBox.Show("Unable to Suspend Plan.", m_oResourceManger.GetResourceString("IDS_SUSPENDPLAN"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        CMessageBox.Show(GetCellularConnectionError(connectionStatus) + Environment.NewLine + strStatusMessage, m_oResourceManger.GetResourceString("IDS_DATAPLANQUERY"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_PROXY_INVALID_CELLULAR_SERVICE"), m_oResourceManger.GetResourceString("IDS_DATAPLANQUERY"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString("IDS_SET_SUSPPEND_PLAN_FAIL"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Follows the suspend handler step by step, with UnsuspendPlan as the service call and its
        /// own captions for the empty-MEID and exception messages.
        /// </summary>
        private void unsuspendPlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txtMEID.Text == null || txtMEID.Text.Length == 0)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_NO_MEID"), m_oResourceManger.GetResourceString("IDS_UNSUSPEND_PLAN"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            String strStatusMessage = String.Empty;
            try
            {
                var cellularService = new CellularService(CGlobalSettings.GetFolderValue(FolderType.TemporaryFiles) + @"\PRLConfig.ini");

                if (ValidateCellularService(cellularService))
                {
                    var connectionStatus = RPSCellular.Cellular.WSConnectionStatus.TestConnectionFailed;
                    if (cellularService != null) connectionStatus = cellularService.TestService(ref strStatusMessage, false);

                    if (cellularService != null && connectionStatus == RPSCellular.Cellular.WSConnectionStatus.ConnectionOk)
                    {
                        // The boolean result only picks between the two message boxes; no panel
                        // data or control state is changed here.
                        if (cellularService.UnsuspendPlan(txtMEID.Text))
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_PLANSUSPENDED"), m_oResourceManger.GetResourceString("IDS_SUSPENDPLAN"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            CMessageBox.Show("Unable to Suspend Plan.", m_oResourceManger.GetResourceString("IDS_SUSPENDPLAN"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        CMessageBox.Show(GetCellularConnectionError(connectionStatus) + Environment.NewLine + strStatusMessage, m_oResourceManger.GetResourceString("IDS_DATAPLANQUERY"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_PROXY_INVALID_CELLULAR_SERVICE"), m_oResourceManger.GetResourceString("IDS_DATAPLANQUERY"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString("IDS_UNSUSPEND_FAIL"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Open custom Language dialog box
        /// </summary>
        /// <param name="comboboxname"></param>
        /// <param name="language"></param>
        private void DisplayCustomTextField(string comboboxname, string language)
        {
            try
            {
                // Opens the custom text dialog for the given language only while m_bLoadFirstTime
                // is false. A result of -1 is taken as a cancel, and the combo box named by
                // comboboxname goes back to its remembered index. Any other result is stored as
                // that language's custom text value, and the current index becomes the new
                // remembered one.
                if (m_bLoadFirstTime == false)
                {
                    CustomTextField objCustomTextDialog = new CustomTextField(language);
                    int retVal = objCustomTextDialog.DisplayDialog();
                    if (retVal == -1)
                    {
                        if (comboboxname == Constants.FIRST_LANGUAGE)
                        {
                            // The flag is raised around the reset because setting SelectedIndex
                            // raises the combo's SelectedIndexChanged event. While the flag is
                            // true this method returns without opening the dialog, so the reset
                            // cannot reopen it.
                            m_bLoadFirstTime = true;
                            cboFirstLanguage.SelectedIndex = m_previousFirstLangIndex;
                            m_bLoadFirstTime = false;
                        }
                        else
                        {
                            // On cancel, any comboboxname other than FIRST_LANGUAGE lands here, so
                            // an unknown name resets the second language combo box.
                            m_bLoadFirstTime = true;
                            cboSecondLanguage.SelectedIndex = m_previousSecondLangIndex;
                            m_bLoadFirstTime = false;
                        }
                    }
                    else
                    {
                        if (comboboxname == Constants.FIRST_LANGUAGE)
                        {
                            m_oPanelData.FirstLanguageCustomText = retVal;
                            m_previousFirstLangIndex = cboFirstLanguage.SelectedIndex;
                        }
                        else if (comboboxname == Constants.SECOND_LANGUAGE)
                        {
                            // On acceptance, unlike on cancel, a name that matches neither
                            // constant changes nothing.
                            m_oPanelData.SecondLanguageCustomText = retVal;
                            m_previousSecondLangIndex = cboSecondLanguage.SelectedIndex;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The bare throw rethrows the caught exception with its original stack trace, so
                // callers see it unchanged.
                throw;
            }
        }
        /// <summary>
        /// Turns the selected unattended mode into m_oPanelData.UnattendedStatus and then decides
        /// which scheduling, firmware and VPN controls are enabled. Each run first disables cmbVPN
        /// and the firmware option and hides the firmware selection, then enables only what the new
        /// mode allows. The result therefore depends on the current control state and panel data,
        /// not on the previously selected mode.
        /// </summary>
        private void cmbUnattendedMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool attendedMode = false;
            //0 is the index for attended mode in the cmbbox
            cmbVPN.Enabled = false;
            cmbSelectFirmwareOption.Enabled = false;
            ShowFirmwareSelectionControl(false);
            // Index mapping: 0 is attended test and configuration, 1 is status, 2 is Ethernet, 3
            // is scheduled tasks or firmware update depending on the panel type, and 4 is
            // cellular. Any other index, including -1, leaves UnattendedStatus unchanged and
            // attendedMode false.
            if (cmbUnattendedMode.SelectedIndex == 0)
            {
                m_oPanelData.UnattendedStatus = (short)PanelUnattendedMode.UnattendedTest_Configuration;
                attendedMode = true;
            }
            else if (cmbUnattendedMode.SelectedIndex == 1)
            {
                attendedMode = false;
                m_oPanelData.UnattendedStatus = (short)PanelUnattendedMode.UnattendedMode_STATUS;
            }
            else if (cmbUnattendedMode.SelectedIndex == 2)
            {
                attendedMode = false;
                m_oPanelData.UnattendedStatus = (short)PanelUnattendedMode.UnattendedMode_Ethernet;

            }
            else if (cmbUnattendedMode.SelectedIndex == 3)
            {
                attendedMode = false;
                m_oPanelData.UnattendedStatus = (short)PanelUnattendedMode.ScheduledTasks;
                // Only the D9412GV4 and D7412GV4 types keep ScheduledTasks for index 3. Every
                // other type is switched to FirmwareUpdate, and the firmware and VPN checks below
                // rely on that value.
                if (m_oPanelData.Type != "D9412GV4" && m_oPanelData.Type != "D7412GV4")
                {
                    m_oPanelData.UnattendedStatus = (short)PanelUnattendedMode.FirmwareUpdate;
                }
            }
            else if (cmbUnattendedMode.SelectedIndex == 4)
            {
                attendedMode = false;
                m_oPanelData.UnattendedStatus = (short)PanelUnattendedMode.UnattendedMode_Cellular;
            }

            // The firmware option is offered only when three conditions hold: the panel type is in
            // the inclusive enum range Amax1000 to Amax4000Pro, the security settings allow
            // AllowFirmwareOption, and the mode is status, cellular or firmware update.
            if(m_oPanelData.PanelType >= (int)PanelConstants.PanelTypeEnum.Amax1000 && 
                m_oPanelData.PanelType <= (int)PanelConstants.PanelTypeEnum.Amax4000Pro)
            {
                if (CSecuritySettings.GetInstance().OperationAllowed(SecuredOperations.AllowFirmwareOption))
                {
                    if (m_oPanelData.UnattendedStatus == (int)PanelUnattendedMode.UnattendedMode_STATUS ||
                        m_oPanelData.UnattendedStatus == (int)PanelUnattendedMode.UnattendedMode_Cellular ||
                        m_oPanelData.UnattendedStatus == (int)PanelUnattendedMode.FirmwareUpdate)

                    {
                        //Enabling/Disabling based on Sync. Option 
                        if (cmbPanelSyncOption.SelectedIndex != 2)
                        {
                            // With sync option index 2 the firmware combo stays disabled while the
                            // selection control is still shown; otherwise the combo follows
                            // m_bAllowDataEdit.
                            cmbSelectFirmwareOption.Enabled = m_bAllowDataEdit;
                        }
                        ShowFirmwareSelectionControl(true);
                    }
                }
            }
            SetPointer.Enabled = !attendedMode;
            chkDateTime.Enabled = !attendedMode;
            udPanelTimeAdjustment.Enabled = !attendedMode;

            // VPN selection can open only for a non-attended mode other than FirmwareUpdate, and
            // then only for index 2 or 3. An Amax panel on index 3 was switched to FirmwareUpdate
            // above, so it never gets here.
            if (attendedMode == false && m_oPanelData.UnattendedStatus != (int)PanelUnattendedMode.FirmwareUpdate)
            {
                if (cmbUnattendedMode.SelectedIndex == 2 || cmbUnattendedMode.SelectedIndex == 3)
                {
                    if (cmbUnattendedMode.SelectedIndex == 2) // Ethernet Mode is Checked
                    {
                        // Ethernet mode uses connector slot 0. The VPN combo opens when connector
                        // 0 is selected with Use VPN ticked, or when slot 0's stored data already
                        // has UseVPN. CellularData must have that slot whenever the stored flag is
                        // read, or the index throws.
                        if (((cmbCellularConnector.SelectedIndex == 0) && (chkUseVPN.Checked == true)) ||
                            m_oPanelData.CellularData[0].UseVPN)
                        {
                            cmbVPN.Enabled = true;
                        }
                        else
                        {
                            cmbVPN.Enabled = false;
                        }

                    }
                    else //Cellular Mode is checked
                    {
                        // Index 3 uses slot 1 in the same way, so the stored UseVPN of slot 0
                        // never affects this mode.
                        if (((cmbCellularConnector.SelectedIndex == 1) && (chkUseVPN.Checked == true)) ||
                            m_oPanelData.CellularData[1].UseVPN)
                        {
                            cmbVPN.Enabled = true;
                        }
                        else
                        {
                            cmbVPN.Enabled = false;
                        }
                    }
                }
                else
                {
                    cmbVPN.Enabled = false;
                }
            }
            else
            {
                cmbVPN.Enabled = false;
            }

            udPanelTimeAdjustment.Enabled = !attendedMode;
            cmbTimeWindow.Enabled = !attendedMode;
            cmbPanelSyncOption.Enabled = !attendedMode;
            cmbHistoryRetrievalOption.Enabled = !attendedMode;
            // In a non-attended mode, history retrieval options 0 and 1 force the set-pointer box
            // unticked and disabled. This overrides the enable set earlier from attendedMode.
            if (attendedMode == false)
            {
                if (cmbHistoryRetrievalOption.SelectedIndex == 0 || cmbHistoryRetrievalOption.SelectedIndex == 1)
                {
                    SetPointer.Checked = false;
                    SetPointer.Enabled = false;
                }
            }
            if (attendedMode == false && cmbHistoryRetrievalOption.SelectedIndex == 0)
            {
                SetPointer.Checked = false;
                SetPointer.Enabled = false;
            }

            // This block must stay last. When editing is not allowed, it overrides every enable
            // made above, including the firmware combo.
            if (m_bAllowDataEdit == false)
            {
                cmbTimeWindow.Enabled = false;
                cmbPanelSyncOption.Enabled = false;
                cmbHistoryRetrievalOption.Enabled = false;
                chkDateTime.Enabled = false;
                cmbSelectFirmwareOption.Enabled = false;
            }
        }

        /// <summary>
        /// Recomputes whether the VPN combo may be used after Use VPN is toggled, with the same
        /// mode rules as cmbUnattendedMode_SelectedIndexChanged. It reads the stored UseVPN only
        /// for the slot that is not selected, because the selected slot's value is the checkbox
        /// itself.
        /// </summary>
        private void chkUseVPN_CheckedChanged(object sender, EventArgs e)
        {
            bool fvEnabled = false;
            if (cmbUnattendedMode.SelectedIndex == 2 || cmbUnattendedMode.SelectedIndex == 3)
            {
                if (cmbUnattendedMode.SelectedIndex == 2) // Ethernet Mode is Checked
                {
                    // Example: in Ethernet mode with connector 1 selected and
                    // CellularData[0].UseVPN true, the combo is enabled even with the box
                    // unticked, because the checkbox then belongs to slot 1.
                    if ((cmbCellularConnector.SelectedIndex == 0 && chkUseVPN.Checked) ||
                        (cmbCellularConnector.SelectedIndex != 0 && m_oPanelData.CellularData[0].UseVPN))
                    {
                        fvEnabled = true;
                    }
                }
                else //Cellular Mode is checked
                {
                    // For index 3, a FirmwareUpdate status blocks VPN whatever either slot holds.
                    if ((m_oPanelData.UnattendedStatus != (int)PanelUnattendedMode.FirmwareUpdate) &&
                        ((cmbCellularConnector.SelectedIndex == 1 && chkUseVPN.Checked) ||
                        (cmbCellularConnector.SelectedIndex != 1 && m_oPanelData.CellularData[1].UseVPN)))
                    {
                        fvEnabled = true;
                    }
                }
                // When VPN ends up unavailable in modes 2 or 3, the combo is reset to its first
                // entry. In other modes its selection is left as it is and the combo is only
                // disabled.
                if (!fvEnabled)
                {
                    cmbVPN.SelectedIndex = 0;
                }
            }

            cmbVPN.Enabled = fvEnabled;
            // The port box follows the checkbox alone, whatever the mode.
            if (!chkUseVPN.Checked)
            {
                txtCellularPort.Enabled = false;
            }
            else
            {
                txtCellularPort.Enabled = true;
            }


        }

        private void dgvDataPlan_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// A right click anywhere in the plan grid opens the suspend menu at the pointer;
        /// e.Location is relative to the grid, which is also the control passed to Show.
        /// </summary>
        private void dgvDataPlan_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                _suspendContextMenu.Show(dgvDataPlan, e.Location);
        }
        /// <summary>
        /// Switches the form between connector slots. The text fields still hold the values of the
        /// slot that was selected before, so they are written back into CellularData at
        /// CellularConnectorValue before UpdatePanelCellularInfo runs and before
        /// CellularConnectorValue takes the new index. Reversing that order would store the fields
        /// under the wrong slot.
        /// </summary>
        private void cmbCellularConnector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means no selection, so nothing is saved or switched.
            if (cmbCellularConnector.SelectedIndex != -1)
            {
                // Slot 1 hides the IP address and port fields and shows the secondary label with
                // its resource text; every other slot shows those fields and hides the label.
                if (cmbCellularConnector.SelectedIndex == 1)
                {
                    lblCellularIPAddress.Hide();
                    txtCellularIPAddress.Hide();
                    lblCellularPort.Hide();
                    txtCellularPort.Hide();
                    lblsecondaryCellular.Show();
                    lblsecondaryCellular.Text = m_oResourceManger.GetResourceString("IDS_DATAPLANSECONDARY");
                }
                else
                {
                    lblsecondaryCellular.Hide();
                    lblCellularIPAddress.Show();
                    txtCellularIPAddress.Show();
                    lblCellularPort.Show();
                    txtCellularPort.Show();
                }
                // CellularConnectorValue is -1 until a slot has been recorded, so the first
                // selection saves nothing. A null CellularData also skips the save.
                if (CellularConnectorValue != -1 && m_oPanelData.CellularData != null)
                {
                    m_oPanelData.CellularData[CellularConnectorValue].MEID = txtMEID.Text;
                    m_oPanelData.CellularData[CellularConnectorValue].CellularPhoneNumber = txtCellNumber.Text;
                    m_oPanelData.CellularData[CellularConnectorValue].CellularIPAddress = txtCellularIPAddress.Text;
                    int temp = 0;
                    // A port that does not parse, such as an empty box or text with letters, is
                    // stored as 0, because TryParse sets temp to 0 on failure.
                    int.TryParse(txtCellularPort.Text, out temp);
                    m_oPanelData.CellularData[CellularConnectorValue].CellularPort = temp;
                    m_oPanelData.CellularData[CellularConnectorValue].CellularDescription = txtCellularDescription.Text;
                    m_oPanelData.CellularData[CellularConnectorValue].UseVPN = chkUseVPN.Checked;
                }
                UpdatePanelCellularInfo();
                CellularConnectorValue = cmbCellularConnector.SelectedIndex;
                // The Use VPN box is hidden for slot 1, and this handler does not show it again
                // when another slot is picked.
                if (cmbCellularConnector.SelectedIndex == 1)
                {
                    chkUseVPN.Visible = false;
                }

            }
        }
        #endregion


        #region Public Functions

        /// <summary>
        /// Checks the Product ID box against Constants.ProductId_Valid_RegEx. An empty or
        /// whitespace-only box returns false without any message; a value that does not match shows
        /// an error and moves focus to the box. The blank test trims the text, but the pattern is
        /// matched against the untrimmed text, so any surrounding spaces must also fit the pattern.
        /// </summary>
        public bool ValidateClouID()
        {
            bool isValidCloudID = false;

            if (txtPanelProductID.Text.Trim() != string.Empty)
            {
                if (System.Text.RegularExpressions.Regex.Match(txtPanelProductID.Text, Constants.ProductId_Valid_RegEx).Success == false)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_VALIDATE_CLOUD_ID"), m_oResourceManger.GetResourceString("IDS_CLOUD_ID_INCORRECT"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtPanelProductID.Focus();
                }
                else
                {
                    isValidCloudID = true;
                }
            }

            return isValidCloudID;

        }
        /// <summary>
        /// Looks for other panels in the AllAccountPanelMapping table that already use the Cloud ID
        /// in the Product ID box, and lets the user keep or drop it. Returns false for a blank ID,
        /// for a No answer, or when anything throws, which is logged. Returns true when there is no
        /// duplicate, or after a Yes answer, which also links the ID to this panel's GUID in the
        /// database.
        /// </summary>
        public bool ValidateDuplicateClouID(bool IsExistingTemplate)
        {
            try
            {
                string cloudId = txtPanelProductID.Text.Trim();

                if (string.IsNullOrWhiteSpace(cloudId))
                    return false;

                var allPanels = CDatabaseManager.GetInstance()
                                    .GetDataTable(TableType.AllAccountPanelMapping)
                                    .AsEnumerable();

                IEnumerable<DataRow> duplicates;

                // For an existing template the panel's GUID is blanked first, so every row with
                // this ID counts as a duplicate and a Yes links the ID to an empty GUID. Otherwise
                // this panel's own row is left out by its GUID.
                if (IsExistingTemplate)
                {
                    m_oPanelData.GUID = string.Empty;
                    duplicates = allPanels.Where(r =>
                        r.Field<string>(TableField.PANELIDFIELD.ToString()) == cloudId); 
                }
                else
                {
                    duplicates = allPanels.Where(r =>
                        r.Field<string>(TableField.PANELIDFIELD.ToString()) == cloudId &&
                        r.Field<string>(TableField.PANELGUIDFIELD.ToString()) != m_oPanelData.GUID);
                }
                // The query is run once into a list, so the Any check and the name list read the
                // same rows.
                var duplicatePanels = duplicates.ToList();
                if (duplicatePanels.Any())
                {
                    // Construct panel names with only non-empty panel names
                    string names = string.Join(", ",
                        duplicatePanels.Select(r => r.Field<string>("Name"))
                                       .Where(name => !string.IsNullOrEmpty(name)));

                    // The names text joins only non-empty Name values with a comma and a space;
                    // duplicates named Alpha, an empty name and Beta give "Alpha, Beta", and a set
                    // with no names gives an empty line in the message.
                    string title = m_oResourceManger.GetResourceString("IDS_DUPLICATE_PANEL_ENTRY");
                    string message = m_oResourceManger.GetResourceString("IDS_DUPLICATE_PANEL_ENTRY_MSG");

                    // The Yes or No answer decides the outcome: No discards the typed ID and
                    // returns false, Yes keeps it and records the link.
                    DialogResult result = MessageBox.Show(
                        title + ":\n\n" + names + "\n\n" + message,
                        m_oResourceManger.GetResourceString("IDS_CLOUD_ID_INCORRECT"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Error);

                    if (result == DialogResult.No)
                    {
                        txtPanelProductID.Clear();

                        // For an existing template, or when tabType is Existing or Template, the
                        // stored PanelID is cleared as well. For other tabs a PanelID that was
                        // stored before is put back into the box; AccountPanelMappingData must not
                        // be null there, or the catch below returns false.
                        if (IsExistingTemplate || tabType == TabList.Existing || tabType == TabList.Template)
                        {
                            if (m_oPanelData?.AccountPanelMappingData != null)
                                m_oPanelData.AccountPanelMappingData.PanelID = string.Empty;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(m_oPanelData.AccountPanelMappingData.PanelID))
                                txtPanelProductID.Text = m_oPanelData.AccountPanelMappingData.PanelID;
                        }

                        txtPanelProductID.Focus();
                        return false;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        // The link record is the pair of the Cloud ID and the panel GUID, written
                        // through SetRecord with AccountPanelLink.
                        var cloudData = Tuple.Create(cloudId, m_oPanelData.GUID);
                        CDatabaseManager.GetInstance()
                            .SetRecord(DataType.AccountPanelLink, cloudData);
                        return true;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as a column name missing from the table, which makes Field
                // throw, is logged and reported to the caller as not valid.
                CLogFileManager.GetInstance().WriteExceptionLog(ex,
                    RAMVApplicationConstants.RAMV_SOURCE_NAME,
                    "Exception occurred while checking duplicate Cloud IDs");
                return false;
            }
        }

        /// <summary>
        /// Returns true at once when the gateway's static status already says
        /// SubscriptionActivated. Otherwise it asks the gateway, and returns true only when the
        /// first item of the response is true and the second is not null.
        /// </summary>
        public async Task<bool> CheckIfSubscriptionActivated()
        {

            if (CToASAPGateway.SubscriptionStatus == ASAPSubscriptionStatus.SubscriptionActivated)
            {
                return true;
            }

            TCPRSP gwr = null;
            CToASAPGateway _tempToASAPGateway = CToASAPGateway.GetInstance();
            // The key comes from RPSSecurityKeys.sKey, and gwr is passed as null.
            var response = await _tempToASAPGateway.ASP_IsSubscribed(RPSSecurityKeys.sKey("SUBSCRIPTION_KEY_PLACEHOLDER"), gwr);
            if (response.Item1 == true && response.Item2 != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region Private Functions
        /// <summary>
        /// Fetches an authentication token for the Product ID and stores it in
        /// AccountPanelMappingData.RSCToken. It makes at most four attempts: the finally block
        /// counts every attempt and ends the loop after the fourth, and a non-null token ends it at
        /// once. A CBSRestException waits one second and records its converted status before the
        /// next try; a reply without a token retries with no wait; any other exception leaves the
        /// method.
        /// </summary>
        private void GetTokenFromCBS(RPSCloud.CloudRestfulService cloudservice)
        {
            var status = CloudRestfulService.CloudConnectionStatus.UnknownError;
            JSONAuthenticationToken tokenResponse = null;
            bool isSuccess = false;
            int count = 0;
            while (!isSuccess)
            {
                try
                {
                    tokenResponse = cloudservice.GetAuthenticationToken(txtPanelProductID.Text);
                    if (tokenResponse != null && tokenResponse.token != null)
                    {
                        isSuccess = true;
                    }
                    // The finally block runs before continue takes effect, so the counter moves
                    // forward after a success, an empty reply and a CBSRestException alike.
                    continue;
                }
                catch (CBSRestException cbsex)
                {
                    Thread.Sleep(1000);
                    status = ConvertConnectionStatustoCBSStatus(cbsex.ConnectionStatus);
                    continue;
                }
                finally
                {
                    // Trace: counts 1, 2 and 3 keep looping; the fourth attempt brings count to 4,
                    // which is above 3 and stops the loop. isSuccess is reused here only as the
                    // exit flag.
                    count++;
                    if (count > 3)
                    {
                        isSuccess = true;
                    }
                }
            }
            if (tokenResponse != null && tokenResponse.token != null)
            {
                m_oPanelData.AccountPanelMappingData.RSCToken = tokenResponse.token.ToString();
            }
            else
            {               
                // With no token, the outcome depends on CiamAccessToken. If it differs from
                // ApplicationConstants.ZeroStr, the last status is thrown as an exception message;
                // otherwise the token is cleared and the status shown. If every attempt gave an
                // empty reply, the status is still the initial UnknownError.
                if(CloudRestfulService.CiamAccessToken != ApplicationConstants.ZeroStr)
                { 
                    throw new System.Exception(status.ToString());
                }
                else
                {
                    m_oPanelData.AccountPanelMappingData.RSCToken = null;
                    DisplayPanelCloudStatus(status);
                }                                
            }
        }

        /// <summary>
        /// Revokes the panel's token at the cloud service with the same four-attempt loop as
        /// GetTokenFromCBS, where isSuccess here means keep trying. Any returned HTTP status other
        /// than Forbidden counts as revoked and stops the loop. Forbidden retries without waiting,
        /// and a CBSRestException waits one second and keeps its converted status.
        /// </summary>
        private void DeleteTokenFromCBS(RPSCloud.CloudRestfulService cloudservice)
        {
            var status = CloudRestfulService.CloudConnectionStatus.UnknownError;

            bool isSuccess = true;
            bool isRevoked = false;
            int count = 0;
            while (isSuccess)
            {
                try
                {
                    if (cloudservice.RevokeAuthenticationToken(txtPanelProductID.Text) != HttpStatusCode.Forbidden)
                    {
                        isSuccess = false;
                        isRevoked = true;
                    }
                    continue;
                }
                catch (CBSRestException cbsex)
                {
                    Thread.Sleep(1000);
                    status = ConvertConnectionStatustoCBSStatus(cbsex.ConnectionStatus);
                    continue;
                }
                finally
                {

                    count++;
                    if (count > 3)
                    {
                        isSuccess = false;
                    }
                }
            }

            // The token is cleared when a reply other than Forbidden came on any of the four attempts.
            if (isRevoked)
            {
                m_oPanelData.AccountPanelMappingData.RSCToken = null;
            }
            else
            {
                // Without a revocation the CiamAccessToken rule from GetTokenFromCBS applies:
                // throw with the status text, or show the status. In the second case RSCToken
                // keeps its current value.
                if (CloudRestfulService.CiamAccessToken != ApplicationConstants.ZeroStr)
                {
                    throw new System.Exception(status.ToString());
                }
                else
                {                    
                    DisplayPanelCloudStatus(status);
                }
            }
        }

        /// <summary>
        /// Maps a proxy test result to the cloud status used for display. Success becomes
        /// ConnectOk, and any value not listed, as well as UnknownError, becomes UnknownError.
        /// </summary>
        private RPSCloud.CloudRestfulService.CloudConnectionStatus ConvertProxystatustoCBSStatus(RPSCloud.WebProxyTest.ProxyConnectionStatus proxyStatus)
        {
            CloudRestfulService.CloudConnectionStatus status = CloudRestfulService.CloudConnectionStatus.UnknownError;
            switch (proxyStatus)
            {
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.Success:
                    status = CloudRestfulService.CloudConnectionStatus.ConnectOk;
                    break;
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.NotConnected:
                    status = CloudRestfulService.CloudConnectionStatus.ConfigureProxyCredentials;
                    break;
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.NoProxyServer:
                    status = CloudRestfulService.CloudConnectionStatus.NotConnectedToProxyServer;
                    break;
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.ProxyAuthenticationRequired:
                    status = CloudRestfulService.CloudConnectionStatus.ProxyAuthenticationRequired;
                    break;
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.UnknownError:
                default:
                    status = CloudRestfulService.CloudConnectionStatus.UnknownError;
                    break;
            }
            return status;
        }

        /// <summary>
        /// Maps each listed library connection status to the cloud status of the same name, with
        /// Success becoming ConnectOk. Any other value, for example CBSNotReachable, falls through
        /// to UnknownError.
        /// </summary>
        private RPSCloud.CloudRestfulService.CloudConnectionStatus ConvertConnectionStatustoCBSStatus(RPSCloud.Enums.CBSEnums.ConnectionStatus connectionStatus)
        {
            CloudRestfulService.CloudConnectionStatus status = CloudRestfulService.CloudConnectionStatus.UnknownError;
            switch (connectionStatus)
            {
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.AlreadyRegistered:
                    status = CloudRestfulService.CloudConnectionStatus.AlreadyRegistered;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.Success:
                    status = CloudRestfulService.CloudConnectionStatus.ConnectOk;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.InvalidPanelInformation:
                    status = CloudRestfulService.CloudConnectionStatus.InvalidPanelInformation;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.MaximumRegistrationExceeded:
                    status = CloudRestfulService.CloudConnectionStatus.MaximumRegistrationExceeded;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.BadGateway:
                    status = CloudRestfulService.CloudConnectionStatus.BadGateway;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.Unavailable:
                    status = CloudRestfulService.CloudConnectionStatus.Unavailable;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.GatewayTimeout:
                    status = CloudRestfulService.CloudConnectionStatus.GatewayTimeout;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.NotFound:
                    status = CloudRestfulService.CloudConnectionStatus.NotFound;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.Forbidden:
                    status = CloudRestfulService.CloudConnectionStatus.Forbidden;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.EmpytId:
                    status = CloudRestfulService.CloudConnectionStatus.EmpytId;
                    break;
                case RPSCloud.Enums.CBSEnums.ConnectionStatus.UnknownError:
                    status = CloudRestfulService.CloudConnectionStatus.UnknownError;
                    break;
                default:
                    status = CloudRestfulService.CloudConnectionStatus.UnknownError;
                    break;
            }
            return status;
        }
        #endregion

        private void DisplayProxyStatus(RPSCloud.CloudRestfulService.CloudConnectionStatus status)
        {
            // Shows a warning under the Cloud ID caption for the four proxy-related statuses; any
            // other status shows nothing.
            switch (status)
            {
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.ProxyAuthenticationRequired:
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_CLOUD_PROXY_AUTHENTICATION_REQUIRED"), m_oResourceManger.GetResourceString("IDS_CLOUD_ID_INCORRECT"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.NotConnectedToProxyServer:
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_CLOUD_NO_SERVER_CONNECTION"), m_oResourceManger.GetResourceString("IDS_CLOUD_ID_INCORRECT"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.ConfigureProxyCredentials:
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_CLOUD_PROXY_CREDENTIALS_NOT_CONFIGURED"), m_oResourceManger.GetResourceString("IDS_CLOUD_ID_INCORRECT"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.UnknownError:
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_CLOUD_PROXY_ERROR"), m_oResourceManger.GetResourceString("IDS_CLOUD_ID_INCORRECT"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }

        }

        /// <summary>
        /// Registers the panel with the cloud service and refreshes the connection and license
        /// labels. The checks run in this order: the service must allow CBS-authenticated panel
        /// connections, the panel name must be set, the internet must be reachable, the Cloud ID
        /// must match its pattern, the proxy test must pass, and a cloud connection test must
        /// return Statusok. Each failure shows a message and stops. Being async void, the method
        /// cannot be awaited and its exceptions cannot reach callers, so the catches at the end
        /// handle them.
        /// </summary>
        public async void EventPanelValidate()
        {
            // m_blMailSent starts true and picks the closing message: true gives the not-activated
            // text, false the registered text. It stays true when registration throws
            // CBSNotReachable, because the assignment after the call is skipped.
            bool m_blMailSent = true;
            RPSCloud.JSONObjects.JSONPanelDetail m_Responses = null;
            string[] accountid;

            #region Validate connection to portal server with CBS Service.
            if (!CloudRestfulService.AllowCBSAuthCloudPanelConnections)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString("GlobalConstants", "ADDITIONAL_AUTH_METHOD_NOT_ALLOWED"), GlobalConstants.MessageBoxCaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion

            // When the box holds a Product ID other than the stored PanelID, the stored token is
            // blanked, so the token saved for the old ID does not stay with the new one.
            if (!string.IsNullOrEmpty(m_oPanelData.AccountPanelMappingData.PanelID) && m_oPanelData.AccountPanelMappingData.PanelID != txtPanelProductID.Text)
            {
                m_oPanelData.AccountPanelMappingData.RSCToken = GlobalConstants.Null_String;
            }
            // The buttons are disabled before the checks. The finally block re-enables Refresh and
            // Register and restores the cursor on every exit from the try, including the early
            // returns.
            btnRefresh.Enabled = false;
            btnRegister.Enabled = false;
            btnMobileRegister.Enabled = false;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                if (txtPanelName.Text == GlobalConstants.Null_String)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("GlobalConstants", "CLOUND_PANELNAME_EMPTY"), m_oResourceManger.GetResourceString("GlobalConstants", "MB_CAP_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // With no internet the method only shows a message; the finally block still runs.
                if (NetworkTest.CheckInternetavailability() == false)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("GlobalConstants", "INTERNET_ATMPT"), GlobalConstants.MessageBoxCaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {

                    if (ValidateClouID() == false)
                    {
                        return;
                    }
                    WebProxyTest _objWebProxytest = new WebProxyTest();

                    // The proxy test uses the proxy settings from GetCBSInformation. Any result
                    // other than Statusok is converted and shown, and registration is skipped.
                    RPSCloud.WSStateInfo _objCBSCurrentSetting = GetCBSInformation();
                    WebProxyTest.ProxyConnectionStatus _objConnectionStatus = new WebProxyTest.ProxyConnectionStatus();
                    _objConnectionStatus = _objWebProxytest.TestProxyConnection(false, _objCBSCurrentSetting.UseProxy, _objCBSCurrentSetting.ProxyURL, _objCBSCurrentSetting.ProxyPort, _objCBSCurrentSetting.UseDefaultCredentials, _objCBSCurrentSetting.ProxyUser, _objCBSCurrentSetting.ProxyPassword, _objCBSCurrentSetting.ProxyDomain);
                    if (_objConnectionStatus != WebProxyTest.ProxyConnectionStatus.Statusok)
                    {
                        CloudRestfulService.CloudConnectionStatus _objConvertedConnectionSatus = CloudRestfulService.CloudConnectionStatus.UnhandledException;
                        _objConvertedConnectionSatus = this.ConvertProxystatustoCBSStatus(_objConnectionStatus);
                        DisplayPanelCloudStatus(_objConvertedConnectionSatus);
                    }
                    else
                    {
                        CloudRestfulService objCBSrestAPI;
                        objCBSrestAPI = new CloudRestfulService();
                        objCBSrestAPI.ProtocolVersion = GlobalConstants.CBSProtocalVersion;
                        objCBSrestAPI.ClientID = GlobalConstants.ServiceClientID;

                        // The client gets its protocol version and client ID before its CBS
                        // details are loaded. TestCloudConnection then fills CallId and TestStatus
                        // through ref.
                        objCBSrestAPI.GetOnlyCBSDetails(GetCBSInformation());

                        string CallId = string.Empty;
                        CloudRestfulService.CloudConnectionStatus TestStatus = CloudRestfulService.CloudConnectionStatus.UnhandledException;
                        objCBSrestAPI.TestCloudConnection(ref CallId, ref TestStatus);

                        if (TestStatus == CloudRestfulService.CloudConnectionStatus.Statusok)
                        {

                            try
                            {
                                // Only the first comma-separated account ID is sent. An empty
                                // AccountID still gives one element, the empty string, while a
                                // null one throws into the outer catch.
                                accountid = m_oPanelData.AccountID.Split(',');
                                // There are three registration paths. With an active subscription
                                // and the button showing the mobile setup text, the user must
                                // confirm; registration passes false, the token is revoked and the
                                // mapping is saved. With an active subscription otherwise,
                                // registration passes false. With no active subscription, it
                                // passes true and m_blMailSent stays true.
                                if (await CheckIfSubscriptionActivated())
                                {
                                    if (btnMobileRegister.Text == m_oResourceManger.GetResourceString("GlobalConstants", "MOBILE_SETUP"))
                                    {
                                        DialogResult _objResult = MessageBox.Show(m_oResourceManger.GetResourceString("GlobalConstants", "INFORM_MSG_CONVERT_NORMAL_PANEL"), GlobalConstants.MessageBoxCaptionInformation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                                        // Cancel returns at once, and the finally block still
                                        // resets the buttons and the cursor.
                                        if (_objResult == DialogResult.OK)
                                        {
                                            m_Responses = objCBSrestAPI.RegisterCloudService(txtPanelProductID.Text, txtPanelName.Text, accountid[0], m_oPanelData.PanelDestination, false);
                                            m_blMailSent = false;
                                            // DeleteTokenFromCBS can throw when revocation fails
                                            // while CiamAccessToken is set. That exception reaches
                                            // the outer catch-all after registration has already
                                            // gone through.
                                            DeleteTokenFromCBS(objCBSrestAPI);
                                            btnMobileRegister.Text = m_oResourceManger.GetResourceString("GlobalConstants", "MOBILE_SETUP");

                                            // The mapping is written only when PanelID differs
                                            // from GlobalConstants.Null_String.
                                            if (m_oPanelData.AccountPanelMappingData.PanelID == GlobalConstants.Null_String)
                                            {
                                                //do_nothing
                                            }
                                            else
                                            {
                                                CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, m_oPanelData.AccountPanelMappingData);
                                            }
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        m_Responses = objCBSrestAPI.RegisterCloudService(txtPanelProductID.Text, txtPanelName.Text, accountid[0], m_oPanelData.PanelDestination, false);
                                        m_blMailSent = false;
                                    }
                                }
                                else
                                {
                                    m_Responses = objCBSrestAPI.RegisterCloudService(txtPanelProductID.Text, txtPanelName.Text, accountid[0], m_oPanelData.PanelDestination, true);
                                    m_blMailSent = true;
                                }
                            }
                            catch (CBSRestException oCBSRestException)
                            {
                                // Only CBSNotReachable is handled here: the panel is marked
                                // registered but not connected, and the converted status, which is
                                // UnknownError by ConvertConnectionStatustoCBSStatus, is shown.
                                // Execution then continues with no response, so only the closing
                                // message follows. Any other REST error is rethrown to the outer
                                // catch.
                                if (oCBSRestException.ConnectionStatus == CBSEnums.ConnectionStatus.CBSNotReachable)
                                {
                                    m_oPanelData.AccountPanelMappingData.IsConnected = false;
                                    m_oPanelData.AccountPanelMappingData.IsRegistered = true;
                                    lblLicenseStatusValue.Text = GlobalConstants.Null_String;
                                    TestStatus = ConvertConnectionStatustoCBSStatus(oCBSRestException.ConnectionStatus);
                                    DisplayPanelCloudStatus(TestStatus);
                                }
                                else
                                {
                                    throw;
                                }
                            }

                            if (m_Responses != null)
                            {

                                // The connected and hasValidLicense values set IsConnected and
                                // IsRegistered. The status label below shows connected only when
                                // both are true.
                                m_oPanelData.AccountPanelMappingData.IsConnected = Convert.ToBoolean(m_Responses.connected);
                                m_oPanelData.AccountPanelMappingData.IsRegistered = Convert.ToBoolean(m_Responses.hasValidLicense);

                                if (m_oPanelData.AccountPanelMappingData.IsRegistered == true)
                                {
                                    CultureInfo InvC = System.Globalization.CultureInfo.InvariantCulture;
                                    if (!string.IsNullOrEmpty(m_Responses.expirationDate))
                                    {
                                        // Parsing throws unless the text matches the configured
                                        // date format followed by " HH:mm:ss" exactly. The
                                        // outer catch-all then shows the exception's message.
                                        DateTime expDateFromReg = DateTime.ParseExact(m_Responses.expirationDate, (RAMV.TimeAndDateSettings.DateFomat + " HH:mm:ss"), InvC);
                                        m_oPanelData.AccountPanelMappingData.LicenseExpire = expDateFromReg;
                                    }
                                    else
                                    {
                                        // A registered panel with no expiration date clears the
                                        // date label and LicenseExpire, which leads the license
                                        // text below to the registered message.
                                        lblLicExpireDatevalue.Text = GlobalConstants.Null_String;
                                        m_oPanelData.AccountPanelMappingData.LicenseExpire = null;
                                    }
                                }
                                if (m_oPanelData.AccountPanelMappingData.IsRegistered && m_oPanelData.AccountPanelMappingData.IsConnected == true)
                                {

                                    lblConnectStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "STR_CONNECTED");
                                }
                                else
                                {
                                    lblConnectStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "STR_NOTCONNECTED");
                                }

                                lblLicenseStatusValue.Text = GlobalConstants.Null_String;
                                // The subscription is checked again after registration. While it
                                // is active, the license label shows pending activation and the
                                // expiry is not reported.
                                if (await CheckIfSubscriptionActivated())
                                {
                                    lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "PENDING_ACTIVATION");
                                }
                                else
                                {
                                    if (TestStatus == CloudRestfulService.CloudConnectionStatus.PanelNotSubscribed)
                                    {
                                        lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "STR_PANEL_NOT_REGISTED");
                                        return;
                                    }
                                    else if (m_oPanelData.AccountPanelMappingData.LicenseExpire != null && m_oPanelData.AccountPanelMappingData.LicenseExpire.Value >= DateTime.Now.Date)
                                    {
                                        // Days are counted from today's midnight to the stored
                                        // expiry, including its time of day. Example: an expiry 10
                                        // days ahead at 00:00:00 gives 10, an expiry today at
                                        // 18:00:00 gives 0.75, shown as that fraction, and an
                                        // expiry today at 00:00:00 gives 0 and the expire-today
                                        // text.
                                        TimeSpan span = Convert.ToDateTime(m_oPanelData.AccountPanelMappingData.LicenseExpire.ToString()) - DateTime.Now.Date;
                                        Double totalDays = span.TotalDays;
                                        if (totalDays > 0)
                                        {
                                            lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "LICENSE_WILL_EXPIRE_IN") + totalDays.ToString() + m_oResourceManger.GetResourceString("GlobalConstants", "STR_DAYS");
                                        }
                                        else
                                        {
                                            lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "LICENSE_WILL_EXPIRE_TODAY");
                                        }
                                    }
                                    else
                                    {
                                        lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "STR_PANEL_REGISTED");
                                    }
                                }
                            }
                            // The closing message, with the Product ID put in through
                            // String.Format, follows every registration attempt that reaches this
                            // point, including the CBSNotReachable case.
                            if (m_blMailSent == true)
                            {
                                CMessageBox.Show(String.Format(m_oResourceManger.GetResourceString("GlobalConstants", "INFO_PANELNOTACTIVATED"), txtPanelProductID.Text), m_oResourceManger.GetResourceString("GlobalConstants", "MB_CAP_INFO"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                CMessageBox.Show(String.Format(m_oResourceManger.GetResourceString("GlobalConstants", "INFO_PANELREGISTERED"), txtPanelProductID.Text), m_oResourceManger.GetResourceString("GlobalConstants", "MB_CAP_INFO"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            m_Responses = null;
                            accountid = null;
                        }
                        else DisplayPanelCloudStatus(TestStatus);

                        objCBSrestAPI = null;
                    }
                }
            }
            catch (CBSRestException oex)
            {
                // A REST error that escapes the inner handling, such as a registration error other
                // than CBSNotReachable, is converted and shown through DisplayPanelCloudStatus
                // rather than as raw text.
                CloudRestfulService.CloudConnectionStatus convertedStatus = CloudRestfulService.CloudConnectionStatus.UnhandledException;
                convertedStatus = ConvertConnectionStatustoCBSStatus(oex.ConnectionStatus);
                DisplayPanelCloudStatus(convertedStatus);
            }
            catch (Exception oException)
            {
                // Every other exception, such as an expiration date parse failure or a failed
                // token revocation, is shown with its message text.
                CMessageBox.Show(oException.Message, GlobalConstants.MessageBoxCaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                btnRefresh.Enabled = true;
                btnRegister.Enabled = true;
                // ToggleRegisterButtonText runs last, after the buttons are enabled again;
                // btnMobileRegister is not changed in this block.
                ToggleRegisterButtonText();
            }
        }
    }
}
