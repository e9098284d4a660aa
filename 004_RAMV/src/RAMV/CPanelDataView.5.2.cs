using Newtonsoft.Json.Linq;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.UTIL;
using RPSCloud;
using RalsaRa;
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using static RPSCloud.CloudRestfulService;

namespace RAMV
{
    /// <summary>
    /// Panel Registration
    /// </summary>
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        #region Private methods

        /// <summary>
        /// Shows one message per cloud status. When the OS key is mapped and no OST is paired,
        /// every message also carries the key-generate hint; otherwise the bare message is shown.
        /// Success shows nothing, and any status not listed gets the generic invalid-model text.
        /// </summary>
        private void DisplayPanelCloudStatus(CloudConnectionStatus status)
        {
            // This condition is the same one the refresh handler uses, so both places pick the
            // same style of message for the same panel state.
            if (isOSKMapped && !IsOSTPaired)
            {
                switch (status)
                {
                    case CloudConnectionStatus.OSKeyValidationFailed:

                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYINVALID") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.AccountDisabled:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYDISABLED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.AccountDeleted:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYDELETED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.InvalidInstalledAccountPanelQueryID:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYID") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.InvalidInstalledAccountPanelQueryKey:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYKEY") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.InvalidInstalledAccountPanelQueryVersion:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYVERSION") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.ProtocolNotSupported:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDPROTOCOL") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    // Both panel-model failures share one message. In this branch it is the
                    // invalid-model text, while the branch below uses the not-found text for the
                    // same two statuses.
                    case CloudConnectionStatus.PanelModelInstalledNotFound:
                    case CloudConnectionStatus.PanelModelInvalidPanelID:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.ModelNotSelected:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELNOTSELECTED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.Unknown:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.OSKeyAlreadyMapped:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYALREADYMAPPED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.OSKeyNotMapped:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_NOT_MAPPED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.OSKeyAlreadyApproved:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_APPROVED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.OSKeyPendingForApproval:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_OS_KEY_PENDING_FOR_APPROVAL") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.OSKeyProcessingInProgress:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_PROCESSING_IN_PORGRESS") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.DeviceInstalled:
                        // DeviceInstalled is the only status that uses the auto-healing caption
                        // instead of the application caption.
                        CMessageBox.Show(m_oResourceManger.GetResourceString("REGISTER_DEVICE_INSTALLED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), OCXMessage.AutoHealingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    // Success deliberately shows no message, so callers can pass any result
                    // through without checking it first.
                    case CloudConnectionStatus.Success:
                        break;

                    // Any status not handled above, including ones added to the enum later, falls
                    // back to the generic invalid-model text.
                    default:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
            }
            else
            {
                switch (status)
                {
                    case CloudConnectionStatus.OSKeyValidationFailed:

                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYINVALID"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.AccountDisabled:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYDISABLED"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.AccountDeleted:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYDELETED"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.InvalidInstalledAccountPanelQueryID:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYID"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.InvalidInstalledAccountPanelQueryKey:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYKEY"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.InvalidInstalledAccountPanelQueryVersion:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYVERSION"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.ProtocolNotSupported:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDPROTOCOL"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    // Here the two panel-model failures show the not-found text, unlike the hinted
                    // branch above.
                    case CloudConnectionStatus.PanelModelInstalledNotFound:
                    case CloudConnectionStatus.PanelModelInvalidPanelID:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELNOTFOUND"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.ModelNotSelected:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELNOTSELECTED"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.Unknown:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.OSKeyAlreadyMapped:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYALREADYMAPPED"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.OSKeyNotMapped:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_NOT_MAPPED"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.OSKeyAlreadyApproved:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_APPROVED"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.OSKeyPendingForApproval:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_OS_KEY_PENDING_FOR_APPROVAL"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.OSKeyProcessingInProgress:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_PROCESSING_IN_PORGRESS"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.DeviceInstalled:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("REGISTER_DEVICE_INSTALLED"), OCXMessage.AutoHealingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.Success:
                        break;

                    default:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
            }
        }

        #endregion Private methods

        #region Public methods

        /// <summary>
        /// Fetches the cloud status through the web bridge and copies the result into the account
        /// mapping data. It returns false only when the reply is empty or has no ProToken, and in
        /// those cases the mapping data is left untouched. A null serial number skips the request
        /// entirely and still returns true.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> GetCloudStatusUsingWebbridge(bool Refreshclick)
        {
            if (m_oPanelData.SerialNumber != null)
            {
                var cloudOption = new CloudOption();
                cloudOption.WSDealerID = constWSDealerID;
                cloudOption.PanelServiceType = PanelServiceType.CBS;
                cloudOption.WSPassword = constWSPassword;
                // A null product ID is sent as an empty string so the serialized options never
                // carry a null name.
                cloudOption.EncodedPanelProName = GetPanelProductID(PanelServiceType.CBS) == null ? string.Empty : GetPanelProductID(PanelServiceType.CBS);
                cloudOption.WebServiceURL = cBSWebServiceUrl;
                cloudOption.UseProxy = rSPProxySettingsData.UseProxy;
                cloudOption.ProxyURL = rSPProxySettingsData.URL;
                // The port is sent as text, so a numeric port such as 8080 becomes "8080".
                cloudOption.ProxyPort = rSPProxySettingsData.Port.ToString();
                cloudOption.ProxyUser = rSPProxyCredentialsData.User;
                cloudOption.ProxyPassword = rSPProxyCredentialsData.Password;
                cloudOption.ProxyDomain = rSPProxyCredentialsData.Domain;
                // UseDefault is converted to a bool here, so the value stored with the credentials
                // must be convertible by Convert.ToBoolean.
                cloudOption.UseDefaultCredentials = Convert.ToBoolean(rSPProxyCredentialsData.UseDefault);
                CloudRestfulService cloudRestful = new CloudRestfulService();
                // The options are serialized before the call because the downloader takes only a
                // JSON string.
                var encryptedJsonString = RAMV.DataStorage.CWebserviceCredentialsData.ConvertToJson(cloudOption);

                string resultJsonString = await STAFAccountSetupAssistant.RAMVSTAFAADownloader.GetCloudStatusUsingWeb(encryptedJsonString);

                // An empty reply means nothing could be read, so no field is overwritten.
                if (string.IsNullOrEmpty(resultJsonString))
                {
                    return false;
                }

                RAMV.DataStorage.CWebserviceCredentialsData webserviceOutput = RAMV.DataStorage.CWebserviceCredentialsData.ConvertFromJson(resultJsonString);

                // A missing ProToken is treated as a failed lookup. This keeps a partial reply
                // from clearing the stored token and license data.
                if (webserviceOutput.ProToken == null)
                {
                    return false;
                }

                // All six fields are copied together so the token, license and cloud data always
                // come from the same reply.
                m_oPanelData.AccountPanelMappingData.ProToken = webserviceOutput.ProToken;
                m_oPanelData.AccountPanelMappingData.LicenseStatus = webserviceOutput.CloudLicenseStatus;
                m_oPanelData.AccountPanelMappingData.LicenseExpiryDate = webserviceOutput.CloudLicenseExpirationDate;
                m_oPanelData.AccountPanelMappingData.CloudData = webserviceOutput.CloudData;
                m_oPanelData.AccountPanelMappingData.Data = webserviceOutput.WSMessage;
                m_oPanelData.AccountPanelMappingData.CBSSummaryData = webserviceOutput.CBSSummaryData;
                // The download status is recomputed only when the service sends none. The current
                // stored status is passed in, so an earlier value can take part in the result.
                if (string.IsNullOrWhiteSpace(webserviceOutput.WSDownloadStatus))
                {
                    m_oPanelData.AccountPanelMappingData.WSDownloadStatus = (string)display_license_status_value("Invalid", m_oPanelData.LicenseStatus, true, txtPanelProductID.Text,m_oPanelData.AccountPanelMappingData.WSDownloadStatus);
                }
            }
                return true;
        }

        #endregion Public methods

        #region Event handler

        /// <summary>
        /// Refresh acts only when the register button reads "unregister", which is the only state
        /// in which a registration exists to test. In any other state it logs that no panel data is
        /// present and disables the controls.
        /// </summary>
        private async void btnRefresh_Click(object sender, EventArgs e)
        {
            if (btnRegister.Text == m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER"))
            {
                // The license label is refreshed before the cloud test so it reflects the stored
                // state even if the test then reports an error.
                lblLicenseStatusValue.Text = (string)display_license_status_value(btnRegister.Text, m_oPanelData.LicenseStatus, false, txtPanelProductID.Text,m_oPanelData.AccountPanelMappingData.WSDownloadStatus);

                // The typed cell number is kept before the cloud call so it can be restored after
                // the dialog content changes.
                BkupCellNumber = txtCellNumber.Text;

                CloudConnectionStatus oResult;
                string strHtmlCode = "";

                if (ProStarConstant.Debug.Trace_Time)
                    Trace.WriteLine("[TIME] Before TestCloudConnection (in ref btnRefresh_Click) " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());

                // This call is synchronous and runs on the UI thread even though the handler is
                // async, so the dialog does not respond until it returns.
                oResult = m_CloudRestfulService.TestCloudConnection(ref strHtmlCode);

                if (ProStarConstant.Debug.Trace_Time)
                    Trace.WriteLine("[TIME] After TestCloudConnection (in ref btnRefresh_Click) " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());

                // The hinted branch shows each message followed by the key-generate hint, and the
                // branch below shows it without. Both switches must be kept in step when a status
                // is added.
                if (isOSKMapped && !IsOSTPaired)
                {
                    switch (oResult)
                    {
                        case CloudRestfulService.CloudConnectionStatus.OSKeyValidationFailed:

                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYINVALID") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // A failed OS key validation is the only status that wipes the
                            // mapping. The panel ID and all token and data fields are set to the
                            // invalid markers, so the stale token is not reused and later saves
                            // that check PanelID are skipped.
                            m_oPanelData.AccountPanelMappingData.PanelID = ProStarConstant.InvalidState;
                            m_oPanelData.AccountPanelMappingData.ProToken = ProStarConstant.InvalidStateStr;
                            m_oPanelData.AccountPanelMappingData.Data = ProStarConstant.InvalidStateStr;
                            m_oPanelData.AccountPanelMappingData.CloudData = ProStarConstant.InvalidStateStr;
                            m_oPanelData.AccountPanelMappingData.CBSSummaryData = ProStarConstant.InvalidStateStr;
                            break;

                        case CloudRestfulService.CloudConnectionStatus.AccountDisabled:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYDISABLED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.AccountDeleted:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYDELETED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.InvalidInstalledAccountPanelQueryID:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYID") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.InvalidInstalledAccountPanelQueryKey:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYKEY") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.InvalidInstalledAccountPanelQueryVersion:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYVERSION") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.ProtocolNotSupported:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDPROTOCOL") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        // A missing account attribute and an invalid key are reported with the
                        // same query-ID message.
                        case CloudRestfulService.CloudConnectionStatus.AccountAttributeMissing:
                        case CloudRestfulService.CloudConnectionStatus.InvalidKey:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYID") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        // Only the installed-model-not-found case also resets the register button
                        // text. The invalid-panel-ID case shows the same message and leaves the
                        // button alone.
                        case CloudRestfulService.CloudConnectionStatus.PanelModelInstalledNotFound:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELNOTFOUND") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            btnRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER");
                            break;
                        case CloudRestfulService.CloudConnectionStatus.PanelModelInvalidPanelID:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELNOTFOUND") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.ModelNotSelected:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELNOTSELECTED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.Unknown:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        // A bad query hash and an unauthorized reply are both reported as an
                        // invalid query ID.
                        case CloudRestfulService.CloudConnectionStatus.InvalidAccountPanelQueryHash:
                        case CloudRestfulService.CloudConnectionStatus.Unauthorized:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYID") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.OSKeyAlreadyMapped:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYALREADYMAPPED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        case CloudRestfulService.CloudConnectionStatus.OSKeyNotMapped:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_NOT_MAPPED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        // Expired accounts, exceptions and empty licenses all fall back to the
                        // generic invalid-model text.
                        case CloudRestfulService.CloudConnectionStatus.AccountExpired:
                        case CloudRestfulService.CloudConnectionStatus.ExceptionOccurred:
                        case CloudRestfulService.CloudConnectionStatus.LinceseEmpty:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.OSKeyAlreadyApproved:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_APPROVED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        case CloudRestfulService.CloudConnectionStatus.OSKeyPendingForApproval:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_OS_KEY_PENDING_FOR_APPROVAL") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.OSKeyProcessingInProgress:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_PROCESSING_IN_PORGRESS") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        case CloudRestfulService.CloudConnectionStatus.DeviceInstalled:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("REGISTER_DEVICE_INSTALLED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), OCXMessage.AutoHealingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        default:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);                 
                            break;
                    }
                }
                else
                {
                    switch (oResult)
                    {
                        case CloudRestfulService.CloudConnectionStatus.OSKeyValidationFailed:

                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYINVALID"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Same wipe as in the hinted branch. The mapping is marked invalid so
                            // it is neither reused nor saved.
                            m_oPanelData.AccountPanelMappingData.PanelID = ProStarConstant.InvalidState;
                            m_oPanelData.AccountPanelMappingData.ProToken = ProStarConstant.InvalidStateStr;
                            m_oPanelData.AccountPanelMappingData.Data = ProStarConstant.InvalidStateStr;
                            m_oPanelData.AccountPanelMappingData.CloudData = ProStarConstant.InvalidStateStr;
                            m_oPanelData.AccountPanelMappingData.CBSSummaryData = ProStarConstant.InvalidStateStr;
                            break;

                        case CloudRestfulService.CloudConnectionStatus.AccountDisabled:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYDISABLED"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.AccountDeleted:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYDELETED"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.InvalidInstalledAccountPanelQueryID:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYID"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.InvalidInstalledAccountPanelQueryKey:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYKEY"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.InvalidInstalledAccountPanelQueryVersion:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYVERSION"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.ProtocolNotSupported:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDPROTOCOL"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.AccountAttributeMissing:
                        case CloudRestfulService.CloudConnectionStatus.InvalidKey:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYID"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.PanelModelInstalledNotFound:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELNOTFOUND"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            btnRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER");
                            break;
                        case CloudRestfulService.CloudConnectionStatus.PanelModelInvalidPanelID:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELNOTFOUND"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.ModelNotSelected:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELNOTSELECTED"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.Unknown:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.InvalidAccountPanelQueryHash:
                        case CloudRestfulService.CloudConnectionStatus.Unauthorized:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYID"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.OSKeyAlreadyMapped:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYALREADYMAPPED"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        case CloudRestfulService.CloudConnectionStatus.OSKeyNotMapped:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_NOT_MAPPED"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.AccountExpired:
                        case CloudRestfulService.CloudConnectionStatus.ExceptionOccurred:
                        case CloudRestfulService.CloudConnectionStatus.LinceseEmpty:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.OSKeyAlreadyApproved:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_APPROVED"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        case CloudRestfulService.CloudConnectionStatus.OSKeyPendingForApproval:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_OS_KEY_PENDING_FOR_APPROVAL"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.OSKeyProcessingInProgress:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("OSKEY_PROCESSING_IN_PORGRESS"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        case CloudRestfulService.CloudConnectionStatus.DeviceInstalled:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("REGISTER_DEVICE_INSTALLED"), OCXMessage.AutoHealingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        default:
                            // when the device was removed from the cloud after unregistering, a refresh shows the generic reason message
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // The button is kept in the unregister state so the user can still
                            // unregister a panel the cloud no longer knows.
                            btnRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER");
                            break;
                    }
                }
                return;
            }
            else
            {
                // The missing-panel case is logged through the error handler with no message box.
                // The user only sees the controls become disabled.
                ErrorHandling oErrorHandling = ErrorHandling.GetErrorHandlerInstance();
                ErrorMessageForm oErrorMessageFrm = new ErrorMessageForm();
                Exception oException = new Exception();
                oException.Source = Assembly.GetExecutingAssembly().FullName;
                oException.Data.Add(ErrorMessagePopUpFrom.Ramv.ToString(), m_oResourceManger.GetResourceString("PANELDATA_NOT_PRESENT"));
                oErrorHandling.LogTheError(oException, LogTheError.No, ErrorSource.Exception, ShowMessageBox.No, oErrorMessageFrm, PanelServiceType.None);

                DisableControls(false);
                return;
            }
        }

