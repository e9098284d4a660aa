/*
 * Handles a template dialog's cloud actions for the typed panel: registering it with the cloud
 * service, refreshing its online status through a web bridge, and unregistering it. Each action
 * runs its guards first (feature flag, non-empty panel name, internet reachability, cloud ID
 * validation) and makes remote calls only after they pass. Results go into the shared
 * AccountPanelMappingData of m_oTemplateData (IsConnected, IsRegistered, LicenseExpire, RSCToken)
 * and are shown in the status labels. Registration runs only when
 * AllowCBSAuthCloudPanelConnections is true, and unregistration only when it is false.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;

using RAMVTypeLib;


using RAMV.UTIL;
using RAMV.CommonForms;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.RAMVGlobalSetting;
using Encryption;

using RalsaRa;
using RPSCloud;
using RPSCloud.FirmwareUpgradeService;
using RPSCloud.JSONObjects;
using RPSCloud.Utility;
using RPSCloud.AccountProvision;
using RPSCloud.TokenRegistration;
using ExceptionHandler;

using System.Dynamic;
using Newtonsoft.Json;

using System.Security.Cryptography;

using RPSCloud.Exceptions;
using RPSCloud.WebResponseModels;
using static RPSCloud.CloudRestfulService;
using Bosch.AccountAssistant;
using RAMV.ApplicationHealthCheck;
using static ReceiverProgrammingServices.ConfigurationSettings.GlobalConstants;

using System.Net.Http;
using System.Runtime.Remoting.Channels;

namespace RAMV
{
    /// <summary>
    /// This class is responsible for displaying account data and doing CRUD operation with account data.
    /// this class depends on data provider to feed and save data.
    /// This class provide all Account data crud operations.
    /// </summary>
    /// 
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
       
        /// <summary>
        /// Function is used to check and register the service
        /// </summary>
        public async void CheckClickRegisterService()
        {
            // Registration is only offered when CBS-authenticated cloud panel connections are
            // allowed. This guard runs before any button is disabled, so returning here needs no
            // cleanup.
            if (!CloudRestfulService.AllowCBSAuthCloudPanelConnections)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_PANEL_REGISTER_CLOUDPANELUSINGCBS_WARNING, ResourceOptionConstants.ID_PANEL_REGISTER_CLOUDPANELUSINGCBS_WARNING_DEFAULT), ResourceOptionConstants.ID_REGISTER_ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A stored RSC token belongs to the panel ID saved in the mapping. If the user has
            // typed a different product ID, the token is cleared so it is not carried over to the
            // new panel. An empty stored PanelID keeps the token.
            if (!string.IsNullOrEmpty(m_oTemplateData.AccountPanelMappingData.PanelID) && m_oTemplateData.AccountPanelMappingData.PanelID != txtPanelProductID.Text)
            {
                m_oTemplateData.AccountPanelMappingData.RSCToken = ResourceOptionConstants.CONST_EMPTY_STRING;
            }
            //Added for CRM-114779(disable register and refresh btns when data is loading ...)
            btnRegister.Enabled = false;
            btnRefresh.Enabled = false;
            btnMobileRegister.Enabled = false;
            //CRM-109167
            this.Cursor = Cursors.WaitCursor;
            // isNewPanel starts true and is set to false only on the registration paths taken with
            // an active subscription. At the end it chooses between the register-success message
            // and the update-success message.
            bool isNewPanel = true;
            // Every exit from this try passes through the finally block, including the early
            // returns for validation. That block restores the cursor and re-enables the register
            // and refresh buttons disabled above.
            try
            {
                // The Control cast reads the base Text property. An empty panel name stops
                // registration before any network access.
                if (((Control)txtPanelName).Text == ResourceOptionConstants.CONST_EMPTY_STRING)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_PANELNAME_VALIDATION_ERROR, ResourceOptionConstants.ID_PANELNAME_VALIDATION_ERROR_DEFAULT), m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_WARNING_TITLE, ResourceOptionConstants.ID_WARNING_TITLE_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Internet reachability is checked before ValidateClouID and the proxy test, so a
                // user without a connection gets the connection message instead of a proxy error.
                if (!NetworkTest.CheckInternetavailability())
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_RPSCLOUD_CONNECTIONERROR, ResourceOptionConstants.ID_RPSCLOUD_CONNECTIONERROR_DEFAULT), ResourceOptionConstants.ID_REGISTER_ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!this.ValidateClouID())
                {
                    return;
                }

                //Test Proxy Connection and throw appropriate error - Start
                WebProxyTest oWebProxyTest = new WebProxyTest();
                // The CBS connection settings returned here drive the proxy test. Any result other
                // than NoProxyIssues is mapped to a CloudConnectionStatus and displayed, and
                // registration stops.
                WSStateInfo objCBSInformation = this.GetCBSInformation();
                WebProxyTest.ProxyConnectionStatus proxyStatus = oWebProxyTest.TestProxyConnection(false, objCBSInformation.UseProxy, objCBSInformation.ProxyURL, objCBSInformation.ProxyPort, objCBSInformation.UseDefaultCredentials, objCBSInformation.ProxyUser, objCBSInformation.ProxyPassword, objCBSInformation.ProxyDomain);
                if (proxyStatus != WebProxyTest.ProxyConnectionStatus.NoProxyIssues)
                {
                    // The starting value is overwritten by the conversion on the next line.
                    CloudConnectionStatus convertProxStatus = CloudConnectionStatus.ProxyAuthenticationRequired;//use proxy status and displayprogress using the proxystatus
                    convertProxStatus = ConvertProxystatustoCBSStatus(proxyStatus);
                    DisplayProxyStatus(convertProxStatus);
                    return;
                }
                //Test Proxy Connection and throw appropriate error - End

                //Placed the below line to not make internet connection within the constructor otherwise there is no option for the users to cancel the operation.
                // 2 Lines added to get CBD Information and test that the OSSUI applicatin is reachable before trying to register.
                CloudRestfulService oCloudRequestService = new CloudRestfulService();
                // The protocol version and client ID are set on the service before
                // GetOnlyCBSDetails and TestCloudConnection use it.
                oCloudRequestService.ProtocolVersion = CommonAppUtils.ClientProtocolVersion;
                oCloudRequestService.ClientID = ResourceOptionConstants.CBS_CLIENTID_VALUE;

                //To connect CBS and OSS using the certificate
                oCloudRequestService.GetOnlyCBSDetails(GetCBSInformation());

                string errMsg = string.Empty;
                // cloudStatus starts as a failure value. Unless TestCloudConnection sets it to
                // NoProxyIssues through the ref parameter, the else branch displays that status
                // instead of registering.
                CloudConnectionStatus cloudStatus = CloudConnectionStatus.ProxyAuthenticationRequired;

                oCloudRequestService.TestCloudConnection(ref errMsg, ref cloudStatus);

                if (cloudStatus == CloudConnectionStatus.NoProxyIssues)
                {
                    JSONPanelDetail objPanelDetail = null;
                    // Only the first entry of a comma-separated AccountID is sent, so for "12,34"
                    // the registration uses "12". An AccountID without commas yields a one-element
                    // array holding the whole value.
                    string[] accountid = m_oTemplateData.AccountID.Split(',');

                    try
                    {
                        // The subscription state chooses the registration call. With an active
                        // subscription the call omits the fifth argument and counts as an update.
                        // Otherwise it passes true and leaves isNewPanel true.
                        bool isSubscriptionActivated = await CheckIfSubscriptionActivated();
                        if (isSubscriptionActivated)
                        {
                            // When the mobile button shows the enable text, re-registering also
                            // calls DeleteTokenFromCBS, so the user must confirm with OK. Cancel
                            // returns without registering, and the finally block still restores
                            // the buttons.
                            if (btnMobileRegister.Text == ResourceOptionConstants.CONST_WEBINTERFACE_ENABLE)
                            {
                                if (System.Windows.Forms.MessageBox.Show(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_ENABLE_WI_QUESTION, ResourceOptionConstants.ID_ENABLE_WI_QUESTION_DEFAULT), ResourceOptionConstants.ID_WARNING_TITLE_DEFAULT, MessageBoxButtons.OKCancel,
                                       MessageBoxIcon.Question) == DialogResult.OK)
                                {
                                    objPanelDetail = oCloudRequestService.RegisterCloudService(txtPanelProductID.Text, ((Control)txtPanelName).Text, accountid[0], m_oTemplateData.PanelDestination);
                                    isNewPanel = false;   //To stop showing registration success message

                                    DeleteTokenFromCBS(oCloudRequestService);

                                    btnMobileRegister.Text = ResourceOptionConstants.CONST_WEBINTERFACE_DISABLED;

                                    // The mapping is written to the database only when it carries
                                    // a panel ID, and only on this confirmed path.
                                    if (m_oTemplateData.AccountPanelMappingData.PanelID != ResourceOptionConstants.CONST_EMPTY_STRING)
                                    {
                                        CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, m_oTemplateData.AccountPanelMappingData);
                                    }

                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                objPanelDetail = oCloudRequestService.RegisterCloudService(txtPanelProductID.Text, ((Control)txtPanelName).Text, accountid[0], m_oTemplateData.PanelDestination);
                                isNewPanel = false;
                            }
                        }
                        else
                        {
                            objPanelDetail = oCloudRequestService.RegisterCloudService(txtPanelProductID.Text, ((Control)txtPanelName).Text, accountid[0], m_oTemplateData.PanelDestination, true);
                        }
                    }
                    catch (CBSRestException ex)
                    {
                        // Only proxy-authentication failures are handled here. Any other
                        // CBSRestException is rethrown to the outer handler, which converts its
                        // connection status and displays it.
                        if (ex.ConnectionStatus != RPSCloud.Enums.CBSEnums.ConnectionStatus.ProxyAuthenticationRequired)
                        {
                            throw;
                        }
                        // After a proxy authentication failure the panel is treated as registered
                        // but not connected, and the method returns without a success message.
                        m_oTemplateData.AccountPanelMappingData.IsConnected = false;
                        m_oTemplateData.AccountPanelMappingData.IsRegistered = true;
                        lblLicenseStatusValue.Text = ResourceOptionConstants.CONST_EMPTY_STRING;

                        cloudStatus = ConvertConnectionStatustoCBSStatus(ex.ConnectionStatus);
                        DisplayPanelCloudStatus(cloudStatus);
                        return;
                    }
                    if (objPanelDetail != null)
                    {
                        // connected and hasValidLicense come from the service reply and are
                        // converted with Convert.ToBoolean. IsRegistered therefore reflects the
                        // license, not just the success of the registration call.
                        m_oTemplateData.AccountPanelMappingData.IsConnected = Convert.ToBoolean(objPanelDetail.connected);
                        m_oTemplateData.AccountPanelMappingData.IsRegistered = Convert.ToBoolean(objPanelDetail.hasValidLicense);

                        if (m_oTemplateData.AccountPanelMappingData.IsRegistered)
                        {
                            CultureInfo enUS = CultureInfo.InvariantCulture;
                            
                            // Check if expirationDate is null        // crm 137998
                            if (!string.IsNullOrEmpty(objPanelDetail.expirationDate))
                            {
                                string expirationDate = objPanelDetail.expirationDate;

                                // ParseExact with the invariant culture requires the service's
                                // date to match the configured format exactly. A mismatch throws
                                // FormatException, which the outer general handler logs and
                                // reports, and the success message is skipped.
                                DateTime parsedDate = DateTime.ParseExact(expirationDate, ResourceOptionConstants.CONST_DATE_FORMAT_MONTHDD_YEARDDDD, enUS);
                                m_oTemplateData.AccountPanelMappingData.LicenseExpire = parsedDate;
                            }
                            else
                            {
                                // With no expiration date, the label and the stored expiry are
                                // cleared rather than left over from an earlier panel.
                                lblLicExpireDatevalue.Text = ResourceOptionConstants.CONST_EMPTY_STRING;
                                m_oTemplateData.AccountPanelMappingData.LicenseExpire = null;
                            }
                        }

                        // The panel shows as connected only when it is both licensed and online. A
                        // connected panel without a valid license shows as not connected.
                        if (m_oTemplateData.AccountPanelMappingData.IsRegistered && m_oTemplateData.AccountPanelMappingData.IsConnected)
                        {
                            lblConnectStatusValue.Text = ResourceOptionConstants.CONST_PANEL_CONNECTED_STATUS;// "Connected";
                        }
                        else
                        {
                            lblConnectStatusValue.Text = ResourceOptionConstants.CONST_PANEL_NOTCONNECTED_STATUS;// "NotConnected";
                        }
                        //CRM92503: Panel License Status Displayed when configuration is Changed instead of "Status Yet To Be determined"
                        lblLicenseStatusValue.Text = ResourceOptionConstants.CONST_EMPTY_STRING;

                        // Check if the user is a subscriber first   // crm 137998
                        bool isSubscriptionStillActivated = await CheckIfSubscriptionActivated();
                        if (isSubscriptionStillActivated)
                        {
                            lblLicenseStatusValue.Text = ResourceOptionConstants.CONST_PANELLICENSE_STATUS_ACTIVATED; // "Activated";
                        }
                        else
                        {
                            if (cloudStatus == CloudConnectionStatus.CBSTokenRequestThrottled) //Display budget exceeded
                            {
                                lblLicenseStatusValue.Text = ResourceOptionConstants.CONST_PANELLICENSE_STATUS_BUDGETEXCEEDED;
                                return;
                            }
                            else if (m_oTemplateData.AccountPanelMappingData.LicenseExpire != null && m_oTemplateData.AccountPanelMappingData.LicenseExpire >= DateTime.Now.Date)
                            {
                                // LicenseExpire can hold null, so after the null check it is
                                // turned into a DateTime through a string round trip before
                                // today's date is subtracted.
                                DateTime dt = Convert.ToDateTime(Convert.ToString(m_oTemplateData.AccountPanelMappingData.LicenseExpire));
                                // Days are counted from midnight today. For an expiry with no time
                                // of day set ten days ahead, this gives 10, and the label becomes
                                // the registered prefix, then 10, then the days suffix. An expiry
                                // of today gives 0 and shows the expiring text.
                                double dbDaysLeft = (dt - DateTime.Now.Date).TotalDays;

                                if (dbDaysLeft > 0)
                                {
                                    lblLicenseStatusValue.Text = ResourceOptionConstants.ID_PANELLICENSE_STATUS_REGISTERED_POSITIVE + dbDaysLeft + ResourceOptionConstants.CONST_DAYS;
                                }
                                else
                                {
                                    lblLicenseStatusValue.Text = ResourceOptionConstants.ID_PANELLICENSE_STATUS_REGISTERED_EXPIRING;
                                }
                            }
                            else
                            {
                                // A missing or past expiry date falls through to the no-license
                                // status.
                                lblLicenseStatusValue.Text = ResourceOptionConstants.CONST_PANELLICENSE_STATUS_NOLICENSE;
                            }
                        }

                    }

                    // This is reached whether or not objPanelDetail was filled.
                    if (isNewPanel)
                    {
                        // isNewPanel is still true only on the path taken without an active
                        // subscription. That path reports a new registration, and every other
                        // completed path reports an update. Both messages are formatted with the
                        // typed product ID.
                        CMessageBox.Show(string.Format(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_PANEL_REGISTER_SUCCESS, ResourceOptionConstants.ID_PANEL_REGISTER_SUCCESS_DEFAULT), txtPanelProductID.Text), m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_WARNING_TITLE, ResourceOptionConstants.ID_WARNING_TITLE_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        CMessageBox.Show(string.Format(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_PANEL_UPDATE_SUCCESS, ResourceOptionConstants.ID_PANEL_UPDATE_SUCCESS_DEFAULT), txtPanelProductID.Text), m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_WARNING_TITLE, ResourceOptionConstants.ID_WARNING_TITLE_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // Declare Null
                    objPanelDetail = null;
                    accountid = null;
                }
                else
                {
                    // Any cloud test result other than NoProxyIssues is displayed, and nothing is
                    // registered.
                    DisplayPanelCloudStatus(cloudStatus);
                }
                //Null
                oCloudRequestService = null;
            }
            catch (CBSRestException ex)
            {
                // Connection errors from the CBS REST layer, including those rethrown from the
                // registration calls, are shown as a panel cloud status rather than a message box.
                // The starting value is replaced by the conversion.
                CloudConnectionStatus convertConStatus = CloudConnectionStatus.ProxyAuthenticationRequired;
                convertConStatus = ConvertConnectionStatustoCBSStatus(ex.ConnectionStatus);
                DisplayPanelCloudStatus(convertConStatus);
            }
            catch (Exception ex)
            {
                // Any other failure, such as a date parse error or a failed database save, is
                // logged and its message is shown to the user.
                CLogFileManager.GetInstance().WriteExceptionLog(ex, ResourceOptionConstants.ID_LOGFILE_GENERAL, ResourceOptionConstants.ID_LOGFILE_GATEWAY_STATUS);
                CMessageBox.Show(ex.Message, ResourceOptionConstants.ID_REGISTER_ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Added for CRM-114779(disable register and refresh btns when data is loading ...)
                this.Cursor = Cursors.Default;
                btnRegister.Enabled = true;
                btnRefresh.Enabled = true;
                // ToggleRegisterButtonText runs last, after the mapping flags have been updated.
                ToggleRegisterButtonText();
               
            }
        }
        /// <summary>
        /// Refreshes the panel's online status through the web bridge service and returns
        /// CBSLegacyway. That flag is set to true in three cases: the ping fails or the lookup
        /// fails while CBS connections are allowed, the panel is OSK-mapped but not OST-paired and
        /// CBS is allowed, or the panel is neither paired nor mapped. Passing Refreshclick as false
        /// suppresses the message boxes but keeps logging and label changes. This method only ever
        /// sets CBSLegacyway to true, so a value set earlier is returned unchanged.
        /// </summary>
        public async Task<bool> ClickRefreshButton(bool Refreshclick = true)
        {
            WebbridgeCloudStatus cloudStatus = new WebbridgeCloudStatus();
            WebBridgeServiceHandler objWebBridgeServiceHandler = new WebBridgeServiceHandler();

            if (IsOSTPaired)
            {

                try
                {
                    // A failed ping throws an exception. The catch below turns it into a None
                    // license status, a log entry and, when Refreshclick is true, a warning.
                    // CBSLegacyway is set before the throw, so the fallback survives it.
                    if (!objWebBridgeServiceHandler.PingWebBridgeService())
                    {
                        // CPANELS -1618

                        if (AllowCBSAuthCloudPanelConnections)
                        {
                            CBSLegacyway = true;

                        }

                        throw new Exception(ResourceOptionConstants.ID_WEBBRIDGE_SERVICES_STOPPED);
                    }

                    //CPANELS -1618
                    var fetchresults = Task.Run(() =>
                    {
                        // The lookup runs on a thread-pool task and blocks on its Result there, so
                        // awaiting the task keeps the UI thread free. cloudStatus is captured by
                        // the lambda and read after the await.
                        cloudStatus = objWebBridgeServiceHandler.GetCloudPanelDetails(txtPanelProductID.Text).Result;
                    });
                    await fetchresults;
                    //End

                    if (objWebBridgeServiceHandler.status == WebBridgeServiceHandler.CloudConnectionStatus.NotApplicable
                        && cloudStatus != null && !string.IsNullOrEmpty(cloudStatus.onlineStatus))
                    {
                        //BKAUTO375 - Add Log to check if Gateway API process completed
                        CLogFileManager.GetInstance().WriteLog(ResourceOptionConstants.ID_LOGFILE_GENERAL, ResourceOptionConstants.ID_LOGFILE_GATEWAY_STATUS, ResourceOptionConstants.ID_LOGFILE_GATEWAY_SUCCESS);

                        btnRefresh.Enabled = false;
                        btnMobileRegister.Enabled = false;

                        this.Cursor = Cursors.WaitCursor;

                        // Status values are compared after ToUpper, so the casing from the service
                        // does not matter. Operating and offline both mark the panel registered
                        // with an activated license and differ only in connection state. Any other
                        // value shows None and not connected, and leaves IsRegistered as it was.
                        try
                        {
                            CultureInfo enUS = CultureInfo.InvariantCulture;
                            // CRM82823:Panel status is showing as “Connected” for panels those are not connected
                            if (cloudStatus.onlineStatus.ToUpper() == ResourceOptionConstants.CONST_ONLINESTATUS_OPERATING)
                            {
                                m_oTemplateData.AccountPanelMappingData.IsConnected = true;
                                lblConnectStatusValue.Text = ResourceOptionConstants.CONST_PANEL_CONNECTED_STATUS;// "Connected";
                                //OSUI supporting these status values in coming months            //crm 137998
                                lblLicenseStatusValue.Text = ResourceOptionConstants.CONST_PANELLICENSE_STATUS_ACTIVATED; 
                                m_oTemplateData.AccountPanelMappingData.IsRegistered = true;
                            }
                            else if (cloudStatus.onlineStatus.ToUpper() == ResourceOptionConstants.CONST_ONLINESTATUS_OFFLINE)
                            {
                                m_oTemplateData.AccountPanelMappingData.IsConnected = false;
                                lblConnectStatusValue.Text = ResourceOptionConstants.CONST_PANEL_NOTCONNECTED_STATUS;// "NotConnected";
                                //OSUI supporting these status values in coming months           //crm 137998
                                lblLicenseStatusValue.Text = ResourceOptionConstants.CONST_PANELLICENSE_STATUS_ACTIVATED; 
                                m_oTemplateData.AccountPanelMappingData.IsRegistered = true;
                            }
                            else
                            {
                                lblLicenseStatusValue.Text = ResourceOptionConstants.CONST_PANELLICENSE_STATUS_NONE;// "None";
                                lblConnectStatusValue.Text = ResourceOptionConstants.CONST_PANEL_NOTCONNECTED_STATUS;// "NotConnected";
                                m_oTemplateData.AccountPanelMappingData.IsConnected = false;
                            }

                            /* Start CPANELS-1321 
                            [FRB] On the Template Manager screen, expiration date and connection status fields don’t display the updated data */
                            if (cloudStatus != null && !string.IsNullOrEmpty(cloudStatus.onlineStatus)) // crm 137998
                            {
                                // Convert.ToDateTime parses the fixed expiry constant using the
                                // current culture. The label shows the result in the default
                                // DateTime.ToString format.
                                DateTime parsedDate = Convert.ToDateTime(ResourceOptionConstants.CONST_DATE_EXPIRYDATE);
                                m_oTemplateData.AccountPanelMappingData.LicenseExpire = parsedDate;
                                lblLicExpireDatevalue.Text = parsedDate.ToString();
                            }
                            /* End CPANELS-1321*/
                        }
                        catch (Exception ex)
                        {
                            CLogFileManager.GetInstance().WriteExceptionLog(ex, ResourceOptionConstants.ID_LOGFILE_GENERAL, ResourceOptionConstants.ID_LOGFILE_GATEWAY_STATUS);
                        }
                        finally
                        {
                            // Disable Progress Bar on Forms
                            pbCBSStatusWait.Visible = false;
                            this.Cursor = Cursors.Default;
                            //End
                            // Added for CRM-114779(disable register and refresh btns when data is loading ...)
                            btnMobileRegister.Enabled = m_bAllowDataEdit;
                            // The buttons disabled above are re-enabled only if the dialog allows
                            // data editing.
                            btnRefresh.Enabled = m_bAllowDataEdit;
                            //End
                            if (!string.IsNullOrEmpty(m_oTemplateData.AccountPanelMappingData.PanelID) && m_oTemplateData.AccountPanelMappingData.PanelID != txtPanelProductID.Text)
                            {
                                // As in registration, a token tied to a different stored panel ID
                                // is dropped before it decides the button text.
                                m_oTemplateData.AccountPanelMappingData.RSCToken = ResourceOptionConstants.CONST_EMPTY_STRING;
                            }

                            // Check for Primary/Backup RSC Token and change button ("Disable" / "Enable") status accordingly
                            // after panel refresh
                            if (!string.IsNullOrEmpty(m_oTemplateData.AccountPanelMappingData.RSCToken))
                            {
                                // The mobile button text follows the token: a stored token gives
                                // the enable text, and no token gives the disabled text.
                                btnMobileRegister.Text = ResourceOptionConstants.CONST_WEBINTERFACE_ENABLE;
                            }
                            else
                            {
                                btnMobileRegister.Text = ResourceOptionConstants.CONST_WEBINTERFACE_DISABLED;
                            }
                        }
                        // BKAUTO375 - Add Log to check if Gateway API process completed - END
                        return CBSLegacyway;
                    }

                    // Reached when the web bridge status is not NotApplicable or no online status
                    // came back. An empty result gets an extra retrieval-failed log entry before
                    // the general failure log with the handler's status code.
                    if (cloudStatus == null || string.IsNullOrEmpty(cloudStatus.onlineStatus))
                    {
                        CLogFileManager.GetInstance().WriteLog(ResourceOptionConstants.ID_LOGFILE_CLOUD, ResourceOptionConstants.ID_LOGFILE_GATEWAY_STATUS, ResourceOptionConstants.ID_LOGFILE_GATEWAY_RETRIEVALFAILED);
                    }
                    //BKAUTO375 - Add Log to check if Gateway API process not completed

                    CLogFileManager.GetInstance().WriteLog(ResourceOptionConstants.ID_LOGFILE_CLOUD, ResourceOptionConstants.ID_LOGFILE_GATEWAY_STATUS, ResourceOptionConstants.ID_LOGFILE_GATEWAY_FAILED + Convert.ToString(objWebBridgeServiceHandler.statusCode));
                    // With CBS connections allowed, the failure is logged as a redirect and
                    // CBSLegacyway is set. Otherwise the user is warned when Refreshclick is true,
                    // and the license status shows None.
                    if (AllowCBSAuthCloudPanelConnections)
                    {
                        CLogFileManager.GetInstance().WriteLog(ResourceOptionConstants.ID_LOGFILE_GENERAL, ResourceOptionConstants.ID_LOGFILE_GATEWAY_STATUS, ResourceOptionConstants.ID_LOGFILE_GATEWAY_CBS_REIRECT);
                        CBSLegacyway = true;
                    }
                    else
                    {
                        if (Refreshclick)
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_PANEL_REFRESH_FAILURE, ResourceOptionConstants.ID_PANEL_REFRESH_FAILURE_DEFAULT), m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_WARNING_TITLE, ResourceOptionConstants.ID_WARNING_TITLE_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            CLogFileManager.GetInstance().WriteLog(ResourceOptionConstants.ID_LOGFILE_GENERAL, ResourceOptionConstants.ID_LOGFILE_GATEWAY_STATUS, ResourceOptionConstants.ID_LOGFILE_REFRESH_SUCCESS);
                        }
                        lblLicenseStatusValue.Text = ResourceOptionConstants.CONST_PANELLICENSE_STATUS_NONE;//"None";

                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the paired path, including the stopped-service exception
                    // thrown above, resets the license label to None and is logged. The warning
                    // appears only when Refreshclick is true.
                    lblLicenseStatusValue.Text = ResourceOptionConstants.CONST_PANELLICENSE_STATUS_NONE;//"None";
                    CLogFileManager.GetInstance().WriteExceptionLog(ex, ResourceOptionConstants.ID_LOGFILE_GENERAL, ResourceOptionConstants.ID_LOGFILE_GATEWAY_STATUS);
                    if (Refreshclick)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_PANEL_REFRESH_ERRORINFO, ResourceOptionConstants.ID_PANEL_REFRESH_ERRORINFO_DEFAULT), m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_WARNING_TITLE, ResourceOptionConstants.ID_WARNING_TITLE_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                // An unpaired panel that is OSK-mapped falls back to CBS only when CBS connections
                // are allowed. Otherwise the refresh fails, with a warning when Refreshclick is
                // true. A panel that is neither paired nor mapped always falls back to CBS.
                if (isOSKMapped)
                {
                    //CPANELS -1618

                    if (AllowCBSAuthCloudPanelConnections)
                    {
                        CBSLegacyway = true;

                    }
                    else
                    {
                        // CPANELS -2016 /CPANELS -720

                        if (Refreshclick)
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_PANEL_REFRESH_FAILURE, ResourceOptionConstants.ID_PANEL_REFRESH_FAILURE_DEFAULT), m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_WARNING_TITLE, ResourceOptionConstants.ID_WARNING_TITLE_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            //BKAUTO375 - Add Log to check cloud panel is not paired CBS/CBDE (not legacy way)
                            CLogFileManager.GetInstance().WriteLog(ResourceOptionConstants.ID_LOGFILE_GENERAL, ResourceOptionConstants.ID_LOGFILE_GATEWAY_STATUS, ResourceOptionConstants.ID_LOGFILE_CBSPAIR_FAILED);
                        }

                    }

                }
                else
                {
                    //BKAUTO375 - Add Log to check cloud panel is not paired CBS/CBDE (not legacy way)
                    CLogFileManager.GetInstance().WriteLog(ResourceOptionConstants.ID_LOGFILE_GENERAL, ResourceOptionConstants.ID_LOGFILE_GATEWAY_STATUS, ResourceOptionConstants.ID_LOGFILE_CBSPAIR_CBS);
                    CBSLegacyway = true;
                }
            }

            // Paths that do not set CBSLegacyway return it unchanged.
            return CBSLegacyway;
        }

        /// <summary>
        /// Function is used to Unregister the service
        /// </summary>
        public async void CheckClickUnregisterService()
        {
            // Unregistering mirrors registration: it is blocked when CBS-authenticated cloud panel
            // connections are allowed. It then checks the panel name, internet access and cloud ID
            // in that order. Unlike registration, it does not disable buttons or change the
            // cursor.
            if (CloudRestfulService.AllowCBSAuthCloudPanelConnections)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_PANEL_UNREGISTER_CLOUDPANELUSINGCBS_WARNING, ResourceOptionConstants.ID_PANEL_UNREGISTER_CLOUDPANELUSINGCBS_WARNING_DEFAULT), ResourceOptionConstants.ID_UNREGISTER_ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (((Control)txtPanelName).Text == ResourceOptionConstants.CONST_EMPTY_STRING)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_PANELNAME_VALIDATION_ERROR, ResourceOptionConstants.ID_PANELNAME_VALIDATION_ERROR_DEFAULT), m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_VALIDATION_ERROR, ResourceOptionConstants.ID_VALIDATION_ERROR_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!NetworkTest.CheckInternetavailability())
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_RPSCLOUD_CONNECTIONERROR, ResourceOptionConstants.ID_RPSCLOUD_CONNECTIONERROR_DEFAULT), ResourceOptionConstants.ID_UNREGISTER_ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!this.ValidateClouID())
            {
                return;
            }
            // Only an active subscription may unregister. Otherwise a warning is shown and nothing
            // is sent.
            bool isSubscriptionActivated = await CheckIfSubscriptionActivated();
            if (isSubscriptionActivated)
            {   //crm 137998
                lblLicenseStatusValue.Text = ResourceOptionConstants.CONST_PANELLICENSE_STATUS_ACTIVATED; // "Activated";
                // The service instance is stored in the m_oCloudRequestService field rather than a
                // local, so it stays reachable from other members after this call.
                m_oCloudRequestService = new CloudRestfulService();
                bool UnRegisterPanel = true;
                if (UnRegisterPanel)
                {
                    try
                    {
                        RefPanelDetailRequest clsPanelSearch = new RefPanelDetailRequest();
                        // The first comma-separated account ID is converted to an int inside the
                        // inner try. A non-numeric value throws there, and the inner handler
                        // reports it as an unregister failure.
                        string[] accountid = m_oTemplateData.AccountID.Split(',');

                        clsPanelSearch.PanelID = txtPanelProductID.Text;
                        // Unregister deacitivate the panel
                        try
                        {
                            // The success message and ClearCloudPanelDetails run only if
                            // UnRegisterCloudService returns without throwing, so a failed call
                            // leaves the displayed panel details in place.
                            m_oCloudRequestService.UnRegisterCloudService(txtPanelProductID.Text, Convert.ToInt32(accountid[0]));
                            CMessageBox.Show(String.Format(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_PANEL_UNREGISTER_SUCCESS, ResourceOptionConstants.ID_PANEL_UNREGISTER_SUCCESS_DEFAULT), txtPanelProductID.Text), m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_UNREGISTER_SUCCESS_TITLE, ResourceOptionConstants.ID_UNREGISTER_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Clean up the panel online status information
                            ClearCloudPanelDetails();
                        }
                        catch (Exception ex)
                        {
                            CMessageBox.Show(String.Format(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_PANEL_UNREGISTER_FAIL, ResourceOptionConstants.ID_PANEL_UNREGISTER_FAIL_DEFAULT), txtPanelProductID.Text), m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_UNREGISTER_ERROR_TITLE, ResourceOptionConstants.ID_UNREGISTER_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            else
            {

                CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_CLOUD_UNREGISTER_WARNING, ResourceOptionConstants.ID_CLOUD_UNREGISTER_WARNING_DEFAULT), m_oResourceManger.GetResourceString(ResourceOptionConstants.ID_WARNING_TITLE, ResourceOptionConstants.ID_WARNING_TITLE_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
