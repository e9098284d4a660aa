/*
 * Turns cloud registration and sync outcomes into localized message boxes, maps proxy-test and CBS
 * connection codes onto the shared CloudConnectionStatus enum, gathers the web-service state (CBS
 * credentials, proxy settings and destination URL) for the logged-in operator, and handles input
 * events on the cloud and cellular controls. The two converters produce CloudConnectionStatus
 * values of the kind DisplayPanelCloudStatus reports, and GetCBSInformation reads configuration
 * singletons and the WebServices table without changing them. The cell number handlers share the
 * previousCellNumber field: MouseDown takes a snapshot and TextChanged restores it. isOSKMapped
 * and IsOSTPaired choose whether every message also carries the pairing reminder text.
 */
using System;
using System.Drawing.Imaging;
using System.Data;
using System.Management;
using System.Resources;

using System.Windows.Forms;

using RAMV.DataBaseManager;
using RAMV.UTIL;

using RPSCloud.Enums;
using System.Text.RegularExpressions;
using RPSCloud;
using static RPSCloud.WebProxyTest;
using System.Net.Http;
using System.Net.NetworkInformation;
using RAMV.ConfigurationSettings;
using RAMV.DataStorage;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Runtime.InteropServices;
using RAMV.Encryption;
using System.Configuration;
using CloudConnectionStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus;

