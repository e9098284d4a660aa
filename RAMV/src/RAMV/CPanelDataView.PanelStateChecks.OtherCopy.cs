/*
 * Three async void handlers check the panel whose product ID is typed in txtPanelProductID against
 * a cloud service and reflect the answer in the dialog. Each builds a WSStateInfo from
 * GetCBSInformation, tests the proxy with WebProxyTest, loads service settings with
 * GetOnlyCBSDetails and runs TestCloudConnection, going on only when both report NO_ERROR.
 * CheckPanelState runs these calls through Task.Run and uses the registered and
 * bServiceResponseReceived fields and the stored RSCToken to set the text and enabled state of
 * btnMobileRegister. SaveCBSDetailInWCF sends the panel name and first account number to the
 * service when they differ from the cloud copy. CheckingCloudStatus fills the connection and
 * license labels and the flags in m_oPanelData.AccountPanelMappingData. Because the methods are
 * async void, each catches its own exceptions, and callers cannot await them.
 */
namespace RAMV
{
    using System;
    using System.Linq;
    using System.Resources;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Ixdalin.AccountAssistant;
    using CefSharp.WinForms;
    using ConfigurationSettings;
    using RAMV.DataBaseManager;
    using RAMV.DataStorage;
    using RAMV.GlobalUtil;
    using RAMV.UTIL;
    using Resource;
    using RPSCloud;
    using RPSCloud.Exceptions;
    using RPSCloud.JSONObjects;
    using RalsaRa;

    /// <summary>
    /// Panel Manager Dialog
    /// </summary>
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        #region Private Methods

