/*
 * Handles cellular radio activation, cellular connector switching and Cloud Panel ID handling for
 * the template data view. The activation click validates the cellular service and tests its
 * connection. It then checks whether the radio is already known, and if not, fills the shared plan
 * table with a default row plus the plans matching the radio type before opening the activation
 * dialog. The connector handler writes the text boxes back into the entry of the previously
 * selected connector before CellularConnectorValue moves to the new index. The Cloud Panel ID
 * methods check the ID format and look for other accounts using it in the account-panel mapping
 * table. They also query or change cloud registration state, with token fetch and revoke each
 * tried at most four times.
 */
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RAMVMain;
using RPSCellular;
using RPSCloud;
using RPSCloud.Exceptions;
using RPSCloud.JSONObjects;
using RalsaRa;
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RAMV
{
    /// <summary>
    /// CTemplateDataView contains the UI controls for the Template Data
    /// </summary>
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        #region Events
        /// <summary>
        /// This function is responsible to handle the cellular activation button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCellularActivate_Click(object sender, EventArgs e)
        {
            // Cellular Service
            CellularService oCellularService = new CellularService(CGlobalSettings.GetFolderValue(FolderType.CACHE)+"RemoteServiceData.dat");

            // Passed by reference to TestService, which may fill it; the failure message shown
            // later is built from the connection status, not from this text.
            string strErrorMsg = string.Empty;

            // Validate all cellular textboxes
            if (ValidateCellularService(oCellularService))
            {
                // The wait cursor is set only after validation passes; every branch below resets
                // it to the default before showing a message box or the activation dialog.
                this.Cursor = Cursors.WaitCursor;

                // Starts as ConnectionNotTested so that, if the service object were null, the
                // error branch reports the untested state through GetCellularConnectionError.
                Cellular.WSConnectionStatus iConnectionStatus = Cellular.WSConnectionStatus.ConnectionNotTested;
                if (oCellularService != null)
                {
                    iConnectionStatus = oCellularService.TestService(ref strErrorMsg,false);
                }

                if (oCellularService != null && iConnectionStatus == Cellular.WSConnectionStatus.Connected)
                {
                    string strCellularIP = string.Empty;
                    string strCellularPort = string.Empty;

                    // A copy of the MEID text is passed by reference to GetRadioType and the panel
                    // lookup, which may rewrite it; the activation dialog still receives the raw
                    // text box value.
                    string strRadioId = txtMEID.Text;
                    Cellular.RadioTech RadioType = oCellularService.GetRadioType(ref strRadioId);

                    // A true result is treated as a duplicate radio and ends with the duplicate
                    // message; only a false result goes on to plan selection.
                    bool bSuccess = oCellularService.GetPanelCellularDetailsFromMEID(ref strRadioId, ref strCellularIP, ref strCellularPort);

                    if (!bSuccess)
                    {
                        // Enumerate plans
                        CellularDataPlan[] oDataPlanArray = oCellularService.EnumeratePlans(-1);

                        int ioListIndex = 0; // Start with default plan

                        // Clear the table and default plan to the table

                        dgvDataPlan.DataSource = null;
                        // Get Dataplan Lookup Instance
                        m_oDataplanLookup = DataPlanLookup.GetInstance();

                        // The table is detached from the grid and emptied before rebuilding, so
                        // repeated clicks do not pile up plan rows.
                        oDataTableDataPlan.Rows.Clear();

                        // The default row always comes first, with plan ID 0, empty names and zero
                        // limits, poll rate, acknowledge wait and retry count; its display text is
                        // "No Plan (0)".
                        DataRow defaultRow = oDataTableDataPlan.NewRow();
                        defaultRow[Constants.PLAN_DISPLAY] = string.Format("No Plan ({0})", 0);
                        defaultRow[Constants.PLAN_ID] = 0;
                        defaultRow[Constants.SIMPLE_NAME] = string.Empty;
                        defaultRow[Constants.NAME] = string.Empty;
                        defaultRow[Constants.PLAN_DATA_MAX] = Constants.STR_ZERO;
                        defaultRow[Constants.SMS_MAX] = Constants.STR_ZERO;
                        defaultRow[Constants.POLLRATE] = Constants.STR_ZERO;
                        defaultRow[Constants.ACKNOWLEDGE_WAIT_TIME] = Constants.INT_ZERO;
                        defaultRow[Constants.RETRY_COUNT] = Constants.INT_ZERO;

                        oDataTableDataPlan.Rows.Add(defaultRow);

                        // Only plans whose PlanType equals the radio type reported for this MEID
                        // are added after the default row.
                        foreach (CellularDataPlan item in oDataPlanArray)
                        {
                            if (RadioType == item.PlanType)
                            {
                                DataRow _oTableRow = oDataTableDataPlan.NewRow();

                                string strPlanName = string.Empty;

                                // The display text prefers the simple name and falls back to the
                                // full name, so plan 12 with a blank simple name and name "Basic"
                                // shows as "12 (Basic)".
                                if (!string.IsNullOrWhiteSpace(item.SimpleName))
                                {
                                    strPlanName = item.SimpleName;
                                }
                                else
                                {
                                    strPlanName = item.Name;
                                }

                                _oTableRow[Constants.PLAN_DISPLAY] = string.Format("{0} ({1})", item.PlanID, strPlanName);
                                _oTableRow[Constants.PLAN_ID] = item.PlanID.ToString();
                                _oTableRow[Constants.SIMPLE_NAME] = item.SimpleName ?? string.Empty;
                                _oTableRow[Constants.NAME] = item.Name.ToString();
                                _oTableRow[Constants.PLAN_DATA_MAX] = item.DataPlanMax.ToString();
                                _oTableRow[Constants.SMS_MAX] = item.SMSMax.ToString();
                                _oTableRow[Constants.NAME] = item.Name.ToString();
                                string strPollrate = Constants.STR_ZERO;
                                int iAckWaitTime = 0;
                                int iRetryCount = 0;
                                // A plan whose ID equals the zero constant keeps poll rate zero,
                                // wait 0 and retry 0. Other plans take these from the lookup keyed
                                // by DataPlanMax, and keep the zeros when the lookup has no entry.
                                if (item.PlanID != Constants.STR_ZERO)
                                {
                                    CCellularDataPlan oCellularDataPlan = m_oDataplanLookup.GetDataPlanLookup(item.DataPlanMax);
                                    if (oCellularDataPlan != null)
                                    {
                                        strPollrate = oCellularDataPlan.PollRate;
                                        iAckWaitTime = oCellularDataPlan.AckWaitTime;
                                        iRetryCount = oCellularDataPlan.RetryCount;
                                    }
                                }
                                _oTableRow[Constants.POLLRATE] = strPollrate;
                                _oTableRow[Constants.ACKNOWLEDGE_WAIT_TIME] = iAckWaitTime;
                                _oTableRow[Constants.RETRY_COUNT] = iRetryCount;

                                oDataTableDataPlan.Rows.Add(_oTableRow);

                                ioListIndex++;
                            }
                        }

                        // The cursor is restored before the modal dialog opens, so the user does
                        // not see a wait cursor while choosing a plan.
                        this.Cursor = Cursors.Default;
                        string strAccountName = m_oTemplateData.Name;

                        string strAccountNumber = string.Empty;
                        // AccountID may hold comma-separated values, and only the first token is
                        // passed on, so "1001,2002" gives account number "1001"; a blank AccountID
                        // gives an empty number.
                        if (!string.IsNullOrWhiteSpace(m_oTemplateData.AccountID))
                        {
                            string[] strTokens = m_oTemplateData.AccountID.Split(',');
                            if (strTokens != null && strTokens.Length > 0)
                            {
                                strAccountNumber = strTokens[0];
                            }
                        }

                        // The dialog gets the same service instance whose connection was just
                        // tested, and the plan table built above.
                        ActivateRadioForm activateRadioForm = new ActivateRadioForm()
                        {
                            ResourceManager = m_oResourceManger,
                            CellService = oCellularService,
                            MEID = txtMEID.Text,
                            PlanDataTable = oDataTableDataPlan,
                            AccountName = strAccountName,
                            AccountNumber = strAccountNumber
                        };
                        // ShowDialog blocks until the dialog closes; its result is not inspected
                        // here.
                        activateRadioForm.ShowDialog();
                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        // The duplicate-radio text is a format string that receives the MEID as
                        // entered.
                        CMessageBox.Show(string.Format(m_oResourceManger.GetResourceString(Constants.strStaticText, Constants.STATIC_TEXT_DUPLICATE_RADIO), txtMEID.Text), m_oResourceManger.GetResourceString(Constants.strStaticText, Constants.STATIC_TEXT_ERROR), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    }
                }
                else
                {
                    // Covers every status other than Connected, including the ConnectionNotTested
                    // start value.
                    string errorValue = GetCellularConnectionError(iConnectionStatus);
                    this.Cursor = Cursors.Default;
                    CMessageBox.Show(errorValue, m_oResourceManger.GetResourceString(Constants.strStaticText, Constants.STATIC_TEXT_ERROR), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
                // Reached when ValidateCellularService rejects the cellular input; no connection
                // test is made in that case.
                CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.strStaticText, Constants.STATIC_TEXT_CELLULAR_SERVICE_LCK), m_oResourceManger.GetResourceString(Constants.strStaticText, Constants.STATIC_TEXT_ERROR), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// This function is responsible to handle the cellular connector changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbCellularConnector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means the combo box has no selection, and the handler then does
            // nothing, leaving the stored connector index unchanged.
            if (cmbCellularConnector.SelectedIndex != -1)
            {
                // Connector index 1 hides the IP address and port fields and shows the secondary
                // cellular label instead; every other index shows IP and port and hides that
                // label.
                if (cmbCellularConnector.SelectedIndex == 1)
                {
                    lblCellularIPAddress.Hide();
                    txtCellularIPAddress.Hide();
                    lblCellularPort.Hide();
                    txtCellularPort.Hide();

                    lblsecondaryCellular.Show();
                    lblsecondaryCellular.Text = m_oResourceManger.GetResourceString(Constants.strStaticText, Constants.STATIC_TEXT_SECONDARY_CELLULAR);
                }
                else
                {
                    lblsecondaryCellular.Hide();
                    lblCellularIPAddress.Show();
                    txtCellularIPAddress.Show();
                    lblCellularPort.Show();
                    txtCellularPort.Show();
                }

                // Save values of previously selected Connector
                if (CellularConnectorValue != -1)
                {
                    // CellularConnectorValue still holds the previous index here, so the text
                    // boxes are saved into the entry of the connector being left. This must happen
                    // before UpdatePanelCellularInfo and the index update below.
                    m_oTemplateData.CellularData[CellularConnectorValue].MEID = txtMEID.Text;
                    m_oTemplateData.CellularData[CellularConnectorValue].CellularPhoneNumber = txtCellNumber.Text;
                    m_oTemplateData.CellularData[CellularConnectorValue].CellularIPAddress = txtCellularIPAddress.Text;
                    int iPort = 0;
                    // A port text that fails to parse is stored as 0; for example "abc" or an
                    // empty box both save port 0.
                    int.TryParse(txtCellularPort.Text, out iPort);
                    m_oTemplateData.CellularData[CellularConnectorValue].CellularPort = iPort;
                    m_oTemplateData.CellularData[CellularConnectorValue].CellularDescription = txtCellularDescription.Text;
                    m_oTemplateData.CellularData[CellularConnectorValue].UseVPN = chkUseVPN.Checked;
                }

                // Modify Template information with new selection value
                UpdatePanelCellularInfo();

                // Set selection to new connector value
                CellularConnectorValue = cmbCellularConnector.SelectedIndex;
                // Runs after UpdatePanelCellularInfo, so for connector index 1 the VPN check box
                // ends hidden whatever that call set.
                if (cmbCellularConnector.SelectedIndex == 1)
                {
                    chkUseVPN.Visible = false;
                }
            }
        }


        #endregion

        #region Private Methods
        /// <summary>
        /// This function is responsible to validate client id
        /// </summary>
        /// <returns>true for success case</returns>
        public bool ValidateClouID()
        {
            // A blank or whitespace-only ID returns false without any message, the same result as
            // a bad format but silent.
            bool bResult = false;
            if (txtPanelProductID.Text.Trim() != string.Empty)
            {
                // The emptiness test trims, but the pattern is matched against the text as
                // entered, so any leading or trailing spaces are checked by the pattern too.
                if (!Regex.Match(txtPanelProductID.Text, Constants.ProductId_Valid_RegEx).Success)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.strErrMsgs, Constants.strERR_INVALID_PANELID_FORMAT),
                                               m_oResourceManger.GetResourceString(Constants.strWarningText, Constants.strWARNING_TEXT_CAPTION), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Focus returns to the ID box so the user can correct the value.
                    txtPanelProductID.Focus();
                    // bResult is false
                }
                else
                {                    
                        bResult = true;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Returns true when no other account uses the entered ID, or when the user agrees to
        /// relink it. Returns false for a blank ID, when the user declines, or when any exception
        /// is logged.
        /// </summary>
        public bool ValidateDuplicateClouID(bool IsSaveAsTemplate)
        {
            try
            {
            // The trimmed ID is compared without regard to case against the PanelID column of
            // every mapping record.
            string cloudId = txtPanelProductID.Text.Trim();
            // If the field is empty, no need to perform the check.
            if (string.IsNullOrWhiteSpace(cloudId))
                {
                    // A blank ID returns false here, not true, so callers get false both for a
                    // blank field and for a refused duplicate.
                    return false;
                }
                    
            // The mapping table is fetched from the database manager on every call, so the check
            // sees current records rather than a cached copy.
            var panelsDataTable =CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.AllAccountPanelMapping);
                    
            var panelRecords = panelsDataTable.AsEnumerable();
                // Save-as-template and the Existing and Template tabs share this branch. Clearing
                // the template GUID in it is a side effect that lasts after the method returns,
                // and it is used by the relink below.
                if(IsSaveAsTemplate==true|| tabType == TabList.Existing || tabType == TabList.Template)
                {
                    // The template GUID is cleared first, so of the records holding the entered ID
                    // the filter below drops only those whose GUID compares equal to an empty string.
                    m_oTemplateData.GUID = string.Empty;                       
                    panelRecords = panelRecords.Where(r => string.Equals(r.Field<string>("PanelID"), cloudId, StringComparison.OrdinalIgnoreCase) && !r.Field<string>("AccountGUID").Equals(m_oTemplateData.GUID, StringComparison.OrdinalIgnoreCase));                        
                }
                                         
                else
                {                       
                    // On other tabs the records holding the entered ID are kept, but for the template's own.
                    panelRecords = panelRecords.Where(r => string.Equals(r.Field<string>("PanelID"), cloudId, StringComparison.OrdinalIgnoreCase) && !r.Field<string>("AccountGUID").Equals(m_oTemplateData.GUID, StringComparison.OrdinalIgnoreCase));                       
                }
                // The filters are deferred until ToList, so m_oTemplateData.GUID is read at this
                // point; in the first branch it is already empty.
                var matchingRecords = panelRecords.ToList();                    
                    
            if (matchingRecords.Any())
            {
            // Empty or null account names are skipped, so names "A", null and "B" join to "A, B".
            string accountNames = string.Join(", ", matchingRecords
                .Select(r => r.Field<string>("Name"))
                .Where(name => !string.IsNullOrEmpty(name)));
                        
                string message = m_oResourceManger.GetResourceString(Constants.strStaticText, Constants.PANELPRODUCTID_ALREADY_PASTING) ;
                string caption = m_oResourceManger.GetResourceString(Constants.strWarningText, Constants.strWARNING_TEXT_CAPTION);
                string text = m_oResourceManger.GetResourceString(Constants.strStaticText, Constants.PANEL_PRODUCTID_OVERWRITE_MESSAGE);
                // The prompt is built from the duplicate text, a space, the joined account names,
                // the UI2306_And constant and the overwrite text, and is shown with Yes and No
                // buttons.
                DialogResult result = MessageBox.Show(message +Constants.STR_SPACE+ accountNames + Constants.UI2306_And + text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Hand);

                // Declining clears the box. Then the stored mapping ID is either cleared or
                // written back into the box, depending on the tab.
                if (result == DialogResult.No)
                {
                    //if cancelling, the text field should be cleared
                    txtPanelProductID.Clear();
                    // On the save-as-template, Existing and Template paths the mapping's PanelID
                    // is emptied too. On other tabs a non-empty stored PanelID is put back into
                    // the box, and an empty one leaves the box cleared.
                    if (IsSaveAsTemplate==true || tabType == TabList.Existing || tabType == TabList.Template)
                    {
                        if (m_oTemplateData?.AccountPanelMappingData != null)
                        {
                            m_oTemplateData.AccountPanelMappingData.PanelID = string.Empty;
                        }
                            
                    }
                    else
                    {
                            
                        if (!string.IsNullOrEmpty(m_oTemplateData.AccountPanelMappingData.PanelID))
                        {
                            txtPanelProductID.Text = m_oTemplateData.AccountPanelMappingData.PanelID;
                        }
                    }
                    txtPanelProductID.Focus();
                    return false;
                }
                else if (result == DialogResult.Yes)
                {
                    // Accepting writes an AccountPanelLink record pairing the entered ID with the
                    // template GUID. On the first branch that GUID was set to empty above.
                    var updateValue = Tuple.Create(cloudId, m_oTemplateData.GUID);
                    CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.AccountPanelLink, updateValue);
                            
                    return true;
                }
            }                    
            // No matching record means no conflict, so the entered ID is accepted.
            return true;
        }
            catch (Exception ex)
            {
                // Any exception, for example from reading a missing column, is logged as a
                // database error and reported as false.
                CLogFileManager.GetInstance().WriteExceptionLog(ex, Constants.strInfoLog, Constants.strLogHeading_DatabaseError);
                return false;
            }
        }

        /// <summary>
        /// Returns the cloud's license flag for the entered ID; false whenever the connection test
        /// is not NoError or no panel details come back.
        /// </summary>
        public bool CheckforLicense()
        {
            bool hasValidLicense = false;
            RPSCloud.CloudRestfulService CloudService = new RPSCloud.CloudRestfulService();
            // Protocol Version
            CloudService.ProtocolVersion = Constants.RPSCLOUD_PROTOCOL_VERSION;
            // Client ID
            CloudService.ClientID = Constants.RAMV;
            // The service is given the CBS information before the connection test, and that test
            // must pass before panel details are requested.
            CloudService.GetOnlyCBSDetails(GetCBSInformation());

            string CloudResponseText = string.Empty;
            // Starts as ServerCommunicationError so that, unless TestCloudConnection reports
            // NoError, no panel lookup is made.
            RPSCloud.CloudRestfulService.CloudConnectionStatus cloudStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.ServerCommunicationError;
            CloudService.TestCloudConnection(ref CloudResponseText, ref cloudStatus);
            if (cloudStatus == RPSCloud.CloudRestfulService.CloudConnectionStatus.NoError)
            {
                JSONPanelDetail panelResponse = CloudService.GetCloudPanelDetails(txtPanelProductID.Text);
                if (panelResponse != null)
                {
                    hasValidLicense = Convert.ToBoolean(panelResponse.hasValidLicense);
                }
            }

            return hasValidLicense;
        }
        #endregion

        #region Service Center Registration

        /// <summary>
        /// Requests an authentication token for the entered ID and stores it in the mapping data.
        /// On failure it either throws or clears the token and shows the status.
        /// </summary>
        private void GetTokenFromCBS(RPSCloud.CloudRestfulService cloudservice)
        {
            RPSCloud.CloudRestfulService.CloudConnectionStatus statusvalue = RPSCloud.CloudRestfulService.CloudConnectionStatus.ServerCommunicationError;
            JSONAuthenticationToken authorizationresult = null;
            bool flag = false;
            int num = 0;
            // The loop makes at most four attempts: the finally block counts each one, and the
            // fourth sets num to 4, which is above 3 and ends it. A CBSRestException waits one
            // second before the next try. A null token retries at once, and exceptions of other
            // types leave the method after the finally block runs.
            while (!flag)
            {
                try
                {
                    authorizationresult = cloudservice.GetAuthenticationToken(txtPanelProductID.Text);
                    if (authorizationresult != null && authorizationresult.token != null)
                        flag = true;
                    // continue inside try still runs the finally block, so successful and empty
                    // attempts are counted the same as failed ones.
                    continue;
                }
                catch (CBSRestException ex)
                {
                    Thread.Sleep(1000);
                    // Only the status of the last CBSRestException is kept; if none occurred, the
                    // ServerCommunicationError start value is what gets reported.
                    statusvalue = ConvertConnectionStatustoCBSStatus(ex.ConnectionStatus);
                    continue;
                }
                finally
                {
                    ++num;
                    if (num > 3)
                        flag = true;
                }
            }
            // Checked again after the loop because the loop can also end by exhausting its
            // attempts without a token.
            if (authorizationresult != null && authorizationresult.token != null)
            {
                m_oTemplateData.AccountPanelMappingData.RSCToken = authorizationresult.token.ToString();
            }
            else
            {
                // When the static CiamAccessToken differs from "", a failure is raised as an
                // exception whose message is the status name. Otherwise the stored token is set to
                // null and the status is shown to the user.
                if (RPSCloud.CloudRestfulService.CiamAccessToken != "")
                    throw new Exception(statusvalue.ToString());
                m_oTemplateData.AccountPanelMappingData.RSCToken = (string)null;
                DisplayPanelCloudStatus(statusvalue);
            }
        }

        /// <summary>
        /// Revokes the entered ID's token with the same four-attempt pattern as GetTokenFromCBS,
        /// but here flag stays true while the loop should continue.
        /// </summary>
        private void DeleteTokenFromCBS(RPSCloud.CloudRestfulService cloudservice)
        {
            RPSCloud.CloudRestfulService.CloudConnectionStatus statusvalue = RPSCloud.CloudRestfulService.CloudConnectionStatus.ServerCommunicationError;
            bool flag = true;
            bool revoked = false;
            int num = 0;
            while (flag)
            {
                try
                {
                    // Any response other than Forbidden counts as revoked and stops the loop; a
                    // Forbidden response retries at once, without the one-second wait used after
                    // exceptions.
                    if (cloudservice.RevokeAuthenticationToken(txtPanelProductID.Text) != HttpStatusCode.Forbidden)
                    {
                        flag = false;
                        revoked = true;
                    }
                    continue;
                }
                catch (CBSRestException ex)
                {
                    Thread.Sleep(1000);
                    statusvalue = ConvertConnectionStatustoCBSStatus(ex.ConnectionStatus);
                    continue;
                }
                finally
                {
                    ++num;
                    if (num > 3)
                        flag = false;
                }
            }
            // The token is cleared when a response other than Forbidden came on any of the four attempts.
            if (revoked)
            {
                m_oTemplateData.AccountPanelMappingData.RSCToken = (string)null;
            }
            else
            {
                // On failure, the same CiamAccessToken test decides between throwing the status
                // name and showing it, and the stored token is left unchanged.
                if (RPSCloud.CloudRestfulService.CiamAccessToken != "")
                    throw new Exception(statusvalue.ToString());
                DisplayPanelCloudStatus(statusvalue);
            }
        }
    
        /// <summary>
        /// Fetches the panel's registration details from the web bridge and updates the status
        /// label and Register button. Returns true only when wiring is activated and the
        /// microemission flag differs from the stored one, after copying it and the country code
        /// into the template.
        /// </summary>
        public async Task<bool> GetCloudStatusUsingWebbridge(bool Refreshclick)
        {
            bool flag = false;
            RPSCloud.CloudRestfulService oCloudService = new RPSCloud.CloudRestfulService();
            if (oCloudService == null)
                return flag;
            // The ID is read on the UI thread before the background call, which then uses only
            // this local copy.
            string panelid = this.txtPanelProductID.Text.Trim();
            try
            {
                // Register stays disabled and Refresh hidden during the call. The finally block
                // shows Refresh again, but Register is re-enabled only from the response.
                this.btnRegister.Enabled = false;
                this.btnRefresh.Visible = false;
                Cursor.Current = Cursors.WaitCursor;
                // The web bridge call runs on a thread pool thread, and the await resumes on the
                // UI thread, so the control updates that follow run there.
                JSONPanelDetail info = await Task.Run<JSONPanelDetail>((Func<JSONPanelDetail>)(() => oCloudService.GetOnlyCBSDetailsFromWebBridge(panelid)));
                if (info != null)
                {
                    this.btnRefresh.Visible = true;
                    this.lblCloudStatus.Text = info.GetCBSRegistrationStatus();
                    this.btnRegister.Enabled = info.CheckIfRegisterbuttonCouldBeEnabled();
                    // For example, a stored flag of false with a response of true and wiring
                    // activated sets the result to true and stores true in both template fields.
                    if (info.IsWiringActivated && this.m_oTemplateData.AccountPanelMappingData.Microemission != info.isMicroemissionsLimit)
                    {
                        flag = true;
                        this.m_oTemplateData.AccountPanelMappingData.Microemission = info.isMicroemissionsLimit;
                        this.m_oTemplateData.CountryCode = info.countryCode;
                        this.m_oTemplateData.IsMicrEmmissionsLmt = info.isMicroemissionsLimit;
                    }
                }
                else
                    this.lblCloudStatus.Text = this.m_oResourceManger.GetResourceString(Constants.strServerResponseErrorMsgs, Constants.SERVER_CONNECTION_ERROR_MESSAGE);
                info = (JSONPanelDetail)null;
                oCloudService = (RPSCloud.CloudRestfulService)null;
                GC.Collect();
            }
            catch (Exception ex)
            {
                // On any exception, Register stays disabled and the exception is passed to the
                // caller; the finally block still restores Refresh and the cursor.
                Cursor.Current = Cursors.Default;
                this.btnRegister.Enabled = false;
                throw ex;
            }
            finally
            {
                this.btnRefresh.Visible = true;
                Cursor.Current = Cursors.Default;
            }
            return flag;
        }

        /// <summary>
        /// Returns the cloud's subscriptionStateValidated flag for an unchanged ID on a valid
        /// account, and true in every other case, including connection failures.
        /// </summary>
        public async Task<bool> CheckIfSubscriptionActivated()
        {
            // If the user is going to create new account, we don't care what was the previous subscription state.
            if (m_oTemplateData.IsValid == false)
            {
                return true;
            }
            // If the user modified the Cloud Panel ID, we don't care what was the previous subscription state.
            else if (m_oTemplateData.AccountPanelMappingData.PanelID != txtPanelProductID.Text)
            {
                return true;
            }
            // If Currently Unlinked state also dont have cloudid information.Need to ignore the subscription state then.
            else if (string.IsNullOrEmpty(txtPanelProductID.Text))
            {
                return true;
            }
            // So, if the account has valid state and the user did not changed the Cloud Panel ID, check were the user changed the subscription state.
            Task<bool> SubscriptionActivation = Task.Run(() =>
            {
                // The cloud lookup runs on a thread pool thread; the ID box is read from inside
                // this task.
                RPSCloud.CloudRestfulService oCloudService = new RPSCloud.CloudRestfulService();

                if (oCloudService != null)
                {
                    // Protocol Version
                    oCloudService.ProtocolVersion = Constants.RPSCLOUD_PROTOCOL_VERSION_V1;
                    // Client ID
                    oCloudService.ClientID = Constants.RAMV + Constants.STR_DASH + (string.IsNullOrEmpty(RPSUniqueString.UniqueString) ? RPSUniqueString.NewUniqueSessionString() : RPSUniqueString.UniqueString);
                    // The stored token settings supply the consent data, consent edit URL and
                    // access token the service needs before its connection test.
                    var settings = new CWebServiceSettings();
                    var responce= settings.GetTokenValue();
                    oCloudService.DomainName = Constants.strCBSDomainName;
                    oCloudService.ConsentData = responce.ConsentData;
                    oCloudService.ConsentEditUrl = responce.ConsentEditUrl;
                    oCloudService.Cidm_Access_Token = responce.CidmToken;                   
                    oCloudService.GetOnlyCBSDetails(GetCBSInformation());

                    string CloudResponseText = string.Empty;
                    RPSCloud.CloudRestfulService.CloudConnectionStatus cloudStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.ServerCommunicationError;
                    string id = oCloudService.TestCloudConnection(ref CloudResponseText, ref cloudStatus);
                    // The response text and status of the connection test are logged whether or
                    // not it succeeded.
                    CLogFileManager.GetInstance().WriteLog("Results-CheckIfSubscription Task.Run-TestCloudConnection:",  CloudResponseText);
                    CLogFileManager.GetInstance().WriteLog("Results-CheckIfSubscription Task.Run-TestCloudConnection Status:",Convert.ToString( cloudStatus));
                    // Any status other than NoError, or missing panel details, falls through to
                    // true, so true means either validated or not checked.
                    if (cloudStatus == RPSCloud.CloudRestfulService.CloudConnectionStatus.NoError)
                    {
                        JSONPanelDetail panelResponse = oCloudService.GetCloudPanelDetails(txtPanelProductID.Text);
                        CLogFileManager.GetInstance().WriteLog("Results-GetCloudPanelDetails:",  Convert.ToString(panelResponse?.subscriptionStateValidated));
                        if (panelResponse != null)
                        {
                            return panelResponse.subscriptionStateValidated;
                        }
                    }
                }
                return true;
            });
        
            // Awaiting resumes on the caller's context; the caller sees false only when the cloud
            // returned subscriptionStateValidated as false.
            return await SubscriptionActivation;
        }

        /// <summary>
        /// Shows a warning for each of four proxy or connection failure statuses; NoError and any
        /// status not listed show nothing.
        /// </summary>
        private void DisplayProxyStatus(RPSCloud.CloudRestfulService.CloudConnectionStatus status)
        {
            switch (status)
            {
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.NoError:
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.ServerConnectionFailure:
                    CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.strStaticText, Constants.STATIC_TEXT_SERVER_COMMUNICATION_ERROR),
                              m_oResourceManger.GetResourceString(Constants.strWarningText, Constants.strWARNING_TEXT_CAPTION),
                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.InvalidCredentials:
                    CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.strStaticText, Constants.STATIC_TEXT_INVALID_PROXY_CREDENTIALS),
                                      m_oResourceManger.GetResourceString(Constants.strWarningText, Constants.strWARNING_TEXT_CAPTION),
                                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.ProxyAuthenticationFailure:
                    CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.strStaticText, Constants.STATIC_TEXT_PROXY_AUTHENTICATION_FAILURE),
                               m_oResourceManger.GetResourceString(Constants.strWarningText, Constants.strWARNING_TEXT_CAPTION),
                               MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case RPSCloud.CloudRestfulService.CloudConnectionStatus.InvalidWebProxiesSettings:
                    CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.strStaticText, Constants.STATIC_TEXT_INVALID_PROXY_CONFIUGRATION),
                              m_oResourceManger.GetResourceString(Constants.strWarningText, Constants.strWARNING_TEXT_CAPTION),
                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }

        #endregion
    }
}
