/*
 * Saves and presents the settings dialog. DisplayDialog builds the tabs and hides or removes
 * controls according to the operator's rows in the RPS_USER_ROLES table. It then loads localized
 * captions and opens the form modally. OK and Apply first check the CBS test and the database
 * credentials, then call UpdateTabData, which in turn reaches the Update methods here. Those
 * methods copy control values into data objects that are created on first save and reused
 * afterwards, and each is guarded by a dirty flag. They hand the objects to their setting
 * collections and write an activity record. On failure they show the error and set
 * DialogResult.None so the form stays open.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Configuration;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using RAMV.ExceptionHandler;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.ConfigurationSettings;
using RAMV.RAMVControls;
using RPSCellular;
using RPSCloud;
using RPSLicensing;
using RalsaRa;
using Newtonsoft.Json;
using NET_ViperLegacy;
using Bosch.AccountAssistant;
using Bosch.CertMakerComponent.Api;

namespace RAMV
{
    public partial class CConfigurationDialog : System.Windows.Forms.Form 
    {
        /// <summary>
        /// Copies the web proxy tab into oProxyData and passes it to oProxySetting. Returns 0 on
        /// success or when the tab is unchanged, and -1 after any exception. The new-object flag
        /// decides whether AddData follows UpdateData, and the activity record is written only once
        /// the record has been filled.
        /// </summary>
        private int UpdateProxyData()
        {
            bool bAddedData = false;
            bool bNewData = false;
            try
            {
                if (m_bDirtyWebProxy)
                {
                    // The flag is cleared before validation and set back in the catch block, so a
                    // rejected port leaves the tab marked as changed and the next OK or Apply
                    // tries again.
                    m_bDirtyWebProxy = false;
                    // The range check runs only when the proxy box is checked and the port box is
                    // not blank. For example, a checked box with port 70000 throws here and the
                    // catch shows the resource message. With the box unchecked, the same text
                    // skips this check and is stored as 70000 below.
                    if ((chkCBSUseProxy.CheckState == CheckState.Checked) &&
                        (txtCBSProxyPort.Text.Trim() != string.Empty) &&
                        !(GlobalSettings.CUtility.IsNumberWithinRange(txtCBSProxyPort.Text, 0, 65535)))
                    {
                        throw (new ExceptionHandler.RAMVGeneralException(m_oResourceManger.GetResourceString("IDC_EDIT_PROXY_PORT", "IDS_ENTER_PORT_NUM_INV_RNG")));
                    }
                    // The first save builds the record and marks it new, so it is added to the
                    // setting collection as well as updated. Later saves reuse the same object.
                    if (oProxyData == null)
                    {
                        oProxyData = DataStorage.CProxyData.Create();
                        bNewData = true;
                    }
                    if (oProxyData != null)
                    {
                        oProxyData.Name = KEY_NOENCRYPT;
                        // The CheckState is stored as its numeric enum value: Unchecked 0, Checked
                        // 1, Indeterminate 2.
                        oProxyData.UseProxy = (short)chkCBSUseProxy.CheckState;
                        oProxyData.URL = txtCBSProxyURL.Text.ToString();
                        // An empty port box stores null rather than 0. Text that int.Parse cannot
                        // read throws and is handled by the catch block like the range error.
                        if (!string.IsNullOrEmpty(txtCBSProxyPort.Text.ToString()))
                        {
                            oProxyData.Port = int.Parse(txtCBSProxyPort.Text.ToString());
                        }
                        else
                        {
                            oProxyData.Port = null;
                        }
                        // A value of -1 in iProxyOldID is replaced by 1 and kept in the field, so
                        // this save and later ones assign ID 1.
                        if (iProxyOldID == -1)
                        {
                            iProxyOldID = 1;
                        }
                        oProxyData.ID = iProxyOldID;
                        oProxyData.Dirty = true;
                        bAddedData = true;
                        // UpdateData runs on every save; AddData follows only for an object
                        // created in this call.
                        oProxySetting.UpdateData(oProxyData);
                        if (true == bNewData)
                        {
                            oProxySetting.AddData(oProxyData);
                        }
                    }
                    if (bAddedData == true)
                        ConfigurationSettings.CActivityTypeSettings.GetInstance().WriteToActivity(ConfigurationSettings.eActivityTypesID.CONFIGURATION_SETTINGS_3, LoggedUser, m_oResourceManger.GetResourceString("IDC_STATIC_CBS", "IDS_CONFIG_SETTINGS_PROXY"));
                }
            }
            catch (Exception ex)
            {
                // When bValidationFailed is already set, the message and the jump to the proxy
                // port box are skipped, but the dirty flag reset and the -1 result still happen.
                if (false == bValidationFailed)
                {
                    tbMasterConfig.SelectedTab = tbpConnectivity;
                    tbConnectivity.SelectedTab = tbpWebproxy;
                    txtCBSProxyPort.Focus();
                    UTIL.CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(KEY_NOENCRYPT, "IDS_TITLE_GENERIC_ERR"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                m_bDirtyWebProxy = true;
                // Setting DialogResult.None on a modal form keeps it open, so OK does not close
                // the dialog after a failed save.
                DialogResult = DialogResult.None;
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Saves the logged operator's proxy credentials through oOperatorProxyCredentialsSetting
        /// when m_bDirtyOperatorProxy is set. These are the default-credentials flag, user,
        /// password and domain. Returns 0 on success or no change, and -1 after showing the
        /// exception message. The activity record is written after the try block, only when the
        /// record was filled.
        /// </summary>
        private int UpdateOperatorProxyCredentials()
        {
            bool bAddedData = false;
            bool bNewData = false;
            try
            {
                if (m_bDirtyOperatorProxy)
                {
                    if (oOperatorProxyCredentialData == null)
                    {
                        oOperatorProxyCredentialData = DataStorage.COperatorProxyCredentialsData.Create();
                        bNewData = true;
                    }
                    if (oOperatorProxyCredentialData != null)
                    {
                        oOperatorProxyCredentialData.OperatorGUID = LoggedOperatorGUID;
                        // The CheckState is cast to its numeric value, the same way as UseProxy in
                        // UpdateProxyData.
                        oOperatorProxyCredentialData.UseDefault = (short)chkCBSUseDefaultCredentials.CheckState;
                        oOperatorProxyCredentialData.User = txtCBSProxyUserName.Text.ToString();
                        // Only the password passes through m_oEncryption; the user name and domain
                        // are stored as typed.
                        oOperatorProxyCredentialData.Password = m_oEncryption.EncryptString(txtCBSProxyPassword.Text.ToString());
                        oOperatorProxyCredentialData.Domain = txtCBSDomainName.Text.ToString();
                        oOperatorProxyCredentialData.Dirty = true;
                        oOperatorProxyCredentialsSetting.UpdateData(oOperatorProxyCredentialData);
                        if (true == bNewData)
                        {
                            oOperatorProxyCredentialsSetting.AddData(oOperatorProxyCredentialData);
                        }
                        bAddedData = true;
                    }
                }
            }
            catch (Exception ex)
            {
                UTIL.CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(KEY_NOENCRYPT, "IDS_TITLE_GENERIC_ERR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return -1;
            }
            if (bAddedData == true)
                ConfigurationSettings.CActivityTypeSettings.GetInstance().WriteToActivity(ConfigurationSettings.eActivityTypesID.USER_MAINTENANCE_4, LoggedUser, m_oResourceManger.GetResourceString("IDC_STATIC_PROXY_CREDENTIALS", "IDS_OPERATOR_MAINTENANCE_PROXYCREDENTIALS"));
            return 0;
        }
        /// <summary>
        /// Stores the CBS dealer ID and encrypted password as an operator web-service credential
        /// with WebServiceType 2. It shares oOperatorWSCredentialsSetting with the cellular tab,
        /// which uses type 1. It returns nothing: on an exception it shows the message and sets
        /// DialogResult.None, so a caller sees a failure only through the form staying open. A
        /// completed save also sets bUOMRefresh.
        /// </summary>
        private void UpdateCBSTabData()
        {
            bool bAddedData = false;
            bool bNewData = false;
            try
            {
                if (m_bDirtyCBS)
                {
                    if (oCBSdata == null)
                    {
                        oCBSdata = DataStorage.COperatorWSCredentialsData.Create();
                        bNewData = true;
                    }
                    if (oCBSdata != null)
                    {
                        oCBSdata.OperatorGUID = LoggedOperatorGUID;

                        oCBSdata.WSDealerID = txtCBSDealerID.Text.ToString();
                        oCBSdata.WSPassword = m_oEncryption.EncryptString(txtCBSPassword.Text.ToString());
                        oCBSdata.WebServiceType = 2;
                        // The user name field gets KEY_NOENCRYPT, not text from a control.
                        oCBSdata.WSUserName = KEY_NOENCRYPT;
                        oCBSdata.Dirty = true;
                        bAddedData = true;
                        m_bDirtyCBS = false;
                        oOperatorWSCredentialsSetting.UpdateData(oCBSdata);
                        if (true == bNewData)
                        {
                            oOperatorWSCredentialsSetting.AddData(oCBSdata);
                        }
                        bUOMRefresh = true;
                    }
                }
            }
            catch (Exception ex)
            {
                UTIL.CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(KEY_NOENCRYPT, "IDS_TITLE_GENERIC_ERR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
            }
            // The activity record uses USER_MAINTENANCE_1 and is written after the try block
            // whenever bAddedData was set.
            if (bAddedData == true)
                ConfigurationSettings.CActivityTypeSettings.GetInstance().WriteToActivity(ConfigurationSettings.eActivityTypesID.USER_MAINTENANCE_1, LoggedUser, m_oResourceManger.GetResourceString("IDC_EDIT_CBS_DEALERID", "IDS_OPERATOR_MAINTENANCE_CBSCREDENTIALS"));
        }
        /// <summary>
        /// Follows the CBS pattern for cellular credentials. The partner ID, user name and
        /// encrypted password are stored with WebServiceType 1 in the same
        /// oOperatorWSCredentialsSetting collection. oCellulardata and oCBSdata are separate
        /// objects, so the two service types are saved independently. Failures show a message and
        /// keep the dialog open, with no return value.
        /// </summary>
        private void UpdateCellularTab()
        {
            bool bAddedData = false;
            bool bNewData = false;
            try
            {
                if (m_bDirtyCellular)
                {
                    if (oCellulardata == null)
                    {
                        oCellulardata = DataStorage.COperatorWSCredentialsData.Create();
                        bNewData = true;
                    }
                    // Here the dirty flag is cleared as soon as the object exists, before any
                    // field is copied.
                    m_bDirtyCellular = false;
                    if (oCellulardata != null)
                    {
                        oCellulardata.OperatorGUID = LoggedOperatorGUID;
                        oCellulardata.WSDealerID = txtWSPartnerID.Text.ToString();
                        oCellulardata.WSPassword = m_oEncryption.EncryptString(txtWSPassword.Text.ToString());
                        oCellulardata.WSUserName = txtWSUserName.Text.ToString();
                        oCellulardata.WebServiceType = 1;
                        oCellulardata.Dirty = true;
                        bAddedData = true;
                        oOperatorWSCredentialsSetting.UpdateData(oCellulardata);
                        if (true == bNewData)
                        {
                            oOperatorWSCredentialsSetting.AddData(oCellulardata);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UTIL.CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(KEY_NOENCRYPT, "IDS_TITLE_GENERIC_ERR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
            }
            if (bAddedData == true)
                ConfigurationSettings.CActivityTypeSettings.GetInstance().WriteToActivity(ConfigurationSettings.eActivityTypesID.USER_MAINTENANCE_6, LoggedUser, m_oResourceManger.GetResourceString("IDC_RADIO_ACCOUNT_OPTION5", "IDS_OPERATOR_MAINTENANCE_CELLULARCREDENTIALS"));
        }

        /// <summary>
        /// Copies the per-type logging switches and the maximum log size into oActivityTypeSettings
        /// and persists them with Update. Nothing happens when oActivityTypeSettings is null.
        /// </summary>
        private void UpdateActivityLogTabData()
        {
            if (oActivityTypeSettings != null)
            {
                int NewSize, OldSize;

                // Each checked-list position i is translated through m_oKeyMapping to the key
                // Items expects, so list order and the mapping must stay aligned. The mapping must
                // hold an entry for every list position.
                for (short i = 0; i < clbActivity.Items.Count; i++)
                {
                    (oActivityTypeSettings.Items((short)m_oKeyMapping[i])).LogEnabled = clbActivity.GetItemChecked(i);
                }
                // OldSize is read from the CActivityLogSize singleton and NewSize from the numeric
                // control on this tab.
                OldSize = DataStorage.CActivityLogSize.GetInstance().ActivityLogSize;
                NewSize = (int)txtMaxCount.Value;
                //Check if there are more records already logged into the database
                if (OldSize > NewSize) //We need to ask the user permission to trim the old records that have been already logged
                {
                    string strError = m_oResourceManger.GetResourceString(KEY_NOENCRYPT, "IDS_MORE_ACTIVITY_LOG_RECORDS");
                    string strMessageTitle = m_oResourceManger.GetResourceString(KEY_NOENCRYPT, "IDS_TITLE_INFORMATION");

                    // Example: OldSize 5000 and NewSize 1000 prompts the user. No resets both the
                    // control and NewSize to 5000; Yes keeps 1000. Growing or keeping the size,
                    // such as 1000 to 5000, saves without asking.
                    DialogResult iRes = RAMV.UTIL.CMessageBox.Show(strError, strMessageTitle, MessageBoxButtons.YesNo);
                    if (iRes == DialogResult.No)
                    {
                        txtMaxCount.Value = OldSize;
                        NewSize = OldSize;
                    }
                }
                oActivityTypeSettings.ActivityLogSize = NewSize;
                oActivityTypeSettings.Update();
            }
        }

        /// <summary>
        /// Copies timeout, auto-save and retry values into oCommunicationSettings without
        /// persisting them. UpdateModemBusyTabData calls Update on the same object, so it must run
        /// after this method for these values to be saved. Each numeric control value goes through
        /// ToString and int.Parse.
        /// </summary>
        private void UpdateCommunicationsTabData()
        {
            if (oCommunicationSettings != null)
            {
                oCommunicationSettings.InactivityDisconnectTimeout = int.Parse(txtDisconnectTimeout.Value.ToString());
                oCommunicationSettings.EventWarningTimeout = int.Parse(txtEventWarningTimeout.Value.ToString());
                // With the disable box checked, 0 is stored as the active timeout. For example, a
                // spinner of 30 with the box checked saves 0 here, while InactivityTimeoutDefault
                // below still receives 30, so the spinner value is kept.
                if (chkInactivityDisable.Checked)
                {
                    oCommunicationSettings.InactivityTimeout = 0;
                }
                else
                {
                    oCommunicationSettings.InactivityTimeout = int.Parse(txtDisconnectIn.Value.ToString());
                }
                if (chkAutoSave.Checked)
                {
                    // Auto incremental save is stored as 1 or 0 rather than as a bool.
                    oCommunicationSettings.AutoIncrementalSave = 1;
                }
                else
                {
                    oCommunicationSettings.AutoIncrementalSave = 0;
                }

                oCommunicationSettings.InactivityTimeoutDefault = int.Parse(txtDisconnectIn.Value.ToString());
                // This UI retry count is the source UpdateModemBusyTabData uses for
                // NumOfRetryForBusy.
                oCommunicationSettings.NumOfRetryForBusyUI = int.Parse(txtNumberofRetriesForBusy.Value.ToString());
            }
        }

        /// <summary>
        /// Derives the effective busy-retry count and persists all communication settings. With the
        /// disable box checked the count is 0. Otherwise it copies NumOfRetryForBusyUI, so a 3 set
        /// by UpdateCommunicationsTabData is saved as 3. The Update call also saves every field
        /// UpdateCommunicationsTabData set.
        /// </summary>
        private void UpdateModemBusyTabData()
        {
            if (oCommunicationSettings != null)
            {
                if (chkModembusyDisable.Checked == true)
                {
                    oCommunicationSettings.NumOfRetryForBusy = 0;
                }
                else
                {
                    oCommunicationSettings.NumOfRetryForBusy = oCommunicationSettings.NumOfRetryForBusyUI;
                }
                oCommunicationSettings.Update();
            }
        }

        /// <summary>
        /// Loads localized captions for the form, the OK, Cancel and Apply buttons and the
        /// migration progress messages. Each string is looked up by a pair of resource keys through
        /// m_oResourceManger. Tab-specific captions and TabPageChanged run only when m_bVisibility
        /// is true; the file locations tab is captioned in both cases.
        /// </summary>
        private void InitalizeScreenText()
        {
            this.Text					= m_oResourceManger.GetResourceString("IDD_SETTINGS", "IDS_SETTINGS_TITLE");
            tbpUOM.Text					= m_oResourceManger.GetResourceString("IDC_FRAME_UOM", "IDS_UOM");
            btnOk.Text					= m_oResourceManger.GetResourceString("IDC_BTN_GLOBAL_OK", "OK_TEXT_STRING");
            btnCancel.Text				= m_oResourceManger.GetResourceString("IDC_BTN_GLOBAL_CANCEL", "CANCEL_TEXT_STRING");
            btnApply.Text				= m_oResourceManger.GetResourceString("IDC_BTN_GLOBAL_APPLY", "IDS_APPLY_BUTTON_TEXT");
            chkShowColors.Text			= m_oResourceManger.GetResourceString("IDC_CHK_ENABLE_COLOUR", "IDS_SHOW_COLORS");
            chkExpertMode.Text			= m_oResourceManger.GetResourceString("IDC_CHK_ENABLE_EXPERT_MODE", "IDS_EXPERT_MODE");
            chkConf.Text				= m_oResourceManger.GetResourceString("IDC_CHK_ENABLE_CONFIG_ONLY", "IDS_CONFIG_ONLY_MODE");
            btnCreate.Text				= m_oResourceManger.GetResourceString("IDC_BTN_NEW_OPERATOR", "IDS_NEW_DB");
            btnUpgrade.Text				= m_oResourceManger.GetResourceString("IDC_BTN_IMPORT_OLD_SETTINGS", "IDS_OLD_DB_SETTINGS");
            // These progress strings are kept in fields rather than shown now. All of them share
            // the IDC_STATIC_DB_MIGRATION key with different IDS keys.
            sBackup_ProgressText		= m_oResourceManger.GetResourceString("IDC_STATIC_DB_MIGRATION", "IDS_PROC_BACKUP_DB");
            sUpgradeScript_ProgressText = m_oResourceManger.GetResourceString("IDC_STATIC_DB_MIGRATION", "IDS_PROC_UPGRADE_DB");
            sPifUpgrade_ProgressText    = m_oResourceManger.GetResourceString("IDC_STATIC_DB_MIGRATION", "IDS_UPGRADE_FWPACKAGE_TRACKINGTABLE");
            sCreateDatabase_ProgressText= m_oResourceManger.GetResourceString("IDC_STATIC_DB_MIGRATION", "IDS_PROC_CREATE_NEW_DB");
            sDataMigrate_ProgressText   = m_oResourceManger.GetResourceString("IDC_STATIC_DB_MIGRATION", "IDS_PROC_MIGRATING_DATA");

            if (m_bVisibility == true)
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
                InitializeScreenCBSTab(); //Tab for CBS Calls
                InitializeScreenDealerInfoTab();
                // TabPageChanged runs after every tab caption in this branch is set.
                TabPageChanged();
            }

            InitializeScreenTextFileLocatonsTab();
        }

        /// <summary>
        /// Captions for the modem tab and its modem-busy group. The edit button shares
        /// IDC_BTN_MODEM_EDIT with IDS_SETT_OPTIONS with the security, data lock and firmware edit
        /// buttons, so changing that resource changes all four.
        /// </summary>
        private void InitializeScreenTextModemTab()
        {
            tbpModem.Text			= m_oResourceManger.GetResourceString("IDD_PSTNMODEM", "IDS_MODEM");
            lblCommunicationsPort.Text = m_oResourceManger.GetResourceString("IDC_EDIT_MODEM_NAME", "IDS_PORT");
            btnModemEdit.Text		= m_oResourceManger.GetResourceString("IDC_BTN_MODEM_EDIT", "IDS_SETT_OPTIONS");
            btnSelectModem.Text		= m_oResourceManger.GetResourceString("IDC_BTN_MODEM_TYPE", "IDS_CHANGE_MODEM");
            btnSupportedPanelTypes.Text = m_oResourceManger.GetResourceString("IDC_BTN_BROWSE1", "IDS_SUPPORTED_DEVICES");
            gbModemBusy.Text		= m_oResourceManger.GetResourceString("IDC_FRAME_MODEM_BUSY", "IDS_MODEM_BUSY_1");
            lblNumberOfRetries.Text = m_oResourceManger.GetResourceString("IDC_EDIT_NUM_OF_RETRIES", "IDS_NUMBER_OF_RETRIES");
        }

        private void InitializeScreenTextSecurityTab()
        {
            // The security tab needs only its page caption and the shared edit-button text.
            tbpSecurity.Text		= m_oResourceManger.GetResourceString("IDC_FRAME_SECURITY1", "IDS_SECURITY");
            btnSecurityEdit.Text	= m_oResourceManger.GetResourceString("IDC_BTN_MODEM_EDIT", "IDS_SETT_OPTIONS");
        }

        /// <summary>
        /// Besides captions, binds the key size combo to a new EncryptionKeySizeList, which shows
        /// Description and returns EncryptionKeySize as the selected value. DisplayMember and
        /// ValueMember name properties by string, so renaming those properties breaks the binding
        /// without a compile error. Each call replaces the data source with a fresh list.
        /// </summary>
        private void InitializeScreenTextEncryptionTab()
        {
            tbpEncryption.Text = m_oResourceManger.GetResourceString("IDC_FRAME_ENCRYPTION", "IDS_ENCRYPTION");
            btnEncryptionEdit.Text = m_oResourceManger.GetResourceString("IDC_BTN_MODEM_EDIT", "IDS_SETT_OPTIONS");
            lblWarning.Text = m_oResourceManger.GetResourceString("IDC_STATIC_KEYSIZE_WARN", "IDS_ENCRYPTION_BEWARE_CHANGE_KEY_SIZE");
            lblEncryptionySize.Text = m_oResourceManger.GetResourceString("IDC_STATIC_KEYSIZE", "IDS_ENCRYPTION_KEY_SIZE");

            EncryptionKeySizeList EncryptionKeyList = new EncryptionKeySizeList();
            cmbEncryptionKeySize.DataSource = EncryptionKeyList;
            cmbEncryptionKeySize.DisplayMember = "Description";
            cmbEncryptionKeySize.ValueMember = "EncryptionKeySize";
        }

        /// <summary>
        /// Captions for the UOM controls; the UOM tab page caption itself is set in
        /// InitalizeScreenText.
        /// </summary>
        private void InitializeScreenTextUOM()
        {
            btnUOMModemEdit.Text	= m_oResourceManger.GetResourceString("IDC_BTN_UOM_EDIT", "IDS_EDIT_UOM");
            btnUOMSelectModem.Text	= m_oResourceManger.GetResourceString("IDC_BTN_UOM_TYPE", "IDS_CHANGE_UOM");
            btnPanelSettings.Text	= m_oResourceManger.GetResourceString("IDC_BTN_PANEL_SETTINGS", "IDS_PANEL_SETTINGS");
            btnGlobalSettings.Text	= m_oResourceManger.GetResourceString("IDC_GLOBAL_SETTINGS", "IDS_GLOBAL_SETTINGS");
            lblUOM_UON_Info.Text	= m_oResourceManger.GetResourceString("IDC_STATIC_UON", "IDS_UON_INFO");
            lblResetString.Text		= m_oResourceManger.GetResourceString("IDC_EDIT_RESET_STRING", "IDS_RESET_STRING1");
            // Any quoted '%s' placeholder in the init string resource is replaced with
            // EMPTY_STRING instead of being filled with a value.
            lblInitString.Text		= (m_oResourceManger.GetResourceString("IDC_EDIT_INIT_STRING", "IDS_INIT_STRING1")).Replace("'%s'", EMPTY_STRING);
            lblRingCount.Text		= m_oResourceManger.GetResourceString("IDC_EDIT_RING_COUNT", "IDS_RING_COUNT_DOTS");
            lblNetworkPort.Text		= m_oResourceManger.GetResourceString("IDC_BTN_NETWORK_PORT", "IDC_BTN_PORT_SETTING");
            lblComPort.Text			= m_oResourceManger.GetResourceString("IDC_BTN_COM_PORT", "IDS_COM_PORT_SETTING");
            gbUnattended.Text		= m_oResourceManger.GetResourceString("IDC_FRAME_UNATTENDED", "IDS_UNATTENDED");
            lblSimultaneousConnectionsAllowed.Text = m_oResourceManger.GetResourceString("IDC_CHECK_SIMULTANEOUS_CONN", "IDS_ALLOW_SIMULTANEOUS_CONN"); 
        }

        /// <summary>
        /// Captions for the database connection fields. InitalizeScreenText calls this even when
        /// m_bVisibility is false, so these labels are always localized.
        /// </summary>
        private void InitializeScreenTextFileLocatonsTab()
        {
            this.tbpFileLocations.Text = this.m_oResourceManger.GetResourceString("IDC_IDENTIFICATION_TAB", "IDS_STRING_FILE_LOCATIONS");
            this.lblSelectSQLServer.Text = this.m_oResourceManger.GetResourceString("IDC_STATIC_SERVER_NAME", "IDS_SELECT_SERVER_NAME");
            lblDBType.Text = this.m_oResourceManger.GetResourceString("IDC_STATIC_DB_NAME", "IDS_DB_TYPE");
            lblEnterDatabaseName.Text = this.m_oResourceManger.GetResourceString("IDC_STATIC_DB_TYPE", "IDS_ENTER_DB_NAME");
            lblSQLMode.Text = this.m_oResourceManger.GetResourceString("IDC_LBL_LABEL_SQLAUTHMODE", "IDS_SQL_AUTH_MODE");
            lblEnterUserName.Text = this.m_oResourceManger.GetResourceString("IDC_STATIC_USER_NAME", "IDS_ENTER_USER_NAME");
            lblEnterPassword.Text = this.m_oResourceManger.GetResourceString("IDC_STATIC_PASSWORD", "IDS_ENTER_PASSWORD");
        }

        /// <summary>
        /// Captions for the data lock tab, including the warning label and the shared edit button
        /// text.
        /// </summary>
        private void InitializeScreenTextDatalockTab()
        {
            tbpDatalock.Text		= m_oResourceManger.GetResourceString("IDC_FRAME_DATA_LOCK", "IDS_DATA_LOCK");
            lblDatalockHeading.Text = m_oResourceManger.GetResourceString("IDC_STATIC_SET_DATA_LOCK_PASSWORD", "IDS_SET_PASSWORD_FOR_ACCESSING_DATA_TABLE_DATA_LOCK");
            lblDatalockWarning.Text = m_oResourceManger.GetResourceString("IDC_STATIC_BEWARE_DATAKEY_BUTTON", "IDS_BEWARE_LOCK_DATA_INFO");
            btnDataLockEdit.Text	= m_oResourceManger.GetResourceString("IDC_BTN_MODEM_EDIT", "IDS_SETT_OPTIONS");
        }

        /// <summary>
        /// Captions for the activity log heading and the maximum count label that pairs with
        /// txtMaxCount.
        /// </summary>
        private void InitializeScreenTextActivityLogTab()
        {
            tbpActivityLog.Text		= m_oResourceManger.GetResourceString("IDC_FRAME_ACTIVITY", "IDS_ACTIVITY_LOG");
            lblActivityHeading.Text = m_oResourceManger.GetResourceString("IDC_STATIC_ACTIVITY_LOG_HEADER", "IDS_SELECT_COMPONENT_FOR_LOG");
            lblMaxCount.Text		= m_oResourceManger.GetResourceString("IDC_STATIC_MAX_COUNT1", "IDS_MAX_COUNT");
        }

        /// <summary>
        /// Captions for the inactivity, modem busy and auto-save controls. The disconnect-timeout
        /// and event-warning unit labels read the same IDC_STATIC_DIS_CON_MINS resource, while the
        /// disconnect-in unit label has its own key.
        /// </summary>
        private void InitializeScreenTextCommunicationsTab()
        {
            tbpCommunication.Text		= m_oResourceManger.GetResourceString("IDC_FRAME_COMMUNICATIONS", "IDS_COMMUNICATION");
            gbInactivity.Text			= m_oResourceManger.GetResourceString("IDC_FRAME_INACTIVITY", "IDS_INACTIVITY_FRAME");
            lblDisconnectIn.Text		= m_oResourceManger.GetResourceString("IDC_STATIC_DISCONNECT_IN", "IDS_DISCONNECT_IN");
            lblDisconnectTimeout.Text	= m_oResourceManger.GetResourceString("IDC_STATIC_DISCONNECT_TIMEOUT", "IDS_DISCONNECT_TIMEOUT");
            chkInactivityDisable.Text	= m_oResourceManger.GetResourceString("IDC_CHK_INACTIVITY_DISABLE", "IDS_DISABLE_BUTTON_LABEL");
            chkModembusyDisable.Text	= m_oResourceManger.GetResourceString("IDC_CHK_MODEMBUSY_DISABLE", "IDS_DISABLE_BUTTON");
            lblEventWarningTimeout.Text = m_oResourceManger.GetResourceString("IDC_STATIC_EVENT_WARNING", "IDS_EVENT_WARNING1");
            lblDiscconnectInUnits.Text	= m_oResourceManger.GetResourceString("IDC_STATIC_DIS_CON_SEC", "IDS_DISCONNECT_TIMEOUT_DEFAULT_UNITS");
            lblDisconnectTimeoutUnits.Text = m_oResourceManger.GetResourceString("IDC_STATIC_DIS_CON_MINS", "IDS_DISCONNECT_TIMEOUT_UNITS");
            lblEventWarningUnit.Text = m_oResourceManger.GetResourceString("IDC_STATIC_DIS_CON_MINS", "IDS_DISCONNECT_TIMEOUT_UNITS");
            chkAutoSave.Text			= m_oResourceManger.GetResourceString("IDC_CHECK_INCREMENTAL_SAVE", "IDS_AUTO_SAVE_ENABLE");
        }

        /// <summary>
        /// Captions for the firmware tab buttons; the delete button reads IDS_DELETE under the
        /// IDS_BUTTON_DELETE section.
        /// </summary>
        private void InitializeScreenFirmwareFilesTab()
        {
            tbpFirmwareFiles.Text = m_oResourceManger.GetResourceString("IDC_TAB_FIRMWARE_FILES", "IDS_FIRMWARE_FILES");
            btnFirmwareEdit.Text = m_oResourceManger.GetResourceString("IDC_BTN_MODEM_EDIT", "IDS_SETT_OPTIONS");
            btnFirmwareImport.Text = m_oResourceManger.GetResourceString("IDC_BTN_FIRMWARE_IMPORT", "IDS_FWFILES_IMPORT");
            btnFirmwareDelete.Text = m_oResourceManger.GetResourceString("IDS_BUTTON_DELETE", "IDS_DELETE");
        }

        /// <summary>
        /// Prepares and opens the dialog. It builds the tabs and exits with a warning if the
        /// operator gets none. It then sets the mode checkboxes and connectivity tabs from the role
        /// rows and applies fonts, captions and the icon. Finally it sets OK and Apply enablement
        /// and shows the form modally when ShowScreenDialog is true. The two installed-feature
        /// flags are reset on every call and set again from the role rows.
        /// </summary>
        public void DisplayDialog()
        {
            if (MigrateButtonVisiblity == false)
            {
                btnMigrateExistingDB.Enabled = false;
            }

            m_bEasySeriesInstalled = false;
            m_b7200FRAInstalled = false;

            InitializeTabs();
            // Zero tab pages after InitializeTabs means nothing to show, so the method returns
            // before captions are loaded or ShowDialog runs.
            if (tbMasterConfig.TabCount == 0)
            {
                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("IDC_STATIC_NO_ROLES", "IDS_NO_ROLES_FOR_OPERATOR"), m_oResourceManger.GetResourceString("IDD_SETTINGS_ERROR", "IDS_CONFIG_DIALOG_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (null != oSecuritySettings)
            {
                DataTable dtRPSUserRole = null;
                dtRPSUserRole = CDatabaseManager.GetInstance().GetDataTable(TableType.RPS_USER_ROLES);
                // Each DataTable.Select filter is built by appending the role's numeric value to
                // "roleID = ", and a non-empty result means that role row exists.
                DataRow[] dtRowEasySeriesRPS = dtRPSUserRole.Select("roleID = " + (short)RPSRoles.RPSEasySeriesPanelReplacementSYSTEM);
                DataRow[] dtRow7200FRARPS = dtRPSUserRole.Select("roleID = " + (short)RPSRoles.RPSFacilityRiskAssessmentSYSTEM);
                DataRow[] dtRowFirmwareImport = dtRPSUserRole.Select("roleID = " + (short)RPSRoles.RPSImportFirmwareFiles);
                DataRow[] dtRowCellular = dtRPSUserRole.Select("roleID = " + (short)RPSRoles.RPSCellularLibrary);
                DataRow[] dtRowRPSVPN = dtRPSUserRole.Select("roleID = " + (short)RPSRoles.RPS_VPNUPDATE);

                // Easy Series takes precedence. When both the Easy Series and 7200 FRA roles
                // exist, only m_bEasySeriesInstalled is set and both mode boxes show. With only
                // the FRA role, expert mode shows and config-only hides.
                if (0 != dtRowEasySeriesRPS.Length)
                {
                    chkConf.Visible = true;
                    chkExpertMode.Visible = true;
                    m_bEasySeriesInstalled = true;
                }
                else if (0 != dtRow7200FRARPS.Length)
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

                // The firmware, cellular and VPN tabs are removed only when all four roles are
                // missing; any one of them keeps all three tabs. Each removal is guarded by a
                // Contains check on that page.
                if ((0 == dtRowFirmwareImport.Length) && (0 == dtRowCellular.Length) && (0 == dtRowRPSVPN.Length) && (0 == dtRPSUserRole.Select("roleID = " + (short)RPSRoles.RPS_CELLULAR_ENTERPRISE).Length))
                {
                    if (true == tbConnectivity.Controls.Contains(this.tbpFirmwareFiles))
                    {
                        this.tbConnectivity.TabPages.Remove(this.tbpFirmwareFiles);
                    }

                    if (true == tbConnectivity.Controls.Contains(this.tbpCellular))
                    {
                        this.tbConnectivity.TabPages.Remove(this.tbpCellular);
                    }

                    if (true == tbConnectivity.Controls.Contains(this.tbpVPN))
                    {
                        this.tbConnectivity.TabPages.Remove(this.tbpVPN);
                    }
                }
            }
            else
            {
                // Without security settings, config-only and show-colors are hidden and expert
                // mode visibility is left unchanged.
                chkConf.Visible = false;
                chkShowColors.Visible = false;
            }

            //Set the correct font for the dialog based on the current language
            GlobalSettings.CUtility.SetUniCodeFont(this.Controls);

            // Captions load after tab removal and font setup, so TabPageChanged inside it sees the
            // final set of tabs.
            InitalizeScreenText();
            Icon = GlobalSettings.CGlobalSettings.GetProjectIcon();

            //disable ok, if the input value is blank or default value
            if (txtDatabaseName.Text.Trim() == EMPTY_STRING || cboSQLServerName.Text.Trim() == EMPTY_STRING)
            {
                // Whitespace counts as blank because of Trim, so a name of spaces also disables
                // OK.
                btnOk.Enabled = false;
            }
            else
            {
                btnOk.Enabled = true;
            }

            // Apply starts disabled; btnApply_Click disables it again after a save that returns 0.
            btnApply.Enabled = false;
            if (m_bShowScreen == true)
            {
                // ShowDialog blocks until the form closes, so DisplayDialog returns only after the
                // user leaves the dialog.
                ShowDialog((IWin32Window)this.Parent);
            }
        }

        /// <summary>
        /// Backs m_bShowScreen. When it is false, DisplayDialog still builds and captions the form
        /// but skips ShowDialog, so it must be set before DisplayDialog is called.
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
        /// Saves without closing. When the CBS credentials changed and the test button was not
        /// used, it warns and jumps to the CBS tab, but only if both dealer ID and password are
        /// filled; OK warns regardless of those boxes. Apply is disabled only when UpdateTabData
        /// returns 0, so it stays available to retry after a failure.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            if (m_bDirtyCBS == true && !btnCBSTestClicked && (txtCBSDealerID.Text != EMPTY_STRING && txtCBSPassword.Text != EMPTY_STRING))
            {
                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("IDC_STATIC_CBS_TEST_NOT_CLICKED", "IDS_CBS_TEST_NOT_CLICKED"), m_oResourceManger.GetResourceString("IDD_OPERATOR_MAINTENANCE", "IDS_OPERATOR_MAINTENANCE_CBSCREDENTIALS"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbMasterConfig.SelectedTab = tbpConnectivity;
                tbConnectivity.SelectedTab = tbpCBS;
                return;
            }
            //Store data that require database access before any data has been changed
            if (!checkDBCredentialsValidation())
                return;
            if (UpdateTabData() == 0)
            {
                btnApply.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the same checks as Apply, but every early exit sets DialogResult.None so the form
        /// stays open. SaveScreenSettings runs only after UpdateTabData returns 0. The Update
        /// methods in this file set DialogResult.None on their own failures.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (m_bDirtyCBS == true && !btnCBSTestClicked)
            {
                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("IDC_STATIC_CBS_TEST_NOT_CLICKED", "IDS_CBS_TEST_NOT_CLICKED"), m_oResourceManger.GetResourceString("IDD_OPERATOR_MAINTENANCE", "IDS_OPERATOR_MAINTENANCE_CBSCREDENTIALS"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbMasterConfig.SelectedTab = tbpConnectivity;
                tbConnectivity.SelectedTab = tbpCBS;
                DialogResult = DialogResult.None;
                return;
            }
            //Store data that require database access and return if there are errors to be fixed by the user
            if (!checkDBCredentialsValidation())
            {
                DialogResult = DialogResult.None;
                return;
            }

            if (UpdateTabData() == 0)
            {
                SaveScreenSettings();
            }
        }

        /// <summary>
        /// Calls SaveScreenSettings but not UpdateTabData, so edits on the tabs are not written on
        /// Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            SaveScreenSettings();
        }

        /// <summary>
        /// Builds the grid style for dgModem and the four string columns of oModemDataTable. The
        /// style's MappingName is the table's TableName and each column style maps to a
        /// CStringTable column name, so the style and the table columns must use matching names.
        /// Columns.Add throws DuplicateNameException for a name already in the table, so this runs
        /// once per table instance.
        /// </summary>
        private void CreateModemTableView()
        {
            DataColumn dgColumn;
            DataColumn dgColumn1;
            DataColumn dgColumn2;
            DataColumn dgColumn3;
            DataGridTableStyle tableStyle;
            RAMVDataGridActiveCellColumn modemListIndexCol_controller;
            RAMVDataGridActiveCellColumn modemListTypeUserNameCol_Controller;

            tableStyle = new DataGridTableStyle();
            tableStyle.MappingName = oModemDataTable.TableName;

            modemListIndexCol_controller = new RAMVDataGridActiveCellColumn();
            modemListIndexCol_controller.HeaderText = m_oResourceManger.GetResourceString("IDL_COM", "IDS_CONTROLLER_LIST_SELECT_COLUMN");
            modemListIndexCol_controller.MappingName = CStringTable.AccessPanelID;
            // A width of 0 hides the panel type ID but keeps the column mapped, so rows still carry
            // it.
            modemListIndexCol_controller.Width = 0;
            tableStyle.GridColumnStyles.Add(modemListIndexCol_controller);

            modemListTypeUserNameCol_Controller = new RAMVDataGridActiveCellColumn();
            modemListTypeUserNameCol_Controller.HeaderText = m_oResourceManger.GetResourceString("IDL_COM", "IDS_CONTROLLER_NAME");
            modemListTypeUserNameCol_Controller.MappingName = CStringTable.PanelName;
            modemListTypeUserNameCol_Controller.Width = 100;
            tableStyle.GridColumnStyles.Add(modemListTypeUserNameCol_Controller);

            // The vendor and model name headers sit over the ModemResetString and ModemInitString
            // columns, which are the editable ones.
            DataGridTextBoxColumn modemListTypeVendorNameCol_Controller = new DataGridTextBoxColumn();
            modemListTypeVendorNameCol_Controller.HeaderText = m_oResourceManger.GetResourceString("IDL_COM", "IDS_VENDOR_NAME");
            modemListTypeVendorNameCol_Controller.MappingName = CStringTable.ModemResetString;
            tableStyle.GridColumnStyles.Add(modemListTypeVendorNameCol_Controller);

            DataGridTextBoxColumn modemListTypeModelNameCol_Controller = new DataGridTextBoxColumn();
            modemListTypeModelNameCol_Controller.HeaderText = m_oResourceManger.GetResourceString("IDL_COM", "IDS_MODEL_NAME");
            modemListTypeModelNameCol_Controller.MappingName = CStringTable.ModemInitString;
            tableStyle.GridColumnStyles.Add(modemListTypeModelNameCol_Controller);

            // Row headers and sorting are turned off for the whole table style, so row order stays
            // as the table holds it.
            tableStyle.RowHeadersVisible = false;
            tableStyle.AllowSorting = false;

            // Clearing first leaves exactly one table style on dgModem.
            this.dgModem.TableStyles.Clear();
            this.dgModem.TableStyles.Add(tableStyle);

            dgColumn = new DataColumn();
            dgColumn.DataType = Type.GetType("System.String");
            dgColumn.ColumnName = CStringTable.AccessPanelID;
            dgColumn.AutoIncrement = false;
            // The panel type ID and name columns are read-only. The reset and init string columns
            // stay editable.
            dgColumn.ReadOnly = true;
            dgColumn.Unique = false;

            dgColumn1 = new DataColumn();
            dgColumn1.DataType = Type.GetType("System.String");
            dgColumn1.ColumnName = CStringTable.PanelName;
            dgColumn1.AutoIncrement = false;
            dgColumn1.ReadOnly = true;
            dgColumn1.Unique = false;

            dgColumn2 = new DataColumn();
            dgColumn2.DataType = Type.GetType("System.String");
            dgColumn2.ColumnName = CStringTable.ModemResetString;
            dgColumn2.AutoIncrement = false;
            dgColumn2.ReadOnly = false;
            dgColumn2.Unique = false;

            dgColumn3 = new DataColumn();
            dgColumn3.DataType = Type.GetType("System.String");
            dgColumn3.ColumnName = CStringTable.ModemInitString;
            dgColumn3.AutoIncrement = false;
            dgColumn3.ReadOnly = false;
            dgColumn3.Unique = false;

            // The table columns are added after the style is attached; the style finds them by
            // name when the table is bound.
            oModemDataTable.Columns.Add(dgColumn);
            oModemDataTable.Columns.Add(dgColumn1);
            oModemDataTable.Columns.Add(dgColumn2);
            oModemDataTable.Columns.Add(dgColumn3);
        }
    }
}
