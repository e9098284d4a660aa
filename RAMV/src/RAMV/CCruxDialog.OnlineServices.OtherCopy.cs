/*
 * Holds the online-service parts of the main dialog. OpenAccountAssistant runs the account
 * assistant for the selected list entry and, if the user asks for it, starts the service portals.
 * It then saves any change to the operator's intro-page preference. RefreshSystemtab reloads the
 * operator's web-service and proxy credential collections from the database. The remaining
 * handlers set the cloud-status icon of grid rows and build the online-service status bar. They
 * share the static error lists, which UpdateStatusBarOnlineService appends to and the error link
 * shows to the user.
 */
using Bosch.AccountAssistant;
using Bosch.AccountAssistant.Model;
using Bosch.AccountAssistant.MvvmAcctAssistant.Model;
using Bosch.AccountAssistant.MvvmAcctAssistant.Roots;

using Bosch.CertMakerComponent.Api;
using Bosch.CertMakerComponent.CustomControl;
using RAMV.ExceptionHandler;
using DalleLix.Config.RPSServices.Constants;
using CommonPanel;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.RAMVServiceCalls.Data.Access;
using RAMV.RAMVTypeLib;
using RAMV.UTIL;
using RPSCloud;
using RalsaRa;
using RpsTLB;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security.Policy;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Bosch.CertMakerComponent.Api.CertMaker;
using StaticValues = RPSCloud.RpsCloud.StaticValues;

namespace RAMV
{
    #region CCruxDialog Class
    public partial class CCruxDialog : System.Windows.Forms.Form
    {
        #region Private Data Members

        private static bool m_bExit = false;

        #endregion

        #region Public Data Members

        public static bool AutomateRPSLogin = false;

        /// <summary>
        /// Static lists, so every dialog instance shares them; an entry stays until something
        /// removes it. UpdateStatusBarOnlineService appends to lstRPSManagerErrors, and the
        /// error-link handler shows both lists.
        /// </summary>
        public static List<string> lstRPSManagerErrors = new List<string>();
        public static List<string> lstCIAMErrors = new List<string>();

        /// <summary>
        /// A separate field from RPSManager.CIAMSwitchtoUserHub; UpdateStatusBarOnlineService reads
        /// the RPSManager value, not this one.
        /// </summary>
        public static bool CIAMSwitchtoUserHub = false;


        #endregion

