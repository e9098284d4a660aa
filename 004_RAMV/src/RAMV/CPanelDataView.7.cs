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
        void DisplayPanelCloudStatus(RPSCloud.CloudRestfulService.CloudConnectionStatus status)
        {
            // In the OSK-mapped, unpaired case, every message gets OSKTAILERRMSG appended after a
            // blank line. In all other cases the same statuses show the bare message. Keep the two
            // switches in step when adding a status.
            if (isOSKMapped && !IsOSTPaired)
            {
                // Any status without a case, CloudConnectionProblem included, lands in default and
                // shows the unable-to-connect text.
                switch ((int)status)
                {
                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelDoesNotExist:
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

                    // A successful mapping shows nothing. Every other outcome a caller passes in
                    // produces a message.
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

                    // In this branch both connection errors share the unable-to-connect text. The
                    // other branch shows CLOUDPOPUP_MSG for them instead.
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

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CertificateExpired:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUD_ALERT_CLIENTIDCERT_EXPIRED) + Environment.NewLine + Environment.NewLine
                                     + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CCHApigeeAPIFail:
                        // The caption here is the constant RAMVCLOUD_INTIAL_CAP passed as is, not
                        // looked up through the resource manager like the other captions.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.RAMV_CLOUD_APIGEE_FAILURE) + Environment.NewLine + Environment.NewLine
                                    + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), LWDataBaseConstants.RAMVCLOUD_INTIAL_CAP, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    default:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.UNABLETOCONNECTCLOUDPANEL) + Environment.NewLine + Environment.NewLine
                                         + m_oResourceManger.GetResourceString(LWDataBaseConstants.OSKTAILERRMSG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
            }
            else
            {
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

                    case (int)RPSCloud.CloudRestfulService.CloudConnectionStatus.CCHApigeeAPIFail:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.RAMV_CLOUD_APIGEE_FAILURE), LWDataBaseConstants.RAMVCLOUD_INTIAL_CAP, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    default:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.UNABLETOCONNECTCLOUDPANEL), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
            }
        }
        async public Task<bool> GetCloudStatusUsingWebbridge(bool Refreshclick)
        {
            // ret is never set to true in this method, so every path returns false. The outcome
            // shows only in the button label and the stored mapping record.
            bool ret = false;
            RPSCloud.CloudRestfulService.CloudConnectionStatus result = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;

            string GetPanelResponse = string.Empty;

            try
            {
                // Paired panels take the credential-service path first. A successful token fetch
                // or delete returns before the cloud server is contacted.
                if (IsOSTPaired)
                {
                    // This branch runs whenever the label is anything other than Register, so a
                    // panel whose button already reads Unregister gets its token fetched again.
                    // The else branch below runs when the label reads Register and deletes the
                    // token, so the cloud side ends up matching the label.
                    if (btnMobileRegister.Text != m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD))
                    {
                        try
                        {
                            RalsaRa.CredentialServiceHandler objChandler = new RalsaRa.CredentialServiceHandler();
                            // The service is pinged first, so an unreachable service is logged as
                            // such instead of failing inside GetRscToken.
                            if (objChandler.PingCredentialSVC())
                            {
                                string brtoken = objChandler.GetRscToken(txtPanelProductID.Text.Trim(), RalsaRa.CredentialServiceHandler.dynamic_client_id, RalsaRa.CredentialServiceHandler.dynamic_client_secret);
                                if (!string.IsNullOrEmpty(brtoken))
                                {
                                    // Parse sits outside the inner try. Malformed JSON is caught
                                    // by the outer handler, which logs it and then goes on to the
                                    // AllowCBSAuthCloudPanelConnections check and the cloud server
                                    // path.
                                    var tokenData = Newtonsoft.Json.Linq.JObject.Parse(brtoken);
                                    try
                                    {
                                        if (tokenData.ContainsKey("BRToken"))
                                        {
                                            // A JSON null under BRToken yields a null RSCToken
                                            // here, yet the label still switches to Unregister.
                                            m_oPanelData.AccountPanelMappingData.RSCToken = (string)tokenData["BRToken"];
                                            btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER);

                                            if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID)
                                                DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);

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
                        // This is reached after any credential-service failure, including an
                        // unreachable service or a response without BRToken. With CBS
                        // authentication disallowed the method stops here. Otherwise it falls
                        // through to the cloud server path below.
                        if (AllowCBSAuthCloudPanelConnections == false)
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUD_LOGIN_ERR1), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return ret;
                        }
                    }

                    else if (btnMobileRegister.Text != m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER))
                    {
                        if (MessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.MSG_CLOUDUNREGPERLOCAL), LWDataBaseConstants.INFORMATIONTITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            try
                            {
                                RalsaRa.CredentialServiceHandler objChandler = new RalsaRa.CredentialServiceHandler();
                                if (objChandler.PingCredentialSVC())
                                {
                                    // A false result leaves both the token and the label unchanged
                                    // and logs nothing. Execution then falls through to the
                                    // AllowCBSAuthCloudPanelConnections check.
                                    if (objChandler.DeleteRscToken(txtPanelProductID.Text.Trim(), RalsaRa.CredentialServiceHandler.dynamic_client_id, RalsaRa.CredentialServiceHandler.dynamic_client_secret))
                                    {
                                        m_oPanelData.AccountPanelMappingData.RSCToken = null;
                                        btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD);

                                        // RSCToken was set to null two lines above, so the null
                                        // test always passes here and only the PanelID check
                                        // decides.
                                        if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID && m_oPanelData.AccountPanelMappingData.RSCToken == null)
                                            DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);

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
                                // An unreachable credential service ends the method with false at
                                // once. This skips both the logout error message and the cloud
                                // server path. Any other exception is logged and execution
                                // continues to the check below.
                                if (e.Message.Contains("Cannot reach Credential Service"))
                                {
                                    RalsaRa.CLogFileManager.GetInstance().WriteLog("CPanelDataView", "GetCloudStatusUsingWebbridge", e.Message);
                                    return false;
                                }
                                RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(e, "CPanelDataView", "GetCloudStatusUsingWebbridge");
                            }
                            if (AllowCBSAuthCloudPanelConnections == false)
                            {
                                CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUD_LOGOUT_ERR1), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            // Once the user confirms, the method always returns here, so a failed
                            // credential-service unregister does not go on to the cloud server
                            // path. If the user cancels, execution continues to the cloud server
                            // check below.
                            return ret;
                        }
                    }

                }
                else if (isOSKMapped == true && AllowCBSAuthCloudPanelConnections == false)
                {
                    // An OSK-mapped panel that is not paired would otherwise go straight to the
                    // cloud server path. With CBS disallowed, the method stops after this error.
                    CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.MSG_PINTOKENCONFIG_CBSNOTCONFIG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return ret;
                }
            }
            catch (Exception e)
            {
                RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(e, "CPanelDataView", "GetCloudStatusUsingWebbridge");
            }
            RPSCloud.CloudRestfulService objService;
            objService = new RPSCloud.CloudRestfulService();
            // The service object is fully configured before TestCloudConnection. The same object
            // is then reused for the token call, so both calls carry the same settings.
            objService.ProtocolVersion = LWDataBaseConstants.CLOUD_API_PROTOCOL_VERSION;
            objService.ClientID = LWDataBaseConstants.CLIENT_ID_0;
            objService.GetOnlyCBSDetails(GetCBSInformation());

            GetPanelResponse = string.Empty;
            result = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem; //Initializion value of status
            // TestCloudConnection reports only through the ref arguments. If it leaves result
            // unchanged, CloudConnectionProblem goes to DisplayPanelCloudStatus, which has no case
            // for it and shows the generic unable-to-connect message.
            objService.TestCloudConnection(ref GetPanelResponse, ref result);
            if (result == RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelMappingSuccess)
            {
                if (btnMobileRegister.Text != m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD))
                {
                    try
                    {
                        // Failures arrive as exceptions whose message is read as a status name in
                        // the catch below. The label changes only when the call returns normally.
                        GetTokenFromCBS(objService);
                        btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER);
                    }
                    catch (Exception e)
                    {
                        RPSCloud.CloudRestfulService.CloudConnectionStatus panelStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;
                        // ignoreCase is true, so an exception message such as "cloudpaneldisabled"
                        // maps to CloudPanelDisabled and shows that status's own dialog. When the
                        // message names no member, TryParse returns false and sets panelStatus to
                        // the enum's zero value, replacing the CloudConnectionProblem assigned
                        // just above.
                        Enum.TryParse<RPSCloud.CloudRestfulService.CloudConnectionStatus>(e.Message.ToString(), true, out panelStatus);
                        DisplayPanelCloudStatus(panelStatus);
                    }

                    // The record is written even when GetTokenFromCBS threw, saving whatever
                    // RSCToken the panel data holds at that point. Only a mapping whose PanelID
                    // differs from INVALIDID is written; otherwise the token stays in m_oPanelData
                    // only.
                    if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID)
                        DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);
                }
                else if (btnMobileRegister.Text != m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER))
                {
                    DialogResult Dr = DialogResult.Cancel;
                    // For a paired panel the question was already asked in the credential-service
                    // step, so it is not asked a second time here.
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

                        // Unlike the register branch, the record is written only when RSCToken is
                        // null at this point. A delete that leaves a token in place does not reach
                        // the database.
                        if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID && m_oPanelData.AccountPanelMappingData.RSCToken == null)
                            DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);
                    }
                }
            }
            else
            {
                DisplayPanelCloudStatus(result);
            }
            return ret;
        }


        /// <summary>
        /// This is async void with no awaits, so the handler runs start to finish on the UI thread.
        /// The three buttons are disabled and the wait cursor set before any network call. The
        /// finally block restores them on every exit, including the silent return from the catch.
        /// </summary>
        private async void btnRefresh_Click(object sender, EventArgs e)
        {
            btnMobileRegister.Enabled = false;
            btnRefresh.Enabled = false;
            btnRegister.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            try
            {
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
                if (pnpResult == RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelMappingSuccess)
                {
                    // Same label rule as GetCloudStatusUsingWebbridge: a label other than Register
                    // fetches the token again, and a Register label deletes it.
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
                            DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);
                    }
                    else if (btnMobileRegister.Text != m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER))
                    {
                        DialogResult Dr = DialogResult.Cancel;
                        // A paired panel is not asked for confirmation here and the delete goes
                        // ahead directly.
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
                                DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);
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
                // Any exception ends the refresh without a message. The finally block still
                // re-enables the buttons and resets the cursor.
                return;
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
        /// The three buttons and the link are usable only while the product ID holds non-blank
        /// text; whitespace alone counts as empty.
        /// </summary>
        private void txtPanelProductID_TextChanged(object sender, EventArgs e)
        {
            btnRegister.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            btnRefresh.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            btnMobileRegister.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            linklblmanageinstallerservice_cloud.Enabled = (txtPanelProductID.Text.Trim() != string.Empty);
            txtPanelProductID.CharacterCasing = CharacterCasing.Upper;
            // Labels fall back to their initial texts only when both the product ID and the
            // license status are blank. Clearing the ID on a panel with a license status keeps the
            // current labels.
            if (txtPanelProductID.Text.Trim() == string.Empty && lblLicenseStatusValue.Text.Trim() == string.Empty)
            {
                btnRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.ADDCLOUDPANEL, LWDataBaseConstants.INITIALIZATIONBUTTON);
                btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD);
            }
        }

        /// <summary>
        /// Builds the state object for the cloud calls from the logged-in operator's CBS
        /// credentials, the proxy settings and the CBS web service URL. Each part is optional: a
        /// missing operator, setting, record or row leaves the matching fields at their defaults.
        /// </summary>
        private RPSCloud.WSStateInfo GetCBSInformation()
        {
            RAMV.Encryption.CCrypt oCrypt = new RAMV.Encryption.CCrypt();
            RPSCloud.WSStateInfo objCBSState = new RPSCloud.WSStateInfo();

            if ((m_oLoggedInOperatorData != null) && (m_oLoggedInOperatorData.GUID != null))
            {
                ConfigurationSettings.COperatorWSCredentialsSetting CredentialSetting = ConfigurationSettings.COperatorWSCredentialsSetting.GetInstance(m_oLoggedInOperatorData.GUID);
                if (CredentialSetting.Count != 0)
                {
                    DataStorage.COperatorWSCredentialsData Credential = CredentialSetting.GetServiceTypeData(DataBaseManager.WebserviceType.CBS);
                    if (Credential != null)
                    {
                        objCBSState.WSDealerID = Credential.WSDealerID;
                        objCBSState.WSPassword = Credential.WSPassword;
                        try
                        {
                            // Stored passwords may be encrypted or plain. If decryption throws,
                            // the stored value is used as is; the assignment above already holds
                            // that value.
                            objCBSState.WSPassword = oCrypt.DecryptString(Credential.WSPassword);
                        }
                        catch
                        {
                            objCBSState.WSPassword = Credential.WSPassword;
                        }
                    }
                }
            }

            RAMV.ConfigurationSettings.CProxySetting ProxySetting = RAMV.ConfigurationSettings.CProxySetting.GetInstance();
            if (ProxySetting.Count != 0)
            {
                RAMV.DataStorage.CProxyData ProxyData = ProxySetting.GetData();
                if (ProxyData != null)
                {
                    objCBSState.ProxyURL = ProxyData.URL;
                    objCBSState.ProxyPort = ProxyData.Port.ToString();
                    // Convert.ToBoolean turns a numeric value of 0 into false and any other number
                    // into true. A string value must read "True" or "False", or the conversion
                    // throws.
                    objCBSState.UseProxy = System.Convert.ToBoolean(ProxyData.UseProxy);
                }
            }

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
                            // Same fallback as the CBS password: a value that fails to decrypt is
                            // passed on unchanged.
                            objCBSState.ProxyPassword = oCrypt.DecryptString(Credential.Password);
                        }
                        catch
                        {
                            objCBSState.ProxyPassword = Credential.Password;
                        }
                        objCBSState.ProxyDomain = Credential.Domain;
                        objCBSState.UseDefaultCredentials = System.Convert.ToBoolean(Credential.UseDefault);
                    }
                }
            }

            DataTable ServiceTable = DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.WEBSERVICE);
            if ((ServiceTable != null) && (ServiceTable.Rows.Count > 0))
            {
                // The filter expression is the two constants joined as text and passed to
                // DataTable.Select. Only the first matching row is used.
                DataRow[] ServiceRowArray = ServiceTable.Select((LWDataBaseConstants.DATABASE_WEBSERVICES_SERVICETYPE_INDEX + LWDataBaseConstants.DATABASE_WEBSERVICES_CBSSERVICETYPE).ToString());
                // The DBNull check leaves WebServiceURL unset instead of the empty string that
                // DBNull.ToString would give.
                if ((ServiceRowArray != null) && (ServiceRowArray.Length != 0) && (ServiceRowArray[0][LWDataBaseConstants.EVS_WEBSERVICES_URL] != System.DBNull.Value))
                {
                    objCBSState.WebServiceURL = ServiceRowArray[0][LWDataBaseConstants.EVS_WEBSERVICES_URL].ToString();
                }
            }
            return objCBSState;
        }

        private void txtCellNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A key press whose character does not match REGEXNONDIGIT passes through to the box.
            if (Regex.IsMatch(e.KeyChar.ToString(), LWDataBaseConstants.REGEXNONDIGIT) == false)
            {
                e.Handled = false;
            }
            else if ((ModifierKeys == Keys.Control) && (Regex.IsMatch(Clipboard.GetText(), LWDataBaseConstants.REGEXNONDIGIT) == false))
            {
                // With Ctrl as the only modifier, a key goes through when the clipboard text has
                // no match, which lets Ctrl+V paste clean text. ModifierKeys must equal
                // Keys.Control exactly, so Ctrl+Shift falls to the block below.
                e.Handled = false;
            }
            else
            {
                // Setting Handled to true drops the character before it reaches the box.
                e.Handled = true;
            }
        }

        private void txtCellNumber_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click comes before a context-menu paste. The text saved here is what
                // TextChanged restores if that paste brings in a match.
                previousCellNumber = txtCellNumber.Text;
            }
        }

        /// <summary>
        /// This catches text that bypasses KeyPress, such as a context-menu paste.
        /// previousCellNumber is only updated on right-click in this code, so a rejected change
        /// reverts to the text saved at the last right-click.
        /// </summary>
        private void txtCellNumber_TextChanged(object sender, EventArgs e)
        {
            string RestrictedMsg = string.Empty;
            RestrictedMsg = txtCellNumber.Text;
            if (Regex.IsMatch(RestrictedMsg, LWDataBaseConstants.REGEXNONDIGIT))
            {
                txtCellNumber.Text = previousCellNumber;
                txtCellNumber.Focus();
                // SelectionStart is the length of the rejected text, which can be longer than the
                // restored text. For example, restoring "123" after rejecting "123ab" asks for
                // position 5 in a 3-character box.
                txtCellNumber.SelectionStart = RestrictedMsg.Length;
            }
        }

        /// <summary>
        /// The action follows the label: Register fetches a token, Unregister deletes it. Paired
        /// panels go through the credential service first and return on success. The cloud server
        /// is used when that fails and CBS authentication is allowed, and for panels that are not
        /// paired.
        /// </summary>
        private void btnMobileRegister_Click(object sender, EventArgs e)
        {
            btnMobileRegister.Enabled = false;
            btnRefresh.Enabled = false;
            btnRegister.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                RPSCloud.CloudRestfulService objService;
                string GetPanelResponse = string.Empty;
                RPSCloud.CloudRestfulService.CloudConnectionStatus result = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;
                try
                {
                    if (IsOSTPaired == true)
                    {
                        // Here the labels are compared with ==, so a label that matches neither
                        // text skips both branches and goes on to the cloud server path.
                        if (btnMobileRegister.Text == m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD))
                        {
                            try
                            {
                                RalsaRa.CredentialServiceHandler objChandler = new RalsaRa.CredentialServiceHandler();
                                if (objChandler.PingCredentialSVC())
                                {
                                    string brtoken = objChandler.GetRscToken(txtPanelProductID.Text.Trim(), RalsaRa.CredentialServiceHandler.dynamic_client_id, RalsaRa.CredentialServiceHandler.dynamic_client_secret);
                                    if (!string.IsNullOrEmpty(brtoken))
                                    {
                                        var tokenData = Newtonsoft.Json.Linq.JObject.Parse(brtoken);
                                        try
                                        {
                                            if (tokenData.ContainsKey("BRToken"))
                                            {
                                                m_oPanelData.AccountPanelMappingData.RSCToken = (string)tokenData["BRToken"];
                                                btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER);

                                                if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID)
                                                    DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);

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
                            // This is reached after any credential-service failure. With CBS
                            // authentication disallowed the click stops here; otherwise it falls
                            // through to the cloud server.
                            if (AllowCBSAuthCloudPanelConnections == false)
                            {
                                CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUD_LOGIN_ERR1), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        else if (btnMobileRegister.Text == m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER))
                        {
                            if (MessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.MSG_CLOUDUNREGPERLOCAL), LWDataBaseConstants.INFORMATIONTITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                try
                                {
                                    RalsaRa.CredentialServiceHandler objChandler = new RalsaRa.CredentialServiceHandler();
                                    if (objChandler.PingCredentialSVC())
                                    {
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
                                if (AllowCBSAuthCloudPanelConnections == false)
                                {
                                    CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.CLOUD_LOGOUT_ERR1), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                            else
                            {
                                // Cancelling the unregister question ends the click without
                                // contacting the cloud server.
                                return;
                            }
                        }
                    }
                    else if (isOSKMapped == true && AllowCBSAuthCloudPanelConnections == false)
                    {
                        // With no pairing and CBS disallowed, an OSK-mapped panel has no path
                        // left, so the click ends after the error.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(LWDataBaseConstants.MSG_PINTOKENCONFIG_CBSNOTCONFIG), m_oResourceManger.GetResourceString(LWDataBaseConstants.INFORMATIONTITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                catch (Exception f)
                {
                    RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(f, "CPanelDataView", "GetCloudStatusUsingWebbridge");
                }

                objService = new RPSCloud.CloudRestfulService();
                objService.ProtocolVersion = LWDataBaseConstants.CLOUD_API_PROTOCOL_VERSION;
                objService.ClientID = LWDataBaseConstants.CLIENT_ID_0;
                objService.GetOnlyCBSDetails(GetCBSInformation());
                GetPanelResponse = string.Empty;
                result = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem; //Initializion value of status
                objService.TestCloudConnection(ref GetPanelResponse, ref result);
                if (result == RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudPanelMappingSuccess)
                {
                    // A label matching neither Register nor Unregister does nothing here and the
                    // click simply returns.
                    if (btnMobileRegister.Text == m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.REGISTERWITHCLOUD))
                    {
                        try
                        {
                            GetTokenFromCBS(objService);
                            btnMobileRegister.Text = m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER);
                        }
                        catch (Exception ex)
                        {
                            RPSCloud.CloudRestfulService.CloudConnectionStatus panelStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;
                            Enum.TryParse<RPSCloud.CloudRestfulService.CloudConnectionStatus>(ex.Message.ToString(), true, out panelStatus);
                            DisplayPanelCloudStatus(panelStatus);
                        }

                        // As in the refresh path, the record is written even when GetTokenFromCBS
                        // threw.
                        if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID)
                            DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);
                    }
                    else if (btnMobileRegister.Text == m_oResourceManger.GetResourceString(LWDataBaseConstants.MOBILESERVICES, LWDataBaseConstants.UNREGISTER))
                    {
                        DialogResult Dr = DialogResult.Cancel;
                        // A paired panel already confirmed the unregister in the
                        // credential-service step, so the question is not repeated.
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
                            catch (Exception ex)
                            {
                                RPSCloud.CloudRestfulService.CloudConnectionStatus panelStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.CloudConnectionProblem;
                                Enum.TryParse<RPSCloud.CloudRestfulService.CloudConnectionStatus>(ex.Message.ToString(), true, out panelStatus);
                                DisplayPanelCloudStatus(panelStatus);
                            }

                            if (m_oPanelData.AccountPanelMappingData.PanelID != LWDataBaseConstants.INVALIDID && m_oPanelData.AccountPanelMappingData.RSCToken == null)
                                DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);
                        }
                    }
                }
                else
                {
                    DisplayPanelCloudStatus(result);
                }
                return;

            }
            catch (Exception)
            {
                return;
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
        /// Focus is passed straight on with a Tab key, so this box never keeps keyboard focus.
        /// </summary>
        private void RTBGotFocus(object sender, EventArgs e)
        {
            SendKeys.Send(LWDataBaseConstants.TAB);
        }
    }
}
