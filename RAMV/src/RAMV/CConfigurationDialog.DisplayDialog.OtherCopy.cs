using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using RAMV.TypeLibrary.PanelConfig;
using RAMV.DataStorage;
using RAMV.DataBaseManager;
using RAMV.Encryption;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.PanelConfig.GUI;
using RAMV.RAMVControls;
using RPSCellularLibrary;

using RAMV.ResourceHandler;
using RAMV.RpsSystemData;
using RAMV.RpsSystemData.Interfaces;
using BoschCore = Bosch.Core;

using RAMV.UTIL;

using RAMV.ActivityLog;
using RAMV.ConfigurationSettings;

using RAMV.RPSLicensing;




using System.Net.Mail;

using System.Linq;
using Microsoft.Win32;
using System.ServiceProcess;

using BoschAccountAssistant;
using System.Security.Principal;
using System.Security.AccessControl;
 
namespace RAMV
{
public partial class CConfigurationDialog : Form{

		 
        /// <summary>
        /// Writes the operator's proxy credentials from the CBS tab controls, but only when
        /// m_bDirtyOperatorProxy is set. It returns -1 after showing the exception message and
        /// keeping the dialog open. Otherwise it returns 0, which includes the case where nothing
        /// was dirty and nothing was written.
        /// </summary>
        private int UpdateOperatorProxyCredentials()
        {
            // Set when the record is created here, so the record must also be added to
            // oOperatorProxyCredentialsSetting and not only updated.
            bool b_pUpdateOperatorProxyCredentialRecord = false;
            // Set only after the record has been handed to the settings object. It gates the
            // activity log entry, so nothing is logged when the flag was clear or the write threw.
            bool b_lClickedOK = false;
            try
            {
                if (m_bDirtyOperatorProxy == true)
                {
                    // If no proxy record was loaded for this operator, a new one is created and
                    // marked for AddData below.
                    if (oOperatorProxyCredentialData == null)
                    {
                        oOperatorProxyCredentialData = COperatorProxyCredentialsData.Create();
                        b_pUpdateOperatorProxyCredentialRecord = true;
                    }
                    if (oOperatorProxyCredentialData != null)
                    {
                        oOperatorProxyCredentialData.OperatorGUID = LoggedOperatorGUID;
                        // CheckState is converted to a short using the WinForms enum values:
                        // Unchecked gives 0, Checked gives 1 and Indeterminate gives 2.
                        oOperatorProxyCredentialData.UseDefault = Convert.ToInt16(chkCBSUseDefaultCredentials.CheckState);
                        oOperatorProxyCredentialData.User = txtCBSProxyUserName.Text.ToString();
                        // Only the encrypted form returned by m_oEncryption goes into the record;
                        // the plain text stays in the text box.
                        oOperatorProxyCredentialData.Password = m_oEncryption.EncryptString(txtCBSProxyPassword.Text.ToString());
                        oOperatorProxyCredentialData.Domain = txtCBSDomainName.Text.ToString();
                        oOperatorProxyCredentialData.Dirty = true;
                        // UpdateData runs for both existing and new records; for a new record,
                        // AddData follows.
                        oOperatorProxyCredentialsSetting.UpdateData(oOperatorProxyCredentialData);
                       
                        if (b_pUpdateOperatorProxyCredentialRecord)
                        {
                            oOperatorProxyCredentialsSetting.AddData(oOperatorProxyCredentialData);
                        }
                        b_lClickedOK = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                CMessageBox.Show(Ex.Message, m_oResourceManger.GetResourceString(CResourceConstants.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting DialogResult to None keeps a modal form open on this failure instead of
                // letting an OK click close it.
                DialogResult = DialogResult.None;
                return -1;
            }
            // The activity entry is written outside the try, so an exception raised while logging
            // is not caught by this method.
            if (b_lClickedOK)
            {
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.ProxyServer_SettingsCBSTab, LoggedUser, m_oResourceManger.GetResourceString(CResourceConstants.PROXYSERVER_CBSCREDENTIALS_SETTING_UPDATED_ACTIVITYLOG));
            }
            return 0;
        }
        /// <summary>
        /// Saves the CBS web service credentials, made of the dealer ID and the encrypted password,
        /// as record type 2 with an empty user name. Unlike the proxy writer, it returns nothing:
        /// errors are only shown to the user, and the dialog is kept open.
        /// </summary>
        private void UpdateCBSTabData()
        {
            bool b_cClickedOK = false;
            bool b_cUpdateRecord = false;
            try
            {
                if (m_bDirtyCBS == true)
                {
                    // With no CBS record loaded, a new credentials object is created, and the
                    // add-as-new flag is raised.
                    if (oCBSdata == null)
                    {
                        oCBSdata = COperatorWSCredentialsData.Create();
                        b_cUpdateRecord = true;
                    }
                    if (oCBSdata != null)
                    {
                        oCBSdata.OperatorGUID = LoggedOperatorGUID;
                        oCBSdata.WSDealerID = txtCBSDealerID.Text.ToString();
                        oCBSdata.WSPassword = m_oEncryption.EncryptString(txtCBSPassword.Text.ToString());
                        // Type 2 separates this record from the cellular record, which is written
                        // as type 1 through the same oOperatorWSCredentialsSetting.
                        oCBSdata.WebServiceType = 2;
                        oCBSdata.WSUserName = Constants.RES_EMPTY_STRING;
                        oCBSdata.Dirty = true;
                        b_cClickedOK = true;
                        // The dirty flag is cleared before the write, so a second call without
                        // further edits writes and logs nothing.
                        m_bDirtyCBS = false;
                        oOperatorWSCredentialsSetting.UpdateData(oCBSdata);
                        
                        if (b_cUpdateRecord)
                        {
                            oOperatorWSCredentialsSetting.AddData(oCBSdata);
                        }
                       // bUOMRefresh is raised only in a call that actually wrote CBS credentials.
                       bUOMRefresh=true;
                    }
                }

            }
            catch (Exception Ex)
            {
                CMessageBox.Show(Ex.Message, m_oResourceManger.GetResourceString(CResourceConstants.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
            }

            if (b_cClickedOK)
            {
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.Cloud_SettingsCloudTab, LoggedUser, m_oResourceManger.GetResourceString(CResourceConstants.CLOUD_ENVIRONMENT_SETTING_UPDATED_ACTIVITYLOG));
            }

        }

        /// <summary>
        /// Saves the cellular web service credentials as record type 1. The record holds the
        /// partner ID in WSDealerID, the user name and the encrypted password. It follows the same
        /// create, update and add-if-new steps as the CBS writer.
        /// </summary>
        private void UpdateCellularTab()
        {
            bool b_cClickedOK = false;
            bool b_cUpdateRecord = false;
                                             
            try
            {
                if (m_bDirtyCellular == true)
                {
                    // No cellular record was loaded, so a new one is created and later added as
                    // well as updated.
                    if (oCellulardata == null)
                    {
                        
                        oCellulardata = COperatorWSCredentialsData.Create();
                        b_cUpdateRecord = true;
                    }
                    // Cleared here, before the null check and the write, so a repeated call does
                    // nothing until the tab is edited again.
                    m_bDirtyCellular = false;
                    if (oCellulardata != null)
                    {
                        oCellulardata.OperatorGUID = LoggedOperatorGUID;
                        oCellulardata.WSDealerID = txtWSPartnerID.Text.ToString();
                        oCellulardata.WSPassword = m_oEncryption.EncryptString(txtWSPassword.Text.ToString());
                        oCellulardata.WSUserName = txtWSUserName.Text.ToString();
                        // Type 1 marks the cellular record; the CBS record sharing this settings
                        // object uses type 2.
                        oCellulardata.WebServiceType = 1;
                        oCellulardata.Dirty = true;                                           ;
                        b_cClickedOK = true;
                        oOperatorWSCredentialsSetting.UpdateData(oCellulardata);
                        if (b_cUpdateRecord)
                        {
                            oOperatorWSCredentialsSetting.AddData(oCellulardata);
                        }                   
                    }
                }

            }
            catch (Exception Ex)
            {
                CMessageBox.Show(Ex.Message, m_oResourceManger.GetResourceString(CResourceConstants.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
            }

            // The activity entry is recorded only when the cellular record was written in this
            // call.
            if (b_cClickedOK)
            {
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.RPSCellular_SettingsEWSTab, LoggedUser, m_oResourceManger.GetResourceString(CResourceConstants.EWS_ENVIRONMENT_SETTING_UPDATED_ACTIVITYLOG));
            }        
        }



        /// <summary>
        /// Copies each activity checkbox state to its activity type, then saves the maximum log
        /// size, asking for confirmation before the size is reduced. It does nothing when
        /// oActivityTypeSettings is null.
        /// </summary>
        private void UpdateActivityLogTabData()
        {
            if (oActivityTypeSettings != null)
            {
                int OldActivityLogSize;
                int NewActivityLogSize;

                //update activity settings
                for (short i = 0; i < clbActivity.Items.Count; i++)
                {
                    // m_oKeyMapping translates a list index into the activity type key, so it
                    // needs an entry for every index of clbActivity, in display order.
                    oActivityTypeSettings.Items((short)m_oKeyMapping[i]).LogEnabled =
                        clbActivity.GetItemChecked(i);
                }

                //get activity log max size
                OldActivityLogSize = CActivityLogSize.GetInstance().ActivityLogSize;
                // The numeric control holds a decimal; the cast to int drops any fractional part.
                NewActivityLogSize = (int)txtMaxCount.Value;
                // Example: stored size 1000 and new value 500 leads to the question. Answering No
                // puts 1000 back into txtMaxCount and saves 1000, while Yes saves 500. An equal or
                // larger value is saved without asking.
                if (OldActivityLogSize > NewActivityLogSize)
                {
                    string sMessageDialogText = m_oResourceManger.GetResourceString(CResourceConstants.ACTIVITYLOG_REDUCE_MSG);
                    string sCaption = m_oResourceManger.GetResourceString(CResourceConstants.ACTIVITYLOG_REDUCE_MSG_CAPTION);
                    //overwrite new value with old value
                    if (CMessageBox.Show(sMessageDialogText,
                                                sCaption,
                                                MessageBoxButtons.YesNo)
                                                == DialogResult.No)
                    {
                        // The control is reset along with the local value, so the screen shows the
                        // size that is actually saved.
                        txtMaxCount.Value = (decimal)OldActivityLogSize;
                        NewActivityLogSize = OldActivityLogSize;
                    }
                }
                // The size is assigned even when it is unchanged. Update then persists it together
                // with the per-type log flags set above.
                oActivityTypeSettings.ActivityLogSize = NewActivityLogSize;
                //update
                oActivityTypeSettings.Update();
            }
        }
        /// <summary>
        /// Copies the communication timeouts, auto-save and busy-retry count into
        /// oCommunicationSettings without persisting them. UpdateModemBusyTabData calls Update, so
        /// it has to run after this method.
        /// </summary>
        private void UpdateCommunicationsTabData()
        {
            if (oCommunicationSettings != null)
            {
                // Each Value is converted through its string form, so the parse succeeds only
                // while the control holds a whole number.
                oCommunicationSettings.InactivityDisconnectTimeout = Int32.Parse(txtDisconnectTimeout.Value.ToString());
                oCommunicationSettings.EventWarningTimeout = Int32.Parse(txtEventWarningTimeout.Value.ToString());
                if (chkInactivityDisable.Checked)
                {
                    // 0 is stored for a disabled inactivity timeout; the typed value is still
                    // saved in InactivityTimeoutDefault below.
                    oCommunicationSettings.InactivityTimeout = 0;
                }
                else
                {
                    oCommunicationSettings.InactivityTimeout = Int32.Parse(txtDisconnectIn.Value.ToString());
                }
                if (chkAutoSave.Checked)
                {
                    // The checkbox is stored as 1 or 0 rather than as a bool.
                    oCommunicationSettings.AutoIncrementalSave = 1;
                }
                else
                {
                    oCommunicationSettings.AutoIncrementalSave = 0;
                }
                // Written whatever the disable checkbox says, so the typed interval survives while
                // the timeout itself is 0.
                oCommunicationSettings.InactivityTimeoutDefault = Int32.Parse(txtDisconnectIn.Value.ToString());
                // Holds the count typed on screen; the count actually used, NumOfRetryForBusy, is
                // chosen in UpdateModemBusyTabData.
                oCommunicationSettings.NumOfRetryForBusyUI = Int32.Parse(txtNumberofRetriesForBusy.Value.ToString());
            }
        }
        /// <summary>
        /// Sets the busy-retry count that is actually used and then persists all communication
        /// settings. Example: with 3 typed and the disable box unchecked, NumOfRetryForBusy becomes
        /// 3; with the box checked it becomes 0, while NumOfRetryForBusyUI keeps 3.
        /// </summary>
        private void UpdateModemBusyTabData()
        {
            if (oCommunicationSettings != null)
            {
                if (chkModembusyDisable.Checked)
                {
                    oCommunicationSettings.NumOfRetryForBusy = 0;
                }
                else
                {
                    // Reads the value that UpdateCommunicationsTabData stored, so running this
                    // method earlier would copy a stale count.
                    oCommunicationSettings.NumOfRetryForBusy = oCommunicationSettings.NumOfRetryForBusyUI;
                }
                oCommunicationSettings.Update();
            }
        }
        /// <summary>
        /// Loads localized text for the window title, the UOM tab, the command buttons and the
        /// database progress messages. The per-tab initializers run only when m_bVisibility is
        /// true, while the File Locations tab text is always set.
        /// </summary>
        private void InitalizeScreenText()
        {
            Text = m_oResourceManger.GetResourceString(CResourceConstants.MENU_UTLITIES_CONFIGURATION);
            //Master Tab
            tbpUOM.Text = m_oResourceManger.GetResourceString(CResourceConstants.MENU_UTLITIES_CONFIGURATION_UOM);
            btnOk.Text = m_oResourceManger.GetResourceString(CResourceConstants.COMMAND_OK);
            btnCancel.Text = m_oResourceManger.GetResourceString(CResourceConstants.COMMAND_CANCEL);
            btnApply.Text = m_oResourceManger.GetResourceString(CResourceConstants.COMMAND_APPLY);
            
            chkShowColors.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_SHOW_COLORMAPPING);
            chkExpertMode.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_EXPERT_MODE);
            chkConf.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_CONF_TOOL);
            btnCreate.Text= m_oResourceManger.GetResourceString(CResourceConstants.BTN_CREATE_DATABASE);
            btnUpgrade.Text = m_oResourceManger.GetResourceString(CResourceConstants.BTN_UPGRADE_DATABASE);
            // These progress texts are kept in fields rather than assigned to controls.
            sBackup_ProgressText= m_oResourceManger.GetResourceString(CResourceConstants.BACKUP_PROGRESS);
            sUpgradeScript_ProgressText = m_oResourceManger.GetResourceString(CResourceConstants.UPGRADE_SCRIPT_PROGRESS);
            sPifUpgrade_ProgressText = m_oResourceManger.GetResourceString(CResourceConstants.PIFUPGRADE_SCRIPT_PROGRESS);
            sCreateDatabase_ProgressText = m_oResourceManger.GetResourceString(CResourceConstants.CREATEDATABASE_SCRIPT_PROGRESS);
            sDataMigrate_ProgressText = m_oResourceManger.GetResourceString(CResourceConstants.DATAMIGRATE_SCRIPT_PROGRESS);
            
        
            // When m_bVisibility is false, only the shared texts above and the File Locations tab
            // receive localized text.
            if (m_bVisibility)
            {
                InitializeScreenTextModemTab();
                InitializeScreenTextSecurityTab();
                InitializeScreenTextDatalockTab();
                InitializeScreenTextActivityLogTab();
                InitializeScreenTextCommunicationsTab();
                InitializeScreenTextEncryptionTab();
                InitializeScreenTextUOM();
                InitializeScreenFirmwareFilesTab();
                InitializeScreenCellularTab();
                InitializeScreenVPNTab();
                InitializeScreenCBSTab();
                InitializeScreenDealerInfoTab();
                // TabPageChanged runs only after every tab text has been set.
                TabPageChanged();
                
            }
            // Set outside the visibility check, so the database location labels are translated in
            // both modes.
            InitializeScreenTextFileLocatonsTab();
        }

        /// <summary>
        /// Sets the text of the modem tab and of its modem-busy retry group.
        /// </summary>
        private void InitializeScreenTextModemTab()
        {
            //Modem Tab
            tbpModem.Text = m_oResourceManger.GetResourceString(CResourceConstants.MENU_UTLITIES_CONFIGURATION_MODEM);
            lblCommunicationsPort.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_COMMUNICATIONS_PORTNO);
            btnModemEdit.Text = m_oResourceManger.GetResourceString(CResourceConstants.MODEM_EDIT_COMMAND);
            btnSelectModem.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_SELECT_MODEM);
            btnSupportedPanelTypes.Text = m_oResourceManger.GetResourceString(CResourceConstants.MENU_PANEL_TYPES);
            // The busy-retry group shares this tab with the modem selection buttons.
            gbModemBusy.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_MODEM_RETRY_UPLOAD);
            lblNumberOfRetries.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_NO_OF_RETRIES);
        }

        /// <summary>
        /// Only the security tab title and its edit button get text here.
        /// </summary>
        private void InitializeScreenTextSecurityTab()
        {
            //Security Tab
            tbpSecurity.Text = m_oResourceManger.GetResourceString(CResourceConstants.MENU_UTLITIES_CONFIGURATION_SECURITY);
            // Edit buttons on several tabs share the MODEM_EDIT_COMMAND text.
            btnSecurityEdit.Text = m_oResourceManger.GetResourceString(CResourceConstants.MODEM_EDIT_COMMAND);
        }

        /// <summary>
        /// Sets the encryption tab texts and binds the key size combo box to a new
        /// EncryptionKeySizeList on every call.
        /// </summary>
        private void InitializeScreenTextEncryptionTab()
        {
            //Encryption Tab
            tbpEncryption.Text = m_oResourceManger.GetResourceString(CResourceConstants.MENU_UTLITIES_CONFIGURATION_ENCRYPTION);
            btnEncryptionEdit.Text = m_oResourceManger.GetResourceString(CResourceConstants.MODEM_EDIT_COMMAND);

            lblWarning.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_ENCRYPTION_VALUE_CHANGE);
            lblEncryptionySize.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_ENCRYPTION_KEY_SIZE);

            cmbEncryptionKeySize.DataSource = new EncryptionKeySizeList();
            // DisplayMember and ValueMember name the list item properties that are shown and
            // returned as the selected value.
            cmbEncryptionKeySize.DisplayMember = CConstants.ENCRYPTION_KEY_TEXT;
            cmbEncryptionKeySize.ValueMember = CConstants.ENCRYPTION_KEY_SIZE;
        }
        /// <summary>
        /// Sets text for the UOM modem, panel and global settings buttons and for the unattended
        /// communication labels.
        /// </summary>
        private void InitializeScreenTextUOM()
        {
            //UOM Tab
            btnUOMModemEdit.Text = m_oResourceManger.GetResourceString(CResourceConstants.MODEM_EDIT_COMMAND1);
            btnUOMSelectModem.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_SELECT_MODEM);
            btnPanelSettings.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_PANEL_SETTINGS);
            btnGlobalSettings.Text = m_oResourceManger.GetResourceString(CResourceConstants.MENU_ADVANCED_SETTINGS);
            lblUOM_UON_Info.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_UOM_UON_INFO);
            lblResetString.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_RESET_STRING);
            // Any colon in the resource text is removed before it is shown on this label.
            lblInitString.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_INIT_STRING).Replace(Constants.RES_COLON, Constants.RES_EMPTY_STRING);
            lblRingCount.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_RING_COUNT);
            lblNetworkPort.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_TCPIP_PORT);
            lblComPort.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_COM_PORT);
            gbUnattended.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_UNATTENDED_COMMUNICATION);
            lblSimultaneousConnectionsAllowed.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_SIM_CONN);
        }
        /// <summary>
        /// Labels for the SQL server, database name, mode and credentials fields that DisplayDialog
        /// checks before enabling OK.
        /// </summary>
        private void InitializeScreenTextFileLocatonsTab()
        {
            //File Locations Tab
            tbpFileLocations.Text = m_oResourceManger.GetResourceString(CResourceConstants.MENU_UTLITIES_CONFIGURATION_SQLSERVER);
            lblSelectSQLServer.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_SELECT_SQL_SERVER);
            lblDBType.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_DB_TYPE);
            lblEnterDatabaseName.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_ENTER_DATABASE_NAME);
            lblSQLMode.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_SQL_MODE);
            lblEnterUserName.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_ENTER_USERNAME);
            lblEnterPassword.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_ENTER_PASSWORD);
        }
        
        /// <summary>
        /// Sets the Datalock tab heading, warning and edit button text.
        /// </summary>
        private void InitializeScreenTextDatalockTab()
        {
            //Datalock
            tbpDatalock.Text = m_oResourceManger.GetResourceString(CResourceConstants.MENU_UTLITIES_CONFIGURATION_DATALOCK);
            lblDatalockHeading.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_DATALOCK_HEADING);
            lblDatalockWarning.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_DATALOCK_WARNING);
            btnDataLockEdit.Text = m_oResourceManger.GetResourceString(CResourceConstants.MODEM_EDIT_COMMAND);
        }
        /// <summary>
        /// Sets the activity log tab heading and the maximum count label.
        /// </summary>
        private void InitializeScreenTextActivityLogTab()
        {
            //ActivityLog Tab
            tbpActivityLog.Text = m_oResourceManger.GetResourceString(CResourceConstants.MENU_UTLITIES_CONFIGURATION_ACTIVITYLOG);
            lblActivityHeading.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_ACTIVITY_TYPES);
            lblMaxCount.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_MAX_COUNT);
        }
        /// <summary>
        /// Sets text for the inactivity, disconnect, event warning, modem busy and auto-save
        /// controls that UpdateCommunicationsTabData reads back.
        /// </summary>
        private void InitializeScreenTextCommunicationsTab()
        {
            //Communications Tab
            tbpCommunication.Text = m_oResourceManger.GetResourceString(CResourceConstants.MENU_UTLITIES_CONFIGURATION_COMMUNICATIONS);
            gbInactivity.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_INACTIVITY);
            lblDisconnectIn.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_DISCONNECT_IN);
            lblDisconnectTimeout.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_DISCONNECT_TIMEOUT);
            chkInactivityDisable.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_DISCONNECT_IN_DISABLE);
            chkModembusyDisable.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_MODEM_BUSY_RETRY_DISABLE);
            lblEventWarningTimeout.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_EVENT_WARN_TIMEOUT);
            lblDiscconnectInUnits.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_DISCONNECT_IN_UNIT);
            lblDisconnectTimeoutUnits.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_DISCONNECT_TIMEOUT_UNIT);
            // The event warning unit label reuses the disconnect timeout unit text.
            lblEventWarningUnit.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_DISCONNECT_TIMEOUT_UNIT);
            chkAutoSave.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_INCREMENT_AUTO_SAVE);
        }
        /// <summary>
        /// Sets text for the firmware files tab and its edit, import and delete buttons.
        /// </summary>
        private void InitializeScreenFirmwareFilesTab()
        {
            //Firmware Tab
            tbpFirmwareFiles.Text = m_oResourceManger.GetResourceString(CResourceConstants.MENU_UTLITIES_FIRMWAREFILES);
            btnFirmwareEdit.Text = m_oResourceManger.GetResourceString(CResourceConstants.MODEM_EDIT_COMMAND);
            btnFirmwareImport.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_IMPORT_FIRMWARE_FILES);
            btnFirmwareDelete.Text = m_oResourceManger.GetResourceString(CResourceConstants.LBL_DELETE_FIRMWARE_FILES);
        }
        /// <summary>
        /// Prepares the dialog by resetting the install flags and building the tabs. If no tab page
        /// remains, it shows a warning and returns without displaying anything. Otherwise it
        /// adjusts controls and pages from the security rows, localizes the texts, sets the OK and
        /// Apply states, and shows the form modally only when m_bShowScreen is set.
        /// </summary>
        public void DisplayDialog()
        {
			// The migrate button is only ever disabled here; nothing in this method enables it
			// again.
			if(MigrateButtonVisiblity == false)
			{
				btnMigrateExistingDB.Enabled = false;
			}
		
            // Both flags are reset on every call, so a previous display cannot leave them set.
            m_bEasySeriesInstalled = false;
            m_b7200FRAInstalled = false;

            InitializeTabs();

            // InitializeTabs can leave no tab pages; in that case the user is told the item is
            // disabled and the form is not shown.
            if (tbMasterConfig.TabCount == 0)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceConstants.MENU_ITEM_DISABLED), m_oResourceManger.GetResourceString(CResourceConstants.NOTIFY), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (oSecuritySettings != null)
            {
                // Each Select builds its filter from RAMVMainKernel.NOBR plus a numeric security
                // key, and a non-empty result means a matching row exists.
                DataTable dtSecurityDataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.SecuritySettings);
                DataRow[] oCheckRow2 = dtSecurityDataTable.Select(RAMVMainKernel.NOBR + (short)eSecurityType.PRConfigLEKey);
                DataRow[] oCheckRow07200FRA = dtSecurityDataTable.Select(RAMVMainKernel.NOBR + (short)eSecurityType.E7200FRAKey);
                DataRow[] oCheckRow0Impactfornetworking = dtSecurityDataTable.Select(RAMVMainKernel.NOBR + (short)eSecurityType.ImpactNetwork);
                DataRow[] oCheckRow0Impactforfirmwareupgrade = dtSecurityDataTable.Select(RAMVMainKernel.NOBR + (short)eSecurityType.ImpactFirmwareupgrade);
                DataRow[] oCheckRow0Impactforffileupgrade = dtSecurityDataTable.Select(RAMVMainKernel.NOBR + (short)eSecurityType.ImpactFileupgrade);
                DataRow[] oCheckRow1 = dtSecurityDataTable.Select(RAMVMainKernel.NOBR + (short)eSecurityType.E7200Key);

                // The PRConfigLE key takes precedence over the 7200FRA key, so at most one of
                // m_bEasySeriesInstalled and m_b7200FRAInstalled becomes true.
                if (oCheckRow2.Length > 0 )
                {
                    chkConf.Visible = true;
                    chkExpertMode.Visible = true;
                   
                    m_bEasySeriesInstalled = true;
                }
                else if (oCheckRow07200FRA.Length > 0)
                {
                    chkExpertMode.Visible = true;
                    chkConf.Visible = false;

                    m_b7200FRAInstalled = true;
                }
                else
                {
                    chkConf.Visible = false;
                    chkExpertMode.Visible = false;
                }

                // Firmware, cellular and VPN pages are removed only when none of the four keys
                // matches, meaning the E7200 key and all three Impact keys are absent. One
                // matching key keeps all three pages.
                if (oCheckRow1.Length == 0 && oCheckRow0Impactfornetworking.Length == 0 && oCheckRow0Impactforfirmwareupgrade.Length == 0 && oCheckRow0Impactforffileupgrade.Length == 0)
                {
                    // Each removal is guarded by Contains, so a page that is already gone is
                    // skipped.
                    if (tbConnectivity.Controls.Contains(this.tbpFirmwareFiles))
                    {
                        tbConnectivity.TabPages.Remove(this.tbpFirmwareFiles);
                    }
                    if (tbConnectivity.Controls.Contains(this.tbpCellular))
                    {
                        tbConnectivity.TabPages.Remove(this.tbpCellular);
                    }
                    if (tbConnectivity.Controls.Contains(this.tbpVPN))
                    {
                        tbConnectivity.TabPages.Remove(this.tbpVPN);
                    }
                }
            }
            else
            {
                // Without security settings, chkExpertMode keeps whatever visibility it already
                // had; only chkConf and chkShowColors are hidden.
                chkConf.Visible = false;
                chkShowColors.Visible = false;
            }
            
            //Set Unicode Font                        
            CUtility.SetUniCodeFont(Controls);

            // Texts are applied after tab pages have been removed, so TabPageChanged inside it
            // sees the final set of pages.
            InitalizeScreenText();
            this.Icon = CGlobalSettings.GetProjectIcon();

            // OK stays disabled until both the database name and the SQL server name are
            // non-blank; Trim makes whitespace-only entries count as empty.
            if (txtDatabaseName.Text.Trim() == Constants.RES_EMPTY_STRING || cboSQLServerName.Text.Trim() == Constants.RES_EMPTY_STRING)
            {
                btnOk.Enabled = false;
            }
            else
            {
                btnOk.Enabled = true;
            }

            // Apply starts disabled on every display.
            btnApply.Enabled = false;

            if (m_bShowScreen)
            {
                // ShowDialog blocks until the form closes; with m_bShowScreen false, the dialog is
                // prepared but never shown.
                ShowDialog(Parent);
            }

        }


        /// <summary>
        /// Decides whether DisplayDialog actually shows the form, so it must be set before
        /// DisplayDialog is called.
        /// </summary>
        public bool ShowScreenDialog
        {
            get
            {
                return m_bShowScreen;
            }
            set
            {
                m_bShowScreen = value;
            }

        }

        /// <summary>
        /// Runs the CBS test check, then database credential validation, then UpdateTabData. Apply
        /// is disabled again only when UpdateTabData returns 0, so a failed save leaves it enabled
        /// for a retry.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Apply blocks only when both CBS fields are filled in, whereas OK blocks any dirty,
            // untested CBS entry, even when its fields are empty.
            if (m_bDirtyCBS && !btnCBSTestClicked && txtCBSDealerID.Text != Constants.RES_EMPTY_STRING &&
                txtCBSPassword.Text != Constants.RES_EMPTY_STRING)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceConstants.CBS_CREDENTIAL_NOT_VALIDATED_ERROR_MESSAGE), m_oResourceManger.GetResourceString(CResourceConstants.MAIN_RAPSODY_CONFIGURATIONS), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Both tab controls are switched, so the user lands on the CBS page where the test
                // can be run.
                tbMasterConfig.SelectedTab = this.tbpConnectivity;
                tbConnectivity.SelectedTab = this.tbpCBS;
                return;
            }
            if (!checkDBCredentialsValidation())
            {
                return;
            }
            if (UpdateTabData() == 0)
            {
                btnApply.Enabled = false;
            }

        }

        /// <summary>
        /// Runs the same checks as Apply. Each failure sets DialogResult to None so the modal form
        /// stays open, and SaveScreenSettings runs only when UpdateTabData returns 0.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
           if (m_bDirtyCBS && !btnCBSTestClicked)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceConstants.CBS_CREDENTIAL_NOT_VALIDATED_ERROR_MESSAGE), m_oResourceManger.GetResourceString(CResourceConstants.MAIN_RAPSODY_CONFIGURATIONS), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbMasterConfig.SelectedTab = this.tbpConnectivity;
                tbConnectivity.SelectedTab = this.tbpCBS;
                DialogResult = DialogResult.None;
                return;
            }
            if (!checkDBCredentialsValidation())
            {
                DialogResult = DialogResult.None;
                return;
            }
            // A nonzero result skips SaveScreenSettings.
            if (UpdateTabData() == 0)
            {
                SaveScreenSettings();
            }

        }

        /// <summary>
        /// Cancel also saves the screen settings, but writes no tab data.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            SaveScreenSettings();
        }


        /// <summary>
        /// Builds the modem grid style and the schema of oModemDataTable. Each column style's
        /// MappingName equals a DataColumn name, which is how the grid binds a style to its data.
        /// </summary>
        private void CreateModemTableView()
        {
            DataColumn primaryKeyColumn, secondaryKeyColumn, oPasswordColumn, oUserNameColumn;

            DataGridTableStyle ModemTableStyle = new DataGridTableStyle();
            ModemTableStyle.MappingName = CConstants.MODEM_TABLE_VIEW;

            /* Primary Key*/
            RAMVDataGridActiveCellColumn PrimaryKeyDataTableStyle = new RAMVDataGridActiveCellColumn();
            PrimaryKeyDataTableStyle.HeaderText = m_oResourceManger.GetResourceString(CResourceConstants.MODEM_TYPE_LABEL);
            PrimaryKeyDataTableStyle.MappingName = RAMVMainKernel.COL_MODEMTYPE;
            // Width 0 hides the modem type column from view while it stays in the table as the
            // key.
            PrimaryKeyDataTableStyle.Width = 0;
            ModemTableStyle.GridColumnStyles.Add(PrimaryKeyDataTableStyle);

            /* Secondary Key*/
            RAMVDataGridActiveCellColumn SecondaryKeyDataTableStyle = new RAMVDataGridActiveCellColumn();
            SecondaryKeyDataTableStyle.HeaderText = m_oResourceManger.GetResourceString(CResourceConstants.MANUFACTURER_LABEL);
            SecondaryKeyDataTableStyle.MappingName = RAMVMainKernel.COL_MANUFACT;
            SecondaryKeyDataTableStyle.Width = 100;

            ModemTableStyle.GridColumnStyles.Add(SecondaryKeyDataTableStyle);

            DataGridTextBoxColumn UserNameTableStyle = new DataGridTextBoxColumn();
            UserNameTableStyle.HeaderText = m_oResourceManger.GetResourceString(CResourceConstants.USER_NAME_LABEL);
            UserNameTableStyle.MappingName = RAMVMainKernel.COL_MODEMUSERNAME;
            ModemTableStyle.GridColumnStyles.Add(UserNameTableStyle);

            DataGridTextBoxColumn PasswordTableStyle = new DataGridTextBoxColumn();
            PasswordTableStyle.HeaderText = m_oResourceManger.GetResourceString(CResourceConstants.PASSWORD_LABEL);
            PasswordTableStyle.MappingName = RAMVMainKernel.COL_MODEMPASSWORD;
            ModemTableStyle.GridColumnStyles.Add(PasswordTableStyle);

            // Row headers and sorting are turned off, so rows keep the order in which they are
            // added to the table.
            ModemTableStyle.RowHeadersVisible = false;
            ModemTableStyle.AllowSorting = false;

            dgModem.TableStyles.Clear();
            dgModem.TableStyles.Add(ModemTableStyle);

            // The type and manufacturer columns are read-only; the user name and password columns
            // below are editable.
            primaryKeyColumn = new DataColumn();
            primaryKeyColumn.DataType = System.Type.GetType(CConstants.SYSTEM_STRING_DATA_TYPE);
            primaryKeyColumn.ColumnName = RAMVMainKernel.COL_MODEMTYPE;
            primaryKeyColumn.AutoIncrement = false;
            primaryKeyColumn.ReadOnly = true;
            primaryKeyColumn.Unique = false;

            secondaryKeyColumn = new DataColumn();
            secondaryKeyColumn.DataType = System.Type.GetType(CConstants.SYSTEM_STRING_DATA_TYPE);
            secondaryKeyColumn.ColumnName = RAMVMainKernel.COL_MANUFACT;
            secondaryKeyColumn.AutoIncrement = false;
            secondaryKeyColumn.ReadOnly = true;
            secondaryKeyColumn.Unique = false;

            oUserNameColumn = new DataColumn();
            oUserNameColumn.DataType = System.Type.GetType(CConstants.SYSTEM_STRING_DATA_TYPE);
            oUserNameColumn.ColumnName = RAMVMainKernel.COL_MODEMUSERNAME;
            oUserNameColumn.AutoIncrement = false;
            oUserNameColumn.ReadOnly = false;
            oUserNameColumn.Unique = false;

            oPasswordColumn = new DataColumn();
            oPasswordColumn.DataType = System.Type.GetType(CConstants.SYSTEM_STRING_DATA_TYPE);
            oPasswordColumn.ColumnName = RAMVMainKernel.COL_MODEMPASSWORD;
            oPasswordColumn.AutoIncrement = false;
            oPasswordColumn.ReadOnly = false;
            oPasswordColumn.Unique = false;

            // Adding these columns a second time to the same table would throw
            // DuplicateNameException, because the column names repeat.
            oModemDataTable.Columns.Add(primaryKeyColumn);
            oModemDataTable.Columns.Add(secondaryKeyColumn);
            oModemDataTable.Columns.Add(oUserNameColumn);
            oModemDataTable.Columns.Add(oPasswordColumn);
        }
        /// <summary>
        /// Builds the datalock grid style and the schema of oDatalockDataTable using the same
        /// name-matching pattern as the modem table. Panel type is a read-only byte column, the low
        /// and high range values are editable strings, and step is an editable byte column.
        /// </summary>
        private void CreateDatalockTableView()
        {
            DataColumn primaryKeyColumn, secondaryKeyColumn, oPasswordColumn, oUserNameColumn;
            DataGridTableStyle DatalockTableStyle = new DataGridTableStyle();
            DatalockTableStyle.MappingName = CConstants.DATALOCK_TABLE_VIEW;

            /*Primary Key*/
            RAMVDataGridActiveCellColumn PrimaryKeyDataTableStyle = new RAMVDataGridActiveCellColumn();
            PrimaryKeyDataTableStyle.HeaderText = m_oResourceManger.GetResourceString(CResourceConstants.GENERIC_PANELTYPE);
            PrimaryKeyDataTableStyle.MappingName = RAMVMainKernel.COL_PANELTYPE;
            DatalockTableStyle.GridColumnStyles.Add(PrimaryKeyDataTableStyle);

            /*Secondary Key*/
            RAMVDataGridActiveCellColumn SecondaryKeyDataTableStyle = new RAMVDataGridActiveCellColumn();
            SecondaryKeyDataTableStyle.HeaderText = m_oResourceManger.GetResourceString(CResourceConstants.RANGE_LOW);
            SecondaryKeyDataTableStyle.MappingName = RAMVMainKernel.COL_RANGELOW;
            DatalockTableStyle.GridColumnStyles.Add(SecondaryKeyDataTableStyle);

            // oUserNameTableStyle and oPasswordTableStyle here carry the range high and step
            // columns.
            RAMVDataGridActiveCellColumn oUserNameTableStyle = new RAMVDataGridActiveCellColumn();
            oUserNameTableStyle.HeaderText = m_oResourceManger.GetResourceString(CResourceConstants.RANGE_HIGH);
            oUserNameTableStyle.MappingName = RAMVMainKernel.COL_RANGEHIGH;
            DatalockTableStyle.GridColumnStyles.Add(oUserNameTableStyle);

            RAMVDataGridActiveCellColumn oPasswordTableStyle = new RAMVDataGridActiveCellColumn();
            oPasswordTableStyle.HeaderText = m_oResourceManger.GetResourceString(CResourceConstants.STEP);
            oPasswordTableStyle.MappingName = RAMVMainKernel.COL_STEP;
            DatalockTableStyle.GridColumnStyles.Add(oPasswordTableStyle);

            DatalockTableStyle.RowHeadersVisible = false;
            DatalockTableStyle.AllowSorting = false;

            dgDatalock.TableStyles.Clear();
            dgDatalock.TableStyles.Add(DatalockTableStyle);

            primaryKeyColumn = new DataColumn();
            // Panel type and step are byte columns, so they accept only values from 0 to 255.
            primaryKeyColumn.DataType = System.Type.GetType(CConstants.SYSTEM_BYTE_DATA_TYPE);
            primaryKeyColumn.ColumnName = RAMVMainKernel.COL_PANELTYPE;
            primaryKeyColumn.AutoIncrement = false;
            primaryKeyColumn.ReadOnly = true;
            primaryKeyColumn.Unique = false;

            secondaryKeyColumn = new DataColumn();
            secondaryKeyColumn.DataType = System.Type.GetType(CConstants.SYSTEM_STRING_DATA_TYPE);
            secondaryKeyColumn.ColumnName = RAMVMainKernel.COL_RANGELOW;
            secondaryKeyColumn.AutoIncrement = false;
            secondaryKeyColumn.ReadOnly = false;
            secondaryKeyColumn.Unique = false;

            oUserNameColumn = new DataColumn();
            oUserNameColumn.DataType = System.Type.GetType(CConstants.SYSTEM_STRING_DATA_TYPE);
            oUserNameColumn.ColumnName = RAMVMainKernel.COL_RANGEHIGH;
            oUserNameColumn.AutoIncrement = false;
            oUserNameColumn.ReadOnly = false;
            oUserNameColumn.Unique = false;

            oPasswordColumn = new DataColumn();
            oPasswordColumn.DataType = System.Type.GetType(CConstants.SYSTEM_BYTE_DATA_TYPE);
            oPasswordColumn.ColumnName = RAMVMainKernel.COL_STEP;
            oPasswordColumn.AutoIncrement = false;
            oPasswordColumn.ReadOnly = false;
            oPasswordColumn.Unique = false;

            // As with the modem table, a second call on the same table would throw because the
            // column names repeat.
            oDatalockDataTable.Columns.Add(primaryKeyColumn);
            oDatalockDataTable.Columns.Add(secondaryKeyColumn);
            oDatalockDataTable.Columns.Add(oUserNameColumn);
            oDatalockDataTable.Columns.Add(oPasswordColumn);
        }
    }
}
