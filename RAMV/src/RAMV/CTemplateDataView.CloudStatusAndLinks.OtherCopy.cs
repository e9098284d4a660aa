/*
 * Handles the cloud side of a panel template dialog: it enables controls from the panel product
 * ID, gathers operator web-service, proxy and URL settings into one WSStateInfo, registers or
 * deregisters a mobile-app token, opens a service portal in the browser, and fetches or pushes
 * panel details to the cloud. GetCBSInformation is the shared source of connection settings. The
 * mobile registration handler and UpdateCloudPanelDetails pass it to a CloudRestfulService and
 * test the connection before any token or detail call. The mobile button's caption serves as its
 * state: comparing it with the localised register and deregister strings decides which path runs,
 * and each path flips it on success. The fields m_oTemplateData, IsOSTPaired, isOSKMapped and
 * AllowCBSAuthCloudPanelConnections steer which paths are taken.
 */
using System;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ConfigurationSettings;
using RAMV.ConfigurationSettings.PanelConfigSchema;
using System.Data;
using System.Text.RegularExpressions;
using RAMV.GlobalSettings;
using System.Drawing;
using RAMV.RAMVControls;
using RAMV.Encryption;
using RAMV.UTIL;
using RPSCloud;
using RAMV.ExceptionHandler;
using RPSCloud.Enums;
using RPSCellular;
using ActivityLog;
using System.ComponentModel;
using Newtonsoft.Json.Linq;
using System.Security.Policy;
using RalsaRa;
using System.Windows.Markup;
using Ixdalin.Core.Backup;
using System.Security.Cryptography.X509Certificates;

namespace RAMV
{
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        /// <summary>
        /// Keeps the register, refresh and mobile register buttons and the cloud installer link
        /// enabled only while the product ID holds non-whitespace text, so an ID of only spaces
        /// counts as empty.
        /// </summary>
        private void txtPanelProductID_TextChanged(object sender, EventArgs e)
        {
            btnRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
            btnRefresh.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
            btnMobileRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
            linklblmanageinstallerservice_cloud.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
            txtPanelProductID.CharacterCasing = CharacterCasing.Upper;

            // When both the product ID and the license status are blank, the register and mobile
            // buttons go back to their register captions, so clearing the ID while no license
            // status is shown also resets any deregister caption.
            if (txtPanelProductID.Text.Trim() == string.Empty && lblLicenseStatusValue.Text.Trim() == string.Empty)
            {
                btnRegister.Text = m_oResourceManger.GetResourceString(DATA_TEMPLATE_VIEW.REGISTER_LABEL,
                    DEFAULT_STRING.REGISTER_LABEL_TEXT);

                btnMobileRegister.Text = CommonString.LOCALISED_MOBREGISTER;
            }
        }

        /// <summary>
        /// Function called when VPN check box changed.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event data</param>
        private void chkUseVPN_CheckedChanged(object sender, EventArgs e)
        {
            // The cellular port can be edited only while VPN is ticked; unticking disables the box
            // but keeps whatever value it already holds.
            if (chkUseVPN.Checked == false)
            {
                txtCellularPort.Enabled = false;
            }
            else
            {
                txtCellularPort.Enabled = true;
            }
        }

        #region CBS Cloud setup

        /// <summary>
        /// Maps a proxy test result onto the cloud connection status enum. Four values map by name;
        /// every other proxy status falls into the default branch and becomes INCORRECT_URL, so the
        /// NOT_CHECKED starting value is never what this method returns.
        /// </summary>
        private RPSCloud.CloudRestfulService.CloudConnectionStatus ConvertProxystatustoCBSStatus(
            RPSCloud.WebProxyTest.ProxyConnectionStatus proxyStatus)
        {
            RPSCloud.CloudRestfulService.CloudConnectionStatus cbsStatus =
                RPSCloud.CloudRestfulService.CloudConnectionStatus.NOT_CHECKED;
            switch (proxyStatus)
            {
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.NETWORK_ERROR:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.NETWORK_ERROR;
                    break;
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.CONNECTING:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.CONNECTING;
                    break;
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.FAILURE:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.FAILURE;
                    break;
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.PROXY_SETTING_ERROR:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.PROXY_SETTING_ERROR;
                    break;
                default:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.INCORRECT_URL;
                    break;
            }
            return cbsStatus;
        }