        /// <summary>
        /// The register, refresh, mobile and manage-service controls are enabled only when the
        /// product ID has non-blank text. Whitespace alone counts as empty.
        /// </summary>
        private void txtPanelProductID_TextChanged(object sender, EventArgs e)
        {
            btnRegister.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            btnRefresh.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            btnMobileRegister.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            linklblmanageinstallerservice_cloud.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            // Upper casing is set on every change, so any typed or pasted product ID is stored in
            // upper case.
            txtPanelProductID.CharacterCasing = CharacterCasing.Upper;

            // The button captions return to "register" only when both the product ID and the
            // license status are blank. A blank ID with a license still showing keeps the
            // unregister captions.
            if (txtPanelProductID.Text.Trim() == string.Empty &&
               lblLicenseStatusValue.Text.Trim() == string.Empty)
            {
                btnRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_REGISTER");
                btnMobileRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_REGISTER_MOBILE_PIN"); //UI String
            }
        }

        #region method GetCBSInformation
        /// <summary>
        /// Builds the CBS connection info from three sources: the operator's web service
        /// credentials, the proxy settings with the operator's proxy credentials, and the cloud
        /// service URL from the config table. Any source that is absent or empty leaves its fields
        /// at their defaults, so the result is never null.
        /// </summary>
        private WSStateInfo GetCBSInformation()
        {
            Encryption.CCrypt oCrypt = new Encryption.CCrypt();
            WSStateInfo wsStateInfo = new WSStateInfo();

            // Credentials are per operator. Without a logged-in operator GUID, the dealer ID and
            // password stay unset.
            if (m_oLoggedInOperatorData != null && m_oLoggedInOperatorData.GUID != null)
            {
                ConfigurationSettings.COperatorWSCredentialsSetting oCWebServiceCredentialsSetting = ConfigurationSettings.COperatorWSCredentialsSetting.GetInstance(m_oLoggedInOperatorData.GUID);

                if (oCWebServiceCredentialsSetting.Count > 0)
                {
                    COperatorWSCredentialsData csData = oCWebServiceCredentialsSetting.GetServiceTypeData(WebserviceType.CBS);
                    if (csData != null)
                    {
                        wsStateInfo.WSDealerID = csData.WSDealerID;
                        wsStateInfo.WSPassword = csData.WSPassword;
                        // Decryption is tried on the stored password. If it throws, the stored
                        // value is used as it is, so passwords saved without encryption still
                        // work.
                        try
                        {
                            wsStateInfo.WSPassword = oCrypt.DecryptString(csData.WSPassword);
                        }
                        catch
                        {
                            wsStateInfo.WSPassword = csData.WSPassword;
                        }
                    }
                }
            }

            ConfigurationSettings.CProxySetting oCProxySetting = ConfigurationSettings.CProxySetting.GetInstance();
            // The proxy settings are global, not per operator, so they are read whether or not an
            // operator is logged in.
            if (oCProxySetting.Count > 0)
            {
                CProxyData cpData = oCProxySetting.GetData();
                if (cpData != null)
                {
                    wsStateInfo.ProxyURL = cpData.URL;
                    wsStateInfo.ProxyPort = cpData.Port.ToString();
                    wsStateInfo.UseProxy = Convert.ToBoolean(cpData.UseProxy);
                }
            }

            if (m_oLoggedInOperatorData != null && m_oLoggedInOperatorData.GUID != null)
            {
                ConfigurationSettings.COperatorProxyCredentialsSetting oProxyCredentialsSetting = ConfigurationSettings.COperatorProxyCredentialsSetting.GetInstance(m_oLoggedInOperatorData.GUID);
                if (oProxyCredentialsSetting.Count > 0)
                {
                    COperatorProxyCredentialsData copCData = oProxyCredentialsSetting.GetDetails();
                    if (copCData != null)
                    {
                        wsStateInfo.ProxyUser = copCData.User;
                        // The same decrypt-or-use-as-is fallback applies to the proxy password.
                        try
                        {
                            wsStateInfo.ProxyPassword = oCrypt.DecryptString(copCData.Password);
                        }
                        catch
                        {
                            wsStateInfo.ProxyPassword = copCData.Password;
                        }
                        wsStateInfo.ProxyDomain = copCData.Domain;
                        wsStateInfo.UseDefaultCredentials = Convert.ToBoolean(copCData.UseDefault);
                    }
                }
            }

            DataTable dtable = CDatabaseManager.GetInstance().GetDataTable(TableType.RSPConfigTable);

            if (dtable != null && dtable.Rows.Count > 0)
            {
                System.Data.DataRow[] foundRows;
                // Rows are selected by the integer value of the cloud-service config key. Only the
                // first match is used.
                foundRows = dtable.Select("Configkey=" + (int)RSPConfigTableKey.RSPCloudSvcSetting);

                if (foundRows != null && foundRows.Length > 0)
                {
                    // A DBNull value leaves WebServiceURL unset rather than turning it into an
                    // empty string.
                    if (foundRows[0][ProStarConstant.ConfigValue] != DBNull.Value)
                    {
                        wsStateInfo.WebServiceURL = foundRows[0][ProStarConstant.ConfigValue].ToString();
                    }
                }
            }

            return wsStateInfo;
        }
        #endregion method GetCBSInformation

