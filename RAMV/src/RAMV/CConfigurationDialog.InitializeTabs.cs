/*
 * Builds the configuration dialog's tabs from the logged user's permissions and handles three of
 * its buttons. InitializeTabs gets the security settings singleton. For each secured operation it
 * either runs the matching Initialize helper and binds that tab page to a help keyword, or removes
 * the page from its group tab control. Any group left empty is then dropped from the master tab
 * control. Checkboxes are set from global settings and the registry, and finally Apply is disabled
 * and several dirty flags are cleared. The Initialize helpers load a settings object, give it the
 * logged user and fill the tab's controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Versioning;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Management;
using System.ServiceProcess;
using System.Timers;
using System.Net.Http;
using System.Data.SqlTypes;
using RPSCloud;
using RPSLicensing;
using Microsoft.Win32;
using RAMV.DataBaseManager;
using RalsaRa;
using RAMV.DataStorage;
using RAMV.ConfigurationSettings;
using RAMV.UTIL;
using System.Windows.Forms;
using Newtonsoft.Json;
using Microsoft.SqlServer.Server;


namespace RAMV
{
    /// <summary>
    /// Summary description for CConfigurationDialog.
    /// </summary>
    public partial class CConfigurationDialog : Form
    {
        /// <summary>
        /// Handles the event when for click of Generate System Info and write System Info data to test file .
        /// </summary>
        /// <param name="sender">Takes click event.</param>
        /// <param name="e">EventArgs e.</param>
        private void BtnGenerateSysInfo_Click(object sender, EventArgs e)
        {
            // The warning caption is fetched before the try block so that every error path below
            // can use it.
            string strCaption = m_oResourceManger.GetResourceString("IDS_WARNING_CAPTION");
            try
            {
                // The user picks a target folder here; if the dialog is cancelled the handler does
                // nothing further.
                System.Windows.Forms.FolderBrowserDialog sysInfoFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
                sysInfoFolderBrowser.Description = m_oResourceManger.GetResourceString("IDS_FOLDER_BROWSE_CAPTION");
                if (sysInfoFolderBrowser.ShowDialog() == DialogResult.OK)
                {
                    // The file name is fixed, so File.WriteAllText replaces any services.txt
                    // already in the chosen folder.
                    string systemInfoPath = Path.Combine(sysInfoFolderBrowser.SelectedPath, "services.txt");
                    // Gathers the system information text that is written to the file and later
                    // compared with the file's contents.
                    string systemInformation = new RPSLicensing.SystemInfo().MakeSysInfo();
                    //Securty Fix 
                    if (String.IsNullOrEmpty(systemInformation))
                    {
                        // HELIXAK-4455
                        throw new ArgumentException("Invalid value for file content!");
                    }
                    
            // Only non-empty text reaches this write, because null or empty text raises the
            // ArgumentException above, which the first catch logs and reports.
            File.WriteAllText(systemInfoPath, systemInformation);
                    // When the file is missing the error box is shown but the method goes on, so
                    // File.ReadAllText below throws FileNotFoundException, which the general catch
                    // logs and reports.
                    if (!File.Exists(systemInfoPath))
                    {
                        RAMV.UTIL.CMessageBox.Show(strCaption,
                            m_oResourceManger.GetResourceString("IDS_SERVICES_TXT_GENERATE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // The file is read back and compared with the generated text; only an exact
                    // match counts as success.
                    if (systemInformation == File.ReadAllText(systemInfoPath))
                    {
                        RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_SERVICES_TXT_GENERATE_SUCCESS"), m_oResourceManger.GetResourceString("IDS_SERVICES_TXT_GENERATE_ERROR"), MessageBoxButtons.OK);
                    }
                    else
                    {
                        // A mismatch between the written and generated text is logged under this
                        // handler's name before the error box appears.
                        CLogFileManager.GetInstance().WriteLog(
                           this.GetType().Name, "BtnGenerateSysInfo_Click", "');");
                        RAMV.UTIL.CMessageBox.Show(strCaption,
                            m_oResourceManger.GetResourceString("IDS_SERVICES_TXT_GENERATE_ERROR"), MessageBoxButtons.OK);
                    }
                }
            }
            catch (ArgumentException argEx)
            {
                // Catches the empty-content case thrown above and argument errors from
                // Path.Combine or the file calls; the error is logged and the user sees the
                // generic error box.
                CLogFileManager.GetInstance().WriteExceptionLog(argEx, this.GetType().Name,
                                "BtnGenerateSysInfo_Click");
                RAMV.UTIL.CMessageBox.Show(strCaption,
                    m_oResourceManger.GetResourceString("IDS_SERVICES_TXT_GENERATE_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception oEx)
            {
                // Any other failure, such as an IO or access error on the chosen folder, is logged
                // and reported in the same way.
                CLogFileManager.GetInstance().WriteExceptionLog(oEx, this.GetType().Name,
                                "BtnGenerateSysInfo_Click");
                RAMV.UTIL.CMessageBox.Show(strCaption,
                    m_oResourceManger.GetResourceString("IDS_SERVICES_TXT_GENERATE_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Handles Event Code Countering Transaction (Key Transactions)
        /// </summary>
        /// <param name="sender">the sender where this event would be launched from.</param>
        /// <param name="e">Contains the arguments e.</param>
        private async void btnRedeemLiscense_Click(object sender, EventArgs e)
        {
            // The inner catch (Exception) handles everything thrown in the inner body. This outer
            // catch therefore only receives exceptions raised while the inner catch blocks show
            // their message boxes, and it logs them without showing anything.
            try
            {
                try
                {
                    // The handler is async void, so control returns to the UI message loop at this
                    // first await; any exception thrown after that is handled only by the catches
                    // here, never by the caller.
                    HttpResponseMessage response = await LicenseApiIntegration.RedeemLiscence("30085", "ProdStaff1");
                    // The body is read whatever the status code, so an error response is
                    // deserialized the same way as a success.
                    string jsonResponseContent = await response.Content.ReadAsStringAsync();
                    // Text that is not valid JSON for LicenseApiResponseDTO raises a
                    // JsonException, which is shown by the first catch; an empty body makes
                    // JsonConvert return null, and the next line then throws
                    // NullReferenceException.
                    var responseContent = JsonConvert.DeserializeObject<LicenseApiResponseDTO>(jsonResponseContent);
                    // If RedeemReceiption is missing from the response, a NullReferenceException
                    // follows, and the general catch shows its message.
                    decimal finalAmount = responseContent.RedeemReceiption.FinalAmount;
                    // Only the first key is taken; an empty RedeemKeys list throws
                    // ArgumentOutOfRangeException, which the general catch shows.
                    string redeemKey = responseContent.RedeemReceiption.RedeemKeys[0];
                    // The amount is shown in the current culture's format; for example, 12.5
                    // appears as "12.5" or "12,5" depending on the user's settings.
                    RAMV.UTIL.CMessageBox.Show(finalAmount.ToString());
                }
                catch (Newtonsoft.Json.JsonException ex)
                {
                    // The exception message goes straight to the user and is not logged in this
                    // case.
                    RAMV.UTIL.CMessageBox.Show(ex.Message);
                }
                catch (Exception ex)
                {
                    RAMV.UTIL.CMessageBox.Show(ex.Message);
                }
            }
            catch (Exception ex)
            {
                CLogFileManager.GetInstance().WriteExceptionLog(ex, "CConfigurationDialog",
                    "btnRedeemLiscense_Click");
            }
        }

        /// <summary>
        /// Handles the path of browse location from file system.
        /// </summary>
        /// <param name="sender">the sender where this event would be launched from.</param>
        /// <param name="e">Contains the arguments e.</param>
        private void BtnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the file dialog when the selection is done, including
                // when an exception leaves the block.
                using (OpenFileDialog dialog = new OpenFileDialog())
                {

               dialog.Title = "IDS_SELECT_CERT_LIC_FILE";


                    if (DialogResult.OK == dialog.ShowDialog())
                {

                    // LicenseFilePath keeps the full path; only the label text below is shortened.
                    LicenseFilePath = dialog.FileName;
                    // The label shows at most 55 characters plus an ellipsis. A 70-character path
                    // shows its first 55 characters and "..." (58 in all), and a path of exactly
                    // 55 characters is shown whole.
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
            catch (Exception oEx)
            {
                // A failure here is only logged; the user gets no message and the label keeps its
                // previous text.
                CLogFileManager.GetInstance().WriteExceptionLog(oEx, this.GetType().Name,
                                "BtnBrowse_Click");
            }
        }

        /// <summary>
        /// The order of steps matters. Pages are removed for denied operations before the group tab
        /// controls are checked for emptiness. Apply is disabled and the dirty flags are cleared
        /// only after every tab has been filled, so values loaded into the controls are not left
        /// marked as unsaved edits.
        /// </summary>
        private void InitializeTabs()
        {
            // The security settings singleton is fetched only when ShowInTaskbar is false. Any
            // failure is swallowed, so oSecuritySettings keeps its earlier value, possibly null,
            // and a null value leads to the reduced file-locations-only layout further down.
            if (!ShowInTaskbar)
            {
                try
                {
                    oSecuritySettings = CSecuritySettings.GetInstance();
                }
                catch (Exception)
                { }
            }

            // The health check link is shown only when m_bVisibility is set and the user's
            // security level is Maintenance; any other level hides it.
            if ((m_bVisibility) && (oSecuritySettings != null && oSecuritySettings.SecurityLevel == (short)SecurityUserLevel.Maintenance))
            {
                lnkHealthCheck.Visible = true;
            }
            else
            {
                lnkHealthCheck.Visible = false;
            }

            //Set Help Namespace
            oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
            // Binds the form itself to its help topic; each permitted tab page gets its own
            // keyword below.
            oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString("IDS_EITEMFIRSTLEVEL_CONFIGWIZARD"));
            chkShowColors.Checked = true;
            // The full per-permission setup runs only when m_bVisibility is set and security
            // settings exist; otherwise the else branch hides Apply and moves OK into its place.
            if ((m_bVisibility) && (oSecuritySettings != null))
            {
                // Each block below follows one pattern. When the operation is allowed, the tab's
                // helper runs and the help keyword is bound to the page. When it is denied, the
                // page is removed from its group tab control, and the Contains check skips pages
                // that are already gone.
                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditModemSettings))
                {
                    // InitializeModemTab itself calls InitializeModemBusyTab, so with the call
                    // that follows, the busy settings are loaded twice, each time into a new
                    // CCommunicationSettings.
                    InitializeModemTab();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpModem, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpModem, m_oResourceManger.GetResourceString("IDS_ETABMODEM_ADMINTOOLS_CONFIG"));

                    // The modem-busy help keyword is bound to tbpCommunication; if the
                    // communication permission is granted, the same keyword is bound to that page
                    // again further down.
                    InitializeModemBusyTab();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpCommunication, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpCommunication, m_oResourceManger.GetResourceString("IDS_ETABCOMM_ADMINTOOLS_CONFIG"));
                }
                else if (tbWorkStationSpecific.Controls.Contains(tbpModem))
                {
                    // When modem editing is denied, only the modem page is removed; the busy-retry
                    // controls are not touched here.
                    tbWorkStationSpecific.TabPages.Remove(tbpModem);
                }
                // The datalock tab needs both the permission and a true result from
                // ShowDataLockTab; failing either removes the page.
                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditDatalockSettings) && ShowDataLockTab())
                {
                    InitializeDatalockTab();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpDatalock, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpDatalock, m_oResourceManger.GetResourceString("IDS_ETABDATALOCK_ADMINTOOLS_CONFIG"));
                }
                else if (tbGlobalToAllAccounts.Controls.Contains(tbpDatalock))
                {
                    tbGlobalToAllAccounts.TabPages.Remove(tbpDatalock);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditEncryptionSettings))
                {
                    // Encryption permission is checked here and again later as one of the
                    // conditions for the instruction-set page.
                    InitializeEncryptionTab();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpEncryption, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpEncryption, m_oResourceManger.GetResourceString("IDS_ETABENCRYPT_ADMINTOOLS_CONFIG"));
                }
                else if (tbGlobalToAllAccounts.Controls.Contains(tbpEncryption))
                {
                    tbGlobalToAllAccounts.TabPages.Remove(tbpEncryption);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditSecuritySettings))
                {
                    // InitializeSecurityTab reassigns oSecuritySettings from GetInstance and sets
                    // its LoggedUser; every permission check after this point uses that instance.
                    InitializeSecurityTab();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpSecurity, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpSecurity, m_oResourceManger.GetResourceString("IDS_ETABSECURITY_ADMINTOOLS_CONFIG"));
                }
                else if (tbWorkStationSpecific.Controls.Contains(tbpSecurity))
                {
                        tbWorkStationSpecific.TabPages.Remove(tbpSecurity);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditActivityLog))
                {
                    // The activity log tab is filled only for users allowed to edit it; otherwise
                    // its page leaves the global group.
                    InitializeActivityLogTab();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpActivityLog, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpActivityLog, m_oResourceManger.GetResourceString("IDS_ETABACTLOG_ADMINTOOLS_CONFIG"));
                }
                else if (tbGlobalToAllAccounts.Controls.Contains(tbpActivityLog))
                {
                    tbGlobalToAllAccounts.TabPages.Remove(tbpActivityLog);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditCommunicationSettings))
                {
                    // InitializeCommunicationsTab creates another CCommunicationSettings, which
                    // replaces the one left by the modem-busy setup.
                    InitializeCommunicationsTab();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpCommunication, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpCommunication, m_oResourceManger.GetResourceString("IDS_ETABCOMM_ADMINTOOLS_CONFIG"));
                }
                else if (tbGlobalToAllAccounts.Controls.Contains(tbpCommunication))
                {
                    tbGlobalToAllAccounts.TabPages.Remove(tbpCommunication);
                }

                // The units-of-measure tab also needs the global bShowUOM flag, so even a
                // permitted user loses the page when that flag is false.
                if ((oSecuritySettings.OperationAllowed(SecuredOperations.EditUOMSettings)) && (GlobalSettings.CUOMSettings.bShowUOM))
                {
                    InitializeUOMTab();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpUOM, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpUOM, m_oResourceManger.GetResourceString("IDS_ETABUOM_ADMINTOOLS_CONFIG"));
                }
                else if (tbConnectivity.Controls.Contains(tbpUOM))
                {
                    tbConnectivity.TabPages.Remove(tbpUOM);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.FirmwarePermission))
                {
                    // The flag is set before InitializeFirmwareTab because that method reads it to
                    // decide whether the bulk panel buttons are shown.
                    bAllowedToShowBulkPanelConfigure = true;
                    InitializeFirmwareTab();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpFirmwareFiles, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpFirmwareFiles, m_oResourceManger.GetResourceString("IDS_ETABUPDATEPANELCONFIG_ADMINTOOLS_CONFIG"));
                }
                else if (tbFirmware.Controls.Contains(tbpFirmwareFiles))
                {
                    tbFirmware.TabPages.Remove(tbpFirmwareFiles);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditCellularSetting))
                {
                    // The cellular, VPN, CBS and web proxy pages all sit in tbConnectivity, so
                    // denying all of them can empty that group.
                    InitializeCelularTab();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpCellular, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpCellular, m_oResourceManger.GetResourceString("IDS_ETABCELLULAR_ADMINTOOLS_CONFIG"));
                }
                else if (tbConnectivity.Controls.Contains(tbpCellular))
                {
                    tbConnectivity.TabPages.Remove(tbpCellular);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditVPNSetting))
                {
                    InitializeVPNTab();

                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpVPN, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpVPN, m_oResourceManger.GetResourceString("IDS_ETABVPN_ADMINTOOLS_CONFIG"));
                }
                else if (tbConnectivity.Controls.Contains(tbpVPN))
                {
                    tbConnectivity.TabPages.Remove(tbpVPN);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditCBSSettings))
                {
                    InitializeCBSTab();

                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpCBS, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpCBS, m_oResourceManger.GetResourceString("IDS_ETABCENTRALBATSETTING_ADMINTOOLS_CONFIG"));
                }
                else if (tbConnectivity.Controls.Contains(tbpCBS))
                {
                    tbConnectivity.TabPages.Remove(tbpCBS);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditTelephonySettings))
                {
                    // The callback settings page belongs to the workstation-specific group and is
                    // governed by the telephony permission.
                    InitializeCallbackSettingsTab();

                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpCallbackSettings, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpCallbackSettings, m_oResourceManger.GetResourceString("IDS_ETABCALLBACKSETTINGS_ADMINTOOLS_CONFIG"));
                }
                else if (tbWorkStationSpecific.Controls.Contains(tbpCallbackSettings))
                {
                    tbWorkStationSpecific.TabPages.Remove(tbpCallbackSettings);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditDealerInfo))
                {
                    InitializeDealerInfoTab();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpDealerInfo, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpDealerInfo, m_oResourceManger.GetResourceString("IDS_ETABDEALERINFO_ADMINTOOLS_CONFIG"));
                }
                else if (tbGlobalToAllAccounts.Controls.Contains(tbpDealerInfo))
                {
                    tbGlobalToAllAccounts.TabPages.Remove(tbpDealerInfo);
                }
                //Operator Proxy
                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditWebproxy))
                {
                    // The web proxy tab loads both the proxy settings and the logged operator's
                    // proxy credentials.
                    InitializeWebProxyTab();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpWebproxy, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpWebproxy, m_oResourceManger.GetResourceString("IDS_OPERATORPROXY_SETTINGS"));
                }
                else if (tbConnectivity.Controls.Contains(tbpWebproxy))
                {
                    tbConnectivity.TabPages.Remove(tbpWebproxy);
                }

                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditPasswordPolicy))
                {
                    // The password policy page is removed from the workstation-specific group when
                    // the permission is missing.
                    InitializePasswordPolicy();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpPasswordPolicy, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpPasswordPolicy,
                        m_oResourceManger.GetResourceString("IDS_PASSWORD_POLICY_TAB_CONFIG_DIALOG"));
                }
                else if (tbWorkStationSpecific.Controls.Contains(tbpPasswordPolicy))
                {
                    tbWorkStationSpecific.TabPages.Remove(tbpPasswordPolicy);
                }
                // The instruction-set and reporting-destination setup runs only on an operator
                // installation and only with the encryption permission.
                if ((rpsinstallationType == (int)RAMVInstallationType.OPERATOR) && (oSecuritySettings.OperationAllowed(SecuredOperations.EditEncryptionSettings)))
                {
                    // Supervision time and the reporting destination controls are prepared before
                    // their data is loaded into them.
                    LoadSupervisionTime();
                    InitializeReportingDestinationControls();
                    InitializeReportingDestinationTabData();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpInstructionSet, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpInstructionSet, m_oResourceManger.GetResourceString("IDS_ETABINSTRUCTIONSET_ADMINTOOLS_CONFIG"));
                }
                else
                {
                    // Any other installation type, or a user without the encryption permission,
                    // loses the instruction-set page.
                    if (tbGlobalToAllAccounts.Controls.Contains(tbpInstructionSet))
                        tbGlobalToAllAccounts.TabPages.Remove(tbpInstructionSet);
                }

                // The network protocol tab and the online services section are set up for every
                // user who reaches this branch, without a permission check.
                InitializeNetworkProtocolTab();

                RPSManager rps_manager = RPSManager.GetInstance();
                InitiliazeOnline_services();

                // Both branches leave isOSKMapped equal to rps_manager.OSKMapped.
                if (rps_manager.OSKMapped)
                {
                    isOSKMapped = rps_manager.OSKMapped;
                }
                else
                {
                    isOSKMapped = false;
                }

                // The dealer and customer identifiers are cached in fields from the RPSManager
                // singleton.
                sapDealerId = rps_manager.DealerID;

                sapCustomerID = rps_manager.CustomerID;

                // The online service group box is visible only when CIAMEnabled is true.
                if (rps_manager.CIAMEnabled == true)
                {
                    gponlineservice.Visible = true;
                }
                else
                {
                    gponlineservice.Visible = false;
                }

                // Screen settings are loaded last, after all permitted tabs have been filled.
                LoadScreenSettings();

            }
            else
            {
                // With the reduced setup there is no Apply button; OK takes over the left position
                // Apply had.
                btnApply.Visible = false;
                btnOk.Left = btnApply.Left;
            }
            // The file-locations tab is decided for any user whose security settings loaded,
            // whether or not m_bVisibility is set.
            if (oSecuritySettings != null)
            {
                if (oSecuritySettings.OperationAllowed(SecuredOperations.EditFileLocationsSettings))
                {
                    InitializeFileLocatonsTab();
                    //Set Help Namespace
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(tbpFileLocations, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(tbpFileLocations, m_oResourceManger.GetResourceString("IDS_ETABFILELOCATIONS_ADMINTOOLS_CONFIG"));
                }
                else if (tbWorkStationSpecific.Controls.Contains(tbpFileLocations))
                {
                    tbWorkStationSpecific.TabPages.Remove(tbpFileLocations);
                }
                // Each group tab control that had all its pages removed is dropped from
                // tbMasterConfig, so no empty group tab is shown.
                if (tbWorkStationSpecific.TabCount == 0)
                {

                    tbMasterConfig.TabPages.Remove(tbpWorkStationSpecific);
                }
                if (tbGlobalToAllAccounts.TabCount == 0)
                {
                    tbMasterConfig.TabPages.Remove(tbpGlobalToAllAccounts);
                }
                if (tbConnectivity.TabCount == 0)
                {
                    tbMasterConfig.TabPages.Remove(tbpConnectivity);
                }
                if (tbFirmware.TabCount == 0)
                {
                    tbMasterConfig.TabPages.Remove(tbpFirmware);
                }
            }
            else
            {
                // Without security settings, every master tab is cleared, and the
                // workstation-specific group is rebuilt with only the file-locations page.
                foreach (TabPage page in tbMasterConfig.TabPages)
                {
                    tbMasterConfig.TabPages.Remove(page);
                }
                this.tbMasterConfig.Controls.Add(this.tbpWorkStationSpecific);
                foreach (TabPage pages in tbWorkStationSpecific.TabPages)
                {
                    tbWorkStationSpecific.TabPages.Remove(pages);
                }
                this.tbWorkStationSpecific.Controls.Add(this.tbpFileLocations);
                InitializeFileLocatonsTab();
                //Set Help Namespace
                oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                oHelp.SetHelpNavigator(tbpFileLocations, HelpNavigator.Topic);
                // This keyword is bound to the form itself, which replaces the keyword set for the
                // form at the start of the method.
                oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString("IDS_ETABFILELOCATIONS_ADMINTOOLS_CONFIG"));
            }

            
            // The colour setting must parse as a short, otherwise FormatException leaves this
            // method. Only the value 1 checks Show Colors, and this overrides the true set earlier.
            if (short.Parse(GlobalSettings.CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.RAMVColors)) == 1)
            {
                chkShowColors.Checked = true;
            }
            else
            {
                chkShowColors.Checked = false;
            }

            // The key is opened read-only, since the shown code only reads it. A missing key gives
            // null and is handled below.
            RegistryKey localMachine = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ixdalin Security Systems\\RPS", false);

            // default is 'disabled' (so not visible' by default)
            String isConfigricVisible = DISABLE_CONFIRM;

            // When the key is missing a message is shown, and the configuration checkbox keeps the
            // disabled default.
            if (localMachine == null)
            {
                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_REGISTRY_NOT_FOUND"));
            }
            else
            {
                // The stored ConFabVisible value is compared as a string with ENABLE_CONFIRM
                // below; any other text leaves the checkbox unchecked.
                isConfigricVisible = localMachine.GetValue("ConFabVisible").ToString();
            }

            // Control visibility/checked status based on registry
            if (isConfigricVisible == ENABLE_CONFIRM)
            {
                this.chkConf.Checked = true;
            }
            else
            {
                this.chkConf.Checked = false;
            }
            // Expert Mode from registry
            if (localMachine != null && localMachine.GetValue("Enable_ExpertMode").ToString() == ENABLE_CONFIRM)
            {
                // Expert mode is checked only when the key exists and Enable_ExpertMode equals
                // ENABLE_CONFIRM.
                chkExpertMode.Checked = true;
            } else
            {
                chkExpertMode.Checked = false;
            }
            // Apply starts disabled, because the values loaded above are what is already saved.
            btnApply.Enabled = false;

            // These dirty flags are cleared after every tab has been filled, so any flag set while
            // the controls were loaded is reset; m_bDirtyOnlineServices is cleared separately in
            // the online services setup.
            m_bDirtyCallBackSettings = false;
            m_bDirtyDealerInfo = false;
            m_bDirtyCellular = false;
            m_bDirtyCBS = false;
            m_bDirtyWebProxy = false;
            m_bDirtyOperatorProxy = false;

            // Visible non-maintenance users lose the licensing page; maintenance users and the
            // reduced layout keep it if it is present.
            if (m_bVisibility && oSecuritySettings != null && oSecuritySettings.SecurityLevel != (short)SecurityUserLevel.Maintenance)
            {
                if (tbWorkStationSpecific.Controls.Contains(tbpThalesLiscensing))
                    tbWorkStationSpecific.TabPages.Remove(tbpThalesLiscensing);
            }

        }
        /// <summary>
        /// Intializes the database table for Modem tab
        /// </summary>
        private void InitializeModemTab()
        {
            

            // A new table is created on each call, so earlier rows are dropped; the view is built
            // before FillModemData puts data into it.
            this.oModemDataTable = new DataTable("Modem");

            // The singleton receives the current logged user before its data is read.
            this.oModemSettings = CModemSettings.GetInstance();
            this.oModemSettings.LoggedUser = this.LoggedUser;
            CreateModemTableView();
            FillModemData();
            // This loads the busy-retry controls, so they are filled whenever the modem tab is.
            InitializeModemBusyTab();
        }

        /// <summary>
        /// Intializes the database table for Security  tab
        /// </summary>
        private void InitializeSecurityTab()
        {
            
            // The security table is rebuilt, and the shared security singleton gets the logged
            // user before the view and data are set up.
            this.oSecurityDataTable = new DataTable("Security");
            this.oSecuritySettings = CSecuritySettings.GetInstance();
            this.oSecuritySettings.LoggedUser = this.LoggedUser;
            CreateSecurityTableView();
            FillSecurityData();
        }

        /// <summary>
        /// Intializes the database table for Firmware Tab tab
        /// </summary>
        private void InitializeFirmwareTab()
        {
            // The firmware table is created, given its view and filled before the bulk panel
            // buttons are decided.
            this.oFirmwareDataTable = new DataTable("Firmware");
            CreateFirmwareTableView();
            FillFirmwareData();
            // The path is joined by plain string concatenation with no separator added, so the
            // folder value and the constant must form a valid path together.
            String oFWFileNames = GlobalSettings.CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.LocalWorkArea) + RRPSDLL.Constants.FILENAMETXT;

            // The bulk configure and status buttons appear only when the firmware permission flag
            // is set and the firmware name file exists; otherwise both are hidden.
            if (bAllowedToShowBulkPanelConfigure && System.IO.File.Exists(oFWFileNames))
            {                
                btnConfigurePanelsForFWSend.Visible = true;
                btnPanelFWSendStatus.Visible = true;
                // The status button is refreshed only when the buttons are shown.
                UpdateFWupdateStatusButton();
            }
            else {
                btnConfigurePanelsForFWSend.Visible = false;
                btnPanelFWSendStatus.Visible = false;
            }
        }

        /// <summary>
        /// Intializes the database table for DealerInfo  tab
        /// </summary>
        private void InitializeDealerInfoTab()
        {
            try
            {
                // A failure while filling dealer data is shown as an error box instead of being
                // thrown, so InitializeTabs goes on with the next tab.
                this.FillDealerInfoData();
            }
            catch (Exception oEx)
            {
                RAMV.UTIL.CMessageBox.Show(oEx.Message, m_oResourceManger.GetResourceString("IDS_ERROR_CAPTION"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// To Initialize the Web proxy tab in Config dialog.
        /// </summary>
        private void InitializeWebProxyTab()
        {
            try
            {
                // Both proxy singletons are obtained before any control is filled; the credentials
                // are looked up by the logged operator's GUID.
                oProxySetting = CProxySetting.GetInstance();
                oOperatorProxyCredentialsSetting = COperatorProxyCredentialsSetting.GetInstance(this.LoggedOperatorGUID);

                this.FillProxyData();
                this.FillOperatorProxyCredentialsData();
            }
            catch (Exception oEx)
            {
                RAMV.UTIL.CMessageBox.Show(oEx.Message, m_oResourceManger.GetResourceString("IDS_ERROR_CAPTION"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Initialize Central Battery Settings Tab
        /// </summary>
        private void InitializeCBSTab()
        {
            try
            {
                // The operator credentials are looked up by the logged operator's GUID before the
                // tab is filled; any failure is shown and not thrown.
                oOperatorWSCredentialsSetting = COperatorWSCredentialsSetting.GetInstance(this.LoggedOperatorGUID);

                this.FillCBSTabData();
            }
            catch (Exception oEx)
            {
                RAMV.UTIL.CMessageBox.Show(oEx.Message, m_oResourceManger.GetResourceString("IDS_ERROR_CAPTION"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Sets the online service captions, then fills the key box and the login checkbox from the
        /// database and the registry; any exception in that part is ignored.
        /// </summary>
        private void InitiliazeOnline_services()
        {
            // Set captions
            this.lblOnlineServiceHeading.Text = m_oResourceManger.GetResourceString("IDS_ONLINE_SERVICE");
            this.lblckboxinfo.Text = m_oResourceManger.GetResourceString("IDS_ONLINE_SERVICE_CHK_BOX_ADVANCED");

            try
            {
                // Only the first row of the RPSManager table is read. An empty table throws here,
                // the empty catch swallows it, and the key box and m_bDirtyOnlineServices are left
                // unchanged.
                DataTable oTable =
                              CDatabaseManager.GetInstance().GetDataTable(
                                  TableType.RPSManager);
                if (oTable.Rows[0]["OnlineServiceKey"] != DBNull.Value)
                {
                    // A stored key is shown and also cached in onlineservice_key.
                    this.txt_customer_id.Text = oTable.Rows[0]["OnlineServiceKey"].ToString();
                    onlineservice_key = txt_customer_id.Text.ToString();
                }
                else
                {
                    // With no stored key, a fixed default is shown in gray, and onlineservice_key
                    // is not assigned.
                    txt_customer_id.Text = "COBCIAMONSRVRPS"; //Default RPS Platform Key registered in GUI DB
                    this.txt_customer_id.ForeColor = Color.Gray;

                }

                // The checkbox is checked exactly when the helper returns true, which happens only
                // when the registry value equals ENABLE_CONFIRM.
                if (ISCIAMLoginDisabledAtWorkstation())
                {
                    ckenableCiamLogin.Checked = true;
                }
                else
                {
                    ckenableCiamLogin.Checked = false;
                }

                // The flag is cleared only after both controls are filled; an exception above
                // skips this line.
                m_bDirtyOnlineServices = false;
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Check whether Cim login disabled or not at Workstation  (Advanced > Cim login enable  checkbox)
        /// </summary>
        /// <returns></returns>
        private bool ISCIAMLoginDisabledAtWorkstation()
        {
            // When the registry key is missing, the result stays false.
            bool ciamloginenabled = false;
            RegistryKey localMachine = Registry.LocalMachine.OpenSubKey(LOCAL_MACHING_REGISTRY_PATH_FOR_CIAM_CONFIGURATION, false);
            if (localMachine != null)
            {
                string ciamvalue = localMachine.GetValue("Enable_CIAMLogin").ToString();

                // Returns true only when Enable_CIAMLogin equals ENABLE_CONFIRM; DISABLE_CONFIRM
                // and any other value both give false.
                if (localMachine.GetValue("Enable_CIAMLogin").ToString() == ENABLE_CONFIRM)//Enabled
                {
                    ciamloginenabled = true;
                }
                else if (localMachine.GetValue("Enable_CIAMLogin").ToString() == DISABLE_CONFIRM) //Disabled
                {
                    ciamloginenabled = false;
                }
                else
                {
                    ciamloginenabled = false;
                }

            }


            return ciamloginenabled;
        }


        /// <summary>
        /// Handles the file paths for the components that needs to be used.
        /// </summary>
        private void InitializeFileLocatonsTab()
        {
            // Each call replaces both hashtables and resets the restart flag, the database retry
            // count and the upgrade flag, so no earlier tab state remains.
            m_oStringDisplayCodeList = new Hashtable();
            m_oDirtyList = new Hashtable();
            m_bRestart = false;
            DBRetryCount = 0;
            IsUpgradeDatabase = false;
            // The dirty list starts with the Database and VitalStats folders set to false, and
            // only FILELOCS_DATABASE is mapped to a folder type before the data is filled.
            m_oDirtyList.Add(GlobalSettings.FolderType.Database, false);
            m_oDirtyList.Add(GlobalSettings.FolderType.VitalStats,
                          false);
            m_oStringDisplayCodeList.Add(FILELOCS_DATABASE,
                                         GlobalSettings.FolderType.Database);
            FillFileLocaitonData();
        }

        /// <summary>
        /// Intializes the database table for Datalock  tab
        ///</summary>
        private void InitializeDatalockTab()
        {
            

            // The datalock table is rebuilt, and the settings singleton gets the logged user
            // before the view and data are set up.
            oDatalockDataTable = new DataTable("Datalock");
            oDatalockSettings = CDatalockSettings.GetInstance();
            oDatalockSettings.LoggedUser = this.LoggedUser;
            CreateDatalockTableView();
            FillDatalockData();
        }

        /// <summary>
        /// Intializes the database table for Encryption  tab
        /// </summary>
        private void InitializeEncryptionTab()
        {
           
            // The encryption table, the settings singleton with its logged user, and the table
            // view are set up here.
            oEncryptionDataTable = new DataTable("Encryption");
            this.oEncryptionSettings = CEncryptionSettings.GetInstance();
            oEncryptionSettings.LoggedUser = this.LoggedUser;
            CreateEncryptionTableView();
        }

        /// <summary>
        /// Intializes the database table for Activity Log   tab
        /// </summary>
        private void InitializeActivityLogTab()
        {
            
            // The activity type singleton gets the logged user, and the key mapping list is
            // emptied before FillActivityTypeData runs.
            this.oActivityTypeSettings = CActivityTypeSettings.GetInstance();
            this.oActivityTypeSettings.LoggedUser = this.LoggedUser;
            m_oKeyMapping = new ArrayList();
            FillActivityTypeData();

        }

        /// <summary>
        /// Intializes the database table for Communication Tab tab
        /// </summary>
        private void InitializeCommunicationsTab()
        {
       
            // A new settings object is created on each call, and the timeout fields take its
            // values.
            oCommunicationSettings = new CCommunicationSettings();
            oCommunicationSettings.LoggedUser = this.LoggedUser;
            txtDisconnectTimeout.Value = oCommunicationSettings.InactivityDisconnectTimeout;
            txtEventWarningTimeout.Value = oCommunicationSettings.EventWarningTimeout;
            // An inactivity timeout of 0 means disabled: the box shows the default and the disable
            // checkbox is checked. For example, 0 shows InactivityTimeoutDefault with the box
            // checked, while 15 shows 15 with it unchecked.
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
            // Any nonzero AutoIncrementalSave value checks auto save; only 0 leaves it unchecked.
            if (oCommunicationSettings.AutoIncrementalSave == 0)
            {
                chkAutoSave.Checked = false;
            }
            else
            {
                chkAutoSave.Checked = true;
            }
            
        }

        /// <summary>
        /// Intializes the database table for Modem busy tab
        /// </summary>       
        private void InitializeModemBusyTab()
        {
       
            this.oCommunicationSettings = new CCommunicationSettings();
            this.oCommunicationSettings.LoggedUser = this.LoggedUser;
            // A retry count of 0 checks the disable box and disables the input; the nonzero branch
            // does not re-enable the input.
            if (this.oCommunicationSettings.NumOfRetryForBusy == 0)
            {
                this.chkModembusyDisable.Checked = true;
                this.txtNumberofRetriesForBusy.Enabled = false;
            }
            else
            {
                this.chkModembusyDisable.Checked = false;
            }
            // The displayed value comes from NumOfRetryForBusyUI and is set in both cases, so the
            // box holds a value even while it is disabled.
            this.txtNumberofRetriesForBusy.Value = this.oCommunicationSettings.NumOfRetryForBusyUI;
              
        }

    }
}
