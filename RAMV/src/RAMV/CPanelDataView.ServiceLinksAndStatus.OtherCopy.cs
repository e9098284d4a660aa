/*
 * Drives the cloud and service-portal parts of the panel dialog. Two link handlers check the panel
 * name, internet access and certificates, fill a ServicePortalHandler from the text boxes and
 * m_oPanelData, and open the portal in the browser. PublishPanelDetails pushes limited panel info
 * to a device service when a mapped panel's name changes. GetCBSCloudStatus runs once per dialog:
 * it shows a wait image and disables buttons, then awaits GetCloudStatusUsingWebbridge, which
 * updates labels and AccountPanelMappingData and returns true when legacy cloud services should be
 * used. On true, GetCBSCloudStatus calls ToggleRegisterButtonText.
 * IsInstallerLoginCloudServiceManagement instead queries the cloud service directly for the
 * auto-renew setting.
 */
using DatabaseManager;
using Encryption;
using NET_ViperLegacy;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RAMV.UTIL;
using RamVTypeLib;
using RAMVMain;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using RAMV.ConfigurationSettings;
using Ixdalin.AccountAssistant;
using Convert;
using IdentityModel.OidcClient;
using System.IdentityModel.Tokens.Jwt;
using RPSCloud.JSONObjects;
using Microsoft.IdentityModel.Tokens;
using System.Security.Cryptography.X509Certificates;
using RalsaRa;
using RPSCloud;
using System.Security.Principal;
using System.Runtime.CompilerServices;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        private void linklblmanageinstallerservices_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The wait cursor is set first so that every early return and every swallowed
                // exception below still reaches the finally block, which restores the default
                // cursor.
                this.Cursor = Cursors.WaitCursor;
                // A panel name that is empty, or that equals CUtilities.HideProductIdRAMV, counts
                // as blank. The same value is written into lblLicExpireDatevalue when no expiry
                // date exists.
                if (this.txtPanelName.Text == string.Empty || this.txtPanelName.Text == CUtilities.HideProductIdRAMV)
                {
                    CMessageBox.Show(this.m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_ConstString.PanelNameBlank), RS_Global.glOS_APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!RalsaRa.NetworkTest.CheckInternetavailability())
                {
                    CMessageBox.Show(this.m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_ConstString.InternetConnectionAvailabilityFailure), RS_Global.glOS_APP_NAME);
                    return;
                }
                // Both the CIAM certificate and the service portal certificate must be valid. If
                // either check fails, the user gets the single expired-certificate message.
                if (!CIAMLogin.IsValidCIAMCertificate() || !ServicePortalUI.IsValidServicePortalCertificate())
                {
                    CMessageBox.Show(this.m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_ConstString.CIAMServicePortalCertExpired), RS_Global.glOS_APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ServicePortalHandler objServicePortalHandler = new ServicePortalHandler();
                // This handler takes the device ID from txtMEID. The cloud variant below takes it
                // from txtPanelProductID.
                objServicePortalHandler.DeviceID = this.txtMEID.Text;
                objServicePortalHandler.PanelName = this.txtPanelName.Text;
                // With no panel data loaded, only DeviceID and PanelName are set, and the portal
                // is opened with the other handler fields left unset.
                if (m_oPanelData != null)
                {
                    objServicePortalHandler.AccountGUID = this.m_oPanelData.GUID;
                    objServicePortalHandler.FirmwareVersion = this.m_oPanelData.RomRevision;
                    // The account number is the text before the first comma, and only when a comma
                    // exists. For example, "1234,5" splits into two parts and gives "1234", while
                    // "1234" gives one part and falls back to "00".
                    string[] accnt = this.m_oPanelData.AccountID.ToString().Split(',');
                    if (accnt.Length > 1)
                    {
                        objServicePortalHandler.AccountNumber = accnt[0];
                    }
                    else
                    {
                        objServicePortalHandler.AccountNumber = "00";
                    }
                    objServicePortalHandler.Paneltype = m_oPanelData.Type;
                }
                // An exception from building or opening the portal is caught here. The dialog
                // stays open and the outer finally still restores the cursor.
                try
                {
                    var sp = new ServicePortalUI(objServicePortalHandler);
                    sp.OpenServicePortalInDefaultBrowser();
                }
                catch
                {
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
        /// <summary>
        /// Follows the same checks and handler setup as linklblmanageinstallerservices_LinkClicked.
        /// The only difference is the DeviceID source, which here is the panel product ID text box.
        /// </summary>
        private void linklblmanageinstallerservice_cloud_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (this.txtPanelName.Text == string.Empty || this.txtPanelName.Text == CUtilities.HideProductIdRAMV)
                {
                    CMessageBox.Show(this.m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_ConstString.PanelNameBlank), RS_Global.glOS_APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!RalsaRa.NetworkTest.CheckInternetavailability())
                {
                    CMessageBox.Show(this.m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_ConstString.InternetConnectionAvailabilityFailure), RS_Global.glOS_APP_NAME);
                    return;
                }
                if (!CIAMLogin.IsValidCIAMCertificate() || !ServicePortalUI.IsValidServicePortalCertificate())
                {
                    CMessageBox.Show(this.m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_ConstString.CIAMServicePortalCertExpired), RS_Global.glOS_APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ServicePortalHandler objServicePortalHandler = new ServicePortalHandler();
                objServicePortalHandler.DeviceID = this.txtPanelProductID.Text;
                objServicePortalHandler.PanelName = this.txtPanelName.Text;
                if (m_oPanelData != null)
                {
                    objServicePortalHandler.AccountGUID = this.m_oPanelData.GUID;
                    objServicePortalHandler.FirmwareVersion = this.m_oPanelData.RomRevision;
                    string[] accnt = this.m_oPanelData.AccountID.ToString().Split(',');
                    if (accnt.Length > 1)
                    {
                        objServicePortalHandler.AccountNumber = accnt[0];
                    }
                    else
                    {
                        objServicePortalHandler.AccountNumber = "00";
                    }
                    objServicePortalHandler.Paneltype = m_oPanelData.Type;
                }
                try
                {
                    var sp = new ServicePortalUI(objServicePortalHandler);
                    sp.OpenServicePortalInDefaultBrowser();
                }
                catch
                {
                }

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Holds a display name and a name. The constructor sets both to empty strings and reads
        /// nothing from the byte array.
        /// </summary>
        internal struct TimeZoneRegionInfo
        {
            public string DisplayName;
            public string Name;
            public TimeZoneRegionInfo(byte[] bytes)
            {
                DisplayName = string.Empty;
                Name = string.Empty;
            }
        }
        /// <summary>
        /// Compares against oldPanelName with C#'s ordinal, case-sensitive string inequality.
        /// "Panel1" against "panel1" returns true, and a null old name against any non-null name
        /// also returns true.
        /// </summary>
        public bool CheckPanelNameModified(string sPanelName)
        {
            if (oldPanelName != sPanelName)
                return true;
            return false;
        }

        /// <summary>
        /// Returns the product ID column of the panel's database record, or null on any failure. If
        /// GetRecord yields no row, the indexer throws, the exception is logged, and productID
        /// keeps its null initial value.
        /// </summary>
        public string GetProductID(string spanelGUID)
        {
            string productID = null;
            try
            {

                // The explicit cast means a record of another type throws InvalidCastException,
                // which the catch below logs.
                DataRow dr = (DataRow)CDatabaseManager.GetInstance().GetRecord(DataType.PanelTypeTable, spanelGUID);
                productID = dr[RS_Global.glANNOUNCEMENT_PRODUCT_ID_KEY].ToString();

            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, RS_Global.glLogFilterKeys, RS_ConstString.RAMV_OST_INTEGRATION);
            }

            return productID;
        }

        /// <summary>
        /// Publishes only when three conditions all hold: the panel is OSK mapped, its name differs
        /// from oldPanelName, and oldPanelName is not empty. That last check keeps a first name
        /// assignment from triggering a push.
        /// </summary>
        public void PublishPanelDetails(CAccountData accounttData)
        {
            string resultMessage = string.Empty;
            string productID = string.Empty;
            try
            {
                if (isOSKMapped == true)
                {
                    if (CheckPanelNameModified(accounttData.Name) && oldPanelName != string.Empty)
                    {
                        productID = GetProductID(accounttData.GUID);
                        // GetProductID returns null on failure, so both null and an empty product
                        // ID are logged as a missing product ID and no push is attempted.
                        if (!(string.IsNullOrEmpty(productID)))
                        {
                            this.Cursor = Cursors.WaitCursor;
                            DeviceServiceHandler objDeviceServiceHandler = new DeviceServiceHandler();
                            objDeviceServiceHandler.PanelCategory = accounttData.Category;
                            objDeviceServiceHandler.PanelName = accounttData.Name;
                            objDeviceServiceHandler.PanelGuid = accounttData.GUID;

                            objDeviceServiceHandler.SelectedPanelInfo = new panelConnector();
                            objDeviceServiceHandler.SelectedPanelInfo.panelProductId = productID;
                            objDeviceServiceHandler.SelectedPanelInfo.panelType = accounttData.PanelType.ToString();
                            objDeviceServiceHandler.SelectedPanelInfo.firmwareVersion = accounttData.RomRevision;


                            // The lower bound is exclusive and the upper bound inclusive. Types
                            // numbered after B8512GIP_EU, up to and including B9512_EU, get the
                            // limited-info PIF; every other type, including B8512GIP_EU itself,
                            // gets the basic PIF.
                            if (accounttData.PanelType > (ushort)PanelType.B8512GIP_EU && accounttData.PanelType <= (ushort)PanelType.B9512_EU)
                            {
                                objDeviceServiceHandler.PanelPifFile = RS_Global.glLimitedInfoPIF;
                            }
                            else
                            {
                                objDeviceServiceHandler.PanelPifFile = RS_Global.glBasicInfoPIF;
                            }

                            // An empty or null result string means success. Any other text is the
                            // failure detail and is logged after the generic failure entry.
                            resultMessage = objDeviceServiceHandler.PushLimitedInfoToService();
                            if (string.IsNullOrEmpty(resultMessage))
                            {
                                logInfo.WriteLog(RS_Global.glLogFilterKeys, RS_Global.glOSTDetailsPublish, RS_ConstString.OSTDetailsPublishedSucceessfully);
                            }
                            else
                            {
                                logInfo.WriteLog(RS_Global.glLogFilterKeys, RS_Global.glOSTDetailsPublish, RS_ConstString.OSTDetailsPublishFailure);
                                logInfo.WriteLog(RS_Global.glLogFilterKeys, RS_Global.glOSTDetailsPublish, resultMessage);
                            }

                        }
                        else
                        {
                            logInfo.WriteLog(RS_Global.glLogFilterKeys, RS_Global.glOSTDetailsPublish, RS_ConstString.PanelProductIDisNotExists);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, RS_Global.glLogFilterKeys, RS_Global.glOSTDetailsPublish);
            }
            finally
            {
                // Resets the cursor on every path, including those that never set the wait cursor.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns the first service state's autoRenew flag from the cloud panel record. It also
        /// copies the connected, licence and expiry values into AccountPanelMappingData. It returns
        /// false when the product ID is blank, the connection test does not report Connected, or
        /// the record has no service states.
        /// </summary>
        private async Task<bool> IsInstallerLoginCloudServiceManagement()
        {
            RPSCloud.CloudRestfulService rpscloudservice;
            bool isservicemanagementsetting = false;
            string errmessage;
            try
            {
                if (!string.IsNullOrEmpty(txtPanelProductID.Text.Trim()))
                {
                    // Bug Fix 720272: Before Turning the account Management setting,check whether the CBS is accessible.
                    rpscloudservice = new RPSCloud.CloudRestfulService();
                    rpscloudservice.ProtocolVersion = RS_Global.CLOUDPROTOCOLVERSION;
                    rpscloudservice.ClientID = RS_Global.CloudInstallerDriverAppCloudClientUIDAdmin;
                    // Only the CBS details are loaded into the service client here. The connection
                    // test below decides whether the panel lookup runs at all.
                    rpscloudservice.GetOnlyCBSDetails(GetCBSInformation());
                    errmessage = string.Empty;
                    // The shared status field is preset to NoCommunication. If the test leaves it
                    // unchanged, the panel lookup is skipped and false is returned.
                    status = RPSCloud.CloudRestfulService.CloudConnectionStatus.NoCommunication;

                    // Run off the UI thread to avoid freezing the UI
                    await Task.Run(() =>
                    {
                        // errmessage is a local and status a field, so the lambda can pass both by
                        // ref. Their updated values are visible after the await.
                        rpscloudservice.TestCloudConnection(ref errmessage, ref status);
                    });

                    if (status == RPSCloud.CloudRestfulService.CloudConnectionStatus.Connected)
                    {
                        // Run off the UI thread
                        RPSCloud.JSONObjects.JSONPanelDetail paneldetail = null;
                        await Task.Run(() =>
                        {
                            paneldetail = rpscloudservice.GetCloudPanelDetails(this.txtPanelProductID.Text);
                        });

                        if (paneldetail != null)
                        {
                            // Only the first entry of serviceStates is read. A null or empty array
                            // leaves the result at false while connection and licence flags are
                            // still copied.
                            if (paneldetail.serviceStates != null && paneldetail.serviceStates.Length > 0)
                            {
                                isservicemanagementsetting = System.Convert.ToBoolean(paneldetail.serviceStates[0].autoRenew);
                            }
                            this.m_oPanelData.AccountPanelMappingData.IsConnected = System.Convert.ToBoolean(paneldetail.connected);
                            this.m_oPanelData.AccountPanelMappingData.IsRegistered = System.Convert.ToBoolean(paneldetail.hasValidLicense);
                            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
                            if (!string.IsNullOrEmpty(paneldetail.expirationDate))
                            {
                                // The expiry text must match RS_Global.JSONCLOUD_DATEFORMAT
                                // exactly under the invariant culture. A mismatch throws, the
                                // catch below returns the value held so far, and LicenseExpire is
                                // not updated.
                                DateTime date = DateTime.ParseExact(paneldetail.expirationDate, RS_Global.JSONCLOUD_DATEFORMAT, culture);
                                this.m_oPanelData.AccountPanelMappingData.LicenseExpire = date;
                            }
                            else
                            {
                                lblLicExpireDatevalue.Text = CUtilities.HideProductIdRAMV;
                                this.m_oPanelData.AccountPanelMappingData.LicenseExpire = null;
                            }
                        }
                    }
                }
                return isservicemanagementsetting;
            }
            catch (Exception wex)
            {
                // Any exception, including a parse failure after autoRenew was read, returns
                // whatever isservicemanagementsetting held at that point.
                return isservicemanagementsetting;
            }
        }
        /// <summary>
        /// Being async void, callers cannot await this method, and it returns to them at the first
        /// await. Exceptions thrown inside are handled by its own catch.
        /// </summary>
        private async void GetCBSCloudStatus()
        {
            try
            {
                if (m_bFirstTimeCBSStatusFetched == false)
                {
                    // The flag is set before the first await, so a second call arriving while the
                    // status fetch is pending returns without doing anything.
                    m_bFirstTimeCBSStatusFetched = true;

                    if (!string.IsNullOrWhiteSpace(txtPanelProductID.Text))
                    {
                        string filename = CGlobalSettings.GetResourcesFolder() + RS_Global.glWaitImage;
                        pbCBSStatusWait.Image = Image.FromFile(filename);
                        pbCBSStatusWait.Visible = true;
                        // These buttons are disabled for the duration of the fetch. They are
                        // re-enabled by GetCloudStatusUsingWebbridge's finally block when the web
                        // bridge reports a status, or by the catch below.
                        btnRefresh.Enabled = false;
                        btnRegister.Enabled = false;
                        btnMobileRegister.Enabled = false;

                        // The returned value is true when the web bridge path chose the legacy
                        // cloud services, not the service management setting the variable name
                        // suggests.
                        bool serviceMgmtSetting = await GetCloudStatusUsingWebbridge();

                        if (!serviceMgmtSetting)
                        {
                            pbCBSStatusWait.Visible = false;
                            if (!string.IsNullOrEmpty(m_oPanelData.AccountPanelMappingData.RSCToken))
                            {
                                btnMobileRegister.Text = CUtilities.LockInstallerMobileApp;
                            }
                            else
                            {
                                btnMobileRegister.Text = CUtilities.UnLockInstallerMobileApp;
                            }
                        }
                        else
                        {
                            // Reached when the legacy cloud path is selected. This hands off to
                            // ToggleRegisterButtonText without waiting for it to finish.
                            ToggleRegisterButtonText();
                        }
                    }
                    else
                    {
                        // Without a product ID there is nothing to query, so every cloud action
                        // button is disabled.
                        pbCBSStatusWait.Visible = false;
                        btnRefresh.Enabled = false;
                        btnRegister.Enabled = false;
                        btnMobileRegister.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the buttons follow edit permission and a non-blank product ID. With
                // editing allowed but a product ID of "  ", the trimmed text is empty, so Register
                // and Refresh stay disabled.
                pbCBSStatusWait.Visible = false;
                this.btnRegister.Enabled = this.m_bAllowDataEdit;
                this.btnRefresh.Enabled = this.m_bAllowDataEdit;
                if (this.m_bAllowDataEdit)
                {
                    this.btnRegister.Enabled = txtPanelProductID.Text.Trim() == string.Empty ? false : true;
                    this.btnRefresh.Enabled = txtPanelProductID.Text.Trim() == string.Empty ? false : true;
                }
                // The mobile register button is only re-enabled for OSK-mapped panels. Otherwise
                // it keeps whatever state it already had.
                if (isOSKMapped && this.m_bAllowDataEdit)
                {
                    this.btnMobileRegister.Enabled = txtPanelProductID.Text.Trim() == string.Empty ? false : true;
                }
            }
        }
        /// <summary>
        /// Returns true when the caller should fall back to the legacy cloud services. CBSLegacyway
        /// is reset to false first, so every call starts from a clean state. When Refreshclick is
        /// true, failures are also reported to the user in a message box instead of only being
        /// logged.
        /// </summary>
        private async Task<bool> GetCloudStatusUsingWebbridge(bool Refreshclick = false)
        {
            CBSLegacyway = false;
            RalsaRa.WebbridgeCloudStatus cloudStatus = new RalsaRa.WebbridgeCloudStatus();
            RalsaRa.WebBridgeServiceHandler objWebBridgeServiceHandler = new RalsaRa.WebBridgeServiceHandler();

            // An OST-paired panel queries the web bridge. An unpaired panel decides on a fallback
            // without any network call.
            if (IsOSTPaired)
            {
                try
                {
                    // When the ping fails, the legacy flag is set before throwing. The catch then
                    // sees it and suppresses the refresh warning, and returns true if legacy
                    // connections are allowed.
                    if (!objWebBridgeServiceHandler.PingWebBridgeService())
                    {
                        if (AllowCBSAuthCloudPanelConnections)
                        {
                            CBSLegacyway = true;
                        }
                        throw new Exception(RS_Global.WebBridgePingResponse);
                    }

                    // Run off UI thread
                    await Task.Run(() => cloudStatus = objWebBridgeServiceHandler.GetCloudPanelDetails(txtPanelProductID.Text).Result);

                    // This block runs only when the handler reports Connected and the response
                    // carries a non-empty online status. Nothing on this path sets CBSLegacyway,
                    // so it returns false.
                    if (objWebBridgeServiceHandler.status == RalsaRa.WebBridgeServiceHandler.CloudConnectionStatus.Connected && cloudStatus != null && !string.IsNullOrEmpty(cloudStatus.onlineStatus))
                    {
                        RalsaRa.CLogFileManager.GetInstance().WriteLog(RS_Global.glLogFilterKeys, RS_Global.WebBridgeServiceCall, RS_Global.WebBridgeServiceSuccess);

                        btnRefresh.Enabled = false;
                        btnMobileRegister.Enabled = false;
                        Cursor = Cursors.WaitCursor;
                        try
                        {
                            // The status is upper-cased before comparing. Both the online and
                            // offline values mark the panel as registered and differ only in
                            // connection state.
                            if (cloudStatus.onlineStatus.ToUpper() == RS_Global.WebBridgeOnline)
                            {
                                this.m_oPanelData.AccountPanelMappingData.IsConnected = true;
                                this.lblConnectStatusValue.Text = RS_ConstString.PanelConnected;
                                lblLicenseStatusValue.Text = RS_ConstString.PanelRegistered;
                                this.m_oPanelData.AccountPanelMappingData.IsRegistered = true;
                            }
                            else if (cloudStatus.onlineStatus.ToUpper() == RS_Global.WebBridgeOffline)
                            {
                                this.m_oPanelData.AccountPanelMappingData.IsConnected = false;
                                this.lblConnectStatusValue.Text = RS_ConstString.PanelNotConnected;
                                lblLicenseStatusValue.Text = RS_ConstString.PanelRegistered;
                                this.m_oPanelData.AccountPanelMappingData.IsRegistered = true;
                            }
                            else
                            {
                                // An unrecognised status marks the panel as not connected and
                                // shows it as not registered. IsRegistered itself is left
                                // unchanged.
                                this.lblConnectStatusValue.Text = RS_ConstString.PanelNotConnected;
                                lblLicenseStatusValue.Text = RS_ConstString.PanelNotRegistered;
                                this.m_oPanelData.AccountPanelMappingData.IsConnected = false;
                            }

                            if (cloudStatus != null && !string.IsNullOrEmpty(cloudStatus.onlineStatus))
                            {
                                // The expiry date comes from the
                                // RS_Global.WebBridgeLicenseExpireDate setting, not from the
                                // response. Convert.ToDateTime parses it with the current culture,
                                // and a failure is logged by the catch below.
                                System.DateTime date = System.Convert.ToDateTime(RS_Global.WebBridgeLicenseExpireDate);
                                this.m_oPanelData.AccountPanelMappingData.LicenseExpire = date;
                                this.lblLicExpireDatevalue.Text = date.ToString();
                            }
                        }
                        catch (Exception lex)
                        {
                            RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(lex, RS_Global.glLogFilterKeys, RS_Global.WebBridgeServiceCall);
                        }
                        finally
                        {
                            pbCBSStatusWait.Visible = false;
                            Cursor = Cursors.Default;
                            btnMobileRegister.Enabled = m_bAllowDataEdit;
                            btnRefresh.Enabled = m_bAllowDataEdit;
                            // The stored token belongs to a different product ID, so it is
                            // cleared before the token check below picks the mobile button
                            // text.
                            if (!string.IsNullOrEmpty(m_oPanelData.AccountPanelMappingData.PanelID) && m_oPanelData.AccountPanelMappingData.PanelID != txtPanelProductID.Text)
                            {
                                m_oPanelData.AccountPanelMappingData.RSCToken = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(m_oPanelData.AccountPanelMappingData.RSCToken))
                            {
                                btnMobileRegister.Text = CUtilities.LockInstallerMobileApp;
                            }
                            else
                            {
                                btnMobileRegister.Text = CUtilities.UnLockInstallerMobileApp;
                            }
                        }
                        return CBSLegacyway;
                    }

                    // Reached when the handler did not report Connected or the status was empty.
                    // The status code is logged in both cases before deciding on a fallback.
                    if (cloudStatus == null || string.IsNullOrEmpty(cloudStatus.onlineStatus))
                    {
                        RalsaRa.CLogFileManager.GetInstance().WriteLog(RS_Global.glLogFilterKeys, RS_Global.WebBridgeServiceCall, RS_Global.WebBridgeServiceFailed);
                    }
                    RalsaRa.CLogFileManager.GetInstance().WriteLog(RS_Global.glLogFilterKeys, RS_Global.WebBridgeServiceCall, RS_Global.WebBridgeServiceResponse + System.Convert.ToString(objWebBridgeServiceHandler.statusCode));
                    if (AllowCBSAuthCloudPanelConnections)
                    {
                        RalsaRa.CLogFileManager.GetInstance().WriteLog(RS_Global.glLogFilterKeys, RS_Global.WebBridgeServiceCall, RS_Global.UseCloudLegacyServices);
                        CBSLegacyway = true;
                    }
                    else
                    {
                        if (Refreshclick)
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_ConstString.UnableToFetchCloudPanelStatus), m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_ConstString.PanelStatus), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            RalsaRa.CLogFileManager.GetInstance().WriteLog(RS_Global.glLogFilterKeys, RS_Global.WebBridgeServiceCall, RS_Global.AutomaticFallbackToLegacywasturnedOFF);
                        }
                        // With no fallback allowed, the panel is shown as not registered and false
                        // is returned.
                        lblLicenseStatusValue.Text = RS_ConstString.PanelNotRegistered;
                    }
                }
                catch (Exception ex)
                {
                    lblLicenseStatusValue.Text = RS_ConstString.PanelNotRegistered;
                    RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(ex, RS_Global.glLogFilterKeys, RS_Global.WebBridgeServiceCall);
                    // The failure warning appears only for a user-triggered refresh, and only when
                    // no legacy fallback was chosen before the exception.
                    if (Refreshclick && !CBSLegacyway)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_Global.WB_PANEL_STATUS_FETCH_FAILED), m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_ConstString.PanelStatus), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return CBSLegacyway;
                }
            }
            else
            {
                // Without OST pairing, an OSK-mapped panel falls back to legacy only when
                // CBS-authenticated cloud connections are allowed. Otherwise it returns false,
                // with a warning on refresh.
                if (isOSKMapped)
                {
                    if (AllowCBSAuthCloudPanelConnections)
                    {
                        CBSLegacyway = true;
                    }
                    else
                    {
                        if (Refreshclick)
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_ConstString.UnableToFetchCloudPanelStatus), m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_ConstString.PanelStatus), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            RalsaRa.CLogFileManager.GetInstance().WriteLog(RS_Global.glLogFilterKeys, RS_Global.WebBridgeServiceCall, RS_Global.AIPMOSTPairingIsMissing);
                        }
                    }
                }
                else
                {
                    RalsaRa.CLogFileManager.GetInstance().WriteLog(RS_Global.glLogFilterKeys, RS_Global.WebBridgeServiceCall, RS_Global.IsOSKMappedFalse);
                    // A panel that is neither OST-paired nor OSK-mapped always returns true.
                    // GetCBSCloudStatus then calls ToggleRegisterButtonText.
                    CBSLegacyway = true;
                }
            }
            return CBSLegacyway;
        }

        /// <summary>
        /// Wraps SubscribeToBCECsAsync in an async void method. The non-async caller can start the
        /// subscription without awaiting it.
        /// </summary>
        private async void ToggleRegisterButtonText()
        {
            await SubscribeToBCECsAsync();
        }
    }
}
