/*
 * Builds the configuration dialog's tab set from what the current security settings allow. It also
 * handles two buttons: one writes a system-information text file and one picks a license file.
 * InitializeTabs drives the setup. For each secured operation it either calls the matching
 * Initialize method, which loads a settings object into the controls and binds that page's help
 * keyword, or it removes the page from its parent tab control. Parent groups left with no pages
 * are then dropped from the master tab control. After that, registry values set checkboxes, and
 * the dirty flags and Apply button are reset last, so the dialog opens with nothing pending.
 */
using CommonPanel;
using IdentityModel.OidcClient;
using Microsoft.Win32;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.DataStorage.CBSSCODEntities;
using RAMV.DataStorage.CollectionsEntities;
using RAMV.DataStorage.HardwareCheckEntities;
using RAMV.DataStorage.LogPurgeEntities;
using RAMV.DataStorage.PanelEntities;
using RAMV.EventsManager;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RPSLicensing;
using RalsaRa;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows.Forms;

namespace RAMV
{
    /// <summary>
    /// On loads the Control Form for Configuration.
    /// </summary>
    public partial class CConfigurationDialog : System.Windows.Forms.Form
    {
        #region Event Handler

        /// <summary>
		/// This methods create the event to Generate the system information
		/// </summary>
		private void BtnGenerateSysInfo_Click(object sender, System.EventArgs e)
        {
            // The same success text is reused by the missing-file path below, where only the icon
            // tells them apart.
            string saveSuccessMsg = m_oResourceManger.GetResourceString("IDS_DIALOG_SAVE_SUCCESS");
            try
            {
                // Only a folder is chosen here; the file name is fixed below, so the user cannot
                // rename the output.
                FolderBrowserDialog fileSelector = new FolderBrowserDialog();
                fileSelector.Description = m_oResourceManger.GetResourceString("IDS_BROWSE_PATH_TO_SAVE_FILE");
                if (fileSelector.ShowDialog() == DialogResult.OK)
                {
                    // The output is always SystemInfo.txt in the chosen folder, and WriteAllText
                    // replaces any existing file of that name.
                    string filepath = Path.Combine(fileSelector.SelectedPath, "SystemInfo.txt");
                    SystemInfo systemInfo = new SystemInfo();
                    string sSytemInformation = systemInfo.MakeSysInfo();
                    // Null or empty content raises ArgumentException, which the first catch logs
                    // and reports, so nothing is written to disk in that case.
                    if (String.IsNullOrEmpty(sSytemInformation))
                    {
                        throw new ArgumentException("System information content cannot be null");
                    }
                    File.WriteAllText(filepath, sSytemInformation);
                    // The file is checked after writing; if it is absent, the message below shows,
                    // and the ReadAllText that follows then throws, which the general catch
                    // reports.
                    if (!File.Exists(filepath))
                    {
                        CMessageBox.Show(saveSuccessMsg, m_oResourceManger.GetResourceString("IDS_DIALOG_CONSOLE_MESSAGE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // The file is read back and compared with the generated text: a mismatch shows
                    // the same-file-exists message, and an exact match logs the success and shows
                    // the success message.
                    if(sSytemInformation != File.ReadAllText(filepath)) 
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_SAME_FILE_EXISTS"), m_oResourceManger.GetResourceString("IDS_DIALOG_CONSOLE_MESSAGE"), MessageBoxButtons.OK);
                    }
                    else
                    {
                        CLogFileManager.GetInstance().WriteLog("RAMV", "System Info File Successfully Generated", "btnGenerateSysInfo");
                        CMessageBox.Show(saveSuccessMsg, m_oResourceManger.GetResourceString("IDS_DIALOG_CONSOLE_MESSAGE"), MessageBoxButtons.OK);
                    }

                }
            }
            catch (ArgumentException argEx)
            {
                // Reached from the empty-content check above; the exception text is shown to the
                // user as is.
                CLogFileManager.GetInstance().WriteExceptionLog(argEx, "RAMV", "System Information: Details cannot be null.");
                CMessageBox.Show(argEx.Message, m_oResourceManger.GetResourceString("IDS_DIALOG_CONSOLE_MESSAGE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception generalEx)
            {
                // Catches everything else, such as I/O or access errors from WriteAllText or
                // ReadAllText, and shows the exception text with an error icon.
                CLogFileManager.GetInstance().WriteExceptionLog(generalEx, "RAMV", "System Information: Details cannot be null.");
                CMessageBox.Show(generalEx.Message, m_oResourceManger.GetResourceString("IDS_DIALOG_CONSOLE_MESSAGE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
		/// This methods create the event to browse the license file
		/// </summary>
		private void BtnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog whether or not a file is picked.
                using (OpenFileDialog fileSelector = new OpenFileDialog())
                {
                    fileSelector.Title = "IDS_MYRPS_SELECT_FILE";
                    if (fileSelector.ShowDialog() == DialogResult.OK)
                    {
                        // LicenseFilePath keeps the full path; only the label text is shortened
                        // below.
                        LicenseFilePath = fileSelector.FileName;
                        // Paths longer than 55 characters are cut for display: a 70-character path
                        // shows its first 55 characters plus "..." (58 in all), while a path of
                        // exactly 55 is shown unchanged.
                        if (LicenseFilePath.Length > 55)
                        {
                            lblFileSelection.Text = LicenseFilePath.Substring(0, 55) + "...";
                        }
                        else
                        {
                            lblFileSelection.Text = LicenseFilePath;
                        }
                    }
                }
            }
            catch (Exception AnyException)
            {
                // Selection errors are only logged, with no message to the user.
                RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(AnyException, "RAMV", "Error While Selecting License File");
            }
        }
        #endregion
        #region Form Handling
        private void InitializeTabs()
        {
            // The security settings are fetched only when the form is not shown in the taskbar; a
            // failure is swallowed, which leaves oSecuritySettings as it was, possibly null, and a
            // null value later selects the file-locations-only layout.
            if (!ShowInTaskbar)
            {
                try
                {
                    oSecuritySettings = CSecuritySettings.GetInstance();
                }
                catch (Exception)
                {
                    // ignored
                }
            }

            // The health-check link needs all three conditions: the visibility flag, a settings
            // object, and a SecurityLevel of exactly 15.
            if (m_bVisibility && oSecuritySettings !=null && oSecuritySettings.SecurityLevel == 15)
            {
                lnkHealthCheck.Visible = true;
            }
            else
            {
                lnkHealthCheck.Visible = false;
            }

            // Help for the form as a whole; each page that stays visible gets its own keyword
            // below.
            oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString("IDH_PbText_Nav_ConfigSettings"));

            // This default is overwritten later from the RAMVColors folder value.
            chkShowColors.Checked = true;

            // Every permission-gated page below is processed only when the visibility flag is set
            // and settings exist; otherwise the else branch hides Apply and moves OK.
            if (m_bVisibility && oSecuritySettings != null)
            {
                // Each block follows one pattern: when the operation is allowed, fill the page and
                // bind its help; otherwise remove the page from its group so the user never sees
                // it.
                if (oSecuritySettings.OperationAllowed(SecuredOperations.ModemSettings) == true)
                {
                    InitializeModemTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpModem, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpModem, m_oResourceManger.GetResourceString("IDH_ModemTab"));

                    // The modem-busy controls get their help bound to tbpCommunication, the same
                    // page and keyword the Communication block sets again further down.
                    InitializeModemBusyTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpCommunication, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpCommunication, m_oResourceManger.GetResourceString("IDH_Communication_Bottom_Settings"));
                }
                else
                {
                    // Contains is checked first, so a page that is already gone is skipped rather
                    // than removed twice.
                    if (tbWorkStationSpecific.Controls.Contains(tbpModem))
                    {
                        tbWorkStationSpecific.TabPages.Remove(tbpModem);
                    }
                }

                // The datalock page needs both the permission and a true result from
                // ShowDataLockTab.
                if (oSecuritySettings.OperationAllowed(SecuredOperations.DatalockSettings) == true && ShowDataLockTab() == true)
                {
                    InitializeDatalockTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpDatalock, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpDatalock, m_oResourceManger.GetResourceString("IDH_RAMV_DatalocksTab"));
                }
                else
                {
                    if (tbGlobalToAllAccounts.Controls.Contains(tbpDatalock))
                        tbGlobalToAllAccounts.TabPages.Remove(tbpDatalock);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.EncryptionSetting) == true)
                {
                    InitializeEncryptionTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpEncryption, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpEncryption, m_oResourceManger.GetResourceString("IDH_RAMV_EncryptionTab"));
                }
                else
                {
                    if (tbGlobalToAllAccounts.Controls.Contains(tbpEncryption))
                        tbGlobalToAllAccounts.TabPages.Remove(tbpEncryption);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.Security) == true)
                {
                    InitializeSecurityTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpSecurity, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpSecurity, m_oResourceManger.GetResourceString("IDH_RAMV_SecurityTab"));
                }
                else
                {
                    if (tbWorkStationSpecific.Controls.Contains(tbpSecurity))
                        tbWorkStationSpecific.TabPages.Remove(tbpSecurity);
                }


                if (oSecuritySettings.OperationAllowed(SecuredOperations.ActivityLogSettings) == true)
                {
                    InitializeActivityLogTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpActivityLog, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpActivityLog, m_oResourceManger.GetResourceString("IDH_RAMV_ActivityLogTab"));
                }
                else
                {
                    if (tbGlobalToAllAccounts.Controls.Contains(tbpActivityLog))
                        tbGlobalToAllAccounts.TabPages.Remove(tbpActivityLog);
                }

