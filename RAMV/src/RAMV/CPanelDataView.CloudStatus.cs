/*
 * Lets an operator register or unregister a panel, identified by the text in the product ID box,
 * for mobile PIN access, and reports the outcome. The mobile button's caption is the state switch:
 * one caption means "register next", the other means "unregister next", and each successful step
 * flips it. When a paired device exists (IsOSTPaired), the local credential service is tried first
 * to fetch or delete the token, and the cloud-server path runs only if that does not finish and
 * AllowCBSAuthCloudPanelConnections permits it. The cloud path builds a CloudRestfulService from
 * GetCBSInformation, tests the connection, then gets or deletes the token through GetTokenFromCBS
 * or DeleteTokenFromCBS. Any resulting token lands in m_oPanelData.AccountPanelMappingData and is
 * saved through CDatabaseManager, and non-success statuses are turned into message boxes by
 * DisplayPanelCloudStatus.
 */
using Newtonsoft.Json.Linq;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.UTIL;
using RPSCloud;
using RalsaRa;
using System;
using System.Data;
using System.Threading.Tasks;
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
        /// Maps one cloud status to a warning message box, choosing between two message styles.
        /// When the OS key is mapped but no device is paired, each message gets a second paragraph
        /// asking the user to generate a key. Otherwise the bare message is shown. Success shows
        /// nothing in either style. Statuses with no case of their own, such as Unauthorized,
        /// CloudConnectionProblem or CloudPanelMappingSuccess, fall to the default case and show
        /// the invalid-model message.
        /// </summary>
        private void DisplayPanelCloudStatus(CloudConnectionStatus status)
        {
            // Both isOSKMapped and !IsOSTPaired must hold to get the two-paragraph messages. For
            // example, mapped=true and paired=true goes to the else branch and shows bare
            // messages.
            if (isOSKMapped && !IsOSTPaired)
            {
                switch (status)
                {
                    case CloudConnectionStatus.OSKeyValidationFailed:

                        // The message is the status text, then two newlines, then the generate-key
                        // text, with the resource "RAMV" as caption; every case in this switch
                        // follows that same pattern.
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

                    // Both panel-model statuses share the invalid-model text here, whereas the
                    // bare-message switch below uses the model-not-found text for the same two
                    // statuses.
                    case CloudConnectionStatus.PanelModelInstalledNotFound:
                    case CloudConnectionStatus.PanelModelInvalidPanelID:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    case CloudConnectionStatus.ModelNotSelected:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELNOTSELECTED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    // Unknown shows the same text as the default case, so an unlisted status and
                    // Unknown look identical to the user.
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

                    // This is the only case whose caption comes from
                    // OCXMessage.AutoHealingErrorCaption rather than the "RAMV" resource.
                    case CloudConnectionStatus.DeviceInstalled:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("REGISTER_DEVICE_INSTALLED") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), OCXMessage.AutoHealingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    // Success deliberately produces no dialog, so callers can pass any status here
                    // without first checking for success.
                    case CloudConnectionStatus.Success:
                        break;

                    // Reached by every status not named above, including the zero value that
                    // Enum.TryParse leaves when an exception message names no status.
                    default:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTERMODELINVALIDMSG") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("PANELDATA_OSKEY_GENERATE"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
            }
            else
            {
                // Same case list as the first switch, but each message is shown alone without the
                // generate-key paragraph.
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

                    // Unlike the two-paragraph branch, both panel-model statuses show the
                    // model-not-found text here.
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

                    // As in the other branch, a device-installed status uses the auto-healing
                    // caption instead of "RAMV".
                    case CloudConnectionStatus.DeviceInstalled:
                        CMessageBox.Show(m_oResourceManger.GetResourceString("REGISTER_DEVICE_INSTALLED"), OCXMessage.AutoHealingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;

                    // No dialog on success, matching the first switch.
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

        #endregion Public methods

        #region Event handler

        /// <summary>
        /// Runs on every edit of the product ID. It gates the registration controls on a non-blank
        /// ID and resets the button captions when the dialog holds neither an ID nor a license
        /// status.
        /// </summary>
        private void txtPanelProductID_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty, so typing "   " leaves all four controls
            // disabled.
            btnRegister.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            btnRefresh.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            btnMobileRegister.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            linklblmanageinstallerservice_cloud.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            // Setting upper casing on each change makes later keystrokes upper-case; the text
            // already in the box is left as the control's casing rule applies it.
            txtPanelProductID.CharacterCasing = CharacterCasing.Upper;

            // Captions revert to the register captions only when both the ID and the license
            // status label are blank. If a license status is shown, clearing the ID keeps whatever
            // captions are current.
            if (txtPanelProductID.Text.Trim() == string.Empty &&
               lblLicenseStatusValue.Text.Trim() == string.Empty)
            {
                // Restoring the register caption here also resets the mobile-register state that
                // btnMobileRegister_Click reads from the caption.
                btnRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_REGISTER");
                btnMobileRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_REGISTER_MOBILE_PIN"); //UI String
            }
        }

        #region method GetCBSInformation
        #endregion method GetCBSInformation

        /// <summary>
        /// Filters keystrokes in the cell-number box against constValidateAlphaNumericOnly. Setting
        /// Handled to true discards the key, and false lets it through.
        /// </summary>
        private void txtCellNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A key whose single character does not match the pattern is passed through unchanged.
            if (!System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), constValidateAlphaNumericOnly))
            {
                e.Handled = false;
            }
            else if (ModifierKeys == Keys.Control && !System.Text.RegularExpressions.Regex.IsMatch(Clipboard.GetText(), constValidateAlphaNumericOnly))
            {
                // For a matching character, holding Control alone lets it through when the
                // clipboard text does not match the pattern. Regex.IsMatch looks for a match
                // anywhere in the clipboard string unless the pattern is anchored.
                e.Handled = false;
            }
            else
            {
                // A matching character typed without that Control and clipboard condition is
                // swallowed.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Saves the box's text on a right mouse-down, before the context menu can change it, so
        /// txtCellNumber_TextChanged has a value to roll back to.
        /// </summary>
        private void txtCellNumber_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // previousCellNumber changes only here, so a later rollback returns to the text as
                // it was at the most recent right-click.
                previousCellNumber = txtCellNumber.Text;
            }
        }

        /// <summary>
        /// Rejects any new text that matches constValidateAlphaNumericOnly by restoring the
        /// snapshot taken at the last right-click.
        /// </summary>
        private void txtCellNumber_TextChanged(object sender, EventArgs e)
        {
            String cur_text = txtCellNumber.Text;

            // The whole box text is tested, so pasted text is checked as well as typed characters.
            if (System.Text.RegularExpressions.Regex.IsMatch(cur_text, constValidateAlphaNumericOnly))
            {
                // Assigning Text from inside TextChanged raises TextChanged again with the
                // restored value whenever it differs.
                txtCellNumber.Text = previousCellNumber;
                txtCellNumber.Focus();
                // The caret is placed at the length of the rejected text, not the restored one.
                txtCellNumber.SelectionStart = cur_text.Length;
            }
        }

        /// <summary>
        /// Handles the mobile PIN button, registering or unregistering depending on its current
        /// caption. It first tries the local credential service when a device is paired, then falls
        /// back to the cloud server. The buttons are disabled for the whole run.
        /// </summary>
        private void btnMobileRegister_Click(object sender, EventArgs e)
        {
            // Disabling all three buttons prevents a second click from starting an overlapping
            // registration while this one runs. The finally block below re-enables them on every
            // exit, including the early returns.
            btnMobileRegister.Enabled = false;
            btnRefresh.Enabled = false;
            btnRegister.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // This inner try covers only the credential-service stage. An exception here is
                // logged, and control still continues to the cloud-server stage.
                try
                {
                    // The credential-service path runs only for a paired device. Without pairing,
                    // only the OS-key and permission check in the else branch runs before the
                    // cloud call.
                    if (IsOSTPaired)
                    {
                        // The caption decides the action: the register-PIN caption means fetch a
                        // token, and the unregister-PIN caption means delete one.
                        if (btnMobileRegister.Text == m_oResourceManger.GetResourceString("PANELDATA_REGISTER_MOBILE_PIN"))
                        {
                            try
                            {
                                CredentialServiceHandler oRSCService = new CredentialServiceHandler();
                                // If the ping fails, the failure is logged, no token is requested,
                                // and the flow drops to the permission check below.
                                if (oRSCService.PingCredentialSVC())  
                                {
                                    // The product ID, trimmed, is sent together with the handler's
                                    // client id and secret. The reply is treated as a JSON object
                                    // text.
                                    var rscstring = oRSCService.GetRscToken(txtPanelProductID.Text.Trim(), CredentialServiceHandler.dynamic_client_id, CredentialServiceHandler.dynamic_client_secret);
                                    if (!string.IsNullOrEmpty(rscstring))
                                    {
                                        // JObject.Parse sits outside the next try, so malformed
                                        // JSON is caught by the outer handler, logged, and then
                                        // the flow falls through to the permission check.
                                        var jsonObject = JObject.Parse(rscstring);
                                        try
                                        {
                                            // Only a reply containing an "rsc" property counts as
                                            // success; a reply without it is logged as a null
                                            // value.
                                            if (jsonObject.ContainsKey("rsc"))
                                            {
                                                m_oPanelData.AccountPanelMappingData.RSCToken = (string)jsonObject["rsc"];
                                                btnMobileRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER_MOBILE_PIN");
                                                // The mapping record is saved only for a real panel
                                                // id. For a panel id equal to the invalid state, the
                                                // token stays in memory only.
                                                if (m_oPanelData.AccountPanelMappingData.PanelID != ProStarConstant.InvalidState)
                                                {
                                                    int bResult = CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, m_oPanelData.AccountPanelMappingData);
                                                }
                                                // A credential-service success ends the click here,
                                                // so the cloud server is never contacted. The
                                                // finally block still restores the buttons.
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
                                // Any failure in pinging, fetching or storing the token is logged,
                                // and the flow then continues to the permission check rather than
                                // ending the click.
                                CLogFileManager.GetInstance().WriteExceptionLog(e1, oCredentialServiceHandlerLogFilename, OSMProperties.SubCategory_Rsc);
                            }

                            // When the credential service did not produce a token, the
                            // cloud-server fallback is allowed only if
                            // AllowCBSAuthCloudPanelConnections is set; otherwise the user is told
                            // and the click ends.
                            if (!AllowCBSAuthCloudPanelConnections)
                            {
                                CMessageBox.Show(m_oResourceManger.GetResourceString("AUTOHEAL_CBS_CONNECTION"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            //OSKey not mapped.go for OST registration with CBS  

                        }
                        else if (btnMobileRegister.Text == m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER_MOBILE_PIN"))
                        {
                            // The user must confirm with OK before the token is deleted. Cancel
                            // ends the click at the else branch below without contacting either
                            // service.
                            if (MessageBox.Show(m_oResourceManger.GetResourceString("PANELDATA_REGISTRATION_CONFIRMATION"), m_oResourceManger.GetResourceString("GENERIC_KEY"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {

                                try
                                {
                                    CredentialServiceHandler oRSCService = new CredentialServiceHandler();
                                    if (oRSCService.PingCredentialSVC())
                                    {
                                        // DeleteRscToken returns a bool; only true clears the
                                        // token and flips the caption.
                                        var strOut = oRSCService.DeleteRscToken(txtPanelProductID.Text.Trim(), CredentialServiceHandler.dynamic_client_id, CredentialServiceHandler.dynamic_client_secret);
                                        if (strOut)
                                        {
                                            // The in-memory token is cleared before the save, so
                                            // the saved mapping record no longer holds it.
                                            m_oPanelData.AccountPanelMappingData.RSCToken = null;
                                            btnMobileRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_REGISTER_MOBILE_PIN"); //UI String
                                            if (m_oPanelData.AccountPanelMappingData.PanelID != ProStarConstant.InvalidState && m_oPanelData.AccountPanelMappingData.RSCToken == null)
                                            {
                                                int bResult = CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, m_oPanelData.AccountPanelMappingData);
                                            }
                                            // A successful credential-service delete ends the
                                            // click without contacting the cloud server.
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

                                // When the local delete fails or the ping is false, the cloud
                                // fallback again depends on AllowCBSAuthCloudPanelConnections.
                                if (!AllowCBSAuthCloudPanelConnections)
                                {
                                    CMessageBox.Show(m_oResourceManger.GetResourceString("AUTOHEAL_APPROVAL_PENDING"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                            else
                            {
                                // Declining the confirmation ends the click; the finally block
                                // still re-enables the buttons.
                                return;
                            }

                        }

                    }
                    else
                    {
                        // Without a paired device, a mapped OS key blocks the cloud path unless
                        // cloud connections are allowed. For example, isOSKMapped=false skips this
                        // check and goes straight to the cloud call.
                        if ((isOSKMapped) && (!AllowCBSAuthCloudPanelConnections))
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString("AUTOHEAL_APPROVAL_PENDING"), m_oResourceManger.GetResourceString("RAMV"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;

                        }
                    }
                }
                catch (Exception ostex)
                {
                    // Exceptions from the whole credential-service stage are logged, and execution
                    // continues into the cloud-server stage.
                    CLogFileManager.GetInstance().WriteExceptionLog(ostex, oCredentialServiceHandlerLogFilename, OSMProperties.SubCategory_Rsc);
                }


                // The cloud client is configured with ProStarConstant protocol and client values,
                // whereas GetCloudStatusUsingWebbridge and btnRefresh_Click use
                // LWDataBaseConstants values.
                CloudRestfulService oCloudRestful = new CloudRestfulService();
                oCloudRestful.ProtocolVersion = ProStarConstant.AvengerProtocolVersion;
                oCloudRestful.ClientID = ProStarConstant.ClientID;
                // GetCBSInformation supplies credentials, proxy settings and the service URL, and
                // it must run before TestCloudConnection so the test uses them.
                oCloudRestful.GetOnlyCBSDetails(GetCBSInformation());


                string strHTMLCode = string.Empty;
                // The status starts as Unauthorized, so if TestCloudConnection does not assign it,
                // the else branch reports Unauthorized through DisplayPanelCloudStatus's default
                // case.
                CloudConnectionStatus oResult = CloudConnectionStatus.Unauthorized;

                // The response text and status both come back through ref parameters; only the
                // status is read afterwards.
                oCloudRestful.TestCloudConnection(ref strHTMLCode, ref oResult);

                // This handler treats only CloudConnectionStatus.Success as a usable connection.
                // Every other value, including CloudPanelMappingSuccess, goes to
                // DisplayPanelCloudStatus.
                if (oResult == CloudConnectionStatus.Success)
                {
                    // The caption is compared again here because the credential-service stage may
                    // have changed it or left it as it was.
                    if (btnMobileRegister.Text == m_oResourceManger.GetResourceString("PANELDATA_REGISTER_MOBILE_PIN")) //UI String
                    {
                        try
                        {
                            // The caption flips to unregister only if GetTokenFromCBS returns
                            // without throwing.
                            GetTokenFromCBS(oCloudRestful);
                            btnMobileRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER_MOBILE_PIN");
                        }
                        catch (Exception ex1)
                        {
                            // Exception messages are read as status names. For example, a message
                            // "accountdisabled" parses case-insensitively to AccountDisabled and
                            // shows the disabled-account text.
                            CloudConnectionStatus oCloudConnectionStatus = CloudConnectionStatus.Unauthorized;
                            // TryParse always overwrites the out value, so a message that is not a
                            // status name gives the enum's zero value rather than Unauthorized,
                            // and DisplayPanelCloudStatus shows whatever its cases map that value
                            // to.
                            var CErrorclodconnection = Enum.TryParse(ex1.Message.ToString(), true, out oCloudConnectionStatus);
                            DisplayPanelCloudStatus(oCloudConnectionStatus);
                        }

                        // The save sits after the try/catch, so the mapping record is written for
                        // a valid panel id whether or not GetTokenFromCBS succeeded.
                        if (m_oPanelData.AccountPanelMappingData.PanelID != ProStarConstant.InvalidState)
                        {
                            int bResult = CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, m_oPanelData.AccountPanelMappingData);
                        }
                    }
                    else if (btnMobileRegister.Text == m_oResourceManger.GetResourceString("PANELDATA_UNREGISTER_MOBILE_PIN"))
                    {
                        // The default Cancel only matters if neither branch below assigns a
                        // result; both branches do.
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

                        // For a paired device the result was forced to OK above, so unregistering
                        // proceeds without asking the user.
                        if (resultcbs == DialogResult.OK)
                        {
                            try
                            {
                                // The caption returns to the register caption only if
                                // DeleteTokenFromCBS does not throw.
                                DeleteTokenFromCBS(oCloudRestful);
                                btnMobileRegister.Text = m_oResourceManger.GetResourceString("PANELDATA_REGISTER_MOBILE_PIN"); //UI string
                            }
                            catch (Exception objex)
                            {
                                // Same message-to-status translation as the register branch; an
                                // unparsable message gives the enum's zero value.
                                CloudConnectionStatus oCloudConnectionStatus = CloudConnectionStatus.Unauthorized;
                                var CErrorclodconnection = Enum.TryParse(objex.Message.ToString(), true, out oCloudConnectionStatus);
                                DisplayPanelCloudStatus(oCloudConnectionStatus);
                            }
                            // The record is saved only when the in-memory token is null after the
                            // delete attempt and the panel id is valid.
                            if (m_oPanelData.AccountPanelMappingData.PanelID != ProStarConstant.InvalidState && m_oPanelData.AccountPanelMappingData.RSCToken == null)
                            {
                                int bResult = CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, m_oPanelData.AccountPanelMappingData);
                            }
                        }
                    }
                }
                else
                {
                    // A failed connection test is reported through the status-to-message map. For
                    // example, CloudConnectionProblem reaches the default case and shows the
                    // invalid-model text.
                    DisplayPanelCloudStatus(oResult);
                }

            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Runs after normal completion, every return above, and any swallowed exception,
                // so the buttons and cursor are always restored.
                btnMobileRegister.Enabled = true;
                btnRefresh.Enabled = true;
                btnRegister.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sends an End keystroke when the control gains focus, which moves the caret to the end of
        /// its text.
        /// </summary>
        private void RTBGotFocus(object sender, EventArgs e)
        {
            // SendKeys.Send queues the key to whichever control has focus, which is the one that
            // just raised this event.
            System.Windows.Forms.SendKeys.Send("{END}");
        }

        #endregion Event handler

        /// <summary>
        /// Runs the same two-stage registration as the mobile button, credential service first and
        /// then cloud server, using LWDataBaseConstants resources, the "BRToken" JSON property, and
        /// CloudPanelMappingSuccess as the success status. It does not touch the button enable
        /// state or the cursor.
        /// </summary>
        async public Task<bool> GetCloudStatusUsingWebbridge(bool Refreshclick)
        {
            // ret is returned from every exit except the unreachable-service path, which returns
            // false directly.
            bool ret = false;
            RPSCloud.CloudRestfulService.CloudConnectionStatus result = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;

            string GetPanelResponse = string.Empty;

            try
            {
                // Without a paired device, only the OS-key check further down can stop the cloud
                // call.
                if (IsOSTPaired)
                {
                    // The register branch is taken whenever the caption differs from the
                    // register-with-cloud text.
                    if (btnMobileRegister.Text != m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD))
                    {
                        try
                        {
                            RalsaRa.CredentialServiceHandler objChandler = new RalsaRa.CredentialServiceHandler();
                            if (objChandler.PingCredentialSVC())
                            {
                                // The trimmed product ID and the handler's client credentials
                                // request a token. The reply is parsed as JSON outside the inner
                                // try, so a parse failure is logged by the outer catch.
                                string brtoken = objChandler.GetRscToken(txtPanelProductID.Text.Trim(), RalsaRa.CredentialServiceHandler.dynamic_client_id, RalsaRa.CredentialServiceHandler.dynamic_client_secret);
                                if (!string.IsNullOrEmpty(brtoken))
                                {
                                    var tokenData = Newtonsoft.Json.Linq.JObject.Parse(brtoken);
                                    try
                                    {
                                        // Success here requires a "BRToken" property; its value
                                        // becomes the mapping record's RSCToken.
                                        if (tokenData.ContainsKey("BRToken"))
                                        {
                                            m_oPanelData.AccountPanelMappingData.RSCToken = (string)tokenData["BRToken"];
                                            btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER);

                                            // Only a panel id different from
                                            // LWDataBaseConstants.INVALIDID is written to the
                                            // database.
                                            if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID)
                                                DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.AccountPanelMapping, m_oPanelData.AccountPanelMappingData);

                                            // A token obtained from the credential service ends
                                            // the check without contacting the cloud server.
                                            return ret;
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
                        catch (Exception e)
                        {
                            RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(e, "CPanelDataView", "GetCloudStatusUsingWebbridge");
                        }
                        // When no token was obtained, the cloud fallback is skipped with a login
                        // error unless AllowCBSAuthCloudPanelConnections is true.
                        if (AllowCBSAuthCloudPanelConnections == false)
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUD_LOGIN_ERR1), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return ret;
                        }
                    }

                    else if (btnMobileRegister.Text != m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER))
                    {
                        // This branch is reached only when the caption equals the
                        // register-with-cloud text. The user must press OK before the local delete
                        // is tried.
                        if (MessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.MSG_CLOUDUNREGPERLOCAL), LWDataBaseConstants.INFORMATIONTITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            try
                            {
                                RalsaRa.CredentialServiceHandler objChandler = new RalsaRa.CredentialServiceHandler();
                                if (objChandler.PingCredentialSVC())
                                {
                                    // Only a true result clears the token, resets the caption to
                                    // register-with-cloud, and saves the record.
                                    if (objChandler.DeleteRscToken(txtPanelProductID.Text.Trim(), RalsaRa.CredentialServiceHandler.dynamic_client_id, RalsaRa.CredentialServiceHandler.dynamic_client_secret))
                                    {
                                        m_oPanelData.AccountPanelMappingData.RSCToken = null;
                                        btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD);

                                        if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID && m_oPanelData.AccountPanelMappingData.RSCToken == null)
                                            DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.AccountPanelMapping, m_oPanelData.AccountPanelMappingData);

                                        return ret;
                                    }
                                }
                                else
                                {
                                    RalsaRa.CLogFileManager.GetInstance().WriteLog("CPanelDataView", "GetCloudStatusUsingWebbridge", "Credential Service  not reachable");
                                }
                            }
                            catch (Exception e)
                            {
                                // A message containing "Cannot reach Credential Service" ends the
                                // check at once with false, skipping the logout-error message
                                // below. Any other exception is logged and the flow continues.
                                if (e.Message.Contains("Cannot reach Credential Service"))
                                {
                                    RalsaRa.CLogFileManager.GetInstance().WriteLog("CPanelDataView", "GetCloudStatusUsingWebbridge", e.Message);
                                    return false;
                                }
                                RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(e, "CPanelDataView", "GetCloudStatusUsingWebbridge");
                            }
                            // The logout error is shown only when cloud connections are not
                            // allowed; either way the return that follows ends the check.
                            if (AllowCBSAuthCloudPanelConnections == false)
                            {
                                CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUD_LOGOUT_ERR1), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            // Once the user confirms, the method always returns here, so a failed
                            // credential-service unregister does not go on to the cloud server
                            // path.
                            return ret;
                        }
                        else
                        {
                            // Cancelling the unregister question ends the check without
                            // contacting the cloud server.
                            return ret;
                        }
                    }

                }
                else if (isOSKMapped == true && AllowCBSAuthCloudPanelConnections == false)
                {
                    // An unpaired panel with a mapped OS key cannot use the cloud path unless
                    // cloud connections are allowed, and the user is told so.
                    CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.MSG_PINTOKENCONFIG_CBSNOTCONFIG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return ret;
                }
            }
            catch (Exception e)
            {
                // Exceptions from the credential-service stage are logged and the cloud stage
                // still runs.
                RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(e, "CPanelDataView", "GetCloudStatusUsingWebbridge");
            }
            // The cloud client here uses LWDataBaseConstants protocol and client values, matching
            // btnRefresh_Click.
            RPSCloud.CloudRestfulService objService;
            objService = new RPSCloud.CloudRestfulService();
            objService.ProtocolVersion = LWDataBaseConstants.CLOUD_API_PROTOCOL_VERSION;
            objService.ClientID = LWDataBaseConstants.CLIENT_ID_0;
            // Connection details must be loaded before TestCloudConnection.
            objService.GetOnlyCBSDetails(GetCBSInformation());

            GetPanelResponse = string.Empty;
            // CloudConnectionProblem is the starting status, so an unassigned result is reported
            // through the default message.
            result = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem; //Initializion value of status
            objService.TestCloudConnection(ref GetPanelResponse, ref result);
            // Only CloudPanelMappingSuccess proceeds; a plain Success value is passed to
            // DisplayPanelCloudStatus, which shows nothing for it.
            if (result == RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelMappingSuccess)
            {
                // The caption again selects the action: anything other than the
                // register-with-cloud text fetches a token through the cloud server.
                if (btnMobileRegister.Text != m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD))
                {
                    try
                    {
                        GetTokenFromCBS(objService);
                        btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER);
                    }
                    catch (Exception e)
                    {
                        RPSCloud.CloudRestfulService.CloudConnectionStatus panelStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;
                        // A failed TryParse leaves the enum's zero value in panelStatus, replacing
                        // CloudConnectionProblem.
                        Enum.TryParse<RPSCloud.CloudRestfulService.CloudConnectionStatus>(e.Message.ToString(), true, out panelStatus);
                        DisplayPanelCloudStatus(panelStatus);
                    }

                    // The record is saved for a valid panel id even when the token fetch threw.
                    if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID)
                        DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.AccountPanelMapping, m_oPanelData.AccountPanelMappingData);
                }
                else if (btnMobileRegister.Text != m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER))
                {
                    // A paired device skips the confirmation dialog; an unpaired one must answer
                    // OK.
                    DialogResult Dr = DialogResult.Cancel;
                    if (IsOSTPaired == true)
                    {
                        Dr = DialogResult.OK; ;
                    }
                    else
                    {
                        Dr = MessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.MSG_CLOUDUNREGPERLOCAL), LWDataBaseConstants.INFORMATIONTITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    }
                    if (Dr == DialogResult.OK)
                    {
                        try
                        {
                            DeleteTokenFromCBS(objService);
                            btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD);
                        }
                        catch (Exception e)
                        {
                            RPSCloud.CloudRestfulService.CloudConnectionStatus panelStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;
                            Enum.TryParse<RPSCloud.CloudRestfulService.CloudConnectionStatus>(e.Message.ToString(), true, out panelStatus);
                            DisplayPanelCloudStatus(panelStatus);
                        }

                        // The save requires the token to be null after DeleteTokenFromCBS, so a
                        // delete that left the token in place changes nothing on disk.
                        if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID && m_oPanelData.AccountPanelMappingData.RSCToken == null)
                            DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.AccountPanelMapping, m_oPanelData.AccountPanelMappingData);
                    }
                }
            }
            else
            {
                // Any status other than CloudPanelMappingSuccess is shown through the shared
                // status-to-message map.
                DisplayPanelCloudStatus(result);
            }
            return ret;
        }

        /// <summary>
        /// Repeats only the cloud-server stage of registration, with the same caption-driven
        /// register or unregister choice and the same saving rules. It never tries the credential
        /// service.
        /// </summary>
        private async void btnRefresh_Click(object sender, EventArgs e)
        {
            btnMobileRegister.Enabled = false;
            btnRefresh.Enabled = false;
            btnRegister.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The client is rebuilt on each click, so changed operator or proxy settings take
                // effect on the next refresh.
                RPSCloud.CloudRestfulService objService;
                string pnpResponse = string.Empty;
                RPSCloud.CloudRestfulService.CloudConnectionStatus pnpResult = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;
                objService = new RPSCloud.CloudRestfulService();
                objService.ProtocolVersion = LWDataBaseConstants.CLOUD_API_PROTOCOL_VERSION;
                objService.ClientID = LWDataBaseConstants.CLIENT_ID_0;
                objService.GetOnlyCBSDetails(GetCBSInformation());
                pnpResponse = string.Empty;
                pnpResult = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem; //Initializion value of status
                objService.TestCloudConnection(ref pnpResponse, ref pnpResult);
                // CloudPanelMappingSuccess is the only status that continues. For example, a
                // result of Unauthorized goes to the default message in DisplayPanelCloudStatus.
                if (pnpResult == RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelMappingSuccess)
                {
                    if (btnMobileRegister.Text != m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD))
                    {
                        try
                        {
                            GetTokenFromCBS(objService);
                            btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER);
                        }
                        catch (Exception ed)
                        {
                            RPSCloud.CloudRestfulService.CloudConnectionStatus panelStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;
                            Enum.TryParse<RPSCloud.CloudRestfulService.CloudConnectionStatus>(ed.Message.ToString(), true, out panelStatus);
                            DisplayPanelCloudStatus(panelStatus);
                        }

                        if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID)
                            DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.AccountPanelMapping, m_oPanelData.AccountPanelMappingData);
                    }
                    else if (btnMobileRegister.Text != m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER))
                    {
                        DialogResult Dr = DialogResult.Cancel;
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
                                DeleteTokenFromCBS(objService);
                                btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD);
                            }
                            catch (Exception ee)
                            {
                                RPSCloud.CloudRestfulService.CloudConnectionStatus panelStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;
                                Enum.TryParse<RPSCloud.CloudRestfulService.CloudConnectionStatus>(ee.Message.ToString(), true, out panelStatus);
                                DisplayPanelCloudStatus(panelStatus);
                            }

                            if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID && m_oPanelData.AccountPanelMappingData.RSCToken == null)
                                DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.AccountPanelMapping, m_oPanelData.AccountPanelMappingData);
                        }
                    }
                }
                else
                {
                    DisplayPanelCloudStatus(pnpResult);
                }
            }
            catch (Exception)
            {
                // An exception ends the click quietly, and the finally block still re-enables the
                // buttons and resets the cursor.
                return;
            }
            finally
            {
                // Restoring the controls in finally keeps the dialog usable after any outcome of
                // the refresh.
                btnMobileRegister.Enabled = true;
                btnRefresh.Enabled = true;
                btnRegister.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the connection state for the cloud client in three layers: the logged-in
        /// operator's CBS web-service credentials, the global proxy settings plus the operator's
        /// proxy credentials, and the CBS service URL from the web-services table. Any layer with
        /// no data leaves its fields at the WSStateInfo defaults.
        /// </summary>
        private RPSCloud.WSStateInfo GetCBSInformation()
        {
            // One CCrypt instance decrypts both the web-service password and the proxy password.
            RAMV.Encryption.CCrypt oCrypt = new RAMV.Encryption.CCrypt();
            RPSCloud.WSStateInfo objCBSState = new RPSCloud.WSStateInfo();

            // Credentials are looked up only for a logged-in operator with a GUID. Without one,
            // the dealer id and password stay unset, but the proxy and URL are still filled.
            if ((m_oLoggedInOperatorData != null) && (m_oLoggedInOperatorData.GUID != null))
            {
                ConfigurationSettings.COperatorWSCredentialsSetting CredentialSetting = ConfigurationSettings.COperatorWSCredentialsSetting.GetInstance(m_oLoggedInOperatorData.GUID);
                // An empty settings collection is skipped before asking for CBS-typed data.
                if (CredentialSetting.Count != 0)
                {
                    DataStorage.COperatorWSCredentialsData Credential = CredentialSetting.GetServiceTypeData(DataBaseManager.WebserviceType.CBS);
                    if (Credential != null)
                    {
                        // The stored password is copied first, then replaced by its decrypted form
                        // if decryption succeeds.
                        objCBSState.WSDealerID = Credential.WSDealerID;
                        objCBSState.WSPassword = Credential.WSPassword;
                        try
                        {
                            // Decryption is attempted on every stored password.
                            objCBSState.WSPassword = oCrypt.DecryptString(Credential.WSPassword);
                        }
                        catch
                        {
                            // If decryption throws, the stored text is used as-is, so both
                            // encrypted and unencrypted stored passwords give a usable value.
                            objCBSState.WSPassword = Credential.WSPassword;
                        }
                    }
                }
            }

            // Proxy settings are global rather than per operator, so they are loaded even when no
            // operator is logged in.
            RAMV.ConfigurationSettings.CProxySetting ProxySetting = RAMV.ConfigurationSettings.CProxySetting.GetInstance();
            if (ProxySetting.Count != 0)
            {
                RAMV.DataStorage.CProxyData ProxyData = ProxySetting.GetData();
                if (ProxyData != null)
                {
                    objCBSState.ProxyURL = ProxyData.URL;
                    objCBSState.ProxyPort = ProxyData.Port.ToString();
                    // UseProxy is stored in a form that Convert.ToBoolean turns into the flag the
                    // client expects.
                    objCBSState.UseProxy = System.Convert.ToBoolean(ProxyData.UseProxy);
                }
            }

            // Proxy user, password and domain come from the operator's own settings, keyed by the
            // same GUID as the web-service credentials.
            if ((m_oLoggedInOperatorData != null) && (m_oLoggedInOperatorData.GUID != null))
            {
                ConfigurationSettings.COperatorProxyCredentialsSetting CredentialSetting = ConfigurationSettings.COperatorProxyCredentialsSetting.GetInstance(m_oLoggedInOperatorData.GUID);
                if (CredentialSetting.Count != 0)
                {
                    DataStorage.COperatorProxyCredentialsData Credential = CredentialSetting.GetDetails();
                    if (Credential != null)
                    {
                        objCBSState.ProxyUser = Credential.User;
                        try
                        {
                            // Same decrypt-or-fall-back rule as the web-service password: a value
                            // that cannot be decrypted is used unchanged.
                            objCBSState.ProxyPassword = oCrypt.DecryptString(Credential.Password);
                        }
                        catch
                        {
                            objCBSState.ProxyPassword = Credential.Password;
                        }
                        objCBSState.ProxyDomain = Credential.Domain;
                        // UseDefaultCredentials is converted the same way as UseProxy.
                        objCBSState.UseDefaultCredentials = System.Convert.ToBoolean(Credential.UseDefault);
                    }
                }
            }

            // The service URL comes from the web-services table; a null or empty table leaves
            // WebServiceURL unset.
            DataTable ServiceTable = DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.WebServices);
            if ((ServiceTable != null) && (ServiceTable.Rows.Count > 0))
            {
                // The filter passed to DataTable.Select is built by joining two
                // LWDataBaseConstants values with + and converting the result to a string.
                DataRow[] ServiceRowArray = ServiceTable.Select((LWDataBaseConstants.DATABASE_WEBSERVICES_SERVICETYPE_INDEX + LWDataBaseConstants.DATABASE_WEBSERVICES_CBSSERVICETYPE).ToString());
                // Only the first matching row is used, and a DBNull URL is skipped, so a row with
                // no URL leaves WebServiceURL unset.
                if ((ServiceRowArray != null) && (ServiceRowArray.Length != 0) && (ServiceRowArray[0][LWDataBaseConstants.EVS_WEBSERVICES_URL] != System.DBNull.Value))
                {
                    objCBSState.WebServiceURL = ServiceRowArray[0][LWDataBaseConstants.EVS_WEBSERVICES_URL].ToString();
                }
            }
            // The state is returned even when partially filled; callers pass it straight to
            // GetOnlyCBSDetails.
            return objCBSState;
        }
    }
}