        /// <summary>
        /// Setting Handled to true suppresses the typed character. The regex result on the key, and
        /// on the clipboard text when Control is held, decides whether the key reaches the box.
        /// </summary>
        private void txtCellNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), constValidateAlphaNumericOnly))
            {
                e.Handled = false;
            }
            else if (ModifierKeys == Keys.Control && !System.Text.RegularExpressions.Regex.IsMatch(Clipboard.GetText(), constValidateAlphaNumericOnly))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The text is saved on a right-click so that a context-menu paste can be rolled back in
        /// TextChanged.
        /// </summary>
        private void txtCellNumber_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                previousCellNumber = txtCellNumber.Text;
            }
        }

        /// <summary>
        /// If the new text matches the pattern, the text from before the change is restored. The
        /// caret is then placed using the rejected text's length.
        /// </summary>
        private void txtCellNumber_TextChanged(object sender, EventArgs e)
        {
            String cur_text = txtCellNumber.Text;

            if (System.Text.RegularExpressions.Regex.IsMatch(cur_text, constValidateAlphaNumericOnly))
            {
                txtCellNumber.Text = previousCellNumber;
                txtCellNumber.Focus();
                txtCellNumber.SelectionStart = cur_text.Length;
            }
        }

        /// <summary>
        /// Registers or unregisters the mobile PIN. A paired OST goes first to the credential
        /// service and returns as soon as that succeeds. If that fails, or no OST is paired, the
        /// CBS path runs, but only when CBS cloud connections are allowed. The buttons are disabled
        /// during the work and re-enabled in finally, which also covers every early return.
        /// </summary>
        private void btnMobileRegister_Click(object sender, EventArgs e)
        {
            btnMobileRegister.Enabled = false;
            btnRefresh.Enabled = false;
            btnRegister.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                try
                {
                    if (IsOSTPaired)
                    {
                        if (btnMobileRegister.Text == m_oResourceManger.GetResourceString("PANELDATA_REGISTER_MOBILE_PIN"))
                        {
                            try
                            {
                                CredentialServiceHandler oRSCService = new CredentialServiceHandler();
                                // The service is pinged first so that an unreachable service is
                                // logged and falls through to the CBS path instead of failing the
                                // token request.
                                if (oRSCService.PingCredentialSVC())  
                                {
                                    var rscstring = oRSCService.GetRscToken(txtPanelProductID.Text.Trim(), CredentialServiceHandler.dynamic_client_id, CredentialServiceHandler.dynamic_client_secret);
                                    if (!string.IsNullOrEmpty(rscstring))
                                    {
                                        var jsonObject = JObject.Parse(rscstring);
                                        try
                                        {
                                            // A reply counts as a registration only if it holds an
                                            // "rsc" key. Any other JSON is logged as a null value
                                            // and falls through.
                                            if (jsonObject.ContainsKey("rsc"))
                                            {
                                                m_oPanelData.AccountPanelMappingData.RSCToken = (string)jsonObject["rsc"];
                                                btnMobileRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER_MOBILE_PIN");
                                                // The mapping is saved only when the panel has a
                                                // valid ID. A mapping wiped to the invalid state
                                                // stays unsaved.
                                                if (m_oPanelData.AccountPanelMappingData.PanelID != ProStarConstant.InvalidState)
                                                {
                                                    bool bResult = CDatabaseManager.GetInstance().SetRecord(DataType.CBSMapping, m_oPanelData.AccountPanelMappingData);
                                                }
                                                return;
                                            }
                                            else
                                            {
                                                CLogFileManager.GetInstance().WriteLog(oCredentialServiceHandlerLogFilename, OSMProperties.SubCategory_Rsc, OSMProperties.Message_RSCVal_Null);
                                            }
                                        }
                                        catch (Exception rscex)
                                        {
                                            CLogFileManager.GetInstance().WriteExceptionLog(rscex, oCredentialServiceHandlerLogFilename, OSMProperties.SubCategory_Rsc);
                                        }

                                    }

                                    else
                                    {
                                        CLogFileManager.GetInstance().WriteLog(oCredentialServiceHandlerLogFilename, OSMProperties.SubCategory_Rsc, OSMProperties.Message_RSCVal_Null);
                                    }
                                }
                                else
                                {
                                    CLogFileManager.GetInstance().WriteLog(oCredentialServiceHandlerLogFilename, OSMProperties.SubCategory_Rsc, OSMProperties.Message_PingResult_is_False);
                                }
                            }
                            catch (Exception e1)
                            {
                                CLogFileManager.GetInstance().WriteExceptionLog(e1, oCredentialServiceHandlerLogFilename, OSMProperties.SubCategory_Rsc);
                            }

                            // When the credential service did not register the panel, the CBS
                            // fallback is used only if CBS cloud connections are allowed.
                            // Otherwise the user is told and nothing more is tried.
                            if (!AllowCBSAuthCloudPanelConnections)
                            {
                                CMessageBox.Show(m_oResourceManger.GetResourceString("AUTOHEAL_CBS_CONNECTION"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            //OSKey not mapped.go for OST registration with CBS  

                        }
                        else if (btnMobileRegister.Text == m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER_MOBILE_PIN"))
                        {
                            // Unregistering through the credential service asks for confirmation
                            // first. Cancel returns without any change.
                            if (MessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTRATION_CONFIRMATION"), m_oResourceManger.GetResourceString("GENERIC_KEY"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {

                                try
                                {
                                    CredentialServiceHandler oRSCService = new CredentialServiceHandler();
                                    if (oRSCService.PingCredentialSVC())
                                    {
                                        var strOut = oRSCService.DeleteRscToken(txtPanelProductID.Text.Trim(), CredentialServiceHandler.dynamic_client_id, CredentialServiceHandler.dynamic_client_secret);
                                        // The token is cleared, and the caption switched back,
                                        // only when the delete succeeds. A false result falls
                                        // through to the CBS path.
                                        if (strOut)
                                        {
                                            m_oPanelData.AccountPanelMappingData.RSCToken = null;
                                            btnMobileRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_REGISTER_MOBILE_PIN"); //UI String
                                            if (m_oPanelData.AccountPanelMappingData.PanelID != ProStarConstant.InvalidState && m_oPanelData.AccountPanelMappingData.RSCToken == null)
                                            {
                                                bool bResult = CDatabaseManager.GetInstance().SetRecord(DataType.CBSMapping, m_oPanelData.AccountPanelMappingData);
                                            }
                                            return;
                                        }

                                    }

                                    else
                                    {
                                        CLogFileManager.GetInstance().WriteLog(oCredentialServiceHandlerLogFilename, OSMProperties.SubCategory_Rsc, OSMProperties.Message_PingResult_is_False);
                                    }

                                }
                                catch (Exception e1)
                                {
                                    CLogFileManager.GetInstance().WriteExceptionLog(e1, oCredentialServiceHandlerLogFilename, OSMProperties.SubCategory_Rsc);
                                }

                                if (!AllowCBSAuthCloudPanelConnections)
                                {
                                    CMessageBox.Show(m_oResourceManger.GetResourceString("AUTOHEAL_APPROVAL_PENDING"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }

                        }

                    }
                    else
                    {
                        // Without an OST, a mapped OS key blocks the CBS path unless CBS
                        // connections are allowed.
                        if ((isOSKMapped) && (!AllowCBSAuthCloudPanelConnections))
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString("AUTOHEAL_APPROVAL_PENDING"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;

                        }
                    }
                }
                catch (Exception ostex)
                {
                    CLogFileManager.GetInstance().WriteExceptionLog(ostex, oCredentialServiceHandlerLogFilename, OSMProperties.SubCategory_Rsc);
                }


                // A fresh service instance is built here with the CBS details from
                // GetCBSInformation, so this path does not depend on the dialog's shared cloud
                // service.
                CloudRestfulService oCloudRestful = new CloudRestfulService();
                oCloudRestful.ProtocolVersion = ProStarConstant.AvengerProtocolVersion;
                oCloudRestful.ClientID = ProStarConstant.ClientID;
                oCloudRestful.GetOnlyCBSDetails(GetCBSInformation());


                string strHTMLCode = string.Empty;
                // Unauthorized is only the starting value. TestCloudConnection overwrites it
                // through the ref parameter.
                CloudConnectionStatus oResult = CloudConnectionStatus.Unauthorized;

                oCloudRestful.TestCloudConnection(ref strHTMLCode, ref oResult);

                if (oResult == CloudConnectionStatus.Success)
                {
                    if (btnMobileRegister.Text == m_oResourceManger.GetResourceString("PANELDATA_REGISTER_MOBILE_PIN")) //UI String
                    {
                        try
                        {
                            // The caption switches to unregister only if fetching the token does
                            // not throw.
                            GetTokenFromCBS(oCloudRestful);
                            btnMobileRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER_MOBILE_PIN");
                        }
                        catch (Exception ex1)
                        {
                            CloudConnectionStatus oCloudConnectionStatus = CloudConnectionStatus.Unauthorized;
                            // Token errors arrive as exceptions whose message is a status name,
                            // matched without regard to case. If the message is not a status name,
                            // TryParse sets the out value to the enum's default value, not to
                            // Unauthorized.
                            var CErrorclodconnection = Enum.TryParse(ex1.Message.ToString(), true, out oCloudConnectionStatus);
                            DisplayPanelCloudStatus(oCloudConnectionStatus);
                        }

                        // The mapping is saved even when the token fetch failed, as long as the
                        // panel ID is valid.
                        if (m_oPanelData.AccountPanelMappingData.PanelID != ProStarConstant.InvalidState)
                        {
                            bool bResult = CDatabaseManager.GetInstance().SetRecord(DataType.CBSMapping, m_oPanelData.AccountPanelMappingData);
                        }
                    }
                    else if (btnMobileRegister.Text == m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER_MOBILE_PIN"))
                    {
                        DialogResult resultcbs = System.Windows.Forms.DialogResult.Cancel;

                        //no mobile unregistration confirmation is shown when an OST exists
                        if (IsOSTPaired)
                        {
                            resultcbs = System.Windows.Forms.DialogResult.OK;
                        }
                        else
                        {
                            resultcbs = MessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTRATION_CONFIRMATION"), m_oResourceManger.GetResourceString("GENERIC_KEY"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        }

                        if (resultcbs == DialogResult.OK)
                        {
                            try
                            {
                                // The caption switches back to register only if the delete does
                                // not throw.
                                DeleteTokenFromCBS(oCloudRestful);
                                btnMobileRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_REGISTER_MOBILE_PIN"); //UI string
                            }
                            catch (Exception objex)
                            {
                                CloudConnectionStatus oCloudConnectionStatus = CloudConnectionStatus.Unauthorized;
                                var CErrorclodconnection = Enum.TryParse(objex.Message.ToString(), true, out oCloudConnectionStatus);
                                DisplayPanelCloudStatus(oCloudConnectionStatus);
                            }
                            // The mapping is saved only when the panel ID is valid and the RSC
                            // token is already null.
                            if (m_oPanelData.AccountPanelMappingData.PanelID != ProStarConstant.InvalidState && m_oPanelData.AccountPanelMappingData.RSCToken == null)
                            {
                                bool bResult = CDatabaseManager.GetInstance().SetRecord(DataType.CBSMapping, m_oPanelData.AccountPanelMappingData);
                            }
                        }
                    }
                }
                else
                {
                    // Any non-success connection result is shown through the shared status
                    // messages.
                    DisplayPanelCloudStatus(oResult);
                }

            }
            catch (Exception ex)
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

        /// <summary>
        /// Moves the caret to the end when the box gains focus, so new text is appended after the
        /// existing content.
        /// </summary>
        private void RTBGotFocus(object sender, EventArgs e)
        {
            System.Windows.Forms.SendKeys.Send("{END}");
        }

        #endregion Event handler
    }
}