        #region Private Methods
        /// <summary>
        /// Returns the assistant's exit action, or default(ExitActions), the enum's zero value,
        /// when any step before the return fails. Both failure paths reset the cursor and report
        /// the error as a database failure through CErrorLog.
        /// </summary>
        public ExitActions OpenAccountAssistant(Object SelectedKey)
        {
            try
            {
                // Gets the record for SelectedKey from the current list; the code below casts it
                // to CAccountData for its GUID, name, account ID, ROM revision and type.
                IData odata = (IData)this.oCurrentList.Select(SelectedKey);
                // retrieve the selected form from the database
                var rpsRepository = new RpsRepository(this.m_oLoggedOperator.GUID);
                var rpsSystemDataRepo = new RPSSystemConfiguration(this.m_oLoggedOperator.GUID);
                Bosch.AccountAssistant.Model.AccountAssistantResult result = null;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Kept for two uses: to tell afterwards whether the user changed the intro-page
                // choice, and to restore the in-memory flag if saving that change fails.
                bool originalHideIntroPages = m_oLoggedOperator.HideIntroPagesInAssistant;
                // The OIDC client and login result come from CIAMLogin's static fields, so the
                // assistant reuses the current login session.
                RpsConfigurationServices.OAuthInfo OAuthInfo = new RpsConfigurationServices.OAuthInfo();
                OAuthInfo.OidcClient = CIAMLogin._oidcClient;
                OAuthInfo.LoginResult = CIAMLogin._objLoginResult;

                bool EnableCIAM = RPSManager.GetInstance().CIAMEnabled;
                bool enableAutoOnboarding = RPSManager.GetInstance().AllowCBSAuthCloudPanelConnections;
                bool SPOnboarded = RPSManager.GetInstance().ServicePortalOnboarded;

                // new Guid throws FormatException if RPSManager's RPSIdentifier is not a valid
                // GUID string; the outer catch then reports it as a database failure and returns
                // the default action.
                var parms = new AccountAssistantOptions
                {
                    HideIntroPages = originalHideIntroPages,
                    OAuthInfo = OAuthInfo,

                    RpsManagerSettings = new Bosch.AccountAssistant.MvvmAcctAssistant.Model.RpsManagerSettings(EnableCIAM, RPSManager.GetInstance().ServicePortalOnboarded, RPSManager.GetInstance().UseDeviceConnectionService, enableAutoOnboarding, new List<string>(), new Guid(RPSManager.GetInstance().RPSIdentifier), RPSManager.GetInstance().CustomerID, RPSManager.GetInstance().DisableCiamlogin),
                    AzureActiveDirectoryUri = new Uri(RpsCloud.OAuthConfig.DiscoveryUrl),
                    Tenant = RpsCloud.OAuthConfig.Tenant,

                };

                // Both service entries below use the same client ID and secret pair and the same
                // base URI; only the key and the ServiceIdentifier scope differ (CloudApiScope and
                // StorageApiScope).
                string clientId = RpsCloud.OAuthConfig.ScpNonOSTClientId;
                string clientSecret = RpsCloud.OAuthConfig.ScpNonOSTClientSecret;
                // Adding Cloud Portal API SCP configuration
                parms.OAuthApiKeyServiceSettings.Add(RpsCloud.OAuthConfig.CloudAPI,
                    new OAuthApiKeyServiceSetting()
                    {
                        AadName = StaticValues.ClientId,
                        BaseUri = new Uri(RpsCloud.OAuthConfig.ClientBaseURL),
                        ClientId = clientId,
                        ClientSecret = clientSecret,
                        ServiceIdentifier = RpsCloud.OAuthConfig.CloudApiScope
                    }
                );

                // Adding Cloud Portal Storage Service SCP configuration
                parms.OAuthApiKeyServiceSettings.Add(RpsCloud.OAuthConfig.StorageService,
                    new OAuthApiKeyServiceSetting()
                    {
                        AadName = StaticValues.ClientId,
                        BaseUri = new Uri(RpsCloud.OAuthConfig.ClientBaseURL),
                        ClientId = clientId,
                        ClientSecret = clientSecret,
                        ServiceIdentifier = RpsCloud.OAuthConfig.StorageApiScope
                    }
                );

                // Runs the edit assistant for the selected account's GUID, with the two
                // repositories bound to the logged-in operator's GUID, and returns the result that
                // drives the steps below.
                result = new EditExistingConfigurationAssistant(rpsRepository, rpsSystemDataRepo, ((CAccountData)odata).GUID,
                    parms).StartAssistant();
                //Launch Portal only if AA is successfully completed by user.
                if (result.LaunchPortals)
                {
                    string panelName = ((CAccountData)odata).Name;
                    string configId = result.ConfigurationId.ToString();
                    // AccountID is split on commas; only the first part is used, and only when a
                    // comma is present. For example, "1234,Main" gives account number "1234",
                    // while "1234" alone gives an empty string.
                    string[] worksitefullname = ((CAccountData)odata).AccountID.ToString().Split(',');
                    string firmwareversion = ((CAccountData)odata).RomRevision;
                    string DeviceId = result.CellularPortalMetadata.DeviceId;
                    string OSTID = result.CloudPortalMetadata.CloudId;
                    string paneltype = ((CAccountData)odata).Type;

                    // Any exception while launching the portals is caught and ignored, so the
                    // intro-page save and the return still run; finally restores the form cursor.
                    try
                    {
                        // calls sp react apps
                        this.Cursor = Cursors.WaitCursor;
                        // The checks run in order: internet first, then the CIAM and
                        // service-portal certificates. The portals start only when both pass, and
                        // each failure shows its own message.
                        if (!RalsaRa.NetworkTest.CheckInternetavailability())
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_MSG_PLEASE_CHECK_STABLE_INTERNET"), CommonStrings.OnlineServiceConnectionTitle);
                        }
                        else if (!CIAMLogin.IsValidCIAMCertificate() || !ServicePortalUI.IsValidServicePortalCertificate())
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_MSG_CHECK_LOGIN_IMPORT_CERT"), CommonStrings.OnlineServiceConnectionTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        }
                        else
                        {
                            ServicePortalHandler servicePortalHandler = new ServicePortalHandler();
                            servicePortalHandler.PanelName = panelName;
                            servicePortalHandler.AccountGUID = configId;
                            servicePortalHandler.FirmwareVersion = firmwareversion;
                            if (worksitefullname.Length > 1)
                            {
                                servicePortalHandler.AccountNumber = worksitefullname[0];
                            }
                            else
                            {
                                servicePortalHandler.AccountNumber = "";
                            }
                            servicePortalHandler.Paneltype = paneltype;
                            // Passes the handler to its own method along with the device ID from
                            // the cellular metadata and the cloud ID from the cloud metadata.
                            servicePortalHandler.StartSPForCloudAndCellularAA(servicePortalHandler, DeviceId, OSTID);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally { this.Cursor = Cursors.Default; }
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                // A failure in this inner block is handled here, not by the outer catch, so the
                // in-memory flag can be rolled back first.
                try
                {
                    // save the "seen before" intro page option
                    if (originalHideIntroPages != result.HideIntroPages)
                    {
                        m_oLoggedOperator.HideIntroPagesInAssistant = result.HideIntroPages;
                        COperatorData oOperatorLoginData = COperatorData.Create();
                        oOperatorLoginData = (COperatorData)CDatabaseManager.GetInstance().GetRecord(DataType.OPERATOR, m_oLoggedOperator.GUID);
                        oOperatorLoginData.HideIntroPagesInAssistant = result.HideIntroPages;
                        CDatabaseManager.GetInstance().SetRecord(DataType.OPERATOR, oOperatorLoginData);
                    }
                    return result.ActionOnExit;
                }
                catch (Exception oException)
                {
                    // Puts the in-memory flag back to its original value so it matches the
                    // database, where the write did not succeed.
                    m_oLoggedOperator.HideIntroPagesInAssistant = originalHideIntroPages;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    // wrap and log the exception
                    DBChangeFailedException oCruxException = new DBChangeFailedException(this.m_oResourceManger.GetResourceString("IDS_ERROR_TITLE_DB_FAILURE",
                        "IDS_MSG_DATABASE_OPERATION_FAILED"), oException);
                    CErrorLog.GetInstance().ShowMessage(oCruxException);
                    return default(ExitActions);
                }


            }
            catch (Exception oException)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                // wrap and log the exception
                DBChangeFailedException oCruxException = new DBChangeFailedException(this.m_oResourceManger.GetResourceString("IDS_ERROR_TITLE_DB_FAILURE",
                       "IDS_MSG_DATABASE_OPERATION_FAILED"), oException);
                CErrorLog.GetInstance().ShowMessage(oCruxException);
                return default(ExitActions);
            }

        }
        #endregion
        /// <summary>
        /// Does nothing unless an OPERATOR_WS_CREDENTIALS_SETTING record exists for the logged-in
        /// operator. When it does, each of the three singleton collections is cleared and refilled
        /// from its table, so calling this again replaces entries instead of adding to them.
        /// </summary>
        public void RefreshSystemtab()
        {
            if (CDatabaseManager.GetInstance().GetRecord(DataType.OPERATOR_WS_CREDENTIALS_SETTING, this.m_oLoggedOperator.GUID.ToString()) != null)
            {
                // Operator WS Credentials data setting //
                oOperatorWSCredentialsSetting = COperatorWSCredentialsSetting.GetInstance(this.m_oLoggedOperator.GUID);
                oOperatorWSCredentialsSetting.m_oOperatorWSCredentialsSetting.Clear();
                // Get the resource manager instance
                m_oResourceManger = CResourceManger.GetInstance();
                // Web-service credentials are filtered to rows whose column equals the operator
                // GUID; a null table leaves the collection empty after the Clear.
                DataTable oOperatorWSTable = CDatabaseManager.GetInstance().GetDataTable(TableType.OPERATOR_WS_CREDENTIALS,
                     ConditionType.COLUMN_EQUALS_TO, this.m_oLoggedOperator.GUID);
                if (oOperatorWSTable != null)
                {
                    foreach (DataRow oRow in oOperatorWSTable.Rows)
                    {
                        // create an instance of Operator data class and set it to base class
                        COperatorWSCredentialsData oOperatorWSData = COperatorWSCredentialsData.Create();
                        // The operator GUID is assigned before LoadData fills the object from the
                        // row.
                        oOperatorWSData.OperatorGUID = this.m_oLoggedOperator.GUID;
                        oOperatorWSData.LoadData(oRow);
                        oOperatorWSCredentialsSetting.m_oOperatorWSCredentialsSetting.Add(oOperatorWSData);
                    }
                }

                oProxySetting = CProxySetting.GetInstance();
                // Operator Proxy Credentials data setting //
                oOperatorProxyCredentialsSetting = COperatorProxyCredentialsSetting.GetInstance(this.m_oLoggedOperator.GUID);
                oProxySetting.m_oProxySetting.Clear();
                // Get the resource manager instance
                m_oResourceManger = CResourceManger.GetInstance();
                // Proxy rows are read without an operator filter, unlike the two credential
                // tables.
                DataTable oProxyTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PROXY);
                if (oProxyTable != null)
                {
                    foreach (DataRow oRow in oProxyTable.Rows)
                    {
                        // create an instance of Proxy data class and set it to base class
                        CProxyData oProxyData = CProxyData.Create();
                        oProxyData.LoadData(oRow);
                        oProxySetting.m_oProxySetting.Add(oProxyData);
                    }
                }

                oOperatorProxyCredentialsSetting.m_oOperatorProxyCredentialsSetting.Clear();
                // Get the resource manager instance
                m_oResourceManger = CResourceManger.GetInstance();
                // Proxy credentials use the same operator-GUID filter as the web-service
                // credentials.
                DataTable oOperatorProxyTable = CDatabaseManager.GetInstance().GetDataTable(TableType.OPERATOR_PROXY_CREDENTIALS,
                    ConditionType.COLUMN_EQUALS_TO, this.m_oLoggedOperator.GUID);
                if (oOperatorProxyTable != null)
                {
                    foreach (DataRow oRow in oOperatorProxyTable.Rows)
                    {
                        // create an instance of Operator Proxy data class and set it to base class
                        COperatorProxyCredentialsData oOperatorProxyData = COperatorProxyCredentialsData.Create();
                        oOperatorProxyData.LoadData(oRow);
                        oOperatorProxyCredentialsSetting.m_oOperatorProxyCredentialsSetting.Add(oOperatorProxyData);
                    }
                }

            }
        }

