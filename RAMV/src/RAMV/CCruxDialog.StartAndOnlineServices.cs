/*
 * Drives the main window's startup and its online-service features around the shared RPSManager
 * record and the static CIAMLogin session. Start loads the RPSManager row. With internet
 * available, it resolves company details through a credential service, pairs the online service
 * key with the RPS identifier, pulls application settings and may sign in through CIAM, all before
 * it shows the operator login dialog and restores that operator's screen state. The status-bar
 * link later repeats the CIAM sign-in or signs out; in both places a CIAM global id is matched
 * against soft-mapping rows to decide whether stored RPS credentials can drive an automatic login
 * through the static AutomateRPSLogin, AutomateUserName and AutomatePWD fields. Messages gathered
 * during startup and status refreshes go into two static lists, which the error link shows merged.
 * Other handlers open the account assistant and service portal, reload per-operator proxy and
 * web-service credentials, and save the cloud-refresh choice.
 */
using Ixdalin.AccountAssistant.Model;
using Ixdalin.AccountAssistant.MvvmAcctAssistant.Model;
using Ixdalin.AccountAssistant.MvvmAcctAssistant.Roots;
using Ixdalin.RpsSystemData.Interfaces;
using Ixdalin.RpsSystemData.Interfaces.Interfaces;
using IdentityModel.OidcClient;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.RAMVTypeLib;
using RAMV.UTIL;
using RPSCloud;
using RPSCellular;
using RalsaRa;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;

namespace RAMV
{
    /// <summary>
    /// Summary description for CCruxDialog.
    /// To manage the Main Dialog of Process
    /// THis form handles the Lists,Databases,Objects for the AI, Panel Settings
    /// </summary>
    public partial class CCruxDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Backing field for ExitApplication; Start sets it to true when the login dialog returns
        /// Abort, just before ending the message loop.
        /// </summary>
        private static bool m_bExit = false;

        /// <summary>
        /// Set when the start asks to end the program (the system configuration cancelled, the sign-in refused).
        /// </summary>
        public static bool ExitApplication
        {
            get { return m_bExit; }
        }
        /// <summary>
        /// Static, so its value is read by Start before any online work: when it is already true,
        /// Start skips the whole online-service block. It turns true when a soft-mapping row exists
        /// for the signed-in CIAM global id, or when the login link finds that the CIAM account
        /// belongs to a different RPS operator; Start clears it before pairing the key.
        /// </summary>
        public static bool AutomateRPSLogin = false;

        /// <summary>
        /// User-facing messages gathered during Start and UpdateStatusBarOnlineService. Entries are
        /// only appended here, so a message added on several status-bar refreshes appears several
        /// times in the list; the error link collapses such repeats before display.
        /// </summary>
        public static List<string> lstRPSManagerErrors = new List<string>();

        /// <summary>
        /// The code here only reads this list: when it is non-empty the error link becomes visible,
        /// and its messages are merged into the error display.
        /// </summary>
        public static List<string> lstCIAMErrors = new List<string>();

        /// <summary>
        /// Copied from the RPSManager instance after application settings are fetched in Start; the
        /// My Profile menu item reads the flag from RPSManager directly rather than from this
        /// field.
        /// </summary>
        public static bool CIAMSwitchtoUserHub = false;

        
        /// <summary>
        /// Opens the edit assistant for the account behind SelectedKey and returns what the
        /// assistant asks the caller to do on exit. It passes in the current CIAM session, the
        /// RPSManager flags and the single-sign-on service settings from app configuration. When
        /// the assistant asks for portals, it opens the service portal after internet and
        /// certificate checks, and afterwards it saves a changed intro-page preference. Any failure
        /// before that save, such as an unparsable RPS identifier or URI, is reported as a database
        /// change error and yields NoAction.
        /// </summary>
        public Ixdalin.AccountAssistant.Model.ExitActions OpenAccountAssistant(object SelectedKey)
        {
            try
            {
                // Select returns the stored record for the key; the cast means the current list
                // must hold account records when this runs.
                DataStorage.CAccountData selectedAccountData = (DataStorage.CAccountData)oCurrentList.Select(SelectedKey);
              
                // Both data providers are created with the logged-in operator's GUID, so
                // m_oLoggedOperator must be set before this method is called.
                RpsRepository rpsRepositoryProvider = new RpsRepository(m_oLoggedOperator.GUID);
                IRpsSystemDataRepository rpsSystemDataProvider = new RPSSystemConfiguration(m_oLoggedOperator.GUID);
                AccountAssistantResult result = null;

                Cursor.Current = Cursors.WaitCursor;
                // Snapshot of the preference before the assistant runs. It is compared with the
                // result later to decide whether the operator record is written back, and it is
                // restored into memory if that write fails.
                bool hideintropages = m_oLoggedOperator.HideIntroPagesInAssistant;


                //Added for SSO and PS migration.
                RpsConfigurationServices.OAuthInfo oauthInfo = new RpsConfigurationServices.OAuthInfo();
                // The assistant gets the OIDC client and login result held in CIAMLogin's static
                // fields, that is, whatever the last CIAM sign-in in this process produced.
                oauthInfo.OidcClient = CIAMLogin._oidcClient;
                oauthInfo.LoginResult = CIAMLogin._objLoginResult;


                // These flags are read from the RPSManager singleton at call time, so they reflect
                // what Start loaded and any later changes to that instance.
                bool xciamEnabled = RPSManager.GetInstance().CIAMEnabled;
              
                bool xCBSenabled = RPSManager.GetInstance().AllowCBSAuthCloudPanelConnections;

     
                bool xServicePortalOnboarded = RPSManager.GetInstance().ServicePortalOnboarded;

                var accountAssistantOptions = new AccountAssistantOptions
                {
                    HideIntroPages = hideintropages,

                    OAuthInfo = oauthInfo,
                };

                // Arguments are positional, so their order must match the RpsManagerSettings
                // constructor. The list passed in is always empty here. new Guid throws
                // FormatException when RPSIdentifier is not a GUID string; that lands in the outer
                // catch and returns NoAction.
                var  RpsManagerDetails = new RpsManagerSettings(xciamEnabled,
                      RPSManager.GetInstance().ServicePortalOnboarded,
                       RPSManager.GetInstance().UseDeviceConnectionService,
                       xCBSenabled,
                       new List<string>(),
                       new Guid(RPSManager.GetInstance().RPSIdentifier),
                       RPSManager.GetInstance().CustomerID,
                       RPSManager.GetInstance().DisableCiamlogin
                      );


                accountAssistantOptions.RpsManagerSettings = RpsManagerDetails;

                //Added for SSO and PS migration.

                accountAssistantOptions.OAuthApiKeyServiceSettings.Add(RpsConfigurationServices.GetAppConfig.SSOMyProfilePageURL(),
                    new OAuthApiKeyServiceSetting
                     {
                           AadName = AzureDevOpsConfig.Constants.EmptyString,
                         BaseUri = new Uri(RpsConfigurationServices.GetAppConfig.MyProfilePageURL()),
                         ClientId = RpsConfigurationServices.GetAppConfig.CIAMClientID(),
                         ClientSecret = RpsConfigurationServices.GetAppConfig.CIAMClientSecretvalue(),
                         ServiceIdentifier = RpsConfigurationServices.GetAppConfig.CIAMClientServiceIdentifierValue()
                     });

                // Two single-sign-on service entries are registered: the one above is keyed by the
                // my-profile page URL and this one by the account theme page URL. Both use the
                // same base URI, client id and secret; they differ only in their key and service
                // identifier.
                accountAssistantOptions.OAuthApiKeyServiceSettings.Add(RpsConfigurationServices.GetAppConfig.SSOAccountThemePageURL(),
                   new OAuthApiKeyServiceSetting
                   {
                         AadName = AzureDevOpsConfig.Constants.EmptyString,
                       BaseUri = new Uri(RpsConfigurationServices.GetAppConfig.MyProfilePageURL()),
                       ClientId = RpsConfigurationServices.GetAppConfig.CIAMClientID(),
                       ClientSecret = RpsConfigurationServices.GetAppConfig.CIAMClientSecretvalue(),
                       ServiceIdentifier = RpsConfigurationServices.GetAppConfig.CIAMClientServiceIdentifierAccValue()
                   });


                // new Uri throws UriFormatException if the configured value is not an absolute
                // URI; like every failure in this block, that ends in the outer catch.
                accountAssistantOptions.AzureActiveDirectoryUri = new Uri(
                      RpsConfigurationServices.GetAppConfig.AzureActiveDirectoryUri());
                accountAssistantOptions.Tenant = RpsConfigurationServices.GetAppConfig.Tenant(); ;

                // The assistant is started for the selected account's GUID. Its result is used
                // below for launching portals, for the intro-page preference and for the returned
                // exit action.
                result = new EditExistingConfigurationAssistant(rpsRepositoryProvider,
                    rpsSystemDataProvider,
                    selectedAccountData.GUID,
                    accountAssistantOptions).StartAssistant();

                // Portals are launched with the configuration id from the result rather than the
                // account's own GUID, plus the cellular device id and cloud id that the assistant
                // returns.
                if (result.LaunchPortals)
                {
                    string panelName = selectedAccountData.Name;
                    string panelidentifier = result.ConfigurationId.ToString();
                    // AccountID is split on commas, and the first part becomes the account number
                    // only when there are two or more parts. For example, "1001,2002" gives
                    // "1001", while "1001" with no comma gives the empty resource string.
                    String[] accountnumbers = selectedAccountData.AccountID.ToString().Split(',');                   
                    String RomRevision = selectedAccountData.RomRevision;
                    string cellulardeviceid = result.CellularPortalMetadata.DeviceId;
                    string cloudpanelId = result.CloudPortalMetadata.CloudId;
                    string panelType = selectedAccountData.Type;

                    // Checks run in order: internet first, then both certificates, and the portal
                    // opens only when all pass. Exceptions from the portal launch are dropped, and
                    // the finally block restores the form's cursor either way.
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;
                        if (!NetworkTest.CheckInternetavailability())
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(IDS_S_ST_W_PANELCOONECTION_TEXT, IDS_S_ST_W_PANELCOONECTION_ERROR_TEXT),
                                EW_PRODUCT_NAME);
                        }
                        else if (!CIAMLogin.IsValidCIAMCertificate() || !ServicePortalUI.IsValidServicePortalCertificate())
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(IDS_S_ST_E_EXPIREDCERTIFICATE, IDS_S_ST_E_EXPIREDCERTIFICATE_MSG),
                                EW_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // The handler is filled with the panel's name, configuration id,
                            // firmware revision, account number and type, and is then passed to
                            // its own StartSPForCloudAndCellularAA together with the device and
                            // cloud ids.
                            ServicePortalHandler servicePortalObject = new ServicePortalHandler();
                            servicePortalObject.PanelName = panelName;
                            servicePortalObject.AccountGUID = panelidentifier;
                            servicePortalObject.FirmwareVersion = RomRevision;
                            if (accountnumbers.Length > 1)
                            {
                                servicePortalObject.AccountNumber = accountnumbers[0];
                            }
                            else
                            {
                                servicePortalObject.AccountNumber = ResourceHandler.AppResource.EmptyString;
                            }


                            servicePortalObject.Paneltype = panelType;
                            servicePortalObject.StartSPForCloudAndCellularAA(servicePortalObject, cellulardeviceid, cloudpanelId);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }

