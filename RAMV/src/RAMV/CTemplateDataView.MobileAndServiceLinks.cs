/*
 * Handles the mobile-access registration button, the two service-portal links and the cloud status
 * lookup for a panel shown in the template dialog. When IsOSTPaired holds, registration first
 * tries the credential service. If that does not finish the job and
 * AllowCBSAuthCloudPanelConnections permits it, registration falls through to the cloud service
 * path. The text of btnMobileRegister acts as the state: BTNTEXT_REGISTER leads to fetching a
 * token, BTNTEXT_DEREGISTER leads to deleting one, and each success flips the text. Token changes
 * are kept in m_oTemplateData.AccountPanelMappingData and written through CDatabaseManager when
 * the mapping has a PanelID, while the status lookup fills the same mapping data from cloud panel
 * details once per dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Threading.Tasks;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RAMV.UTIL;
using RpsConfigurationServices;
using RPSCloud;
using RPSCloud.JSONObjects;
using RalsaRa;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RAMV
{
    /// <summary>
    /// Defines Template data view.
    /// </summary>
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        /// <summary>
        /// Registers or deregisters mobile access for the panel identified by txtPanelProductID.
        /// The first block handles credential-service pairing and returns on success, on a declined
        /// confirmation, or when cloud connections are not allowed. Every other outcome continues
        /// to the cloud connection test below, which repeats the same register or deregister choice
        /// against the cloud service. Exceptions are logged or swallowed so the finally block can
        /// restore the buttons and cursor.
        /// </summary>
        private void btnMobileRegister_Click(object sender, EventArgs e)
        {
            
            // The three buttons stay disabled for the whole handler; the finally block re-enables
            // them on every exit, including each early return.
            btnMobileRegister.Enabled = false;
            btnRefresh.Enabled = false;
            btnRegister.Enabled = false;

            Cursor = Cursors.WaitCursor;
            try
            {
                try 
                { 
                    if (IsOSTPaired)
                    {
                        // The button text decides direction: register asks the credential service
                        // for a token for the trimmed panel product ID, using the dynamic client
                        // credentials.
                        if (btnMobileRegister.Text == CTemplateDataView.BTNTEXT_REGISTER)
                        {
                            try
                            {
                                CredentialServiceHandler CTH = new CredentialServiceHandler();
                                // A failed ping only logs and falls through to the
                                // AllowCBSAuthCloudPanelConnections check further down, without
                                // trying the token request.
                                if (CTH.PingCredentialSVC())
                                {
                                    string res = CTH.GetRscToken(txtPanelProductID.Text.Trim(), CredentialServiceHandler.dynamic_client_id, CredentialServiceHandler.dynamic_client_secret);
                                    if (!string.IsNullOrEmpty(res))
                                    {
                                        // The response must be a JSON object; JObject.Parse throws
                                        // on anything else, and the outer catch logs that.
                                        JObject jResult = JObject.Parse(res);

                                        try
                                        {
                                            //Check if result key value exists in parsed JSON
                                            if (jResult.ContainsKey(CTemplateDataView.JSONKEY_APITOKEN))
                                            {
                                                // The token is stored on the mapping before the
                                                // button flips, so the saved record and the button
                                                // text agree.
                                                m_oTemplateData.AccountPanelMappingData.RSCToken = (string)jResult[CTemplateDataView.JSONKEY_APITOKEN];
                                                btnMobileRegister.Text = CTemplateDataView.BTNTEXT_DEREGISTER;
                                                // The record is written only when PanelID differs
                                                // from the STRING_EMPTY constant; otherwise the
                                                // token exists only in memory for this dialog.
                                                if (m_oTemplateData.AccountPanelMappingData.PanelID != CTemplateDataView.STRING_EMPTY)
                                                {
                                                    CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, m_oTemplateData.AccountPanelMappingData);

                                                }
                                                // Success ends the handler here, so the cloud path
                                                // below is not tried.
                                                return;
                                            }
                                            else
                                            {
                                                // Parsed JSON without the token key is logged and
                                                // then handled like any other failure.
                                                CLogFileManager.GetInstance().WriteLog(CTemplateDataView.UPDATEUPTIME_TIMETAKEN, CTemplateDataView.STATUS_SUCCESS, CTemplateDataView.STATUS_SUCCESS_JSON_PARSINGERROR);
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            CLogFileManager.GetInstance().WriteExceptionLog(ex, CTemplateDataView.UPDATEUPTIME_TIMETAKEN, CTemplateDataView.STATUS_SUCCESS);
                                        }
                                     }
                                    else
                                    {
                                       CLogFileManager.GetInstance().WriteLog(CTemplateDataView.UPDATEUPTIME_TIMETAKEN, CTemplateDataView.STATUS_SUCCESS, CTemplateDataView.STATUS_SUCCESS_GETRCSTOKENFAILED);
                                    }
                                }
                                else
                                {
                                    CLogFileManager.GetInstance().WriteLog(CTemplateDataView.UPDATEUPTIME_TIMETAKEN, CTemplateDataView.STATUS_SUCCESS, CTemplateDataView.STATUS_SUCCESS_CREDENTIALPING);                             
                                }

                            }
                            catch (Exception ex)
                            {
                                CLogFileManager.GetInstance().WriteExceptionLog(ex, CTemplateDataView.UPDATEUPTIME_TIMETAKEN, CTemplateDataView.STATUS_SUCCESS);
                             }
                            // Reached only when the credential-service attempt did not return. If
                            // cloud connections are disallowed the user gets an error and the
                            // handler stops. Otherwise execution continues to the cloud path with
                            // the button text unchanged, so that path also tries to register.
                            if (!this.AllowCBSAuthCloudPanelConnections)
                            {
                                CMessageBox.Show(m_oResourceManger.GetResourceString(CTemplateDataView.SRK_UNABLE_TO_CONNECT_CLOUD_PANEL, CTemplateDataView.SRD_UNABLE_TO_CONNECT_CLOUD_PANEL),
                                    m_oResourceManger.GetResourceString(CTemplateDataView.SRK_ERROR, CTemplateDataView.SRD_ERROR),
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }

                        }
                        else if (btnMobileRegister.Text == CTemplateDataView.BTNTEXT_DEREGISTER)
                        {
                            // Deregistering asks for confirmation first; Cancel ends the handler
                            // with nothing changed.
                            if (MessageBox.Show(m_oResourceManger.GetResourceString(CTemplateDataView.SRK_DISABLE_MOBILE_ACCESS, CTemplateDataView.SRD_DISABLE_MOBILE_ACCESS),
                                CTemplateDataView.SRD_ERROR, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                            {
                                try
                                {
                                    CredentialServiceHandler CTH = new CredentialServiceHandler();
                                    if (CTH.PingCredentialSVC())
                                    { 
                                        // Only a true result from DeleteRscToken clears the token.
                                        // A false result falls through to the same permission
                                        // check as a failed ping, without any log entry.
                                        if (CTH.DeleteRscToken(txtPanelProductID.Text.Trim(), CredentialServiceHandler.dynamic_client_id, CredentialServiceHandler.dynamic_client_secret))
                                        {
                                            // Clearing the token before saving makes the
                                            // null-token condition below hold, so the cleared
                                            // state is what gets written.
                                            m_oTemplateData.AccountPanelMappingData.RSCToken = null;
                                            btnMobileRegister.Text = CTemplateDataView.BTNTEXT_REGISTER;
                                            if (m_oTemplateData.AccountPanelMappingData.PanelID != CTemplateDataView.STRING_EMPTY
                                                && this.m_oTemplateData.AccountPanelMappingData.RSCToken == null)
                                            {
                                                CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, this.m_oTemplateData.AccountPanelMappingData);
                                            }

                                            return;
                                        }
                                    }
                                    else
                                    {
                                        CLogFileManager.GetInstance().WriteLog(CTemplateDataView.UPDATEUPTIME_TIMETAKEN, CTemplateDataView.STATUS_SUCCESS, CTemplateDataView.STATUS_SUCCESS_CREDENTIALPING);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    CLogFileManager.GetInstance().WriteExceptionLog(ex, CTemplateDataView.UPDATEUPTIME_TIMETAKEN, CTemplateDataView.STATUS_SUCCESS);
                                 }
                                if (!this.AllowCBSAuthCloudPanelConnections)
                                {
                                    CMessageBox.Show(m_oResourceManger.GetResourceString(CTemplateDataView.SRK_UNABLE_TO_DISABLE_MOBILE_ACCESS, CTemplateDataView.SRD_UNABLE_TO_DISABLE_MOBILE_ACCESS),
                                    m_oResourceManger.GetResourceString(CTemplateDataView.SRK_ERROR, CTemplateDataView.SRD_ERROR),
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }

                            }
                            else
                            {
                                return;
                            }

                        }
                    }
                    else if(isOSKMapped && !this.AllowCBSAuthCloudPanelConnections)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CTemplateDataView.SRK_NOT_REGISTERED_MOBILE_SERVICE, CTemplateDataView.SRD_NOT_REGISTERED_MOBILE_SERVICE),
                        m_oResourceManger.GetResourceString(CTemplateDataView.SRK_ERROR, CTemplateDataView.SRD_ERROR),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    // Exceptions from the pairing block are logged, and execution still continues
                    // to the cloud path.
                    CLogFileManager.GetInstance().WriteExceptionLog(ex, CTemplateDataView.UPDATEUPTIME_TIMETAKEN, CTemplateDataView.STATUS_SUCCESS);
                }

                // The cloud service gets the fixed protocol version, client ID and CBS details
                // before the connection test is run against it.
                CloudRestfulService cloudservice = new CloudRestfulService();
                cloudservice.ProtocolVersion = CTemplateDataView.CLOUD_PROTOCOL_VERSION;
                cloudservice.ClientID = CTemplateDataView.CLOUD_CLIENTID;
                cloudservice.GetOnlyCBSDetails(GetCBSInformation());
                string errmessage = string.Empty;
                CloudRestfulService.CloudConnectionStatus status;
                // Status starts as the invalid-script value, so if TestCloudConnection leaves it
                // untouched the result counts as not OK and goes to DisplayPanelCloudStatus.
                status = CloudRestfulService.CloudConnectionStatus.ConnectionStatus_Inavlid_Script;
                cloudservice.TestCloudConnection(ref errmessage, ref status);

                if (status == CloudRestfulService.CloudConnectionStatus.ConnectionStatus_OK)
                {

                        if (btnMobileRegister.Text == CTemplateDataView.BTNTEXT_REGISTER)
                        {
                            try
                            {
                               // If GetTokenFromCBS throws, the text flip is skipped and the
                               // exception is swallowed, so the button keeps offering
                               // registration.
                               GetTokenFromCBS(cloudservice);
                               btnMobileRegister.Text = CTemplateDataView.BTNTEXT_DEREGISTER;
                            }
                            catch (Exception)
                            { }

                            // The mapping is saved whenever PanelID is set, even when the token
                            // request failed.
                            if (m_oTemplateData.AccountPanelMappingData.PanelID != CTemplateDataView.STRING_EMPTY)
                                CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, this.m_oTemplateData.AccountPanelMappingData);

                        }
                        else if (btnMobileRegister.Text == CTemplateDataView.BTNTEXT_DEREGISTER)
                        {
                            DialogResult dg = DialogResult.Cancel;
                            // A paired panel only reaches this point after the user has already
                            // confirmed deregistration in the first block, so the question is not
                            // asked twice.
                            if (IsOSTPaired)
                            {                                
                                dg = DialogResult.OK;
                            }
                            else
                            {
                                dg = MessageBox.Show(m_oResourceManger.GetResourceString(CTemplateDataView.SRK_DISABLE_MOBILE_ACCESS, CTemplateDataView.SRD_DISABLE_MOBILE_ACCESS),
                                 CTemplateDataView.SRD_ERROR, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                            }

                            if (dg == DialogResult.OK)
                            {
                                try
                                {
                                    DeleteTokenFromCBS(cloudservice);
                                    btnMobileRegister.Text = CTemplateDataView.BTNTEXT_REGISTER;
                                }
                                catch (Exception)
                                { }
                                // The record is written only when RSCToken is null at this point,
                                // in addition to PanelID being set.
                                if (m_oTemplateData.AccountPanelMappingData.PanelID != CTemplateDataView.STRING_EMPTY
                                && this.m_oTemplateData.AccountPanelMappingData.RSCToken == null)
                                    CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, this.m_oTemplateData.AccountPanelMappingData);

                            }

                        }
                }
                else
                {
                    // Any status other than OK is shown to the user, and no token or record
                    // changes.
                    DisplayPanelCloudStatus(status);
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                 btnMobileRegister.Enabled = true;
                btnRefresh.Enabled = true;
                btnRegister.Enabled = true;
                Cursor = Cursors.Default;
            }

                   
        }


        /// <summary>
        /// Holds a time zone's display name and name; the constructor sets both to empty strings.
        /// </summary>
        internal struct TimeZoneRegionInfo
        {
            public TimeZoneRegionInfo(byte[] bytes)
            {
                this.DisplayName = string.Empty;
                this.Name = string.Empty;
            }

            public string DisplayName;
            public string Name;
        }

        /// <summary>
        /// Sends a Tab keystroke as soon as the control gets focus, so focus moves straight on to
        /// the next control.
        /// </summary>
        private void RTBGotFocus(object sender, EventArgs e)
        {
            SendKeys.Send("{Tab}");
        }

        /// <summary>
        /// Opens the service portal in the default browser for this panel, using the MEID text box
        /// as the device ID. Panel name, internet access and certificates are checked in that
        /// order, and the first failure shows a message and returns. The finally block still
        /// restores the cursor, and failures while building or opening the portal are swallowed.
        /// </summary>
        private void linklblmanageinstallerservice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {

                this.Cursor = Cursors.WaitCursor;
                // The panel name counts as missing if it is empty or equals the STRING_EMPTY
                // constant.
                if (txtPanelName.Text == string.Empty || txtPanelName.Text == CTemplateDataView.STRING_EMPTY)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_PANEL_NAME_MANDATORY", "Panel Name is mandatory"),
                        "Panel Details", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }


                if (!NetworkTest.CheckInternetavailability())
                {
                     CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_COMMON_INTERNET_CONNECTIVITY_ERROR"), "Panel Details");
                    return;
                }

                // Both certificates must be valid; the portal is not opened if either check fails.
                if (!CIAMLogin.IsValidCIAMCertificate() || !ServicePortalUI.IsValidServicePortalCertificate())
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_ERROR_CERTIFICATE_VALIDATION", "One or more of the certificate(s) required to view panel status information in this page were not found or have expired. If this issue persists, please contact your BMS support vendor."),
                        "Panel Details", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }


                // The handler collects what the portal page needs, and ServicePortalUI then opens
                // it.
                ServicePortalHandler SVP = new ServicePortalHandler();
                SVP.DeviceID = txtMEID.Text;
                SVP.PanelName = txtPanelName.Text;
                // With no template data loaded, only device ID and panel name are set on the
                // handler.
                if (m_oTemplateData != null)
                {
                    SVP.AccountGUID = m_oTemplateData.GUID;
                    SVP.FirmwareVersion = m_oTemplateData.RomRevision;
                    // AccountID is split on commas, and the first part is used only when there are
                    // at least two parts. For example, "1234,5" gives "1234", while "1234" on its
                    // own gives STRING_ZERO.
                    string[] res = m_oTemplateData.AccountID.ToString().Split(',');
                    if (res.Length > 1)
                    {
                        SVP.AccountNumber = res[0];
                    }
                    else
                    {
                        SVP.AccountNumber = CTemplateDataView.STRING_ZERO;
                    }
                    SVP.Paneltype = m_oTemplateData.Type;
                }

                try
                {
                    ServicePortalUI CVP = new ServicePortalUI(SVP);
                    CVP.OpenServicePortalInDefaultBrowser();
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
        /// Follows the same steps as the installer-service link above, except that the device ID
        /// comes from the panel product ID text box instead of the MEID.
        /// </summary>
        private void linklblmanageinstallerservice_cloud_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {

                this.Cursor = Cursors.WaitCursor;

                if (txtPanelName.Text == string.Empty || txtPanelName.Text == CTemplateDataView.STRING_EMPTY)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_PANEL_NAME_MANDATORY", "Panel Name is mandatory"),
                        "Panel Details", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }


                if (!NetworkTest.CheckInternetavailability())
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_COMMON_INTERNET_CONNECTIVITY_ERROR"), "Panel Details");
                    return;
                }

                if (!CIAMLogin.IsValidCIAMCertificate() || !ServicePortalUI.IsValidServicePortalCertificate())
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_ERROR_CERTIFICATE_VALIDATION", "One or more of the certificate(s) required to view panel status information in this page were not found or have expired. If this issue persists, please contact your BMS support vendor."),
                        "Panel Details", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                ServicePortalHandler SVP = new ServicePortalHandler();
                SVP.DeviceID = txtPanelProductID.Text;
                SVP.PanelName = txtPanelName.Text;
                if (m_oTemplateData != null)
                {
                    SVP.AccountGUID = m_oTemplateData.GUID;
                    SVP.FirmwareVersion = m_oTemplateData.RomRevision;
                    string[] res = m_oTemplateData.AccountID.ToString().Split(',');
                    if (res.Length > 1)
                    {
                        SVP.AccountNumber = res[0];
                    }
                    else
                    {
                        SVP.AccountNumber = CTemplateDataView.STRING_ZERO;
                    }
                    SVP.Paneltype = m_oTemplateData.Type;
                }
                try
                {
                    ServicePortalUI CVP = new ServicePortalUI(SVP);
                    CVP.OpenServicePortalInDefaultBrowser();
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
        /// Fetches the panel's cloud details and copies connection, license and expiry state into
        /// the mapping data. The return value is the autoRenew flag of the first service state, not
        /// a success flag. It is false for a blank product ID, a failed connection test, missing
        /// details or an empty service-state list. The connection result stays in the status field
        /// for other members to read.
        /// </summary>
        private async Task<bool> GetPanelCBSStatusUsingWebbridge()
        {

            bool IsAutoRenewLicense = false;
            if (string.IsNullOrEmpty(txtPanelProductID.Text.Trim()))
            {
                return false;
            }
            CloudRestfulService cloudservice = new CloudRestfulService();
            cloudservice.ProtocolVersion = CTemplateDataView.CLOUD_PROTOCOL_VERSION;
            cloudservice.ClientID = CTemplateDataView.CLOUD_CLIENTID;

             cloudservice.GetOnlyCBSDetails(GetCBSInformation());
             
            string errmessage = string.Empty;                
            // Uses the same invalid-script starting value as the register handler, so an untouched
            // status reads as not OK.
            this.status = CloudRestfulService.CloudConnectionStatus.ConnectionStatus_Inavlid_Script;
            cloudservice.TestCloudConnection(ref errmessage, ref this.status);
            if (status == CloudRestfulService.CloudConnectionStatus.ConnectionStatus_OK)
            {
                JSONPanelDetail panelDetail = null;
                // The details request runs on a thread-pool thread so the UI thread is not
                // blocked; execution resumes here once it completes.
                await Task.Run(() => panelDetail = cloudservice.GetCloudPanelDetails(txtPanelProductID.Text));

                if (panelDetail != null)
                {
                    if(panelDetail.serviceStates != null && panelDetail.serviceStates.Count() > 0)
                    {
                        // Only the first service state decides auto-renew.
                        IsAutoRenewLicense = Convert.ToBoolean(panelDetail.serviceStates[0].autoRenew);
                    }
                    m_oTemplateData.AccountPanelMappingData.IsConnected = Convert.ToBoolean(panelDetail.connected);
                    m_oTemplateData.AccountPanelMappingData.IsRegistered = Convert.ToBoolean(panelDetail.hasValidLicense);

                    System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
                    if (!string.IsNullOrEmpty(panelDetail.expirationDate))
                    {
                        // ParseExact with the invariant culture needs the date to match
                        // DOTNET_DATEFORMAT_STAMP exactly. A mismatched string throws
                        // FormatException, which is not caught here and reaches the caller.
                        DateTime licenseExpirationDate = DateTime.ParseExact(panelDetail.expirationDate, CTemplateDataView.DOTNET_DATEFORMAT_STAMP, provider);
                        m_oTemplateData.AccountPanelMappingData.LicenseExpire = licenseExpirationDate;
                    }
                    else
                    {
                        // An empty expiry date clears both the label and the stored expiry, so no
                        // old date stays shown.
                        lblLicExpireDatevalue.Text = CTemplateDataView.STRING_EMPTY;
                        m_oTemplateData.AccountPanelMappingData.LicenseExpire = null;
                    }
                 }
            }

            return IsAutoRenewLicense;
        }
        /// <summary>
        /// Loads the cloud status once per dialog, showing a wait image and disabling the three
        /// buttons while it runs. As an async void method its exceptions cannot reach a caller, so
        /// the catch block here is where failures end up, including those after the await.
        /// </summary>
        private async void GetPanelCBSStatus()
        {
            // The flag is set before any await, so a call made while a fetch is still running
            // returns at once.
            if (m_bFirstTimeCBSStatusFetched) return;
            m_bFirstTimeCBSStatusFetched = true;
            try
            {
                if (!string.IsNullOrWhiteSpace(txtPanelProductID.Text))
                {
                    // Image.FromFile throws if the wait image file is missing. That sends control
                    // to the catch block before the buttons are disabled.
                    string waitimage = CGlobalSettings.GetResourcesFolder() + (Bosch.Core.CConstants.FORWARD_SLASH +
                        CTemplateDataView.STRING_WAITIMAGE);
                    pbCBSStatusWait.Image = System.Drawing.Image.FromFile(waitimage);
                    pbCBSStatusWait.Visible = true;
                    btnRefresh.Enabled = false;
                    btnRegister.Enabled = false;
                    btnMobileRegister.Enabled = false;
                    // When the web-bridge status check returns false, the button text falls back
                    // to whether a token is stored: a non-empty RSCToken means deregister is
                    // offered.
                    if (await GetCloudStatusUsingWebbridge(false))
                    {
                        ToggleRegisterButtonText();
                        return;
                    }
                    else
                    {
                        pbCBSStatusWait.Visible = false;
                        if (!string.IsNullOrEmpty(m_oTemplateData.AccountPanelMappingData.RSCToken))
                        { btnMobileRegister.Text = CTemplateDataView.BTNTEXT_DEREGISTER; }
                        else { btnMobileRegister.Text = CTemplateDataView.BTNTEXT_REGISTER; }
                        return;
                    }

                }
                else
                {
                    // A blank product ID leaves all three buttons disabled.
                    pbCBSStatusWait.Visible = false;
                    btnRefresh.Enabled = false;
                    btnRegister.Enabled = false;
                    btnMobileRegister.Enabled = false;
                }

            }
            catch (Exception)
            {

                // Recovery after a failure: Register and Refresh are enabled only when editing is
                // allowed and the product ID is not blank. The mobile button is re-enabled only
                // when isOSKMapped also holds; otherwise it keeps whatever state it had.
                pbCBSStatusWait.Visible = false;
                btnRegister.Enabled = m_bAllowDataEdit;
                btnRefresh.Enabled = m_bAllowDataEdit;
                if (m_bAllowDataEdit)
                {
                    btnRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                    btnRefresh.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                }
                if (isOSKMapped)
                {
                    if (m_bAllowDataEdit == true)
                    {
                        btnMobileRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Returns the first system time zone whose DisplayName equals keyvalue exactly
        /// (case-sensitive), or null when none does. Display names come from the operating system
        /// and may be localized, so a name stored on one machine may not match on another.
        /// </summary>
        private System.TimeZoneInfo GetTimeZone(string keyvalue)
        {
            return System.TimeZoneInfo.GetSystemTimeZones().Where(x => x.DisplayName == keyvalue).FirstOrDefault();
        }
    }
}
