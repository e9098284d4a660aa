using ActivityLog;
using Ixdalin.AccountAssistant.Model;
using Ixdalin.AccountAssistant.MvvmAcctAssistant.Model;
using Ixdalin.AccountAssistant.MvvmAcctAssistant.Roots;
using Ixdalin.panelreports;
using Ixdalin.RpsSystemData.Interfaces;
using Ixdalin.RpsSystemData.Interfaces.Interfaces;
using CleanFlash;
using CommonPanel;
using IdentityModel.OidcClient;
using OTP;
using RAMV.ConfigurationSettings;
using RAMV.Controls;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.FirmwareParser;
using RAMV.FirmwareParserHelper;
using RAMV.RamVDataPointWrappers;
using RAMV.RAMVTypeLib;
using RAMV.UI;
using RAMV.UTIL;
using ResourceHandler;
using RPSCloud;
using RPSCellular;
using RalsaRa;
using RpsSecurityEncrypt;
using RpsTlb;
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
        private static bool m_bExit = false;
        public static bool AutomateRPSLogin = false;

        /// <summary>
        /// Static, so errors collected by any instance stay until removed; the errors link reads
        /// both lists.
        /// </summary>
        public static List<string> lstRPSManagerErrors = new List<string>();

        public static List<string> lstCIAMErrors = new List<string>();

        /// <summary>
        /// Chooses which token work the CIAM timer does on each tick.
        /// </summary>
        public static bool CIAMSwitchtoUserHub = false;

        
        /// <summary>
        /// Runs the edit-existing assistant for the account selected by SelectedKey and may then
        /// open the service portal for it. If the intro-pages choice changed, it is saved. Returns
        /// the assistant's exit action, or NoAction after showing a DB change error when anything
        /// fails.
        /// </summary>
        public Ixdalin.AccountAssistant.Model.ExitActions OpenAccountAssistant(object SelectedKey)
        {
            try
            {
                DataStorage.CAccountData selectedAccountData = (DataStorage.CAccountData)oCurrentList.Select(SelectedKey);
              
                RpsRepository rpsRepositoryProvider = new RpsRepository(m_oLoggedOperator.GUID);
                IRpsSystemDataRepository rpsSystemDataProvider = new RPSSystemConfiguration(m_oLoggedOperator.GUID);
                AccountAssistantResult result = null;

                Cursor.Current = Cursors.WaitCursor;
                bool hideintropages = m_oLoggedOperator.HideIntroPagesInAssistant;


                //Added for SSO and PS migration.
                RpsConfigurationServices.OAuthInfo oauthInfo = new RpsConfigurationServices.OAuthInfo();
                // The assistant receives the sign-in client and result as CIAMLogin holds them at
                // the moment of the call.
                oauthInfo.OidcClient = CIAMLogin._oidcClient;
                oauthInfo.LoginResult = CIAMLogin._objLoginResult;


                bool xciamEnabled = RPSManager.GetInstance().CIAMEnabled;
              
                bool xCBSenabled = RPSManager.GetInstance().AllowCBSAuthCloudPanelConnections;

     
                bool xServicePortalOnboarded = RPSManager.GetInstance().ServicePortalOnboarded;

                var accountAssistantOptions = new AccountAssistantOptions
                {
                    HideIntroPages = hideintropages,

                    OAuthInfo = oauthInfo,
                };

                // new Guid throws if RPSIdentifier is null or not a GUID. The outer catch reports
                // that as a DB change error and returns NoAction.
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

                accountAssistantOptions.OAuthApiKeyServiceSettings.Add(RpsConfigurationServices.GetAppConfig.SSOAccountThemePageURL(),
                   new OAuthApiKeyServiceSetting
                   {
                         AadName = AzureDevOpsConfig.Constants.EmptyString,
                       BaseUri = new Uri(RpsConfigurationServices.GetAppConfig.MyProfilePageURL()),
                       ClientId = RpsConfigurationServices.GetAppConfig.CIAMClientID(),
                       ClientSecret = RpsConfigurationServices.GetAppConfig.CIAMClientSecretvalue(),
                       ServiceIdentifier = RpsConfigurationServices.GetAppConfig.CIAMClientServiceIdentifierAccValue()
                   });


                accountAssistantOptions.AzureActiveDirectoryUri = new Uri(
                      RpsConfigurationServices.GetAppConfig.AzureActiveDirectoryUri());
                accountAssistantOptions.Tenant = RpsConfigurationServices.GetAppConfig.Tenant(); ;

                result = new EditExistingConfigurationAssistant(rpsRepositoryProvider,
                    rpsSystemDataProvider,
                    selectedAccountData.GUID,
                    accountAssistantOptions).StartAssistant();

                // A failure while launching the portal is swallowed by the inner catch, so the
                // preference is still saved and the exit action still returned.
                if (result.LaunchPortals)
                {
                    string panelName = selectedAccountData.Name;
                    string panelidentifier = result.ConfigurationId.ToString();
                    String[] accountnumbers = selectedAccountData.AccountID.ToString().Split(',');                   
                    String RomRevision = selectedAccountData.RomRevision;
                    string cellulardeviceid = result.CellularPortalMetadata.DeviceId;
                    string cloudpanelId = result.CloudPortalMetadata.CloudId;
                    string panelType = selectedAccountData.Type;

                    try
                    {
                        this.Cursor = Cursors.WaitCursor;
                        // Connectivity is checked before the certificates; the portal starts only
                        // when both checks pass.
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
                            ServicePortalHandler servicePortalObject = new ServicePortalHandler();
                            servicePortalObject.PanelName = panelName;
                            servicePortalObject.AccountGUID = panelidentifier;
                            servicePortalObject.FirmwareVersion = RomRevision;
                            // The first comma-separated part is used only when AccountID splits
                            // into two or more parts. A single value leaves the account number
                            // empty, e.g. "12,34" gives "12" but "12" gives "".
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

                Cursor.Current = Cursors.Default;
                try
                {


                    // The operator record is written only when the user changed the setting. The
                    // in-memory flag is updated first, so the catch below restores it and memory
                    // keeps matching the database.
                    if (hideintropages != result.HideIntroPages)
                    {
                        m_oLoggedOperator.HideIntroPagesInAssistant = result.HideIntroPages;
                        COperatorData OperatorDataBeforeUpdation = COperatorData.Create();
                        // The record written back is the one read from the database, so its other
                        // stored fields are saved unchanged.
                        OperatorDataBeforeUpdation = (COperatorData)CDatabaseManager.GetInstance().GetRecord(DataType.OperatorAccount, m_oLoggedOperator.GUID);
                        OperatorDataBeforeUpdation.HideIntroPagesInAssistant = result.HideIntroPages;
                        CDatabaseManager.GetInstance().SetRecord(DataType.OperatorAccount, OperatorDataBeforeUpdation);
                    }
                    return result.ActionOnExit;
                }
                catch (Exception dbex)
                {
                    // Roll back the in-memory flag to the value the assistant opened with.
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
            bool hasProxyWSRecord = (DataRow)CDatabaseManager.GetInstance().GetRecord(DataType.ProxyWS, m_oLoggedOperator.GUID.ToString()) != null;

            // The three lists are reloaded only when this operator has a ProxyWS record; otherwise
            // they keep their current contents.
            if (hasProxyWSRecord)
            {
                oOperatorWSCredentialsSetting = COperatorWSCredentialsSetting.GetInstance(m_oLoggedOperator.GUID);
                // Each list is cleared before filling, so it holds exactly the current database
                // rows. A null table leaves it empty.
                oOperatorWSCredentialsSetting.m_oOperatorWSCredentialsSetting.Clear();
                DataTable oDataTableOperatorWSCredentials;
                m_oResourceManger = CResourceManger.GetInstance();
                oDataTableOperatorWSCredentials = CDatabaseManager.GetInstance().GetDataTable(TableType.OperatorWSCredentials, ConditionType.OperatorGuid, m_oLoggedOperator.GUID);
                if (oDataTableOperatorWSCredentials != null)
                {
                    foreach (DataRow dr in oDataTableOperatorWSCredentials.Rows)
                    {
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
                // Proxy rows are read for all operators; the two credential tables are filtered by
                // this operator's GUID.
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
                oDataTableOperatorProxyCredentials = CDatabaseManager.GetInstance().GetDataTable(TableType.OperatorProxyCredentials, ConditionType.OperatorGuid, m_oLoggedOperator.GUID);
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
        /// Returns the auto-renew flag of the cloud panel's first service state. Returns false when
        /// the cloud connection is not OK, the panel is not found, or it has no service states.
        /// </summary>
        public bool CheckIfSubscriptionActivated(string ClouID)
        {
            var returnresult = false;

            var cloudservice = new CloudRestfulService();
            cloudservice.ProtocolVersion = RpsConfigurationServices.GetAppConfig.ApplicationRPSVersion();
            cloudservice.ClientID = RpsConfigurationServices.GetAppConfig.ClientID();

            cloudservice.GetOnlyCBSDetails(GetCBSInformation());
            string errorstr = string.Empty;
            // Preset so that if TestCloudConnection leaves the status untouched, it is not OK and
            // the method returns false.
            status = CloudRestfulService.CloudConnectionStatus.CBS_ERROR_INVALID_PRODUCTKEY;



            cloudservice.TestCloudConnection(ref errorstr, ref status);

            if (status == CloudRestfulService.CloudConnectionStatus.CBS_STATUS_OK)
            {
                //Check if the panel already exists in the CBS
                var cloudpaneldetails = cloudservice.GetCloudPanelDetails(ClouID);
                if (cloudpaneldetails != null && cloudpaneldetails.serviceStates != null
                    && cloudpaneldetails.serviceStates.Length > 0)
                {
                    // Only the first service state decides the result.
                    returnresult = System.Convert.ToBoolean(cloudpaneldetails.serviceStates[0].autoRenew);

                }
            } return returnresult;
        }



        /// <summary>
        /// The preference is set in memory before the database write. If the write fails, the
        /// message is shown, and the memory value and the status timer still follow the checkbox.
        /// </summary>
        private void chkEnableCloud_CheckedChanged(object sender, System.EventArgs e)
        {
            bool enable = false;
            if (chkEnableCloud.Checked)
                enable = true;

            m_oLoggedOperator.EnableCloudRefresh = enable;


            try
            {
                CDatabaseManager.GetInstance().SetRecordEnableCloudRefresh(DataType.OperatorAccount, m_oLoggedOperator);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.InnerException.Message);
            }


            if (chkEnableCloud.Checked)
                tmrCloudStatus.Enabled = true;
            else
                tmrCloudStatus.Enabled = false;
        }

        /// <summary>
        /// Opens the assistant on the online-service row, if one is found. FirmwareUpgrade and
        /// ReportsToolTab exits perform their action and reopen the assistant; any other exit ends
        /// the loop. Exceptions are dropped and the cursor is always reset.
        /// </summary>
        private async void link_label_manage_onine_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {

                Cursor = Cursors.WaitCursor;
                object oSelectedKey;
                int iRet = 1;
                int countFound = 0;
                FindRowByName(lstDevices, CResourceManger.GetInstance().GetResourceString(CCruxDialog.IDS_S_LT_O_ONLINE_SERVICE, CCruxDialog.IDS_S_LT_O_ONLINE_SERVICE), colName, ref iRet, ref countFound);
                // A negative iRet means no row with that name was found.
                if (iRet >= 0)
                {

                    m_oCurrentRow = iRet;
                    oSelectedKey = lstDevices.Item(m_oCurrentRow, colKey);
                    m_oCurrentCell = new CCellStructure(m_oCurrentRow, colKey);

                    bool accountAssistantExit = false;
                    while (!accountAssistantExit)
                    {
                        Ixdalin.AccountAssistant.Model.ExitActions exitAssistantAction = OpenAccountAssistant(oSelectedKey);
                        if (exitAssistantAction == Ixdalin.AccountAssistant.Model.ExitActions.FirmwareUpgrade)
                        {
                            new ServicePortalHandler().VisitRPS2Wiki();
                        }
                        else if (exitAssistantAction == Ixdalin.AccountAssistant.Model.ExitActions.ReportsToolTab)
                        {
                            // The first tab is selected before the assistant reopens.
                            tabIndex.SelectedIndex = 0;
                        }
                        else
                        {
                            accountAssistantExit = true;
                        }
                    }
                    Cursor.Current = Cursors.Default;
                    return;

                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

            }
            catch (System.Exception ex)
            {
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }


        private void link_display_errors_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (lstRPSManagerErrors.Count > 0 || lstCIAMErrors.Count > 0)
            {
                StringBuilder errorMessage = new StringBuilder();

                // The set drops messages reported by both sources or added more than once; with
                // both lists empty nothing is shown.
                HashSet<string> mergeAllExceptionMessages = new HashSet<string>();

                foreach (string strMessage in lstRPSManagerErrors) { mergeAllExceptionMessages.Add(strMessage); }
                foreach (string strMessage in lstCIAMErrors) { mergeAllExceptionMessages.Add(strMessage); }

                foreach (string strMessage in mergeAllExceptionMessages)
                {
                    // Count is taken after duplicates are merged, so two identical messages still
                    // show as one plain line. Two or more distinct messages are each shown as a
                    // bullet.
                    if (mergeAllExceptionMessages.Count == 1)
                        errorMessage.Append(strMessage + "\r\n");
                    else
                        errorMessage.Append("\r\n\u2022 " + strMessage + "\r\n");
                }

                CMessageBox.Show(errorMessage.ToString(), EW_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Acts only while CIAM is enabled, not disabled, and a security token is present. Until
        /// the switch to the user hub, it refreshes the service-portal OTP details; afterwards it
        /// fetches the user-portal access token instead.
        /// </summary>
        private async void tmrCIAMToken_Tick(object sender, EventArgs e)
        {
            //Enable check CIAM Login based on website portal configurations
            if (RPSManager.GetInstance().CIAMEnabled & !RPSManager.GetInstance().DisableCiamlogin && CIAMLogin.CIAMSecurityToken != AzureDevOpsConfig.Constants.EmptyString)
            {

                //Lets generate and store OTP token for ServicePortalUI.
  
                if (!CCruxDialog.CIAMSwitchtoUserHub)
                {
                
                try
                {
                   
                    //Lets get the user OTP details for PPS
                    UI.UIDelegates.CIAMLoginDelegate ciamDelegateFunction = new UI.UIDelegates.CIAMLoginDelegate(ServicePortalUI.SetInfoForServicePortal);
                    // Both handlers run in order with the same ID; if the first one throws, the
                    // second is skipped and the catch below runs.
                    ciamDelegateFunction += ServicePortalUI.DecryptandExtractUserOTPInformation;                 
                    ciamDelegateFunction(CIAMLogin.CIAMBosUUID );
                    // Added for getting the OTP for PPS ENDS                    
                }
                                catch(Exception ez)
                {
                    //Lets Log the Info
                    string loggedinBosUID = "Logged in BosUID is:" + CIAMLogin.CIAMBosUUID;                 
					
					// The logging is guarded separately because an exception leaving this async
					// void handler has no caller to catch it.
					try
                    {

						if(CIAMLogin._objLoginResult!=null)
						{
						  loggedinBosUID = "Logged in BosUID is:" + CIAMLogin._objLoginResult.User.FindFirst(AzureDevOpsConfig.Constants.LoggedInBosUID)?.Value;
						  CErrorLog.GetInstance().ShowMessage(new RAMVException(AzureDevOpsConfig.Constants.LoggedInBosUID+"nocontext_OTP Extraction timer",new Exception(loggedinBosUID)));
						}
						else
							{
									loggedinBosUID = "Logged in BosUID is:00000000-0000-0000-0000-000000000000";
									 CErrorLog.GetInstance().ShowMessage(new RAMVException(AzureDevOpsConfig.Constants.LoggedInBosUID+"nocontext_OTP Extraction timer",new Exception(loggedinBosUID)));
							}
						//Lets log the error to the Custom events API
						object[] parms;
						parms = new object[] { CIAMLogin.CIAMBosUUID, RPSManager.GetInstance().UserName };                         
						LogEvent(AzureDevOpsConfig.Constants.ErrorinRetrievingOTP, parms, true, true);



                    }
					catch(Exception otpex)
					{
						string Exceptionmessage = "Error:"+otpex.Message;
						CErrorLog.GetInstance().ShowMessage(new RAMVException(otpex.StackTrace+" nocontext_OTP Extraction timer",new Exception(Exceptionmessage)));
					}
                }
                }
                else
                {
                     ServicePortalUI.GetUserPortalInfoAccessToken();
                }
            }
            //Enable Check CIAM Login based on Website portal configurations ENDS
        }


        /// <summary>
        /// Sets the visibility of the online-service status bar items and the user texts. A TLS
        /// mismatch hides the status items and shows only the errors link. Without an OSK mapping,
        /// all of them are hidden.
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
                // This adds the message again on every call; the error display merges the
                // duplicates.
                lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(IDS_S_ST_O_SSO_TLS_Version_Differs, IDS_S_ST_O_SSO_TLS_Version_Differs_Message));
            }
            //End: If Relying Party and System TLS version differes, then error

            else if (objRPSManager.OSKMapped == true)
            {
                lblISstatus.Visible = true;

                // The errors link is shown whenever either error list holds anything, including
                // messages from earlier calls.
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
                    // The display name is the text before the '@', e.g. "a.b@domain" gives "a.b".
                    int atSignIndex = CIAMLogin.CIAMUserEmailAddress.IndexOf('@');
                    sLoggedInDisplayName = CIAMLogin.CIAMUserEmailAddress.Substring(0, atSignIndex);
                }

                if (!string.IsNullOrEmpty(sLoggedInDisplayName))
                    sbpUser.Text = m_oLoggedOperator.UserName + " (" + sLoggedInDisplayName;
                else
                    sbpUser.Text = m_oLoggedOperator.UserName;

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

            if (link_display_errors.Visible)
            {
                // With the errors link shown, the label sits 280 px plus 150 from the right edge,
                // e.g. width 1200 gives 770, otherwise 820. The link overlaps the label's right
                // end by 10 px.
                lblISstatus.Left = this.Width - 150 - 280;
                link_display_errors.Left = lblISstatus.Left + lblISstatus.Width - 10;
            }
            else
                lblISstatus.Left = this.Width - 150 - 230;

            // My Profile follows RPSManager's CIAMSwitchtoUserHub, not the static field of this
            // class that steers the token timer.
            oMIMyProfile.Visible = RPSManager.GetInstance().CIAMSwitchtoUserHub;
            oMIMyProfile.Enabled = RPSManager.GetInstance().CIAMSwitchtoUserHub;
        }


        private void oMIManageIxdalinSecurityManager_Click(object sender, System.EventArgs e)
        {
            PerformToolBarClick(ToolBarItems.ManageIxdalinSecurityManager);
        }


        private void oMIMyProfile_Click(object sender, System.EventArgs e)
        {
            ServicePortalHandler servicePortalObject = new ServicePortalHandler();
            servicePortalObject.SSOMyProfilePageURL();
        }

        private void oMIMyProfile_Select(object sender, EventArgs e)
        {
            m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(IDS_S_HT_MYPROFILE, IDS_S_HT_MYPROFILE_DETAIL));
        }


        private void oMIManageIxdalinSecurityManager_Select(object sender, System.EventArgs e)
        {
            m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(IDS_S_HT_MANAGEONLINEACCOUNT, IDS_S_HT_MANAGEONLINEACCOUNT_DETAIL));
        }

    }
}
