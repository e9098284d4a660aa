/*
 * Runs the cellular-activation and cloud-registration steps of the template data dialog. The
 * activate button tests the cellular web service and checks whether the MEID is already in use. If
 * it is free, the handler builds a table of data plans that match the radio's technology and
 * passes it to a modal activation form. A combo-box handler switches the visible fields between
 * connector slots and writes the edited values back into the CellularData entry for the slot being
 * left, tracked in CellularConnectorValue. The cloud methods validate the cloud ID text, read the
 * licence flag, and fetch or revoke an authentication token in up to four attempts, storing or
 * clearing RSCToken; failures are thrown as exceptions or shown through DisplayPanelCloudStatus.
 */
using System;
using System.Windows.Forms;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RAMV.DataStorage;
using System.Data;
using RalsaRa;

using RpsSystemData.Interfaces;
using System.Net;
using System.Net.NetworkInformation;
using RPSCloud;
using RPSCloud.Exceptions;
using System.Text.RegularExpressions;
using RPSCloud.JSONObjects;
using System.Net.Http;
using System.Threading;


namespace RAMV
{
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        /// <summary>
        /// Handles the activate button. On each path below, the cursor is put back to the default
        /// before the message box or the activation dialog appears, so neither is shown under the
        /// wait cursor set after validation.
        /// </summary>
        private void btnCellularActivate_Click(object sender, EventArgs e)
        {
            // The service is built from a string made of the Location folder value, then
            // "dealer.", then Culture.Login; for example, a folder value "D:\Data\" and a login
            // value "X" give "D:\Data\dealer.X".
            var cellService = new RPSCellular.CellularService(String.Format("{0}dealer.{1}", CGlobalSettings.GetFolderValue(FolderType.Location), Culture.Login));
            string cellPassword = string.Empty;
            // When ValidateCellularService rejects the service, nothing is contacted and the final
            // else branch reports it.
            if (ValidateCellularService(cellService))
            {
                this.Cursor = Cursors.WaitCursor;
                RPSCellular.Cellular.WSConnectionStatus cellStatus = RPSCellular.Cellular.WSConnectionStatus.Err_None;
                if (cellService != null)
                    cellStatus = cellService.TestService(ref cellPassword, this.IsSandBoxEnvironment());
                // Only Suc_Success from TestService, which is given the IsSandBoxEnvironment flag,
                // leads on to the MEID check; any other status goes to GetCellularConnectionError
                // below.
                if (cellService != null && cellStatus == RPSCellular.Cellular.WSConnectionStatus.Suc_Success)
                {
                    String Existing_account = String.Empty;
                    String Existing_service = String.Empty;
                    // The MEID is copied into a local because GetRadioType and
                    // GetPanelCellularDetailsFromMEID take it by ref and may change it; the text
                    // box value is what is later passed to the dialog and used in the error
                    // message.
                    String CellMEID = txtMEID.Text;
                    RPSCellular.Cellular.RadioTech radioTech = cellService.GetRadioType(ref CellMEID);
                    // A true result means panel cellular details already exist for this MEID and
                    // leads to the MEID-in-use error; only a false result builds the plan list.
                    if (!cellService.GetPanelCellularDetailsFromMEID(ref CellMEID, ref Existing_account, ref Existing_service))
                    {
                        RPSCellular.CellularDataPlan[] plans = cellService.EnumeratePlans(-1);
                        int nRow = 0;
                        // The grid is detached from its data source before the shared plan table
                        // is cleared and refilled; this method does not bind it again.
                        dgvDataPlan.DataSource = null;
                        // The singleton lookup, kept in the m_oDataplanLookup field, supplies the
                        // poll and wait settings read for each plan in the loop.
                        m_oDataplanLookup = DataPlanLookup.GetInstance();

                        // The table is reused across clicks, so clearing it keeps plans from an
                        // earlier activation from piling up.
                        oDataTableDataPlan.Rows.Clear();

                        // The first row is a placeholder: TXT_DATAPLAN_NULL text, plan ID 0, empty
                        // names, NULL_GUID in the data, message and poll-rate columns, and zero
                        // wait times. It is always row 0, ahead of the real plans.
                        DataRow oNullDataRow = oDataTableDataPlan.NewRow();
                        oNullDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_PLAN_NAME] = String.Format(CResourceManger.GetResourceString(CCommonConstants.TXT_DATAPLAN_NULL));
                        oNullDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_PLAN_ID] = 0;
                        oNullDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_PLAN_SIMPLE_NAME] = string.Empty;
                        oNullDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_PLAN_NAME_DETAIL] = string.Empty;
                        oNullDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_PLAN_DATA] = Constants.NULL_GUID;
                        oNullDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_PLAN_MESSAGE] = Constants.NULL_GUID;
                        oNullDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_POLL_RATE] = Constants.NULL_GUID;
                        oNullDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_ACK_WAIT_TIME] = 0;
                        oNullDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_POLL_WAIT_TIME] = 0;
                        oDataTableDataPlan.Rows.Add(oNullDataRow);

                        // Only plans whose PlanType equals the radio technology reported for this
                        // MEID are added; if no plan matches, the table holds just the placeholder
                        // row.
                        foreach (RPSCellular.CellularDataPlan x in plans)
                        {
                            if (radioTech == x.PlanType)
                            {
                                DataRow oDataRow = oDataTableDataPlan.NewRow();
                                string planName = string.Empty;
                                // The display name prefers SimpleName and falls back to Name when
                                // SimpleName is null, empty or whitespace; for example, SimpleName
                                // "  " with Name "Basic" gives "Basic".
                                if (!string.IsNullOrWhiteSpace(x.SimpleName))
                                {
                                    planName = x.SimpleName;
                                }
                                else
                                {
                                    planName = x.Name;
                                }
                                // The visible name comes from the TXT_DATAPLAN_FORMAT resource,
                                // with the plan ID as argument 0 and the chosen name as argument
                                // 1.
                                oDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_PLAN_NAME] = String.Format(CResourceManger.GetResourceString(CCommonConstants.TXT_DATAPLAN_FORMAT), x.PlanID, planName);
                                oDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_PLAN_ID] = x.PlanID.ToString();
                                // The SimpleName column stores an empty string instead of null;
                                // Name, DataPlanMax and SMSMax are stored as their ToString text.
                                oDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_PLAN_SIMPLE_NAME] = x.SimpleName ?? string.Empty;
                                oDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_PLAN_NAME_DETAIL] = x.Name.ToString();
                                oDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_PLAN_DATA] = x.DataPlanMax.ToString();
                                oDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_PLAN_MESSAGE] = x.SMSMax.ToString();
                                oDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_PLAN_NAME_DETAIL] = x.Name.ToString();

                                // These defaults match the placeholder row. They stay when the
                                // plan ID equals NULL_GUID or when the lookup has no entry for
                                // this plan's data maximum.
                                String sPollRate = Constants.NULL_GUID;
                                int nAckWaitTime = 0;
                                int nPollWaitTime = 0;

                                if (x.PlanID != Constants.NULL_GUID)
                                {
                                    // The lookup key is DataPlanMax, not the plan ID, so plans
                                    // with the same data maximum get the same poll rate and wait
                                    // values.
                                    RAMV.DataStorage.CCellularDataPlan oDataPlan = m_oDataplanLookup.GetDataPlanLookup(x.DataPlanMax);

                                    if (oDataPlan != null)
                                    {
                                        sPollRate = oDataPlan.PollRate;
                                        nAckWaitTime = oDataPlan.AckWaitTime;
                                        // The POLL_WAIT_TIME column is filled from the lookup
                                        // entry's RetryCount.
                                        nPollWaitTime = oDataPlan.RetryCount;
                                    }
                                }
                                oDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_POLL_RATE] = sPollRate;
                                oDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_ACK_WAIT_TIME] = nAckWaitTime;
                                oDataRow[RAMV.DataStorage.CCellularConstant.CELLULAR_POLL_WAIT_TIME] = nPollWaitTime;
                                oDataTableDataPlan.Rows.Add(oDataRow);
                                nRow++;
                            }
                        }
                        this.Cursor = Cursors.Default;
                        // The account name comes from the template. The account number is the
                        // first comma-separated item of AccountID; for example, "1001,1002" gives
                        // "1001". It stays empty when AccountID is null or whitespace.
                        string accountName = m_oTemplateData.Name;
                        String accountNumber = string.Empty;
                        if (!String.IsNullOrWhiteSpace(m_oTemplateData.AccountID))
                        {
                            String[] strAccountNumber = m_oTemplateData.AccountID.Split(',');
                            // String.Split always returns at least one element, so index 0 exists;
                            // "1001," yields "1001" and ",1001" yields an empty string.
                            if (strAccountNumber != null && strAccountNumber.Length > 0)
                            {
                                accountNumber = strAccountNumber[0];
                            }

                        }
                        // The form receives the same service instance that passed TestService, the
                        // MEID text, the plan table with its placeholder row, and the account
                        // values; ShowDialog blocks until the form closes.
                        RAMVMain.ActivateRadioForm oActivateRadio = new RAMVMain.ActivateRadioForm();
                        oActivateRadio.ResourceManager = m_oResourceManger;
                        oActivateRadio.CellService = cellService;
                        oActivateRadio.MEID = txtMEID.Text;
                        oActivateRadio.PlanDataTable = oDataTableDataPlan;
                        oActivateRadio.AccountName = accountName;
                        oActivateRadio.AccountNumber = accountNumber;
                        oActivateRadio.ShowDialog();

                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        // The MEID-in-use message is formatted with the text box's MEID, not with
                        // the local copy passed by ref.
                        CMessageBox.Show(String.Format(m_oResourceManger.GetResourceString(CCommonConstants.TXT_MEID_INUSE), txtMEID.Text), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }
                }
                else
                {
                    // The message for a failed TestService comes from GetCellularConnectionError
                    // for the returned status.
                    string cellErrorMessage = GetCellularConnectionError(cellStatus);
                    this.Cursor = Cursors.Default;
                    CMessageBox.Show(cellErrorMessage, m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
                // The validation-failure message uses the TXT_CsToken_NOT_FOUND resource text.
                CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CsToken_NOT_FOUND), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Switches the cellular fields between connector slots. Index 1 hides the IP address and
        /// port fields and shows the secondary-cellular label; any other index does the opposite.
        /// SelectedIndex -1 skips everything, so the stored slot index stays unchanged.
        /// </summary>
        private void cmbCellularConnector_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCellularConnector.SelectedIndex != -1)
            {
                if (cmbCellularConnector.SelectedIndex == 1)
                {
                    this.lblCellularIPAddress.Hide();
                    this.txtCellularIPAddress.Hide();
                    this.lblCellularPort.Hide();
                    this.txtCellularPort.Hide();
                    this.lblsecondaryCellular.Show();
                    this.lblsecondaryCellular.Text = m_oResourceManger.GetResourceString(CCommonConstants.TXT_SECONDARY_CELLULAR);
                }
                else
                {
                    this.lblsecondaryCellular.Hide();
                    this.lblCellularIPAddress.Show();
                    this.txtCellularIPAddress.Show();
                    this.lblCellularPort.Show();
                    this.txtCellularPort.Show();
                }

                // CellularConnectorValue still holds the slot selected before this change, so the
                // current text box values are written back to that slot's CellularData entry; -1
                // means no slot was selected yet, so nothing is saved.
                if (CellularConnectorValue != -1)
                {
                    this.m_oTemplateData.CellularData[CellularConnectorValue].MEID = txtMEID.Text;
                    this.m_oTemplateData.CellularData[CellularConnectorValue].CellularPhoneNumber = txtCellNumber.Text;
                    this.m_oTemplateData.CellularData[CellularConnectorValue].CellularIPAddress = txtCellularIPAddress.Text;
                    int n = 0;
                    // A port that does not parse as an int, such as empty or non-numeric text, is
                    // stored as 0, because TryParse sets n to 0 on failure.
                    int.TryParse(txtCellularPort.Text, out n);
                    this.m_oTemplateData.CellularData[CellularConnectorValue].CellularPort = n;
                    this.m_oTemplateData.CellularData[CellularConnectorValue].CellularDescription = txtCellularDescription.Text;
                    this.m_oTemplateData.CellularData[CellularConnectorValue].UseVPN = chkUseVPN.Checked;
                }

                // UpdatePanelCellularInfo runs after the old slot is saved and before
                // CellularConnectorValue moves to the new index, so the next change saves into the
                // newly selected slot.
                UpdatePanelCellularInfo();
                CellularConnectorValue = cmbCellularConnector.SelectedIndex;

                // The VPN check box is hidden for index 1; this method does not show it again for
                // other indexes.
                if (cmbCellularConnector.SelectedIndex == 1)
                {
                    this.chkUseVPN.Visible = false;
                }
            }


        }
        /// <summary>
        /// Returns true only when the text is non-blank and matches REGEX_CLOUDID. Blank or
        /// whitespace-only text returns false with no message. A mismatch shows the
        /// invalid-cloud-ID box and moves focus back to the text box. The untrimmed text is
        /// matched, and Regex.Match succeeds on a match anywhere in it unless the pattern is
        /// anchored.
        /// </summary>
        public Boolean ValidateClouID()
        {
            Boolean _retVal = false;
            if (this.txtPanelProductID.Text.Trim() != string.Empty)
            {
                var match = Regex.Match(this.txtPanelProductID.Text, CCommonConstants.REGEX_CLOUDID);
                if (!match.Success)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CLOUDID_INVALID_TEXT), m_oResourceManger.GetResourceString(CCommonConstants.TXT_CLOUDID_INVALID), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtPanelProductID.Focus();
                }
                else
                {
                    _retVal = true;
                }
            }
            return _retVal;
        }
        /// <summary>
        /// Returns the panel's licence flag from the cloud service. The service is configured with
        /// the protocol version, the account number as client ID and the CBS details before
        /// TestCloudConnection, which reports through ref arguments. Any status other than
        /// Suc_Success, or a null panel detail, gives false; exceptions from the service calls are
        /// not caught here.
        /// </summary>
        public bool CheckforLicense()
        {
            bool _hasValidLicense = false;
            CloudRestfulService cloudservice = new CloudRestfulService();
            cloudservice.ProtocolVersion = CCommonConstants.OST_PROTOCOL_VERSION;
            cloudservice.ClientID = RAMV.DataStorage.CAccountData.AccountNumber;
            cloudservice.GetOnlyCBSDetails(GetCBSInformation());
            string userName = string.Empty;
            CloudRestfulService.CloudConnectionStatus eCBSstatus = CloudRestfulService.CloudConnectionStatus.Err_None;
            cloudservice.TestCloudConnection(ref userName, ref eCBSstatus);

            if (eCBSstatus == CloudRestfulService.CloudConnectionStatus.Suc_Success) //IF CBS Service Connection success then Get panel cloud details
            {
                // The panel is looked up by the raw text of the cloud ID box.
                JSONPanelDetail objPanel = cloudservice.GetCloudPanelDetails(this.txtPanelProductID.Text);
                if (objPanel != null)
                {
                    // Convert.ToBoolean gives false for null. If hasValidLicense is text, it
                    // accepts only "true" or "false" in any case and throws FormatException for
                    // anything else.
                    _hasValidLicense = Convert.ToBoolean(objPanel.hasValidLicense);
                }
            }

            return (_hasValidLicense);

        }
        /// <summary>
        /// Fetches a token for the panel's cloud ID and stores it in RSCToken. It makes at most
        /// four calls: the finally block raises count on every pass, including passes that end in a
        /// CBSRestException, and the loop stops once count exceeds 3 or a token arrives. Only
        /// CBSRestException is caught; other exceptions leave the method at once.
        /// </summary>
        private void GetTokenFromCBS(CloudRestfulService cloudservice)
        {
            CloudRestfulService.CloudConnectionStatus eCBSstatus = CloudRestfulService.CloudConnectionStatus.Err_None;
            JSONAuthenticationToken objJsonAuthenticationToken = null;
            // isRetry acts as the stop flag here: the loop runs while it is false.
            Boolean isRetry = false;
            int count = 0;
            while (!isRetry)
            {
                try
                {
                    objJsonAuthenticationToken = cloudservice.GetAuthenticationToken(this.txtPanelProductID.Text);
                    // A reply without a token, either a null object or a null token, is retried
                    // straight away, without the one-second pause used after exceptions.
                    if (objJsonAuthenticationToken != null && objJsonAuthenticationToken.token != null)
                    {
                        isRetry = true;
                    }

                }
                catch (CBSRestException ex)
                {
                    // After a CBSRestException the loop waits one second and records the status
                    // mapped by ConvertConnectionStatustoCBSStatus. The continue still runs the
                    // finally block, so the failed call counts as an attempt.
                    Thread.Sleep(1000);
                    eCBSstatus = this.ConvertConnectionStatustoCBSStatus(ex.ConnectionStatus);
                    continue;

                }
                finally
                {

                    // Trace: passes with count 1, 2 and 3 keep looping; the fourth pass makes
                    // count 4 > 3 and ends the loop whether or not a token came back.
                    count = count + 1;
                    if (count > 3)
                    {
                        isRetry = true;
                    }
                }

            }

            // At this point eCBSstatus holds the status of the most recent CBSRestException, or
            // Err_None if no exception was thrown.
            if (objJsonAuthenticationToken != null && objJsonAuthenticationToken.token != null)
            {
                // The token is stored as its ToString text.
                this.m_oTemplateData.AccountPanelMappingData.RSCToken = objJsonAuthenticationToken.token.ToString();
            }
            else
            {
                // With a non-empty CiamAccessToken, the failure is thrown as an Exception whose
                // message is the status name, and RSCToken is left unchanged. Otherwise RSCToken
                // is cleared and the status is shown through DisplayPanelCloudStatus, where
                // Err_None falls to the default message.
                if (RPSCloud.CloudRestfulService.CiamAccessToken != "")
                {
                    throw new Exception(eCBSstatus.ToString());
                }
                else
                {
                    this.m_oTemplateData.AccountPanelMappingData.RSCToken = null;
                    this.DisplayPanelCloudStatus(eCBSstatus);
                }


            }

        }

        /// <summary>
        /// Revokes the panel's token. Any reply other than HttpStatusCode.Forbidden counts as
        /// revoked and ends the loop. A Forbidden reply is retried immediately, and a
        /// CBSRestException is retried after a one-second wait. As in GetTokenFromCBS, the finally
        /// block raises count on every pass, which caps the method at four calls.
        /// </summary>
        private void DeleteTokenFromCBS(CloudRestfulService cloudservice)
        {
            CloudRestfulService.CloudConnectionStatus eCBSstatus = CloudRestfulService.CloudConnectionStatus.Err_None;
            // Here isRetry means "keep going", the opposite sense from the flag in
            // GetTokenFromCBS.
            Boolean isRetry = true;
            Boolean isRevoked = false;
            int count = 0;
            while (isRetry)
            {
                try
                {
                    var response = cloudservice.RevokeAuthenticationToken(this.txtPanelProductID.Text);
                    // Any other status, including error codes such as NotFound, is treated as a
                    // completed revocation.
                    if (response != HttpStatusCode.Forbidden)
                    {

                        isRetry = false;
                        isRevoked = true;
                    }
                }
                catch (CBSRestException ex)
                {
                    Thread.Sleep(1000);
                    // The mapped status is kept so that a final failure can be thrown or displayed
                    // with it.
                    eCBSstatus = this.ConvertConnectionStatustoCBSStatus(ex.ConnectionStatus);
                    continue;
                }

                finally
                {
                    count = count + 1;
                    if (count > 3)
                    {
                        isRetry = false;
                    }
                }

            }
            // The token is cleared when a revocation finished on any of the four attempts.
            if (isRevoked)
            {
                this.m_oTemplateData.AccountPanelMappingData.RSCToken = null;
            }
            else
            {
                // When no attempt was treated as revoked, a non-empty CiamAccessToken throws with
                // the status name. Otherwise the status is displayed and RSCToken keeps its value;
                // if only Forbidden replies came back, the status is Err_None and reaches the
                // default message.
                if (RPSCloud.CloudRestfulService.CiamAccessToken != "")
                {
                    throw new Exception(eCBSstatus.ToString());
                }
                else
                {
                    this.DisplayPanelCloudStatus(eCBSstatus);

                }

            }

        }
        /// <summary>
        /// Shows one warning for each of four statuses: no proxy configured, no internet
        /// connection, wrong proxy and wrong proxy credentials. Err_None and every other status
        /// show nothing.
        /// </summary>
        private void DisplayProxyStatus(CloudRestfulService.CloudConnectionStatus status)
        {
            switch (status)
            {
                case CloudRestfulService.CloudConnectionStatus.Err_None:
                    break;
                case CloudRestfulService.CloudConnectionStatus.Err_NoProxyServerConfigured:
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_PROXY_SERVER_NOTCONFIGURED), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case CloudRestfulService.CloudConnectionStatus.Err_NoInternetConnection:
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_PROXY_NO_INTERNETCONNECTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case CloudRestfulService.CloudConnectionStatus.Err_WrongProxy:
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_PROXY_WRONG_IP), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case CloudRestfulService.CloudConnectionStatus.Err_ProxyCredential:
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_PROXY_WRONG_CREDENTIALS), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Turns a cloud status into a warning box. When isOSKMapped is true and IsOSTPaired is
        /// false, each message gets two line breaks and the TXT_CBS_CLOUDID_SUGGESTION text
        /// appended; otherwise the message stands alone. Suc_Success shows nothing, and any status
        /// without its own case, Err_None included, gets the panel-ID-not-exist text.
        /// </summary>
        private void DisplayPanelCloudStatus(CloudRestfulService.CloudConnectionStatus status)
        {
            if (isOSKMapped && !IsOSTPaired)
            {
                switch (status)
                {
                    case CloudRestfulService.CloudConnectionStatus.Suc_Success:
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_ExpiredLicense:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_LICENSE_NOTAVAIL_CSUSERNAME) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_InvalidSoftwareClient:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_INVALID_APIKEY) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_InvalidLicense:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CSUSERNAME_NOTASSOCIATED) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_LicenseNotAvailable:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_LICENSENOT_AVAI) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_NoProxyServerConfigured:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_PROXY_SERVER_NOTCONFIGURED) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_WrongProxy:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_PROXY_WRONG_IP) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_ProxyCredential:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_PROXY_WRONG_CREDENTIALS) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_CloudID_Not_Found:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CIAM_PANELID_NOTEXIST) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_AccountNumberNotExist:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_USERNAME_NOTEXIST) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_MappedToDifferentAccount:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_PANEL_USER_ASSN_INCORRECT) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    // In this branch a timeout or link-creation failure reuses the
                    // panel-ID-not-exist text; the other branch shows TXT_CBS_NOT_RESPONDING for
                    // these statuses.
                    case CloudRestfulService.CloudConnectionStatus.Err_TimeOut:
                    case CloudRestfulService.CloudConnectionStatus.Err_CreateLink:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CIAM_PANELID_NOTEXIST) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_IncompatibleFirmwareVersion:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_incompatible_firmware) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_DesiredInformationIsNotGiven:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_PANELATH_RAMV_UPDATE) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_AccountNumberOrCloudIDValidationFailed:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_VALIDATION_DATA_MISMATCH) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_IncompatibleCloudFromSoftware:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_RAMV_CLOUD_INCOMPATIBLE) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_InvalidRecoveryEmail:
                        // The caption here is taken directly from TXT_CBSRESPONSE_CAPTION in
                        // RAMV.ResourceFiles.RAMMain.CCommonConstants, not looked up through the
                        // resource manager like the other captions.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_INVALID_RECOVERYMAIL) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), RAMV.ResourceFiles.RAMMain.CCommonConstants.TXT_CBSRESPONSE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_AgentEmailAsManager:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_AGENTEMAIL_ASMANAGER) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    default:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CIAM_PANELID_NOTEXIST) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CLOUDID_SUGGESTION), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
            }
            else
            {
                // This is the same mapping without the suggestion text, except that Err_TimeOut
                // and Err_CreateLink show the not-responding text.
                switch (status)
                {
                    case CloudRestfulService.CloudConnectionStatus.Suc_Success:
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_ExpiredLicense:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_LICENSE_NOTAVAIL_CSUSERNAME), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_InvalidSoftwareClient:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_INVALID_APIKEY), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_InvalidLicense:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CSUSERNAME_NOTASSOCIATED), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_LicenseNotAvailable:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_LICENSENOT_AVAI), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_NoProxyServerConfigured:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_PROXY_SERVER_NOTCONFIGURED), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_WrongProxy:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_PROXY_WRONG_IP), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_ProxyCredential:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_PROXY_WRONG_CREDENTIALS), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_CloudID_Not_Found:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CIAM_PANELID_NOTEXIST), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_AccountNumberNotExist:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_USERNAME_NOTEXIST), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_MappedToDifferentAccount:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_PANEL_USER_ASSN_INCORRECT), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_TimeOut:
                    case CloudRestfulService.CloudConnectionStatus.Err_CreateLink:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_NOT_RESPONDING), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_IncompatibleFirmwareVersion:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_incompatible_firmware), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_DesiredInformationIsNotGiven:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_PANELATH_RAMV_UPDATE), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_AccountNumberOrCloudIDValidationFailed:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_VALIDATION_DATA_MISMATCH), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_IncompatibleCloudFromSoftware:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_RAMV_CLOUD_INCOMPATIBLE), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_InvalidRecoveryEmail:
                        // As in the first branch, this caption bypasses the resource manager.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_INVALID_RECOVERYMAIL), RAMV.ResourceFiles.RAMMain.CCommonConstants.TXT_CBSRESPONSE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case CloudRestfulService.CloudConnectionStatus.Err_AgentEmailAsManager:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_AGENTEMAIL_ASMANAGER), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    default:
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CCommonConstants.TXT_CBS_CIAM_PANELID_NOTEXIST), m_oResourceManger.GetResourceString(CCommonConstants.TXT_MESSAGEBOX_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
            }
        }
    }
}