                // InitializeCommunicationsTab creates a new CCommunicationSettings, replacing the
                // instance assigned by InitializeModemBusyTab above, so the field holds this later
                // one.
                if (oSecuritySettings.OperationAllowed(SecuredOperations.Communication) == true)
                {
                    InitializeCommunicationsTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpCommunication, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpCommunication, m_oResourceManger.GetResourceString("IDH_Communication_Bottom_Settings"));
                }
                else
                {
                    if (tbGlobalToAllAccounts.Controls.Contains(tbpCommunication))
                        tbGlobalToAllAccounts.TabPages.Remove(tbpCommunication);
                }

                // The UOM page also depends on the static CUOMSettings.bShowUOM flag, so a
                // permitted operator still loses the page when that flag is false.
                if (oSecuritySettings.OperationAllowed(SecuredOperations.UOM) == true && CUOMSettings.bShowUOM == true)
                {
                    InitializeUOMTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpUOM, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpUOM, m_oResourceManger.GetResourceString("IDH_RAMV_UOMTab"));
                }
                else
                {
                    if (tbConnectivity.Controls.Contains(tbpUOM))
                        tbConnectivity.TabPages.Remove(tbpUOM);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.FIRMWARE) == true)
                {
                    InitializeFirmwareTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpFirmwareFiles, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpFirmwareFiles, m_oResourceManger.GetResourceString("IDH_RAMV_FirmwareFilesTab"));
                }
                else
                {
                    if (tbFirmware.Controls.Contains(tbpFirmwareFiles))
                        tbFirmware.TabPages.Remove(tbpFirmwareFiles);
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.CELLULAR) == true)
                {
                    InitializeCelularTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpCellular, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpCellular, m_oResourceManger.GetResourceString("IDH_RAMV_CellularTab"));
                }
                else
                {
                    if (tbConnectivity.Controls.Contains(tbpCellular))
                        tbConnectivity.TabPages.Remove(tbpCellular);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.VPN) == true)
                {
                    InitializeVPNTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpVPN, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpVPN, m_oResourceManger.GetResourceString("IDH_RAMV_VirtualPrivateNetworkTab"));
                }
                else
                {
                    if (tbConnectivity.Controls.Contains(tbpVPN))
                        tbConnectivity.TabPages.Remove(tbpVPN);
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.CBS) == true)
                {
                    InitializeCBSTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpCBS, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpCBS, m_oResourceManger.GetResourceString("IDH_RAMV_CBSTab"));
                }
                else
                {
                    if (tbConnectivity.Controls.Contains(tbpCBS))
                        tbConnectivity.TabPages.Remove(tbpCBS);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.CallBackSettings) == true)
                {
                    InitializeCallbackSettingsTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpCallbackSettings, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpCallbackSettings, m_oResourceManger.GetResourceString("IDH_RAMV_CallbackSettingsTab"));

                }
                else
                {
                    if (tbWorkStationSpecific.Controls.Contains(tbpCallbackSettings))
                        tbWorkStationSpecific.TabPages.Remove(tbpCallbackSettings);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.DealerInfoSettings) == true)
                {
                    InitializeDealerInfoTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpDealerInfo, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpDealerInfo, m_oResourceManger.GetResourceString("IDH_RAMV_DealerInfoTab"));
                }
                else
                {
                    if (tbGlobalToAllAccounts.Controls.Contains(tbpDealerInfo))
                        tbGlobalToAllAccounts.TabPages.Remove(tbpDealerInfo);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.WebProxySettings) == true)
                {
                    InitializeWebProxyTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpWebproxy, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpWebproxy, m_oResourceManger.GetResourceString("IDH_RAMV_WebProxyTab"));
                }
                else
                {
                    if (tbConnectivity.Controls.Contains(tbpWebproxy))
                        tbConnectivity.TabPages.Remove(tbpWebproxy);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.PasswordPolicy) == true)
                {
                    InitializePasswordPolicy();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpPasswordPolicy, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpPasswordPolicy, m_oResourceManger.GetResourceString("IDH_RAMV_PasswordPolicyTab"));
                }
                else
                {
                    if (tbWorkStationSpecific.Controls.Contains(tbpPasswordPolicy))
                        tbWorkStationSpecific.TabPages.Remove(tbpPasswordPolicy);
                }

                // The network protocol page is filled without any permission check whenever this
                // branch runs.
                InitializeNetworkProtocolTab();

                // The RPSManager instance supplies the OSK mapping, dealer and customer
                // identifiers copied into fields, and the CIAM flag that shows or hides the
                // online-service group.
                RPSManager managerInstance = RPSManager.GetInstance();
                InitiliazeOnline_services();

                isOSKMapped = managerInstance.OSKMapped;
                sapDealerId = managerInstance.DealerID;
                sapCustomerID = managerInstance.CustomerID;

                if (managerInstance.CIAMEnabled)
                {
                    gponlineservice.Visible = true;
                }
                else
                {
                    gponlineservice.Visible = false;
                }

                // Screen settings load only after every permitted page has been filled.
                LoadScreenSettings();
            }
            else
            {
                // Without the visibility flag or settings, Apply is hidden and OK takes its
                // horizontal position, so no gap is left.
                btnApply.Visible = false;
                btnOk.Left = btnApply.Left;
            }

            // File Locations is handled whenever settings exist, regardless of the visibility
            // flag.
            if (oSecuritySettings != null)
            {
                if (oSecuritySettings.OperationAllowed(SecuredOperations.FileLocation) == true)
                {
                    InitializeFileLocatonsTab();
                    oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpFileLocations, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpFileLocations, m_oResourceManger.GetResourceString("IDH_RAMV_FileLocationsTab"));
                }
                else
                {
                    if (tbWorkStationSpecific.Controls.Contains(tbpFileLocations))
                        tbWorkStationSpecific.TabPages.Remove(tbpFileLocations);
                }

                // A group page is removed once its inner tab control is empty. For example, if
                // FIRMWARE is not allowed, tbpFirmwareFiles was removed above, and if that leaves
                // tbFirmware with no pages, tbpFirmware is dropped from the master control.
                if (tbWorkStationSpecific.TabCount == 0)
                    tbMasterConfig.TabPages.Remove(tbpWorkStationSpecific);
                if (tbGlobalToAllAccounts.TabCount == 0)
                    tbMasterConfig.TabPages.Remove(tbpGlobalToAllAccounts);
                if (tbConnectivity.TabCount == 0)
                    tbMasterConfig.TabPages.Remove(tbpConnectivity);
                if (tbFirmware.TabCount == 0)
                    tbMasterConfig.TabPages.Remove(tbpFirmware);
            }
            else  // if sharing rules is blank, only show File Locations (for JavaFA Plugin mode)
            {
                // This layout clears the master control and rebuilds it with only the workstation
                // group holding the File Locations page.
                foreach (TabPage tabPage in tbMasterConfig.TabPages)
                {
                    tbMasterConfig.TabPages.Remove(tabPage);
                }
                tbMasterConfig.Controls.Add(tbpWorkStationSpecific);
                foreach (TabPage tabPage in tbWorkStationSpecific.TabPages)
                {
                    tbWorkStationSpecific.TabPages.Remove(tabPage);
                }
                tbWorkStationSpecific.Controls.Add(tbpFileLocations);
                InitializeFileLocatonsTab();
                oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                oHelp.SetHelpNavigator(tbpFileLocations, HelpNavigator.Topic);
                // The help keyword here is bound to the form itself, unlike the page-level binding
                // in the settings branch.
                oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString("IDH_RAMV_FileLocationsTab"));
            }

            // The folder value must parse as a 16-bit integer: 1 checks the box, any other number
            // unchecks it, and a non-numeric value throws out of InitializeTabs.
            if (Int16.Parse(CGlobalSettings.GetFolderValue(FolderType.RAMVColors)) == 1)
                chkShowColors.Checked = true;
            else
                chkShowColors.Checked = false;

            #region CONFSTARUP CHK
            // The key is opened read-only under HKLM. A missing key shows an error, and
            // both checkboxes below then end up unchecked.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(CGlobalSettings.RegistryBaseKeyString, false);
            // The empty default means a missing key leaves both checkboxes below unchecked,
            // because neither compares equal to "0000".
            string confFormatValue = "";
            if (key == null)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString("ERROR_REG_ENTRY_MISSING"));
            }
            else
            {
                confFormatValue = key.GetValue("ConfigurationStartUp").ToString();
            }// Check Registry entry present into the REG

            // Only the exact string "0000" checks the box; any other stored value unchecks it.
            if (confFormatValue == "0000")
            {
                chkConf.Checked = true;
            }
            else 
            {
                chkConf.Checked = false; 
            }


            // The expert-mode checkbox is driven by the BallarsSignCertAlgorithm value, and only
            // an exact "0000" checks it.
            String SecurityLevel = key != null ? key.GetValue("BallarsSignCertAlgorithm").ToString() : "";
            if (SecurityLevel == "0000")
            {
                chkExpertMode.Checked = true;
            }
            else
            {
                chkExpertMode.Checked = false;
            }
            #endregion



            // All the filling above may have changed controls, so Apply is disabled and these
            // dirty flags cleared afterwards to start the dialog with no pending changes.
            btnApply.Enabled = false;
            m_bDirtyCallBackSettings = false;
            m_bDirtyDealerInfo = false;
            m_bDirtyCellular = false;
            m_bDirtyCBS = false;
            m_bDirtyWebProxy = false;
            m_bDirtyOperatorProxy = false;

            // The Thales licensing page stays only at SecurityLevel 15; it is removed for any
            // other level, but only in the visible, settings-present case. This happens after the
            // empty-group check above.
            if (m_bVisibility && oSecuritySettings != null && oSecuritySettings.SecurityLevel != 15)
            {
                if (tbWorkStationSpecific.Controls.Contains(tbpThalesLiscensing))
                    tbWorkStationSpecific.TabPages.Remove(tbpThalesLiscensing);
            }

        }
        #endregion

        #region Fill Data
        /// <summary>
        /// Each call builds a fresh DataTable and points the modem settings singleton at the
        /// current LoggedUser before creating the view and filling it, in that order. It ends by
        /// refreshing the modem-busy controls as well.
        /// </summary>
        private void InitializeModemTab()
        {
            oModemDataTable = new DataTable("MODEMDATATABLE");
            oModemSettings = CModemSettings.GetInstance();
            oModemSettings.LoggedUser = LoggedUser;
            CreateModemTableView();
            FillModemData();
            InitializeModemBusyTab();
        }

        private void InitializeSecurityTab()
        {
            oSecurityDataTable = new DataTable("SECURITYDATATABLE");
            // This reassigns the same singleton fetched at the start of InitializeTabs and stamps
            // it with LoggedUser before the security view is built and filled.
            oSecuritySettings = CSecuritySettings.GetInstance();
            oSecuritySettings.LoggedUser = LoggedUser;
            CreateSecurityTableView();
            FillSecurityData();
        }

        /// <summary>
        /// Unlike the neighbouring tabs, no settings object is loaded here; only the table, its
        /// view and the data fill are done.
        /// </summary>
        private void InitializeFirmwareTab()
        {
            oFirmwareDataTable = new DataTable("FIRMWAREDATATABLE");
            CreateFirmwareTableView();
            FillFirmwareData();
        }

        /// <summary>
        /// A failure while filling dealer info is shown in a message box and does not stop the
        /// remaining tabs from initializing.
        /// </summary>
        private void InitializeDealerInfoTab()
        {
            try
            {
                FillDealerInfoData();
            }
            catch (Exception dealerInfoEx)
            {
                CMessageBox.Show(dealerInfoEx.Message, m_oResourceManger.GetResourceString("IDS_ERRORHEADER"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Proxy settings are global, while operator proxy credentials are fetched for
        /// LoggedOperatorGUID; if FillProxyData throws, the operator credentials are not filled.
        /// </summary>
        private void InitializeWebProxyTab()
        {
            try
            {
                oProxySetting = CProxySetting.GetInstance();
                oOperatorProxyCredentialsSetting = COperatorProxyCredentialsSetting.GetInstance(LoggedOperatorGUID);
                FillProxyData();
                FillOperatorProxyCredentialsData();
            }
            catch (Exception dealerInfoEx)
            {
                CMessageBox.Show(dealerInfoEx.Message, m_oResourceManger.GetResourceString("IDS_ERRORHEADER"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// CBS web-service credentials are fetched per LoggedOperatorGUID, and errors are shown
        /// without stopping tab setup.
        /// </summary>
        private void InitializeCBSTab()
        {
            try
            {
                oOperatorWSCredentialsSetting = COperatorWSCredentialsSetting.GetInstance(LoggedOperatorGUID);
                FillCBSTabData();
            }
            catch (Exception dealerInfoEx)
            {
                CMessageBox.Show(dealerInfoEx.Message, m_oResourceManger.GetResourceString("IDS_ERRORHEADER"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The heading and info labels are set outside the try, so they appear even when the data
        /// read below fails.
        /// </summary>
        private void InitiliazeOnline_services()
        {
            lblOnlineServiceHeading.Text = m_oResourceManger.GetResourceString("ONLINE_SERVICE_TITLE_INFO");
            lblckboxinfo.Text = m_oResourceManger.GetResourceString("CHKBOX_ENABLE_CIAM_INFO");

            try
            {
                // The key is read from the first row, second column of the RPSManager table. An
                // empty table throws here, and the empty catch then leaves the text box, checkbox
                // and m_bDirtyOnlineServices unchanged.
                DataTable OnlineServicesTable = CDatabaseManager.GetInstance().GetDataTable(TableType.RPSManager);
                if (OnlineServicesTable.Rows[0][1] != DBNull.Value)
                {
                    txt_customer_id.Text = OnlineServicesTable.Rows[0][1].ToString();
                    onlineservice_key = txt_customer_id.Text.ToString();
                }
                else
                {
                    // With no stored key, a gray placeholder is shown instead and
                    // onlineservice_key is not assigned.
                    txt_customer_id.Text = "Please enter Online services key";
                    txt_customer_id.ForeColor = System.Drawing.Color.Gray;

                }
                if (ISCIAMLoginDisabledAtWorkstation())
                {
                    ckenableCiamLogin.Checked = true;
                }
                else
                {
                    ckenableCiamLogin.Checked = false;
                }


                // Cleared after the text box and checkbox are set, so their own change events do
                // not leave the section marked dirty.
                m_bDirtyOnlineServices = false;
            }
            catch (Exception glg) { }

        }
        /// <summary>
        /// Returns true only when the DisableCiamLogin value reads exactly "0000". "FFFF", any
        /// other value, or a missing key all give false.
        /// </summary>
        private bool ISCIAMLoginDisabledAtWorkstation()
        {
            bool disbaleCiamLogin = false;
            RegistryKey key = Registry.LocalMachine.OpenSubKey(CGlobalSettings.RegistryBaseKeyString4, true);

            if (key != null)
            {
                string disbaleCiam = key.GetValue("DisableCiamLogin").ToString();
                if (key.GetValue("DisableCiamLogin").ToString() == "0000")
                {
                    disbaleCiamLogin = true;
                }
                else if (key.GetValue("DisableCiamLogin").ToString() == "FFFF")
                {
                    disbaleCiamLogin = false;
                }
                else
                {
                    disbaleCiamLogin = false;
                }
            }
            return disbaleCiamLogin;
        }
        private void InitializeFileLocatonsTab()
        {
            // Fresh tables on each call keep the Add calls below from hitting duplicate keys when
            // the page is initialized more than once.
            m_oStringDisplayCodeList = new Hashtable();
            m_oDirtyList = new Hashtable();
            // The restart flag, database retry count and upgrade flag are reset alongside, so each
            // initialization starts with none pending.
            m_bRestart = false;
            DBRetryCount = 0;
            IsUpgradeDatabase = false;

            // Both DATA and CONFIGURATION start clean in the dirty list, though only the DATA
            // folder gets a display label.
            m_oDirtyList.Add(FolderType.DATA, false);
            m_oDirtyList.Add(FolderType.CONFIGURATION, false);

            m_oStringDisplayCodeList.Add("Data Directory:", FolderType.DATA);

            FillFileLocaitonData();
        }

        private void InitializeDatalockTab()
        {
            // A new table replaces any previous one, and the datalock singleton gets LoggedUser
            // before the view is created and filled.
            oDatalockDataTable = new DataTable("DATALOCKDATATABLE");
            oDatalockSettings = CDatalockSettings.GetInstance();
            oDatalockSettings.LoggedUser = LoggedUser;
            CreateDatalockTableView();
            FillDatalockData();
        }

        private void InitializeEncryptionTab()
        {
            // Only the table and its view are set up here, after the encryption singleton receives
            // LoggedUser.
            oEncryptionDataTable = new DataTable("ENCRYPTIONDATATABLE");
            oEncryptionSettings = CEncryptionSettings.GetInstance();
            oEncryptionSettings.LoggedUser = LoggedUser;
            CreateEncryptionTableView();
        }

        private void InitializeActivityLogTab()
        {
            oActivityTypeSettings = CActivityTypeSettings.GetInstance();
            oActivityTypeSettings.LoggedUser = LoggedUser;
            // The key mapping list is recreated before FillActivityTypeData runs, so each fill
            // starts from an empty list.
            m_oKeyMapping = new ArrayList();
            FillActivityTypeData();
        }

        private void InitializeCommunicationsTab()
        {
            // A new CCommunicationSettings instance is created rather than a singleton, and it
            // replaces whatever the field held before.
            oCommunicationSettings = new CCommunicationSettings();
            oCommunicationSettings.LoggedUser = LoggedUser;

            txtDisconnectTimeout.Value = oCommunicationSettings.InactivityDisconnectTimeout;
            txtEventWarningTimeout.Value = oCommunicationSettings.EventWarningTimeout;

            // An inactivity timeout of 0 means disabled: the box then shows
            // InactivityTimeoutDefault with the disable checkbox ticked, so re-enabling starts
            // from the default rather than 0.
            if (oCommunicationSettings.InactivityTimeout == 0)
            {
                txtDisconnectIn.Value = oCommunicationSettings.InactivityTimeoutDefault;
                chkInactivityDisable.Checked = true;
            }
            else
            {
                txtDisconnectIn.Value = oCommunicationSettings.InactivityTimeout;
                chkInactivityDisable.Checked = false;
            }

            // Any non-zero AutoIncrementalSave value checks the box.
            if (oCommunicationSettings.AutoIncrementalSave == 0)
                chkAutoSave.Checked = false;
            else
                chkAutoSave.Checked = true;
        }
        private void InitializeModemBusyTab()
        {
            oCommunicationSettings = new CCommunicationSettings();
            oCommunicationSettings.LoggedUser = LoggedUser;

            // Zero busy retries ticks the disable box and greys out the retry count. A non-zero
            // count unticks the box but does not re-enable the count here.
            if (oCommunicationSettings.NumOfRetryForBusy == 0)
            {
                chkModembusyDisable.Checked = true;
                txtNumberofRetriesForBusy.Enabled = false;
            }
            else
                chkModembusyDisable.Checked = false;

            // The displayed count always comes from NumOfRetryForBusyUI, even when retries are
            // disabled.
            txtNumberofRetriesForBusy.Value = oCommunicationSettings.NumOfRetryForBusyUI;
        }


        private void InitializeCallbackSettingsTab()
        {
            try
            {
                // The cellular details are copied into objWSStateinfo before the null check, so
                // that field may end up null.
                oCellularSettings = CellularSettings.GetInstance();
                objWSStateinfo = oCellularSettings.CellularDetails;
                if (oCellularSettings != null && oCellularSettings.CellularDetails != null)
                {
                    oCellularSettings.LoggedUser = LoggedUser;
                    // Empty or null global IP and port values leave the text boxes with whatever
                    // they already contained.
                    if (!String.IsNullOrEmpty(oCellularSettings.CellularDetails.GlobalIP))
                    {
                        txtCBSGlobalExposedIP.Text = oCellularSettings.CellularDetails.GlobalIP;
                    }

                    if (!String.IsNullOrEmpty(oCellularSettings.CellularDetails.GlobalPort))
                    {
                        txtCBSGlobalExposedAddressPort.Text = oCellularSettings.CellularDetails.GlobalPort;
                    }

                }
            }
            catch (FormatException)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString("RAMV_INVALID_VALUE"), m_oResourceManger.GetResourceString("IDS_ERRORHEADER"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString("IDS_ERRORHEADER"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void InitializeNetworkProtocolTab()
        {
            try
            {
                // Starts at 0, so a missing key, missing value or unparsable text all end up
                // selecting UDP only.
                int networkprotocol = 0;
                try
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(CGlobalSettings.RegistryBaseKeyString2);
                    if (key != null)
                    {
                        // Use_TCP defaults to "0" when the value is absent, so only a key that
                        // cannot be opened skips this line.
                        networkprotocol = int.Parse(key.GetValue("Use_TCP", "0").ToString());
                    }
                }
                catch
                {
                    networkprotocol = 0;
                }
                // 2 selects TCP only and 1 selects TCP with UDP fallback. 0 and every other
                // number, such as 5, fall through to UDP only.
                if (networkprotocol == 2)
                {
                    rbtnNetworkProtocolTCPonly.Checked = true;
                }
                else if (networkprotocol == 1)
                {
                    rbtnNetworkProtocolTCPwithfallbacktoUDP.Checked = true;
                }
                else if (networkprotocol == 0)
                {
                    rbtnNetworkProtocolUDPonly.Checked = true;
                }
                else
                {
                    rbtnNetworkProtocolUDPonly.Checked = true;
                }
            }
            catch (Exception ex)
            { }
        }
        #endregion


    }
}