        /// <summary>
        /// Maps a CBS connection status onto the cloud status enum. Several names change on the
        /// way: CONNECTION_CONNECTING becomes CBS_CONNECTING, DEALER_ID_NOT_PROVISIONED becomes
        /// INCORRECT_DEALER_CREDENTIALS and CBS_CERTIFICATE_ERROR becomes
        /// ERROR_VERIFYING_CERTIFICATE. Any value not listed yields NOT_CHECKED, the same as
        /// CONNECTION_NOT_CHECKED.
        /// </summary>
        private RPSCloud.CloudRestfulService.CloudConnectionStatus ConvertConnectionStatustoCBSStatus(
            RPSCloud.Enums.CBSEnums.ConnectionStatus connectionStatus)
        {
            RPSCloud.CloudRestfulService.CloudConnectionStatus cbsStatus =
                RPSCloud.CloudRestfulService.CloudConnectionStatus.NOT_CHECKED;
            switch (connectionStatus)
            {
                case CBSEnums.ConnectionStatus.INCORRECT_USER_CREDENTIALS:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.INCORRECT_USER_CREDENTIALS;
                    break;
                case CBSEnums.ConnectionStatus.CONNECTION_PROXY_ERROR:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.PROXY_SETTING_ERROR;
                    break;
                case CBSEnums.ConnectionStatus.CONNECTION_NETWORK_ERROR:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.NETWORK_ERROR;
                    break;
                case CBSEnums.ConnectionStatus.CONNECTION_NOT_CHECKED:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.NOT_CHECKED;
                    break;
                case CBSEnums.ConnectionStatus.CONNECTION_CONNECTING:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.CBS_CONNECTING;
                    break;
                case CBSEnums.ConnectionStatus.CONNECTION_FAILURE:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.CBS_FAILURE;
                    break;
                case CBSEnums.ConnectionStatus.CONNECTION_INVALID_URL:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.INVALID_URL;
                    break;
                case CBSEnums.ConnectionStatus.DEALER_ID_NOT_PROVISIONED:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.INCORRECT_DEALER_CREDENTIALS;
                    break;
                case CBSEnums.ConnectionStatus.INCORRECT_WEBSERVICE_URL:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.INCORRECT_WEBSERVICE_URL;
                    break;
                case CBSEnums.ConnectionStatus.INCORRECT_WEBSERVICE_PROTOCOL:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.INCORRECT_WEBSERVICE_PROTOCOL;
                    break;
                case CBSEnums.ConnectionStatus.CONNECTION_SERVER_UNAVAILABLE:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.CBS_SERVER_UNAVAILABLE;
                    break;
                case CBSEnums.ConnectionStatus.CBS_CERTIFICATE_ERROR:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.ERROR_VERIFYING_CERTIFICATE;
                    break;
                default:
                    cbsStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.NOT_CHECKED;
                    break;
            }
            return cbsStatus;
        }

