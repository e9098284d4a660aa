/*
 * Moves the panel account dialog's unattended-mode, sync, network and cellular settings between
 * the form controls and the m_oPanelData account object, and checks them before a save.
 * UpdateUnattendedInfo fills the mode, VPN and time-window combos from m_oPanelData and decodes
 * its PanelSyncOption bit mask into the sync, history and date/time controls. WriteUnattendedInfo
 * does the reverse: it encodes the controls into a status code and the same bit mask and
 * reschedules the panel's work-list entry. ValidateData checks name, version, address, port and
 * timeout fields and reports the first failure. ShowPanelNewDialog starts a panel either as new or
 * as a copy of an existing account, and the Data and AllowDataEdit setters repopulate or re-lock
 * the screen. m_oWindowList must stay index-aligned with cmbTimeWindow, because
 * WriteUnattendedInfo maps the selected index through it.
 */
namespace RAMV {
    using RAMV;
    using System;
    using System.Collections;
    using System.Data;
    using System.Resources;
    using System.Windows.Forms;
    using RAMV.GlobalSettings;
    using RAMV.DataStorage;
    using RAMV.ExceptionHandler;
    using RAMV.DataBaseManager;
    using RAMV.ConfigurationSettings;
    using RAMV.UTIL;
    using System.IO;
    using System.Collections.Generic;

    public partial class CPanelDataView : RAMV.CBaseDataViewDialog {

