/*
 * Handles a panel data dialog's panel-type conversion, its unit-of-measure (UOM) settings tab,
 * acknowledgement-timeout fields, time zone picker and country-to-WSN mapping. ChangePifDataFile
 * converts the panel's PIF data into a temp DAT and writes it back to the database. In the
 * firmware-upgrade case it also saves the converted panel as a separate backup-named account, then
 * restores the pre-conversion clone held in m_oTempPanelData. UpdateUOMControls decodes a stored
 * UOMActions bitmask into the tab's controls, and BuildActionMask encodes it back.
 * WriteUOMInfoInDatabase persists the mask with a zone offset. The bKeyDown and bKeyEnter flags
 * let cbotimezone_KeyDown tell cbotimezone_SelectedIndexChanged which path to take.
 */
using System;
using System.Data;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using RAMV.DataStorage;
using System.Collections.Generic;
using System.Text;
using RAMV.UTIL;
using System.Drawing;
using Microsoft.Win32;
using RAMV.DatFileIntegration;
using System.IO;
using RAMV.GlobalSettings;
using RAMVMain;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        #region Private Members
        #region Methods
        /// <summary>
        /// Returns true only when Convert succeeds and the later database step does not throw.
        /// Either warning dialog being cancelled resets cmbPanelType to its first item and returns
        /// false before any file work is done.
        /// </summary>
        private bool ChangePifDataFile(int nNewPanelTypeId)
        {
            // While the upgrade-failed label is shown, every change request is refused at once and
            // nothing in m_oPanelData or the DAT files is touched.
            if (lblPifUpgradeFailedError.Visible == true)
            {
                CMessageBox.Show(String.Format("PANELTYPE_CHANGE_FAILED", m_oResourceManger.GetResourceString("RAMV", "PROGRAMSTOREFORCHANGE"), m_oResourceManger.GetResourceString("RAMV", "PANELTYPE")), m_oResourceManger.GetResourceString("", "PANELDATAVIEW_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            string sOldPIFDataFile = "";
            string sNewPIFDataFile = "";
            bool bresult;
            bool bConfirmFirmwareUpgrade = false;
            bool bGetInstallKeys = false;
            bool bDataConverted = false;
            // Only the three listed source types moving to the four listed FC targets see the V3
            // warning. Accepting it sets bDataConverted, which forces the generic upgrade dialog
            // below to appear as well.
            if (m_oPanelData.PanelType==(short)PanelType.VISTA24SIA || m_oPanelData.PanelType == (short)PanelType.VISTA128BPIEM || m_oPanelData.PanelType == (short)PanelType.VISTA15P)
            {
                if (nNewPanelTypeId == (short)PanelType.VISTA24SIAFC || nNewPanelTypeId == (short)PanelType.VISTA128FBPFC || nNewPanelTypeId == (short)PanelType.VISTA128FBPEMFC || nNewPanelTypeId == (short)PanelType.VISTA15PFC)
                {
                    V3UpgradeWarningMessage v3UpgradeDialog = new V3UpgradeWarningMessage();
                    if (v3UpgradeDialog.DisplayDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        bresult = false;
                        this.cmbPanelType.SelectedIndex = 0;
                        return bresult;
                    }
                    else
                    {
                        bDataConverted = true;
                    }
                }
            }
            // The GV4FC and GV3FC targets, or an accepted V3 conversion, take this branch. Only
            // here can bConfirmFirmwareUpgrade become true, and that flag is what later creates
            // the backup account.
            if ((nNewPanelTypeId == (short)PanelType.GV4FC || nNewPanelTypeId == (short)PanelType.GV3FC) | bDataConverted)
            {
                // The clone is taken before the dialog runs, so it holds the panel data as it was
                // before conversion; it is restored into m_oPanelData further down.
                m_oTempPanelData = m_oPanelData.Clone();
                UpgradeWarningMessage upgradeDialog = new UpgradeWarningMessage();
                if (upgradeDialog.DisplayDialog(out bConfirmFirmwareUpgrade) == System.Windows.Forms.DialogResult.Cancel)
                {
                    bresult = false;
                    this.cmbPanelType.SelectedIndex = 0;
                    return bresult;
                }
            }


            SPanelType oPanelType;
            // Uses the first matching row, so the target id must exist in the PanelType table; an
            // empty result makes searchRow[0] throw.
            DataRow[] searchRow = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType).Select("PanelTypeId = " + nNewPanelTypeId);
            oPanelType.nPanelTypeId = System.Int16.Parse(searchRow[0]["PanelTypeId"].ToString());
            oPanelType.sPifDataFile = searchRow[0]["PIFDataFile"].ToString();
            oPanelType.sPanelTypeName = searchRow[0]["PanelTypeName"].ToString();
            // The source path is built from the temp DAT folder and the PIF data file name of the
            // row found for the new panel type id.
            sOldPIFDataFile = CGlobalSettings.GetTempDATFolder() + oPanelType.sPifDataFile;
            DatFileIntegration.DatFileOperations oDATFileOPerations = new DatFileOperations();
            // The "panelchange" tag must be the same in CreateTempDat, UpdateDATFileInDatabase and
            // DeleteTempDatFile, because those three calls find the temp file by it.
            sNewPIFDataFile = oDATFileOPerations.CreateTempDat(this.m_oPanelData.GUID, "panelchange");
            PIFConvert.clsConvertMainClass oConvertObject = new PIFConvert.clsConvertMainClass();
            // The wait cursor covers only the conversion and is set back to the arrow once Convert
            // returns.
            this.Cursor = Cursors.WaitCursor;
            string strDLSourceLocation = CGlobalSettings.GetFolderValue(FolderType.DOWNLOADLOCATION);
            // Convert receives both the current and the target panel type ids plus the download
            // folder; its bool alone decides whether anything is written back.
            bresult = oConvertObject.Convert(sOldPIFDataFile, sNewPIFDataFile, this.m_oPanelData.PanelType, (short)nNewPanelTypeId, strDLSourceLocation);
            this.Cursor = Cursors.Arrow;
            if (bresult)
            {
                try
                {
                    // Without a confirmed firmware upgrade, only the converted DAT is stored under
                    // the current panel GUID and the temp file is deleted.
                    if (bConfirmFirmwareUpgrade)
                    {
                        // When unattended mode is enabled, the converted panel gets a fresh
                        // WorkListGUID after CLottery.Create, before it is saved as a new account
                        // below.
                        if (grpUnattendedMode.Enabled == true)
                        {
                            CLottery.Create();
                            this.m_oPanelData.WorkListGUID = CUtility.GetGUID();
                        }
                        //Update UOM and Panel Sync data in database.
                        UpdateUOMInfo();

                        /* As part of fix for JIRA-10666 to selectively download panels programming we need to create a copy of the ongoing panel data which is used 
                         * to differenciate between the panels to be updated now and panl created.Here we are creating a copy of the account data and 
                         * setting the template guid to the account guid and remote password flag to false.
                         * Finally we are replacing the parent account with old panel data.
                         * Please ensure all operations are performed post this code block.
                         * */
                        oCurrentList = CPanelList.GetInstance();
                        // The converted data is given a backup-style unique name and a Template
                        // pointing at the clone's GUID. It is then added to the panel list as a
                        // new account.
                        m_oPanelData.Name = GetUniquePanelName(m_oPanelData.Name, 0);
                        m_oPanelData.Template = ((CAccountData)m_oTempPanelData).GUID;
                        m_oPanelData.IsRemotePasswordNew = false;
                        oCurrentList.New(m_oPanelData);
                        // After this swap, m_oPanelData is the pre-conversion clone again. The DAT
                        // update on the next lines therefore uses the GUID of the object now held
                        // in m_oPanelData.
                        m_oPanelData = (CAccountData)m_oTempPanelData;
                    }
                    oDATFileOPerations.UpdateDATFileInDatabase(this.m_oPanelData.GUID, "panelchange");
                    oDATFileOPerations.DeleteTempDatFile("panelchange");
                }
                catch (Exception ex)
                {
                    // Any exception from the account or DAT steps turns the result to false and
                    // shows the full exception text to the user.
                    bresult = false;
                    MessageBox.Show(ex.ToString());
                }
                finally
                {
                    // The clone is dropped once the successful-conversion path finishes, whether
                    // or not that path threw.
                    m_oTempPanelData = null;
                }
            }
            return bresult;
        }
        /*This method gets the new unique panel name.
         * 
         * */
        private string GetUniquePanelName(string pnlName, int count)
        {
            DataTable accountTable = null;
            accountTable = CDatabaseManager.GetInstance().GetDataTable(TableType.AllAccounts);
            String uniquePanelName = string.Empty;
            DataRow[] searchRows = null;
            // Appending BACKUP when it is absent guarantees that LastIndexOf finds it, so the
            // Substring below always gets a base name. For example, "Shop" becomes "Shop"+BACKUP
            // with base "Shop", and "Shop"+BACKUP+"2" also yields base "Shop".
            if (!pnlName.Contains(BACKUP))
            {
                pnlName = pnlName + BACKUP;
            }
            String firstPartPnlName = pnlName.Substring(0, pnlName.LastIndexOf(BACKUP));
            String secPartPnlName = firstPartPnlName + BACKUP;
            int uniqueNumber = 1;
            bool found = false;
            while (!found)
            {
                // Quotes are doubled for the DataTable filter. The loop tries base+BACKUP, then
                // base+BACKUP+"1", "2" and so on until no account has that name. If base+BACKUP
                // and base+BACKUP+"1" both exist, the result is base+BACKUP+"2".
                searchRows = accountTable.Select("Name=" + "'" + secPartPnlName.Replace("'", "''") + "'");
                if (searchRows != null && searchRows.Length > 0)
                {
                    secPartPnlName = firstPartPnlName + BACKUP + uniqueNumber;
                    uniqueNumber++;
                }
                else
                {
                    uniquePanelName = secPartPnlName;
                    found = true;
                }
            }
            // Names of 32 characters or more make the user pick a name in PanelBackupNameChange.
            // If that dialog is not confirmed with OK, the method returns the input name with
            // BACKUP appended, not the numbered candidate.
            if (uniquePanelName.Length >= 32)
            {
                PanelBackupNameChange oPanelBackupChange = new PanelBackupNameChange();
                oPanelBackupChange.pnlBackupAccountType = m_oPanelData.Type;
                if (oPanelBackupChange.DisplayDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    pnlName = oPanelBackupChange.pnlBackupAccountName;
                }
            }
            else
            {
                pnlName = uniquePanelName;
            }
            return pnlName;
        }
        private void ShowDataLockCombo()
        {
            // Invalid panel types leave all these controls' visibility as it was.
            if(m_oPanelData.PanelType==(short)PanelType.INVALIDPANEL)
            return;

            Array arrControlsInfo = null;
            // RequestInfo fills an array indexed by eInfo values whose entries are cast to bool.
            // Data lock controls follow eDataLockSupported; the encryption and key controls follow
            // eWLSSEncryptionSupported.
            RequestInfo(m_oPanelData.PanelType, ref arrControlsInfo);
            bool bAttributeValue = (bool)arrControlsInfo.GetValue((int)eInfo.eDataLockSupported);

            cmbDataLock.Visible = bAttributeValue;
            lblDataLock.Visible = bAttributeValue;
            bAttributeValue = (bool)arrControlsInfo.GetValue((int)eInfo.eWLSSEncryptionSupported);

            cmbEncryption.Visible = bAttributeValue;
            lblEncryption.Visible = bAttributeValue;
            cmbKey.Visible = bAttributeValue;
            lblKey.Visible = bAttributeValue;
        }

        private void lblKey_Click(object sender, EventArgs e)
        {

        }

        private void cmbKey_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtAck1_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtAck1_Enter(object sender, EventArgs e)
        {
            // Entering the box stores the current number into Ack1, so Leave can restore that
            // value when the new text is rejected.
            if (txtAck1.Text.Trim() != "")
                m_oPanelData.Ack1 = int.Parse(txtAck1.Text);
        }

        private void txtAck1_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtAck1.Text.Trim() != "")
                {
                    // The accepted range is 5 to 30 inclusive: "4" or "31" is replaced by the
                    // stored Ack1 and the range message is shown, while "30" is kept. Empty text
                    // passes unchecked, and a valid value is not written to Ack1 here.
                    if ((int.Parse(txtAck1.Text) < 5) || (int.Parse(txtAck1.Text) > 30))
                    {
                        txtAck1.Text = m_oPanelData.Ack1.ToString();
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString("RAMV", "ACK_RANGE_ERROR_MSG"));
                    }

                }
            }
            catch (RAMVGeneralException exc)
            {
                CErrorLog.GetInstance().ShowMessage(exc);
            }
            catch (FormatException)
            {
                // Non-numeric text is handled like an out-of-range number: the stored value comes
                // back and the same range message is shown.
                txtAck1.Text = m_oPanelData.Ack1.ToString();
                CErrorLog.GetInstance().ShowMessage(new RAMVGeneralException(m_oResourceManger.GetResourceString("RAMV", "ACK_RANGE_ERROR_MSG")));
            }
        }

        private void txtAck2_Enter(object sender, EventArgs e)
        {
            // Same role as txtAck1_Enter, for Ack2.
            if (txtAck2.Text.Trim() != "")
                m_oPanelData.Ack2 = int.Parse(txtAck2.Text);
        }

        private void txtAck2_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtAck2.Text.Trim() != "")
                {
                    // Same 5 to 30 inclusive check as txtAck1_Leave, restoring from Ack2.
                    if ((int.Parse(txtAck2.Text) < 5) || (int.Parse(txtAck2.Text) > 30))
                    {
                        txtAck2.Text = m_oPanelData.Ack2.ToString();
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString("RAMV", "ACK_RANGE_ERROR_MSG"));
                    }

                }
            }
            catch (RAMVGeneralException exc)
            {
                CErrorLog.GetInstance().ShowMessage(exc);
            }
            catch (FormatException)
            {
                txtAck2.Text = m_oPanelData.Ack2.ToString();
                CErrorLog.GetInstance().ShowMessage(new RAMVGeneralException(m_oResourceManger.GetResourceString("RAMV", "ACK_RANGE_ERROR_MSG")));
            }
        }

        private void txtAck1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same validation as leaving the box, without moving focus.
            if (e.KeyCode == Keys.Enter)
                txtAck1_Leave(sender, e);
        }
        private void txtAck2_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same validation as leaving the box, without moving focus.
            if (e.KeyCode == Keys.Enter)
                txtAck2_Leave(sender, e);
        }

        private void cmbKey_MouseHover(object sender, EventArgs e)
        {
            // Shows the full text of the current selection as a tooltip.
            m_oToolTip.SetToolTip(cmbKey, cmbKey.Text);
        }

        private void cmbDataLock_MouseHover(object sender, EventArgs e)
        {
            m_oToolTip.SetToolTip(cmbDataLock, cmbDataLock.Text);
        }

        private void nmrHoursUTC_ValueChanged(object sender, EventArgs e)
        {
            // At +13 or -12 hours the minutes are forced to 0 and locked. Otherwise the minutes
            // field is editable only when m_bAllowDataEdit is true.
            if (nmrHoursUTC.Value == 13 || nmrHoursUTC.Value == -12)
            {
                nmrMinUTC.Value = 0;
                nmrMinUTC.Enabled = false;
            }
            else
                nmrMinUTC.Enabled = m_bAllowDataEdit;
        }

        /// <summary>
        /// Inverse of BuildActionMask. It adds panel-type-specific combo items, resets all
        /// selections, then loads the stored mask for the panel GUID, falling back to registry
        /// defaults when there is no record. Each group of bits is then decoded into one control,
        /// and udPanelTime gets the zone offset.
        /// </summary>
        private void UpdateUOMControls()
        {
            if (m_oPanelData.PanelType == (short)PanelType.GV3)
            {
                // GV3 rebuilds the arming list, which gives it four entries; index 3 is the
                // variable arming option decoded from V4BYAREA below.
                Load_ComboboxArming();
            }
            if (m_oPanelData.PanelType == (short)PanelType.GV2)
            {
                // The count checks stop items from being added twice when this method runs again.
                if (cmbHistory.Items.Count == 2)
                {
                    cmbHistory.Items.Add(m_oResourceManger.GetResourceString("RAMV", "SENDEVENTSTOCS"));
                }
            }
            if ((m_oPanelData.PanelType == (short)PanelType.GV2) || (m_oPanelData.PanelType == (short)PanelType.GV3))
            {
                // Index 3 of cmbPanelSync means different things by type: PANELSYNCALWAYS for
                // GV2/GV3 and PANELSYNCNEVER for the types listed below. BuildActionMask mirrors
                // this by encoding TIME or PANELSYNCNEVER.
                if (cmbPanelSync.Items.Count == 3)
                {
                    cmbPanelSync.Items.Add(m_oResourceManger.GetResourceString("RAMV", "PANELSYNCALWAYS"));
                }
            }
            else if ((m_oPanelData.PanelType == (short)PanelType.VISTA20P) || (m_oPanelData.PanelType == (short)PanelType.VISTA250) || (m_oPanelData.PanelType == (short)PanelType.VISTA250BPT) || (m_oPanelData.PanelType == (short)PanelType.VISTA128BP)
                || (m_oPanelData.PanelType == (short)PanelType.VISTA20P_I) || (m_oPanelData.PanelType == (short)PanelType.VISTA128BP_I) || (m_oPanelData.PanelType == (short)PanelType.GV4) || (m_oPanelData.PanelType == (short)PanelType.GV4L) || (m_oPanelData.PanelType == (short)PanelType.GV3P) || (m_oPanelData.PanelType == (short)PanelType.GV4LPHI)
                || (m_oPanelData.PanelType == (short)PanelType.GV4PHIN))
            {
                if (cmbPanelSync.Items.Count == 3)
                {
                    cmbPanelSync.Items.Add(m_oResourceManger.GetResourceString("RAMV", "PANELSYNCNEVER"));
                }
            }
            // Selections are reset first so no value from a previous panel remains when the mask
            // has no matching bits.
            cmbPanelSync.SelectedIndex = 0;
            cmbHistory.SelectedIndex = 0;
            cmbArmingOptions.SelectedIndex = 0;
            cmbResetWarning.SelectedIndex = 0;
            chkSystemErrors.Checked = false;
            chkSetPanelTime.Checked = false;

            CDatabaseManager oDBManager = CDatabaseManager.GetInstance();

            // This pre-built object carries the GUID for the lookup. If no record exists it is
            // kept, with mask 0 and possibly a zone offset read from the registry.
            CUOMData oUOMData = CUOMData.Create();
            oUOMData.ActionMask = 0;
            oUOMData.GUID = m_oPanelData.GUID;

            int nActionMask;

            try
            {
                // On success the stored record replaces oUOMData, so its UOMZoneOffset later
                // drives udPanelTime.
                oUOMData = (CUOMData)oDBManager.GetRecord(DataType.UOM_PanelSettings, oUOMData.GUID.ToString());
                nActionMask = oUOMData.ActionMask;
            }

            catch (NoRecordException)
            {
                nActionMask = 0;
                //
                //check for RPS 5.5 style (registry only) GUID, apply defaults
                //
                RegistryKey oRegKey;
                // The registry key is only tested for presence; the defaults themselves come from
                // CUOMSettings.ReadInUOMRegistry. int.Parse throws if a stored value is not
                // numeric.
                oRegKey = Registry.LocalMachine.OpenSubKey(@"Software\Bosch\RPS5.5", false);

                if (oRegKey != null)
                {
                    if (m_oPanelData.PanelType == (short)PanelType.GV3)
                    {
                        nActionMask = int.Parse(CUOMSettings.ReadInUOMRegistry("GVTACTIONID", "RPS55key"));
                    }
                    else if (m_oPanelData.PanelType == (short)PanelType.GV2)
                    {
                        nActionMask = int.Parse(CUOMSettings.ReadInUOMRegistry("GV2ACTIONID", "RPS55key"));
                    }
                    else if (m_oPanelData.PanelType == (short)PanelType.GV4 || m_oPanelData.PanelType == (short)PanelType.GV4L || m_oPanelData.PanelType == (short)PanelType.GV3P || m_oPanelData.PanelType == (short)PanelType.GV4LPHI || m_oPanelData.PanelType == (short)PanelType.GV4PHIN)
                    {
                        oUOMData.UOMZoneOffset = int.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry("GV4ZONEOFFSET", "RPS55key"));
                        nActionMask = int.Parse(CUOMSettings.ReadInUOMRegistry("GV4ACTIONID", "RPS55key"));
                    }
                    else if (m_oPanelData.PanelType == (short)PanelType.VISTA128BPIEM || m_oPanelData.PanelType == (short)PanelType.VISTA15P || m_oPanelData.PanelType == (short)PanelType.VISTA24SIA || m_oPanelData.PanelType == (short)PanelType.VISTA128FBPFC || m_oPanelData.PanelType == (short)PanelType.VISTA128FBPEMFC || m_oPanelData.PanelType == (short)PanelType.VISTA24SIAFC || m_oPanelData.PanelType == (short)PanelType.VISTA15PFC)
                    {
                        oUOMData.UOMZoneOffset = int.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry("V3UPGRADEZONEOFFSET", "RPS55key"));
                        nActionMask = int.Parse(CUOMSettings.ReadInUOMRegistry("V3UPGRADEACTIONID", "RPS55key"));
                    }
                    else if (m_oPanelData.PanelType == (short)PanelType.GV3FC || m_oPanelData.PanelType == (short)PanelType.GV4FC)
                    {
                        oUOMData.UOMZoneOffset = 0;
                        nActionMask = int.Parse(CUOMSettings.ReadInUOMRegistry("GV3TOV4ACTIONID", "RPS55key"));
                    }
                    else if (cboPanelVersion.SelectedIndex == 1)
                    {
                        if (m_oPanelData.PanelType == (short)PanelType.VISTA20P || m_oPanelData.PanelType == (short)PanelType.VISTA250 || m_oPanelData.PanelType == (short)PanelType.VISTA250BPT || m_oPanelData.PanelType == (short)PanelType.VISTA128BP || m_oPanelData.PanelType == (short)PanelType.VISTA20P_I || m_oPanelData.PanelType == (short)PanelType.VISTA128BP_I)
                        {
                            nActionMask = int.Parse(CUOMSettings.ReadInUOMRegistry("VISTAACTIONID", "RPS55key"));
                            oUOMData.UOMZoneOffset = int.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry("VISTAZONEOFFSET", "RPS55key"));
                        }
                    }
                }
            }
            //
            //check cmbPanelSync
            //
            if ((nActionMask & (int)UOMActions.TIME) == (int)UOMActions.TIME)
            {
                cmbPanelSync.SelectedIndex = 3;
            }
            else if ((nActionMask & (int)UOMActions.PANELSYNCNEVER) == (int)UOMActions.PANELSYNCNEVER)
            {
                // PANELSYNCNEVER maps to index 3 only when a fourth item exists and the panel is
                // not GV2/GV3, since index 3 means "always" on those types; otherwise it falls
                // back to 0.
                cmbPanelSync.SelectedIndex = (cmbPanelSync.Items.Count > 3 && m_oPanelData.PanelType != (short)PanelType.GV2 && m_oPanelData.PanelType != (short)PanelType.GV3) ? 3 : 0;

            }
            else if ((nActionMask & (int)UOMActions.CLOSEONLY) == (int)UOMActions.CLOSEONLY)
            {
                cmbPanelSync.SelectedIndex = 2;
            }
            else if ((nActionMask & (int)UOMActions.OPERATION) == (int)UOMActions.OPERATION)
            {
                cmbPanelSync.SelectedIndex = 1;
            }
            else
            {
                cmbPanelSync.SelectedIndex = 0;

            }
            //
            //check cmbHistory
            //
            if ((nActionMask & (int)UOMActions.BLOCK) == (int)UOMActions.BLOCK)
            {
                // BLOCK takes precedence over AC when both bits are present.
                cmbHistory.SelectedIndex = 2;
            }
            else if ((nActionMask & (int)UOMActions.AC) == (int)UOMActions.AC)
            {
                cmbHistory.SelectedIndex = 1;
            }
            else
            {
                cmbHistory.SelectedIndex = 0;
            }
            //
            //check m_chkSetPanelTime
            //
            if ((nActionMask & (int)UOMActions.TIMEZONEOFFSET) == (int)UOMActions.TIMEZONEOFFSET)
            {
                chkSetPanelTime.Checked = true;
            }
            else
            {
                chkSetPanelTime.Checked = false;
            }
            //
            //check cmbArmingOptions
            //
            if ((nActionMask & (int)UOMActions.QUICKARM) == (int)UOMActions.QUICKARM)
            {
                cmbArmingOptions.SelectedIndex = 1;
            }
            else if ((nActionMask & (int)UOMActions.FORCEARM) == (int)UOMActions.FORCEARM)
            {
                cmbArmingOptions.SelectedIndex = 2;
            }
            else if ((((nActionMask & (int)UOMActions.V4BYAREA) == (int)UOMActions.V4BYAREA) &
                 (m_oPanelData.PanelType == (short)PanelType.GV3)))
            {
                cmbArmingOptions.SelectedIndex = 3;
            }
            else
            {
                cmbArmingOptions.SelectedIndex = 0;
            }
            if ((nActionMask & (int)UOMActions.ALARMSTOP) == (int)UOMActions.ALARMSTOP)
            {
                // ALARMSTOP takes precedence over ALARMSGOODBYE.
                cmbResetWarning.SelectedIndex = 2;
            }
            else if ((nActionMask & (int)UOMActions.ALARMSGOODBYE) == (int)UOMActions.ALARMSGOODBYE)
            {
                cmbResetWarning.SelectedIndex = 1;
            }
            else
            {
                cmbResetWarning.SelectedIndex = 0;
            }
            //
            //check m_chkSystemErrors
            //
            if (((nActionMask & (int)UOMActions.V4BYAREA) == (int)UOMActions.V4BYAREA) &
                 !(m_oPanelData.PanelType == (short)PanelType.GV3))
            {
                chkSystemErrors.Checked = true;
            }
            else
            {
                chkSystemErrors.Checked = false;
            }
            if (m_oPanelData != null)
            {
                // The zone offset comes from the stored record or, without one, from the registry
                // fallback or the value set by CUOMData.Create.
                udPanelTime.Value = (decimal)oUOMData.UOMZoneOffset;
            }
            else
                udPanelTime.Value = 0;
        }

        /// <summary>
        /// Builds the bitmask by adding one UOMActions value per chosen option, in the same groups
        /// that UpdateUOMControls decodes. For example, panel sync 2, history 1 and the set-time
        /// box checked give CLOSEONLY + AC + TIMEZONEOFFSET. Index 0 of any combo adds nothing.
        /// </summary>
        private int BuildActionMask()
        {
           
            int nActionMask = 0;  //reinitialize int variable
            //
            //build panel sync
            //
            nActionMask = 0;
            if (cmbPanelSync.SelectedIndex == 1)
            {
                nActionMask += (int)UOMActions.OPERATION;
            }
            else if (cmbPanelSync.SelectedIndex == 2)
            {
                nActionMask += (int)UOMActions.CLOSEONLY;
            }
            else if (cmbPanelSync.SelectedIndex == 3)
            {
                // Index 3 is encoded as TIME for GV3/GV2 and as PANELSYNCNEVER for every other
                // type, matching the item added to cmbPanelSync in UpdateUOMControls.
                if (m_oPanelData.PanelType == ((short)PanelType.GV3) || m_oPanelData.PanelType == (short)PanelType.GV2)
                {
                    nActionMask += (int)UOMActions.TIME;
                }
                else
                {
                    nActionMask += (int)UOMActions.PANELSYNCNEVER;
                }
            }
            //
            //build history actions.
            //
            if (cmbHistory.SelectedIndex == 2)
            {
                nActionMask += (int)UOMActions.BLOCK;
            }
            else if (cmbHistory.SelectedIndex == 1)
            {
                nActionMask += (int)UOMActions.AC;
            }
            // The set-panel-time flag is independent of the combos and adds its own bit.
            if (chkSetPanelTime.Checked)
            {
                nActionMask += (int)UOMActions.TIMEZONEOFFSET;
            }
            //
            //build arming mask
            //

            if (cmbArmingOptions.SelectedIndex == 1)
            {
                nActionMask += (int)UOMActions.QUICKARM;
            }
            else if (cmbArmingOptions.SelectedIndex == 2)
            {
                nActionMask += (int)UOMActions.FORCEARM;
            }
            else if (cmbArmingOptions.SelectedIndex == 3)
            {
                // Arming index 3 exists only in the four-entry list built for non-GV2 types by
                // Load_ComboboxArming.
                nActionMask += (int)UOMActions.V4BYAREA;
            }

          
            if (cmbResetWarning.SelectedIndex == 1)
            {
                nActionMask += (int)UOMActions.ALARMSGOODBYE;
            }
            else if (cmbResetWarning.SelectedIndex == 2)
            {
                nActionMask += (int)UOMActions.ALARMSTOP;
            }
            if (chkSystemErrors.Checked)
            {
                // System errors reuse the V4BYAREA bit that arming index 3 also uses.
                nActionMask += (int)UOMActions.V4BYAREA;
            }
            return nActionMask;
        }

        /// <summary>
        /// Stores the given mask and zone offset along with the panel GUID and its panel type id. A
        /// missing record is inserted first, and SetRecord then runs in both cases, so the record
        /// always ends up holding these values.
        /// </summary>
        private void WriteUOMInfoInDatabase(int lActionMask, int lZoneOffset)
        {
            CDatabaseManager oDBManager = CDatabaseManager.GetInstance();
            CUOMData oUOMData = CUOMData.Create();
            oUOMData.ActionMask = lActionMask;
            oUOMData.GUID = m_oPanelData.GUID;
            oUOMData.PanelID = (int)m_oPanelData.PanelType;
            oUOMData.UOMZoneOffset = lZoneOffset;

            try
            {
                oDBManager.GetRecord(DataType.UOM_PanelSettings, oUOMData.GUID.ToString());
            }
            catch (NoRecordException)
            {
                oDBManager.InsertRecord(DataType.UOM_PanelSettings, oUOMData);
            }
            oDBManager.SetRecord(DataType.UOM_PanelSettings, oUOMData);
        }

        private void Load_ComboboxArming()
        {
            // Clearing first keeps repeated calls from stacking entries. GV2 gets three items
            // using the 1GP wording, and other types get four, ending with variable arming at
            // index 3.
            cmbArmingOptions.Items.Clear();
            cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString("RAMV", "TRADITIONALARMING"));
            if (m_oPanelData.PanelType == (short)PanelType.GV2)
            {
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString("RAMV", "QUICKARMING1GP"));
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString("RAMV", "FORCEARMING1GP"));
            }
            else
            {
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString("RAMV", "QUICKARMING"));
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString("RAMV", "FORCEARMING"));
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString("RAMV", "VARIABLEARMING"));
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Acts only while the dropdown is closed. After a Down arrow (bKeyDown), it looks up the
        /// time zone for the selected region in dataComplete and finds that zone's row in
        /// dataTable. If the selected item's Col1 is blank, it moves on to the next non-blank,
        /// different zone name. Otherwise it shows the first column of the region's dataComplete
        /// row, skipping one call after Enter.
        /// </summary>
        private void cbotimezone_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbotimezone.DroppedDown == false)
                if (bKeyDown == true)
                {
                    string sRegionValue = (string)cbotimezone.SelectedItem.Col2;
                    string sColumnName = "REGION" + "='" + sRegionValue.Replace("'", "''") + "'";
                    // The region must exist in dataComplete, because Select()[0] throws on an
                    // empty result.
                    string sTimezonevalue = dataComplete.Select(sColumnName)[0].ItemArray[0].ToString();
                    int nCount = dataTable.Rows.Count;
                    int i = 0;
                    // The search stops before the last row, so when no row matches, i ends at
                    // Count-1.
                    for (; i < nCount - 1; i++)
                    {
                        if (dataTable.Rows[i][0].ToString() == sTimezonevalue)
                        {
                            break;
                        }
                    }
                    string sName = sTimezonevalue;
                    if (cbotimezone.SelectedItem.Col1 == "")
                    {
                        nCount = dataTable.Rows.Count;
                        // Continues from the matched row and takes the first later name that is
                        // non-blank and differs from the region's time zone, so a blank item shows
                        // the next real zone.
                        for (; i < nCount - 1; i++)
                        {
                            sName = (string)dataTable.Rows[i + 1][0].ToString();
                            if ((sName != sTimezonevalue) && (sName != ""))
                                break;
                        }
                    }
                    if (i != -1)
                    {
                        // The handler is detached while Text is set, so the assignment does not
                        // re-enter this method.
                        cbotimezone.SelectedIndexChanged -= new EventHandler(cbotimezone_SelectedIndexChanged);
                        if (sName != "")
                        {
                            cbotimezone.Text = sName;
                        }
                        else
                        {
                            cbotimezone.Text = sTimezonevalue;
                        }
                        cbotimezone.SelectedIndexChanged += new EventHandler(cbotimezone_SelectedIndexChanged);
                    }
                    txtRegionName.Text = cbotimezone.SelectedItem.Col2.Trim();
                    bKeyDown = false;
                }
                else
                {
                    // bKeyEnter is set by cbotimezone_KeyDown after it has already filled the
                    // text, so this call only clears the flag instead of repeating the work.
                    if (bKeyEnter == false)
                    {
                        string sRegionValue = (string)cbotimezone.SelectedItem.Col2;
                        txtRegionName.Text = cbotimezone.SelectedItem.Col2.Trim();
                        string sColumnName = "REGION" + "='" + sRegionValue.Replace("'", "''") + "'";
                        DataRow[] drFoundRows;
                        drFoundRows = dataComplete.Select(sColumnName);
                        int index = dataComplete.Rows.IndexOf(drFoundRows[0]);
                        cbotimezone.SelectedIndexChanged -= new EventHandler(cbotimezone_SelectedIndexChanged);
                        cbotimezone.Text = dataComplete.Rows[index][0].ToString();
                        cbotimezone.SelectedIndexChanged += new EventHandler(cbotimezone_SelectedIndexChanged);
                    }
                    else
                    {
                        bKeyEnter = false;
                    }
                }
        }

        private void cbotimezone_KeyDown(object sender, KeyEventArgs e)
        {
            // A Down press while closed sets bKeyDown and returns early, so the following
            // SelectedIndexChanged takes the arrow-key path; any other key clears it.
            if (cbotimezone.DroppedDown == false)
                if (e.KeyCode == Keys.Down)
                {
                    bKeyDown = true;
                    return;
                }
                else
                    bKeyDown = false;
            // Enter with a selection fills the region and time zone text just as the mouse path
            // does, closes the dropdown and sets bKeyEnter so the next SelectedIndexChanged skips
            // once.
            if (e.KeyCode == Keys.Enter && cbotimezone.SelectedItem != null)
            {
                string sRegionValue = (string)cbotimezone.SelectedItem.Col2;
                txtRegionName.Text = cbotimezone.SelectedItem.Col2.Trim();
                string sColumnName = "REGION" + "='" + sRegionValue.Replace("'", "''") + "'";
                DataRow[] drFoundRows;
                drFoundRows = dataComplete.Select(sColumnName);
                int index = dataComplete.Rows.IndexOf(drFoundRows[0]);
                cbotimezone.SelectedIndexChanged -= new EventHandler(cbotimezone_SelectedIndexChanged);
                cbotimezone.Text = dataComplete.Rows[index][0].ToString();
                cbotimezone.SelectedIndexChanged += new EventHandler(cbotimezone_SelectedIndexChanged);
                cbotimezone.DroppedDown = false;
                bKeyEnter = true;
            }
            if (e.KeyCode == Keys.Escape)
                cbotimezone.DroppedDown = false;
            // Any key that reaches this point, including Enter, leaves bKeyDown cleared.
            bKeyDown = false;
        }

        private void CPanelDataView_Load(object sender, EventArgs e)
        {
            // The message filter is registered application-wide here and removed in
            // CPanelDataView_FormClosing.
            msgFilter = new PanelMessageFilter();
            Application.AddMessageFilter(msgFilter);
            this.pictureBox1.Image = this.imageList1.Images[0];
            // Places the product id label 5 pixels right of the picture box.
            lblPanelProductID.Left = this.pictureBox1.Right + 5;
            if (isOSKMapped)
            {
                label6.Text = "SERVER_KEY";
                label7.Text = "SERVER_KEY_LABEL";
            }
            // Puts the upgrade-failed label 20 pixels above the additional-info group, keeping its
            // X position.
            lblPifUpgradeFailedError.Location = new Point(lblPifUpgradeFailedError.Location.X, this.grpAdditionalInfo.Location.Y - 20);
        }

        private void CPanelDataView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The filter is removed at the start of every closing attempt, before deciding whether
            // to cancel it.
            Application.RemoveMessageFilter(msgFilter);
            // A Cancel result closes the form only when discardNewCloudAccount is set, and then
            // Dirty is cleared. Otherwise a Cancel close is blocked, while other dialog results
            // close normally.
            if (this.DialogResult == DialogResult.Cancel && discardNewCloudAccount)
            {
                m_oPanelData.Dirty = false;
                e.Cancel = false;
            }else if (this.DialogResult == DialogResult.Cancel && !discardNewCloudAccount)
            {
                e.Cancel = true;
            }
            
        }

        private void lblHoursUTC_Click(object sender, EventArgs e)
        {

        }

        private void cmbCountryCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The WSN system follows the country only while btnEdit is disabled.
            if (!btnEdit.Enabled)
                ChangeWSNData(cmbCountryCode.SelectedIndex);
        }

        private void ChangeWSNData(int nCountryCode)
        {
            // The listed country indexes select WSNSYSTEMNORTHAMERICA and every other index
            // selects WSNSYSTEMEMEAPACIFIC; index 2, for example, falls to the default. The enum's
            // int value is used directly as the cmbWSNSystem index, so it must be a valid position
            // in that combo.
            switch (nCountryCode)
            {
                case 0:
                case 1:
                case 4:
                case 6:
                case 7:
                case 8:
                case 13:
                case 19:
                case 21:
                case 22:
                case 25:
                case 26:
                case 31:
                case 33:
                case 35:
                case 36:
                case 38:
                case 39:
                case 44:
                case 45:
                case 46:
                case 49:
                case 53:
                case 54:
                case 57:
                case 58:
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    m_oPanelData.WSNSystem = (int)WSNSystem.WSNSYSTEMNORTHAMERICA;
                    cmbWSNSystem.SelectedIndex = m_oPanelData.WSNSystem;
                    break;

                default:
                    m_oPanelData.WSNSystem = (int)WSNSystem.WSNSYSTEMEMEAPACIFIC;
                    cmbWSNSystem.SelectedIndex = m_oPanelData.WSNSystem;
                    break;
            }

        }

        private void ShowUOMTab()
        {
            // When UOM is supported, the modem tab is added if missing and refreshed from the
            // database. Each of its direct child controls is then enabled only if editing is
            // allowed; when UOM is not supported the tab is removed.
            if (m_bUOMSupported)
            {
                if (!this.tbPanelData.Controls.Contains(this.tpModem))
                {
                    this.tbPanelData.Controls.Add(this.tpModem);
                }
                UpdateUOMControls();
                int nTemp = this.tpModem.Controls.Count;
                for (int nIndex = 0; nIndex < nTemp; nIndex++)
                {
                    // This runs after UpdateUOMControls, so the edit permission applies on top of
                    // whatever that method set.
                    this.tpModem.Controls[nIndex].Enabled = m_bAllowDataEdit;
                }
            }
            else
            {
                if (this.tbPanelData.Controls.Contains(this.tpModem))
                {
                    this.tbPanelData.TabPages.Remove(this.tpModem);
                }

            }
        }

        private void lblHistoryRetrievalOption_Click(object sender, EventArgs e)
        {

        }
    }
}