        /// <summary>
        /// Returns true only when the cloud connection test succeeds and the panel details contain
        /// at least one service state, whose first entry's autoRenew is used. A failed test, null
        /// details or empty states give false.
        /// </summary>
        public bool CheckIfSubscriptionActivated(string ClouID)
        {
            bool serviceState = false;
            CloudRestfulService Cloudservice = new CloudRestfulService();
            Cloudservice.ProtocolVersion = StaticValues.ProtocolVersion;
            Cloudservice.ClientID = StaticValues.ClientId;
            // Configures the service with the CBS details before testing the connection.
            Cloudservice.GetOnlyCBSDetails(GetCBSInformation());
            string connectionResult = string.Empty;
            // status is an instance field, not a local, so the result of this test stays on the
            // form after the call. It is reset to NotSet before TestCloudConnection fills it by
            // reference.
            status = CloudRestfulService.CloudConnectionStatus.CloudCoreConnectionStatusNotSet;
            Cloudservice.TestCloudConnection(ref connectionResult, ref status);
            if (status == CloudRestfulService.CloudConnectionStatus.CloudCoreConnectionStatusSuccess)
            {
                var obj = Cloudservice.GetCloudPanelDetails(ClouID);
                if (obj != null && obj.serviceStates != null && obj.serviceStates.Length > 0)
                    serviceState = Convert.ToBoolean(obj.serviceStates[0].autoRenew);
            }
            return serviceState;
        }
        #region UIEvents

