/*
 * Checks and shows the cloud registration, connection and license state of the panel whose ID is
 * in txtPanelProductID. CheckCBSStatus tests the proxy and the cloud connection on background
 * tasks and uses the resulting registered flag to choose the register or unregister button texts.
 * RefreshCloudStatus first calls GetCloudStatusUsingWebbridge, then repeats the proxy and
 * connection test itself to fill the connection and license labels. Both write into
 * m_oTemplateData.AccountPanelMappingData, and some paths save it through CDatabaseManager.
 * GetMatchingAPMDataFromDB looks up the stored mapping for a cloud panel ID and throws when
 * another device already uses that ID.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Bosch.CertMakerComponent.Api;
using Bosch.CertMakerComponent.CustomControl;
using ConfigurationSettings;
using CPC_RamV;
using DatabaseManager;
using RAMV.Communication;
using RAMV.ConfigurationService;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RPSCloud;
using RPSCloud.Exceptions;
using RPSCloud.JSONObjects;
using RpsConfigAPI;
using RpsConfigurationServices;
using RPSLicensing;
using RPSLicensing.Registration;
using RPSLicensing.SubscriptionProgram;
using RalsaRa;
using Convert = System.Convert;
using Environment = System.Environment;
using IdentityModel.OidcClient;

namespace RAMV
{
    /// <summary>
    /// Tag template panel data view class
    /// </summary>
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        private async void CheckCBSStatus()
        {
            try
            {
                // Reset on every run so that the branch further down only sees a cloud answer
                // received during this call.
                this.bServiceResponseReceived = false;
                // With no panel ID the method returns before any network call, leaving buttons,
                // labels and registered untouched.
                if (string.IsNullOrEmpty(txtPanelProductID.Text.Trim()))
                {
                    return;
                }

                var proxyTest = new WebProxyTest();
                var csi = GetCBSInformation();
                // Preset to Success and overwritten inside the lambda, which captures the local,
                // so the value read after the await is the real test result.
                var proxyStatus = WebProxyTest.ProxyConnectionStatus.Success;
                // The blocking proxy test runs on a pool thread; the await resumes on the WinForms
                // UI thread, so the controls below can be changed directly.
                await Task.Run(() => proxyStatus = proxyTest.TestProxyConnection(false, csi.UseProxy, csi.ProxyURL,
                    csi.ProxyPort, csi.UseDefaultCredentials, csi.ProxyUser, csi.ProxyPassword, csi.ProxyDomain));
                if (proxyStatus == WebProxyTest.ProxyConnectionStatus.Success)
                {
                    var cloudservice = new CloudRestfulService();
                    cloudservice.ProtocolVersion = RamVConstants.CBSAdminProtocolVersion;
                    cloudservice.ClientID = ConfigurationServices.ClientID;
                    // Cleared before the check, so any non-success status leaves the panel
                    // unregistered; when the proxy test fails this whole block is skipped and
                    // registered keeps the value it had before.
                    registered = false;
                    // The CBS settings are read again and handed to the service ahead of the
                    // connection test, the same order used by RefreshCloudStatus and
                    // GetCloudStatusUsingWebbridge.
                    await Task.Run(() => cloudservice.GetOnlyCBSDetails(GetCBSInformation()));
                    var errmessage = string.Empty;
                    // Preset to Timeout, so Timeout is what remains if the test does not assign a
                    // new status.
                    var status = CloudRestfulService.CloudConnectionStatus.Timeout;
                    await Task.Run(() => cloudservice.TestCloudConnection(ref errmessage, ref status));
                    switch (status)
                    {
                        case CloudRestfulService.CloudConnectionStatus.Success:
                        {
                            //To display the CIAM server response message in Cloud Registration window
                            bServiceResponseReceived = true;
                            m_oTemplateData.AccountID.Split(Comma);
                            // Registered only when the cloud answered and the subscription check
                            // also succeeds; otherwise registered stays false and
                            // bServiceResponseReceived stays true.
                            var result = await CheckIfSubscriptionActivated();
                            if (result)
                            {
                                registered = true;
                            }

                            break;
                        }
                        // An authorization failure drops the stored token when CIAM is enabled,
                        // marks the license invalid and returns early, skipping all button text
                        // handling below.
                        case CloudRestfulService.CloudConnectionStatus.AuthorizationFail:
                        {
                            if (RPSCloud.CloudRestfulService.CIAMEnabled)
                            {
                                m_oTemplateData.AccountPanelMappingData.RSCToken = null;
                                // The mapping is saved only for a real panel ID, never for the
                                // default placeholder value.
                                if (m_oTemplateData.AccountPanelMappingData.PanelID != VarConstants.cPanelIDDefaultValue)
                                {
                                    CDatabaseManager.GetInstance()
                                        .SetRecord(DataType.C_RAMV_ACCOUNT_PANEL_MAPPING, m_oTemplateData.AccountPanelMappingData);
                                }

                                btnMobileRegister.Enabled = false;
                            }

                            lblLicenseStatusValue.Text = LicenseConstants.LICENSE_INVALID;
                            lblConnectStatusValue.Text = LicenseConstants.NOT_AVAILABLE;
                            return;
                        }
                        // Timeouts and any other status leave bServiceResponseReceived false, so
                        // the else branch further down sets the button texts from the stored
                        // token.
                        default:
                            registered = false;
                            break;
                    }
                }

                if (!registered)
                {
                    // Not registered...............
                    SetCBSButtonText(m_oResourceManger.GetResourceString(ResourceConstants.CLOUD_REGISTRATION));

                    // True here means the cloud answered Success but the subscription is not
                    // activated, so mobile registration is offered as register text yet kept
                    // disabled.
                    if (bServiceResponseReceived)
                    {
                        //If database opening panel is mapped to a OSK panel then disable mobile registration button
                        btnMobileRegister.Text = RamVConstants.CLOUD_REGISTER_TEXT;
                        btnMobileRegister.Enabled = false;
                        if (isOSKMapped)
                        {
                            m_oTemplateData.AccountPanelMappingData.RSCToken = null;
                            if (m_oTemplateData.AccountPanelMappingData.PanelID != VarConstants.cPanelIDDefaultValue)
                            {
                                CDatabaseManager.GetInstance()
                                    .SetRecord(DataType.C_RAMV_ACCOUNT_PANEL_MAPPING, m_oTemplateData.AccountPanelMappingData);
                            }

                            btnMobileRegister.Enabled = false;
                        }
                    }
                    else
                    {
                        // A stored mapping for a different panel than the one typed has its token
                        // reset to the default string. For example, stored PanelID "A" with "B" in
                        // the text box shows the register text.
                        if (!string.IsNullOrEmpty(m_oTemplateData.AccountPanelMappingData.PanelID)
                            && m_oTemplateData.AccountPanelMappingData.PanelID != this.txtPanelProductID.Text)
                        {
                            m_oTemplateData.AccountPanelMappingData.RSCToken =
                                VarConstants.cStringDefaultValue;
                        }


                        if (!string.IsNullOrEmpty(m_oTemplateData.AccountPanelMappingData.RSCToken))
                        {
                            //if user generated token and closed the Config then need to display as Unregister 
                            btnMobileRegister.Text = RamVConstants.UNREGISTER_TEXT;
                        }
                        else
                        {
                            btnMobileRegister.Text = RamVConstants.CLOUD_REGISTER_TEXT;

                        }

                        btnMobileRegister.Enabled = true;
                        // The final enabled state depends only on m_bAllowDataEdit.
                        btnMobileRegister.Enabled = m_bAllowDataEdit;
                    }
                }
                else
                {
                    //if client closed the RamV, rsc token will be cleared. Added to display the label text to Unregister if client generated token and closed the Ramv
                    SetCBSButtonText(m_oResourceManger.GetResourceString(ResourceConstants.UNREGISTER));
                    if (!string.IsNullOrEmpty(m_oTemplateData.AccountPanelMappingData.PanelID)
                        && m_oTemplateData.AccountPanelMappingData.PanelID != this.txtPanelProductID.Text)
                    {
                        m_oTemplateData.AccountPanelMappingData.RSCToken =
                            VarConstants.cStringDefaultValue;
                    }

                    if (!string.IsNullOrEmpty(m_oTemplateData.AccountPanelMappingData.RSCToken))
                    {
                        //if user generated token and closed the Config then need to display as Unregister 
                        btnMobileRegister.Text = RamVConstants.UNREGISTER_TEXT;
                    }
                    else
                    {
                        btnMobileRegister.Text = RamVConstants.CLOUD_REGISTER_TEXT;
                    }

                    btnMobileRegister.Enabled = true;
                    btnMobileRegister.Enabled = m_bAllowDataEdit;
                }
            }
            catch (Exception)
            {
                // Any exception hides the wait indicator and re-enables the three buttons, but
                // only when editing is allowed and a panel ID is present.
                pbCBSStatusWait.Visible = false;
                btnRegister.Enabled = m_bAllowDataEdit;
                btnRefresh.Enabled = m_bAllowDataEdit;
                btnMobileRegister.Enabled = m_bAllowDataEdit;
                if (m_bAllowDataEdit)
                {
                    btnRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                    btnRefresh.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                    btnMobileRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                }
            }
        }

        private async void RefreshCloudStatus()
        {
            // Earlier results are cleared first, so an aborted or failed refresh shows "not
            // available" rather than stale values.
            this.m_oTemplateData.AccountPanelMappingData.IsConnected = false;
            this.m_oTemplateData.AccountPanelMappingData.IsRegistered = false;
            this.lblLicenseStatusValue.Text = VarConstants.cStringDefaultValue;
            this.lblLicExpireDatevalue.Text = (string.Empty);
            this.m_oTemplateData.AccountPanelMappingData.LicenseExpire = null;
            this.lblConnectStatusValue.Text = LicenseConstants.NOT_AVAILABLE;

            // This check sits before the try, so on failure the buttons are never disabled and the
            // finally block does not run.
            if (!NetworkTest.CheckInternetavailability())
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.INTERNET_NOT_AVAILABLE), VarConstants.cMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            this.btnRefresh.Enabled = false;
            this.btnRegister.Enabled = false;
            this.btnMobileRegister.Enabled = false;
            Cursor = Cursors.WaitCursor;

            try
            {
                // An early return inside the try still passes through the finally block, which
                // restores the cursor and buttons.
                if (!ValidateClouID())
                {
                    return;
                }

                // The returned value is the panel's auto-renew flag. When the panel ID is empty,
                // the connection test fails, no details come back or auto-renew is off, the
                // refresh stops here.
                var connect = await GetCloudStatusUsingWebbridge(true);
                if (!connect)
                {
                    return;
                }

                var cloudservice = new CloudRestfulService();
                cloudservice.ProtocolVersion = RamVConstants.CBSAdminProtocolVersion;
                cloudservice.ClientID = ConfigurationServices.ClientID;
                var proxyTest = new WebProxyTest();
                var csi = GetCBSInformation();
                // Unlike in CheckCBSStatus, this proxy test runs synchronously on the UI thread.
                var proxyStatus = proxyTest.TestProxyConnection(false, csi.UseProxy, csi.ProxyURL, csi.ProxyPort,
                    csi.UseDefaultCredentials, csi.ProxyUser, csi.ProxyPassword, csi.ProxyDomain);
                if (proxyStatus != WebProxyTest.ProxyConnectionStatus.Success)
                {
                    var cbsRestStatus = CloudRestfulService.CloudConnectionStatus.Timeout;
                    // A failing proxy result is converted to the matching cloud status so that
                    // DisplayPanelCloudStatus can report it in the same way as a failed
                    // connection.
                    cbsRestStatus = ConvertProxystatustoCBSStatus(proxyStatus);
                    DisplayPanelCloudStatus(cbsRestStatus);
                    return;
                }
                cloudservice.GetOnlyCBSDetails(GetCBSInformation());
                var errmessage = string.Empty;
                var status1 = CloudRestfulService.CloudConnectionStatus.Timeout;
                cloudservice.TestCloudConnection(ref errmessage, ref status1);
                if (status1 == CloudRestfulService.CloudConnectionStatus.Success)
                {
                    // The panel details are fetched again, overwriting what
                    // GetCloudStatusUsingWebbridge stored a moment earlier.
                    var paneldetail = cloudservice.GetCloudPanelDetails(this.txtPanelProductID.Text);
                    if (paneldetail != null)
                    {
                        // Convert.ToBoolean turns a null field into false, so missing flags count
                        // as not connected and not licensed.
                        this.m_oTemplateData.AccountPanelMappingData.IsConnected = Convert.ToBoolean(paneldetail.connected);
                        this.m_oTemplateData.AccountPanelMappingData.IsRegistered = Convert.ToBoolean(paneldetail.hasValidLicense);
                        CultureInfo provider = CultureInfo.InvariantCulture;

                        if (!string.IsNullOrEmpty(paneldetail.expirationDate))
                        {
                            // ParseExact throws a FormatException when the text does not match the
                            // format. The general catch below then ends the refresh without a
                            // message unless the exception text equals the invalid-response
                            // constant.
                            DateTime license_expire = System.DateTime.ParseExact(paneldetail.expirationDate, LicenseConstants.DATE_TIME_FORMAT, provider);
                            this.m_oTemplateData.AccountPanelMappingData.LicenseExpire = license_expire;
                        }
                        else
                        {
                            // A missing expiry date leaves LicenseExpire null, which the invalid
                            // and expired branches below depend on.
                            lblLicExpireDatevalue.Text = VarConstants.cStringDefaultValue;
                            m_oTemplateData.AccountPanelMappingData.LicenseExpire = null;
                        }

                        /* Subscription and Registration verification is completed. Check the end 
                         * date of license. */
                        if (m_oTemplateData.AccountPanelMappingData.IsRegistered &&
                            m_oTemplateData.AccountPanelMappingData.IsConnected)
                            this.lblConnectStatusValue.Text = LicenseConstants.CONNECTED;
                        else
                            this.lblConnectStatusValue.Text = LicenseConstants.NOT_AVAILABLE;
                        this.lblLicenseStatusValue.Text = VarConstants.cStringDefaultValue;
                        // An activated subscription wins over every date check, so the license
                        // shows as valid whatever the expiry date is.
                        var capable = await CheckIfSubscriptionActivated();
                        if (capable)
                        {
                            this.lblLicenseStatusValue.Text = LicenseConstants.LICENSE_VALID;
                        }
                        else if (status1 == CloudRestfulService.CloudConnectionStatus.AuthorizationFail)
                        {
                            this.lblLicenseStatusValue.Text = LicenseConstants.LICENSE_INVALID;
                            return;
                        }
                        else if (m_oTemplateData.AccountPanelMappingData.LicenseExpire == null &&
                                 m_oTemplateData.AccountPanelMappingData.IsRegistered == false)
                        {
                            this.lblLicenseStatusValue.Text = LicenseConstants.LICENSE_INVALID;
                            return;
                        }
                        else if (m_oTemplateData.AccountPanelMappingData.LicenseExpire != null &&
                            m_oTemplateData.AccountPanelMappingData.LicenseExpire >= DateTime.Now.Date)
                        {
                            DateTime license_expire = Convert.ToDateTime(m_oTemplateData.AccountPanelMappingData.LicenseExpire.ToString());
                            // Example: an expiry at midnight ten days after today gives 10, shown
                            // as the expiring text plus 10 plus the days text; an expiry of today
                            // gives 0 and shows the expiring-today text.
                            double result = (license_expire - DateTime.Now.Date).TotalDays;
                            if (result > 0)
                            {
                                this.lblLicenseStatusValue.Text = string.Concat(LicenseConstants.LICENSE_EXPIRING, result, LicenseConstants.DAYS_STRING);
                            }
                            else
                            {
                                this.lblLicenseStatusValue.Text = LicenseConstants.LICENSE_EXPIRING_TODAY;
                            }

                            return;
                        }
                        else
                        {
                            // Reached when the expiry lies before today, or when there is no
                            // expiry date but the panel reports a valid license.
                            this.lblLicenseStatusValue.Text = LicenseConstants.LICENSE_EXPIRED;
                            return;
                        }
                    }
                    else
                    {
                        // The cloud returned no details for this panel ID, so the state is reset
                        // as at the start and the user is told that the panel was not found.
                        this.m_oTemplateData.AccountPanelMappingData.IsConnected = false;
                        this.m_oTemplateData.AccountPanelMappingData.IsRegistered = false;
                        this.lblLicenseStatusValue.Text = VarConstants.cStringDefaultValue;
                        this.lblLicExpireDatevalue.Text = (string.Empty);
                        this.m_oTemplateData.AccountPanelMappingData.LicenseExpire = null;
                        this.lblConnectStatusValue.Text = LicenseConstants.NOT_AVAILABLE;
                        if (this.isOSKMapped)
                        {
                            // An unpaired OSK-mapped panel gets an extra hint line.
                            // MessageBoxIcon.Asterisk and Information share one enum value, so the
                            // icon is the same and only the text differs.
                            if (!this.IsOSTPaired)
                            {
                                CMessageBox.Show(String.Format(m_oResourceManger.GetResourceString(ResourceConstants.INFO_PANEL_NOT_FOUND), txtPanelProductID.Text) + Environment.NewLine + Environment.NewLine + this.m_oResourceManger.GetResourceString(ResourceConstants.ADD_OUTPUT_SERIES_KEY), m_oResourceManger.GetResourceString(ResourceConstants.ADD_OUTPUT_SERIES_KEY_NAME), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                CMessageBox.Show(String.Format(m_oResourceManger.GetResourceString(ResourceConstants.INFO_PANEL_NOT_FOUND), txtPanelProductID.Text), m_oResourceManger.GetResourceString(ResourceConstants.ADD_OUTPUT_SERIES_KEY_NAME), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            CMessageBox.Show(String.Format(m_oResourceManger.GetResourceString(ResourceConstants.INFO_PANEL_NOT_FOUND), txtPanelProductID.Text), m_oResourceManger.GetResourceString(ResourceConstants.ADD_OUTPUT_SERIES_KEY_NAME), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                else
                {
                    // The connection test itself failed, so both labels are reset and the status
                    // is reported through DisplayPanelCloudStatus.
                    this.lblLicenseStatusValue.Text = LicenseConstants.LICENSE_NOT_AVAILABLE;
                    this.lblConnectStatusValue.Text = LicenseConstants.NOT_AVAILABLE;
                    this.DisplayPanelCloudStatus(status1);
                }
            }
            catch (CBSRestException ex)
            {
                var cbsRestStatus = CloudRestfulService.CloudConnectionStatus.Timeout;
                // The exception's own connection status replaces the Timeout preset, so the user
                // sees the actual cause.
                cbsRestStatus = ConvertConnectionStatustoCBSStatus(ex.ConnectionStatus);
                DisplayPanelCloudStatus(cbsRestStatus);
            }
            catch (Exception ex)
            {
                // Only the invalid-response message produces a dialog; any other exception ends
                // the refresh without a message.
                if (ex != null && ex.Message == VarConstants.cInvalidResponseerrormessage)
                    CMessageBox.Show(this.m_oResourceManger.GetResourceString(ResourceConstants.CLOUD_CONNECTION_ERROR_MSG), this.m_oResourceManger.GetResourceString(ResourceConstants.ADD_OUTPUT_SERIES_KEY_NAME), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs after every return inside the try, restoring the cursor and the wait
                // indicator and re-enabling the refresh and register buttons.
                Cursor = Cursors.Default;
                pbCBSStatusWait.Visible = false;
                btnRefresh.Enabled = true;
                btnRegister.Enabled = true;
                if (CBSLegacyway)
                    ToggleRegisterButtonText();
            }
        }

        public async Task<bool> GetCloudStatusUsingWebbridge(bool bChkVersion)
        {
            // An empty panel ID returns false, which makes RefreshCloudStatus stop.
            if (string.IsNullOrEmpty(txtPanelProductID.Text.Trim()))
            {
                return false;
            }

            var autoRenew = false;
            var cloudservice = new CloudRestfulService();
            cloudservice.ProtocolVersion = RamVConstants.CBSAdminProtocolVersion;
            cloudservice.ClientID = ConfigurationServices.ClientID;
            // The settings are passed to the service before the connection test, in the same order
            // as in the other two methods.
            cloudservice.GetOnlyCBSDetails(GetCBSInformation());
            var errmessage = string.Empty;
            // This status is a member of the class rather than a local, so the test result stays
            // readable after the method returns.
            status = CloudRestfulService.CloudConnectionStatus.Timeout;
            // The connection test runs synchronously on the calling thread; only the panel details
            // fetch is moved to a pool thread.
            cloudservice.TestCloudConnection(ref errmessage, ref status);
            if (status == CloudRestfulService.CloudConnectionStatus.Success)
            {
                JSONPanelDetail paneldetail = null;
                await Task.Run(() => paneldetail = cloudservice.GetCloudPanelDetails(txtPanelProductID.Text));
                if (paneldetail != null)
                {
                    // Only the first service state is read; a null or empty array leaves autoRenew
                    // false.
                    if (paneldetail.serviceStates != null && paneldetail.serviceStates.Length != 0)
                    {
                        autoRenew = Convert.ToBoolean(paneldetail.serviceStates[0].autoRenew);
                    }

                    // The connection, license and expiry values are stored on the mapping even
                    // when autoRenew ends up false.
                    this.m_oTemplateData.AccountPanelMappingData.IsConnected = Convert.ToBoolean(paneldetail.connected);
                    this.m_oTemplateData.AccountPanelMappingData.IsRegistered = Convert.ToBoolean(paneldetail.hasValidLicense);
                    CultureInfo provider = CultureInfo.InvariantCulture;

                    if (!string.IsNullOrEmpty(paneldetail.expirationDate))
                    {
                        DateTime license_expire = System.DateTime.ParseExact(paneldetail.expirationDate, LicenseConstants.DATE_TIME_FORMAT, provider);
                        this.m_oTemplateData.AccountPanelMappingData.LicenseExpire = license_expire;
                    }
                    else
                    {
                        lblLicExpireDatevalue.Text = VarConstants.cStringDefaultValue;
                        m_oTemplateData.AccountPanelMappingData.LicenseExpire = null;
                    }
                }
            }

            return autoRenew;
        }

        // Moved from CTemplateDataView.MobileAndServiceLinks.cs: called by nothing (README).
        /// <summary>
        /// Get the mapping information from the database that matches the cloud panel ID.
        /// </summary>
        /// <param name="cloudId">The panel identifier in the cloud.</param>
        /// <returns>If matched, the <see cref="CAccountPanelMappingData"/>, else null.</returns>
        private CAccountPanelMappingData GetMatchingAPMDataFromDB(String cloudId)
        {
            // All mapping rows are loaded and then filtered in memory.
            var dtMappingData = CDatabaseManager.GetInstance().GetAllRecords(DataType.AccountPanelMapping);

            CAccountPanelMappingData dbMatchingMappingData = null;

            // This query will find all records with a given Cloud id, thus allowing us to determinte whether
            // there is an existing panel by the same id.
            var rowsets = dtMappingData.AsEnumerable()
                                       .Where(r => string.Equals(r.Field<String>(CAccountPanelMappingData.COLUMNNAME_PANELID), cloudId, StringComparison.OrdinalIgnoreCase));

            if (rowsets.Any())
            {
                // Rows that share the panel ID but have a different device GUID belong to another
                // device. Example: rows (p1, this GUID) and (p1, other GUID) throw, listing the
                // other rows' account IDs.
                var otherPanels = dtMappingData.AsEnumerable()
                                       .Where(r => string.Equals(r.Field<String>(CAccountPanelMappingData.COLUMNNAME_PANELID), cloudId, StringComparison.OrdinalIgnoreCase)
                                                && !string.Equals(r.Field<String>(CAccountPanelMappingData.COLUMNNAME_DEVICEGUID), m_oTemplateData.GUID, StringComparison.OrdinalIgnoreCase));

                if (otherPanels.Any())
                {
                    throw new DuplicateCloudPanelIdException(
                        CDeviceTemplateData.GetPanelIdForLogReporting(), cloudId,
                        mappedAccounts: otherPanels.Select(r => r.Field<string>(CAccountPanelMappingData.COLUMNNAME_ACCOUNT_ID)));
                }
                else
                {
                    // When only this device's rows match, the record is read by the current
                    // mapping's DeviceID rather than from a matched row.
                    dbMatchingMappingData = new CAccountPanelMappingData();
                    dbMatchingMappingData.DeSerailizeData(CDatabaseManager.GetInstance().GetRecord(DataType.AccountPanelMapping,
                        m_oTemplateData.AccountPanelMappingData.DeviceID), m_oTemplateData.AccountPanelMappingData.DeviceID);
                }
            }

            // Null when no row carries the cloud ID.
            return dbMatchingMappingData;
        }

    }
}
