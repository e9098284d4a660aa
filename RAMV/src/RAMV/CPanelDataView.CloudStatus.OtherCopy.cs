/*
 * Handles the cloud side of the panel data view. It turns cloud connection statuses into localized
 * message boxes, keeps the register buttons and the cell number box in step with user input, and
 * registers or unregisters a panel for mobile services. It also refreshes a registered panel's
 * cloud state and gathers web service and proxy settings. btnMobileRegister_Click first tries the
 * credential service when the panel is paired, then falls back to a CBS connection configured by
 * GetCBSInformation, and reports any bad status through DisplayPanelCloudStatus. The shared state
 * is m_oPanelData.AccountPanelMappingData, which several paths change in memory and some save
 * through the database manager. Button captions act as state: comparing btnMobileRegister.Text or
 * btnRegister.Text with resource strings decides whether a click registers or unregisters.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data;
using System.Management;
using System.Threading.Tasks;
using System.IdentityModel.Tokens.Jwt;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using CefSharp;
using CefSharp.WinForms;
using IdentityModel.OidcClient;
using ResourceHandler;
using RAMV.UTIL;

using Bosch.AccountAssistant;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        /// <summary>
        /// Shows one modal message box for a cloud connection status, or nothing when the status is
        /// CloudPanelMappingSuccess. It is called with the result of TestCloudConnection, and with
        /// statuses parsed from exception messages in btnMobileRegister_Click. The two switch
        /// blocks map the same statuses to the same resource keys. The OSK-mapped branch adds a
        /// trailing hint to each message, and the two branches differ in what they show for
        /// connection errors.
        /// </summary>
        void DisplayPanelCloudStatus(RPSCloud.CloudRestfulService.CloudConnectionStatus status)
        {
            // The extended messages are used only when the panel is OSK-mapped and not OST-paired.
            // If either flag differs, for example the panel is paired, the plain messages in the
            // else branch are shown instead.
            if (isOSKMapped && !IsOSTPaired)
            {
                // The status is cast to int and each case label is cast the same way, so a case
                // matches the enum member's underlying value. Every case returns right after its
                // message, and only the default case ends with break.
                switch ((int)status)
                {
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelDoesNotExist:
                        // Each message in this branch is the status text, then two line breaks
                        // giving one blank line, then the OSKTAILERRMSG text. The caption is the
                        // INFORMATIONTITLE resource and the icon is Exclamation.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PANELINVALID) + Environment.NewLine + Environment.NewLine
                                           + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelDisabled:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PANEL_DISABLE) + Environment.NewLine + Environment.NewLine
                                            + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelInActive:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PANEL_INACTIVE) + Environment.NewLine + Environment.NewLine
                                            + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudRenewalPeriodCompleted:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PANEL_RENEWED) + Environment.NewLine + Environment.NewLine
                                            + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    // A successful mapping needs no message, so the method returns without showing
                    // a dialog.
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelMappingSuccess:
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelOverLimited:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUDSTATUS_OVERLIMITED) + Environment.NewLine + Environment.NewLine
                                            + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudCheckPanelCellNumber:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUDSTATUS_CELLNUMBERCHECK) + Environment.NewLine + Environment.NewLine
                                            + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudOptionServiceDoesNotMatch:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUDSTATUS_SERVICECONFLICT) + Environment.NewLine + Environment.NewLine
                                            + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudServiceNotEnabled:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.SERVICE_NOT_ENABLE2) + Environment.NewLine + Environment.NewLine
                                            + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    // A web socket error and an IP error share one message. In this branch it is
                    // UNABLETOCONNECTCLOUDPANEL, the same text as the default case.
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.WebSocketConnectionError:
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudIPError:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.UNABLETOCONNECTCLOUDPANEL) + Environment.NewLine + Environment.NewLine
                                            + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelSchedulerNotFound:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PANEL_INVALIDSCHEDULER) + Environment.NewLine + Environment.NewLine
                                           + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.TamperFileUpdated:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.TAMPERFILEUPDATED) + Environment.NewLine + Environment.NewLine
                                            + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.PinMappingFileUpdated:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PINMAPPINGFILEUPDATED) + Environment.NewLine + Environment.NewLine
                                            + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.PanelColdStart:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PANELCOLDSTART) + Environment.NewLine + Environment.NewLine
                                            + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.InvalidHardwareISN:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUD_ALERT_PANELINVALID) + Environment.NewLine + Environment.NewLine
                                            + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    // An expired client ID certificate has its own alert text. The tail hint and
                    // caption are built the same way as in the other cases.
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CertificateExpired:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUD_ALERT_CLIENTIDCERT_EXPIRED) + Environment.NewLine + Environment.NewLine
                                     + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    // This case uses the constant RAMVCLOUD_INTIAL_CAP directly as the caption
                    // instead of looking it up in the resource manager, so its caption is not
                    // localized the way the other captions are.
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CCHApigeeAPIFail:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.RAMV_CLOUD_APIGEE_FAILURE) + Environment.NewLine + Environment.NewLine
                                    + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), LWDataBaseConstants.RAMVCLOUD_INTIAL_CAP, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    // Any status not listed above, including CloudConnectionProblem, falls here
                    // and shows the generic unable-to-connect text with the OSK tail hint.
                    default:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.UNABLETOCONNECTCLOUDPANEL) + Environment.NewLine + Environment.NewLine
                                         + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
            }
            else
            {
                // Same mapping without the OSKTAILERRMSG tail. A change to the status-to-key
                // mapping has to be made in both switch blocks to keep the two modes consistent.
                switch ((int)status)
                {
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelDoesNotExist:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PANELINVALID), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelDisabled:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PANEL_DISABLE), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelInActive:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PANEL_INACTIVE), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudRenewalPeriodCompleted:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PANEL_RENEWED), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelMappingSuccess:
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelOverLimited:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUDSTATUS_OVERLIMITED), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudCheckPanelCellNumber:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUDSTATUS_CELLNUMBERCHECK), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudOptionServiceDoesNotMatch:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUDSTATUS_SERVICECONFLICT), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudServiceNotEnabled:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.SERVICE_NOT_ENABLE2), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    // Unlike the OSK branch, web socket and IP errors here show CLOUDPOPUP_MSG
                    // rather than UNABLETOCONNECTCLOUDPANEL.
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.WebSocketConnectionError:
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudIPError:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUDPOPUP_MSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelSchedulerNotFound:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PANEL_INVALIDSCHEDULER), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.TamperFileUpdated:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.TAMPERFILEUPDATED), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.PinMappingFileUpdated:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PINMAPPINGFILEUPDATED), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.PanelColdStart:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.PANELCOLDSTART), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.InvalidHardwareISN:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUD_ALERT_PANELINVALID), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CertificateExpired:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUD_ALERT_CLIENTIDCERT_EXPIRED), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    // As in the first branch, the caption here is the raw RAMVCLOUD_INTIAL_CAP
                    // constant, not a resource lookup.
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CCHApigeeAPIFail:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.RAMV_CLOUD_APIGEE_FAILURE), LWDataBaseConstants.RAMVCLOUD_INTIAL_CAP, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    // Unlisted statuses show the generic unable-to-connect text without the tail
                    // hint.
                    default:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.UNABLETOCONNECTCLOUDPANEL), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
            }
        }


        /// <summary>
        /// Keeps the cloud buttons and the installer service link usable only while a panel product
        /// ID has been entered. Text made only of whitespace counts as empty because every check
        /// trims it first.
        /// </summary>
        private void txtPanelProductID_TextChanged(object sender, EventArgs e)
        {
            // Register, refresh, mobile register and the installer-service link all use the same
            // non-empty test. Typing the first character enables all four, and clearing the box
            // disables all four.
            btnRegister.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            btnRefresh.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            btnMobileRegister.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            linklblmanageinstallerservice_cloud.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            // Upper casing is set on every change. It affects characters typed after it is set;
            // text already in the box is left as it is.
            txtPanelProductID.CharacterCasing = CharacterCasing.Upper;
            // The captions are reset to their initial "add panel" and "register with cloud"
            // resource strings only when both the product ID and the license status label are
            // empty. While a license status is shown, clearing the ID keeps the current captions.
            if (txtPanelProductID.Text.Trim() == string.Empty && lblLicenseStatusValue.Text.Trim() == string.Empty)
            {
                btnRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.ADDCLOUDPANEL, LWDataBaseConstants.INITIALIZATIONBUTTON);
                btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD);
            }
        }

        /// <summary>
        /// Filters keystrokes in the cell number box against the REGEXNONDIGIT pattern. Setting
        /// Handled to true swallows the character, and false lets the TextBox insert it.
        /// </summary>
        private void txtCellNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A character that does not match REGEXNONDIGIT is accepted directly.
            if (Regex.IsMatch(e.KeyChar.ToString(), LWDataBaseConstants.REGEXNONDIGIT) == false)
            {
                e.Handled = false;
            }
            else if ((ModifierKeys == Keys.Control) && (Regex.IsMatch(Clipboard.GetText(), LWDataBaseConstants.REGEXNONDIGIT) == false))
            {
                // A matching character is still let through when Control is the only modifier held
                // and the clipboard text does not match the pattern. This allows key combinations
                // such as a paste of acceptable text.
                e.Handled = false;
            }
            else
            {
                // Any other matching character is swallowed, so it never reaches the text.
                e.Handled = true;
            }
        }

        /// <summary>
        /// A right click opens the context menu, whose paste does not raise KeyPress. Saving the
        /// text here gives txtCellNumber_TextChanged a value to restore if the pasted text is
        /// rejected.
        /// </summary>
        private void txtCellNumber_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // previousCellNumber is only updated here, so a rejected change restores the text
                // as it was at the last right click.
                previousCellNumber = txtCellNumber.Text;
            }
        }

        /// <summary>
        /// Second filter for the cell number box. It catches text that arrives without a filtered
        /// keystroke, such as a context-menu paste, and rolls the box back to previousCellNumber.
        /// </summary>
        private void txtCellNumber_TextChanged(object sender, EventArgs e)
        {
            string RestrictedMsg = string.Empty;
            RestrictedMsg = txtCellNumber.Text;
            // The whole new text is tested, not just the latest character, so one matching
            // character anywhere rejects the entire change.
            if (Regex.IsMatch(RestrictedMsg, LWDataBaseConstants.REGEXNONDIGIT))
            {
                // Assigning Text raises TextChanged again, this time with previousCellNumber.
                txtCellNumber.Text = previousCellNumber;
                txtCellNumber.Focus();
                // The caret position is taken from the length of the rejected text, not the
                // restored one. For example, a rejected 12-character text places the caret at
                // position 12 of the restored value.
                txtCellNumber.SelectionStart = RestrictedMsg.Length;
            }
        }

        /// <summary>
        /// Registers or unregisters the panel for mobile services, depending on whether
        /// btnMobileRegister shows the "register with cloud" or the "unregister" caption. For an
        /// OST-paired panel it first tries the credential service, and on success it returns early.
        /// Otherwise it continues to a CBS cloud connection, unless
        /// AllowCBSAuthCloudPanelConnections is false. The finally block restores the buttons and
        /// cursor on every exit path, including the early returns.
        /// </summary>
        private void btnMobileRegister_Click(object sender, EventArgs e)
        {
            // All three cloud buttons are disabled while the request runs, so a second click
            // cannot start a parallel registration.
            btnMobileRegister.Enabled = false;
            btnRefresh.Enabled = false;
            btnRegister.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                RPSCloud.CloudRestfulService objService;
                string GetPanelResponse = string.Empty;
                // The status starts as CloudConnectionProblem so that an exit before
                // TestCloudConnection never leaves a success value. It is set to that value again
                // just before the real call.
                RPSCloud.CloudRestfulService.CloudConnectionStatus result = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;
                try
                {
                    // The credential service path applies only to OST-paired panels. Unpaired
                    // panels skip straight to the OSK check and then to the CBS path.
                    if (IsOSTPaired == true)
                    {
                        // The current caption decides the action. Here, "register with cloud"
                        // means a token is requested.
                        if (btnMobileRegister.Text == m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD))
                        {
                            try
                            {
                                // A fresh handler is created per click. PingCredentialSVC gates
                                // the token call, so an unreachable service only logs and falls
                                // through to the CBS fallback check.
                                RalsaRa.CredentialServiceHandler objChandler = new RalsaRa.CredentialServiceHandler();
                                if (objChandler.PingCredentialSVC())
                                {
                                    // The request uses the trimmed product ID and the handler's
                                    // static dynamic client ID and secret. The reply is a JSON
                                    // string expected to carry a BRToken property.
                                    string brtoken = objChandler.GetRscToken(txtPanelProductID.Text.Trim(), RalsaRa.CredentialServiceHandler.dynamic_client_id, RalsaRa.CredentialServiceHandler.dynamic_client_secret);
                                    if (!string.IsNullOrEmpty(brtoken))
                                    {
                                        // JObject.Parse throws on text that is not a JSON object.
                                        // That exception is not inside the inner try, so it is
                                        // caught by the surrounding catch at this level and
                                        // logged, and the method continues to the fallback check.
                                        var tokenData = Newtonsoft.Json.Linq.JObject.Parse(brtoken);
                                        try
                                        {
                                            // Only a reply containing BRToken counts as success.
                                            // Its value is stored as RSCToken, and the caption
                                            // flips to "unregister" so the next click takes the
                                            // unregister path.
                                            if (tokenData.ContainsKey("BRToken"))
                                            {
                                                m_oPanelData.AccountPanelMappingData.RSCToken = (string)tokenData["BRToken"];
                                                btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER);

                                                // The mapping record is saved only for a panel with
                                                // a real ID. For a panel whose PanelID is still
                                                // INVALIDID, the token lives only in memory.
                                                if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID)
                                                    DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);

                                                // A successful credential service registration ends
                                                // the click here and never contacts CBS. The finally
                                                // block still runs and re-enables the buttons.
                                                return;
                                            }
                                            else
                                            {
                                                RalsaRa.CLogFileManager.GetInstance().WriteLog("CPanelDataView", "GetCloudStatusUsingWebbridge", "Failed to Get brtoken from Cloud");
                                            }
                                        }
                                        catch (Exception f)
                                        {
                                            RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(f, "CPanelDataView", "GetCloudStatusUsingWebbridge");
                                        }
                                    }
                                    else
                                    {
                                        RalsaRa.CLogFileManager.GetInstance().WriteLog("CPanelDataView", "GetCloudStatusUsingWebbridge", "Failed to Get brtoken From CredentialSVc");
                                    }
                                }
                                else
                                {
                                    RalsaRa.CLogFileManager.GetInstance().WriteLog("CPanelDataView", "GetCloudStatusUsingWebbridge", "Credential Service  not reachable");
                                }
                            }
                            catch (Exception ef)
                            {
                                RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(ef, "CPanelDataView", "GetCloudStatusUsingWebbridge");
                            }
                            // Reached after any credential service failure: unreachable, empty
                            // reply, no BRToken, or an exception. If CBS authentication is not
                            // allowed, the user sees a login error and the click ends. Otherwise
                            // execution continues to the CBS path below.
                            if (AllowCBSAuthCloudPanelConnections == false)
                            {
                                CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUD_LOGIN_ERR1), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        else if (btnMobileRegister.Text == m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER))
                        {
                            // Unregistering asks for confirmation first. Cancel returns at once,
                            // so a paired panel only reaches the CBS unregister path after the
                            // user has pressed OK here.
                            if (MessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.MSG_CLOUDUNREGPERLOCAL), LWDataBaseConstants.INFORMATIONTITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                try
                                {
                                    RalsaRa.CredentialServiceHandler objChandler = new RalsaRa.CredentialServiceHandler();
                                    if (objChandler.PingCredentialSVC())
                                    {
                                        // The credential service token is deleted first. Only a
                                        // true result clears RSCToken, restores the register
                                        // caption, saves the record and ends the click. A false
                                        // result falls through to the CBS fallback check without a
                                        // log entry.
                                        if (objChandler.DeleteRscToken(txtPanelProductID.Text.Trim(), RalsaRa.CredentialServiceHandler.dynamic_client_id, RalsaRa.CredentialServiceHandler.dynamic_client_secret))
                                        {
                                            m_oPanelData.AccountPanelMappingData.RSCToken = null;
                                            btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD);

                                            if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID && m_oPanelData.AccountPanelMappingData.RSCToken == null)
                                                DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);

                                            return;
                                        }
                                    }
                                    else
                                    {
                                        RalsaRa.CLogFileManager.GetInstance().WriteLog("CPanelDataView", "GetCloudStatusUsingWebbridge", "Credential Service  not reachable");
                                    }
                                }
                                catch (Exception eb)
                                {
                                    RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(eb, "CPanelDataView", "GetCloudStatusUsingWebbridge");
                                }
                                // Any unregister failure on this path shows the logout error when
                                // CBS authentication is not allowed. Otherwise execution continues
                                // to the CBS unregister path.
                                if (AllowCBSAuthCloudPanelConnections == false)
                                {
                                    CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUD_LOGOUT_ERR1), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    else if (isOSKMapped == true && AllowCBSAuthCloudPanelConnections == false)
                    {
                        // An OSK-mapped panel that is not OST-paired cannot use CBS authentication
                        // when it is disallowed, so the click ends with a configuration message
                        // before any connection attempt.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.MSG_PINTOKENCONFIG_CBSNOTCONFIG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                catch (Exception f)
                {
                    // Exceptions thrown anywhere in the credential service stage are logged and
                    // ignored, and execution still continues to the CBS connection below.
                    RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(f, "CPanelDataView", "GetCloudStatusUsingWebbridge");
                }

                // CBS path. A new service object is set up with the protocol version, client ID
                // and the web service and proxy settings from GetCBSInformation before the
                // connection test.
                objService = new RPSCloud.CloudRestfulService();
                objService.ProtocolVersion = LWDataBaseConstants.CLOUD_API_PROTOCOL_VERSION;
                objService.ClientID = LWDataBaseConstants.CLIENT_ID_0;
                objService.GetOnlyCBSDetails(GetCBSInformation());
                GetPanelResponse = string.Empty;
                result = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem; //Initializion value of status
                // TestCloudConnection reports through its ref parameters. The response text is
                // collected but not used after this point; only the status decides what happens
                // next.
                objService.TestCloudConnection(ref GetPanelResponse, ref result);
                // Registration and unregistration through CBS are attempted only after a
                // successful mapping test. Any other status is shown to the user and nothing
                // changes.
                if (result == RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelMappingSuccess)
                {
                    if (btnMobileRegister.Text == m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD))
                    {
                        try
                        {
                            // If GetTokenFromCBS throws, the caption change on the next line is
                            // skipped, so the button keeps offering registration.
                            GetTokenFromCBS(objService);
                            btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER);
                        }
                        catch (Exception ex)
                        {
                            RPSCloud.CloudRestfulService.CloudConnectionStatus panelStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;
                            // The exception message is read as a status name, ignoring case. For
                            // example, a message of "cloudpaneldisabled" parses to
                            // CloudPanelDisabled and produces the panel-disabled message.
                            Enum.TryParse<RPSCloud.CloudRestfulService.CloudConnectionStatus>(ex.Message.ToString(), true, out panelStatus);
                            DisplayPanelCloudStatus(panelStatus);
                        }

                        // The mapping record is saved after the attempt whether or not it
                        // succeeded, provided the panel ID is valid.
                        if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID)
                            DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);
                    }
                    else if (btnMobileRegister.Text == m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER))
                    {
                        // The dialog result starts as Cancel, so nothing is deleted unless OK is
                        // reached below.
                        DialogResult Dr = DialogResult.Cancel;
                        // A paired panel was already confirmed in the earlier dialog, so it is not
                        // asked twice. An unpaired panel is asked here.
                        if (IsOSTPaired == true)
                        {
                            Dr = DialogResult.OK;
                        }
                        else
                        {
                            Dr = MessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.MSG_CLOUDUNREGPERLOCAL), LWDataBaseConstants.INFORMATIONTITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        }
                        if (Dr == DialogResult.OK)
                        {
                            try
                            {
                                // If DeleteTokenFromCBS throws, the caption stays on "unregister"
                                // and the failure is reported as a parsed status, as in the
                                // register path.
                                DeleteTokenFromCBS(objService);
                                btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD);
                            }
                            catch (Exception ex)
                            {
                                RPSCloud.CloudRestfulService.CloudConnectionStatus panelStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;
                                Enum.TryParse<RPSCloud.CloudRestfulService.CloudConnectionStatus>(ex.Message.ToString(), true, out panelStatus);
                                DisplayPanelCloudStatus(panelStatus);
                            }

                            // The record is saved only when the panel ID is valid and RSCToken is
                            // null, so an unregister that left a token in memory is not saved.
                            if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID && m_oPanelData.AccountPanelMappingData.RSCToken == null)
                                DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);
                        }
                    }
                }
                else
                {
                    // Any non-success connection status, including the initial
                    // CloudConnectionProblem left by a test that did not update it, is shown
                    // through DisplayPanelCloudStatus.
                    DisplayPanelCloudStatus(result);
                }
                return;

            }
            catch (Exception)
            {
                // Any exception outside the inner handlers ends the click silently, with no log
                // entry and no message.
                return;
            }
            finally
            {
                // Runs on every exit, including the early returns inside the try, so the buttons
                // always come back enabled and the cursor is reset.
                btnMobileRegister.Enabled = true;
                btnRefresh.Enabled = true;
                btnRegister.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Whenever this control gains focus, it sends the LWDataBaseConstants.TAB key string to
        /// the active window through SendKeys.
        /// </summary>
        private void RTBGotFocus(object sender, EventArgs e)
        {
            SendKeys.Send(LWDataBaseConstants.TAB);
        }

        /// <summary>
        /// Asks the web bridge downloader for the panel's CBS cloud status and copies the reply
        /// into AccountPanelMappingData in memory; nothing is written to the database here. It
        /// returns false when the reply is empty or has no ProToken. When SerialNumber is null, no
        /// request is made and the method still returns true.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> GetCloudStatusUsingWebbridge(bool Refreshclick)
        {
            if (m_oPanelData.SerialNumber != null)
            {
                var cloudOption = new CloudOption();
                cloudOption.WSDealerID = constWSDealerID;
                cloudOption.PanelServiceType = PanelServiceType.CBS;
                cloudOption.WSPassword = constWSPassword;
                // A null product ID becomes an empty string so the serialized option always
                // carries a string. GetPanelProductID is called twice, once for the test and once
                // for the value.
                cloudOption.EncodedPanelProName = GetPanelProductID(PanelServiceType.CBS) == null ? string.Empty : GetPanelProductID(PanelServiceType.CBS);
                cloudOption.WebServiceURL = cBSWebServiceUrl;
                // Proxy URL, port and credentials are taken from the rSPProxySettingsData and
                // rSPProxyCredentialsData fields. The port is converted to text and UseDefault
                // goes through Convert.ToBoolean.
                cloudOption.UseProxy = rSPProxySettingsData.UseProxy;
                cloudOption.ProxyURL = rSPProxySettingsData.URL;
                cloudOption.ProxyPort = rSPProxySettingsData.Port.ToString();
                cloudOption.ProxyUser = rSPProxyCredentialsData.User;
                cloudOption.ProxyPassword = rSPProxyCredentialsData.Password;
                cloudOption.ProxyDomain = rSPProxyCredentialsData.Domain;
                cloudOption.UseDefaultCredentials = Convert.ToBoolean(rSPProxyCredentialsData.UseDefault);
                CloudRestfulService cloudRestful = new CloudRestfulService();
                // The options are serialized by CWebserviceCredentialsData.ConvertToJson. The
                // downloader receives only this string and answers with another string in the same
                // format.
                var encryptedJsonString = RAMV.DataStorage.CWebserviceCredentialsData.ConvertToJson(cloudOption);

                string resultJsonString = await STAFAccountSetupAssistant.RAMVSTAFAADownloader.GetCloudStatusUsingWeb(encryptedJsonString);

                // Null and empty replies are treated alike: the call fails and the mapping data is
                // left untouched.
                if (string.IsNullOrEmpty(resultJsonString))
                {
                    return false;
                }

                RAMV.DataStorage.CWebserviceCredentialsData webserviceOutput = RAMV.DataStorage.CWebserviceCredentialsData.ConvertFromJson(resultJsonString);

                // A reply without ProToken is treated as a failure even if other fields are
                // filled. None of the mapping fields are changed in that case.
                if (webserviceOutput.ProToken == null)
                {
                    return false;
                }

                // The token, license status, expiry date, cloud data, web service message and CBS
                // summary are replaced together, so all of them describe the same reply.
                m_oPanelData.AccountPanelMappingData.ProToken = webserviceOutput.ProToken;
                m_oPanelData.AccountPanelMappingData.LicenseStatus = webserviceOutput.CloudLicenseStatus;
                m_oPanelData.AccountPanelMappingData.LicenseExpiryDate = webserviceOutput.CloudLicenseExpirationDate;
                m_oPanelData.AccountPanelMappingData.CloudData = webserviceOutput.CloudData;
                m_oPanelData.AccountPanelMappingData.Data = webserviceOutput.WSMessage;
                m_oPanelData.AccountPanelMappingData.CBSSummaryData = webserviceOutput.CBSSummaryData;
                // WSDownloadStatus is only set when the reply leaves it blank. It is then filled
                // by display_license_status_value with an "Invalid" state. A non-blank download
                // status from the reply is not copied into the mapping data.
                if (string.IsNullOrWhiteSpace(webserviceOutput.WSDownloadStatus))
                {
                    m_oPanelData.AccountPanelMappingData.WSDownloadStatus = (string)display_license_status_value("Invalid", m_oPanelData.LicenseStatus, true, txtPanelProductID.Text,m_oPanelData.AccountPanelMappingData.WSDownloadStatus);
                }
            }
                return true;
        }

        /// <summary>
        /// Re-tests the connection of a panel that is already registered and shows a message for
        /// the returned status. The btnRegister caption stands in for registration state. When the
        /// panel is not registered, the error is logged without a message box and the controls are
        /// disabled.
        /// </summary>
        private async void btnRefresh_Click(object sender, EventArgs e)
        {
            // The panel counts as registered when the register button shows the "unregister"
            // resource caption.
            if (btnRegister.Text == m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER"))
            {
                // The license status label is refreshed before the connection test, from the
                // stored license status and download status.
                lblLicenseStatusValue.Text = (string)display_license_status_value(btnRegister.Text, m_oPanelData.LicenseStatus, false, txtPanelProductID.Text,m_oPanelData.AccountPanelMappingData.WSDownloadStatus);

                // The current cell number is copied into BkupCellNumber before the connection
                // test.
                BkupCellNumber = txtCellNumber.Text;

                CloudConnectionStatus oResult;
                string strHtmlCode = "";

                // Timing traces are written only when ProStarConstant.Debug.Trace_Time is on. One
                // pair brackets the connection call so its duration can be read from the trace.
                if (ProStarConstant.Debug.Trace_Time)
                    Trace.WriteLine("[TIME] Before TestCloudConnection (in ref btnRefresh_Click) " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());

                // This overload returns the status directly and fills strHtmlCode through ref. It
                // uses the m_CloudRestfulService field rather than a new service object.
                oResult = m_CloudRestfulService.TestCloudConnection(ref strHtmlCode);

                if (ProStarConstant.Debug.Trace_Time)
                    Trace.WriteLine("[TIME] After TestCloudConnection (in ref btnRefresh_Click) " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());

                // As in DisplayPanelCloudStatus, an OSK-mapped panel that is not OST-paired gets
                // each message followed by a blank line and the PANELDATA_OSKEY_GENERATE text. The
                // else branch shows the bare messages.
                if (isOSKMapped && !IsOSTPaired)
                {
                    switch (oResult)
                    {
                        // A failed OS key validation is the only status that also resets the
                        // mapping. The panel ID becomes InvalidState and the token and data
                        // strings become InvalidStateStr, in memory only.
                        case CloudRestfulService.CloudConnectionStatus.OSKeyValidationFailed:

                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYINVALID") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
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
                        // Several different statuses share the invalid query ID message. The same
                        // grouping is repeated for the hash and unauthorized statuses below.
                        case CloudRestfulService.CloudConnectionStatus.AccountAttributeMissing:
                        case CloudRestfulService.CloudConnectionStatus.InvalidKey:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_INVALIDQUERYID") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CloudRestfulService.CloudConnectionStatus.PanelModelInstalledNotFound:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELNOTFOUND") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // A missing installed model keeps the register button on its
                            // "unregister" caption, so the panel still counts as registered on the
                            // next refresh.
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
                            // The device-installed message uses OCXMessage.AutoHealingErrorCaption
                            // as its caption instead of the "RAMV" resource string used by the
                            // other cases.
                            CMessageBox.Show(m_oResourceManger.GetResourceString("REGISTER_DEVICE_INSTALLED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), OCXMessage.AutoHealingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        // Any unlisted status shows the generic invalid-registration text with the
                        // OSK hint. Unlike the default case of the plain branch, this one does not
                        // touch the register caption.
                        default:
                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);                 
                            break;
                    }
                }
                else
                {
                    // Same status-to-message mapping without the OSK key hint. Changes to the
                    // mapping should be made in both switch blocks.
                    switch (oResult)
                    {
                        case CloudRestfulService.CloudConnectionStatus.OSKeyValidationFailed:

                            CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_OSKEYINVALID"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Same reset as in the OSK branch: the mapping is marked invalid in
                            // memory and is not saved here.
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
                            // As in the OSK branch, a missing installed model sets the
                            // "unregister" caption.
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
                            // Unlike the OSK branch, the default case here also sets the register
                            // caption to "unregister".
                            btnRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER");
                            break;
                    }
                }
                // Both branches end here; the refresh does not save any change made to the mapping
                // data.
                return;
            }
            else
            {
                // Unregistered panel: a bare exception carries the "panel data not present" text
                // in its Data dictionary, keyed by the name of ErrorMessagePopUpFrom.Ramv.
                ErrorHandling oErrorHandling = ErrorHandling.GetErrorHandlerInstance();
                ErrorMessageForm oErrorMessageFrm = new ErrorMessageForm();
                Exception oException = new Exception();
                // The source is set to the running assembly's full name before the exception is
                // handed to the error handler.
                oException.Source = Assembly.GetExecutingAssembly().FullName;
                oException.Data.Add(ErrorMessagePopUpFrom.Ramv.ToString(), m_oResourceManger.GetResourceString("PANELDATA_NOT_PRESENT"));
                // The error is handed to the error handler with LogTheError.No, ShowMessageBox.No
                // and PanelServiceType.None, together with a new ErrorMessageForm.
                oErrorHandling.LogTheError(oException, LogTheError.No, ErrorSource.Exception, ShowMessageBox.No, oErrorMessageFrm, PanelServiceType.None);

                // The controls are then disabled through DisableControls(false) before returning.
                DisableControls(false);
                return;
            }
        }

        /// <summary>
        /// Builds the WSStateInfo used by the CBS service from four sources. These are the
        /// logged-in operator's CBS credentials, the global proxy settings, the operator's proxy
        /// credentials, and the cloud service URL row in RSPConfigTable. Each part is filled only
        /// when its source exists, so missing settings leave the matching fields at their defaults.
        /// </summary>
        private WSStateInfo GetCBSInformation()
        {
            Encryption.CCrypt oCrypt = new Encryption.CCrypt();
            WSStateInfo wsStateInfo = new WSStateInfo();

            // Operator-specific settings are looked up by the operator's GUID. Without a logged-in
            // operator or GUID, the dealer ID and password are left unset.
            if (m_oLoggedInOperatorData != null && m_oLoggedInOperatorData.GUID != null)
            {
                ConfigurationSettings.COperatorWSCredentialsSetting oCWebServiceCredentialsSetting = ConfigurationSettings.COperatorWSCredentialsSetting.GetInstance(m_oLoggedInOperatorData.GUID);

                if (oCWebServiceCredentialsSetting.Count > 0)
                {
                    // Only the CBS entry of the operator's web service credentials is used; other
                    // service types are ignored.
                    COperatorWSCredentialsData csData = oCWebServiceCredentialsSetting.GetServiceTypeData(WebserviceType.CBS);
                    if (csData != null)
                    {
                        wsStateInfo.WSDealerID = csData.WSDealerID;
                        wsStateInfo.WSPassword = csData.WSPassword;
                        // The stored password is decrypted when possible. If DecryptString throws,
                        // the stored text is used as the password unchanged.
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

            // Proxy URL, port and use flag come from the global proxy setting, not from the
            // operator. The port is stored as text and the flag goes through Convert.ToBoolean.
            ConfigurationSettings.CProxySetting oCProxySetting = ConfigurationSettings.CProxySetting.GetInstance();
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

            // Proxy user, password, domain and default-credentials flag come from the operator's
            // proxy credentials. They need the same logged-in operator with a GUID as the CBS
            // credentials above.
            if (m_oLoggedInOperatorData != null && m_oLoggedInOperatorData.GUID != null)
            {
                ConfigurationSettings.COperatorProxyCredentialsSetting oProxyCredentialsSetting = ConfigurationSettings.COperatorProxyCredentialsSetting.GetInstance(m_oLoggedInOperatorData.GUID);
                if (oProxyCredentialsSetting.Count > 0)
                {
                    COperatorProxyCredentialsData copCData = oProxyCredentialsSetting.GetDetails();
                    if (copCData != null)
                    {
                        wsStateInfo.ProxyUser = copCData.User;
                        // The proxy password follows the same rule as the web service password:
                        // decrypted when possible, otherwise used as stored.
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

            // The web service URL is read from the RSPConfigTable data table returned by the
            // database manager. A null or empty table leaves the URL unset.
            DataTable dtable = CDatabaseManager.GetInstance().GetDataTable(TableType.RSPConfigTable);

            if (dtable != null && dtable.Rows.Count > 0)
            {
                System.Data.DataRow[] foundRows;
                // The filter compares Configkey with the integer value of RSPCloudSvcSetting. For
                // an enum value n it reads "Configkey=n".
                foundRows = dtable.Select("Configkey=" + (int)RSPConfigTableKey.RSPCloudSvcSetting);

                if (foundRows != null && foundRows.Length > 0)
                {
                    // Only the first matching row is read, and a DBNull config value leaves the
                    // URL unset instead of storing an empty string.
                    if (foundRows[0][ProStarConstant.ConfigValue] != DBNull.Value)
                    {
                        wsStateInfo.WebServiceURL = foundRows[0][ProStarConstant.ConfigValue].ToString();
                    }
                }
            }

            // The object is always returned, even when no source supplied any values.
            return wsStateInfo;
        }
    }
}