        /// <summary>
        /// Saves the checkbox state on the logged-in operator and in the database, then turns the
        /// cloud-status timer on or off to match.
        /// </summary>
        private void chkEnableCloud_CheckedChanged(object sender, EventArgs e)
        {
            bool value = false;
            if (chkEnableCloud.Checked)
                value = true;

            m_oLoggedOperator.EnableCloudRefresh = value;
            try
            {
                CDatabaseManager.GetInstance().SetRecordEnableCloudRefresh(DataType.OPERATOR, m_oLoggedOperator);
            }
            catch (Exception ex)
            {
                // Shows the inner exception's message when there is one, otherwise the exception's
                // own. The in-memory flag is already changed and the timer is still switched after
                // this.
                MessageBox.Show((ex.InnerException ?? ex).Message);
            }
            if (chkEnableCloud.Checked)
            {
                tmrCloudStatus.Enabled = true;
            }
            else tmrCloudStatus.Enabled = false;

        }

        /// <summary>
        /// Does nothing when both lists are empty. The HashSet removes repeats across and within
        /// both lists, so an error added on every status-bar refresh is shown once.
        /// </summary>
        private void link_display_errors_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (lstRPSManagerErrors.Count > 0 || lstCIAMErrors.Count > 0)
            {
                StringBuilder messageBuilder = new StringBuilder();
                HashSet<string> hashSet = new HashSet<string>();

                foreach (var error in lstRPSManagerErrors)
                {
                    hashSet.Add(error);
                }
                foreach (var error in lstCIAMErrors)
                {
                    hashSet.Add(error);
                }

                foreach (var error in hashSet)
                {
                    // A single distinct error is shown bare; several get a " - " prefix. For
                    // example, lists {"A","A"} and {"B"} give " - A\n - B\n", while {"A","A"}
                    // alone gives "A\n".
                    if (hashSet.Count == 1)
                    {
                        messageBuilder.Append(error + "\n");
                    }
                    else
                    {
                        messageBuilder.Append(@" - " + error + "\n");
                    }
                }

                CMessageBox.Show(messageBuilder.ToString(), CommonStrings.OnlineServiceConnectionTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs GetNonOSTCloudPanelStatus on the thread pool and awaits it; any exception it throws
        /// is ignored, so the row keeps its previous icon.
        /// </summary>
        private async Task UpdateCurrentRowWithCloudStatusNoOST(int currRowIndex)
        {
            try
            {
                await Task.Run(async () => await GetNonOSTCloudPanelStatus(currRowIndex));
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Sets the row's IDS_CLOUD_ICON2 cell to a resource-key string. Valid license and
        /// connected gives IDS_Green_Circle. Valid license but not connected gives IDS_Online. No
        /// valid license, or no panel details, gives IDS_Offline. The panel is looked up by the
        /// row's PANEL_PRODUCT_ID through the form's cloudservice field.
        /// </summary>
        private async Task UpdateCurrentRowWithCloudStatus(int currRowIndex)
        {
            DataView rowitem = null;
            try
            {
                rowitem = (DataView)this.dgList.DataSource;
                string acctGUID = rowitem[currRowIndex][CConstants.CCONSTANTSTRING.PANEL_PRODUCT_ID].ToString();
                var obj = cloudservice.GetCloudPanelDetails(acctGUID);
                if (obj != null)
                {
                    bool isCloudPanelconnected = Convert.ToBoolean(obj.connected);
                    bool status = Convert.ToBoolean(obj.hasValidLicense);
                    rowitem[currRowIndex].BeginEdit();
                    if (status == true)
                    {
                        if (isCloudPanelconnected)
                        {
                            rowitem[currRowIndex]["IDS_CLOUD_ICON2"] = "IDS_Green_Circle";
                        }
                        else
                        {
                            rowitem[currRowIndex]["IDS_CLOUD_ICON2"] = "IDS_Online";
                        }
                    }
                    else
                    {
                        rowitem[currRowIndex]["IDS_CLOUD_ICON2"] = "IDS_Offline";
                    }
                }
                else
                {
                    rowitem[currRowIndex]["IDS_CLOUD_ICON2"] = "IDS_Offline";
                }
            }
            catch
            {

            }
            finally
            {
                // EndEdit runs in finally so the row edit begun above is committed even when
                // setting a cell throws.
                rowitem[currRowIndex].EndEdit();
            }
        }

        /// <summary>
        /// Reads the row's PANEL_PRODUCT_ID and asks the web-bridge handler for that panel's
        /// status. An empty ID leaves the row untouched.
        /// </summary>
        private async Task GetNonOSTCloudPanelStatus(int currRowIndex)
        {
            DataView rowitem = (DataView)this.dgList.DataSource;
            string panelproductid = rowitem[currRowIndex][CConstants.CCONSTANTSTRING.PANEL_PRODUCT_ID].ToString();

            // Starts as an empty status object; a null result from the web-bridge call falls into
            // the IDS_Offline branch below.
            WebbridgeCloudStatus cloudStatus = new WebbridgeCloudStatus();

            if (!string.IsNullOrEmpty(panelproductid))
            {
                WebBridgeServiceHandler webBridgeHandler = new WebBridgeServiceHandler();
                await Task.Run(async () =>
                {
                    cloudStatus = await webBridgeHandler.GetCloudPanelDetails(panelproductid);
                });

                // The fetched status sets the row's cloud icon as UpdateCurrentRowWithCloudStatus
                // does: registered and connected gives IDS_Green_Circle, registered without a
                // connection gives IDS_Online, and anything else gives IDS_Offline.
                string onlineStatus = (cloudStatus != null && cloudStatus.onlineStatus != null) ? cloudStatus.onlineStatus.ToUpper() : string.Empty;
                // The status is upper-cased before it is compared with the two constants.
                rowitem[currRowIndex].BeginEdit();
                if (onlineStatus == RalsaRa.ConstantValues.WSServiceConstants.W_REGISTER)
                {
                    rowitem[currRowIndex]["IDS_CLOUD_ICON2"] = "IDS_Green_Circle";
                }
                else if (onlineStatus == RalsaRa.ConstantValues.WSServiceConstants.W_REGISTERNOTCONNECT)
                {
                    rowitem[currRowIndex]["IDS_CLOUD_ICON2"] = "IDS_Online";
                }
                else
                {
                    rowitem[currRowIndex]["IDS_CLOUD_ICON2"] = "IDS_Offline";
                }
                rowitem[currRowIndex].EndEdit();
            }
        }



        /// <summary>
        /// Three cases set up the status bar. If the TLS mapping differs, the online controls are
        /// hidden and a TLS error is queued. If OSKMapped is set, the status label, the user text
        /// and the login menu text are shown. Otherwise the online controls are hidden. The
        /// positions of the label and the error link are then set from which controls are visible.
        /// </summary>
        private void UpdateStatusBarOnlineService()
        {
            link_display_errors.Visible = false;
            RPSManager rPSManager = RPSManager.GetInstance();
            if (NetworkTest.OnlineServiceTLSDiffers)
            {
                link_label_manage_onine.Visible = false;
                lblISstatus.Visible = false;
                obtbOnlineStatus.Visible = false;
                link_display_errors.Visible = true;
                // Adds the error on every call while the TLS mapping differs, so the list can hold
                // repeats; the error-link handler shows each distinct message once.
                lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString("IDS_ERROR_ONLINE_SERVICE_TLS_MAPPING_DIFFERS"));
            }
            else if (rPSManager.OSKMapped)
            {
                lblISstatus.Visible = true;

                if (lstCIAMErrors.Count > 0 || lstRPSManagerErrors.Count > 0)
                {
                    link_display_errors.Visible = true;
                }
                else
                {
                    link_display_errors.Visible = false;
                }
                // The display name starts as CCommon.UPLOAD. When a CIAM email is known, it
                // becomes the text before the first '@' of that email.
                string name = CCommon.UPLOAD;
                if (string.IsNullOrEmpty(CIAMLogin.CIAMUserEmailAddress)) name = CCommon.UPLOAD;
                else
                {
                    int atPos = CIAMLogin.CIAMUserEmailAddress.IndexOf('@');
                    name = CIAMLogin.CIAMUserEmailAddress.Substring(0, atPos);
                }
                // The status-bar user text is "operator/name" when name is non-empty, otherwise
                // just the operator name.
                if (!string.IsNullOrEmpty(name)) sbpUser.Text = m_oLoggedOperator.UserName + "/" + name;
                else sbpUser.Text = m_oLoggedOperator.UserName;

                // The login menu text includes the CIAM name only when CiamAccessToken differs
                // from CCommon.UPLOAD.
                if (CIAMLogin.CiamAccessToken != CCommon.UPLOAD)
                    oMILoginLogout.Text = m_oResourceManger.GetResourceString("IDS_STRING_LOGOUT_LOGIN") + ": " + m_oLoggedOperator.UserName + "/" + name;
                else
                    oMILoginLogout.Text = m_oResourceManger.GetResourceString("IDS_STRING_LOGOUT_LOGIN") + ": " + m_oLoggedOperator.UserName;
            }
            else
            {
                link_label_manage_onine.Visible = false;
                lblISstatus.Visible = false;

                link_label_manage_onine.Text = NetworkTest.ONLINE_SERVICE_CONNECTED;
                lblISstatus.Visible = false;
                link_display_errors.Visible = false;
                obtbOnlineStatus.Visible = false;
            }


            // The status label is placed from the form's right edge: 430 pixels in when the error
            // link is visible, 380 when it is not. For example, a form 1200 wide puts it at 770 or
            // 820. The link is then placed at the label's right edge minus takeTenLines.
            if (link_display_errors.Visible)
            {
                lblISstatus.Left = this.Width - 430;
                link_display_errors.Left = lblISstatus.Left + lblISstatus.Width - takeTenLines;
            }
            else
            {
                lblISstatus.Left = this.Width - 380;
            }
            // The My Profile menu item is both shown and enabled from RPSManager's
            // CIAMSwitchtoUserHub, not from this class's static field of the same name.
            oMIMyProfile.Visible = RPSManager.GetInstance().CIAMSwitchtoUserHub;
            oMIMyProfile.Enabled = RPSManager.GetInstance().CIAMSwitchtoUserHub;
        }

        /// <summary>
        /// Forwards the menu click to PerformToolBarClick, so the menu item and the toolbar button
        /// share one code path.
        /// </summary>
        private void oMIManageBoschSecurityManager_Click(object sender, EventArgs e)
        {
            PerformToolBarClick(ToolBarItems.ManageBoschSecurityManager);

        }
        private void oMIMyProfile_Click(object sender, EventArgs e)
        {
            // Asks a new ServicePortalHandler to open the SSO My Profile page.
            ServicePortalHandler obj = new ServicePortalHandler();
            obj.SSOMyProfilePageURL();
        }

        /// <summary>
        /// On selection, points F1 help at the My Profile topic by setting the topic navigator and
        /// the keyword taken from the resources.
        /// </summary>
        private void oMIMyProfile_Select(object sender, EventArgs e)
        {
            m_oHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString("IDS_SSO_MYPROFILE_KEY"));
        }

        /// <summary>
        /// Same help setup as oMIMyProfile_Select, using the toolbar help keyword for this menu
        /// item.
        /// </summary>
        private void oMIManageBoschSecurityManager_Select(object sender, EventArgs e)
        {
            m_oHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString("IDS_SP_RAMV_TOOLBAR_KEY"));
        }

        #endregion
    }
    #endregion
}