        /// <summary>        
        /// Writes the Unattended Mode Status information to the object var
        /// </summary>
        public bool WriteUnattendedInfo() {
            // The result is false whenever a rule forced a change or showed a message, but false
            // does not stop the later steps. The work-list fields are still rewritten with
            // whatever status survived. For example, a mode chosen with no sync option returns
            // false and still saves the panel as disabled.
            bool fRetValue = true;
            // Unsupported panels get the not-applicable status whatever the mode combo shows, but
            // the sync mask and scheduling steps below still run for them.
            if (m_bUnattendedNotSupported) {
                // unattended mode is not supported for this panel
                m_oPanelData.UnattendedStatus = (short)eUnattendedStatus.usNotApplicable;
            }
            else {
                // The combo indices are compared with eUnattended values, so the item order added
                // in UpdateUnattendedInfo must match that enum. Index 4 has no enum member here
                // and is tested as a raw number further down.
                if (this.cmbUnattendedMode.SelectedIndex == ((int)eUnattended.NONE)) {
                    // This panel is disabled
                    m_oPanelData.UnattendedStatus = (short)eUnattendedStatus.usDisabled;
                }
                else if (this.cmbUnattendedMode.SelectedIndex == ((int)eUnattended.NETWORK)) {
                    // Unatended mode using network
                    m_oPanelData.UnattendedStatus = (short)eUnattendedStatus.usEnabled;
                }
                else if (this.cmbUnattendedMode.SelectedIndex == ((int)eUnattended.CELLULAR)) {
                    // Unatended mode using cellular
                    m_oPanelData.UnattendedStatus = (short)eUnattendedStatus.usCellular;
                }
                else if (this.cmbUnattendedMode.SelectedIndex == ((int)eUnattended.CELLULAR_INTERACTIVE_ENABLED)) {
                    // The Cloud entry: 4 for MODULE_DIALER and V9580, 6 (unattended over the cloud)
                    // for every other type.
                    m_oPanelData.UnattendedStatus = (short)eUnattendedStatus.usCellular1;
                    // UpdateUnattendedInfo maps both stored 4 and stored 6 back to combo index 3,
                    // so this type test is the only place that chooses between them, and it runs
                    // again on every save.
                    if (m_oPanelData.Type != CPanelConstant.MODULE_DIALER && m_oPanelData.Type != CPanelConstant.V9580)
                    {
                        m_oPanelData.UnattendedStatus = 6;
                    }
                }
                else if (cmbUnattendedMode.SelectedIndex == 4)
                {
                    // Index 4 is stored as status 5, which UpdateUnattendedInfo maps back to index
                    // 4. An index above 4, such as the "Cloud DNA" item added for paired panels,
                    // matches no branch and leaves the earlier UnattendedStatus in place.
                    m_oPanelData.UnattendedStatus = 5;
                }
            }
            // processDate starts as now. It is replaced by the computed next run when a time
            // window is found, or by the stored work-list date when unattended mode is not active.
            DateTime processDate = System.DateTime.Now;
            string oWindow = Constants.cstrEMPTYSTRING;
            int nStatus = 0;
            // nPanelSynOption is built as a bit mask. The sync choice adds 16, 32, 1024 or 4096,
            // since-last-pointer history adds 2 and 4, and date/time sync adds 1.
            // UpdateUnattendedInfo decodes the same bits when the dialog is filled.
            int nPanelSynOption = 0;
            // Folowing control has been intoduced for the Panel sync option             
            nPanelSynOption = 0;
            // Example: sync index 1, history index 1 and date/time checked give 16 + 2 + 4 + 1 =
            // 23. Sync index 0 adds nothing, so the mask can still be nonzero from the history or
            // date/time options alone.
            if (cmbPanelSyncOption.SelectedIndex == 1) {
                // EDR only
                nPanelSynOption = nPanelSynOption + 16;
            }
            else if (cmbPanelSyncOption.SelectedIndex == 2) {
                // Panel Settings only
                nPanelSynOption = nPanelSynOption + 32;
            }
            else if (cmbPanelSyncOption.SelectedIndex == 3) {
                // FPP5000 and FPE5000 mark the combined choice with the 1024 bit instead of 4096.
                // UpdateUnattendedInfo treats either bit as sync index 3, so both read back the
                // same way.
                if ((m_oPanelData.PanelType == (short)eDatabasePanelType.FPP5000 || 
                     m_oPanelData.PanelType == (short)eDatabasePanelType.FPE5000)) {
                    nPanelSynOption = nPanelSynOption + 1024;
                }
                else {
                    // Both EDR and Panel Settings
                    nPanelSynOption = nPanelSynOption + 4096;
                }
            }
            
            // Folowing control has been intoduced for the history retrievel option             
            if (cmbHistoryRetrievalOption.SelectedIndex == 1) {
                // History retrievel is set to since last pointer.
                nPanelSynOption = nPanelSynOption + 2;
                // Since-last-pointer sets both the 2 and 4 bits, but UpdateUnattendedInfo reads
                // only bit 2 back to restore the history and pointer controls.
                nPanelSynOption = nPanelSynOption + 4;
            }            

            if (chkDateTime.Checked) {
                nPanelSynOption = nPanelSynOption + 1;
            }

            // A zero mask means no sync choice, no pointer history and no date/time sync. Any
            // active unattended status is then forced to disabled, the user is told, and the
            // result becomes false. The status list here must stay the same as the active-status
            // test further down.
            if (nPanelSynOption == 0) {
                if (m_oPanelData.UnattendedStatus == (short)eUnattendedStatus.usEnabled
                    || m_oPanelData.UnattendedStatus == (short)eUnattendedStatus.usCellular
                    || m_oPanelData.UnattendedStatus == (short)eUnattendedStatus.usCellular1 || m_oPanelData.UnattendedStatus == 5 || m_oPanelData.UnattendedStatus == 6) {
                    // if both unattended sync option and Attended Sync option is unchecked then we ask user to select one
                    m_oPanelData.UnattendedStatus = (short)eUnattendedStatus.usDisabled;
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_DISABLED_UNATTENDED_MODE_REQUIRES_SYNC_SELECTION", "UNATTENDED_MODE_REQUIRES_SYNC_SELECTION"), m_oResourceManger.GetResourceString("IDS_UNATTENDED_MODE", "UNATTENDED_MODE_CAPT"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, (MessageBoxOptions)(MessageBoxOptions.DefaultDesktopOnly));
                    fRetValue = false;
                    // Resetting the combo to index 0 keeps the screen in step with the disabled
                    // status just written. Because the VPN check below re-reads this index, that
                    // check is then skipped.
                    this.cmbUnattendedMode.SelectedIndex = 0;
                }
            }

            // This check applies only to the cellular and Cloud entries. Network mode and index 4
            // never need a VPN consistency check.
            if (this.cmbUnattendedMode.SelectedIndex == (int)eUnattended.CELLULAR
                || this.cmbUnattendedMode.SelectedIndex == (int)eUnattended.CELLULAR_INTERACTIVE_ENABLED) {

                // VPN index 0 is the placeholder entry that UpdateUnattendedInfo adds first. A
                // connector marked as using a VPN only conflicts when no real VPN is chosen.
                if (this.cmbVPN.SelectedIndex == 0) {
                    // Cellular has been selected but user has not selected the needed vpn combination
                    // code take care if default is selected even if one is marked as using.
                    bool fIsOK = true;

                    // Connector 0 is read from the live chkUseVPN box. For any other selected
                    // connector, the stored CellularData[0] is used instead, so CellularData needs
                    // at least one entry on this path. Example: connector 2 selected,
                    // CellularData[0].UseVPN true and no VPN chosen sets fIsOK to false.
                    if (this.cmbUnattendedMode.SelectedIndex == (int)eUnattended.CELLULAR) {
                        if ((this.cmbCellularConnector.SelectedIndex == 0 && this.chkUseVPN.Checked == true)
                            || (this.cmbCellularConnector.SelectedIndex != 0 && m_oPanelData.CellularData[0].UseVPN == true)) {
                            fIsOK = false;
                        }
                    }

                    // The Cloud entry uses connector slot 1 in the same way, so CellularData needs at
                    // least two entries on this path; status 6 (over the cloud) skips the check.
                    if (this.cmbUnattendedMode.SelectedIndex == (int)eUnattended.CELLULAR_INTERACTIVE_ENABLED && m_oPanelData.UnattendedStatus != 6) {
                        if ((this.cmbCellularConnector.SelectedIndex == 1 && this.chkUseVPN.Checked == true)
                            || (this.cmbCellularConnector.SelectedIndex != 1 && m_oPanelData.CellularData[1].UseVPN == true)) {
                            fIsOK = false;
                        }
                    }

                    // A mismatch only shows a message and returns false. The unattended status is
                    // not disabled, so the status computed above is still saved.
                    if (fIsOK == false) {
                        // inform user about the vpn option
                        CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_VPN_SETTING_MISMATCH", "VPN_SETTING_MISMATCH"), m_oResourceManger.GetResourceString("IDS_UNATTENDED_MODE", "UNATTENDED_MODE_CAPT"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, (MessageBoxOptions)(MessageBoxOptions.DefaultDesktopOnly));
                        fRetValue = false;
                    }
                }
            }

            // cmbTimeWindow must have a selection here, because its index goes straight into
            // m_oWindowList. That list holds the window GUIDs in combo order, with the placeholder
            // value at index 0.
            oWindow = m_oWindowList[cmbTimeWindow.SelectedIndex].ToString();

            // Only active statuses get a schedule. For them, the saved work-list status is the
            // unattended status code itself; every other case saves cDISABLED.
            if ((m_oPanelData.UnattendedStatus == (short)eUnattendedStatus.usEnabled
                || m_oPanelData.UnattendedStatus == (short)eUnattendedStatus.usCellular
                || m_oPanelData.UnattendedStatus == (short)eUnattendedStatus.usCellular1 || m_oPanelData.UnattendedStatus == 5 || m_oPanelData.UnattendedStatus == 6)) {

                nStatus = m_oPanelData.UnattendedStatus;

                // check for process time now and init actual process time to current time
                RAMV.DataStorage.CTimeWindowData oTimeWindowData = null;

                // The database manager is a shared instance reached through GetInstance, here and
                // in the other methods of this file.
                CDatabaseManager oDatabaseManager = CDatabaseManager.GetInstance();

                try {
                    // A missing window is reported through NoRecordException. It is turned into
                    // null so that the missing-window branch below handles it with a message
                    // instead of an exception.
                    oTimeWindowData = (RAMV.DataStorage.CTimeWindowData)oDatabaseManager.GetRecord(DataBaseManager.DataType.TimeWindow, oWindow.ToString());
                }
                catch (NoRecordException) {

                    oTimeWindowData = null;
                }

                if (oTimeWindowData != null) {
                    DateTime dtStart = DateTime.Now;
                    DateTime dtStop = DateTime.Now;

                    // The window's start and end are reduced to time-of-day text with
                    // cstrTimeOnlyFormater and parsed back into TimeSpan values. That format must
                    // therefore produce text TimeSpan.Parse accepts. The resulting start and stop
                    // instants come back through ref.
                    CUtility.CalculateStartStop(System.DateTime.Now, TimeSpan.Parse(oTimeWindowData.StartTime.ToString(Constants.cstrTimeOnlyFormater)), TimeSpan.Parse(oTimeWindowData.EndTime.ToString(Constants.cstrTimeOnlyFormater)), ref dtStart, ref dtStop);
                    // The next process date is computed from the day before dtStart, together with
                    // the window's type and day of week, and it arrives in processDate by ref.
                    CUtility.CalculateNextProcessDate((int)oTimeWindowData.Type, dtStart.AddDays(-1), oTimeWindowData.DayOfWeek, ref processDate);
                }
                else {
                    // A missing window turns unattended mode off completely. The status, VPN
                    // selection and mode combo are all reset, the work list is saved as disabled
                    // with the current time, and the result is false.
                    nStatus = cDISABLED;
                    processDate = DateTime.Now;
                    this.cmbVPN.SelectedIndex = 0;
                    m_oPanelData.UnattendedStatus = (short)eUnattendedStatus.usDisabled;

                    // The automatic callback window has a fixed logical name, so its absence gets
                    // its own message. Apart from the message text, both branches behave the same.
                    if (oWindow == Constants.AUTOMATIC_WINDOW_LOGICAL_NAME) {
                        // No data-window found for Automatic_Callback_Window
                        CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_CALLBACK_WINDOW_MISSING", "CALLBACK_WINDOW_MISSING"), m_oResourceManger.GetResourceString("IDS_UNATTENDED_START_MISSING", "UNATTENDED_START_MISSING"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        fRetValue = false;
                        this.cmbUnattendedMode.SelectedIndex = 0;
                    }
                    else {
                        // Unatended mode has been disabled because the selected time window no longer exists.
                        CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_TIME_WINDOW_MISSING", "TIME_WINDOW_MISSING"), m_oResourceManger.GetResourceString("IDS_UNATTENDED_START_MISSING", "UNATTENDED_START_MISSING"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        fRetValue = false;
                        this.cmbUnattendedMode.SelectedIndex = 0;
                    }
                }
            }
            else {
                // Continue showing unattended mode setting and restart/resume priority.
                nStatus = cDISABLED;
                // With no active status, the stored process date is kept rather than moved to now,
                // so switching a panel off does not change its last schedule date.
                processDate = m_oPanelData.WorkListProcessDate;
            }

            // An empty TimeWindowAssignment, which ShowPanelNewDialog sets when it copies a
            // template, leads to a fresh work-list GUID. A copied panel therefore does not delete
            // or reuse its template's work-list entry below. CLottery.Create is called before the
            // GUID is made.
            if (m_oPanelData.TimeWindowAssignment == Constants.cstrEMPTYSTRING) {
                CLottery.Create();
                m_oPanelData.WorkListGUID = CUtility.GetGUID();
            }
            
            var ds = new ArrayList();
            ds.Add(m_oPanelData.WorkListGUID);
            // The work-list row keyed by this GUID is deleted. The fields set below carry the new
            // priority, date, status, window and mask on m_oPanelData, and this method inserts no
            // new row.
            CDatabaseManager.GetInstance().DeleteRecord(DataBaseManager.DataType.PanelWorkList, ds);
            // Each save resets the work-list priority to normal, whatever priority the panel had
            // before.
            m_oPanelData.WorkListPriority = cNORMAL;
            m_oPanelData.WorkListProcessDate = processDate;
            m_oPanelData.WorkListStatus = nStatus;
            m_oPanelData.TimeWindowAssignment = oWindow;
            m_oPanelData.PanelSyncOption = nPanelSynOption;

            // cmbVPN items are Tuple<string,string> pairs of VPN ID and name added in
            // UpdateUnattendedInfo, so Item1 is the ID. Leaving the placeholder selected stores
            // its cWIZARD value as the VPNID.
            if (cmbVPN.SelectedIndex != -1) {
                Tuple<string, string> item = cmbVPN.SelectedItem as Tuple<string, string>;
                m_oPanelData.VPNID = item.Item1.ToString();
            }

            return fRetValue;
        }

