/*
 * Builds and drives the CBS and dealer-information parts of the configuration dialog. It fills
 * captions and help panes from the resource manager, locks and unlocks proxy fields as check boxes
 * change, and runs connection tests against the cloud service. The CBS test runs the proxy test
 * silently first, then copies the tab's text boxes into the CBSSettings instance through
 * UpdateCBSObject and hands its details to a CloudRestfulService. GetProxyConnectionError and
 * GetCBSConnectionError turn status codes from either test into messages. Text-change handlers set
 * per-tab dirty flags and enable btnApply, and UpdateCallBackSettingsTabData consumes the
 * call-back flag by writing changed, encrypted global address and port values into an INI file.
 * Logo handlers load, shrink and convert a picture into dealerLogoByteArray.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

using RAMV;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.UTIL;

using RPSCloud;

namespace RAMV
{
    public partial class CConfigurationDialog : Form
    {
        #region "CBS"

        //Code added to create new CBS Tab
        private void InitializeScreenCBSTab()
        {
            // Each caption comes from GetResourceString with a resource group and a key. Several
            // CBS controls borrow captions from the cellular proxy, call-back and common groups,
            // so editing one of those shared strings changes this tab as well.
            tbpCBS.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CBS_HEADERTEXT);

            // Left Panel
            gbCBSServiceDetails.Text = m_oResourceManger.GetResourceString(ResourceType.CBS_GROUPBOX_SERVICE_DETAILS_GROUP_NAME, ResourceKey.CBS_GROUPBOX_SERVICE_DETAILS_TEXT);
            // The e-mail label reuses the dealer-info e-mail text rather than a CBS-specific
            // string.
            lblCBSEmailID.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO_EMAIL);
            gbCBSWebProxy.Text = m_oResourceManger.GetResourceString(ResourceType.CELLULAR_WEB_PROXY_GROUP_NAME, ResourceKey.CELLULAR_WEB_PROXY_TEXT);
            gbCBSGlobalExposedAddress.Text = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_NETWORK_PROTOCOL_TEXT);
            // The CBS password label and the proxy password label further down share the same
            // common password text.
            lblCBSPassword.Text = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_PASSWORD_TEXT);
            chkCBSUseProxy.Text = m_oResourceManger.GetResourceString(ResourceType.CELLULAR_WEB_PROXY_GROUP_NAME, ResourceKey.CELLULAR_PROXY_USE_PROXY_SERVER);
            chkCBSUseDefaultCredentials.Text = m_oResourceManger.GetResourceString(ResourceType.CELLULAR_WEB_PROXY_GROUP_NAME, ResourceKey.CELLULAR_PROXY_USE_DEFAULT_CREDENTIALS);
            lblCBSProxyURL.Text = m_oResourceManger.GetResourceString(ResourceType.CELLULAR_WEB_PROXY_GROUP_NAME, ResourceKey.CELLULAR_PROXY_SERVER_URL);
            // The proxy port label shares the call-back global port caption, as lblCBSGlobalPort
            // does below.
            lblCBSProxyPort.Text = m_oResourceManger.GetResourceString(ResourceType.CALLBACK_SETTINGS_GROUP_NAME, ResourceKey.CALLBACK_SETTINGS_GLOBAL_PORT);
            lblCBSProxyUserName.Text = m_oResourceManger.GetResourceString(ResourceType.CELLULAR_WEB_PROXY_GROUP_NAME, ResourceKey.CELLULAR_PROXY_CREDENTIALS_USERNAME);
            lblCBSProxyDomainName.Text = m_oResourceManger.GetResourceString(ResourceType.CELLULAR_WEB_PROXY_GROUP_NAME, ResourceKey.CELLULAR_PROXY_DOMAIN_NAME);
            lblCBSProxyPassword.Text = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_PASSWORD_TEXT);
            btnCBSWebProxyTest.Text = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_VALIDATE_TEXT);
            // The global exposed address label comes from its own CBS group, while the port next
            // to it borrows the call-back caption.
            lblCBSGlobalIPAddress.Text = m_oResourceManger.GetResourceString(ResourceType.CBS_GROUPBOX_GLOBAL_ADDRESS_GROUP_NAME, ResourceKey.CBS_GROUPBOX_GLOBAL_ADDRESS_TEXT);
            lblCBSGlobalPort.Text = m_oResourceManger.GetResourceString(ResourceType.CALLBACK_SETTINGS_GROUP_NAME, ResourceKey.CALLBACK_SETTINGS_GLOBAL_PORT);
            btnCBSDetailsTest.Text = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_VALIDATE_TEXT);

            // Right Panel - Help Screen
            gbWebProxyHelpContent.Text = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_HELP_TEXT);
            // The help group boxes of the web proxy, cellular and call-back tabs are titled here
            // too, all with the common help text, so their titles depend on this method having
            // been called.
            gbCellularHelpContent.Text = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_HELP_TEXT);
            gbCBSHelpContent.Text = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_HELP_TEXT);
            gbCallBackSettingsHelpContent.Text = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_HELP_TEXT);

            // Only the call-back and web proxy help boxes get an explicit 9-point font here; the
            // cellular and CBS help boxes keep the font they already had.
            gbCallBackSettingsHelpContent.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            gbWebProxyHelpContent.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);

            // Each rich-text pane gets a 9-point default font first and then its RTF content;
            // formatting carried inside the RTF string takes precedence over that default for the
            // text it covers.
            rtfCBSHelpContent_1.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfCBSHelpContent_1.Rtf = ResourceConstants.RTF_CBS_HELPCONTENT_1;

            rtfCBSHelpContent_2.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfCBSHelpContent_2.Rtf = ResourceConstants.RTF_CBS_HELPCONTENT_2;

            rtfCBSHelpContent_3.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfCBSHelpContent_3.Rtf = ResourceConstants.RTF_CBS_HELPCONTENT_3;

            rtfCBSHelpContent_4.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfCBSHelpContent_4.Rtf = ResourceConstants.RTF_CBS_HELPCONTENT_4;

            // The call-back help panes take the network-security call-back RTF constants, numbered
            // 1 to 4 to match the pane suffixes.
            rtfCallBackSettingsHelpContent_1.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfCallBackSettingsHelpContent_1.Rtf = ResourceConstants.RTF_NETWORKSECURITY_CB_HELPCONTENT_1;

            rtfCallBackSettingsHelpContent_2.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfCallBackSettingsHelpContent_2.Rtf = ResourceConstants.RTF_NETWORKSECURITY_CB_HELPCONTENT_2;

            rtfCallBackSettingsHelpContent_3.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfCallBackSettingsHelpContent_3.Rtf = ResourceConstants.RTF_NETWORKSECURITY_CB_HELPCONTENT_3;

            rtfCallBackSettingsHelpContent_4.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfCallBackSettingsHelpContent_4.Rtf = ResourceConstants.RTF_NETWORKSECURITY_CB_HELPCONTENT_4;

            // There are eight web proxy panes, _1 to _8, each paired with the RTF constant of the
            // same number.
            rtfWebProxyHelpContent_1.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfWebProxyHelpContent_1.Rtf = ResourceConstants.RTF_WEBPROXY_HELPCONTENT_1;

            rtfWebProxyHelpContent_2.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfWebProxyHelpContent_2.Rtf = ResourceConstants.RTF_WEBPROXY_HELPCONTENT_2;

            rtfWebProxyHelpContent_3.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfWebProxyHelpContent_3.Rtf = ResourceConstants.RTF_WEBPROXY_HELPCONTENT_3;

            rtfWebProxyHelpContent_4.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfWebProxyHelpContent_4.Rtf = ResourceConstants.RTF_WEBPROXY_HELPCONTENT_4;

            rtfWebProxyHelpContent_5.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfWebProxyHelpContent_5.Rtf = ResourceConstants.RTF_WEBPROXY_HELPCONTENT_5;

            rtfWebProxyHelpContent_6.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfWebProxyHelpContent_6.Rtf = ResourceConstants.RTF_WEBPROXY_HELPCONTENT_6;

            rtfWebProxyHelpContent_7.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfWebProxyHelpContent_7.Rtf = ResourceConstants.RTF_WEBPROXY_HELPCONTENT_7;

            rtfWebProxyHelpContent_8.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfWebProxyHelpContent_8.Rtf = ResourceConstants.RTF_WEBPROXY_HELPCONTENT_8;

            // The network protocol panes take the general network-security help constants, which
            // are separate from the call-back ones above.
            rtfNetworkProtocolHelpContent_1.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfNetworkProtocolHelpContent_1.Rtf = ResourceConstants.RTF_NETWORKSECURITY_HELPCONTENT_1;

            rtfNetworkProtocolHelpContent_2.Font = new Font(ResourceConstants.FONT_FAMILY, 9, FontStyle.Regular);
            rtfNetworkProtocolHelpContent_2.Rtf = ResourceConstants.RTF_NETWORKSECURITY_HELPCONTENT_2;
        }

        //Code added to Displaying labels on Dealer Info tab
        private void InitializeScreenDealerInfoTab()
        {
            // The tab caption is the ResourceKey value itself, not a string looked up through the
            // resource manager like the group box below.
            tbpDealerInfo.Text = ResourceKey.DEALER_INFO;
            gbDealerInfo.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO);
            lblDealerName.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO_DEALER_NAME);
            lblContactName.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO_CONTACT_NAME);
            lblAddress.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO_ADDRESS);
            lblEmail.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO_EMAIL);
            lblPhoneNumber.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO_PHONE_NUMBER);
            lblWebsite.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO_WEBSITE);
            lblLogo.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO_LOGO);
            lblAddress2.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO_ADDRESS2);
            lblCity.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO_CITY);
            lblPostalCode.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO_POSTAL_CODE);
            lblState.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO_STATE);
            lblCountry.Text = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_INFO_TAB_GROUP_NAME, ResourceKey.DEALER_INFO_COUNTRY);

            // Each label ending in Server gets its own italic 8.25-point font (GraphicsUnit.Point,
            // character set 0), which sets these values apart from the regular captions above.
            lblDealerNameServer.Font = new Font(ResourceConstants.FONT_FAMILY, (float)8.25, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            lblContactNameServer.Font = new Font(ResourceConstants.FONT_FAMILY, (float)8.25, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            lblAddress1Server.Font = new Font(ResourceConstants.FONT_FAMILY, (float)8.25, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            lblAddress2Server.Font = new Font(ResourceConstants.FONT_FAMILY, (float)8.25, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            lblCityServer.Font = new Font(ResourceConstants.FONT_FAMILY, (float)8.25, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            lblPincodeServer.Font = new Font(ResourceConstants.FONT_FAMILY, (float)8.25, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            lblCountryServer.Font = new Font(ResourceConstants.FONT_FAMILY, (float)8.25, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            lblEmailServer.Font = new Font(ResourceConstants.FONT_FAMILY, (float)8.25, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            lblWebsiteServer.Font = new Font(ResourceConstants.FONT_FAMILY, (float)8.25, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            lblPhoneServer.Font = new Font(ResourceConstants.FONT_FAMILY, (float)8.25, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            lblStateServer.Font = new Font(ResourceConstants.FONT_FAMILY, (float)8.25, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
        }

        //Code added for testing Proxy connection
        private void btnCBSWebProxyTest_Click(object sender, EventArgs e)
        {
            // Passing true makes the test announce success as well as failure;
            // btnCBSDetailsTest_Click passes false.
            TestProxyConnection(true);
        }

        /// <summary>
        /// Returns true only when the service reports ProxyConnectionStatus.SUCCESS. Every other
        /// path returns false, including the empty-settings warning, a failed status and any
        /// exception, and btnCBSDetailsTest_Click relies on that to stop before the CBS test.
        /// </summary>
        private bool TestProxyConnection(bool showSuccess)
        {
            bool bstatus = false;
            try
            {
                // The warning needs the proxy box checked and both URL and port blank after
                // trimming. If only one of them is blank, the test still runs. Example: with the
                // proxy on, URL "" and port "8080", the code goes straight to the service call.
                if (chkCBSUseProxy.Checked && txtCBSProxyURL.Text.Trim().Equals(string.Empty) && txtCBSProxyPort.Text.Trim().Equals(string.Empty))
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CBS_PROXY_SETTINGS_EMPTY_MESSAGETEXT), ResourceConstants.MESSAGE_BOX_TITLE_INFO, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // The wait cursor is shown only for the blocking service call and is reset as
                    // soon as it returns.
                    Cursor.Current = Cursors.WaitCursor;
                    UseWaitCursor = true;
                    CloudRestfulService oCloudService = new CloudRestfulService();
                    // The values are passed as typed, without the trimming UpdateCBSObject
                    // applies, and are sent whether or not the proxy box is checked.
                    WebProxyTest.ProxyConnectionStatus oProxyConnection = oCloudService.TestProxyConnection(chkCBSUseProxy.Checked, txtCBSProxyURL.Text, txtCBSProxyPort.Text, chkCBSUseDefaultCredentials.Checked, txtCBSProxyUserName.Text, txtCBSProxyPassword.Text, txtCBSDomainName.Text);
                    UseWaitCursor = false;
                    Cursor.Current = Cursors.Default;

                    if (oProxyConnection == WebProxyTest.ProxyConnectionStatus.SUCCESS)
                    {
                        bstatus = true;

                        // A silent call (showSuccess false) suppresses only this success box;
                        // failures below are always reported.
                        if (showSuccess)
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceType.PROXY_GROUP_NAME, ResourceKey.PROXY_CHECK_SUCCESS),
                            m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CBS_PROXY_CONFIGURATIONS_MESSAGEBOXTITLE),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        // Non-success statuses become text through GetProxyConnectionError, which
                        // falls back to the common unknown-error string for codes it does not map.
                        CMessageBox.Show(GetProxyConnectionError(oProxyConnection),
                        m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CBS_PROXY_CONFIGURATIONS_MESSAGEBOXTITLE),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    // The oCBSSettings field is cleared after every completed test, successful or
                    // not. The empty-settings warning branch above leaves it untouched.
                    oCBSSettings = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the service call is shown with its own message under the
                // proxy title, and the method then reports failure.
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CBS_PROXY_CONFIGURATIONS_MESSAGEBOXTITLE), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                oCellularSettings = null;
                bstatus = false;
            }

            return bstatus;
        }

        //Code added for changes in CBS Settings UI Enable and Disable controls
        private void chkCBSUseDefaultCredentials_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box locks the user, password and domain boxes, and unchecking it
            // unlocks them.
            if (chkCBSUseDefaultCredentials.Checked)
            {
                OnCBSDefaultCredentilasStateChange(true);
            }
            else
            {
                OnCBSDefaultCredentilasStateChange(false);
            }
        }
        /// <summary>
        /// The flag is applied to ReadOnly directly, so true means the credential boxes cannot be
        /// edited. This method does not look at chkCBSUseProxy.
        /// </summary>
        private void OnCBSDefaultCredentilasStateChange(bool flag)
        {
            txtCBSProxyUserName.ReadOnly = flag;
            txtCBSProxyPassword.ReadOnly = flag;
            txtCBSDomainName.ReadOnly = flag;
        }

        //Code added for changes in CBS Settings UI Enable and Disable controls
        private void chkCBSUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            // The mapping is inverted: a checked proxy box passes false, which unlocks the proxy
            // fields.
            if (chkCBSUseProxy.Checked)
            {
                OnCBSUseProxyCredentialsStateChange(false);
            }
            else
            {
                OnCBSUseProxyCredentialsStateChange(true);
            }
        }
        /// <summary>
        /// When flag is true, every proxy control is locked: the text boxes become read-only, and
        /// the default-credentials check box and the validate button are disabled. When flag is
        /// false, they are all unlocked, except for the case handled just below.
        /// </summary>
        private void OnCBSUseProxyCredentialsStateChange(bool flag)
        {
            txtCBSProxyURL.ReadOnly = flag;
            txtCBSProxyPort.ReadOnly = flag;
            chkCBSUseDefaultCredentials.Enabled = !flag;
            txtCBSProxyUserName.ReadOnly = flag;
            txtCBSProxyPassword.ReadOnly = flag;
            txtCBSDomainName.ReadOnly = flag;
            btnCBSWebProxyTest.Enabled = !flag;
            // When the fields are unlocked while default credentials are checked, the three
            // credential boxes are locked again, matching what
            // chkCBSUseDefaultCredentials_CheckedChanged sets. Example: proxy checked with default
            // credentials on leaves URL and port editable but user, password and domain read-only.
            if ((flag == false) && chkCBSUseDefaultCredentials.Checked)
            {
                txtCBSProxyUserName.ReadOnly = true;
                txtCBSProxyPassword.ReadOnly = true;
                txtCBSDomainName.ReadOnly = true;
            }
        }

        //Code added for getting data from CBSSettings object
        private CBSSettings UpdateCBSObject(CBSSettings objCloud)
        {
            // Writes the tab's values into objCloud.CBSDetails and returns the same object, so the
            // caller's reference and the return value are one instance.
            DataTable dtCustomHeaders;
            // Passwords are stored as typed, while URL, port, proxy user and domain are trimmed.
            // The dealer ID text box feeds both WSUser and WSDealerID.
            objCloud.CBSDetails.WSPassword = txtCBSPassword.Text;
            objCloud.CBSDetails.WSUser = txtCBSDealerID.Text;
            objCloud.CBSDetails.WSDealerID = txtCBSDealerID.Text;

            objCloud.CBSDetails.UseProxy = chkCBSUseProxy.Checked;
            objCloud.CBSDetails.ProxyURL = txtCBSProxyURL.Text.Trim();
            objCloud.CBSDetails.ProxyPort = txtCBSProxyPort.Text.Trim();
            objCloud.CBSDetails.UseDefaultCredentials = chkCBSUseDefaultCredentials.Checked;
            objCloud.CBSDetails.ProxyUser = txtCBSProxyUserName.Text.Trim();
            objCloud.CBSDetails.ProxyPassword = txtCBSProxyPassword.Text;
            objCloud.CBSDetails.ProxyDomain = txtCBSDomainName.Text.Trim();
            // The web service URL is not entered on this tab; it is read from the WebServiceType
            // table through the database manager.
            dtCustomHeaders = CDatabaseManager.GetInstance().GetDataTable(TableType.WebServiceType);
            if ((dtCustomHeaders != null) && (dtCustomHeaders.Rows.Count > 0))
            {
                // The filter expression becomes "RequestID=2", and only the first matching row is
                // used. If the table is null or empty, has no such row, or the RequestURL cell is
                // DBNull, WebServiceURL keeps whatever value objCloud already held.
                DataRow[] result = dtCustomHeaders.Select("RequestID=" + 2);
                if ((result != null) && result.Length > 0)
                {
                    if (result[0]["RequestURL"] != DBNull.Value)
                    {
                        objCloud.CBSDetails.WebServiceURL = result[0]["RequestURL"].ToString();
                    }
                }
            }
            return objCloud;
        }

        /// <summary>
        /// Returns -1 after a handled error and sets DialogResult to None in that case, which keeps
        /// the dialog from closing. Otherwise it returns 0, including when nothing was dirty and
        /// when the INI file is missing.
        /// </summary>
        private int UpdateCallBackSettingsTabData()
        {
            bool IsInformationChanged = false;
            try
            {
                // Nothing is validated or written unless a call-back text box changed since the
                // last save, as tracked by OnCallBackSettingsTextChange.
                if (m_bDirtyCallBackSettings)
                {
                    try
                    {
                        // The flag is cleared before the work so that a completed save leaves the
                        // tab clean. The general exception handler below sets it back to true so a
                        // later Apply retries, while the FormatException handler leaves it false.
                        m_bDirtyCallBackSettings = false;

                        // The CellularSettings instance and its CellularDetails are fetched only
                        // when oCellularSettings is null. Otherwise objWSStateinfo keeps its
                        // earlier value, so any code that assigns oCellularSettings must also set
                        // objWSStateinfo.
                        if (oCellularSettings == null)
                        {
                            oCellularSettings = CellularSettings.GetInstance();
                            objWSStateinfo = oCellularSettings.CellularDetails;
                        }

                        // A blank port skips validation. A non-blank port must pass
                        // CUtility.IsNumberWithinRange with bounds 0 and 65535; otherwise the
                        // localized validation text is raised as an exception for the handlers
                        // below to display.
                        if ((txtCBSGlobalExposedAddressPort.Text.Trim() != string.Empty) && !CUtility.IsNumberWithinRange(txtCBSGlobalExposedAddressPort.Text, 0, 65535))
                        {
                            throw new RAMVGeneralException(m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CALLBACK_SETTINGS_VALIDATION_MESSAGE_BODYTEXT));
                        }

                        // When the INI file is absent, nothing is written and an error box is
                        // shown, but the method still returns 0.
                        if (File.Exists(objWSStateinfo.INIFilePath))
                        {
                            // Update the global exposed address in the INI
                            if (objWSStateinfo.GlobalIP != txtCBSGlobalExposedIP.Text.Trim())
                            {
                                // Only values that differ from the ones held in objWSStateinfo are
                                // written, each encrypted with m_oEncryption before it goes into
                                // the call-back section of the INI file.
                                objWSStateinfo.WriteSettingsIntoINI(CallBackSettings.SECTION_NAME_CB, CallBackSettings.KEY_GLOBAL_ADDRESS_ID, m_oEncryption.EncryptString(txtCBSGlobalExposedIP.Text.Trim()));
                                IsInformationChanged = true;
                            }

                            // Update the global port in the INI
                            if (objWSStateinfo.GlobalPort != txtCBSGlobalExposedAddressPort.Text.Trim())
                            {
                                // The comparison uses the trimmed text, so added spaces alone do
                                // not count as a change.
                                objWSStateinfo.WriteSettingsIntoINI(CallBackSettings.SECTION_NAME_CB, CallBackSettings.KEY_GLOBAL_PORT_ID, m_oEncryption.EncryptString(txtCBSGlobalExposedAddressPort.Text.Trim()));
                                IsInformationChanged = true;
                            }

                            // A single activity entry covers both fields and is written once if
                            // either or both changed.
                            if (IsInformationChanged)
                            {
                                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.CALLBACK_GLOBAL_ADDRESS_AND_PORT_CHANGED, LoggedUser, m_oResourceManger.GetResourceString(ResourceType.LOGRESOURCE, ResourceKey.CB_GLOBAL_ADDRESS_AND_PORT_CHANGED));
                            }
                        }
                        else
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CALLBACK_SETTINGS_INIFILE_NOT_EXIST_BODYTEXT), m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_ERROR_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                    }
                    catch (FormatException)
                    {
                        // A FormatException is reported with its own localized text and returns -1
                        // without switching tabs or restoring the dirty flag.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CALLBACK_SETTINGS_FORMATEXCEPTION_TEXT), m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_ERROR_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        DialogResult = DialogResult.None;
                        return -1;
                    }
                    catch (Exception ex)
                    {
                        // Unless bValidationFailed is set, the user is taken to the call-back
                        // settings page inside the workstation-specific tab, and the port box gets
                        // focus before the message appears, so the rejected value is on screen.
                        if (!bValidationFailed)
                        {
                            tbMasterConfig.SelectedTab = tbpWorkStationSpecific;
                            tbWorkStationSpecific.SelectedTab = tbpCallbackSettings;
                            txtCBSGlobalExposedAddressPort.Focus();
                            CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_ERROR_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        m_bDirtyCallBackSettings = true;
                        DialogResult = DialogResult.None;
                        return -1;
                    }
                }
            }
            catch (RAMVGeneralException ex)
            {
                // A RAMVGeneralException that escapes the inner handlers is passed to CErrorLog
                // for display, and the dialog is kept open.
                CErrorLog.GetInstance().ShowMessage(ex);
                DialogResult = DialogResult.None;
                return -1;
            }
            return 0;
        }

        private void OnCBSTextChange(object sender, EventArgs e)
        {
            // Any edit to a CBS field marks that tab as changed and enables Apply.
            m_bDirtyCBS = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Evaluates the dirty flag for the call back settings tab
        /// </summary>
        private void OnCallBackSettingsTextChange(object sender, EventArgs e)
        {
            // The call-back flag set here is what UpdateCallBackSettingsTabData checks and clears.
            m_bDirtyCallBackSettings = true;
            btnApply.Enabled = true;
        }

        // Code Added to Evaluate dirty flag on changing Dealer Information
        private void OnDealerInfoTextChange(object sender, EventArgs e)
        {
            // Dealer-info edits also check rbToInstaller, as the logo change and clear handlers
            // do, so all three paths leave the same state.
            m_bDirtyDealerInfo = true;
            btnApply.Enabled = true;
            rbToInstaller.Checked = true;
        }

        //Code added to Evaluate dirty flags for proxy changes

        private void OnWebProxyConfigChange(object sender, EventArgs e)
        {
            // Web proxy and operator proxy edits set separate flags, though both enable the same
            // Apply button.
            m_bDirtyWebProxy = true;
            btnApply.Enabled = true;
        }

        private void OnOperatorProxyConfigChange(object sender, EventArgs e)
        {
            m_bDirtyOperatorProxy = true;
            btnApply.Enabled = true;
        }

        // Code Added to display CBS Connection Error
        private string GetCBSConnectionError(RPSCloud.CloudRestfulService.CloudConnectionStatus cBSConnection)
        {
            // Starts from the common unknown-error text, which is what EMPTY_OBJECT,
            // INVALID_PARAMETER and any unlisted status return. Example: btnCBSDetailsTest_Click
            // initialises its status to INVALID_PARAMETER, so a test that never updates it shows
            // the unknown-error text.
            string strError = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_UNKNOWN_ERROR_TEXT);
            switch (cBSConnection)
            {
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.PARAMETER_INCOMPLETE:
                    strError = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CBS_PARAMETERS_INCOMPLETE_MESSAGETEXT);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.SUCCESS:
                    // SUCCESS maps to the admin validation success text, although
                    // btnCBSDetailsTest_Click calls this method only for non-success statuses.
                    strError = m_oResourceManger.GetResourceString(ResourceType.ADMIN_VALIDATION_GROUP_NAME, ResourceKey.ADMIN_VALIDATION_SUCCESS);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.EMPTY_OBJECT:
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.INVALID_PARAMETER:
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.XSD_NOT_FOUND:
                    strError = m_oResourceManger.GetResourceString(ResourceType.XML_FILE_GROUP_NAME, ResourceKey.XML_FILENAME_NOT_FOUND);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.XSD_VALIDATION_FAILED:
                    strError = m_oResourceManger.GetResourceString(ResourceType.XML_FILE_GROUP_NAME, ResourceKey.XMLFILENAME_VALIDATION_FAILED);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.CLOUD_TIMEOUT:
                    strError = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_CONNECTION_TIMEOUT_TEXT);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.CONNECTION_FAILURE:
                    strError = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_UNABLE_TO_CONNECT_TEXT);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.SERVER_CERTIFICATE_EXPIRED:
                    strError = m_oResourceManger.GetResourceString(ResourceType.TRANSPORT_SETTINGS_GROUP_NAME, ResourceKey.TRANSPORT_SETTINGS_CARD_ENABLEMENT_SERVER_CERTIFICATE_EXPIRED);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.SERVER_CERTIFICATE_INVALID:
                    strError = m_oResourceManger.GetResourceString(ResourceType.TRANSPORT_SETTINGS_GROUP_NAME, ResourceKey.TRANSPORT_SETTINGS_CARD_ENABLEMENT_SERVER_CERTIFICATE_INVALID);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.SERVER_CERTIFICATE_NOT_RECEIVED:
                    // A certificate that was not received is reported with the CBS bad-request
                    // text rather than a certificate message.
                    strError = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CBS_BAD_REQUEST_MESSAGETEXT);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.SERVER_CERTIFICATE_INVALID_ROOTCA:
                    // An invalid root CA shares the plain invalid-certificate message.
                    strError = m_oResourceManger.GetResourceString(ResourceType.TRANSPORT_SETTINGS_GROUP_NAME, ResourceKey.TRANSPORT_SETTINGS_CARD_ENABLEMENT_SERVER_CERTIFICATE_INVALID);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.ERROR_GETTING_CERTIFICATE_INFO:
                    strError = m_oResourceManger.GetResourceString(ResourceType.TRANSPORT_SETTINGS_GROUP_NAME, ResourceKey.TRANSPORT_SETTINGS_CARD_ENABLEMENT_SERVER_CERTIFICATE_FETCH_ERROR);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.AUTHENTICATION_FAILURE:
                    strError = m_oResourceManger.GetResourceString(ResourceType.ADMIN_VALIDATION_GROUP_NAME, ResourceKey.ADMIN_VALIDATION_AUTI_FAILURE);
                    break;
                default:
                    break;
            }
            return strError;
        }
        // Code Added to Proxy Connection Error
        private string GetProxyConnectionError(RPSCloud.WebProxyTest.ProxyConnectionStatus cBSConnection)
        {
            // Follows the same scheme as GetCBSConnectionError but for proxy statuses; unmapped
            // statuses get the common unknown-error text.
            string strError = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_UNKNOWN_ERROR_TEXT);
            switch (cBSConnection)
            {
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.CLOUD_TIMEOUT:
                    strError = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_CONNECTION_TIMEOUT_TEXT);
                    break;
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.AUTHENTICATION_FAILURE:
                    strError = m_oResourceManger.GetResourceString(ResourceType.ADMIN_VALIDATION_GROUP_NAME, ResourceKey.ADMIN_VALIDATION_AUTI_FAILURE);
                    break;
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.SUCCESS:
                    strError = m_oResourceManger.GetResourceString(ResourceType.ADMIN_VALIDATION_GROUP_NAME, ResourceKey.ADMIN_VALIDATION_SUCCESS);
                    break;
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.CONNECTION_FAILURE:
                    strError = m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_UNABLE_TO_CONNECT_TEXT);
                    break;
                case RPSCloud.WebProxyTest.ProxyConnectionStatus.PROXY_USER_CONFIGURATION_ERROR:
                    // A proxy user configuration error reuses the message shown when proxy URL and
                    // port are both empty.
                    strError = m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CBS_PROXY_SETTINGS_EMPTY_MESSAGETEXT);
                    break;
                default:
                    break;
            }
            return strError;
        }
        #endregion

        #region CBS Developer Team Additional Code

        /// <summary>
        /// The body is empty, so double-clicking the grid runs no code here.
        /// </summary>
        private void dgFirmwareFiles_DoubleClick_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The body is empty, so toggling this box runs no code here.
        /// </summary>
        private void chkModembusyDisable_CheckedChanged_1(object sender, EventArgs e)
        {
        }

        #endregion

        #region

        private void btnChangeLogo_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                // The filter lists every image encoder GDI+ reports, plus an all-files entry.
                ofd.Filter = GetImageFilter();
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // The picture is shown, and the tab is marked dirty, before the size checks,
                    // so Apply is already enabled if a later step throws.
                    pbLogo.Image = Image.FromFile(ofd.FileName);

                    m_bDirtyDealerInfo = true;
                    btnApply.Enabled = true;
                    rbToInstaller.Checked = true;

                    //Check Image format Height,Width and Resolution of the image
                    FileInfo info = new FileInfo(ofd.FileName);
                    // length is the file size on disk in bytes, independent of the decoded pixel
                    // dimensions.
                    long length = info.Length;

                    if (pbLogo.Image != null)
                    {
                        // The image is shrunk when the file exceeds 15360 bytes or either
                        // dimension exceeds the picture box. Example: in a 150×60 box, a 200×50
                        // image of 20000 bytes is resized for both reasons, while a 100×40 image
                        // of 9000 bytes is kept as is.
                        if (length > 15360 || pbLogo.Image.Height > pbLogo.Height || pbLogo.Image.Width > pbLogo.Width)
                        {

                            int width = 0;
                            int height = 0;

                            // calculateRatio fills height before width through its out parameters,
                            // the reverse of the width, height order passed to ResizeImage.
                            calculateRatio(out height, out width);
                            pbLogo.Image = (Image)ResizeImage(pbLogo.Image, width, height);
                        }

                        // A new Bitmap copies the displayed image, and Clone over the full
                        // rectangle converts it to Format16bppRgb555, which uses 5 bits each for
                        // red, green and blue in a 16-bit pixel.
                        Bitmap bitmapOriginal = new Bitmap(pbLogo.Image);
                        Bitmap bitmapAfterCloning = bitmapOriginal.Clone(new Rectangle(0, 0, bitmapOriginal.Width, bitmapOriginal.Height), PixelFormat.Format16bppRgb555);
                        ImageConverter converter = new ImageConverter();
                        // ImageConverter serializes the converted bitmap into a byte array, which
                        // replaces dealerLogoByteArray. If the dialog is cancelled, the previous
                        // array stays.
                        byte[] imageBytes = (byte[])converter.ConvertTo(bitmapAfterCloning, typeof(byte[]));
                        dealerLogoByteArray = imageBytes;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in loading or converting are shown, and the picture and dirty state set
                // earlier are left as they are.
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(ResourceType.COMMON_GROUP_NAME, ResourceKey.COMMON_ERROR_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public string GetImageFilter()
        {
            // filter collects the bare extension lists for the combined entry, while
            // dictionaryfilter maps each display string to its extension list.
            StringBuilder filter = new StringBuilder();
            string delemeter = string.Empty;
            ImageCodecInfo[] imagecodeinfo = ImageCodecInfo.GetImageEncoders();
            System.Collections.Generic.Dictionary<string, string> dictionaryfilter = new System.Collections.Generic.Dictionary<string, string>();
            foreach (ImageCodecInfo codecinfo in imagecodeinfo)
            {
                // delemeter is empty for the first encoder and the comma constant after that, so
                // separators appear only between entries.
                filter.Append(delemeter);
                filter.Append(codecinfo.FilenameExtension);
                delemeter = ResourceConstants.COMMA_WITH_WHITE_SPACE;
                // Dictionary.Add throws ArgumentException on a repeated key, so two encoders that
                // format to the same description and extensions would abort the build and surface
                // in btnChangeLogo_Click's handler.
                dictionaryfilter.Add(string.Format(ResourceConstants.NEW_FILTER_FORMAT, codecinfo.FormatDescription, codecinfo.FilenameExtension), codecinfo.FilenameExtension);
            }
            StringBuilder returnfilter = new StringBuilder();
            // The combined supported-images entry is written only when at least one encoder
            // exists, whereas the all-files entry is always added.
            if (filter.Length > 0)
            {
                returnfilter.AppendFormat(ResourceConstants.RETURN_INITIAL_FILTER, ResourceConstants.SUPPORTED_IMAGES, filter.ToString());
            }
            dictionaryfilter.Add(ResourceConstants.ALL_FILES, ResourceConstants.ALL_FILES_FORMAT);
            // Each per-encoder entry and the all-files entry are appended after the combined one,
            // formatted with RETURN_ADDITIONAL_FILTER.
            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in dictionaryfilter)
            {
                returnfilter.AppendFormat(ResourceConstants.RETURN_ADDITIONAL_FILTER, kvp.Key, kvp.Value);
            }

            return returnfilter.ToString();
        }

        private void btnClearLogo_Click(object sender, EventArgs e)
        {
            // Clearing resets the picture, image_Size and the byte array together, and marks the
            // dealer tab dirty so the removal can be applied.
            pbLogo.Image = null;
            m_bDirtyDealerInfo = true;
            btnApply.Enabled = true;
            rbToInstaller.Checked = true;
            image_Size = 0;
            dealerLogoByteArray = null;
        }
        #endregion

        private void btnCBSDetailsTest_Click(object sender, EventArgs e)
        {
            try
            {
                // The click is recorded in btnCBSTestClicked before any check, so the flag is set
                // even when the test is refused.
                btnCBSTestClicked = true;

                // Two checks come first: CloudRestfulService must allow CBS cloud connections, and
                // RalsaRa.NetworkTest must find internet access. Either failure shows an info
                // message and returns.
                if (!CloudRestfulService.AllowCBSAuthCloudPanelConnections)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceType.CLOUD_CONNECTIONS_GROUP_NAME, ResourceKey.CLOUD_CBS_CONNECTIONS_WITH_CLOUD_DISABLED), ResourceConstants.MESSAGE_BOX_TITLE_INFO, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (!RalsaRa.NetworkTest.CheckInternetavailability())
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceType.NETWORK_GROUP_NAME, ResourceKey.NO_INTERNET_AVAILABLE), ResourceConstants.MESSAGE_BOX_TITLE_INFO, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                string strErrorMessage = string.Empty;
                // Status starts as INVALID_PARAMETER, which GetCBSConnectionError maps to the
                // unknown-error text if TestCloudConnection leaves it unchanged.
                CloudRestfulService.CloudConnectionStatus Status = CloudRestfulService.CloudConnectionStatus.INVALID_PARAMETER;

                // The proxy test runs silently first. A proxy failure has already shown its own
                // message, and the CBS test is then skipped.
                if (TestProxyConnection(false))
                {
                    // The test stops only when both fields are blank; a dealer ID with no password
                    // still goes to the service.
                    if (txtCBSDealerID.Text.Trim().Equals(string.Empty) && txtCBSPassword.Text.Trim().Equals(string.Empty))
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CBS_CREDENTIALS_EMPTY_MESSAGETEXT),
                        ResourceConstants.MESSAGE_BOX_TITLE_INFO, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    // The CBSSettings instance is overwritten with the values currently on screen,
                    // so unsaved edits are what gets tested.
                    oCBSSettings = CBSSettings.GetInstance();
                    oCBSSettings = UpdateCBSObject(oCBSSettings);

                    // Certificate validation is switched on through CBSRESTful before the service
                    // object is built.
                    CBSRESTful.ToggleValidatingCerts(true);

                    CloudRestfulService oCloudService = new CloudRestfulService();
                    // The service receives the CBS details, then the fixed protocol version and
                    // client ID constants, all before TestCloudConnection is called.
                    oCloudService.GetOnlyCBSDetails(oCBSSettings.CBSDetails);
                    oCloudService.ProtocolVersion = ResourceConstants.CBS_PROTOCOL_VERSION;
                    oCloudService.ClientID = ResourceConstants.CBS_CLIENT_ID;

                    Cursor.Current = Cursors.WaitCursor;
                    UseWaitCursor = true;
                    // The outcome comes back through the ref Status; strErrorMessage is also
                    // filled by reference but is not displayed.
                    oCloudService.TestCloudConnection(ref strErrorMessage, ref Status);
                    UseWaitCursor = false;
                    Cursor.Current = Cursors.Default;
                    if (Status == CloudRestfulService.CloudConnectionStatus.SUCCESS)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceType.PROXY_GROUP_NAME, ResourceKey.PROXY_CHECK_SUCCESS),
                        m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME,
                        ResourceKey.CBS_HEADERTEXT),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        // Only a successful test sets CloudConnectionTest to true.
                        CloudConnectionTest = true;
                    }
                    else if (Status == CloudRestfulService.CloudConnectionStatus.AUTHENTICATION_FAILURE)
                    {
                        // On an authentication failure, GetIsOSTPairedRegistryValue is called just
                        // before IsOSTPaired is read, and CloudConnectionTest is cleared only when
                        // that flag is false. Other failure statuses leave CloudConnectionTest
                        // unchanged.
                        GetIsOSTPairedRegistryValue();
                        if (IsOSTPaired == false)
                        {
                            CloudConnectionTest = false;
                        }
                        //Display error message based on the result
                        CMessageBox.Show(GetCBSConnectionError(Status),
                            m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME,
                            ResourceKey.CBS_HEADERTEXT),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        //Display error message based on the result
                        CMessageBox.Show(GetCBSConnectionError(Status),
                            m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CBS_HEADERTEXT),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    // oCBSSettings is released after a completed test; the early returns above
                    // leave it as it was.
                    oCBSSettings = null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any step, including UpdateCBSObject and the service calls, are
                // shown with their message under the CBS header title.
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(ResourceType.CONFIG_SCREEN_CBS_TAB_GROUP_NAME, ResourceKey.CBS_HEADERTEXT), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                oCellularSettings = null;
            }
        }

    }
}