        /// <summary>
        /// Checks the panel state.
        /// </summary>
        private async void CheckPanelState()
        {
            // Any exception from the proxy test, the cloud calls or the subscription check ends in
            // the catch below, which only hides the wait indicator and sets the buttons again.
            try
            {
                // Reset on every run and set to true only when the cloud connection test returns
                // NO_ERROR. When the proxy test fails it stays false, so the unregistered path
                // later takes its token-based branch.
                this.bServiceResponseReceived = false;

                // Check whether proxy is on, if proxy is on, test the proxy connection and check the cloud status if proxy connection is okay.
                if (!string.IsNullOrEmpty(this.txtPanelProductID.Text.Trim()))
                {
                    // A single cbsInformation snapshot feeds both the proxy test and
                    // GetOnlyCBSDetails, so both see the same proxy and service settings.
                    RPSCloud.WebProxyTest proxyTest = new WebProxyTest();
                    WSStateInfo cbsInformation = this.GetCBSInformation();

                    // BVSO 17424 – DN25
                    WebProxyTest.ProxyConnectionStatus proxyStatus = WebProxyTest.ProxyConnectionStatus.NO_ERROR;

                    // The blocking proxy test runs on the thread pool, and the lambda writes its
                    // result into the captured local. The await resumes on the WinForms UI thread,
                    // so the code after it can touch controls.
                    await Task.Run(() => proxyStatus = proxyTest.TestProxyConnection(false,
                                                                                          cbsInformation.UseProxy,
                                                                                          cbsInformation.ProxyURL,
                                                                                          cbsInformation.ProxyPort,
                                                                                          cbsInformation.UseDefaultCredentials,
                                                                                          cbsInformation.ProxyUser,
                                                                                          cbsInformation.ProxyPassword,
                                                                                          cbsInformation.ProxyDomain));

                    // registered is reset only inside this branch. After a proxy error it keeps
                    // the value from an earlier run, and that value picks the registered or
                    // unregistered branch below.
                    if (proxyStatus == WebProxyTest.ProxyConnectionStatus.NO_ERROR)
                    {
                        // Starts as false and becomes true only when the service answered and the
                        // subscription check returns true.
                        this.registered = false;
                        CloudRestfulService cloudservice = new CloudRestfulService();
                        // Protocol version and client ID come from the CommonDefinitions singleton
                        // and must be set before any request is made through this service object.
                        cloudservice.ProtocolVersion = CommonDefinitions.GetInstance().CBSProtocolVersion;
                        cloudservice.ClientID = CommonDefinitions.GetInstance().ConsumerAppClient;

                        // Loads the service settings from the same snapshot before the connection
                        // is tested.
                        await Task.Run(() => cloudservice.GetOnlyCBSDetails(cbsInformation));

                        string strErrorMessage = string.Empty;
                        CloudRestfulService.CloudConnectionStatus cloudStatus = CloudRestfulService.CloudConnectionStatus.UNKNOWN_ERROR;
                        // The out parameters are assigned inside the lambda to the captured
                        // locals, which are read only after the await finishes.
                        await Task.Run(() => cloudservice.TestCloudConnection(out strErrorMessage, out cloudStatus));

                        if (cloudStatus == CloudRestfulService.CloudConnectionStatus.NO_ERROR)
                        {
                            // Marks that the service answered. The unregistered branch below
                            // relies on this to disable btnMobileRegister instead of offering
                            // token-based registration.
                            this.bServiceResponseReceived = true;

                            string[] Accountlist = this.m_oPanelData.AccountID.Split(',');

                            // Check if panel is already stored in the cloud.
                            if (await this.CheckIfSubscriptionActivated())
                            {
                                // Only an active subscription marks the panel as registered. The
                                // registered branch then shows the system update text on the CBS
                                // button.
                                this.registered = true;
                            }
                        }
                        else if (cloudStatus == CloudRestfulService.CloudConnectionStatus.INVALID_CPID)
                        {
                            //! BVSO-11901/Task#12586
                            if (RPSCloud.CloudRestfulService.CIAMEnabled)
                            {
                                // With CIAM enabled, an INVALID_CPID answer drops the token in
                                // memory. The mapping is written to the database only when its
                                // PanelID differs from ActivePanelTypeID.
                                this.m_oPanelData.AccountPanelMappingData.RSCToken = null;
                                if (this.m_oPanelData.AccountPanelMappingData.PanelID != CommonDefinitions.GetInstance().ActivePanelTypeID)
                                {
                                     CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, this.m_oPanelData.AccountPanelMappingData);
                                }
                               
                                this.btnMobileRegister.Enabled = false;
                            }

                            // The early return skips all button text logic below. The CBS button
                            // and btnMobileRegister keep whatever text they had before, and only
                            // these two labels change.
                            this.lblLicenseStatusValue.Text = CommonDefinitions.GetInstance().LicenseUnknown;
                            this.lblConnectStatusValue.Text = CommonDefinitions.GetInstance().NotConnected;
                            return;
                        }
                    }

                    // BVSO-20872
                    if (!registered)
                    {
                        // Unregistered panels get the update/register wording on the CBS button,
                        // taken from the resource manager with a fallback constant.
                        this.SetCBSButtonText(this.m_oResourceManger.GetResourceString(ResourceConstants.DT_UPDATE_REGISTER_BUTTON_INFO_STRING, ResourceConstants.DT_UPDATE_REGISTER_BUTTON_INFO_LABEL));

                        // True means the service was reached but no active subscription was found.
                        // btnMobileRegister then shows RegisterPanelAutomatic and stays disabled.
                        if (bServiceResponseReceived)
                        {
                            ///BVSO 18021 - VIP64 today
                            this.btnMobileRegister.Text = CommonDefinitions.GetInstance().RegisterPanelAutomatic;
                            this.btnMobileRegister.Enabled = false;

                            // For an OSK-mapped panel the token is also cleared. It is persisted
                            // under the same PanelID condition used for the INVALID_CPID case.
                            if (isOSKMapped)
                            {
                                this.m_oPanelData.AccountPanelMappingData.RSCToken = null;
                                if (this.m_oPanelData.AccountPanelMappingData.PanelID != CommonDefinitions.GetInstance().ActivePanelTypeID)
                                {
                                    CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, this.m_oPanelData.AccountPanelMappingData);
                                }

                                this.btnMobileRegister.Enabled = false;
                            }
                        }
                        else
                        {
                            // Reached when the service could not be queried. A stored PanelID that
                            // differs from the typed product ID clears RSCToken, so the
                            // RegisterPanelAutomatic text below is chosen.
                            if (!string.IsNullOrEmpty(this.m_oPanelData.AccountPanelMappingData.PanelID) && this.m_oPanelData.AccountPanelMappingData.PanelID != this.txtPanelProductID.Text)
                            {
                                this.m_oPanelData.AccountPanelMappingData.RSCToken = string.Empty;
                            }

                            // The button text depends on whether a token remains after the check
                            // above. A non-empty token shows AutomaticLicense, and an empty or
                            // null token shows RegisterPanelAutomatic.
                            if (!string.IsNullOrEmpty(this.m_oPanelData.AccountPanelMappingData.RSCToken))
                            {
                                this.btnMobileRegister.Text = CommonDefinitions.GetInstance().AutomaticLicense;
                            }
                            else
                            {
                                this.btnMobileRegister.Text = CommonDefinitions.GetInstance().RegisterPanelAutomatic;
                            }

                            this.btnMobileRegister.Enabled = true;
                            // The second assignment decides the final state, so the button follows
                            // m_bAllowDataEdit.
                            this.btnMobileRegister.Enabled = this.m_bAllowDataEdit;
                        }
                    }
                    else
                    {
                        // A registered panel gets the system update wording on the CBS button.
                        this.SetCBSButtonText(this.m_oResourceManger.GetResourceString(ResourceConstants.SO_SYSTEM_UPDATE_STRING, ResourceConstants.SO_SYSTEM_UPDATE_STRING_INFO_LABEL));

                        // Same token rule as the unregistered branch: a stored PanelID different
                        // from the typed product ID clears the token.
                        if (!string.IsNullOrEmpty(this.m_oPanelData.AccountPanelMappingData.PanelID) && this.m_oPanelData.AccountPanelMappingData.PanelID != this.txtPanelProductID.Text)
                        {
                            this.m_oPanelData.AccountPanelMappingData.RSCToken = string.Empty;
                        }

                        // BVSO 21689
                        if (!string.IsNullOrEmpty(this.m_oPanelData.AccountPanelMappingData.RSCToken))
                        {
                            // A remaining token means the panel can be licensed automatically, so
                            // the button shows AutomaticLicense.
                            this.btnMobileRegister.Text = CommonDefinitions.GetInstance().AutomaticLicense;
                        }
                        else
                        {
                            this.btnMobileRegister.Text = CommonDefinitions.GetInstance().RegisterPanelAutomatic;
                        }

                        this.btnMobileRegister.Enabled = true;
                        // As in the unregistered branch, the effective enabled state is
                        // m_bAllowDataEdit.
                        this.btnMobileRegister.Enabled = this.m_bAllowDataEdit;
                    }
                }
            }
            catch (Exception)
            {
                // This recovery path hides the wait indicator and gives the buttons their
                // edit-permission state, whatever the exception was.
                this.pbCBSStatusWait.Visible = false;
                this.btnRegister.Enabled = m_bAllowDataEdit;
                this.btnRefresh.Enabled = m_bAllowDataEdit;
                this.btnMobileRegister.Enabled = m_bAllowDataEdit;
                if (m_bAllowDataEdit)
                {
                    // When editing is allowed, the three buttons also need a non-blank product ID.
                    // For example, a product ID of three spaces trims to empty and disables all
                    // three.
                    this.btnRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                    this.btnRefresh.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                    this.btnMobileRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                }
            }
        }

        /// <summary>
        /// Saves the cbs detail in WCF.
        /// </summary>
        private async void SaveCBSDetailInWCF()
        {
            // The wait cursor is restored in the finally block, including after early returns and
            // swallowed exceptions.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // If ValidateClouID returns false, nothing is sent to the service.
                if (this.ValidateClouID())
                {
                    CloudRestfulService cloudservice = new CloudRestfulService();
                    cloudservice.ProtocolVersion = CommonDefinitions.GetInstance().CBSProtocolVersion;
                    cloudservice.ClientID = CommonDefinitions.GetInstance().ConsumerAppClient;

                    // Test web proxy before connecting to CBS
                    RPSCloud.WebProxyTest webProxyTest = new WebProxyTest();
                    WSStateInfo cbsInformation = this.GetCBSInformation();
                    // Unlike CheckPanelState, the proxy test and the later cloud calls run on the
                    // calling thread, which blocks until they return.
                    WebProxyTest.ProxyConnectionStatus proxyStatus = webProxyTest.TestProxyConnection(false,
                                                                                                  cbsInformation.UseProxy,
                                                                                                  cbsInformation.ProxyURL,
                                                                                                  cbsInformation.ProxyPort,
                                                                                                  cbsInformation.UseDefaultCredentials,
                                                                                                  cbsInformation.ProxyUser,
                                                                                                  cbsInformation.ProxyPassword,
                                                                                                  cbsInformation.ProxyDomain);

                    // Stop further execution on proxy error
                    if (proxyStatus != WebProxyTest.ProxyConnectionStatus.NO_ERROR)
                    {
                        //! RSC
                        CloudRestfulService.CloudConnectionStatus status = CloudRestfulService.CloudConnectionStatus.UNKNOWN_ERROR;
                        // On a proxy failure the method returns without contacting the service,
                        // and no message is shown from here.
                        status = this.ConvertProxystatustoCBSStatus(proxyStatus);
                        return;
                    }

                    // Builds a fresh WSStateInfo from GetCBSInformation instead of reusing
                    // cbsInformation.
                    cloudservice.GetOnlyCBSDetails(this.GetCBSInformation());
                    string strErrorMessage = string.Empty;
                    CloudRestfulService.CloudConnectionStatus cloudStatus = CloudRestfulService.CloudConnectionStatus.UNKNOWN_ERROR;

                    // Only a NO_ERROR result leads to reading and updating the panel details. Any
                    // other status ends the method without a message.
                    cloudservice.TestCloudConnection(out strErrorMessage, out cloudStatus);
                    if (cloudStatus == CloudRestfulService.CloudConnectionStatus.NO_ERROR)
                    {
                        // Asks the cloud for the stored details of the typed product ID. A null
                        // answer means there is nothing to compare, so nothing is sent.
                        JSONPanelDetail panelInfo = cloudservice.GetCloudPanelDetails(this.txtPanelProductID.Text);
                        if (null != panelInfo)
                        {
                            string newAccount = panelInfo.accountNumber;
                            string oldPanelName = panelInfo.friendlyName;
                            // AccountID is split on commas and only the first entry is compared
                            // and sent. For example, "1001,1002" compares "1001" with
                            // panelInfo.accountNumber.
                            string[] accountstring = this.m_oPanelData.AccountID.Split(',');
                            // By TTP 143032 ========== Begin ==========     
                            if (this.txtPanelName.Text.ToString() != oldPanelName || accountstring[0] != newAccount)
                            // By TTP 143032 ========== End ==========                            
                            {
                                // The current subscription state is passed along with the update,
                                // so it is read before the request is built.
                                bool isSubscriptionActive = false;
                                if (await this.CheckIfSubscriptionActivated())
                                {
                                    isSubscriptionActive = true;
                                }
                                else
                                {
                                    isSubscriptionActive = false;
                                }

                                // Changed for DN22 - Wake on Radio Support       
                                CBSRESTful cbsServiceQuery = new CBSRESTful();
                                WSStateInfo state = new WSStateInfo();
                                state = this.GetCBSInformation();
                                // The CBSRESTful client is set up with the service URL, dealer ID
                                // and password from the settings. Version is assigned after that,
                                // and then SetPanelDetail sends the typed product ID, the name,
                                // the first account number and the panel destination.
                                cbsServiceQuery.SetupWebServiceOnlyCBS(state.WebServiceURL, state.WSDealerID, state.WSPassword, false);
                                cbsServiceQuery.Version = CommonDefinitions.GetInstance().OTPEnabled_CBS_Version;
                                cbsServiceQuery.SetPanelDetail(this.txtPanelProductID.Text, this.txtPanelName.Text, accountstring[0],
                                    this.m_oPanelData.PanelDestination, isSubscriptionActive);
                            }

                            accountstring = null;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Restores the normal cursor whether the update was sent, skipped or failed.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Validates the cloud status.
        /// </summary>
        private async void CheckingCloudStatus()
        {
            // The flags, the expiry and the labels are reset first. Any early return or failure
            // therefore leaves the dialog showing unknown license and not connected.
            this.m_oPanelData.AccountPanelMappingData.IsConnected = false;
            this.m_oPanelData.AccountPanelMappingData.IsRegistered = false;

            this.lblLicenseStatusValue.Text = CommonDefinitions.GetInstance().LicenseUnknown;
            this.lblLicExpireDatevalue.Text = string.Empty;
            this.m_oPanelData.AccountPanelMappingData.LicenseExpire = null;
            this.lblConnectStatusValue.Text = CommonDefinitions.GetInstance().NotConnected;

            // The internet check comes before the buttons are disabled. On failure the user gets a
            // message and the buttons stay as they were.
            if (!RalsaRa.NetworkTest.CheckInternetavailability())
            {
                RAMV.UTIL.CMessageBox.Show(this.m_oResourceManger.GetResourceString(ResourceConstants.INTERNET_NOT_AVAILBLE, ResourceConstants.INTERNET_NOT_AVAILBLE_STRING), CCommonConfiguration.SYSTEMINFOTITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The buttons are disabled while the check runs. The finally block re-enables
            // btnRefresh and btnRegister but not btnMobileRegister.
            this.btnRegister.Enabled = false;
            this.btnRefresh.Enabled = false;
            this.btnMobileRegister.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // A return inside the try still runs the finally block, which restores the cursor,
                // the wait indicator and two of the buttons.
                if (!this.ValidateClouID())
                {
                    return;
                }                

                // The check goes on only if GetCloudStatusUsingWebbridge(true) returns true.
                if (!await this.GetCloudStatusUsingWebbridge(true))
                {
                    return;
                }

                CloudRestfulService cloudservice = new CloudRestfulService();
                cloudservice.ProtocolVersion = CommonDefinitions.GetInstance().CBSProtocolVersion;
                cloudservice.ClientID = CommonDefinitions.GetInstance().ConsumerAppClient;

                // Test web proxy before connecting to CBS
                RPSCloud.WebProxyTest webProxyTest = new WebProxyTest();
                WSStateInfo cbsInformation = this.GetCBSInformation();
                // The proxy test runs synchronously here, so the dialog does not respond until it
                // returns.
                WebProxyTest.ProxyConnectionStatus proxyStatus = webProxyTest.TestProxyConnection(false,
                                                                                                  cbsInformation.UseProxy,
                                                                                                  cbsInformation.ProxyURL,
                                                                                                  cbsInformation.ProxyPort,
                                                                                                  cbsInformation.UseDefaultCredentials,
                                                                                                  cbsInformation.ProxyUser,
                                                                                                  cbsInformation.ProxyPassword,
                                                                                                  cbsInformation.ProxyDomain);

                // Display proxy error and stop further execution
                if (proxyStatus != WebProxyTest.ProxyConnectionStatus.NO_ERROR)
                {
                    //! RSC
                    CloudRestfulService.CloudConnectionStatus status = CloudRestfulService.CloudConnectionStatus.UNKNOWN_ERROR;
                    // The proxy result is mapped to a cloud connection status so that
                    // DisplayProxyStatus can report it in the same terms as cloud errors.
                    status = this.ConvertProxystatustoCBSStatus(proxyStatus);
                    this.DisplayProxyStatus(status);
                    return;
                }

                cloudservice.GetOnlyCBSDetails(this.GetCBSInformation());
                string strErrorMessage = string.Empty;
                CloudRestfulService.CloudConnectionStatus cloudStatus = CloudRestfulService.CloudConnectionStatus.UNKNOWN_ERROR;

                // Any status other than NO_ERROR goes to the else branch at the end, which shows
                // LicenseFailed and the status message.
                cloudservice.TestCloudConnection(out strErrorMessage, out cloudStatus);
                if (cloudStatus == CloudRestfulService.CloudConnectionStatus.NO_ERROR)
                {
                    // A null result means the service has no record of this product ID. That leads
                    // to the not-registered message below.
                    JSONPanelDetail panelInfo = cloudservice.GetCloudPanelDetails(this.txtPanelProductID.Text);
                    if (null != panelInfo)
                    {
                        // The cloud's connected and hasValidLicense values become the mapping
                        // flags, which decide the connection label and the license branch below.
                        this.m_oPanelData.AccountPanelMappingData.IsConnected = Convert.ToBoolean(panelInfo.connected);
                        this.m_oPanelData.AccountPanelMappingData.IsRegistered = Convert.ToBoolean(panelInfo.hasValidLicense);

                        System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
                        DateTime expireDate;
                        if (!string.IsNullOrEmpty(panelInfo.expirationDate))
                        {
                            // The expiry date is parsed with the CBSDateTimeWithT format under the
                            // invariant culture. A string that does not match throws, and the
                            // general catch handles it without showing a message unless the text
                            // equals the timeout message.
                            expireDate = DateTime.ParseExact(panelInfo.expirationDate, CommonDefinitions.GetInstance().CBSDateTimeWithT, provider);
                            this.m_oPanelData.AccountPanelMappingData.LicenseExpire = expireDate;

                        }
                        else
                        {
                            this.lblLicExpireDatevalue.Text = CommonDefinitions.GetInstance().LicenseUnknown;
                            this.m_oPanelData.AccountPanelMappingData.LicenseExpire = null;
                        }

                        // The panel is shown as Connected only when it is both registered and
                        // connected. Either flag being false shows NotConnected.
                        if (this.m_oPanelData.AccountPanelMappingData.IsRegistered && this.m_oPanelData.AccountPanelMappingData.IsConnected)
                        {
                            this.lblConnectStatusValue.Text = CommonDefinitions.GetInstance().Connected;
                        }
                        else
                        {
                            this.lblConnectStatusValue.Text = CommonDefinitions.GetInstance().NotConnected;
                        }

                        // The label is reset to unknown before the subscription check. An active
                        // subscription then takes priority over any expiry-based wording.
                        this.lblLicenseStatusValue.Text = CommonDefinitions.GetInstance().LicenseUnknown;
                        if (await this.CheckIfSubscriptionActivated())
                        {
                            this.lblLicenseStatusValue.Text = CommonDefinitions.GetInstance().SubscriptionActive;

                        }
                        else if (cloudStatus == CloudRestfulService.CloudConnectionStatus.INVALID_CPID)
                        {
                            // In CIAM case account is not present in cloud only on panel and not in db.
                            this.lblLicenseStatusValue.Text = CommonDefinitions.GetInstance().LicenseUnknown;
                            return;
                        }

                        else if (this.m_oPanelData.AccountPanelMappingData.LicenseExpire != null || this.m_oPanelData.AccountPanelMappingData.IsRegistered)
                        {
                            // LicenseExpire is nullable, and comparing null with a date gives
                            // false. A registered panel without an expiry date therefore shows
                            // LicenseExpired.
                            if (this.m_oPanelData.AccountPanelMappingData.LicenseExpire >= DateTime.Now.Date)
                            {
                                DateTime dateExpire = Convert.ToDateTime(this.m_oPanelData.AccountPanelMappingData.LicenseExpire.ToString());
                                // The difference counts from today's date at midnight, so a time
                                // of day gives fractions. An expiry three days ahead at midnight
                                // gives 3 and the text LicenseExpireIn + "3" + Days, while an
                                // expiry today at 15:00 gives 0.625.
                                TimeSpan valueExpires = (dateExpire - DateTime.Now.Date);
                                double differenceInDays = valueExpires.TotalDays;

                                if (differenceInDays > 0)
                                {
                                    this.lblLicenseStatusValue.Text = CommonDefinitions.GetInstance().LicenseExpireIn + differenceInDays.ToString() + CommonDefinitions.GetInstance().Days;
                                }
                                else
                                {
                                    // Only an expiry exactly at midnight today gives a difference
                                    // of 0, which shows LicenseExpireToday.
                                    this.lblLicenseStatusValue.Text = CommonDefinitions.GetInstance().LicenseExpireToday;
                                }
                            }
                            else
                            {
                                // The expiry date is before today, or it is null on a registered
                                // panel.
                                this.lblLicenseStatusValue.Text = CommonDefinitions.GetInstance().LicenseExpired;
                            }
                        }
                        else
                        {
                            // There is neither an expiry date nor a valid license, so the panel is
                            // treated as never licensed.
                            this.lblLicenseStatusValue.Text = CommonDefinitions.GetInstance().LicenseNotPurchased;
                        }
                    }
                    else
                    {
                        // When the cloud has no details for the panel, the flags and labels are
                        // reset again before the user is told it is not registered.
                        this.m_oPanelData.AccountPanelMappingData.IsConnected = false;
                        this.m_oPanelData.AccountPanelMappingData.IsRegistered = false;

                        this.lblLicenseStatusValue.Text = CommonDefinitions.GetInstance().LicenseUnknown;
                        this.lblLicExpireDatevalue.Text = string.Empty;
                        this.m_oPanelData.AccountPanelMappingData.LicenseExpire = null;
                        this.lblConnectStatusValue.Text = CommonDefinitions.GetInstance().NotConnected;

                        // changed for DN25
                        if (this.isOSKMapped)
                        {
                            // An OSK-mapped panel that is not paired gets a second text about
                            // pairing, separated from the first by a blank line.
                            if (!this.IsOSTPaired)
                            {
                                CMessageBox.Show(string.Concat(string.Format(this.m_oResourceManger.GetResourceString(ResourceConstants.PANEL_NOT_REGISTERED, ResourceConstants.PANEL_NOT_REGISTERED_STRING), this.txtPanelProductID.Text), Environment.NewLine, Environment.NewLine,
                                                 this.m_oResourceManger.GetResourceString(ResourceConstants.PANEL_NOT_REGISTERED_PAIRED_INFO_EANBLE, ResourceConstants.PANEL_NOT_REGISTERED_PAIRED_INFO_EANBLE_STRING)),
                                                 this.m_oResourceManger.GetResourceString(ResourceConstants.ATTENTION_STRING, ResourceConstants.ATTNETION_STRING), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                // Paired OSK-mapped panels get only the not-registered message,
                                // formatted with the typed product ID.
                                CMessageBox.Show(string.Format(this.m_oResourceManger.GetResourceString(ResourceConstants.PANEL_NOT_REGISTERED, ResourceConstants.PANEL_NOT_REGISTERED_STRING), this.txtPanelProductID.Text),
                                             this.m_oResourceManger.GetResourceString(ResourceConstants.ATTENTION_STRING, ResourceConstants.ATTNETION_STRING), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {

                            // Panels that are not OSK-mapped get the same single not-registered
                            // message.
                            CMessageBox.Show(string.Format(this.m_oResourceManger.GetResourceString(ResourceConstants.PANEL_NOT_REGISTERED, ResourceConstants.PANEL_NOT_REGISTERED_STRING), this.txtPanelProductID.Text),
                            this.m_oResourceManger.GetResourceString(ResourceConstants.ATTENTION_STRING, ResourceConstants.ATTNETION_STRING), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    // The cloud connection test failed, so the license shows as failed and
                    // DisplayPanelCloudStatus reports the specific status.
                    this.lblLicenseStatusValue.Text = CommonDefinitions.GetInstance().LicenseFailed;
                    this.lblConnectStatusValue.Text = CommonDefinitions.GetInstance().NotConnected;
                    this.DisplayPanelCloudStatus(cloudStatus);
                }
            } 
            catch (RPSCloud.Exceptions.CBSRestException namedException)
            {
                CloudRestfulService.CloudConnectionStatus cloudStatus = CloudRestfulService.CloudConnectionStatus.UNKNOWN_ERROR;
                // The service exception carries its own connection status. It is mapped to a cloud
                // status and shown the same way as a failed connection test.
                cloudStatus = this.ConvertConnectionStatustoCBSStatus(namedException.ConnectionStatus);
                this.DisplayPanelCloudStatus(cloudStatus);
            }
            catch (Exception ex)
            {
                if(ex != null)
                {
                    // Among other exceptions, only the one whose message equals
                    // ErrorWCFTimeoutInfo produces a warning. All others end silently.
                    if(ex.Message == CommonDefinitions.GetInstance().ErrorWCFTimeoutInfo)
                    {
                        CMessageBox.Show(this.m_oResourceManger.GetResourceString(ResourceConstants.CBS_TIMEOUT_OTP, ResourceConstants.CBS_TIMEOUT_OTP_INFO_STRING), this.m_oResourceManger.GetResourceString(ResourceConstants.ATTENTION_STRING, ResourceConstants.ATTNETION_STRING), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            finally
            {
                // Runs after every path inside the try, including the early returns. It restores
                // the cursor, hides the wait indicator and re-enables refresh and register.
                this.Cursor = Cursors.Default;
                this.pbCBSStatusWait.Visible = false;
                this.btnRefresh.Enabled = true;
                this.btnRegister.Enabled = true;

                // changes for DN-11
                if(this.CBSLegacyway)
                {
                    // In the legacy mode the register button text is toggled after each check.
                    this.ToggleRegisterButtonText();
                }
            }

            return;

        }

        #endregion
    }
}