        private void chkUnattendedMode_CheckedChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// SetPointer is usable only while history retrieval is since-last-pointer. Any index other
        /// than 0 or 1 leaves the checkbox as it is.
        /// </summary>
        private void cmbHistoryRetrievalOption_SelectedIndexChanged(object sender, EventArgs e) {
            switch (cmbHistoryRetrievalOption.SelectedIndex) {
                // The box is unchecked as well as disabled, so an earlier tick does not stay while
                // retrieval is set to all stored events.
                case 0: // History event retrievel is set to 'All stored in panel'? disable set pointer fields            
                    SetPointer.Checked = false;
                    SetPointer.Enabled = false;
                    break;
                // This only enables the box. It keeps whatever checked state it had, so a tick
                // restored from the stored mask survives.
                case 1: // History event retrievel is set to 'Since Last pointer'? enable set pointer fields                    
                    SetPointer.Enabled = true;
                    break;
            }
        }
        /// <summary>
        /// The checks run in a fixed order and stop at the first failure. Each check throws
        /// RAMVGeneralException, and the catch shows its message and returns false. Some steps also
        /// change fields as they go: the name's special characters are converted, and an empty port
        /// or timeout is filled with a default. These changes stay even when a later check fails.
        /// </summary>
        private bool ValidateData() {
            bool validateDataReturn = false;
            // The minimum port starts at 0 and is raised to 1024 below for panel types outside the
            // TUXEDOII to UL985_FB5000B range. Both port checks use it.
            int mMinPortNumber = 0;

            try {
                if (this.txtPanelName.Text.Trim() == Constants.cstrEMPTYSTRING) {
                    throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_INVALID_ENTRY", "Invalid_Entry"));
                }

                // These panel families must have a version picked. A SelectedIndex of -1 means
                // nothing is selected in cboPanelVersion, and that fails with the generic
                // invalid-entry message.
                if (m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDO || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDO_LRR || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDO_SIA || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.GOLDEN_EAGLE || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.GOLDEN_EAGLE_LRR || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.GOLDEN_EAGLE_SIA) {

                    if (this.cboPanelVersion.SelectedIndex == -1) {
                        throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_INVALID_ENTRY", "Invalid_Entry"));
                    }
                }

                if (m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDOII || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDOII_LRR || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDOII_SIA || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDOII_CID)
                {

                    if (this.cboPanelVersion.SelectedIndex == -1) {
                        throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_INVALID_ENTRY", "Invalid_Entry"));
                    }
                }

                if (m_oPanelData.PanelType == (short)eDatabasePanelType.UL1_FP4000A || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.UL1_FP3000A || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.UL1_FP4000C || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.DMP6000 || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.DMP5000 || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.DMP7000) {

                    if (this.cboPanelVersion.SelectedIndex == -1) {
                        throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_INVALID_ENTRY", "Invalid_Entry"));
                    }
                }

                // FPP5000 and FPE5000 panels must have a country code selected, using the same -1
                // test and message as the version checks.
                if (m_oPanelData.PanelType == (short)eDatabasePanelType.FPP5000 || m_oPanelData.PanelType == (short)eDatabasePanelType.FPE5000) {
                    if (this.cmbCountryCode.SelectedIndex == -1) {
                        throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_INVALID_ENTRY", "Invalid_Entry"));
                    }
                }

                // The converted name is written back into the box before the character checks, so
                // those checks and the duplicate test see the converted text.
                txtPanelName.Text = RAMV.GlobalSettings.CUtility.ConvertSpecialChars(txtPanelName.Text);
                txtPanelName.Text.Trim();
                txtPanelName.Text.Trim(Constants.EXCLUSIONSTRING.ToCharArray());

                // Standard-source panels are checked against EXCEPTIONCHARACTERS and all others
                // against EXCLUSIONSTRING. The message shows the forbidden set that applied.
                if (m_oPanelData.PanelSource == RAMV.GlobalSettings.CGlobalSettings.PanelSource.Standard) {
                    // Except comma (MSC-957 "Account numbers do not allow comma for Conettix.")
                    if (txtPanelName.Text.Trim().IndexOfAny(EXCEPTIONCHARACTERS.ToCharArray()) != -1) {
                        throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_MULTIPLE_CHARACTER_NOT_ALLOWED", "MULTIPLE_CHARACTER_NOT_ALLOWED") + EXCEPTIONCHARACTERS);
                    }
                }
                else {
                    if (txtPanelName.Text.Trim().IndexOfAny(Constants.EXCLUSIONSTRING.ToCharArray()) != -1) {
                        throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_MULTIPLE_CHARACTER_NOT_ALLOWED", "MULTIPLE_CHARACTER_NOT_ALLOWED") + Constants.EXCLUSIONSTRING);
                    }
                }

                // This depends on the numeric order of eDatabasePanelType. Example: for a type
                // below TUXEDOII, port 80 is rejected because the minimum becomes 1024, while a
                // type inside the range accepts it.
                if (m_oPanelData.PanelType < (short)eDatabasePanelType.TUXEDOII || m_oPanelData.PanelType > (short)eDatabasePanelType.UL985_FB5000B) {
                    mMinPortNumber = 1024;
                }

                DataBaseManager.TableType oType = DataBaseManager.TableType.PanelAccount;
                // Fire panel names are checked for duplicates across all account tables, not only
                // panel accounts.
                if (m_oPanelData.PanelType == (short)eDatabasePanelType.FIRE_PANEL) {
                    oType = DataBaseManager.TableType.AllAccounts;
                }

                // An existing account is checked only when its name changed, compared after
                // trimming and ignoring case, so saving under its own name is not flagged.
                // Example: "Shop" saved as "SHOP " skips the check. A false result from
                // CheckDuplicateRecord means the name is taken.
                if (m_oPanelData.Name != null) {
                    if (this.txtPanelName.Text.Trim().ToUpper() != m_oPanelData.Name.Trim().ToUpper()) {
                        if (RAMV.DataBaseManager.CDatabaseManager.GetInstance().CheckDuplicateRecord(oType, this.txtPanelName.Text.Trim()) == false) {
                            throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_DUPLICATE_ENTRY", "Duplicate_Entry"));
                        }
                    }
                }
                else {
                    if (RAMV.DataBaseManager.CDatabaseManager.GetInstance().CheckDuplicateRecord(oType, this.txtPanelName.Text.Trim()) == false) {
                        throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_DUPLICATE_ENTRY", "Duplicate_Entry"));
                    }
                }

                // The network checks run only while the IP field is enabled. A disabled field
                // passes with whatever text it holds.
                if (txtIpAddress.Enabled) {
                    // Network mode needs an address. The other modes can leave the field empty
                    // here but still face the host check below.
                    if (this.cmbUnattendedMode.SelectedIndex == (int)eUnattended.NETWORK && txtIpAddress.Text == Constants.cstrEMPTYSTRING) {
                        throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_INVALID_IP_ADDRESS", "INVALID_IP_ADDRESS"));
                    }

                    // The Cloud entry needs a cloud ID except for MODULE_DIALER and V9580; the entry
                    // after it always needs one.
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

                    // The host check applies in every unattended mode while the field is enabled,
                    // not only in network mode.
                    if (CUtility.IsValidHost(txtIpAddress.Text) == false) {
                        throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_INVALID_IP_ADDRESS", "INVALID_IP_ADDRESS"));
                    }

                    // An empty port is filled with the default instead of failing. Any other text
                    // must be a number from the minimum to 65535. The message names the range that
                    // applies: the other-types text when the minimum is 0, the both-ranges text
                    // when it is 1024.
                    if (txtPanelPort.Text == Constants.cstrEMPTYSTRING) {
                        txtPanelPort.Text = Constants.DEFAULT_PANEL_PORT;
                    }
                    else {
                        if (!(RAMV.GlobalSettings.CUtility.IsNumberWithinRange(txtPanelPort.Text, mMinPortNumber, 65535))) {
                            if (mMinPortNumber == 0) {
                                throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_ACCEPTABLE_PORTRANGE_OTHER", "ACCEPTABLE_PORTRANGE_OTHER"));
                            }
                            else {
                                throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_ACCEPTABLE_PORTRANGE_BOTH", "ACCEPTABLE_PORTRANGE_BOTH"));
                            }
                        }
                    }

                    // An empty timeout gets the default. For the listed types the timeout must be
                    // 3 to 45, and for all other types 0 to 999. Example: 60 fails for TUXEDOII
                    // but passes for a type not listed.
                    if (txtTimeOut.Text == Constants.cstrEMPTYSTRING) {
                        txtTimeOut.Text = Constants.DEFAULT_PANEL_TIMEOUT;
                    }
                    else {
                        if (m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDOII || 
                            m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDOII_CID || 
                            m_oPanelData.PanelType == (short)eDatabasePanelType.UL1_FP3000A || 
                            m_oPanelData.PanelType == (short)eDatabasePanelType.UL1_FP4000A || 
                            m_oPanelData.PanelType == (short)eDatabasePanelType.UL1_FP4000C ||
                            m_oPanelData.PanelType == (short)eDatabasePanelType.DMP5000 || 
                            m_oPanelData.PanelType == (short)eDatabasePanelType.DMP6000 ||
                            m_oPanelData.PanelType == (short)eDatabasePanelType.DMP7000 ||
                            m_oPanelData.PanelType == (short)eDatabasePanelType.DMP8000X || 
                            m_oPanelData.PanelType == (short)eDatabasePanelType.CADDX_FP1000M || 
                            m_oPanelData.PanelType == (short)eDatabasePanelType.CADDX_FP1000A || 
                            m_oPanelData.PanelType == (short)eDatabasePanelType.UL985_FB5000B ||
                            m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDOII_LRR ||
                            m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDOII_SIA ||
                            m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDOII_DUAL) 
                        {
                            if (!RAMV.GlobalSettings.CUtility.IsNumberWithinRange(txtTimeOut.Text, 3, 45)) {
                                throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_INVALID_PANEL_TIMER_2", "INVALID_PANEL_TIMER_2"));
                            }
                        }
                        else {
                            if (!RAMV.GlobalSettings.CUtility.IsNumberWithinRange(txtTimeOut.Text, 0, 999)) {
                                throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_INVALID_PANEL_TIMER", "INVALID_PANEL_TIMER"));
                            }
                        }
                    }
                }

                // The cellular checks run only for panels with cellular support while the address
                // box is enabled. The typed address must be a valid host before the mode-specific
                // checks run.
                if (m_oPanelData.IsCellularSupport && txtCellularIPAddress.Enabled) {
                    if (RAMV.GlobalSettings.CUtility.IsValidHost(txtCellularIPAddress.Text) == false) {
                        throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_INVALID_IP_ADDRESS", "INVALID_IP_ADDRESS"));
                    }
                    if (this.cmbUnattendedMode.SelectedIndex == (int)eUnattended.CELLULAR || this.cmbUnattendedMode.SelectedIndex == (int)eUnattended.CELLULAR_INTERACTIVE_ENABLED) {
                        bool fIsOK = true;

                        // Connector 0 is checked through the live text box. For any other selected
                        // connector, the stored CellularData[0] address is checked, so the list
                        // must have that entry.
                        if (this.cmbUnattendedMode.SelectedIndex == (int)eUnattended.CELLULAR) {
                            // check if both are following is done : 
                            //               1. If web is selected in cellular tab.
                            //               2. Server Address is empty OR an invalid IP4 is typed.
                            if ((this.cmbCellularConnector.SelectedIndex == 0 && (txtCellularIPAddress.Text == Constants.cstrEMPTYSTRING || RAMV.GlobalSettings.CUtility.IsValidHost(txtCellularIPAddress.Text) == false))
                                || (this.cmbCellularConnector.SelectedIndex != 0 && (m_oPanelData.CellularData[0].CellularIPAddress == Constants.cstrEMPTYSTRING || RAMV.GlobalSettings.CUtility.IsValidHost(m_oPanelData.CellularData[0].CellularIPAddress) == false))) {
                                // The connector combo is switched to slot 0 so that the entry that
                                // failed is shown. The Cloud branch does the same with slot 1.
                                this.cmbCellularConnector.SelectedIndex = 0;
                                fIsOK = false;
                            }
                        }
                        else if (m_oPanelData.UnattendedStatus != 6) {
                            // A panel stored over the cloud (status 6) needs no cellular address.
                            if ((this.cmbCellularConnector.SelectedIndex == 1 && (txtCellularIPAddress.Text == Constants.cstrEMPTYSTRING || RAMV.GlobalSettings.CUtility.IsValidHost(txtCellularIPAddress.Text) == false))
                                || (this.cmbCellularConnector.SelectedIndex != 1 && (m_oPanelData.CellularData[1].CellularIPAddress == Constants.cstrEMPTYSTRING || RAMV.GlobalSettings.CUtility.IsValidHost(m_oPanelData.CellularData[1].CellularIPAddress) == false))) {
                                this.cmbCellularConnector.SelectedIndex = 1;
                                fIsOK = false;
                            }
                        }

                        // The dialog jumps to the fourth tab and focuses the address before
                        // throwing, so the bad field is in view when the message appears.
                        // isOSKMapped chooses which second line the message carries.
                        if (fIsOK == false) {
                            // invalid address , go back to tab 4 (cellular/lan tab)
                            tbPanelData.SelectedIndex = 3;
                            txtCellularIPAddress.Focus();
                            if (!isOSKMapped) {
                                throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_INVALID_CELLULAR_IP_ADDRESS", "INVALID_CELLULAR_IP_ADDRESS") + Environment.NewLine + this.m_oResourceManger.GetResourceString("IDS_INVALID_CELL_SERVER_ADDRESS", "INVALID_CELL_SERVER_ADDRESS"));
                            } else {
                                throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_INVALID_CELLULAR_IP_ADDRESS", "INVALID_CELLULAR_IP_ADDRESS") + Environment.NewLine + this.m_oResourceManger.GetResourceString("IDS_INVALID_CELL_SERVER_ADDRESS_2", "INVALID_CELL_SERVER_ADDRESS_2"));
                            }
                        }
                    }

                    // The cellular port follows the same default and range rule as the network
                    // port, with the same minimum.
                    if (txtCellularPort.Text == Constants.cstrEMPTYSTRING) {
                        txtCellularPort.Text = Constants.DEFAULT_PANEL_PORT;
                    }
                    else {
                        if (!(RAMV.GlobalSettings.CUtility.IsNumberWithinRange(txtCellularPort.Text, mMinPortNumber, 65535))) {
                            if (mMinPortNumber == 0) {
                                throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_ACCEPTABLE_PORTRANGE_OTHER", "ACCEPTABLE_PORTRANGE_OTHER"));
                            }
                            else {
                                throw new RAMVGeneralException(this.m_oResourceManger.GetResourceString("IDS_ACCEPTABLE_PORTRANGE_BOTH", "ACCEPTABLE_PORTRANGE_BOTH"));
                            }
                        }
                    }
                }               

                // if we made it this far then the data must be valid
                validateDataReturn = true;
                return validateDataReturn;
            }
            catch (RAMVGeneralException ex) {
                // Only RAMVGeneralException is caught. Any other exception, such as one from the
                // database calls above, goes up to the caller.
                CErrorLog.GetInstance().ShowMessage(ex);
                return validateDataReturn;
            }
        }