        /// <summary>
        /// Gathers what a cloud connection needs into one WSStateInfo from four independent
        /// sources: the logged-in operator's cloud web-service credentials, the global proxy
        /// settings, the operator's proxy credentials, and the cloud row of the WebServiceSetting
        /// table. Each source is optional. A missing operator, an empty setting or a null record
        /// leaves the matching fields at their defaults, so with no operator GUID only the proxy
        /// address and the service URL are filled. Callers call it afresh each time they need
        /// settings.
        /// </summary>
        private WSStateInfo GetCBSInformation()
        {
            // One CCrypt instance decrypts both the web-service password and the proxy password
            // below.
            var crypt = new CCrypt();
            WSStateInfo state = new WSStateInfo();

            if (m_oLoggedInOperatorData != null && m_oLoggedInOperatorData.GUID != null)
            {
                //Get the Operator Webservice credentials
                COperatorWSCredentialsSetting op =
                    COperatorWSCredentialsSetting.GetInstance(m_oLoggedInOperatorData.GUID);
                // A count of zero means this operator has no stored web-service credentials, so
                // the dealer ID and password stay unset.
                if (op.Count != 0)
                {
                    RAMV.DataStorage.COperatorWSCredentialsData opWndata =
                        op.GetServiceTypeData(WebserviceType.Cloud_WebService);

                    if (opWndata != null)
                    {
                        // The stored password is copied first and then replaced by its decrypted
                        // form. If decryption throws, the catch keeps the stored text as it is, so
                        // a value that was never encrypted still reaches the connection unchanged.
                        state.WSDealerID = opWndata.WSDealerID;
                        state.WSPassword = opWndata.WSPassword;
                        try
                        {
                            state.WSPassword = crypt.DecryptString(opWndata.WSPassword);
                        }
                        catch
                        {
                            state.WSPassword = opWndata.WSPassword;
                        }
                    }
                }
            }

            // The proxy address, port and on/off flag come from a shared setting read whether or
            // not an operator is logged in. The port is turned into text for WSStateInfo.
            CProxySetting PA = CProxySetting.GetInstance();
            if (PA.Count != 0)
            {
                CProxyData pdata = PA.GetData();
                if (pdata != null)
                {
                    state.ProxyURL = pdata.URL;
                    state.ProxyPort = pdata.Port.ToString();
                    state.UseProxy = Convert.ToBoolean(pdata.UseProxy);
                }
            }

            // Proxy credentials are stored per operator and are read only when an operator with a
            // GUID is logged in.
            if (m_oLoggedInOperatorData != null && m_oLoggedInOperatorData.GUID != null)
            {
                COperatorProxyCredentialsSetting oP =
                    COperatorProxyCredentialsSetting.GetInstance(m_oLoggedInOperatorData.GUID);
                if (oP.Count != 0)
                {
                    COperatorProxyCredentialsData opData = oP.GetDetails();
                    if (opData != null)
                    {
                        state.ProxyUser = opData.User;

                        try
                        {
                            // Uses the same fallback as the web-service password: a password that
                            // fails to decrypt is passed on in its stored form.
                            state.ProxyPassword = crypt.DecryptString(opData.Password);
                        }
                        catch
                        {
                            state.ProxyPassword = opData.Password;
                        }
                        state.ProxyDomain = opData.Domain;
                        state.UseDefaultCredentials = Convert.ToBoolean(opData.UseDefault);

                    }
                }
            }

            // Looks up the service URL. The table is filtered with the WEBSERVICE_GUID constant
            // followed by the integer value of Cloud_WebService, and only the first matching row
            // is read.
            DataTable wsSettingdata = CDatabaseManager.GetInstance().GetDataTable(TableType.WebServiceSetting);

            if (wsSettingdata != null)
            {
                if (wsSettingdata.Rows.Count > 0)
                {
                    DataRow[] r1 = wsSettingdata.Select(DATABASE_STRINGS.WEBSERVICE_GUID + (int)WebserviceType.Cloud_WebService);

                    if (r1 != null && r1.Length > 0)
                    {
                        // A DBNull URL leaves WebServiceURL at its default instead of setting it
                        // to the text of DBNull.
                        if (r1[0][DATABASE_STRINGS.WEBSERVICE_URL] != DBNull.Value)
                            state.WebServiceURL = r1[0][DATABASE_STRINGS.WEBSERVICE_URL].ToString();
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Key press handler for numeric text box to acccept only numeric input
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void txtCellNumber_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Setting Handled to true suppresses the key. A key passes when its character does not
            // match TEMPLATE_NUMBERREGEX. A matching character also passes when Control alone is
            // held and the clipboard text does not match. Every other case is suppressed, so the
            // pattern describes what is refused.
            if ((!System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(),
                    FINAL_DECIMAL_STRING.TEMPLATE_NUMBERREGEX)))
            {
                e.Handled = false;
            }
            else if (ModifierKeys == Keys.Control &&
                     !System.Text.RegularExpressions.Regex.IsMatch(Clipboard.GetText(),
                         FINAL_DECIMAL_STRING.TEMPLATE_NUMBERREGEX))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Takes a snapshot of the text on mouse down. The TextChanged handler restores this
        /// snapshot when new text is refused, so a refused change brings back the text as it was at
        /// the last click.
        /// </summary>
        private void txtCellNumber_MouseDown(object sender, MouseEventArgs e)
        {
            previousCellNumber = txtCellNumber.Text;
        }

        private void txtCellNumber_TextChanged(object sender, EventArgs e)
        {
            // Catches changes that bypass KeyPress, such as a paste from the context menu. If the
            // pattern matches anywhere in the new text (IsMatch is unanchored unless the pattern
            // is anchored), the text is replaced by the mouse-down snapshot and the caret is moved
            // to the end. Setting Text raises this event again, and the restored text is tested
            // the same way.
            string clipBoardPaste = txtCellNumber.Text;
            if (Regex.IsMatch(clipBoardPaste, FINAL_DECIMAL_STRING.TEMPLATE_NUMBERREGEX))
            {
                txtCellNumber.Text = previousCellNumber;
                txtCellNumber.Focus();
                txtCellNumber.SelectionStart = txtCellNumber.Text.Length;
            }
        }
        

        /// <summary>
        /// Registers or deregisters the panel for mobile-app access, choosing the action by
        /// comparing the button's caption with the localised register and deregister strings. When
        /// the panel is OST-paired, the credential service is tried first, and a success ends the
        /// click. A failure falls through to the cloud path only when
        /// AllowCBSAuthCloudPanelConnections is set. The cloud path tests the connection, then
        /// requests or deletes the token, and shows the connection status if the test fails.
        /// </summary>
        private void btnMobileRegister_Click(object sender, EventArgs e)
        {
        
            // All three buttons are disabled while the call runs. The finally block re-enables all
            // three on every exit, including the early returns, whatever their state was before
            // the click.
            btnMobileRegister.Enabled = false;
            btnRefresh.Enabled = false;
            btnRegister.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                #region OSTP_Mobile

            
                try
            {
                if (IsOSTPaired)
                    {
                        // The register caption leads to requesting a token; the deregister caption
                        // leads to deleting one.
                        if (btnMobileRegister.Text == CommonString.LOCALISED_MOBREGISTER)
                        {
                            try
                            {
                                
                                CredentialServiceHandler connecttoSPForCredential = new CredentialServiceHandler();
                                // PingCredentialSVC gates the request. When it returns false, only
                                // a log entry is written and control drops to the permission check
                                // below.
                                if (connecttoSPForCredential.PingCredentialSVC() == true)
                                {
                                    string response = connecttoSPForCredential.GetRscToken(txtPanelProductID.Text.Trim(), CredentialServiceHandler.dynamic_client_id, CredentialServiceHandler.dynamic_client_secret);
                                    if (!string.IsNullOrEmpty(response))
                                    {
                                        // JObject.Parse throws on text that is not JSON. That
                                        // exception is caught by the try one level out, which logs
                                        // it, and then the permission check below runs.
                                        JObject jObject = JObject.Parse(response);
                                        try
                                        {                                          
                                            if (jObject.ContainsKey("rsc_token"))

                                            {
                                               // On success the token is stored on the mapping data
                                               // and the caption flips. The record is written to
                                               // the database only when PanelID differs from
                                               // LOGGED_USER_INFORMATION.DEFAULT_ID; otherwise the
                                               // token is kept in memory only. The return skips the
                                               // cloud path, and finally still restores the
                                               // buttons.
                                               m_oTemplateData.AccountPanelMappingData.RSCToken = (string)jObject["rsc_token"];

                                                btnMobileRegister.Text =CommonString.LOCALISED_MOBDEREGISTER;
                                                if (m_oTemplateData.AccountPanelMappingData.PanelID != LOGGED_USER_INFORMATION.DEFAULT_ID)
                                                {
                                                    CDatabaseManager.GetInstance().SetRecord(DataType.ACCOUNTPANELMAPPING, m_oTemplateData.AccountPanelMappingData);
                                                }                                              
                                                return;
                                            }
                                            else
                                            {
                                                CLogFileManager.GetInstance().WriteLog(DebugStatements.Controls_DataTemplates_OSTPMobile, DebugStatements.CTemplateDataView_btnRegisterClick, "RSC Token cannot be found in response");
                                            } 
                                        }
                                        catch (Exception ex)
                                        {
                                            CLogFileManager.GetInstance().WriteExceptionLog(ex, DebugStatements.Controls_DataTemplates_OSTPMobile, DebugStatements.CTemplateDataView_btnRegisterClick);
                                        } 
                                    }
                                    else
                                    {
                                        CLogFileManager.GetInstance().WriteLog(DebugStatements.Controls_DataTemplates_OSTPMobile, DebugStatements.CTemplateDataView_btnRegisterClick, "SecuritySuite Plus Service is not functioning Properly"); ;
                                    }
                                }
                                else
                                {
                                    CLogFileManager.GetInstance().WriteLog(DebugStatements.Controls_DataTemplates_OSTPMobile, DebugStatements.CTemplateDataView_btnRegisterClick, NetworkStatusDetails.CredentialSVC);
                                }
                            }
                            catch (Exception ex)
                            {
                                CLogFileManager.GetInstance().WriteExceptionLog(ex, DebugStatements.Controls_DataTemplates_OSTPMobile, DebugStatements.CTemplateDataView_btnRegisterClick);
                            }
                            // Reached only when the credential-service path did not return.
                            // Without AllowCBSAuthCloudPanelConnections the user is warned and the
                            // click ends; with it, control falls through to the cloud path below.
                            if (!AllowCBSAuthCloudPanelConnections)
                            {
                                CMessageBox.Show(m_oResourceManger.GetResourceString(DATA_TEMPLATE_VIEW.OST_MOBILE_APP_NOT_ALLOWED_LABEL, DATA_TEMPLATE_VIEW.OST_MOBILE_APP_NOT_ALLOWED_LABEL_TEXT),m_oResourceManger.GetResourceString(DATA_TEMPLATE_VIEW.OST_MOBILE_REGISTERED_STATUS, DATA_TEMPLATE_VIEW.OST_MOBILE_REGISTERED_STATUS_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        else if (btnMobileRegister.Text == CommonString.LOCALISED_MOBDEREGISTER)
                        {
                            // Paired panels are asked to confirm here, and Cancel ends the click.
                            // Because OK is the only way past this point, the cloud deregister
                            // path further down skips its own prompt when IsOSTPaired is true.
                            if (MessageBox.Show(m_oResourceManger.GetResourceString(DATA_TEMPLATE_VIEW.MOB_APP_DEREGISTER_CONFIRM, DATA_TEMPLATE_VIEW.MOB_APP_DEREGISTER_CONFIRM_TEXT), DATA_TEMPLATE_VIEW.OST_MOBILE_REGISTERED_STATUS_TEXT, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                try
                                {                                   
                                    CredentialServiceHandler connecttoSPForCredential = new CredentialServiceHandler();
                                    if (connecttoSPForCredential.PingCredentialSVC() == true)
                                    {
                                        // Only a true result from DeleteRscToken clears the stored
                                        // token and flips the caption. A false result writes no
                                        // log and drops to the permission check below.
                                        if (connecttoSPForCredential.DeleteRscToken(txtPanelProductID.Text.Trim(), CredentialServiceHandler.dynamic_client_id, CredentialServiceHandler.dynamic_client_secret))
                                        {
                                            m_oTemplateData.AccountPanelMappingData.RSCToken = null;
                                            btnMobileRegister.Text = CommonString.LOCALISED_MOBREGISTER;
                                            if (m_oTemplateData.AccountPanelMappingData.PanelID != LOGGED_USER_INFORMATION.DEFAULT_ID &&
                                            m_oTemplateData.AccountPanelMappingData.RSCToken == null)
                                            {

                                                CDatabaseManager.GetInstance().SetRecord(DataType.ACCOUNTPANELMAPPING, m_oTemplateData.AccountPanelMappingData);
                                            }
                                            return;

                                        }
                                    }
                                    else
                                    {
                                        CLogFileManager.GetInstance().WriteLog(DebugStatements.Controls_DataTemplates_OSTPMobile, DebugStatements.CTemplateDataView_btnRegisterClick, NetworkStatusDetails.CredentialSVC);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    CLogFileManager.GetInstance().WriteExceptionLog(ex, DebugStatements.Controls_DataTemplates_OSTPMobile, DebugStatements.CTemplateDataView_btnRegisterClick);
                                }

                                
                                // Follows the same rule as registration: a failed
                                // credential-service deregistration ends with a warning unless
                                // cloud connections are allowed.
                                if (!AllowCBSAuthCloudPanelConnections)
                            {
                                CMessageBox.Show(m_oResourceManger.GetResourceString(DATA_TEMPLATE_VIEW.MOB_APP_DEREGISTER_FAIL, DATA_TEMPLATE_VIEW.MOB_APP_DEREGISTER_FAIL_TEXT), m_oResourceManger.GetResourceString(DATA_TEMPLATE_VIEW.OST_MOBILE_REGISTERED_STATUS, DATA_TEMPLATE_VIEW.OST_MOBILE_REGISTERED_STATUS_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            }
                            else
                            {
                                return;
                            }
                    }
                    }
                    else if (isOSKMapped && !AllowCBSAuthCloudPanelConnections)
                    {                                                                             
                        CMessageBox.Show(m_oResourceManger.GetResourceString(DATA_TEMPLATE_VIEW.OSK_STRING, DATA_TEMPLATE_VIEW.OSK_STRING_TEXT), m_oResourceManger.GetResourceString(DATA_TEMPLATE_VIEW.OST_MOBILE_REGISTERED_STATUS, DATA_TEMPLATE_VIEW.OST_MOBILE_REGISTERED_STATUS_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Warning);                        
                        
                        return;
                    }
              
            }
            catch (Exception ex)
            {
                // An exception from the pairing block is logged. Because no return was reached,
                // the cloud path below then runs.
                CLogFileManager.GetInstance().WriteExceptionLog(ex, DebugStatements.Controls_DataTemplates_OSTPMobile, DebugStatements.CTemplateDataView_btnRegisterClick);
            }

                #endregion

                // The cloud path builds the service from GetCBSInformation and tests the
                // connection. TestCloudConnection reports its result through the ref status
                // argument.
                RPSCloud.CloudRestfulService o_CRSCloud = new CloudRestfulService();

                o_CRSCloud.ProtocolVersion = DatabaseConstants.CLOUD_WEBSERVICE_VERSION;
                o_CRSCloud.ClientID = ApplicationConstants.CBS_CLIENT_ID;

                o_CRSCloud.GetOnlyCBSDetails(GetCBSInformation());
                string val = string.Empty;
                RPSCloud.CloudRestfulService.CloudConnectionStatus webStatus = CloudRestfulService.CloudConnectionStatus.NOT_CHECKED;
                o_CRSCloud.TestCloudConnection(ref val, ref webStatus);

                if (webStatus == RPSCloud.CloudRestfulService.CloudConnectionStatus.SUCCESS)
                {
                    // GetTokenFromCBS flips the caption only if it returns without throwing. The
                    // mapping record is saved either way when PanelID is not the default ID, so a
                    // failed request still writes the current mapping data.
                    if (btnMobileRegister.Text == CommonString.LOCALISED_MOBREGISTER)
                    {
                        try
                        {
                            GetTokenFromCBS(o_CRSCloud);
                            btnMobileRegister.Text = CommonString.LOCALISED_MOBDEREGISTER;
                        }
                        catch (Exception)
                        {
                            
                        }
                        if (m_oTemplateData.AccountPanelMappingData.PanelID != LOGGED_USER_INFORMATION.DEFAULT_ID)
                        {
                            CDatabaseManager.GetInstance().SetRecord(DataType.ACCOUNTPANELMAPPING, m_oTemplateData.AccountPanelMappingData);
                        }
                    }

                    else if (btnMobileRegister.Text == CommonString.LOCALISED_MOBDEREGISTER)
                    {
                        var result = DialogResult.Cancel;
                        // A paired panel has already confirmed the deregistration in the OST block
                        // above, so the prompt is skipped; an unpaired panel is asked here.
                        if (IsOSTPaired)
                        {
                            result = DialogResult.OK;
                        }
                        else
                        {
                            result = MessageBox.Show(m_oResourceManger.GetResourceString(DATA_TEMPLATE_VIEW.MOB_APP_DEREGISTER_CONFIRM, DATA_TEMPLATE_VIEW.MOB_APP_DEREGISTER_CONFIRM_TEXT), DATA_TEMPLATE_VIEW.OST_MOBILE_REGISTERED_STATUS_TEXT, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        }
                        if (result == DialogResult.OK)
                        {
                            try
                            {
                                DeleteTokenFromCBS(o_CRSCloud);
                                btnMobileRegister.Text = CommonString.LOCALISED_MOBREGISTER;
                            }
                            catch (Exception)
                            {
                                
                            }
                            // The record is saved only when the token field is null after the
                            // call, so a call that leaves RSCToken set is not written.
                            if (m_oTemplateData.AccountPanelMappingData.PanelID != LOGGED_USER_INFORMATION.DEFAULT_ID &&
                                m_oTemplateData.AccountPanelMappingData.RSCToken == null)
                            {
                                CDatabaseManager.GetInstance().SetRecord(DataType.ACCOUNTPANELMAPPING, m_oTemplateData.AccountPanelMappingData);
                            }
                        }
                    }
                }
                else
                {
                    // Any status other than SUCCESS is shown to the user, and no token call is
                    // made.
                    DisplayPanelCloudStatus(webStatus);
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
                this.Cursor = Cursors.Default;
            }
           
        }
        #endregion

        /// <summary>
        /// Each time the control gains focus, SendKeys types the text of PLATINUM_TRAINING_URL into
        /// whichever control has focus, as simulated keystrokes. SendKeys reads characters such as
        /// +, ^, %, ~ and braces as key codes, so any of them in the constant are not typed as
        /// text.
        /// </summary>
        private void RTBGotFocus(object sender, EventArgs e)
        {
            SendKeys.Send(We_String.PLATINUM_TRAINING_URL);
        }

        /// <summary>
        /// Opens the service portal in the default browser for this panel, using the MEID field as
        /// the device ID. Three checks run first, and each shows a message and stops the handler: a
        /// panel name that is empty or equals DEFAULT_ID, no internet connection, and an invalid
        /// CIAM or service-portal certificate. Exceptions are swallowed, and the cursor is restored
        /// in finally.
        /// </summary>
        private void linklblmanageinstallerservice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (txtPanelName.Text == string.Empty || txtPanelName.Text == LOGGED_USER_INFORMATION.DEFAULT_ID)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CSERVICE_PORTAL_VIEW.PANEL_NAME_EMPTY, CSERVICE_PORTAL_VIEW.PANEL_NAME_EMPTY_TEXT), CTechnician_String.TECHNICIAN, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!NetworkTest.CheckInternetavailability())
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CPANEL_ACTIVATION_VIEW.CHECK_NETWORK_CONNECTIVITY, CPANEL_ACTIVATION_VIEW.CHECK_NETWORK_CONNECTIVITY_TEXT), CTechnician_String.TECHNICIAN);
                    return;
                }
                if (!CIAMLogin.IsValidCIAMCertificate() || !ServicePortalUI.IsValidServicePortalCertificate())
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CSERVICE_PORTAL_VIEW.CIAM_CERT_ERROR, CSERVICE_PORTAL_VIEW.CIAM_CERT_ERROR_TEXT), CTechnician_String.TECHNICIAN, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ServicePortalHandler objservice = new ServicePortalHandler();

                objservice.DeviceID = txtMEID.Text;
                objservice.PanelName = txtPanelName.Text;

                if (m_oTemplateData != null)
                {
                    objservice.AccountGUID = m_oTemplateData.GUID;
                    objservice.FirmwareVersion = m_oTemplateData.RomRevision;

                    // The first comma-separated part becomes the account number only when
                    // AccountID splits into more than one part. For example, "1234,7" gives
                    // "1234", while "1234" with no comma gives DefaultStrings.EMPTY.
                    string[] accountID = (m_oTemplateData.AccountID.ToString()).Split(',');
                    if (accountID.Length > 1)
                    {
                        objservice.AccountNumber = accountID[0];
                    }
                    else
                    {
                        objservice.AccountNumber = DefaultStrings.EMPTY;
                    }
                    objservice.Paneltype = m_oTemplateData.Type;
                }                

                try
                {
                    // A failure to build the portal view or to launch the browser is swallowed, so
                    // the click then has no visible effect.
                    ServicePortalUI serviceportalui = new ServicePortalUI(objservice);
                    serviceportalui.OpenServicePortalInDefaultBrowser();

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
        /// Runs the same checks and portal launch as the installer-service link above. The only
        /// difference is that the device ID comes from the panel product ID field instead of the
        /// MEID field, so changes to one handler usually belong in both.
        /// </summary>
        private void linklblmanageinstallerservice_cloud_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (txtPanelName.Text == string.Empty || txtPanelName.Text == LOGGED_USER_INFORMATION.DEFAULT_ID)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CSERVICE_PORTAL_VIEW.PANEL_NAME_EMPTY, CSERVICE_PORTAL_VIEW.PANEL_NAME_EMPTY_TEXT), CTechnician_String.TECHNICIAN, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!NetworkTest.CheckInternetavailability())
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CPANEL_ACTIVATION_VIEW.CHECK_NETWORK_CONNECTIVITY, CPANEL_ACTIVATION_VIEW.CHECK_NETWORK_CONNECTIVITY_TEXT), CTechnician_String.TECHNICIAN);
                    return;
                }

                if (!CIAMLogin.IsValidCIAMCertificate() || !ServicePortalUI.IsValidServicePortalCertificate())
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CSERVICE_PORTAL_VIEW.CIAM_CERT_ERROR, CSERVICE_PORTAL_VIEW.CIAM_CERT_ERROR_TEXT), CTechnician_String.TECHNICIAN, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ServicePortalHandler objservice = new ServicePortalHandler();

                objservice.DeviceID = txtPanelProductID.Text;
                objservice.PanelName = txtPanelName.Text;

                if (m_oTemplateData != null)
                {
                    objservice.AccountGUID = m_oTemplateData.GUID;
                    objservice.FirmwareVersion = m_oTemplateData.RomRevision;

                    string[] accountID = (m_oTemplateData.AccountID.ToString()).Split(',');
                    if (accountID.Length > 1)
                    {
                        objservice.AccountNumber = accountID[0];
                    }
                    else
                    {
                        objservice.AccountNumber = DefaultStrings.EMPTY;
                    }
                    objservice.Paneltype = m_oTemplateData.Type;
                }                

                try
                {
                    ServicePortalUI serviceportalui = new ServicePortalUI(objservice);
                    serviceportalui.OpenServicePortalInDefaultBrowser();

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
        internal struct TimeZoneRegionInfo
        {
            /// <summary>
            /// Display name of the timehr region
            /// </summary>
            public string DisplayName;

            /// <summary>
            /// Name of the timezone region
            /// </summary>
            public string Name;

            public TimeZoneRegionInfo(byte[] bytes)
            {
                DisplayName = string.Empty;
                Name = string.Empty;
            }
        }

        #region CBS status form Cloud 

        /// <summary>
        /// Updates the panel details on the cloud when the friendly name or account number differs.
        /// </summary>
        private async void UpdateCloudPanelDetails()
        {
            // Because the method is async void, callers cannot await it, and all exceptions are
            // caught here. The wait cursor stays set across the awaited subscription check until
            // finally restores it.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // ValidateClouID decides whether the update starts at all; false ends the method
                // without further work.
                if (!ValidateClouID())
                {
                    return;
                }

                RPSCloud.CloudRestfulService o_CRSCloud = new CloudRestfulService();

                o_CRSCloud.ProtocolVersion = DatabaseConstants.CLOUD_WEBSERVICE_VERSION;
                o_CRSCloud.ClientID = ApplicationConstants.CBS_CLIENT_ID;

                RPSCloud.WebProxyTest proxyTest = new RPSCloud.WebProxyTest();
                WSStateInfo state = GetCBSInformation();
                RPSCloud.WebProxyTest.ProxyConnectionStatus proxystatus = proxyTest.TestProxyConnection(false,state.UseProxy,
                    state.ProxyURL,
                    state.ProxyPort,
                    state.UseDefaultCredentials,
                    state.ProxyUser,
                    state.ProxyPassword,
                    state.ProxyDomain);

                // Any proxy result other than SUCCESS ends the update before the cloud is
                // contacted.
                if (proxystatus != WebProxyTest.ProxyConnectionStatus.SUCCESS)
                {
                    this.ConvertProxystatustoCBSStatus(proxystatus);
                    return;
                }

                // A fresh GetCBSInformation call supplies the cloud settings. A failed connection
                // test ends the update silently.
                o_CRSCloud.GetOnlyCBSDetails(GetCBSInformation());
                string val = string.Empty;
                RPSCloud.CloudRestfulService.CloudConnectionStatus webStatus = CloudRestfulService.CloudConnectionStatus.NOT_CHECKED;
                o_CRSCloud.TestCloudConnection(ref val, ref webStatus);

                if (webStatus != CloudRestfulService.CloudConnectionStatus.SUCCESS)
                {
                    return;
                }

                // Panel details are read by product ID. A null result means there is nothing to
                // compare, and nothing is pushed.
                RPSCloud.JSONObjects.JSONPanelDetail pDetail = o_CRSCloud.GetCloudPanelDetails(this.txtPanelProductID.Text);

                if (pDetail == null)
                {
                    return;
                }

                string cloudAccID = pDetail.accountNumber;
                string cloudFriendlyName = pDetail.friendlyName;
                // Unlike the portal links, the first comma part is used even when there is no
                // comma, so "1234,7" and "1234" both compare as "1234".
                string[] panelID =this.m_oTemplateData.AccountID.Split(',');

                // An update is sent only when the friendly name or the account number differs from
                // the cloud copy. For example, a local name "Shop" against a cloud name "Store"
                // triggers it even if the account numbers match.
                if ((this.txtPanelName.Text.ToString() != cloudFriendlyName) || (panelID[0] != cloudAccID))
                {
                    bool isDisplayed = false;
                    // The subscription check's result becomes the display flag passed to
                    // SetPanelDetail. The await frees the UI thread while the check runs.
                    var val1 = await this.CheckIfSubscriptionActivated();
                    if (val1 == true)
                        isDisplayed = true;
                    else
                        isDisplayed = false;

                    // The update goes through a separate CBSRESTful client, set up from a new
                    // GetCBSInformation call with the stored service URL, dealer ID and password,
                    // and using protocol CloudCBSVer2.
                    var wsProtocol = new RPSCloud.CBSRESTful();
                    state = new WSStateInfo();
                    state = GetCBSInformation();
                    wsProtocol.SetupWebServiceOnlyCBS(state.WebServiceURL, state.WSDealerID,
                        state.WSPassword, false);
                    wsProtocol.Version = CBSRESTful.ProtocolVersion.CloudCBSVer2.ToString();

                    wsProtocol.SetPanelDetail(this.txtPanelProductID.Text, this.txtPanelName.Text,
                        panelID[0],
                        this.m_oTemplateData.PanelDestination,
                        isDisplayed);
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
        /// Fetches the cloud status only while m_bFirstTimeCBSStatusFetched is false. The flag is
        /// set before the await, so a second call made while the fetch is pending does nothing.
        /// With a product ID, the buttons are disabled and a loading image is shown during the
        /// fetch; without one, the buttons stay disabled. On an exception, the buttons are restored
        /// from edit permission and the product ID.
        /// </summary>
        private async void CTemplateDataView_Load()
        {
            try
            {
                if (!m_bFirstTimeCBSStatusFetched)
                {
                    m_bFirstTimeCBSStatusFetched = true;

                    if (!string.IsNullOrWhiteSpace(this.txtPanelProductID.Text))
                    {
                        // Image.FromFile throws when the file is missing or is not a valid image.
                        // That sends control to the catch block, which restores the buttons
                        // instead of waiting for the fetch.
                        String waitImage = CGlobalSettings.GetResourcesFolder() + CDirectorySetting.LOADING_IMG;
                        pbCBSStatusWait.Image = Image.FromFile(waitImage);
                        pbCBSStatusWait.Visible = true;
                        this.btnRefresh.Enabled = false;
                        this.btnRegister.Enabled = false;
                        this.btnMobileRegister.Enabled = false;
                        // When GetCloudStatusUsingWebbridge returns true, ToggleRegisterButtonText
                        // sets the captions. Otherwise the loading image is hidden here and the
                        // mobile caption follows the stored RSC token: a non-empty token shows
                        // deregister, and a null or empty one shows register.
                        var isEnabled = await this.GetCloudStatusUsingWebbridge(false);
                        if (isEnabled)
                        {
                            this.ToggleRegisterButtonText();
                        }
                        else
                        {
                            pbCBSStatusWait.Visible = false;
                            if (!string.IsNullOrEmpty(m_oTemplateData.AccountPanelMappingData.RSCToken))
                            {
                                btnMobileRegister.Text = CommonString.LOCALISED_MOBDEREGISTER;
                            }
                            else
                            {
                                btnMobileRegister.Text = CommonString.LOCALISED_MOBREGISTER;
                            }
                        }
                    }
                    else
                    {
                        pbCBSStatusWait.Visible = false;
                        this.btnRefresh.Enabled = false;
                        this.btnRegister.Enabled = false;
                        this.btnMobileRegister.Enabled = false;
                    }
                }
            }
            catch (Exception)
            {
                // The catch rebuilds the button states. Register and refresh need edit permission
                // and a non-blank product ID, and the mobile button also needs an OSK mapping.
                // When isOSKMapped or edit permission is false, the mobile button keeps its
                // current state, which the try block may already have set to disabled.
                pbCBSStatusWait.Visible = false;
                this.btnRegister.Enabled = m_bAllowDataEdit;
                this.btnRefresh.Enabled = m_bAllowDataEdit;
                if (m_bAllowDataEdit)
                {
                    this.btnRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                    this.btnRefresh.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                }
                if (isOSKMapped && m_bAllowDataEdit)
                {
                    this.btnMobileRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                }
            }
        }
        #endregion CBS status fetch form Cloud

    }
}
