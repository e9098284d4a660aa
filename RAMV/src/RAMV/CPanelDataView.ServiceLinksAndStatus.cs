/*
 * Handlers and helpers for the panel data view dialog that reach services outside the local
 * database. Two link handlers check the panel name, internet access and certificates, then fill a
 * ServicePortalHandler from the text boxes and m_oPanelData and open the service portal in the
 * browser. PublishPanelDetails sends a renamed panel's name to the device service, looking up the
 * product ID through GetProductID. ToggleStatusLamp, ToggleRegisterButtonText and Refresh test the
 * proxy and cloud connection, set the register buttons and status labels, and push name or account
 * changes to CBS. The rest loads firmware choices into a combo box, saves firmware data, and
 * enables or shows the firmware selection controls.
 */
#pragma warning disable 0219

using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using RAMV.UTIL;
using RAMV.DataBaseManager;
using RAMV.RAMVControls;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using System.ComponentModel;
using RalsaRa;
using RPSCloud;
using PanelType = RAMV.GlobalSettings.PanelType;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {
		#region Event Handlers

        /// <summary>
        /// Opens the service portal for this panel, using the MEID text box as the device ID.
        /// </summary>
        private void linklblmanageinstallerservices_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Checks run from cheapest to costliest: panel name, then internet access, then
                // both certificates; the first failure shows its error and returns.
                if (txtPanelName.Text == string.Empty || txtPanelName.Text == CGlobalSettings.sNAREPLACE)
                { CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceNames.STR_INVALID_PANEL, ResourceNames.PANEL_NAME), CPrintMessages.sERROR, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }

                if (!RalsaRa.NetworkTest.CheckInternetavailability())
                { CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceNames.PRODID_INTERNETCONNECTION, ResourceNames.PRODID_INTERNETCONNECTION_MSG), CPrintMessages.sERROR); return; }


                // Both the CIAM certificate and the service portal certificate must be valid;
                // either failing stops the handler.
                if (!CIAMLogin.IsValidCIAMCertificate() || !ServicePortalUI.IsValidServicePortalCertificate())
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceNames.CERTINVALID_STR, ResourceNames.CERTINVALID_MSG),
                        CPrintMessages.sERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                RalsaRa.ServicePortalHandler sp = new RalsaRa.ServicePortalHandler();
                sp.DeviceID = this.txtMEID.Text;
                sp.PanelName = txtPanelName.Text;

                // When no panel data is loaded, the handler object carries only the device ID and
                // panel name.
                if (m_oPanelData != null)
                {
                    sp.AccountGUID = m_oPanelData.GUID;
                    sp.FirmwareVersion = m_oPanelData.RomRevision;
                    // AccountID is split on commas, and the first part is the account number only
                    // when there are at least two parts. For example "1234,xyz" gives "1234",
                    // while "1234" with no comma gives "0".
                    string[] cloudID = m_oPanelData.AccountID.ToString().Split(',');


                    if (cloudID.Length > 1)
                        sp.AccountNumber = cloudID[0];
                    else
                        sp.AccountNumber = "0"; //Default account number

                    sp.Paneltype = m_oPanelData.Type;
                }


                // Any exception from building the portal UI or opening the browser is caught here
                // and not shown, and the outer catch swallows everything else the same way.
                try
                {
                    ServicePortalUI Spui = new ServicePortalUI(sp);
                    Spui.OpenServicePortalInDefaultBrowser();
                }
                catch { }
            }
            catch (Exception) { }
            finally
            {
                // Runs on every path, including the early returns after a failed check, so the
                // wait cursor is always cleared.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same steps as the handler above, except that the device ID comes from the panel product
        /// ID text box instead of the MEID text box.
        /// </summary>
        private void linklblmanageinstallerservice_cloud_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (txtPanelName.Text == string.Empty || txtPanelName.Text == CGlobalSettings.sNAREPLACE)
                { CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceNames.STR_INVALID_PANEL, ResourceNames.PANEL_NAME), CPrintMessages.sERROR, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }

                if (!RalsaRa.NetworkTest.CheckInternetavailability())
                { CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceNames.PRODID_INTERNETCONNECTION, ResourceNames.PRODID_INTERNETCONNECTION_MSG), CPrintMessages.sERROR); return; }

                if (!CIAMLogin.IsValidCIAMCertificate() || !ServicePortalUI.IsValidServicePortalCertificate())
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceNames.CERTINVALID_STR, ResourceNames.CERTINVALID_MSG),
                        CPrintMessages.sERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                RalsaRa.ServicePortalHandler sp = new RalsaRa.ServicePortalHandler();
                sp.DeviceID = this.txtPanelProductID.Text;
                sp.PanelName = txtPanelName.Text;

                if (m_oPanelData != null)
                {
                    sp.AccountGUID = m_oPanelData.GUID;
                    sp.FirmwareVersion = m_oPanelData.RomRevision;
                    // Account number rule as above: the first comma-separated part if there are
                    // two or more parts, otherwise "0".
                    string[] cloudID = m_oPanelData.AccountID.ToString().Split(',');


                    if (cloudID.Length > 1)
                        sp.AccountNumber = cloudID[0];
                    else
                        sp.AccountNumber = "0"; //Default account number

                    sp.Paneltype = m_oPanelData.Type;
                }


                try
                {
                    ServicePortalUI Spui = new ServicePortalUI(sp);
                    Spui.OpenServicePortalInDefaultBrowser();
                }
                catch { }
            }
            catch
            {               
                // Errors are dropped here; the finally block still restores the cursor.
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Plain string inequality against oldPanelName, so the check is case-sensitive: "Shop"
        /// against "shop" counts as modified.
        /// </summary>
        public bool CheckPanelNameModified(string sPanelName)
        {
            if (oldPanelName != sPanelName)
            {
                return true;
            }
            return false;
        }

		/// <summary>
		/// Holds a display name and a name; the constructor sets both fields to empty strings.
		/// </summary>
		internal struct TimeZoneRegionInfo
		{
			public string DisplayName;
			public string Name;

			public TimeZoneRegionInfo(byte[] bytes)
			{
                this.DisplayName = string.Empty;
                this.Name = string.Empty;
			}
		}

        /// <summary>
        /// Reads the product ID column from the record that the database manager returns for this
        /// GUID. If the lookup, the cast or the column read throws, for example on a null record,
        /// the exception is logged and null is returned.
        /// </summary>
        public string GetProductID(string spanelGUID)
        {
            string sPanelProductId = null;
            try
            {
                CDatabaseManager dbm = CDatabaseManager.GetInstance();
                DataRow record = (DataRow)(object)dbm.GetRecord(DataType.GetPanelNameByGuid, spanelGUID);
                sPanelProductId = record[DatabaseConstant.PRODUCT_ID].ToString();
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, ResourceNames.PanelDetails, ResourceNames.PublishPanelDetails);
            }
            return sPanelProductId;
        }

        /// <summary>
        /// Publish the details of the panel.
        /// </summary>
        /// <param name="accounttData"></param>
        public void PublishPanelDetails(CAccountData accounttData)
        {
            // Nothing is sent unless the panel is OSK-mapped, its name differs from oldPanelName,
            // and oldPanelName itself is not empty. A first-time name therefore never triggers a
            // push.
            string result = string.Empty;
            string sPanelProductId = string.Empty;
            try
            {
                //Panel Name in Mobile App should be changed when panel name modified in RAMV.
                if (isOSKMapped && CheckPanelNameModified(accounttData.Name) && oldPanelName != string.Empty)
                {
                    sPanelProductId = GetProductID(accounttData.GUID);

                    // A null or empty product ID from GetProductID only logs a failure line, and
                    // nothing is sent.
                    if (!string.IsNullOrEmpty(sPanelProductId))
                    {
                        Cursor = Cursors.WaitCursor;
                        RalsaRa.DeviceServiceHandler deviceHandler = new RalsaRa.DeviceServiceHandler();
                        deviceHandler.PanelCategory = accounttData.Category;
                        deviceHandler.PanelName = accounttData.Name;
                        deviceHandler.PanelGuid = accounttData.GUID;
                        // The panel connector carries the product ID, the panel type as text and
                        // the ROM revision for the service call.
                        deviceHandler.SelectedPanelInfo = new RalsaRa.panelConnector();
                        deviceHandler.SelectedPanelInfo.panelProductId = sPanelProductId;
                        deviceHandler.SelectedPanelInfo.panelType = accounttData.PanelType.ToString();
                        deviceHandler.SelectedPanelInfo.firmwareVersion = accounttData.RomRevision;

                       
                        // If the panel is a NE type
                        if (accounttData.PanelType > 78 &&
                            accounttData.PanelType < 83)
                        {
                            // Panel types 79 through 82 use solution4000.pif, and every other type
                            // uses solutionAllIn1.pif.
                            deviceHandler.PanelPifFile = "solution4000.pif";
                        }
                        else
                        {
                            deviceHandler.PanelPifFile = "solutionAllIn1.pif";
                        }
                        result = deviceHandler.PushLimitedInfoToService();

                        // An empty or null result is treated as success; any other text is logged
                        // after the failure line.
                        if (string.IsNullOrEmpty(result))
                            logInfo.WriteLog(ResourceNames.PanelDetails, ResourceNames.PublishPanelDetails, "PublishPanelDetails successfully");
                        else
                        {
                            logInfo.WriteLog(ResourceNames.PanelDetails, ResourceNames.PublishPanelDetails, "PublishPanelDetails Failed");
                            logInfo.WriteLog(ResourceNames.PanelDetails, ResourceNames.PublishPanelDetails, result);
                        }
                    }
                    else
                    {
                        logInfo.WriteLog(ResourceNames.PanelDetails, ResourceNames.PublishPanelDetails, "PublishPanelDetails Failed. PanelproductId is null");
                    }
                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, ResourceNames.PanelDetails, ResourceNames.PublishPanelDetails);
            }
            finally
            {
                // Always restores the cursor, even when the conditions skipped the push and the
                // wait cursor was never set.
                Cursor = Cursors.Default;
            }
        }

        #endregion Event Handlers

        #region UI Toggle Methods
        /// <summary>
        /// Async void, so callers cannot await it and exceptions stay inside its own catch. The
        /// proxy test and the cloud calls run on worker threads, while the control updates after
        /// each await run back on the caller's context.
        /// </summary>
        public async void ToggleRegisterButtonText()
        {
            try
            {
                // Reset on every call; it becomes true only when the cloud connection test reports
                // a zero status.
                bServiceResponseReceived = false;

                // With no product ID entered, nothing is tested and the buttons keep their current
                // state.
                if (string.IsNullOrEmpty(txtPanelProductID.Text.Trim()))
                    return;

                WebProxyTest proxyTest = new WebProxyTest();
                WSStateInfo csi = GetCBSInformation();
                WebProxyTest.ProxyConnectionStatus proxyStatus = WebProxyTest.ProxyConnectionStatus.NoProxyError;
                await System.Threading.Tasks.Task.Run(() => proxyStatus = proxyTest.TestProxyConnection(false, csi.UseProxy, csi.ProxyURL, csi.ProxyPort, csi.UseDefaultCredentials, csi.ProxyUser, csi.ProxyPassword, csi.ProxyDomain));
                if (proxyStatus == WebProxyTest.ProxyConnectionStatus.NoProxyError)
                {
                    CloudRestfulService cloudservice = new CloudRestfulService(); ;
                    // registered is reset only when the proxy test passes, so after a proxy error
                    // the branch below reads whatever value registered already held.
                    registered = false;
                    //// To test the Cloud connection.
                    ///ProtocolVersion and ClientID attribute value hardcoded for RAMV Connection.
                    cloudservice.ProtocolVersion = CloudSetting.sProtocolVersionRAMV;
                    cloudservice.ClientID = CloudSetting.sClientIdRAMV;

                    // GetOnlyCBSDetails is called before TestCloudConnection, the same order
                    // Refresh requires.
                    await System.Threading.Tasks.Task.Run(() => cloudservice.GetOnlyCBSDetails(GetCBSInformation()));

                    string errmessage = string.Empty;
                    CloudRestfulService.CloudConnectionStatus status = CloudRestfulService.CloudConnectionStatus.CloudError;
                    await System.Threading.Tasks.Task.Run(() => cloudservice.TestCloudConnection(ref errmessage, ref status));

                    // A zero status means the connection works; the panel counts as registered
                    // only if the subscription check also succeeds.
                    if (status == 0)
                    {
                        bServiceResponseReceived = true;
                        string[] cloudID = m_oPanelData.AccountID.Split(',');
                        
                        if (await CheckIfSubscriptionActivated())
                        {
                            registered = true;
                        }
                    }
                    else
                    {
                        // On a certificate name mismatch, with CIAM enabled, the stored token is
                        // cleared. The mapping is saved unless its panel ID is the N/A
                        // placeholder, and mobile registration is disabled. The method then
                        // returns before the button text logic below.
                        if (status == CloudRestfulService.CloudConnectionStatus.CertificateNameMisMatch)
                        {
                            if (CloudRestfulService.CIAMEnabled)
                            {
                                m_oPanelData.AccountPanelMappingData.RSCToken = null;
                                if (m_oPanelData.AccountPanelMappingData.PanelID != CGlobalSettings.sNAREPLACE)
                                    CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, m_oPanelData.AccountPanelMappingData);
                                btnMobileRegister.Enabled = false;
                            }
                            
                            lblLicenseStatusValue.Text = "<" + ResourceNames.NoSubscriptionFound + ">";
                            lblConnectStatusValue.Text = "<Online>";                        
                            return;
                        }
                    }
                }


                // The CBS button offers registration here. If the cloud answered but no active
                // subscription was found, mobile registration stays disabled, and an OSK mapping
                // loses its token so the panel can be mapped to a different installer.
                if (registered==false)
                {
                    SetCBSButtonText(m_oResourceManger.GetResourceString(ResourceNames.registertocbs, ResourceNames.registertocbs));
                    // If panel is mapped to OSK/CIAM and the panel cannot connect to OSK due to dealer is not associated with this serial number, 
                    // Update the database flag to false. so that user can map to different installer.
                    if (bServiceResponseReceived)
                    {
                        btnMobileRegister.Text = ResourceNames.registermobileCIAM;
                        btnMobileRegister.Enabled = false;
                        if (isOSKMapped)
                        {
                            m_oPanelData.AccountPanelMappingData.RSCToken = null;
                            if (m_oPanelData.AccountPanelMappingData.PanelID != CGlobalSettings.sNAREPLACE)
                                CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, m_oPanelData.AccountPanelMappingData);
                            btnMobileRegister.Enabled = false;

                        }
                    }
                    else
                    {
                        // When the stored mapping belongs to a different product ID, its token is
                        // cleared, so the button text below offers to register the panel entered.
                        if (!string.IsNullOrEmpty(m_oPanelData.AccountPanelMappingData.PanelID) && m_oPanelData.AccountPanelMappingData.PanelID != this.txtPanelProductID.Text)
                            m_oPanelData.AccountPanelMappingData.RSCToken = GlobalConstants.Null_String;

                        // A remaining token means the panel is already registered for mobile, so
                        // the button offers to unregister.
                        if (!string.IsNullOrEmpty(m_oPanelData.AccountPanelMappingData.RSCToken))
                            btnMobileRegister.Text = ResourceNames.unregistermobileCIAM;
                        else
                            btnMobileRegister.Text = ResourceNames.registermobileCIAM;

                        btnMobileRegister.Enabled = true;
                        // Only this second assignment counts, so the button is enabled exactly
                        // when data editing is allowed.
                        btnMobileRegister.Enabled = m_bAllowDataEdit;
                    }
                }
                else
                {
                    // Registered path: the CBS button offers to unregister. The mobile button text
                    // follows the same product ID and token rules as the branch above.
                    SetCBSButtonText(m_oResourceManger.GetResourceString(ResourceNames.unregistertocbs, ResourceNames.unregistertocbs));
                    if (!string.IsNullOrEmpty(m_oPanelData.AccountPanelMappingData.PanelID) && m_oPanelData.AccountPanelMappingData.PanelID != this.txtPanelProductID.Text)
                        m_oPanelData.AccountPanelMappingData.RSCToken = GlobalConstants.Null_String;

                    if (!string.IsNullOrEmpty(m_oPanelData.AccountPanelMappingData.RSCToken))
                        btnMobileRegister.Text = ResourceNames.unregistermobileCIAM;
                    else
                        btnMobileRegister.Text = ResourceNames.registermobileCIAM;

                    btnMobileRegister.Enabled = true;
                    btnMobileRegister.Enabled = m_bAllowDataEdit;
                }
            }
            catch (Exception)
            {
                // On any failure the wait image is hidden. When editing is allowed, each button is
                // enabled only if a product ID is entered.
                this.pbCBSStatusWait.Visible = false;
                btnRegister.Enabled = m_bAllowDataEdit;
                btnRefresh.Enabled = m_bAllowDataEdit;
                btnMobileRegister.Enabled = m_bAllowDataEdit;

                if (m_bAllowDataEdit)
                {
                    btnRegister.Enabled = (txtPanelProductID.Text.Trim() != String.Empty);
                    btnRefresh.Enabled = (txtPanelProductID.Text.Trim() != String.Empty);
                    btnMobileRegister.Enabled = (txtPanelProductID.Text.Trim() != String.Empty);
                }
            }
        }

        /// <summary>
        /// Unlike ToggleRegisterButtonText, the proxy test, cloud details, connection test and
        /// panel lookup run on the calling thread; only the subscription check is awaited.
        /// </summary>
        public async void Refresh()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (ValidateClouID())
                {
                    CloudRestfulService cloudservice = new CloudRestfulService(); ;
                    //// To test the Cloud connection.
                    ///ProtocolVersion and ClientID attribute value hardcoded for RAMV Connection.
                    cloudservice.ProtocolVersion = CloudSetting.sProtocolVersionRAMV;
                    cloudservice.ClientID = CloudSetting.sClientIdRAMV;
                    WebProxyTest proxyTest = new WebProxyTest();
                    WSStateInfo csi = GetCBSInformation();
                    // A proxy failure is turned into a CBS status by
                    // ConvertProxystatustoCBSStatus, and the method returns without contacting the
                    // cloud.
                    WebProxyTest.ProxyConnectionStatus proxyStatus = proxyTest.TestProxyConnection(false, csi.UseProxy, csi.ProxyURL, csi.ProxyPort, csi.UseDefaultCredentials, csi.ProxyUser, csi.ProxyPassword, csi.ProxyDomain);
                    if (proxyStatus != WebProxyTest.ProxyConnectionStatus.NoProxyError)
                    {
                        this.ConvertProxystatustoCBSStatus(proxyStatus);
                        return;
                    }
                    //To avoid connecting to wrong service
                    //DONT CHANGE THE ORDER OF TWO LINES BELOW, O/W TESTCLOUDCONNECTION wont execute as expected.
                    //Always call GetOnlyCBSDetails before calling TestCloudConnection
                    cloudservice.GetOnlyCBSDetails(GetCBSInformation());
                    string errmessage = string.Empty;
                    CloudRestfulService.CloudConnectionStatus status = CloudRestfulService.CloudConnectionStatus.CloudError;
                    cloudservice.TestCloudConnection(ref errmessage, ref status);
                    if (status == 0)
                    {
                        RPSCloud.JSONObjects.JSONPanelDetail paneldetail = cloudservice.GetCloudPanelDetails(txtPanelProductID.Text);

                        // A null panel detail from the cloud ends the refresh and sends nothing.
                        if (paneldetail == null)
                            return;

                        string CBSfriendlyname = paneldetail.friendlyName;
                        string CBSaccountnumber = paneldetail.accountNumber;

                        // Here the first comma-separated part is used directly, so an AccountID
                        // with no comma is compared as a whole. For example "1234" is compared as
                        // "1234", not as "0".
                        string[] cloudID = m_oPanelData.AccountID.Split(',');

                        // CBS is updated only when the text box name or the account number differs
                        // from what the cloud returned. Matching values mean nothing is sent.
                        if (txtPanelName.Text.ToString() != CBSfriendlyname || cloudID[0] != CBSaccountnumber)
                        {
                            bool isUsableAndOnlineMapping = false;
                            if (await CheckIfSubscriptionActivated())
                                isUsableAndOnlineMapping = true;
                            else
                                isUsableAndOnlineMapping = false;

                            CBSRESTful service = new CBSRESTful();
                            WSStateInfo info = new WSStateInfo();
                            info = GetCBSInformation();
                            // The CBS client is set up from the dialog's stored URL, dealer ID and
                            // password. It sends the local name, the account number, the panel
                            // destination and the subscription result.
                            service.SetupWebServiceOnlyCBS(info.WebServiceURL, info.WSDealerID, info.WSPassword, false);
                            service.Version = CBSRESTful.Rel5_3_0;       //use 5.3.0 version                            
                            service.SetPanelDetail(txtPanelProductID.Text, txtPanelName.Text, cloudID[0], m_oPanelData.PanelDestination, isUsableAndOnlineMapping);
                        }
                    }
                }
            } catch (Exception) { 
            }
            finally
            {
                // The finally block runs once the whole method has finished, including the awaited
                // subscription check, and then restores the cursor.
                Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Runs its body only once, until m_bFirstTimeCBSStatusFetched is cleared elsewhere. The
        /// flag is set before any work, so a failed check is not retried when the form is activated
        /// again.
        /// </summary>
        public async void ToggleStatusLamp()
        {

            try
            {
                if (!m_bFirstTimeCBSStatusFetched)//Check Cloud status if this is the first time this form has been activated after document manager tool bar refresh button click
                {//Unset flag that indiates that the CBS status has not been queried after doc manager refresh
                    //so that future activations dont perform CBS status check.
                    m_bFirstTimeCBSStatusFetched = true;
                    // With a product ID entered, the wait image is loaded from the resources
                    // folder and all three buttons are disabled while the status is fetched.
                    if (!string.IsNullOrWhiteSpace(txtPanelProductID.Text))
                    {
                        // Set the pb image to show status, over and above the lizard
                        string image = CGlobalSettings.GetResourcesFolder() + @"\MobileMapStatusWait.gif";
                        pbCBSStatusWait.Image = System.Drawing.Image.FromFile(image);
                        pbCBSStatusWait.Visible = true;
                        btnRefresh.Enabled = false;
                        btnRegister.Enabled = false;
                        btnMobileRegister.Enabled = false;

                        // When the web bridge status call succeeds, ToggleRegisterButtonText sets
                        // the buttons. It is async void and not awaited, so this method returns
                        // while that check is still running.
                        if (await GetCloudStatusUsingWebbridge(false))
                        {
                            ToggleRegisterButtonText();
                        }
                        else
                        {
                            // When the status call fails, the wait image is hidden and only the
                            // mobile button text is set from the stored token; the buttons stay
                            // disabled.
                            pbCBSStatusWait.Visible = false;
                            if (!string.IsNullOrEmpty(m_oPanelData.AccountPanelMappingData.RSCToken))
                                btnMobileRegister.Text = ResourceNames.unregistermobileCIAM;
                            else
                                btnMobileRegister.Text = ResourceNames.registermobileCIAM;
                        }


                    }
                    else
                    {
                        pbCBSStatusWait.Visible = false;
                        btnRefresh.Enabled = false;
                        btnRegister.Enabled = false;
                        btnMobileRegister.Enabled = false;
                    }
                }
            }
            catch (System.Exception )
            {
                // Recovery matches ToggleRegisterButtonText, except that the mobile button is
                // re-enabled only for OSK-mapped panels with editing allowed and a product ID
                // entered.
                this.pbCBSStatusWait.Visible = false;
                btnRegister.Enabled = m_bAllowDataEdit;
                btnRefresh.Enabled = m_bAllowDataEdit;

                if (m_bAllowDataEdit)
                {
                    btnRegister.Enabled = (txtPanelProductID.Text.Trim() != String.Empty);
                    btnRefresh.Enabled = (txtPanelProductID.Text.Trim() != String.Empty);
                }
                if (isOSKMapped && m_bAllowDataEdit)
                    btnMobileRegister.Enabled = (txtPanelProductID.Text.Trim() != String.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Fills the firmware combo box with versions from the local firmware table, filtered by a
        /// key list built from the panel type and ROM revision.
        /// </summary>
        private void LoadFirmwareVersionsForPanel()
        {
            try
            {
                if (m_oPanelData == null)
                    return;
                ArrayList filterconditions = new ArrayList();

                // The B8512GIP types add the panel-type category value to the filter and the B9512
                // types add the category value. Any other type filters by ROM revision alone.
                if (m_oPanelData.PanelType == (ushort)PanelType.B8512GIP || m_oPanelData.PanelType == (ushort)PanelType.B8512GIP_EU)
                {
                    filterconditions.Add((short)RAMVTypeLib.Bold_Dealer_Values.PanelTypeCategory.PanelType);
                }
                else if (m_oPanelData.PanelType == (ushort)PanelType.B9512_EU || m_oPanelData.PanelType == (ushort)PanelType.B9512G || m_oPanelData.PanelType == (ushort)PanelType.B9512G_EU || m_oPanelData.PanelType == (ushort)PanelType.B9512G_CS)
                {
                    filterconditions.Add((short)RAMVTypeLib.Bold_Dealer_Values.PanelTypeCategory.Category);
                }

                filterconditions.Add(m_oPanelData.RomRevision);
                DataTable dataTable = new DataTable();
                DataTable dt = (DataTable)CDatabaseManager.GetInstance().GetDataTable(TableType.LocalFirmwares, ConditionType.Key, filterconditions);
                // A default selection row from the resource strings is inserted at index 0, so it
                // is always the first item in the list.
                System.Data.DataRow dr = dt.NewRow();
                dr[RS_Global.glClComboBoxDisplayMember] = m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_ConstString.ACCOUNT_DEFAULT_FIRMWARE_SELECTION);
                dt.Rows.InsertAt(dr, 0);
                // Items are cleared before DataSource is set, because the combo box is filled from
                // a plain list of display strings.
                cmbSelectFirmwareOption.Items.Clear();

                var values = dt.AsEnumerable()
                          .Select(row => row[RS_Global.glClComboBoxDisplayMember].ToString())
                          .ToList();

                cmbSelectFirmwareOption.DataSource = values;

            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, RS_Global.glLogFilterKeys, RS_ConstString.FirmwareVersionfetchenFailed); ;
            }
        }

        /// <summary>
        /// Saving Panel firmware data such as PanelType
        /// </summary>
        private void SavePanelFirmwareData()
        {
            try
            {
                if (m_oPanelData == null)
                    return;

                // Writes the panel data only when it has a GUID; otherwise nothing is saved and
                // nothing is logged.
                if (!string.IsNullOrEmpty(m_oPanelData.GUID))
                {
                    CDatabaseManager.GetInstance().SetRecord(DataType.FirmwareUpdateOverUnattended, m_oPanelData);
                }

            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, RS_Global.glLogFilterKeys, RS_ConstString.SavingPanelFirmwareDataFailed);
            }
        }

        /// <summary>
        /// The firmware combo box follows the sync option: it is disabled for the automatic
        /// firmware option and otherwise follows the edit permission.
        /// </summary>
        private void cmbPanelSyncOption_SelectedIndexChanged(object sender, EventArgs e)
        {

            object selectedItem = cmbPanelSyncOption.SelectedItem;

            // No selection counts as a manual choice, so the firmware combo box follows the edit
            // permission.
            if (selectedItem == null)
            {
                cmbSelectFirmwareOption.Enabled = m_bAllowDataEdit;
                return;
            }
            string selectedText = selectedItem.ToString();
            string onlineTextValue = m_oResourceManger.GetResourceString(RS_ConstString.RAMVMAIN, RS_ConstString.ACCOUNT_AUTOMATIC_FIRMWARE_SELECTION);
            // The option is matched by its localized display text, ignoring case, so it only works
            // while the combo box holds those resource strings.
            if (string.Equals(selectedText, onlineTextValue, StringComparison.OrdinalIgnoreCase))
            {
                cmbSelectFirmwareOption.Enabled = false;
                return;
            }
            cmbSelectFirmwareOption.Enabled = m_bAllowDataEdit;
        }

        /// <summary>
        /// Shows or hides the firmware combo box and its label together.
        /// </summary>
        private void ShowFirmwareSelectionControl(bool bShow)
        {
            this.cmbSelectFirmwareOption.Visible = bShow;
            this.lblSelectFirmwareOption.Visible = bShow;
        }
    }
}