        /// <summary>
        /// The panel type picker decides the path. Cancel returns false and leaves m_oPanelData as
        /// it was. New keeps the current object, clears its template and switches the help topic.
        /// Existing replaces m_oPanelData with a copy of the chosen account, clears that copy's
        /// identity and timestamps, and fills the screen. Both paths then take the type fields from
        /// the picker and fill the screen again.
        /// </summary>
        private bool ShowPanelNewDialog() {
            bool bShowPanelNewDialogReturn = false;
            var oDlg = new RAMV.CPanelTypeList();
            oDlg.AccountHeader = eAccountHeader.Panel;

            oDlg.DisplayDialog();

            if (oDlg.DialogResult == DialogResult.Cancel) {
                // return false since user has cancled out of the wizard
                bShowPanelNewDialogReturn = false;
                return bShowPanelNewDialogReturn;
            }

            // Only the New path changes the help namespace, navigator and keyword, pointing them
            // at the panel properties topic.
            if (oDlg.SelectedTabList == TabList.New) {
                this.tabType = TabList.New;
                m_oPanelData.Template = Constants.cstrEMPTYSTRING;

                // change help topics
                this.m_sDialogHelpString = m_oResourceManger.GetResourceString("IDS_PANEL_PROPERTIES_HELP", "RPS_PANEL_PROPERTIES_HELP");
                this.m_oHelp.HelpNamespace = RAMV.GlobalSettings.CGlobalSettings.HelpNamespace;
                this.m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                this.m_oHelp.SetHelpKeyword(this, this.m_sDialogHelpString);
            }
            else {
                this.tabType = TabList.Existing;
                fromExisting = true;
                // The chosen account becomes the starting object for the new panel, and its GUID
                // keys every extra lookup below.
                m_oPanelData = (RAMV.DataStorage.CAccountData)CDatabaseManager.GetInstance().GetRecord(DataType.Account, oDlg.SelectedPanel);
                
                // FPP5000 and FPE5000 load their extra details through separate calls, both keyed
                // by the copied GUID.
                if (m_oPanelData.PanelType == (int)eDatabasePanelType.FPP5000) {
                    m_oPanelData.GetEzInfo(m_oPanelData.GUID);
                }
                if (m_oPanelData.PanelType == (int)eDatabasePanelType.FPE5000) {
                    m_oPanelData.GetEzInfo_Net(m_oPanelData.GUID);
                }
                // Get Is Remote User Support for EZ
                DataTable oDatTable = CDatabaseManager.GetInstance().GetDataTable(TableType.RemoteAccessSupport, ConditionType.Key, m_oPanelData.GUID);
                // The remote-user flag is taken from the first row only. A missing table or an
                // empty table leaves the value loaded with the account.
                if (oDatTable != null && oDatTable.Rows.Count > 0) {
                    m_oPanelData.IsRemoteUserSupport = Convert.ToBoolean(oDatTable.Rows[0][Constants._Col_IsRemoteUserSupport_]);
                }
                // get Step4 panel info.
                if (m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDOII || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.TUXEDOII_CID) {
                    // At most one of these detail loads runs, chosen by panel family. Types in
                    // none of the groups load no extra detail.
                    m_oPanelData.GetGV4Step4Info(m_oPanelData.GUID);
                }
                // Get Us1B panel info
                else if (m_oPanelData.PanelType == (short)eDatabasePanelType.UL1_FP3000A || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.UL1_FP4000A || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.UL1_FP4000C) {
                    m_oPanelData.GetUS1BInfo(m_oPanelData.GUID);
                }
                // Get Us1B V2 panel info
                else if (m_oPanelData.PanelType == (short)eDatabasePanelType.DMP5000 || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.DMP6000 || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.DMP7000 || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.DMP8000X) {
                    m_oPanelData.GetUS1B_V2Info(m_oPanelData.GUID);
                }
                else if (m_oPanelData.PanelType == (short)eDatabasePanelType.CADDX_FP1000M || 
                    m_oPanelData.PanelType == (short)eDatabasePanelType.CADDX_FP1000A) {
                    m_oPanelData.GetUS1AInfo(m_oPanelData.GUID);
                }

                // if selected panel reads any cellular settings like any hardware changes then we have to cancel 
                DataTable oDataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType, ConditionType.Key, m_oPanelData.PanelType);
                // The PanelType row for this type decides which cellular data is copied. A DBNull
                // in either column counts as false.
                if (oDataTable != null && (object)oDataTable.Rows != null && oDataTable.Rows.Count > 0) {
                    if ((object)oDataTable.Rows[0][Constants.IS_CELLULAR_SUPPORT_COL] != (object)DBNull.Value && Convert.ToBoolean(oDataTable.Rows[0][Constants.IS_CELLULAR_SUPPORT_COL])) {
                        // Every cellular row is appended after any entries the loaded object
                        // already holds. WriteUnattendedInfo and ValidateData read slots 0 and 1
                        // of this list.
                        DataTable oCelllularTable = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.PanelCellularData, m_oPanelData.GUID);                        
                        if (oCelllularTable != null && oCelllularTable.Rows.Count > 0) {
                            foreach (DataRow item in oCelllularTable.Rows) {
                                CCellularData oCellularData = new CCellularData();
                                oCellularData.LoadCellularData(item);
                                m_oPanelData.CellularData.Add(oCellularData);
                            }
                        }
                    }

                    if ((object)oDataTable.Rows[0][Constants.HAS_CELLULAR_RADIO_COL] != (object)DBNull.Value && Convert.ToBoolean(oDataTable.Rows[0][Constants.HAS_CELLULAR_RADIO_COL])) {
                        // Try to read from database.
                        DataTable oAcctCellTable = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.PanelCellularData, m_oPanelData.GUID);

                        // This reads the same PanelCellularData record again, but only its first
                        // row fills the AccountPanelMapping.
                        if (oAcctCellTable != null && oAcctCellTable.Rows != null && oAcctCellTable.Rows.Count > 0) {
                            DataRow dr = oAcctCellTable.Rows[0];

                            AccountPanelMapping oCelReportTargetData = new AccountPanelMapping();
                            if (dr != null)
                                oCelReportTargetData.LoadData(dr);
                            m_oPanelData.AccountPanelMappingData = oCelReportTargetData;
                        }
                    }
                }