                // The wait cursor set at the top covered both the assistant and the portal launch,
                // so it is reset only now.
                Cursor.Current = Cursors.Default;
                try
                {


                    // The record is written only when the user changed the preference. The
                    // in-memory operator is updated first. The stored operator record is then read
                    // fresh, only its HideIntroPagesInAssistant is changed, and it is saved, so
                    // its other stored fields go back as they were read.
                    if (hideintropages != result.HideIntroPages)
                    {
                        m_oLoggedOperator.HideIntroPagesInAssistant = result.HideIntroPages;
                        COperatorData OperatorDataBeforeUpdation = COperatorData.Create();
                        OperatorDataBeforeUpdation = (COperatorData)CDatabaseManager.GetInstance().GetRecord(DataType.Operator, m_oLoggedOperator.GUID);
                        OperatorDataBeforeUpdation.HideIntroPagesInAssistant = result.HideIntroPages;
                        CDatabaseManager.GetInstance().SetRecord(DataType.Operator, OperatorDataBeforeUpdation);
                    }
                    return result.ActionOnExit;
                }
                catch (Exception dbex)
                {
                    // A failed write puts the in-memory preference back to the snapshot so memory
                    // matches the database. The failure is reported, and the method returns
                    // NoAction even though the assistant itself finished.
                    m_oLoggedOperator.HideIntroPagesInAssistant = hideintropages;
                    Cursor.Current = Cursors.Default;
                    DBChangeFailedException objException = new DBChangeFailedException(
                       m_oResourceManger.GetResourceString(IDS_S_ST_E_DBCHANGE_TEXT, IDS_S_ST_E_DBCHANGE_DATA_TEXT), dbex);
                    CErrorLog.GetInstance().ShowMessage(objException);
                    return Ixdalin.AccountAssistant.Model.ExitActions.NoAction;
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                DBChangeFailedException objException = new DBChangeFailedException(
                    m_oResourceManger.GetResourceString(IDS_S_ST_E_DBCHANGE_TEXT, IDS_S_ST_E_DBCHANGE_DATA_TEXT), ex);
                CErrorLog.GetInstance().ShowMessage(objException);
                return Ixdalin.AccountAssistant.Model.ExitActions.NoAction;
            }

        }

        /// <summary>
        /// To Update the List in System Tab with the values
        /// </summary>
        public void RefreshSystemtab()
        {
            //for updating the changes in system configuration
            bool hasProxyWSRecord = (DataRow)CDatabaseManager.GetInstance().GetRecord(DataType.OperatorExists, m_oLoggedOperator.GUID.ToString()) != null;

            // Nothing is reloaded unless the OperatorExists lookup returns a row for the logged-in
            // operator; otherwise the three caches keep their previous contents.
            if (hasProxyWSRecord)
            {
                // Each of the three caches below is cleared and then refilled from its table, so
                // repeated refreshes do not pile up duplicates; a null table leaves that cache
                // empty.
                oOperatorWSCredentialsSetting = COperatorWSCredentialsSetting.GetInstance(m_oLoggedOperator.GUID);
                oOperatorWSCredentialsSetting.m_oOperatorWSCredentialsSetting.Clear();
                DataTable oDataTableOperatorWSCredentials;
                m_oResourceManger = CResourceManger.GetInstance();
                oDataTableOperatorWSCredentials = CDatabaseManager.GetInstance().GetDataTable(TableType.WSCredential, ConditionType.Key, m_oLoggedOperator.GUID);
                if (oDataTableOperatorWSCredentials != null)
                {
                    foreach (DataRow dr in oDataTableOperatorWSCredentials.Rows)
                    {
                        // Web-service credential rows are scoped to the logged-in operator: the
                        // query filters on its GUID, and each item gets OperatorGUID before
                        // LoadData reads the row.
                        COperatorWSCredentialsData oData = COperatorWSCredentialsData.Create();
                        oData.OperatorGUID = m_oLoggedOperator.GUID;
                        oData.LoadData(dr);
                        oOperatorWSCredentialsSetting.m_oOperatorWSCredentialsSetting.Add(oData);

                    }
                }
                oProxySetting = CProxySetting.GetInstance();
                oOperatorProxyCredentialsSetting = COperatorProxyCredentialsSetting.GetInstance(m_oLoggedOperator.GUID);
                oProxySetting.m_oProxySetting.Clear();
                DataTable oDataTableProxyDetails;
                m_oResourceManger = CResourceManger.GetInstance();
                // The proxy table is read without an operator condition, so this cache holds every
                // stored proxy.
                oDataTableProxyDetails = CDatabaseManager.GetInstance().GetDataTable(TableType.Proxy);
                if (oDataTableProxyDetails != null)
                {
                    foreach (DataRow dr in oDataTableProxyDetails.Rows)
                    {
                        CProxyData oData = CProxyData.Create();
                        oData.LoadData(dr);
                        oProxySetting.m_oProxySetting.Add(oData);

                    }
                }
                oOperatorProxyCredentialsSetting.m_oOperatorProxyCredentialsSetting.Clear();
                DataTable oDataTableOperatorProxyCredentials;
                m_oResourceManger = CResourceManger.GetInstance();
                // Proxy credentials, like web-service credentials, are filtered by the logged-in
                // operator's GUID; here LoadData alone fills each item.
                oDataTableOperatorProxyCredentials = CDatabaseManager.GetInstance().GetDataTable(TableType.ProxyCredential, ConditionType.Key, m_oLoggedOperator.GUID);
                if (oDataTableOperatorProxyCredentials != null)
                {
                    foreach (DataRow dr in oDataTableOperatorProxyCredentials.Rows)
                    {
                        COperatorProxyCredentialsData oData = COperatorProxyCredentialsData.Create();
                        oData.LoadData(dr);
                        oOperatorProxyCredentialsSetting.m_oOperatorProxyCredentialsSetting.Add(oData);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the autoRenew value of the first service state reported for cloud panel ClouID,
        /// converted to bool. It returns false when the CBS connection test does not end in
        /// CBS_STATUS_OK, when the panel details are null, or when there are no service states.
        /// States after the first are ignored.
        /// </summary>
        public bool CheckIfSubscriptionActivated(string ClouID)
        {
            var returnresult = false;

            var cloudservice = new CloudRestfulService();
            cloudservice.ProtocolVersion = RpsConfigurationServices.GetAppConfig.ApplicationRPSVersion();
            cloudservice.ClientID = RpsConfigurationServices.GetAppConfig.ClientID();

            cloudservice.GetOnlyCBSDetails(GetCBSInformation());
            string errorstr = string.Empty;
            // status is not a local; it is preset to an error value so that the method returns
            // false unless TestCloudConnection sets it to CBS_STATUS_OK.
            status = CloudRestfulService.CloudConnectionStatus.CBS_ERROR_INVALID_PRODUCTKEY;



            cloudservice.TestCloudConnection(ref errorstr, ref status);

            if (status == CloudRestfulService.CloudConnectionStatus.CBS_STATUS_OK)
            {
                //Check if the panel already exists in the CBS
                var cloudpaneldetails = cloudservice.GetCloudPanelDetails(ClouID);
                if (cloudpaneldetails != null && cloudpaneldetails.serviceStates != null
                    && cloudpaneldetails.serviceStates.Length > 0)
                {
                    returnresult = System.Convert.ToBoolean(cloudpaneldetails.serviceStates[0].autoRenew);

                }
            } return returnresult;
        }



        /// <summary>
        /// Stores the operator's cloud-refresh choice, then makes tmrCloudStatus follow the
        /// checkbox. The in-memory operator is updated before the database write. A write failure
        /// only shows the inner exception's message when there is one, or else the exception's own
        /// message, so the timer still follows the checkbox and memory keeps the new value. Setting
        /// Checked in code, as Start does after login, also runs this handler when the value
        /// changes.
        /// </summary>
        private void chkEnableCloud_CheckedChanged(object sender, System.EventArgs e)
        {
            bool enable = false;
            if (chkEnableCloud.Checked)
                enable = true;

            m_oLoggedOperator.EnableCloudRefresh = enable;


            try
            {
                CDatabaseManager.GetInstance().SetRecordEnableCloudRefresh(DataType.Operator, m_oLoggedOperator);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show((ex.InnerException ?? ex).Message);
            }


            if (chkEnableCloud.Checked)
                tmrCloudStatus.Enabled = true;
            else
                tmrCloudStatus.Enabled = false;
        }

        /// <summary>
        /// The link's text selects the action. It is compared in upper case, so LOGIN and LOGOUT
        /// match in any letter case, and any other text does nothing. During either action the
        /// link, the error link and the login/logout menu item are disabled and then re-enabled in
        /// finally, so a second click cannot start another sign-in while the awaits are pending. An
        /// early return still passes through finally.
        /// </summary>
        private async void link_label_manage_onine_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (link_label_manage_onine.Text.ToUpper() == "LOGIN")
            {
                link_label_manage_onine.Enabled = false;
                link_display_errors.Enabled = false;
                oMILoginLogout.Enabled = false;
                try
                {
                    if (NetworkTest.CheckInternetavailability() == true)
                    {
                        // An invalid CIAM certificate stops the action before any sign-in attempt.
                        if (!CIAMLogin.IsValidCIAMCertificate())
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(ApplicationName_RemoveWhiteSpace, SslLoadError), Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // LoadCIAMLogin replaces the ciamlogin field, which the token timer later
                        // uses; the steps inside need a non-empty global id from that sign-in.
                        if (await LoadCIAMLogin())
                        {
                            if (CIAMLogin.CaimGlobalGUID != string.Empty)
                            {
                                // Soft-mapping lookup: the number of rows for the signed-in global
                                // id decides the path. If there are none but the preferred global
                                // id has exactly one row, the global-id update is called with both
                                // ids and the count becomes 1. For example, counts of 0 and then 1
                                // lead to that update and to the stored-credentials branch, while
                                // counts of 0 and 0 lead to PerformSoftmapping.
                                int iOperatorCount = 0;
                                CDatabaseManager oCDatabaseManager = CDatabaseManager.GetInstance();
                                iOperatorCount = oCDatabaseManager.GetRowCount(TableType.CIAMSoftmappingstatus, CIAMLogin.CaimGlobalGUID);
                                if (iOperatorCount == 0 && CIAMLogin.Preferred_CaimGlobalGUID != string.Empty)
                                {
                                    iOperatorCount = oCDatabaseManager.GetRowCount(TableType.CIAMSoftmappingstatus, CIAMLogin.Preferred_CaimGlobalGUID);
                                    if (iOperatorCount == 1)
                                    {
                                        UpdateboschGlobalID(CIAMLogin.CaimGlobalGUID, CIAMLogin.Preferred_CaimGlobalGUID);
                                    }
                                }
                                if (iOperatorCount == 0)
                                {
                                    PerformSoftmapping(CIAMLogin.CaimGlobalGUID);
                                }
                                else
                                {
                                    // The stored row for the global id supplies the RPS user name
                                    // and the decrypted password to the static automation fields;
                                    // Rows[0] relies on the count above being non-zero.
                                    DataTable currentOperatorInfo = (DataTable)oCDatabaseManager.GetRecord(DataType.CIAMOperator, CIAMLogin.CaimGlobalGUID);
                                    AutomateUserName = currentOperatorInfo.Rows[0][WELCOME_USERNAME].ToString();
                                    AutomatePWD = m_oEncryption.DecryptString(currentOperatorInfo.Rows[0][CFGPASSWORD].ToString());

                                    // When the CIAM account maps to a different RPS user than the
                                    // one logged in, the user is told and the current screen
                                    // settings are saved. The session is then marked logged out,
                                    // an offline activity entry is written for the current user,
                                    // and PerformLogin runs with AutomateRPSLogin already set to
                                    // true.
                                    if (m_oLoggedOperator.UserName != CCruxDialog.AutomateUserName)
                                    {
                                        CMessageBox.Show(m_oResourceManger.GetResourceString(StatusBarMessage.ONLINE_OFFLINE_MODE_RAMV_USER_CHANGE, RPS_USER_CHANGE), Caption);
                                        CCruxDialog.AutomateRPSLogin = true;

                                        //Saving current settings as there is user name change in RPS
                                        pbShowtooltip.Visible = false;
                                        SaveScreenSettings(m_eLists);
                                        m_bLoginStatus = false;
                                        CCruxDialog.Login_status = m_bLoginStatus;
                                        RefreshSettings();
                                        HandleLinksBar();
                                        // Log RPS - OFFLINE with the New User Name - Line + USERNAME
                                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.U_RPS_OFFLINE011, m_oLoggedOperator.UserName, m_oResourceManger.GetResourceString(RPSONLINE, USER) + Space + m_oLoggedOperator.UserName);
                                        PerformLogin();
                                    }
                                    else
                                    {
                                        // Same user: there is nothing to switch, so the automation
                                        // flag is cleared and the decrypted password is not kept
                                        // in the static fields.
                                        CCruxDialog.AutomateRPSLogin = false;
                                        CCruxDialog.AutomateUserName = string.Empty;
                                        CCruxDialog.AutomatePWD = string.Empty;
                                    }

                                }
                                // The token refresh timer is enabled only when both an access
                                // token and a refresh token exist.
                                if (!string.IsNullOrEmpty(CIAMLogin.CiamAccessToken) && !string.IsNullOrEmpty(CIAMLogin.CiamRefreshToken))
                                    tmrCIAMToken.Enabled = true;
                            }
                        }
                        // The status bar and the memory-mapped file are refreshed after every
                        // sign-in attempt made with internet available, whether or not the sign-in
                        // succeeded.
                        UpdateStatusBarOnlineService();
                        CreateMemoryMappedFile();
                    }
                    else
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(NETWORKISNOTAVAIABKE, FAILED_TO_LOGIN), Caption);
                    }
                }
                catch (Exception ex)
                {

                }
                finally
                {
                    link_label_manage_onine.Enabled = true;
                    link_display_errors.Enabled = true;
                    oMILoginLogout.Enabled = true;
                }

            }

            else if (link_label_manage_onine.Text.ToUpper() == "LOGOUT")
            {

                link_label_manage_onine.Enabled = false;
                link_display_errors.Enabled = false;
                oMILoginLogout.Enabled = false;
                try
                {
                    // Logout is attempted only while an access token is held; with an empty token
                    // the action ends with only the controls re-enabled.
                    if (CIAMLogin.CiamAccessToken != string.Empty)
                    {
                        if (NetworkTest.CheckInternetavailability() == true)
                        {
                            // A new CIAMLogin instance performs the logout. On success, the
                            // automation fields and the status-bar user text are cleared before
                            // the online status is redrawn.
                            var ciamLogin = new CIAMLogin();
                            var isLogoutStatus = await ciamLogin.PerformCIAMLogout();
                            if (isLogoutStatus == true)
                            {
                                CCruxDialog.AutomateUserName = string.Empty;
                                CCruxDialog.AutomatePWD = string.Empty;
                                sbpUser.Text = string.Empty;
                                UpdateStatusBarOnlineService();
                                CreateMemoryMappedFile();
                            }
                        }
                        else
                        {
                            // Without internet the user gets the failure text and a VPN hint, and
                            // the return still runs the finally block.
                            CMessageBox.Show(m_oResourceManger.GetResourceString(NETWORKISNOTAVAIABKE, FAILED_TO_LOGOUT) + Environment.NewLine +
                                           m_oResourceManger.GetResourceString(TRY_AGAIN_CONNECT_TO_VPN, TRY_AGAIN_RECONNECT_TO_VPN), Caption);
                            return;
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    link_label_manage_onine.Enabled = true;
                    link_display_errors.Enabled = true;
                    oMILoginLogout.Enabled = true;
                }
            }

        }


        /// <summary>
        /// Shows every collected message once. Both lists go into a HashSet, so a text present in
        /// both lists, or added several times, appears once. A single distinct message is shown
        /// plain, and two or more are each prefixed with a bullet. For example, lists {A, B} and
        /// {A} give two distinct messages and a bulleted list. Nothing is shown when both lists are
        /// empty.
        /// </summary>
        private void link_display_errors_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (lstRPSManagerErrors.Count > 0 || lstCIAMErrors.Count > 0)
            {
                StringBuilder errorMessage = new StringBuilder();

                HashSet<string> mergeAllExceptionMessages = new HashSet<string>();

                foreach (string strMessage in lstRPSManagerErrors) { mergeAllExceptionMessages.Add(strMessage); }
                foreach (string strMessage in lstCIAMErrors) { mergeAllExceptionMessages.Add(strMessage); }

                foreach (string strMessage in mergeAllExceptionMessages)
                {
                    // The test uses the number of distinct messages, not the list sizes, so three
                    // copies of one text still display as one plain line.
                    if (mergeAllExceptionMessages.Count == 1)
                        errorMessage.Append(strMessage + "\r\n");
                    else
                        errorMessage.Append("\r\n\u2022 " + strMessage + "\r\n");
                }

                CMessageBox.Show(errorMessage.ToString(), EW_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Refreshes the CIAM tokens from the current refresh token, using the instance stored by
        /// LoadCIAMLogin; before the first sign-in attempt that field is null and a tick does
        /// nothing.
        /// </summary>
        private async void TimerToken_Tick(object sender, EventArgs e)
        {
            if (ciamlogin != null)
                await ciamlogin.GetCIAMAccessTokenFromRefreshToken(CIAMLogin.CiamRefreshToken);
        }


        /// <summary>
        /// Sets the online-status area to one of three states. A TLS mismatch between the online
        /// service and the system hides the online controls, shows the error link and appends the
        /// mismatch message. A mapped online service key shows the status label, the user name with
        /// the CIAM display name, and the matching menu text. Anything else hides all online
        /// controls. The label and error link are then placed from the form width, and the My
        /// Profile item follows the RPSManager's CIAMSwitchtoUserHub flag.
        /// </summary>
        private void UpdateStatusBarOnlineService()
        {
            link_display_errors.Visible = false;

            //Start: If Relying Party and System TLS version differes, then prompt error
            RPSManager objRPSManager = RPSManager.GetInstance();

            if (NetworkTest.OnlineServiceTLSDiffers)
            {
                link_label_manage_onine.Visible = false;
                lblISstatus.Visible = false;
                obtbOnlineStatus.Visible = false;
                link_display_errors.Visible = true;
                // Appended on every call made while the mismatch persists; the error link removes
                // the repeats when it displays the list.
                lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(IDS_S_ST_O_SSO_TLS_Version_Differs, IDS_S_ST_O_SSO_TLS_Version_Differs_Message));
            }
            //End: If Relying Party and System TLS version differes, then error

            else if (objRPSManager.OSKMapped == true)
            {
                // In this state the error link is shown only when either list holds messages.
                lblISstatus.Visible = true;

                if (lstCIAMErrors.Count > 0 || lstRPSManagerErrors.Count > 0)
                {
                    link_display_errors.Visible = true;
                }
                else
                {
                    link_display_errors.Visible = false;
                }

                String sLoggedInDisplayName = AzureDevOpsConfig.Constants.EmptyString;
                if (string.IsNullOrEmpty(CIAMLogin.CIAMUserEmailAddress))
                {
                    sLoggedInDisplayName = AzureDevOpsConfig.Constants.EmptyString;
                }
                else
                {
                    // The display name is the part of the CIAM e-mail address before '@'; for an
                    // address whose '@' is at index 5, it is the first five characters.
                    int atSignIndex = CIAMLogin.CIAMUserEmailAddress.IndexOf('@');
                    sLoggedInDisplayName = CIAMLogin.CIAMUserEmailAddress.Substring(0, atSignIndex);
                }

                if (!string.IsNullOrEmpty(sLoggedInDisplayName))
                    sbpUser.Text = m_oLoggedOperator.UserName + " (" + sLoggedInDisplayName;
                else
                    sbpUser.Text = m_oLoggedOperator.UserName;

                // The menu text carries the display name only while an access token is held.
                if (CIAMLogin.CiamAccessToken != AzureDevOpsConfig.Constants.EmptyString)
                    oMILoginLogout.Text = m_oResourceManger.GetResourceString(IDS_S_MI_LOGOUT, IDS_S_MI_LOGOUT_DETAILS) + AzureDevOpsConfig.Constants.NewLine + m_oLoggedOperator.UserName + " (" + sLoggedInDisplayName;
                else
                    oMILoginLogout.Text = m_oResourceManger.GetResourceString(IDS_S_MI_LOGOUT, IDS_S_MI_LOGOUT_DETAILS) + AzureDevOpsConfig.Constants.NewLine + m_oLoggedOperator.UserName;




            }
            else
            {
                //Online status tool bar will not be displayed

                //Link Label will not be displayed
                link_label_manage_onine.Visible = false;
                lblISstatus.Visible = false;
                link_label_manage_onine.Text = LBL_S_SD_ISNOTCONFIGURED;
                lblISstatus.Visible = false;
                link_display_errors.Visible = false;
                obtbOnlineStatus.Visible = false;
            }

            // Positions are measured in from the form width. With the error link visible, the
            // label starts 430 pixels in and the link sits 10 pixels inside the label's right end;
            // otherwise the label starts 380 pixels in. For a form 1200 wide, the label's Left is
            // 770 or 820.
            if (link_display_errors.Visible)
            {
                lblISstatus.Left = this.Width - 150 - 280;
                link_display_errors.Left = lblISstatus.Left + lblISstatus.Width - 10;
            }
            else
                lblISstatus.Left = this.Width - 150 - 230;

            // Visibility and enablement come from the RPSManager flag at each refresh, not from
            // the static CIAMSwitchtoUserHub field.
            oMIMyProfile.Visible = RPSManager.GetInstance().CIAMSwitchtoUserHub;
            oMIMyProfile.Enabled = RPSManager.GetInstance().CIAMSwitchtoUserHub;
        }


        /// <summary>
        /// Routes this menu item to the same handling as the matching toolbar item.
        /// </summary>
        private void oMIManageIxdalinSecurityManager_Click(object sender, System.EventArgs e)
        {
            PerformToolBarClick(ToolBarItems.ManageIxdalinSecurityManager);
        }


        /// <summary>
        /// Opens the single-sign-on profile page through a new ServicePortalHandler; Start copies
        /// the profile URL into ServicePortalHandler.SSOurl when the online settings provide one.
        /// </summary>
        private void oMIMyProfile_Click(object sender, System.EventArgs e)
        {
            ServicePortalHandler servicePortalObject = new ServicePortalHandler();
            servicePortalObject.SSOMyProfilePageURL();
        }

        /// <summary>
        /// While this item is selected, the form's help keyword points at the My Profile topic, so
        /// F1 help refers to this item.
        /// </summary>
        private void oMIMyProfile_Select(object sender, EventArgs e)
        {
            m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(IDS_S_HT_MYPROFILE, IDS_S_HT_MYPROFILE_DETAIL));
        }


        /// <summary>
        /// Same pattern as the My Profile item, using the online account management topic.
        /// </summary>
        private void oMIManageIxdalinSecurityManager_Select(object sender, System.EventArgs e)
        {
            m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(IDS_S_HT_MANAGEONLINEACCOUNT, IDS_S_HT_MANAGEONLINEACCOUNT_DETAIL));
        }


        /// <summary>
        /// Set by LoadCIAMLogin on every sign-in attempt and used by the token timer; it is null
        /// until the first attempt.
        /// </summary>
        CIAMLogin ciamlogin;

        /// <summary>
        /// Load CIAM Login.
        /// </summary>
        /// <returns> bool </returns>
        private async System.Threading.Tasks.Task<bool> LoadCIAMLogin()
        {
        	// A fresh CIAMLogin is created for each attempt and stored in the field before the
        	// await, so the timer refers to the latest one; the result is the bool from
        	// PerformCIAMLogin.
        	ciamlogin = new CIAMLogin();

        	var CIAMLoginResult = await ciamlogin.PerformCIAMLogin();

        	return CIAMLoginResult;
        }

		/// <summary>
		/// Startup code to kick off CRUX RAMV UI.
		/// </summary>
		private async void Start()
		{
			// Runs the startup in order: database checks, then the RPSManager record and registry
			// flags, CefSharp setup, online-service resolution and pairing, an optional automatic
			// CIAM sign-in, and finally the operator login dialog and the restored session. Being
			// async void, it returns to its caller at the first await that does not finish at
			// once, and the remaining steps, including the login dialog, continue later on the UI
			// thread.
			m_oSplash.UpdateOperation(CDefinitions.cSPLASH_APPSTART);
			oMILoginLogout.Enabled = true;
			CDatabaseManager.GetInstance().CloseConnection();
			UpdateStatusBar();

			// When CheckDBExists reports no database, the system configuration dialog opens before
			// any table is read below.
			if (!CUtility.CheckDBExists())
			{
				ShowSystemConfiguration(false, false, false);
			}

			try
			{
				string StrSOver = CDefinitions.cEMPTYSTR;
				// The first column of the first ServerProperty row supplies the version text, and
				// an empty table leaves that text empty. Any exception, including a failed read,
				// is swallowed and startup continues without the message.
				System.Data.DataTable obj = (System.Data.DataTable)CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.ServerProperty);
				if (obj.Rows.Count != 0)
				{
					//Check for Canada Release
					StrSOver = obj.Rows[0][0].ToString();
				}

				if (!StrSOver.Contains(CDefinitions.cRELEASE_TYPE_RAMVCANADA))
				{
					System.Windows.Forms.MessageBox.Show(m_oResourceManger.GetResourceString(CDefinitions.cRAMV_INSUFFICIENT_RIGHTS_INFO_ID,
						CDefinitions.cRAMV_INSUFFICIENT_RIGHTS_INFO), CDefinitions.cAPP_NAME, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Information);
				}
			}
			catch (System.Exception)
			{
			}

			bool isDisableCiamlogin = false;
			// Later decisions use this singleton after LoadData fills it from the first RPSManager
			// row; Rows[0] is read without a check, so the table must have at least one row here.
			System.Data.DataTable objDataTable = (System.Data.DataTable)CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.RPSManager);
			DataStorage.RPSManager oRPSMananger = DataStorage.RPSManager.GetInstance();
			oRPSMananger.LoadData(objDataTable.Rows[0]);

			// The registry value records whether the stored online service key is longer than 256
			// characters, and the same length test picks the credential-service path below.
			// OpenSubKey returns null when the subkey is missing, and any registry error, such as
			// lacking write access to LocalMachine, is ignored.
			if (oRPSMananger.OnlineServiceKey != null && oRPSMananger.OnlineServiceKey.Length > 256)
			{
				try
				{
					Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CDefinitions.cREGISTRY_RPS_SUBKEY, true);
					if (registryKey != null)
					{
						registryKey.SetValue(CDefinitions.cREGISTRY_RPS_RESTORE_IS_COMPANYID, true);
					}
				}
				catch (System.Exception)
				{
				}
			}
			else
			{
				try
				{
					Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CDefinitions.cREGISTRY_RPS_SUBKEY, true);
					if (registryKey != null)
					{
						registryKey.SetValue(CDefinitions.cREGISTRY_RPS_RESTORE_IS_COMPANYID, false);
					}
				}
				catch (System.Exception)
				{
				}
			}

			try
			{
				// CefSharp is set up only when CIAM is enabled and m_fileLogOut is false; its
				// cache goes under the local application data folder and two command-line switches
				// are added. Cef.Initialize has to run once per process before any browser is
				// created, and here it comes ahead of the CIAM sign-in below. A failure is logged
				// and startup continues.
				if (oRPSMananger.CIAMEnabled && (m_fileLogOut == false))
				{
					CefSharp.WinForms.CefSettings settings = new CefSharp.WinForms.CefSettings();
					string appDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + System.IO.Path.DirectorySeparatorChar + CDefinitions.cRAMV_INSTALLER_FOLDERNAME_VENDORNAME + System.IO.Path.DirectorySeparatorChar + CDefinitions.cRAMV_INSTALLER_FOLDERNAME_PRODUCTNAME + System.IO.Path.DirectorySeparatorChar + CDefinitions.cCIAM_WEBCACHE;
					settings.CachePath = appDataPath;
					settings.CefCommandLineArgs.Add(CDefinitions.cCEF_SUPPORT_MULTIPLE_PROVIDERS, CDefinitions.cREGISTRY_SET);
					settings.CefCommandLineArgs.Add(CDefinitions.cCEF_ENABLE_PLATFORM_AUTH_INTEGRATION, CDefinitions.cREGISTRY_SET);
					CefSharp.Cef.Initialize(settings);
				}
			}
			catch (System.Exception E1)
			{
				RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(E1, CDefinitions.cLOG_MODULE_LOGIN, CDefinitions.cCEF_INITIALISATION_EXCEPTION);
			}

			// The registry CIAM flags are first written from the stored values; they are written
			// again below when online settings are fetched or when a TLS mismatch forces offline
			// values.
			SetCiamflagRegistryKey(oRPSMananger.CIAMEnabled, oRPSMananger.AllowCBSAuthCloudPanelConnections, oRPSMananger.OSKMapped);

			// The per-PC disable setting is read now but used only to skip the automatic CIAM
			// sign-in further down.
			isDisableCiamlogin = ReadDisableCiamloginPC();
			// When AutomateRPSLogin is already true, the whole online block, including the
			// no-internet warnings, is skipped and startup goes straight to the menu and login
			// steps.
			if (!AutomateRPSLogin)
			{
				if (RalsaRa.NetworkTest.CheckInternetavailability())
				{
					m_oSplash.UpdateOperation(CDefinitions.cSPLASH_CHECK_SVCAVAILABILITY);

					// Only keys longer than 256 characters go through the credential service. The
					// service must answer a ping and return non-empty JSON whose status, once
					// lower-cased, equals the success value. The key-mismatch warning is added
					// when the ping fails, when the text is empty, when the status is not success,
					// or when the company name is empty; a JSON parse error is only logged.
					if (oRPSMananger.OnlineServiceKey != null && oRPSMananger.OnlineServiceKey.Length > 256)
					{
						var objCredentialServiceHandler = new RalsaRa.CredentialServiceHandler();
						if (objCredentialServiceHandler.PingCredentialSVC())
						{
							string strCredential = objCredentialServiceHandler.GetCredentials(oRPSMananger.OnlineServiceKey);
							if (strCredential != string.Empty)
							{
								try
								{
									Newtonsoft.Json.Linq.JObject jsonObject = Newtonsoft.Json.Linq.JObject.Parse(strCredential);

									if (((string)jsonObject[CDefinitions.cJSON_STATUS_VALUES]).ToLower() == CDefinitions.cJSON_STATUS_SUCCESS_VALUE)
									{
										try
										{
											// The company id sits under the response's
											// company-information object; a missing node throws,
											// is logged, and leaves m_SapCompanyID as it was.
											this.m_SapCompanyID = (string)jsonObject[CDefinitions.cJSON_RESPONSE_VALUES][CDefinitions.cJSON_RESPONSE_VALUES_SUB_COMPANYINFORM][CDefinitions.cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_COMPANYID];
										}
										catch (System.Exception E)
										{
											RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(E, CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION);
										}

										try
										{
											// Names longer than 16 characters are cut to 16 plus
											// an ellipsis, and the full name goes into a tooltip
											// on the status label; a 20-character name therefore
											// shows its first 16. An empty name becomes the
											// unavailable text and adds the key-mismatch warning.
											company_details = (string)jsonObject[CDefinitions.cJSON_RESPONSE_VALUES][CDefinitions.cJSON_RESPONSE_VALUES_SUB_COMPANYINFORM][CDefinitions.cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_COMPANYNAME];

											if (String.IsNullOrEmpty(company_details))
											{
												company_details = m_oResourceManger.GetResourceString(CDefinitions.cUNAVAILABLE, CDefinitions.cUNAVAILABLE);
												lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cAPP_INFORMATION,
													CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH_WARNING));
												//write log to inform about the ID and key mismatch.
												RalsaRa.CLogFileManager.GetInstance().WriteLog(CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION, CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH);
											}
											else
											{
												if (company_details.Length > 16)
												{
													company_details = String.Concat(company_details.Substring(0, 16), CDefinitions.cELIPSIS_STR);
													//ToolTip for reference.
													ToolTip toolTip = new ToolTip();
													toolTip.SetToolTip(lblISstatus, (string)jsonObject[CDefinitions.cJSON_RESPONSE_VALUES][CDefinitions.cJSON_RESPONSE_VALUES_SUB_COMPANYINFORM][CDefinitions.cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_COMPANYNAME]);
												}
												else
												{
													company_details = (string)jsonObject[CDefinitions.cJSON_RESPONSE_VALUES][CDefinitions.cJSON_RESPONSE_VALUES_SUB_COMPANYINFORM][CDefinitions.cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_COMPANYNAME];
												}
											}

											// The status label gets the company caption, a spacer
											// and the possibly shortened name; if anything above
											// this line in the block threw, the label keeps its
											// previous text.
											lblISstatus.Text = m_oResourceManger.GetResourceString(CDefinitions.cINFO_COMPANY, CDefinitions.cINFO_COMPANY1) + CDefinitions.cSUB_PANEL_COMPANYINFO_ID_NAME_SPACER + company_details;
										}
										catch (System.Exception E1)
										{
											RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(E1, CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION);
										}

										if (string.IsNullOrEmpty(m_SapCompanyID))
										{
											RalsaRa.CLogFileManager.GetInstance().WriteLog(CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION, CDefinitions.cRPS_COMPANY_ID_EMPTY);
										}

										#region AAD Dynamic Enrollment Registry Settings
										try
										{
											// Both AAD values must be present before they are
											// stored in CredentialServiceHandler's static fields;
											// if either is empty, neither is stored and the gap is
											// logged.
											string clientID = (string)jsonObject[CDefinitions.cJSON_RESPONSE_VALUES][CDefinitions.cJSON_RESPONSE_VALUES_SUB_COMPANYINFORM][CDefinitions.cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_AADCLIENTID];
											string secretID = (string)jsonObject[CDefinitions.cJSON_RESPONSE_VALUES][CDefinitions.cJSON_RESPONSE_VALUES_SUB_COMPANYINFORM][CDefinitions.cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_AADSECRETID];

											if (!string.IsNullOrEmpty(clientID) && !string.IsNullOrEmpty(secretID))
											{
												RalsaRa.CredentialServiceHandler.dynamic_client_id = clientID;
												RalsaRa.CredentialServiceHandler.dynamic_client_secret = secretID;
											}
											else
											{
												RalsaRa.CLogFileManager.GetInstance().WriteLog(CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION, CDefinitions.cRPS_AAD_INFO_EMPTY);
											}
										}
										catch (System.Exception E1)
										{
											RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(E1, CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION);
										}
										#endregion
									}
									else
									{
										// A status other than success is logged and adds the
										// key-mismatch warning.
										RalsaRa.CLogFileManager.GetInstance().WriteLog(CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION, CDefinitions.cRPS_COMPANY_ID_ERROR);
										lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cAPP_INFORMATION,
											CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH_WARNING));
									}
								}
								catch (System.Exception E)
								{
									RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(E, CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION);
								}
							}
							else
							{
								RalsaRa.CLogFileManager.GetInstance().WriteLog(CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION, CDefinitions.cRPS_CREDENTISALS_EMPTY);
								lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cAPP_INFORMATION,
									CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH_WARNING));
							}

						}
						else
						{
							RalsaRa.CLogFileManager.GetInstance().WriteLog(CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION, CDefinitions.cRPS_CREDENSITIAL_SVC_NOTACCESSIBLE);

							lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cAPP_INFORMATION,
								CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH_WARNING));
						}
					}
					else if (oRPSMananger.OnlineServiceKey != null && oRPSMananger.OnlineServiceKey.Length <= 256)
					{
						lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cAPP_INFORMATION,
							CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH_WARNING));
						lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cRPSMANAGER_REGISTRATION_INFO_ID,
							CDefinitions.cRPSMANAGER_REGISTRATION_INFO));
					}

					// Always start in offline mode (no Automation)
					AutomateRPSLogin = false;
					// The handler is built with the stored key, which may be null or short at this
					// point; it serves the pairing, the second ping and the settings fetch below.
					RalsaRa.RPSManagerServiceHandler objRPSMSHandler =
						new RalsaRa.RPSManagerServiceHandler(oRPSMananger.OnlineServiceKey);

					// Pairing runs only while the key is not yet mapped and is non-empty, and only
					// if the service answers a ping. For long keys, the dealer and customer ids
					// are first set to the company id found above, so they carry whatever was
					// resolved, possibly nothing. A successful pairing marks the key mapped and
					// saves the record, and the mapped state later decides which menu items and
					// toolbar buttons are shown.
					if (!oRPSMananger.OSKMapped && !string.IsNullOrEmpty(oRPSMananger.OnlineServiceKey))
					{
						if (objRPSMSHandler.PingRPSManagerSVC())
						{
							this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

							if (!string.IsNullOrEmpty(oRPSMananger.OnlineServiceKey) && oRPSMananger.OnlineServiceKey.Length > 256)
							{
								oRPSMananger.DealerID = this.m_SapCompanyID;
								oRPSMananger.CustomerID = this.m_SapCompanyID;
							}
							//uses RPSGUID and saves RPSGUID as OSK in RegistrationService of RPSManagerSVC.
							if (objRPSMSHandler.PairOSKwithRPSGuid(oRPSMananger.RPSIdentifier, oRPSMananger.OnlineServiceKey))
							{
								oRPSMananger.OSKMapped = true;
								CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.RPSManager, oRPSMananger);

								this.Cursor = System.Windows.Forms.Cursors.Arrow;
							}
						}
					}
					else if (!string.IsNullOrEmpty(oRPSMananger.OnlineServiceKey) && oRPSMananger.OnlineServiceKey.Length > 256)
					{
						// Update CompanyID and DealerID if RPS has been registered and CompanyID could be obtained 
						try
						{
							// For an already mapped long key, the dealer and customer ids are
							// updated only when a company id was resolved and it differs from the
							// stored dealer id; errors are logged.
							if (!string.IsNullOrEmpty(this.m_SapCompanyID) && this.m_SapCompanyID != oRPSMananger.DealerID)
							{
								var newRpsManager = RPSManager.GetInstance();
								newRpsManager.DealerID = this.m_SapCompanyID;
								newRpsManager.CustomerID = this.m_SapCompanyID;
								CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.RPSManager, newRpsManager);
							}
						}
						catch (System.Exception E1)
						{
							RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(E1, CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION);
						}
					}

					// A second ping decides whether online settings can be fetched. GetAppSettings
					// is called with the RPS identifier, dealer id, agent name and key, and the
					// values used afterwards are read back from the RPSManager singleton.
					if (objRPSMSHandler.PingRPSManagerSVC())
					{
						//Get the agent name
						this.m_ixdalinAgent = this.BoschAgentInfo(oRPSMananger.RPSIdentifier);

						objRPSMSHandler.GetAppSettings(oRPSMananger.RPSIdentifier, oRPSMananger.DealerID, this.m_ixdalinAgent, oRPSMananger.OnlineServiceKey);

						RPSManager oRPSMan = RPSManager.GetInstance();
						CIAMSwitchtoUserHub = oRPSMan.CIAMSwitchtoUserHub;
						// The service portal URL comes from RPSManager first. An installation-id
						// entry in the default config file, when present and non-empty, overrides
						// it, and errors while reading that entry are ignored.
						ServicePortalURL = oRPSMan.ServicePortalURL;

						//Load url for servicePortal Configuration
						if (!String.IsNullOrEmpty(ServicePortalURL))
						{
							ServicePortalUI.url = ServicePortalURL;
						}
						string configFilePath = CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.CONFIG) + CDefinitions.cDEFAULT_CONFIG_FILE;
						var configcache = objRPSMSHandler.ReadConfigSection(configFilePath, CDefinitions.cRAMV_END_ROOT_TAG);
						if (configcache.Count != 0)
						{
							try
							{
								if (configcache.ContainsKey(CDefinitions.cRAMV_END_INSTALLATION_ID) && configcache[CDefinitions.cRAMV_END_INSTALLATION_ID] != CDefinitions.cEMPTYSTR)
								{
									ServicePortalUI.url = configcache[CDefinitions.cRAMV_END_INSTALLATION_ID];
								}
							}
							catch (System.Exception)
							{
							}
						}

						//Load Url for ServicePortalHandler
						SSOMyProfilePageURL = oRPSMan.SSOMyProfilePageURL;
						// The profile URL is copied only when non-empty, so an empty setting
						// leaves ServicePortalHandler.SSOurl unchanged.
						if (!String.IsNullOrEmpty(SSOMyProfilePageURL))
						{
							ServicePortalHandler.SSOurl = SSOMyProfilePageURL;
						}

						// CloudRestfulService gets the fetched CIAM and CBS flags as static
						// values, and the registry flags are rewritten with them; the third
						// argument still comes from oRPSMananger.
						RPSCloud.CloudRestfulService.CIAMEnabled = oRPSMan.CIAMEnabled;
						RPSCloud.CloudRestfulService.AllowCBSAuthCloudPanelConnections = oRPSMan.AllowCBSAuthCloudPanelConnections;
						SetCiamflagRegistryKey(RPSCloud.CloudRestfulService.CIAMEnabled, RPSCloud.CloudRestfulService.AllowCBSAuthCloudPanelConnections, oRPSMananger.OSKMapped);

					}
					else
					{
						///This Flow is to handle the case where RPS is not currently connected
						///But the data in RPS database suggests oskmapped is true or false, ciamflag is true or false
						///But it has been failed becuase of few cases below
						///  a. Registration Table does not have data for configuration, so it could not read, RPS connection will fail as well
						///  b. TLS connection is not there, this another case.
						///This Flow is for case b above
						if (RalsaRa.NetworkTest.OnlineServiceTLSDiffers) // If TLS are different, ignore the flags from database
						{
							//to avoid the message force registry value
							bool dontShowMessageFlag = false;
							// With mismatched TLS, the in-memory record is forced to offline
							// values. The CIAM, service-portal and device-connection flags are
							// turned off, CBS-authenticated cloud connections are allowed, and the
							// key, customer id and dealer id are cleared. The same CIAM and CBS
							// values go to CloudRestfulService and to the registry.
							oRPSMananger.CIAMEnabled = false;
							oRPSMananger.ServicePortalOnboarded = false;
							oRPSMananger.UseDeviceConnectionService = false;
							oRPSMananger.AllowCBSAuthCloudPanelConnections = true;

							oRPSMananger.OnlineServiceKey = null;
							oRPSMananger.CustomerID = null;
							oRPSMananger.DealerID = null;

							//sync will be taken care based on oskmapped flag.
							//Even if OSKMapped is true, it will br resolved property from registry and databse.
							RPSCloud.CloudRestfulService.CIAMEnabled = false;
							RPSCloud.CloudRestfulService.AllowCBSAuthCloudPanelConnections = true;

							SetCiamflagRegistryKey(RPSCloud.CloudRestfulService.CIAMEnabled, RPSCloud.CloudRestfulService.AllowCBSAuthCloudPanelConnections, oRPSMananger.OSKMapped);

							// A missing don't-show value makes GetValue return null and ToString
							// throw; that is caught, so the flag stays false and the warning
							// appears.
							Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CDefinitions.cREGISTRY_RPS_SUBKEY, true);
							if (registryKey != null)
							{
								try
								{
									if (registryKey.GetValue(CDefinitions.cREGISTRY_RPS_TLS_DIFFERS_DONTSHOWMSG).ToString() == CDefinitions.cREGISTRY_SET)
									{
										dontShowMessageFlag = true;
									}
								}
								catch (System.Exception)
								{
									//ignore
								}

								if (!dontShowMessageFlag)
								{

									try
									{
										// Yes continues startup and, when the don't-show box was
										// ticked, stores the registry value so the warning is
										// skipped next time. No ends the process at once with exit
										// code 1.
										if (CMessageBoxExtended.Show(m_oResourceManger.GetResourceString(CDefinitions.cDIFF_SECURITYSETTINGS_TITLE,
											CDefinitions.cDIFF_SECURITYSETTINGS_BODY) + System.Environment.NewLine + m_oResourceManger.GetResourceString(CDefinitions.cDIFF_SECURITYSETTINGS_TITLE1,
											CDefinitions.cDIFF_SECURITYSETTINGS_BODY1) + System.Environment.NewLine + m_oResourceManger.GetResourceString(CDefinitions.cDIFF_SECURITYSETTINGS_TITLE2,
											CDefinitions.cDIFF_SECURITYSETTINGS_BODY2), CDefinitions.cWARNING, MessageBoxButtons.YesNo,
											MessageBoxIcon.Asterisk, true) == DialogResult.Yes)
										{
											if (CMessageBoxExtended.DontShowCheckboxChecked)
											{
												Microsoft.Win32.RegistryKey regKeyTLSDiffExitApp = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CDefinitions.cREGISTRY_RPS_SUBKEY, true);
												if (regKeyTLSDiffExitApp != null)
												{
													regKeyTLSDiffExitApp.SetValue(CDefinitions.cREGISTRY_RPS_TLS_DIFFERS_DONTSHOWMSG, CDefinitions.cREGISTRY_SET);
												}
											}
										}
										else
										{
											System.Environment.Exit(1);
										}
									}
									catch (System.Exception) { }
								}
							}
						}
						else
						{
							// A failed second ping without a TLS mismatch adds the
							// customer-information notice instead.
							lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cCUSTOMER_IDS,
								CDefinitions.cCUSTOMER_INFORM_UPDATED).ToString());
						}
					}

					m_oSplash.UpdateOperation(CDefinitions.cSPLASH_APPLAUNCH);

					if (oRPSMananger.CIAMEnabled)
					{
						//change exit string to sign out 
						oMIExit.Text = m_oResourceManger.GetResourceString(CDefinitions.cRAMV_SIGNOUT_ITEM1, CDefinitions.cRAMV_SIGNOUT_ITEM2);

						// With CIAM enabled, the exit item reads as sign-out. Unless the per-PC
						// setting disables it, a CIAM sign-in runs now with the login/logout item
						// disabled during the await, and errors anywhere in that sign-in are
						// ignored.
						int caimloginRowCount = 0;

						if (isDisableCiamlogin == false) // Do not perform ciamlogin auto when disabled
						{
							try
							{
								// Start with Offline Login
								oMILoginLogout.Enabled = false;

								await LoadCIAMLogin();

								// restore Login button
								oMILoginLogout.Enabled = true;

								string strGlobalID = CDefinitions.cEMPTYSTR;
								if (!String.IsNullOrEmpty(CIAMLogin.CiamAccessToken) && (!String.IsNullOrEmpty(CIAMLogin.CiamRefreshToken))) //Check AccessToken and RefreshToken
								{
									// update timer to proceed with token refresh
									tmrCIAMToken.Enabled = true;
								}

								// check if GlobalID is available 
								if (CIAMLogin.CaimGlobalGUID != CDefinitions.cEMPTYSTR)  // Check UserID
								{
									// Same soft-mapping lookup as in the login link handler: the
									// count for the signed-in global id, falling back to the
									// preferred id only when that id has exactly one row. A
									// non-zero count turns on AutomateRPSLogin and loads the
									// stored RPS user name and decrypted password, read back by
									// the signed-in id held in strGlobalID.
									strGlobalID = CIAMLogin.CaimGlobalGUID;

									CDatabaseManager iDBManager = CDatabaseManager.GetInstance();
									caimloginRowCount = iDBManager.GetRowCount(DataBaseManager.TableType.CIAMSoftmappingstatus, strGlobalID);

									// Search for preferred id if user login id not found in db
									if (caimloginRowCount == 0 && CIAMLogin.Preferred_CaimGlobalGUID != CDefinitions.cEMPTYSTR)
									{
										caimloginRowCount = iDBManager.GetRowCount(DataBaseManager.TableType.CIAMSoftmappingstatus, CIAMLogin.Preferred_CaimGlobalGUID);

										if (caimloginRowCount == 1)
										{
											// convert the user login id to the preferred id
											this.UpdateboschGlobalID(CIAMLogin.CaimGlobalGUID, CIAMLogin.Preferred_CaimGlobalGUID);
										}
									}

									// check for valid stored credentials to proceed with Auto-Login
									// reset the flag to force manual LogIn
									if (caimloginRowCount == 0)
									{
										AutomateRPSLogin = false;
									}
									else
									{
										// online service credentials are available -> automate login!!
										AutomateRPSLogin = true;

										// read back stored credentials and try online login!!
										System.Data.DataTable dtCaimLogin = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataBaseManager.DataType.CIAMOperator,
																			strGlobalID);

										// load stored login information to automate login
										AutomateUserName = dtCaimLogin.Rows[0][CDefinitions.cACCOUNTNAME_COL].ToString();
										// The password column holds encrypted text; DecryptString
										// turns it into the value kept in AutomatePWD.
										AutomatePWD = this.m_oEncryption.DecryptString(dtCaimLogin.Rows[0][CDefinitions.cPASSWORD_COL].ToString());
									}
								}
							}
							catch (System.Exception)
							{
								//ignore
							}
						}
					}
				}
				else
				{
					// Without internet the key-mismatch warning is always added, and a key that is
					// already mapped also gets the revalidation warning.
					lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cAPP_INFORMATION,
						CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH_WARNING));

					if (oRPSMananger.OSKMapped)
					{
						lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cLICENSE_REVALIDATION_WARNING_ID,
							CDefinitions.cLICENSE_REVALIDATION_WARNING).ToString());
					}
				}
			}

			//CIAM Profile - RPS Online Registration 
			if (oRPSMananger.OSKMapped) // only in RPS Online mode
			{
				// Dealer information is published, and the security-manager menu item is shown,
				// only while the key is mapped.
				PublishDealerInfo(oRPSMananger.DealerID, oRPSMananger.CustomerID);
				oMIManageIxdalinSecurityManager.Visible = true;
			}
			else
			{
				oMIManageIxdalinSecurityManager.Visible = false;
			}

			// The exit item text is set again from the singleton's CIAM flag, so it is also right
			// on paths that skipped the online block, such as no internet or an automated login.
			if (RAMV.DataStorage.RPSManager.GetInstance().CIAMEnabled)
			{
				//change exit string to sign out 
				oMIExit.Text = m_oResourceManger.GetResourceString(CDefinitions.cRAMV_SIGNOUT_ITEM1, CDefinitions.cRAMV_SIGNOUT_ITEM2);
			}
			else
			{
				//change exit string to exit
				oMIExit.Text = m_oResourceManger.GetResourceString(CDefinitions.cRAMV_EXIT_ITEM1, CDefinitions.cRAMV_EXIT_ITEM2);
			}

			// The splash is removed and the main form shown before the login dialog, which is
			// centered over the form and given access to it through CruxObject.
			DestroySplashScreen();

			this.Show();

			CLoginDialog objLoginDialog = new CLoginDialog();
			objLoginDialog.CruxObject = this;
			objLoginDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			System.Windows.Forms.DialogResult result = objLoginDialog.DisplayDialog();

			// On a successful login, the toolbar button follows the mapping state, and saved
			// filters are loaded only when none of the three filter objects exist yet. The
			// operator from the dialog then becomes the session's operator, the error-log user and
			// the security level, before administrative alerts run.
			if (result == System.Windows.Forms.DialogResult.OK)
			{

				if (oRPSMananger.OSKMapped)
				{
					oTBBManageBoschSecurityManager.Visible = true;
				}
				else
				{
					oTBBManageBoschSecurityManager.Visible = false;
				}

				if (m_oFilterDataActivity == null && m_oFilterDataHistory == null && m_oFilterDataPanel == null)
				{
					DeSerializeFilterData();
				}

				m_bLoginStatus = true;
				Login_status = true;
				m_oLoggedOperator = objLoginDialog.LoggedOpererator;

				CErrorLog.GetInstance().UserName = objLoginDialog.LoggedOpererator.UserName;

				ConfigurationSettings.CSecuritySettings.GetInstance().SecurityLevel = m_oLoggedOperator.AuthorityLevel;

				AdministrativeAlerts();

				// When no automated login was set up but a CIAM global id is known, soft mapping
				// runs now, after the operator has logged in.
				if (!AutomateRPSLogin && CIAMLogin.CaimGlobalGUID != CDefinitions.cEMPTYSTR)
				{
					PerformSoftmapping(CIAMLogin.CaimGlobalGUID);
				}

				// autoActivition defaults to 1 both when the subkey is missing and when the value
				// is absent, so Filter runs unless the registry holds another number. A missing
				// launch-assistant value is created from launchConfigurationAssistantOnStartup,
				// and the navigate-to-connect registry flag is reset.
				Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CDefinitions.cREGISTRY_RPS_SUBKEY, true);
				int autoActivition = 1;

				if (registryKey != null)
				{
					//restore the program automatically saved settings
					autoActivition = System.Convert.ToInt32(registryKey.GetValue(CDefinitions.cAUTO_ACTIVITION, 1));//1 to is auto discovery

					if (registryKey.GetValue(CDefinitions.cLAUNCH_CFG_ASSIST_ON_STARTUP) == null)
					{
						registryKey.SetValue(CDefinitions.cLAUNCH_CFG_ASSIST_ON_STARTUP, launchConfigurationAssistantOnStartup);
					}
					Globals.SetNavigateToConnectRegistory(false);
				}

				if (autoActivition == 1)
				{
					Filter();
				}

				RefreshLinks();
				RefreshSettings();

				// Launch Configuration Manager shortcut on app startup as per "Connect panel" page option.
				if (registryKey != null && System.Convert.ToBoolean(registryKey.GetValue(CDefinitions.cLAUNCH_CFG_ASSIST_ON_STARTUP)) &&
					this.iAppType == 0)
				{
					// When the registry value is true and iAppType is 0, the assistant opens at
					// startup if the logged-in operator's security level allows it; otherwise a
					// warning says it may not be launched.
					if (RAMV.ConfigurationSettings.CSecuritySettings.GetInstance().OperationAllowed(
						ConfigurationSettings.SecuredOperations.CONFIGURATION_ASSISTANT))
					{
						ConfigAssistant(true);
					}
					else
					{
						UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(CDefinitions.cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT,
							CDefinitions.cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT1) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(CDefinitions.cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT2,
							CDefinitions.cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT3), m_oResourceManger.GetResourceString(CDefinitions.cAPP_WARNING,
							CDefinitions.cAPP_WARNING1), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}

				// Setting Checked raises chkEnableCloud_CheckedChanged only when the value
				// actually changes; that handler writes the operator's choice back and sets the
				// status timer.
				if (this.m_oLoggedOperator.EnableCloudRefresh)
				{
					this.chkEnableCloud.Checked = true;
				}
				else
				{
					this.chkEnableCloud.Checked = false;
				}
			}
			else if (result == System.Windows.Forms.DialogResult.Abort)
			{
				// Abort marks the login unauthorized, cleans up and warns about failed logins. It
				// then sets the exit flag read through ExitApplication and ends the message loop
				// on this thread.
				m_bUnauthorizedLogin = true;
				this.CleanUp();
				UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(CDefinitions.cAPP_MULTIPLE_LOGIN_FAILED_WARNING_ID,
					CDefinitions.cAPP_MULTIPLE_LOGIN_FAILED_WARNING), m_oResourceManger.GetResourceString(CDefinitions.cAPP_DENIED,
					CDefinitions.cAPP_DENIED1), MessageBoxButtons.OK, MessageBoxIcon.Error);

				m_bExit = true;
				System.Windows.Forms.Application.ExitThread();
			}
			else // in case user clicks on cancel button
			{
				// Any other result clears the login state and the operator before the settings
				// refresh.
				m_bLoginStatus = false;
				Login_status = false;
				m_oLoggedOperator = null;

				CErrorLog.GetInstance().UserName = CDefinitions.cEMPTYSTR;

				RefreshSettings();
			}

			// The dialog is destroyed on every path, including after the Abort branch has already
			// asked the thread to exit.
			objLoginDialog.DestroyDialog();
		}
    }
}