namespace RAMV
{
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        /// <summary>
        /// Shows at most one message box for a status, always with OK and the exclamation icon,
        /// even for success results. None shows nothing. Any value without its own case goes to
        /// default and shows the generic failure text. This includes Connected, NotConnected and
        /// ProxyConfigurationFileNotFound, which the converters below can return. A status added to
        /// the enum has to be handled in both switches, or the two branches will report it
        /// differently.
        /// </summary>
        private void DisplayPanelCloudStatus(CloudConnectionStatus status)
        {


            // When isOSKMapped is true and IsOSTPaired is false, every message gets two line
            // breaks and then the pairing-necessary text. If either flag is different, the else
            // branch shows the status text alone.
            if (isOSKMapped && !IsOSTPaired) 
            {
                switch (status)
                {
                    case CloudConnectionStatus.SyncSucess:
                        // The body is the status text, a blank line and then the pairing reminder.
                        // The caption is the localized informational heading. Each case below
                        // follows this same pattern with its own status string.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PANELRECORDSYNCTOCLOUDSUCCESSFUL) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.InvalidInstallerID:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_INVALIDINSTALLERID) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.ProductIDNotAvailable:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PANELIDNOTAVAILABLEINCLOUD) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.AlreadyRegistered:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PANELWITHDOWNLOADIDALREADYREGISTERED) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.RegisterSucess:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_REGISTEREDSUCCESSFULLY) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.FailedWithoutMessage:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_REGISTRATIONFAILEDMANUAL) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.AlreadyRegisteredPS:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PS_ALREADY_REGISTERED) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    // SyncFailed and InformationNotAvailable share one case here. In this branch
                    // it shows the generic FAILED text, while the else branch uses the
                    // SYNCPANELFAILED text for the same two statuses.
                    case CloudConnectionStatus.SyncFailed:
                    case CloudConnectionStatus.InformationNotAvailable:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_FAILED) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.InvalidProductId:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_INVALIDPANELID) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.PanelNotAvailableForPairing:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PANELNOTAVAILABLE) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.NotPanelMaker:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_NOTPANELMAKER) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.ProxyFailed:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PROXYFAILED) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.ProxyInvalidCredentials:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PROXYINVALIDCREDENTIALS) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.ProxyAuthenticationFailed:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PROXYAUTHENTICATIONFAILED) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.NotAMappedUserAccount:
                        // This case differs from the others. Its body starts with the
                        // MAPPING_UNAUTHORIZE text, and its caption is the FAILED_HEADING constant
                        // passed directly instead of a heading looked up through
                        // m_oResourceManger.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.MAPPING_UNAUTHORIZE) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), LocalizedResourceStringConstants.FAILED_HEADING, MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    // None is the only status that shows nothing in either branch, so passing None
                    // keeps the dialog silent.
                    case CloudConnectionStatus.None:
                        break;
                    default:
                        // This fallback also catches any numeric value cast to the enum that has
                        // no named member. It shows the generic failure text plus the pairing
                        // reminder.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_FAILED) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                }

            }
            else 
            {
                // This branch is taken when the OSK is not mapped or the OST is already paired. It
                // shows the same status texts as above, minus the pairing reminder, with the
                // differences noted at the sync-failure and unmapped-account cases.
                switch (status)
                {
                    case CloudConnectionStatus.SyncSucess:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PANELRECORDSYNCTOCLOUDSUCCESSFUL), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.InvalidInstallerID:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_INVALIDINSTALLERID), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.ProductIDNotAvailable:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PANELIDNOTAVAILABLEINCLOUD), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.AlreadyRegistered:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PANELWITHDOWNLOADIDALREADYREGISTERED), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.RegisterSucess:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_REGISTEREDSUCCESSFULLY), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.FailedWithoutMessage:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_REGISTRATIONFAILEDMANUAL), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.AlreadyRegisteredPS:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PS_ALREADY_REGISTERED), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.SyncFailed:
                    case CloudConnectionStatus.InformationNotAvailable:
                        // Here a sync failure or missing information gets the sync-specific
                        // failure text, not the generic one used in the paired-reminder branch.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_SYNCPANELFAILED), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.InvalidProductId:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_INVALIDPANELID), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.PanelNotAvailableForPairing:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PANELNOTAVAILABLE), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.NotPanelMaker:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_NOTPANELMAKER), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.ProxyFailed:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PROXYFAILED), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.ProxyInvalidCredentials:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PROXYINVALIDCREDENTIALS), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.ProxyAuthenticationFailed:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_PROXYAUTHENTICATIONFAILED), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                    case CloudConnectionStatus.NotAMappedUserAccount:
                        // As in the other branch, the caption is the raw FAILED_HEADING constant
                        // and not a resource lookup.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.MAPPING_UNAUTHORIZE), LocalizedResourceStringConstants.FAILED_HEADING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudConnectionStatus.None:
                        break;
                    default:
                        // This is reached by the same unhandled statuses as the first default,
                        // such as Connected or NotConnected. It shows only the generic failure
                        // text.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_MESSAGE_BOX_FAILED), m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.TEMPLATEDATAVIEW_INFORMATIONAL_HEADING), MessageBoxButtons.OK, MessageBoxIcon
            .Exclamation);
                        break;
                }
            }
          
        }

        /// <summary>
        /// Text_Changed event to enable/disable UI buttons on panel cloud registration
        /// </summary>
        private void txtPanelProductID_TextChanged(object sender, EventArgs e)
        {
            // Trim makes whitespace-only input count as empty. For example, "   " disables
            // Register, Refresh, Mobile Register and the installer-service link together, and
            // typing "A" enables all four.
            btnRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
            btnRefresh.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
            btnMobileRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
            linklblmanageinstallerservice_cloud.Enabled = txtPanelProductID.Text.Trim() != string.Empty;

            #region Set Panel ProductId to Uppercase

            // This runs on every change, so each later keystroke is uppercased as it is typed.
            // Setting it again after the first time changes nothing.
            txtPanelProductID.CharacterCasing = CharacterCasing.Upper;

            #endregion

            // The register labels are reset only when both the product ID box and the license
            // status label are blank. If the license status still shows text, clearing the ID
            // leaves the button captions as they were. btnMobileRegister gets the
            // REGISTER_SUBPANEL_WITH_CBS constant directly, while btnRegister gets a resource
            // lookup.
            if (txtPanelProductID.Text.Trim() == string.Empty && lblLicenseStatusValue.Text.Trim() == string.Empty)
            {
                btnRegister.Text = m_oResourceManger.GetResourceString(LocalizedResourceStringConstants.MULTIMONITOR_SUB_REGISTER_VALUE);
                btnMobileRegister.Text = LocalizedResourceStringConstants.REGISTER_SUBPANEL_WITH_CBS;
            }

        }

        /// <summary>
        /// CheckedChange event for CheckBox Use VPN
        /// </summary>
        private void chkUseVPN_CheckedChanged(object sender, EventArgs e)
        {
            // The cellular port box follows the VPN checkbox exactly: unchecked disables it and
            // checked enables it. Any value already typed into the box is kept either way.
            if (chkUseVPN.Checked == false)
            {
                txtCellularPort.Enabled = false;
                
            }
            else
            {
                txtCellularPort.Enabled = true;
            }
        }

        /// <summary>
        /// Convert Panel Communication proxy status to RAMV status codes
        /// </summary>
        /// <param name="proxyStatus">ProxyConnectionStatus</param>
        /// <returns>CloudConnectionStatus</returns>
        private CloudConnectionStatus ConvertProxystatustoCBSStatus(ProxyConnectionStatus proxyStatus)
        {
            // NotConnected is only an initial value. Every path through the switch, including
            // default, assigns a result before the return.
            CloudConnectionStatus cloudstatus = CloudConnectionStatus.NotConnected;
            switch (proxyStatus)
            {
                // A successful proxy test becomes Connected. DisplayPanelCloudStatus has no case
                // for Connected, so if this value were passed there it would show the generic
                // failure text.
                case ProxyConnectionStatus.Success:
                    cloudstatus = CloudConnectionStatus.Connected;
                    break;
                case ProxyConnectionStatus.Failed:
                    cloudstatus = CloudConnectionStatus.ProxyFailed;
                    break;
                case ProxyConnectionStatus.InvalidCredentials:
                    cloudstatus = CloudConnectionStatus.ProxyInvalidCredentials;
                    break;
                case ProxyConnectionStatus.AuthenticationFailed:
                    cloudstatus = CloudConnectionStatus.ProxyAuthenticationFailed;
                    break;
                // ConfigurationFileNotFound and any value with no case of its own both become
                // ProxyConfigurationFileNotFound. That value also reaches the default message in
                // DisplayPanelCloudStatus.
                case ProxyConnectionStatus.ConfigurationFileNotFound:
                default:
                    cloudstatus = CloudConnectionStatus.ProxyConfigurationFileNotFound;
                    break;
            }
            return cloudstatus;
        }

        /// <summary>
        /// Convert CBS status to RAMV
        /// </summary>
        /// <param name="connectionStatus">CBS status</param>
        /// <returns></returns>
        private CloudConnectionStatus ConvertConnectionStatustoCBSStatus(CBSEnums.ConnectionStatus connectionStatus)
        {
            // Most CBS codes map to the CloudConnectionStatus member with the same name. The
            // exceptions are InvalidDealerID, plus Disconnected, ErrorRequest, None and any
            // unknown value, which all collapse to NotConnected.
            CloudConnectionStatus cloudstatus = CloudConnectionStatus.NotConnected;
            switch (connectionStatus)
            {
                case CBSEnums.ConnectionStatus.RegisterSucess:
                    cloudstatus = CloudConnectionStatus.RegisterSucess;
                    break;
                // An invalid dealer ID is reported as a proxy authentication failure.
                // DisplayPanelCloudStatus therefore shows the proxy-authentication text for it,
                // not a dealer-specific message.
                case CBSEnums.ConnectionStatus.InvalidDealerID:
                    cloudstatus = CloudConnectionStatus.ProxyAuthenticationFailed;
                    break;
                case CBSEnums.ConnectionStatus.Disconnected:
                    cloudstatus = CloudConnectionStatus.NotConnected;
                    break;
                case CBSEnums.ConnectionStatus.ErrorRequest:
                    cloudstatus = CloudConnectionStatus.NotConnected;
                    break;
                case CBSEnums.ConnectionStatus.AlreadyRegistered:
                    cloudstatus = CloudConnectionStatus.AlreadyRegistered;
                    break;
                case CBSEnums.ConnectionStatus.AlreadyRegisteredPS:
                    cloudstatus = CloudConnectionStatus.AlreadyRegisteredPS;
                    break;
                case CBSEnums.ConnectionStatus.SyncFailed:
                    cloudstatus = CloudConnectionStatus.SyncFailed;
                    break;
                case CBSEnums.ConnectionStatus.InvalidInstallerID:
                    cloudstatus = CloudConnectionStatus.InvalidInstallerID;
                    break;
                case CBSEnums.ConnectionStatus.InvalidProductId:
                    cloudstatus = CloudConnectionStatus.InvalidProductId;
                    break;
                case CBSEnums.ConnectionStatus.InformationNotAvailable:
                    cloudstatus = CloudConnectionStatus.InformationNotAvailable;
                    break;
                case CBSEnums.ConnectionStatus.PanelNotAvailableForPairing:
                    cloudstatus = CloudConnectionStatus.PanelNotAvailableForPairing;
                    break;
                case CBSEnums.ConnectionStatus.NotPanelMaker:
                    cloudstatus = CloudConnectionStatus.NotPanelMaker;
                    break;
                case CBSEnums.ConnectionStatus.None:
                default:
                    cloudstatus = CloudConnectionStatus.NotConnected;
                    break;
            }
            return cloudstatus;
        }

        /// <summary>
        /// Get CBS Information Defined In configuration settings
        /// </summary>
        /// <returns></returns>
        private WSStateInfo GetCBSInformation()
        {
            // The result is filled in four stages: the operator's CBS web-service credentials,
            // then the global proxy settings, then the operator's proxy credentials, then the
            // destination URL from the WebServices table. Any stage whose source is missing or
            // empty leaves its fields at whatever WSStateInfo sets by default. One CCrypt instance
            // serves both password decryptions.
            Encryption.CCrypt crypt = new Encryption.CCrypt();
            WSStateInfo wsStateInfo = new WSStateInfo();

            // Both operator-specific stages need a logged-in operator with a non-null GUID,
            // because the credential settings are looked up per operator GUID. Without one, the
            // dealer ID, CBS password and proxy credentials stay unset.
            if (m_oLoggedInOperatorData != null && m_oLoggedInOperatorData.GUID != null)
            {
                ConfigurationSettings.COperatorWSCredentialsSetting operatorWSCredSettings = ConfigurationSettings.COperatorWSCredentialsSetting.GetInstance(m_oLoggedInOperatorData.GUID);
                if (operatorWSCredSettings.Count != 0)
                {
                    // Only the entry for the CBS web-service type is used. A null result skips the
                    // credential fields but does not stop the later stages.
                    COperatorWSCredentialsData operatorWsCredData = (COperatorWSCredentialsData)operatorWSCredSettings.GetServiceTypeData(WebserviceType.CBS);
                    if (operatorWsCredData != null)
                    {
                        wsStateInfo.WSDealerID = operatorWsCredData.WSDealerID;
                        // The stored password is assigned first, then replaced by its decrypted
                        // form. If DecryptString throws, the catch puts the stored value back
                        // unchanged, so either form of stored password ends up in WSStateInfo.
                        wsStateInfo.WSPassword = operatorWsCredData.WSPassword;
                        try
                        {
                            wsStateInfo.WSPassword = crypt.DecryptString(operatorWsCredData.WSPassword);
                        }
                        catch
                        {
                            wsStateInfo.WSPassword = operatorWsCredData.WSPassword;
                        }
                    }
                }
            }
            // The proxy settings are read with no operator GUID, so this stage runs even when no
            // operator is logged in.
            ConfigurationSettings.CProxySetting proxySettings = ConfigurationSettings.CProxySetting.GetInstance();
            if (proxySettings.Count != 0)
            {
                CProxyData proxyData = (CProxyData)proxySettings.GetData();
                if (proxyData != null)
                {
                    wsStateInfo.ProxyURL = proxyData.URL;
                    // The port is kept as a string. Convert.ToBoolean turns the stored UseProxy
                    // value into a bool, and a null value gives false.
                    wsStateInfo.ProxyPort = proxyData.Port.ToString();
                    wsStateInfo.UseProxy = Convert.ToBoolean(proxyData.UseProxy);
                }
            }
            if (m_oLoggedInOperatorData != null && m_oLoggedInOperatorData.GUID != null)
            {
                ConfigurationSettings.COperatorProxyCredentialsSetting operatorProxySettings = ConfigurationSettings.COperatorProxyCredentialsSetting.GetInstance(m_oLoggedInOperatorData.GUID);
                if (operatorProxySettings.Count != 0)
                {
                    COperatorProxyCredentialsData proxydata = (COperatorProxyCredentialsData)operatorProxySettings.GetDetails();
                    if (proxydata != null)
                    {
                        // The proxy user and domain are copied as stored. Only the password goes
                        // through the decryption attempt.
                        wsStateInfo.ProxyUser = proxydata.User;
                        try
                        {
                            // This follows the same fallback as the CBS password: a value that
                            // fails to decrypt is passed through exactly as stored.
                            wsStateInfo.ProxyPassword = crypt.DecryptString(proxydata.Password);
                        }
                        catch
                        {
                            wsStateInfo.ProxyPassword = proxydata.Password;
                        }
                        wsStateInfo.ProxyDomain = proxydata.Domain;
                        // Whether default credentials are used comes from the operator's
                        // UseDefault value, converted the same way as UseProxy above.
                        wsStateInfo.UseDefaultCredentials = Convert.ToBoolean(proxydata.UseDefault);
                    }
                }
            }
            // A null table or one with no rows leaves WebServiceURL unset, and the method still
            // returns the partly filled object.
            DataTable configData = CDatabaseManager.GetInstance().GetDataTable(TableType.WebServices);
            if (configData != null && configData.Rows.Count > 0)
            {

                // The filter expression is the CONFIG_ID column name, then "= ", then the integer
                // value of CBSDESTINATIONURL, which selects the rows holding that configuration
                // entry.
                DataRow[] drow = configData.Select("" + Configuration.CONFIG_ID + "= " + (int)CBSValue.CBSDESTINATIONURL + "");
                if (drow != null && drow.Length > 0)
                {
                    // Only the first matching row is read. A DBNull value leaves WebServiceURL
                    // unset instead of setting it to an empty string.
                    if (drow[0][Configuration.VALUE] != DBNull.Value)
                    {
                        wsStateInfo.WebServiceURL = drow[0][Configuration.VALUE].ToString();
                    }
                }
            }
            return wsStateInfo;
        }

        #region Events

        /// <summary>
        /// Setting e.Handled to true discards the typed character. A character that does not match
        /// IP_REGEX is let through. A matching character is also let through when Control is the
        /// only modifier held and the clipboard text does not match IP_REGEX. Every other matching
        /// character is blocked.
        /// </summary>
        private void txtCellNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Regex.IsMatch(e.KeyChar.ToString(), IP_REGEX) == false)
            {
                e.Handled = false;
            }
            else if (ModifierKeys == Keys.Control && (!Regex.IsMatch(Clipboard.GetText(), IP_REGEX)))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txtCellNumber_MouseDown(object sender, MouseEventArgs e)
        {
            // Each mouse press snapshots the current text. This snapshot is the value TextChanged
            // restores, so a rejected change rolls back to the text as it was at the last click,
            // not at the last keystroke.
            previousCellNumber = txtCellNumber.Text;
            return;
        }


        private void txtCellNumber_TextChanged(object sender, EventArgs e)
        {
            // Regex.IsMatch succeeds if the pattern matches anywhere in the text, so one matching
            // part anywhere causes the whole box to be reverted.
            if (Regex.IsMatch(txtCellNumber.Text, IP_REGEX))
            {
                // Assigning Text raises TextChanged again, so this handler then runs once more,
                // this time on the restored snapshot.
                txtCellNumber.Text = previousCellNumber;
                // After the revert, focus is set back on the box and the caret is placed after the
                // last character, so the user can keep typing at the end of the restored text.
                txtCellNumber.Focus();
                txtCellNumber.SelectionStart = txtCellNumber.Text.Length;
            }
        }
        #endregion

    }

}