                // Assign rest of the selected template's info;
                m_oPanelData.Template = oDlg.SelectedPanel;
                // Name, ROM revision and timestamps are cleared so the copy starts as a fresh
                // account. The empty Name differs from any typed name, so the duplicate check in
                // ValidateData always runs for it.
                m_oPanelData.Name = Constants.cstrEMPTYSTRING;
                m_oPanelData.RomRevision = Constants.cstrEMPTYSTRING;
                // The four last-activity timestamps are reset to the same fixed value, while
                // CreateDate becomes the current time.
                m_oPanelData.LastModified = new System.DateTime(1899, 1, 1, 0, 0, 0);
                m_oPanelData.LastSend = new System.DateTime(1899, 1, 1, 0, 0, 0);
                m_oPanelData.LastRecieve = new System.DateTime(1899, 1, 1, 0, 0, 0);
                m_oPanelData.LastCommunication = new System.DateTime(1899, 1, 1, 0, 0, 0);
                m_oPanelData.CreateDate = System.DateTime.Now;
                // Clearing the assignment makes WriteUnattendedInfo give the copy a new work-list
                // GUID on its first save.
                m_oPanelData.TimeWindowAssignment = Constants.cstrEMPTYSTRING;

                // m_bLoadFirstTime is set true only around PopulateScreenWithData and cleared
                // right after. The Data setter and the end of this method use the same pattern.
                m_bLoadFirstTime = true;
                PopulateScreenWithData();
                m_bLoadFirstTime = false;
            }

            // These lines run on both paths and overwrite the type values that came with a copied
            // template, so the picker's choice always wins.
            m_oPanelData.PanelType = oDlg.PanelType;
            m_oPanelData.PanelSource = oDlg.PanelSource;
            m_oPanelData.Type = oDlg.Type;
            this.lblPanelTypeData.Text = m_oPanelData.Type;

            // msc-2862 
            if (m_oPanelData.PanelType == (short)eDatabasePanelType.UL1_FP3000A || 
                m_oPanelData.PanelType == (short)eDatabasePanelType.UL1_FP4000A || 
                m_oPanelData.PanelType == (short)eDatabasePanelType.UL1_FP4000C || 
                m_oPanelData.PanelType == (short)eDatabasePanelType.DMP5000 || 
                m_oPanelData.PanelType == (short)eDatabasePanelType.DMP6000 || 
                m_oPanelData.PanelType == (short)eDatabasePanelType.DMP7000 || 
                m_oPanelData.PanelType == (short)eDatabasePanelType.DMP8000X || 
                m_oPanelData.PanelType == (short)eDatabasePanelType.CADDX_FP1000M || 
                m_oPanelData.PanelType == (short)eDatabasePanelType.CADDX_FP1000A || 
                m_oPanelData.PanelType == (short)eDatabasePanelType.UL985_FB5000B) 
            {
                // The listed types are set to AES encryption on every panel created here, whatever
                // the template held.
                m_oPanelData.EncryptionType = (short)eEncryptionType.eAESEncryption;
            }

            // ShowDataLockCombo runs before the final screen fill, which then reads the updated
            // type and encryption values.
            ShowDataLockCombo();
           
            m_bLoadFirstTime = true;
            PopulateScreenWithData();
            m_bLoadFirstTime = false;
            // The picker is dismissed only after the screen has been filled. Returning true tells
            // the caller a panel is ready to edit.
            oDlg.DismissDialog();

            bShowPanelNewDialogReturn = true;
            return bShowPanelNewDialogReturn;
        }
                    
        private void udPanelTimeAdjustment_TextChanged(object sender, System.EventArgs e) {
            udPanelTimeAdjustment.Value = udPanelTimeAdjustment.Value;
        }

        /// <summary>
        /// The setter stores the flag, sets the caption to an Edit or read-only suffix, and calls
        /// UpdateScreenAccess so the controls follow the new mode.
        /// </summary>
        public override bool AllowDataEdit {
            get {
                return m_bAllowDataEdit;
            }
            set {
                m_bAllowDataEdit = value;

                if (m_bAllowDataEdit) {
                    this.Text = m_oResourceManger.GetResourceString("IDS_ACCOUNT_PROPERTIES", "ACCOUNT_PROPERTIES") + Constants.vbs_MINUS + this.m_oResourceManger.GetResourceString("Edit", "Edit");
                }
                else {
                    this.Text = m_oResourceManger.GetResourceString("IDS_ACCOUNT_PROPERTIES", "ACCOUNT_PROPERTIES") + Constants.vbs_MINUS + this.m_oResourceManger.GetResourceString("IDS_READONLY", "IDS_READONLY");
                }             
                UpdateScreenAccess();
            }
        }

        public override bool IsNew {
            get {
                return m_bIsNew;
            }
            set {
                m_bIsNew = value;
            }
        }

        /// <summary>
        /// The setter casts the value to CAccountData, so any other type throws
        /// InvalidCastException. It then fills the screen from the new object with m_bLoadFirstTime
        /// set.
        /// </summary>
        public override object Data {
            get {
                return m_oPanelData;
            }
            set {
                m_oPanelData = (RAMV.DataStorage.CAccountData)value;

                m_bLoadFirstTime = true;
                PopulateScreenWithData();
                m_bLoadFirstTime = false;
            }
        }

        /// <summary>
        /// cmbKey is filled once. When it is empty, a not-applicable entry is added first, then one
        /// "ID - Name" entry per key from GetEncryptionKeys(128). Index 0 is therefore
        /// not-applicable and index n is the nth key, and later calls leave the list alone.
        /// </summary>
        private void UpdateEncryptionKey() {
            string strKey = Constants.cstrEMPTYSTRING;
            var oEncryptionKey = CEncryptionSettings.GetInstance();
            if (cmbKey.Items.Count <= 0) {
                cmbKey.Items.Add(m_oResourceManger.GetResourceString("IDS_NOT_APPLICABLE", "NOT_APPLICABLE"));

                List<CEncryptionData> list = oEncryptionKey.GetEncryptionKeys(128);
                if (list != null && list.Count > 0) {
                    foreach (var item in list) {
                        strKey = item.ID.ToString() + " - " + item.Name;
                        this.cmbKey.Items.Add(strKey);
                    }
                }
            }
        }

        /// <summary>
        /// A leading empty entry is followed by "ID - Name" entries for Items(1) through
        /// Items(Count), so combo index n matches Items(n). Example: Count 3 and an empty combo
        /// give 4 items. The list is rebuilt only when it holds fewer items than Count.
        /// </summary>
        private void UpdateDataLock() {
            string strKey = Constants.cstrEMPTYSTRING;
            var mDataLock = CDatalockSettings.GetInstance();
            if (this.cmbDataLock.Items.Count < mDataLock.Count) {
                cmbDataLock.Items.Add(Constants.cstrEMPTYSTRING);

                for (short nCount = 1; nCount <= mDataLock.Count; nCount++) {
                    strKey = mDataLock.Items(nCount).ID.ToString() + " - " + mDataLock.Items(nCount).Name;
                    this.cmbDataLock.Items.Add(strKey);
                }
            }
        }

        /// <summary>
        /// Only a saved panel (non-empty GUID) in edit mode can offer alternative types.
        /// RequestInfo fills an attribute array whose element 3 is the list of alternative type
        /// IDs.
        /// </summary>
        private void ChangePanelType() {
            Array oPanelAttrib = null;

            if (m_oPanelData.GUID != Constants.cstrEMPTYSTRING && m_bAllowDataEdit) {

                RequestInfo(m_oPanelData.PanelType, ref oPanelAttrib);

                Array oPanelset = (Array)oPanelAttrib.GetValue(3);

                // A first value of -1 means there are no alternatives, so the read-only label
                // stays in place of the combo.
                if (short.Parse(oPanelset.GetValue(0).ToString()) != -1) {
                    lblPanelTypeData.Visible = false;
                    cmbPanelType.Visible = true;

                    // Create structure for panel type                    
                    DataTable oDataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType);
                    // oItem is a struct, so each Items.Add stores a boxed copy. Reusing the
                    // variable for the next entry does not change entries already added.
                    SPanelType oItem;

                    // Add First one.
                    DataRow[] row = oDataTable.Select(Constants._Id_ + m_oPanelData.PanelType.ToString());                    
                    // The current type goes in first, so the default selection at index 0 keeps
                    // the panel's own type. A missing row for it throws here, because this part is
                    // outside the per-item try.
                    oItem.nPanelTypeId = short.Parse(row[0][Constants._PanelTypeId_].ToString());
                    oItem.sPifDataFile = row[0][Constants._PifDataFile_].ToString();
                    oItem.sPanelTypeName = row[0][Constants._Name_].ToString();
                    cmbPanelType.Items.Add(oItem);

                    // add rest
                    foreach (object item in oPanelset) {
                        // A failure for one alternative, such as no matching row, skips only that
                        // entry. The other alternatives are still added.
                        try {
                            row = oDataTable.Select(Constants._Id_ + item.ToString());
                            oItem.nPanelTypeId = short.Parse(row[0][Constants._PanelTypeId_].ToString());
                            oItem.sPanelTypeName = row[0][Constants._Name_].ToString();
                            oItem.sPifDataFile = row[0][Constants._PifDataFile_].ToString();

                            // Suffixes change only the display name by family. The type ID and PIF
                            // data file stay as read from the table.
                            if (oItem.nPanelTypeId == (short)eDatabasePanelType.TUXEDO || 
                                oItem.nPanelTypeId == (short)eDatabasePanelType.TUXEDO_LRR || 
                                oItem.nPanelTypeId == (short)eDatabasePanelType.TUXEDO_SIA) {

                                oItem.sPanelTypeName = oItem.sPanelTypeName + " - " + m_oResourceManger.GetResourceString("IDS_TUXEDOII_TWO_WAY_VOICE", "IDS_TUXEDOII_TWO_WAY_VOICE");
                            }
                            else if (oItem.nPanelTypeId == (short)eDatabasePanelType.GOLDEN_EAGLE || 
                                oItem.nPanelTypeId == (short)eDatabasePanelType.GOLDEN_EAGLE_LRR || 
                                oItem.nPanelTypeId == (short)eDatabasePanelType.GOLDEN_EAGLE_SIA) 
                            {
                                oItem.sPanelTypeName = oItem.sPanelTypeName + " - " + m_oResourceManger.GetResourceString("IDS_GOLDEN_EAGLE_ONE_WAY_VOICE", "IDS_GOLDEN_EAGLE_ONE_WAY_VOICE");
                            }
                            else if (oItem.nPanelTypeId == (short)eDatabasePanelType.TUXEDOII_DUAL || 
                                oItem.nPanelTypeId == (short)eDatabasePanelType.TUXEDOII_SIA || 
                                oItem.nPanelTypeId == (short)eDatabasePanelType.TUXEDOII_LRR) {

                                oItem.sPanelTypeName = oItem.sPanelTypeName + " - " + m_oResourceManger.GetResourceString("IDS_ENCRYPTION_KEY", "Encryption Key");
                            }
                            else if (oItem.nPanelTypeId == (short)eDatabasePanelType.TUXEDOII_CID || 
                                oItem.nPanelTypeId == (short)eDatabasePanelType.TUXEDOII) 
                            {
                                oItem.sPanelTypeName = oItem.sPanelTypeName + " - " + m_oResourceManger.GetResourceString("IDS_TUXEDO_II_SIA", "TUXEDO_II_SIA");
                            }
                            else if (oItem.nPanelTypeId == (short)eDatabasePanelType.DMP7000 || 
                                oItem.nPanelTypeId == (short)eDatabasePanelType.DMP5000 || 
                                oItem.nPanelTypeId == (short)eDatabasePanelType.DMP6000) 
                            {
                                oItem.sPanelTypeName = oItem.sPanelTypeName + " - " + m_oResourceManger.GetResourceString("IDS_CADDX", "CADDX");
                            }

                            cmbPanelType.Items.Add(oItem);
                        }
                        catch (Exception) {
                            continue;
                        }                       
                    }
                    // default to 1st value
                    cmbPanelType.SelectedIndex = 0;
                }
                else {
                    cmbPanelType.Visible = false;
                    lblPanelTypeData.Visible = true;
                }
            }
        }

        /// <summary>
        /// The mode and VPN combos are rebuilt on every call. When the unattended group is enabled,
        /// the time-window list is rebuilt and PanelSyncOption and UnattendedStatus are decoded
        /// into selections and enabled states. The network fields at the end are copied in every
        /// case.
        /// </summary>
        private void UpdateUnattendedInfo()
        {
            bool bIsPaired = GetOSTPairedStatus();
            bool bReadOnly = !(AllowDataEdit);
            String sValue = CDataSettings.cWIZARD;
            long lValue;
            int iIndex = 0;
            int iMode = 0;
            int iHistoryRetrieval = 0;
            int iQueryPointer = 0;
            int iDateTimeSync = 0;
            int iMode2 = 0;

            // These positions are what WriteUnattendedInfo and ValidateData compare against
            // eUnattended values and the literals 3 and 4: none, network, cellular, cloud, then
            // the entry stored as status 5.
            this.cmbUnattendedMode.Items.Clear();
            this.cmbUnattendedMode.Items.Add(m_oResourceManger.GetResourceString(CResourceConstant.DIALOG_TIME_WINDOW_NON_PARTICIPANT));
            this.cmbUnattendedMode.Items.Add(m_oResourceManger.GetResourceString(CResourceConstant.DIALOG_TIME_WINDOW_DIRECT_IP_CONNECTION));
            this.cmbUnattendedMode.Items.Add(m_oResourceManger.GetResourceString(CResourceConstant.DIALOG_TIME_WINDOW_GSM));
            this.cmbUnattendedMode.Items.Add(m_oResourceManger.GetResourceString(CResourceConstant.DIALOG_TIME_WINDOW_CLOUD));
            this.cmbUnattendedMode.Items.Add(m_oResourceManger.GetResourceString(CResourceConstant.DIALOG_TIME_WINDOW_XML));
            
            // The extra item appears only for paired panels whose PanelType lies from 77 to 82,
            // and it lands at index 5.
            if ((bIsPaired) && (m_oPanelData.PanelType >= 77 && m_oPanelData.PanelType <= 82))
            {
                this.cmbUnattendedMode.Items.Add("Cloud DNA");
            }
            cmbVPN.Items.Clear();

            // The first VPN entry is a placeholder pair of cWIZARD and the none text. It stays
            // selected unless a stored VPNID matches one of the entries below.
            var defaultSet = new Tuple<string, string>(CDataSettings.cWIZARD, m_oResourceManger.GetResourceString(CResourceConstant.DIALOG_TIME_WINDOW_NON_PARTICIPANT));
            cmbVPN.Items.Add(defaultSet);

            CVPNSettings vpnData = CVPNSettings.GetInstance();
            cmbVPN.SelectedIndex = 0;
            for (short iCount = 0; iCount < vpnData.Count; iCount++)
            {
                CVPNData data = vpnData.Items(iCount);
                var VPNData = new Tuple<string, string>(data.VPNID, data.VPNConnectionName);
                cmbVPN.Items.Add(VPNData);

                // The match compares VPNID strings exactly. If several entries share an ID, the
                // last one stays selected.
                if(data.VPNID == m_oPanelData.VPNID)
                {
                    cmbVPN.SelectedItem = VPNData;
                }
            }

            this.cmbVPN.ValueMember = CDataSettings.cZERO;
            this.cmbVPN.DisplayMember = CDataSettings.cONE;

            sValue = m_oPanelData.TimeWindowAssignment;           
            lValue = m_oPanelData.PanelSyncOption;

            // When the group is disabled, cmbTimeWindow and m_oWindowList keep whatever they held
            // before, and the mode combo stays at no selection.
            if (this.grpUnattendedMode.Enabled == true)
            {
                DataTable oList = CDatabaseManager.GetInstance().GetDataTable(TableType.TimeWindow);

                m_oWindowList.Clear();

                this.cmbTimeWindow.Items.Clear();
                this.cmbTimeWindow.Items.Add(m_oResourceManger.GetResourceString(CResourceConstant.TXT_NULL, CTextConstant.TIMEWINDOW));
                // The placeholder at index 0 keeps m_oWindowList aligned with cmbTimeWindow.
                // iIndex stays 0 when no window GUID matches the stored assignment.
                m_oWindowList.Add(CDataSettings.cWIZARD);
                foreach (DataRow oData in oList.Rows)
                {
                    this.cmbTimeWindow.Items.Add(oData[CTagConstant.NAME]);
                    m_oWindowList.Add(oData[CTagConstant.GUID].ToString());

                    if (sValue == oData[CTagConstant.GUID].ToString())
                    {
                        iIndex = m_oWindowList.Count - 1;
                    }
                }
                      
                // Logic to set panel sync option and history retrieval option from database value 
                if ((lValue & 16) == 16)
                {
                    // Bits are tested in the order 16, 32, then 1024 or 4096, so if several are
                    // set the first one found wins. Example: a stored 23 has bit 16, giving sync
                    // index 1, while bit 2 gives history index 1 and bit 1 ticks date/time.
                    iHistoryRetrieval = 1; 
                }
                else if ((lValue & 32) == 32)
                {
                    iHistoryRetrieval = 2;
                }
                else if ((lValue & 1024) == 1024 || (lValue & 4096) == 4096)
                {
                    iHistoryRetrieval = 3;
                }
                else
                {
                    iHistoryRetrieval = 0;
                }
                // Only bit 2 is read here. The 4 bit written alongside it is ignored, and
                // SetPointer follows bit 2 through iMode2.
                if ((lValue & 2) == 2)
                {
                    iQueryPointer = 1;
                    iMode2 = 1;
                }
                else
                {
                    iQueryPointer = 0;
                    iMode2 = 0;
                }
                if ((lValue & 1) == 1)
                {
                    iDateTimeSync = 1;
                }
                else
                {
                    iDateTimeSync = 0;
                }
                // Stored statuses map to combo indices as 1→1, 3→2, 4 and 6→3, and 5→4. Any other
                // status, including disabled and not-applicable, shows index 0. The "Cloud DNA"
                // item is never selected from a stored status.
                iMode = m_oPanelData.UnattendedStatus;
                this.cmbUnattendedMode.SelectedIndex = 0;
                if (iMode == 1)
                {
                    this.cmbUnattendedMode.SelectedIndex = 1;
                }
                else if (iMode == 3)
                {
                    this.cmbUnattendedMode.SelectedIndex = 2;
                }
                else if (iMode == 4)
                {
                    this.cmbUnattendedMode.SelectedIndex = 3;
                }
                else if (iMode == 5)
                {
                    this.cmbUnattendedMode.SelectedIndex = 4;
                }                
                else if (iMode == 6)
                {
                    this.cmbUnattendedMode.SelectedIndex = 3;
                }

                if (iMode2 == 1)
                {
                    this.SetPointer.Checked = true;
                }
                else
                {
                    this.SetPointer.Checked = false;
                }

                if (iDateTimeSync == 1)
                {
                    this.chkDateTime.Checked = true;
                }
                else
                {
                    this.chkDateTime.Checked = false;
                }
                this.udPanelTimeAdjustment.Value = m_oPanelData.ZoneOffset;

                this.cmbTimeWindow.SelectedIndex = iIndex;
                // For PanelType 74 and above, a stored combined choice (index 3) is shown as index
                // 2 instead. Example: 4096 stored on type 80 shows sync index 2.
                this.cmbPanelSyncOption.SelectedIndex = (m_oPanelData.PanelType >= 74) && iHistoryRetrieval == 3 ? 2 : iHistoryRetrieval;
                this.cmbHistoryRetrievalOption.SelectedIndex = iQueryPointer;
                this.cmbUnattendedMode.Enabled = !(bReadOnly);

                // The VPN combo is editable only in edit mode with a mode beyond network, that is
                // the cellular, Cloud and later entries.
                if ((!bReadOnly) && (cmbUnattendedMode.SelectedIndex != 0) && (cmbUnattendedMode.SelectedIndex != 1))
                    this.cmbVPN.Enabled = true;
                else
                    this.cmbVPN.Enabled = false;

                // The pointer, date/time, offset, window, sync and history controls all follow one
                // rule: editable only in edit mode with a mode other than none.
                if ((!bReadOnly) && (cmbUnattendedMode.SelectedIndex != 0))
                    this.SetPointer.Enabled = true;
                else
                    this.SetPointer.Enabled = false;

                if ((!bReadOnly) && (cmbUnattendedMode.SelectedIndex != 0))
                    this.chkDateTime.Enabled = true;
                else
                    this.chkDateTime.Enabled = false;

                if ((!bReadOnly) && (cmbUnattendedMode.SelectedIndex != 0))
                    this.udPanelTimeAdjustment.Enabled = true;
                else
                    this.udPanelTimeAdjustment.Enabled = false;

                if ((!bReadOnly) && (cmbUnattendedMode.SelectedIndex != 0))
                    this.cmbTimeWindow.Enabled = true;
                else
                    this.cmbTimeWindow.Enabled = false;

                if ((!bReadOnly) && (cmbUnattendedMode.SelectedIndex != 0))
                    this.cmbPanelSyncOption.Enabled = true;
                else
                    this.cmbPanelSyncOption.Enabled = false;

                if ((!bReadOnly) && (cmbUnattendedMode.SelectedIndex != 0))
                    this.cmbHistoryRetrievalOption.Enabled = true;
                else
                    this.cmbHistoryRetrievalOption.Enabled = false;

                // With history set to all stored events, SetPointer is cleared and locked, which
                // matches cmbHistoryRetrievalOption_SelectedIndexChanged. This overrides any tick
                // restored from bit 2 above.
                if ((!bReadOnly) && (cmbUnattendedMode.SelectedIndex != 0) && (this.cmbHistoryRetrievalOption.SelectedIndex == 0))
                {
                    this.SetPointer.Checked = false;
                    this.SetPointer.Enabled = false;
                }
            }
            // These fields are copied whether or not the group is enabled. EncryptionType is used
            // directly as the cmbEncryption index, so its value must be a valid index into that
            // combo.
            this.txtIpAddress.Text = m_oPanelData.IPAddress;
            this.txtPanelPort.Text = m_oPanelData.PanelPort;
            this.txtTimeOut.Text = m_oPanelData.TimeOut;
            this.cmbEncryption.SelectedIndex = m_oPanelData.EncryptionType;
            this.udPanelTimeAdjustment.Value = m_oPanelData.ZoneOffset;
        }
    }
}
