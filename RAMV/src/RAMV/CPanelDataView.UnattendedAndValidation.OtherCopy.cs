/*
 * Turns the unattended-mode, sync and time-window choices of the panel dialog into stored values
 * on m_oPanelData, checks the panel form fields, and starts a new panel either blank or based on
 * an existing panel record. All of these methods read and write the shared m_oPanelData object and
 * the dialog's controls, so combo positions map straight to stored codes. ValidateData stops at
 * the first rule that fails by throwing and catching its own RAMVGeneralException.
 * WriteUnattendedInfo instead shows warnings, corrects fields and returns false, but still writes
 * its values. The existing-panel path of ShowPanelNewDialog leaves TimeWindowAssignment at
 * CDataSettings.cWIZARD, which makes WriteUnattendedInfo give that panel a new work-list GUID.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using RAMV.DataStorage;
using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RAMV.UTIL;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {

        /// <summary>
        /// Writes the unattended status, sync option bits, time-window assignment, pending-work
        /// date and VPN ID into m_oPanelData. A false result means a warning was shown and some
        /// controls were reset, but the fields are written in every case.
        /// </summary>
        public bool WriteUnattendedInfo()
        {
            bool bResult = true;

            // Maps the unattended combo position to a status code: 0→2, 1→1, 2→3, 3→4 (or 6), 4→5.
            // Any other position, such as -1, leaves the current status unchanged. A panel flagged
            // as not supporting unattended mode always gets 0.
            if (m_bUnattendedNotSupported == true)
            {
                m_oPanelData.UnattendedStatus = 0;
            }
            else
            {
                if (cmbUnattendedMode.SelectedIndex == 0)
                {
                    m_oPanelData.UnattendedStatus = 2;
                }
                else if (cmbUnattendedMode.SelectedIndex == 1) 
                {
                    m_oPanelData.UnattendedStatus = 1;
                }
                else if (cmbUnattendedMode.SelectedIndex == 2)
                {
                    m_oPanelData.UnattendedStatus = 3;
                }
                else if (cmbUnattendedMode.SelectedIndex == 3)
                {
                    m_oPanelData.UnattendedStatus = 4;
                    // Position 3 becomes status 6 for every panel type except MODULE_DIALER and
                    // V9580. ValidateData applies the same type split when it asks for a product
                    // ID in this mode.
                    if (m_oPanelData.Type != CPanelConstant.MODULE_DIALER && m_oPanelData.Type != CPanelConstant.V9580)
                    {
                        m_oPanelData.UnattendedStatus = 6;
                    }
                }
                else if (cmbUnattendedMode.SelectedIndex == 4)
                {
                    m_oPanelData.UnattendedStatus = 5;
                }
            }

            DateTime dtDate = DateTime.Now;
            String sValue = CDataSettings.cWIZARD;
            // iValue is built as a bit sum that ends up in PanelSyncOption. Example: sync option
            // 1, history option 1 and the date/time box checked gives 16 + 2 + 4 + 1 = 23.
            int iValue = 0;
            int iStatus = 0;

            iValue = 0;

            if (cmbPanelSyncOption.SelectedIndex == 1)
            {
                iValue = iValue + 16;
            }
            else if (cmbPanelSyncOption.SelectedIndex == 2)
            {
                iValue = iValue + 32;
            }
            else if (cmbPanelSyncOption.SelectedIndex == 3)
            {
                // Panel types 56 and 59 store the third sync choice as bit 1024, and every other
                // type stores it as 4096.
                if (m_oPanelData.PanelType == 56 || m_oPanelData.PanelType == 59)
                {
                    iValue = iValue + 1024;
                }
                else
                {
                    iValue = iValue + 4096;
                }
            }

            if (cmbHistoryRetrievalOption.SelectedIndex == 1)
            {
                iValue = iValue + 2;
                iValue = iValue + 4;
            }

            if (chkDateTime.Checked)
            {
                iValue = iValue + 1;
            }

            // Statuses 1, 3, 4, 5 and 6 need at least one sync bit set. With none set, the status
            // falls back to 2 and the combo returns to position 0. Because of that reset, the VPN
            // check below is skipped in this case.
            if (iValue == 0)
            {
                if (m_oPanelData.UnattendedStatus == 1 || m_oPanelData.UnattendedStatus == 3 || m_oPanelData.UnattendedStatus == 4 || m_oPanelData.UnattendedStatus == 5 || m_oPanelData.UnattendedStatus == 6)
                {
                    //set it to unattended Disabled
                    m_oPanelData.UnattendedStatus = 2;
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_PANEL_UNATTENDEDMODE_VIA_DNS_CS_INVALID),
                    m_oResourceManger.GetResourceString(CResourceConstant.WARNING_PANEL_SYNCOPTION_HEADER), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    bResult = false;
                    cmbUnattendedMode.SelectedIndex = 0;
                }
            }

            // This check runs only when no VPN entry is chosen (VPN combo at 0) and the mode is
            // position 2 or 3. It rejects the choice when the cellular connector behind that mode
            // uses VPN.
            if (cmbUnattendedMode.SelectedIndex == 2 || cmbUnattendedMode.SelectedIndex == 3)
            {
                if (cmbVPN.SelectedIndex == 0)
                {
                    bool bIsDNSOrCS = true;
                    if (cmbUnattendedMode.SelectedIndex == 2)
                    {
                        // The connector that is currently selected is read from the live checkbox,
                        // and the other connector from its stored CellularData entry. Position 2
                        // checks connector 0, and position 3 checks connector 1.
                        if ((cmbCellularConnector.SelectedIndex == 0 && chkUseVPN.Checked) ||
                            (cmbCellularConnector.SelectedIndex != 0 && m_oPanelData.CellularData[0].UseVPN))
                        {
                            bIsDNSOrCS = false;
                        }
                    }

                    if (cmbUnattendedMode.SelectedIndex == 3)
                    {
                        // Status 6 was set above for types other than MODULE_DIALER and V9580, and
                        // those panels skip the connector-1 VPN test.
                        if (m_oPanelData.UnattendedStatus != 6) //not cloud panel mode, conventional panels with cloud DNA.
                        {
                            if ((cmbCellularConnector.SelectedIndex == 1 && chkUseVPN.Checked) ||
                                (cmbCellularConnector.SelectedIndex != 1 && m_oPanelData.CellularData[1].UseVPN))
                            {
                                bIsDNSOrCS = false;
                            }
                        }
                    }

                    if (!bIsDNSOrCS)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_VPN_SUPPORT),
                        m_oResourceManger.GetResourceString(CResourceConstant.WARNING_PANEL_SYNCOPTION_HEADER), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        bResult = false;
                    }
                }
            }                 

            // The time-window key is taken from m_oWindowList at the combo's position, so that
            // list must stay in the same order as the combo's items.
            sValue = this.m_oWindowList[this.cmbTimeWindow.SelectedIndex].ToString();
            // Only the statuses that need a sync bit get a scheduled process date. All other
            // statuses keep the existing WorkListProcessDate and are stored with the disabled
            // work-list status.
            if (m_oPanelData.UnattendedStatus == 1 || m_oPanelData.UnattendedStatus == 3 || m_oPanelData.UnattendedStatus == 4 || m_oPanelData.UnattendedStatus == 5 || m_oPanelData.UnattendedStatus == 6)
            {
                iStatus = m_oPanelData.UnattendedStatus;
                CTimeWindowData oData = null;
                CDatabaseManager oManager = CDatabaseManager.GetInstance();
                try
                {
                    // A missing time-window record raises NoRecordException. That is caught here
                    // so the code continues down the "no window" path below.
                    oData = (CTimeWindowData)oManager.GetRecord(DataType.TIME_WINDOW, sValue.ToString());
                }
                catch (NoRecordException)
                {
                    //oData is still null, no need to do anything
                    oData = null;
                }
                
                if (oData != null)
                {
                    DateTime dtStartTime = DateTime.Now;
                    DateTime dtStopTime = DateTime.Now;
                    // The window's start and end times are formatted with TIME_PATTERN and parsed
                    // back into TimeSpans. CalculateStartStop then fills dtStartTime and
                    // dtStopTime by ref, relative to now.
                    CUtility.CalculateStartStop(DateTime.Now, TimeSpan.Parse(oData.StartTime.ToString(CDataSettings.TIME_PATTERN)), TimeSpan.Parse(oData.EndTime.ToString(CDataSettings.TIME_PATTERN)), ref dtStartTime, ref dtStopTime);
                    // dtDate receives by ref the next process date. It is computed from the
                    // window's type and day-of-week, counting from one day before the computed
                    // start.
                    CUtility.CalculateNextProcessDate(oData.Type, dtStartTime.AddDays(-1), oData.DayOfWeek, ref dtDate);
                }
                else
                {
                    // No usable window was found, so the panel is forced back to status 2 and the
                    // VPN combo goes back to its first entry. A window key equal to
                    // CDataSettings.cWIZARD gets the "no selection" message, and any other key
                    // gets the "deleted" message.
                    iStatus = cDISABLED;
                    dtDate = DateTime.Now;
                    cmbVPN.SelectedIndex = 0;
                    m_oPanelData.UnattendedStatus = 2;
                    if(sValue == CDataSettings.cWIZARD)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceConstant.WARINING_TIMEWINDOW_NO_SELECTION), 
                            m_oResourceManger.GetResourceString(CResourceConstant.ACCOUNT_TIME_WINDOW_HEADER),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        bResult = false;
                        cmbUnattendedMode.SelectedIndex = 0;
                    }
                    else
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceConstant.WARINING_TIMEWINDOW_DELETED), 
                            m_oResourceManger.GetResourceString(CResourceConstant.ACCOUNT_TIME_WINDOW_HEADER),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        bResult = false;
                        cmbUnattendedMode.SelectedIndex = 0;
                    }

                }
            }
            else
            {
                iStatus = cDISABLED;
                dtDate = m_oPanelData.WorkListProcessDate;
            }

            // This test reads TimeWindowAssignment before it is overwritten further down. A panel
            // that still holds CDataSettings.cWIZARD here, as ShowPanelNewDialog sets on the
            // existing-panel path, gets a new WorkListGUID. As a result, the delete below never
            // touches the pending work of the panel it was based on.
            if (m_oPanelData.TimeWindowAssignment == CDataSettings.cWIZARD)
            {
                CLottery.Create();
                m_oPanelData.WorkListGUID = CUtility.GetGUID();
            }
            
            ArrayList oWorkListKeys = new ArrayList();

            oWorkListKeys.Add(m_oPanelData.WorkListGUID);

            // The pending-work record stored under the current GUID is deleted before the new
            // work-list fields are set on the panel.
            CDatabaseManager.GetInstance().DeleteRecord(DataType.PENDINGWORK, oWorkListKeys);

            m_oPanelData.WorkListPriority = cNORMAL;
            m_oPanelData.WorkListProcessDate = dtDate;
            m_oPanelData.WorkListStatus = iStatus; 
            m_oPanelData.TimeWindowAssignment = sValue;
            m_oPanelData.PanelSyncOption = iValue;

            // VPN combo items are Tuple<string, string>, and Item1 is the value stored as VPNID.
            // Nothing is written when no item is selected.
            if (cmbVPN.SelectedIndex != -1)
            {
                Tuple<string, string> tuple = cmbVPN.SelectedItem as Tuple<string, string>;
                m_oPanelData.VPNID = tuple.Item1.ToString();
            }

            return bResult;
        }

        #region Private Events
        private void chkUnattendedMode_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// History option 0 clears and disables SetPointer. Option 1 only enables it and keeps its
        /// checked state. Any other position leaves it unchanged.
        /// </summary>
        private void cmbHistoryRetrievalOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbHistoryRetrievalOption.SelectedIndex)
            {
                case 0:
                    SetPointer.Checked = false;
                    SetPointer.Enabled = false;
                    break;
                case 1:
                    SetPointer.Enabled = true;
                    break;
            }
        }


        /// <summary>
        /// Checks the form in a fixed order and returns true only if every rule passes. Each failed
        /// rule throws RAMVGeneralException, which is shown through CErrorLog and turns into false.
        /// Other exception types are not caught here. Along the way the method rewrites the panel
        /// name, fills default port and timeout values, and may switch the cellular connector and
        /// tab.
        /// </summary>
        private Boolean ValidateData()
        {
            bool bValid = false;
            int iMinPort = 0;
            try
            {
                if (txtPanelName.Text.Trim() == CDataSettings.cWIZARD)
                {
                    throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_ACCT_TARGET_NAME_MANDATORY_FIELD));
                }

                // Panel types 63–68, 69, 70, 72, 73, 74–76 and 79–81 need a panel version. Types
                // 56 and 59 need a country code. Every one of these checks reports the same
                // mandatory-field message.
                if (m_oPanelData.PanelType == 68 || 
                    m_oPanelData.PanelType == 67 ||
                    m_oPanelData.PanelType == 66 ||
                    m_oPanelData.PanelType == 65 ||
                    m_oPanelData.PanelType == 64 ||
                    m_oPanelData.PanelType == 63 )
                {
                    if (cboPanelVersion.SelectedIndex == -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_ACCT_TARGET_NAME_MANDATORY_FIELD));
                    }
                }
                if (m_oPanelData.PanelType == 72 ||
                    m_oPanelData.PanelType == 69 ||
                    m_oPanelData.PanelType == 70 ||
                    m_oPanelData.PanelType == 73)
                {
                    if (cboPanelVersion.SelectedIndex == -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_ACCT_TARGET_NAME_MANDATORY_FIELD));
                    }
                }
                if (m_oPanelData.PanelType == 74 || 
                    m_oPanelData.PanelType == 75 || 
                    m_oPanelData.PanelType == 76 || 
                    m_oPanelData.PanelType == 79 ||
                    m_oPanelData.PanelType == 80 ||
                    m_oPanelData.PanelType == 81)
                {
                    if (cboPanelVersion.SelectedIndex == -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_ACCT_TARGET_NAME_MANDATORY_FIELD));
                    }
                }

                if (m_oPanelData.PanelType == 56 || m_oPanelData.PanelType == 59)
                {
                    if (cmbCountryCode.SelectedIndex == -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_ACCT_TARGET_NAME_MANDATORY_FIELD));
                    }
                }               
                // The name shown in the box is replaced by its ConvertSpecialChars form. All later
                // name checks read this rewritten text.
                txtPanelName.Text = CUtility.ConvertSpecialChars(txtPanelName.Text);

                txtPanelName.Text.Trim();

                txtPanelName.Text.Trim(CDataSettings.cWIZARD.ToCharArray());
                
                // Panels with PanelSource 1 must not contain any character of cTHREESPACECHAR.
                // Other panels are checked against the characters of cWIZARD. The forbidden
                // characters are appended to the message.
                if (m_oPanelData.PanelSource == 1)
                {
                    if (txtPanelName.Text.Trim().IndexOfAny(CDataSettings.cTHREESPACECHAR.ToCharArray()) != -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.DIALOG_WARNING_SPECIAL_CHARACTER) + CDataSettings.cTHREESPACECHAR);
                    }
                }
                else
                {
                    if (txtPanelName.Text.Trim().IndexOfAny(CDataSettings.cWIZARD.ToCharArray()) != -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.DIALOG_WARNING_SPECIAL_CHARACTER) + CDataSettings.cWIZARD);
                    }
                }

                // Panel types 72 through 83 accept ports from 0, and every other type from 1024.
                // Example: for type 74, port 80 passes this check, while for type 56 it fails. The
                // chosen minimum also selects the range message.
                if (!(m_oPanelData.PanelType >= 72 && m_oPanelData.PanelType <= 83))
                {
                    iMinPort = 1024;
                }

                // Type 48 is checked for duplicates in the COMMUNICATOR table, and all other types
                // in the PANEL table.
                TableType oTable = TableType.PANEL;
                if (m_oPanelData.PanelType == 48)
                {
                    oTable = TableType.COMMUNICATOR;
                }
                // An existing panel whose name differs from the stored one only in letter case
                // skips the duplicate check. When CheckDuplicateRecord returns false, the name is
                // treated as already taken.
                if (m_oPanelData.Name != null)
                {
                    if (txtPanelName.Text.Trim().ToUpper() != m_oPanelData.Name.Trim().ToUpper())
                    {
                        if (!CDatabaseManager.GetInstance().CheckDuplicateRecord(oTable, txtPanelName.Text.Trim()))
                        {
                            throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_INPUT_NAME_ALREADY_EXIST));
                        }
                    }
                }
                else
                {
                    if (!CDatabaseManager.GetInstance().CheckDuplicateRecord(oTable, txtPanelName.Text.Trim()))
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_INPUT_NAME_ALREADY_EXIST));
                    }
                }

                // Host, port and timeout are checked only while the IP box is enabled.
                if (this.txtIpAddress.Enabled == true)
                {
                    //dummy IP check to validate
                    if (cmbUnattendedMode.SelectedIndex == 1 && txtIpAddress.Text == CDataSettings.cWIZARD)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_IP_ADDRESS));
                    }

                    // Position 3 asks for a product ID only for types other than MODULE_DIALER and
                    // V9580, matching the status 6 case in WriteUnattendedInfo. Position 4 always
                    // asks for one.
                    if (cmbUnattendedMode.SelectedIndex == 3 && 
                        (m_oPanelData.Type != CPanelConstant.MODULE_DIALER && m_oPanelData.Type != CPanelConstant.V9580) &&
                        string.IsNullOrEmpty(txtPanelProductID.Text.Trim()))
                    {
                        throw new RAMVGeneralException(CResourceManger.Instance.GetResourceString(CResourceConstant.WARNING_PANEL_USER_ID));
                    }
                    else if (cmbUnattendedMode.SelectedIndex == 4)
                    {
                        if (string.IsNullOrEmpty(txtPanelProductID.Text.Trim()))
                        {
                            throw new RAMVGeneralException(CResourceManger.Instance.GetResourceString(CResourceConstant.WARNING_PANEL_USER_ID));
                        }
                    }

                    if (!CUtility.IsValidHost(txtIpAddress.Text))
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_IP_ADDRESS));
                    }
                    // A port equal to CDataSettings.cWIZARD is replaced by DEFAULT_PORT and not
                    // range-checked. Any other value must be a number from iMinPort to 65535.
                    if (txtPanelPort.Text == CDataSettings.cWIZARD)
                    {
                        txtPanelPort.Text = CConstant.DEFAULT_PORT;
                    }
                    else if (!CUtility.IsNumberWithinRange(txtPanelPort.Text, iMinPort, 65535))
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString((iMinPort == 0 ? CResourceConstant.WARNING_PORT_NUMBER_RANGE_0_1024 : CResourceConstant.WARNING_PORT_NUMBER_RANGE_2048_1024), CTextConstant.PORT_NUMBER));
                    }

                    if (txtTimeOut.Text == CDataSettings.cWIZARD)
                    {
                        txtTimeOut.Text = CTextConstant.TIMEOUT_DEFAULT_VALUE;
                    }
                    else if (m_oPanelData.PanelType == 72 || m_oPanelData.PanelType == 73
                        || m_oPanelData.PanelType == 75 || m_oPanelData.PanelType == 74 || 
                        m_oPanelData.PanelType == 76 || m_oPanelData.PanelType == 80 ||
                        m_oPanelData.PanelType == 79 || m_oPanelData.PanelType == 81 ||
                        m_oPanelData.PanelType == 82 || m_oPanelData.PanelType == 77 || 
                        m_oPanelData.PanelType == 78 || m_oPanelData.PanelType == 83 || 
                        m_oPanelData.PanelType == 69 || m_oPanelData.PanelType == 70 || m_oPanelData.PanelType == 71)
                    {
                        if (!CUtility.IsNumberWithinRange(txtTimeOut.Text, 3, 45))
                        {
                            throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_TIMEOUTFORSPT));
                        }
                    }
                    else
                    {
                        if (!CUtility.IsNumberWithinRange(txtTimeOut.Text, 0, 999))
                        {
                            throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_TIMEOUT_2));
                        }
                    }
                }

                // Cellular checks run only for panels that support cellular and while the cellular
                // IP box is enabled.
                if (m_oPanelData.IsCellularSupport == true && txtCellularIPAddress.Enabled == true)
                {
                    if (!CUtility.IsValidHost(txtCellularIPAddress.Text))
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.WARNING_IP_ADDRESS, CTextConstant.CELLULAR));
                    }

                    // Mode positions 2 and 3 need a valid cellular host on connector 0 and
                    // connector 1 respectively. The live text box is used for the connector that
                    // is currently selected, and stored CellularData for the other one. On failure
                    // the combo is switched to the failing connector so its data is shown.
                    if (cmbUnattendedMode.SelectedIndex == 2 || cmbUnattendedMode.SelectedIndex == 3)
                    {
                        bool b2GIPAddress = true;
                        if (cmbUnattendedMode.SelectedIndex == 2)
                        {
                            if ((cmbCellularConnector.SelectedIndex == 0 && (txtCellularIPAddress.Text == CDataSettings.cWIZARD || !CUtility.IsValidHost(txtCellularIPAddress.Text))) ||
                                    (cmbCellularConnector.SelectedIndex != 0 && (m_oPanelData.CellularData[0].CellularIPAddress == CDataSettings.cWIZARD || !CUtility.IsValidHost(m_oPanelData.CellularData[0].CellularIPAddress))))
                            {
                                cmbCellularConnector.SelectedIndex = 0;
                                b2GIPAddress = false;
                            }
                        }
                        else
                        {
                            if (m_oPanelData.UnattendedStatus != 6)
                            {
                                if ((cmbCellularConnector.SelectedIndex == 1 && (txtCellularIPAddress.Text == CDataSettings.cWIZARD || !CUtility.IsValidHost(txtCellularIPAddress.Text))) ||
                                    (cmbCellularConnector.SelectedIndex != 1 && (m_oPanelData.CellularData[1].CellularIPAddress == CDataSettings.cWIZARD || !CUtility.IsValidHost(m_oPanelData.CellularData[1].CellularIPAddress))))
                                {
                                    cmbCellularConnector.SelectedIndex = 1;
                                    b2GIPAddress = false;
                                }
                            }
                        }
                        // The dialog moves to tab 3 and focuses the cellular IP box before
                        // throwing. isOSKMapped chooses which follow-up hint is added after the
                        // error text.
                        if (!b2GIPAddress)
                        {
                            tbPanelData.SelectedIndex = 3;
                            txtCellularIPAddress.Focus();

                            if (!isOSKMapped)
                            {
                                throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.ERROR_PANNEL_CELLULAR_DETAILS) + Environment.NewLine + m_oResourceManger.GetResourceString(CResourceConstant.INFORMATION_CELLULAR_VALIDATION));
                            }
                            else
                            {
                                throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceConstant.ERROR_PANNEL_CELLULAR_DETAILS) + Environment.NewLine + m_oResourceManger.GetResourceString(CResourceConstant.INFORMATION_CELLULAR_VALIDATION_CLOUD));
                            }
                        }
                    }
                    // The cellular port follows the same default-or-range rule as the panel port,
                    // using the same iMinPort.
                    if (txtCellularPort.Text == CDataSettings.cWIZARD)
                    {
                        txtCellularPort.Text = CConstant.DEFAULT_PORT;
                    }
                    else if (!CUtility.IsNumberWithinRange(txtCellularPort.Text, iMinPort, 65535))
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString((iMinPort == 0 ? CResourceConstant.WARNING_PORT_NUMBER_RANGE_0_1024 : CResourceConstant.WARNING_PORT_NUMBER_RANGE_2048_1024), CTextConstant.PORT_NUMBER));
                    }
                }
                bValid = true;
                return bValid;
            }
            catch (RAMVGeneralException RAMVGE)
            {
                CErrorLog.GetInstance().ShowMessage(RAMVGE);
                return bValid;
            }
        }

        /// <summary>
        /// Shows the panel-type picker and returns false only if it is cancelled. Otherwise it
        /// fills m_oPanelData, either as a blank new panel or from the chosen existing panel. It
        /// then applies the picker's type, repopulates the screen, dismisses the picker and returns
        /// true.
        /// </summary>
        private bool ShowPanelNewDialog()
        {
            CPanelTypeList oPanelList = new CPanelTypeList();
            oPanelList.AccountHeader = eAccountHeader.Panel;
            oPanelList.DisplayDialog();
            if (oPanelList.DialogResult == DialogResult.Cancel)
            {
                return false;
            }
            else
            {
                if (oPanelList.SelectedTabList == TabList.New)
                {
                    tabType = TabList.New;
                    m_oPanelData.Template = CDataSettings.cWIZARD;
                    m_sDialogHelpString = m_oResourceManger.GetResourceString(CHelpConstant.DIALOG_PANEL_DATA_NEW, CTagConstant.DIALOG);
                    m_oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    m_oHelp.SetHelpKeyword(this, m_sDialogHelpString);

                }
                else
                {
                    // The existing panel's full record is loaded and extended with its
                    // type-specific data before its identity fields are cleared further down.
                    tabType = TabList.Existing;
                    fromExisting = true;
                    m_oPanelData = (CAccountData)CDatabaseManager.GetInstance().GetRecord(DataType.PANEL, oPanelList.SelectedPanel);
                    if (m_oPanelData.PanelType == 56)
                    {
                        m_oPanelData.GetEzInfo(m_oPanelData.GUID);
                    }
                    if (m_oPanelData.PanelType == 59)
                    {
                        m_oPanelData.GetEzInfo_Net(m_oPanelData.GUID);
                    }
                    // Only the first row of the remote-care table sets IsRemoteUserSupport. With
                    // no rows, the loaded value is kept.
                    DataTable oData = CDatabaseManager.GetInstance().GetDataTable(TableType.REMOTECARESUPPORT, ConditionType.PANEL, m_oPanelData.GUID);
                    if (oData != null && oData.Rows.Count > 0)
                    {
                        m_oPanelData.IsRemoteUserSupport = Convert.ToBoolean(oData.Rows[0][CTagConstant.IS_REMOTE_USER_ENABLED]);
                    }
                    if (m_oPanelData.PanelType == 72 || m_oPanelData.PanelType == 73)
                    {
                        m_oPanelData.GetGV4Step4Info(m_oPanelData.GUID);
                    }
                    else if (m_oPanelData.PanelType == 75 || m_oPanelData.PanelType == 74 || m_oPanelData.PanelType == 76)
                    {
                        m_oPanelData.GetUS1BInfo(m_oPanelData.GUID);
                    }
                    else if (m_oPanelData.PanelType == 80 || m_oPanelData.PanelType == 79 || m_oPanelData.PanelType == 81 || m_oPanelData.PanelType == 82)
                    {
                        m_oPanelData.GetUS1B_V2Info(m_oPanelData.GUID);
                    }
                    else if (m_oPanelData.PanelType == 77 || m_oPanelData.PanelType == 78)
                    {
                        m_oPanelData.GetUS1AInfo(m_oPanelData.GUID);
                    }

                    // The transmission map is looked up by panel type. Its flags decide whether
                    // cellular rows and the account-panel mapping are loaded.
                    DataTable oTransmissionData = CDatabaseManager.GetInstance().GetDataTable(TableType.PANELTRANSMISSIONTYPESMAP, ConditionType.PANEL, m_oPanelData.PanelType);
                    if (oTransmissionData != null && oTransmissionData.Rows != null && oTransmissionData.Rows.Count > 0)
                    {
                        if (oTransmissionData.Rows[0][CTagConstant.IS_CELLULAR] != DBNull.Value && Convert.ToBoolean(oTransmissionData.Rows[0][CTagConstant.IS_CELLULAR]))
                        {
                            DataTable oCellularData = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.PANEL_CELLULAR, m_oPanelData.GUID);
                            if (oCellularData != null && oCellularData.Rows.Count > 0)
                            {
                                // Cellular rows are appended in table order. CellularData[0] and
                                // [1], which the unattended checks read, therefore follow that row
                                // order.
                                foreach (DataRow oCell in oCellularData.Rows)
                                {
                                    CCellularData oCellData = new CCellularData();
                                    oCellData.LoadCellularData(oCell);
                                    m_oPanelData.CellularData.Add(oCellData);
                                }
                            }
                        }

                        if (oTransmissionData.Rows[0][CTagConstant.IS_ACCT_PANEL_MAPPING] != DBNull.Value && Convert.ToBoolean(oTransmissionData.Rows[0][CTagConstant.IS_ACCT_PANEL_MAPPING]))
                        {
                            DataTable oPanelMappingData = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.ACCT_PNL_MAPPING, m_oPanelData.GUID);
                            if (oPanelMappingData != null && oPanelMappingData.Rows != null && oPanelMappingData.Rows.Count > 0)
                            {
                                DataRow row = oPanelMappingData.Rows[0];
                                AccountPanelMapping data = new AccountPanelMapping();
                                if (row != null)
                                {
                                    data.LoadData(row);
                                }
                                m_oPanelData.AccountPanelMappingData = data;
                            }
                        }
                    }

                    // The chosen panel becomes the template. Name, ROM revision and timestamps are
                    // reset so the result is saved as a separate panel. The 1899-01-01 dates are
                    // used as the reset value. Setting TimeWindowAssignment to cWIZARD makes
                    // WriteUnattendedInfo create a new work-list GUID.
                    m_oPanelData.Template = oPanelList.SelectedPanel;
                    m_oPanelData.Name = CDataSettings.cWIZARD;
                    m_oPanelData.RomRevision = CDataSettings.cWIZARD;
                    m_oPanelData.LastModified = new DateTime(1899, 1, 1, 0, 0, 0);
                    m_oPanelData.LastSend = new DateTime(1899, 1, 1, 0, 0, 0);
                    m_oPanelData.LastRecieve = new DateTime(1899, 1, 1, 0, 0, 0);
                    m_oPanelData.LastCommunication = new DateTime(1899, 1, 1, 0, 0, 0);
                    m_oPanelData.CreateDate = DateTime.Now;
                    m_oPanelData.TimeWindowAssignment = CDataSettings.cWIZARD;
                    m_bLoadFirstTime = true;
                    // The mapping keeps its loaded settings, but its token and its
                    // connected/registered flags are cleared.
                    m_oPanelData.AccountPanelMappingData.RSCToken = string.Empty;
                    m_oPanelData.AccountPanelMappingData.IsConnected = false;
                    m_oPanelData.AccountPanelMappingData.IsRegistered = false;
                    // m_oPanelData is shown on screen here before its type fields are overwritten,
                    // and it is shown again after that below. m_bLoadFirstTime is true during each
                    // repopulation.
                    PopulateScreenWithData();
                    m_bLoadFirstTime = false;
                }
                // Both paths take PanelType, PanelSource and Type from the picker. On the
                // existing-panel path, these replace the values of the loaded record.
                m_oPanelData.PanelType = oPanelList.PanelType;
                m_oPanelData.PanelSource = oPanelList.PanelSource;
                m_oPanelData.Type = oPanelList.Type;
                lblPanelTypeData.Text = m_oPanelData.Type;

                // Types 74–83, except 79's neighbours outside the list such as 83's range gaps,
                // are set to EncryptionType 1; the listed ones are 74, 75, 76, 77, 78, 79, 80, 81,
                // 82 and 83.
                if (m_oPanelData.PanelType == 75 || m_oPanelData.PanelType == 74 || 
                    m_oPanelData.PanelType == 76 || m_oPanelData.PanelType == 80 ||
                    m_oPanelData.PanelType == 79 || m_oPanelData.PanelType == 81 ||
                    m_oPanelData.PanelType == 82 || m_oPanelData.PanelType == 77 ||
                    m_oPanelData.PanelType == 78 || m_oPanelData.PanelType == 83)
                {
                    m_oPanelData.EncryptionType = 1;
                }

                ShowDataLockCombo();
                m_bLoadFirstTime = true;
                PopulateScreenWithData();
                m_bLoadFirstTime = false;
            }
            oPanelList.DismissDialog();
            return true;
        }

        /// <summary>
        /// Runs on each text change of the up-down control and assigns the control's current Value
        /// back to Value.
        /// </summary>
        private void udPanelTimeAdjustment_TextChanged(object sender, EventArgs e)
        {
            udPanelTimeAdjustment.Value = udPanelTimeAdjustment.Value;
        }
    }

}
