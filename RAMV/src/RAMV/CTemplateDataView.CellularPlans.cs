/*
 * Lets an operator load the cellular data plans offered for a device ID, pick one and apply it,
 * and also handles related parts of the template form: the extra-info layout, the time zone, the
 * language custom text, and the cloud registration status. btnGetPlans_Click and btnSetPlan_Click
 * each build their own CellularService from the application INI path and the operator GUID, check
 * it with ValidateCellularService and TestService, and only then call the service. The plan list
 * goes through oDataTableDataPlan, which InitializeDataPlanTable must create before any load, and
 * then through the grid columns built by CreateDataPlanTableView. Set Plan reads the PlanID of the
 * row selected in that grid, so it depends on a previous successful Get Plans. ToggleAddinfo may
 * call ReloadTimeZonesInUTC, and SetCBSButtonText fills the cloud status labels only when it runs
 * on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using RAMV.GlobalSettings;
using RAMV.DataStorage;
using RAMV.UTIL;
using RAMV;
using RPSCellular;
using RPSCloud;
using RPSCloud.JSONObjects;
using WSStateInfo = RPSCloud.WSStateInfo;
using WSConnectionStatus = RPSCellular.Cellular.WSConnectionStatus;

namespace RAMV
{
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        /// <summary>
        /// Loads the plan list into the grid. Set Plan is disabled first, so it becomes usable
        /// again only after a load gets all the way to the end of the success branch; every early
        /// return, failed check or exception leaves it disabled.
        /// </summary>
        private void btnGetPlans_Click(object sender, EventArgs e)
        {
            this.btnSetPlan.Enabled = false;
            if(this.txtMEID.Text == null || this.txtMEID.Text.Length == 0)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_MSG_MEID_EMPTY"), EvoGuiConstants._MESSAGE_BOX_CAPTION_PROMPT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The wait cursor is set after the empty-ID check, so the finally block below is what
            // restores it on every later path, including exceptions.
            this.Cursor = Cursors.WaitCursor;
			string sFaultMessage = String.Empty ;

            try
            {
                // The INI path is the application root folder joined directly to the default INI
                // file name; the service is given it before the database details are applied over
                // it.
                string sConfigFileINIPath = CGlobalSettings.GetFolderValue(FolderType.APPLICATION_ROOT_DIRECTORY) + EvoGuiConstants._DEFAULT_INI_FILE_NAME;

                CellularService oWylessService= new CellularService();
                oWylessService.INIPath = sConfigFileINIPath;

                //Retrieve all the WS properties from Database and override any configurable element in the configuration file
                oWylessService.GetWylessDetails(m_oLoggedInOperatorData.GUID);

				//Test the connection to the Wyless WS
               
                if (ValidateCellularService(oWylessService))
                {
                    // A service whose URL, user, password or partner ID is missing never gets a
                    // connection test; the invalid-INI message at the outer else is shown instead.
                    // TestService returns the status used below, and anything other than
                    // ConnectionOk is mapped to a message by GetCellularConnectionError.
                    WSConnectionStatus cellularConn = WSConnectionStatus.TestConnectionFailed;
                    if (oWylessService != null)
                    {
                        cellularConn = oWylessService.TestService(ref sFaultMessage);
                    }


                if (oWylessService != null && cellularConn == WSConnectionStatus.ConnectionOk)
                {

                        
                        // The plan whose ID parses to nCurPlanID, which is fixed at 0 here, is the
                        // one chosen for preselection; the same value is also passed to
                        // EnumeratePlans.
                        string m_sMEID = this.txtMEID.Text.Trim();
                        int nCurPlanID = 0;

                        // The grid is unbound and its columns rebuilt while the table is emptied,
                        // and it is bound again only after every plan row has been added.
                        this.dgvDataPlan.DataSource = null;
                        this.oDataTableDataPlan.Rows.Clear();
                        CreateDataPlanTableView();

                        CellularDataPlan[] oDateplans = oWylessService.EnumeratePlans(nCurPlanID);

                        int iSelRow = -1;
                        int iRow = 0;

                        // The lookup comes from DataPlanLookup.GetInstance and is kept in the
                        // m_oDataplanLookup field for the rest of the form.
                        m_oDataplanLookup = DataPlanLookup.GetInstance();

                        foreach (CellularDataPlan plan in oDateplans)
                        {
                            string sPlanInfo = String.Format(m_oResourceManger.GetResourceString("IDS_MSG_PLAN_DETAILS"), plan.SimpleName, plan.DataPlanMax.ToString(), plan.SMSMax.ToString());

                            DataRow row = oDataTableDataPlan.NewRow();
                            // The visible name falls back in order: SimpleName, then Name, then
                            // PlanID. For example, a plan with an empty SimpleName and Name and
                            // PlanID "17" is shown as "17". The hidden PlanSimpleName_2 column
                            // keeps the raw SimpleName, or an empty string when it is null.
                            row["SimpleName"] = plan.SimpleName;
                            if (row["SimpleName"].ToString() == string.Empty)
                            {
                                row["SimpleName"] = plan.Name;
                            }
                            if (row["SimpleName"].ToString() == string.Empty)
                            {
                                row["SimpleName"] = plan.PlanID.ToString();
                            }
                            row["PlanID"] = plan.PlanID.ToString();
                            row["PlanSimpleName_2"] = plan.SimpleName ?? string.Empty;
                            row["PlanName_2"] = plan.Name.ToString();
                            row["MaxData"] = plan.DataPlanMax.ToString();
                            row["MaxSMS"] = plan.SMSMax.ToString();
                            row["PlanName_2"] = plan.Name.ToString();
                            // Poll rate, wait time and retry count start as "none", 0 and 0. They
                            // are replaced only when the plan is not the special D1 plan and the
                            // lookup finds an entry keyed by the plan's maximum data value. A plan
                            // with no lookup entry keeps the defaults.
                            string poll = EvoGuiConstants._POLL_RATE_NONE;
                            int wait = 0;
                            int retry = 0;
                            //special case for Wyless D1 plan
                            if (plan.PlanID != EvoGuiConstants._D1_PLAN_ID)
                            {
                                CCellularDataPlan dp = m_oDataplanLookup.GetDataPlanLookup(plan.DataPlanMax);
                                if (dp != null)
                                {
                                    poll = dp.PollRate;
                                    wait = dp.AckWaitTime;
                                    retry = dp.RetryCount;
                                }
                            }

                            row["PollRate"] = poll;
                            row["WaitTime"] = wait;
                            row["NumofRetries"] = retry;
                            
                            oDataTableDataPlan.Rows.Add(row);

                            // A non-numeric PlanID selects no row.
                            int nParsedPlanID;
                            if (int.TryParse(plan.PlanID, out nParsedPlanID) && nParsedPlanID == nCurPlanID)
                            {
                                // iRow counts rows in the order they were added, which matches the
                                // grid row index once the table is bound.
                                iSelRow = iRow;
                            }
                            iRow++;
                        }

                        dgvDataPlan.DataSource = oDataTableDataPlan;

                        // When no plan ID matched, the last row is selected instead. For example,
                        // with 5 rows iSelRow becomes 5 and then 4. With 0 rows it stays 0.
                        if (iSelRow == -1)
                        {
                            iSelRow = oDataTableDataPlan.Rows.Count;

                            if (iSelRow > 0)
                            {
                                iSelRow--;
                            }
                        }

                        dgvDataPlan.Rows[iSelRow].Selected = true;
                        this.btnSetPlan.Enabled = true;

                        // On a successful load both messages are shown one after the other: the
                        // plan details information and then the warning that names the entered
                        // device ID.
                        CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_MSG_PLAN_DETAILS_INFO"), m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_INFO_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        CMessageBox.Show(String.Format(m_oResourceManger.GetResourceString("IDS_MSG_DATAPLANINVALID"), this.txtMEID.Text), m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_INFO_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        CMessageBox.Show(GetCellularConnectionError(cellularConn), m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_INFO_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_INFO_INVALIDINI"), m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_INFO_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the service or the grid is reported only as its message, and
                // the finally block restores the cursor.
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString("IDS_CAP_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Applies the plan selected in the grid to the entered device ID. It repeats the same
        /// configuration and connection checks as btnGetPlans_Click with a new service instance, so
        /// nothing from the earlier load is reused except the grid rows.
        /// </summary>
        private void btnSetPlan_Click(object sender, EventArgs e)
        {
            if(this.txtMEID.Text == null || this.txtMEID.Text.Length == 0)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_MSG_MEID_EMPTY"), m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_INFO_PROVISION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Stops before any service work when no grid row is selected, for example when plans
            // were never loaded.
            if (this.dgvDataPlan.SelectedRows == null || (this.dgvDataPlan.SelectedRows != null && this.dgvDataPlan.SelectedRows.Count <= 0))
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_MSG_NO_PLAN_SELECTED"), m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_INFO_PROVISION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            string sFaultMessage = String.Empty;
            try
            {
                string sConfigFileINIPath = CGlobalSettings.GetFolderValue(FolderType.APPLICATION_ROOT_DIRECTORY) + EvoGuiConstants._DEFAULT_INI_FILE_NAME;

                CellularService oWylessService = new CellularService();
                oWylessService.INIPath = sConfigFileINIPath;

                //Retrieve all the WS properties from Database and override any configurable element in the configuration file
                oWylessService.GetWylessDetails(m_oLoggedInOperatorData.GUID);

                //Test the connection to the Wyless WS
                if (ValidateCellularService(oWylessService))
                {
                    
					WSConnectionStatus cellularConn = WSConnectionStatus.TestConnectionFailed;
                    if (oWylessService != null)
                    {
                        cellularConn = oWylessService.TestService(ref sFaultMessage);
                    }

                    
                    if (oWylessService != null && cellularConn == WSConnectionStatus.ConnectionOk)
                    {

                        // Only the first selected row is used. Its PlanID cell is converted to
                        // int; a non-numeric ID makes Convert.ToInt32 throw, and the catch below
                        // shows that exception's message.
                        DataRowView viewplan = (DataRowView)this.dgvDataPlan.SelectedRows[0].DataBoundItem;
                        if (viewplan != null && viewplan.Row != null)
                        {
                            int iPlanID = Convert.ToInt32(viewplan.Row["PlanID"].ToString());
                            // ConfigurePlan's boolean picks the success or failure message. Both
                            // are shown with the Information icon, and neither changes the grid or
                            // the buttons.
                            if (oWylessService.ConfigurePlan(this.txtMEID.Text, iPlanID))
                            {
                                CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_MSG_DATAPLAN_UPDATE_SUCCESS"), m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_PROVISION_INFO_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_MSG_DATAPLAN_UPDATE_FAILED"), m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_PROVISION_INFO_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    else
                    {
                        CMessageBox.Show(GetCellularConnectionError(cellularConn), m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_INFO_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_INFO_INVALIDINI"), m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_INFO_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString("IDS_CAP_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Opens the plan selection topic from the form's help namespace; the topic name is read
        /// from the resource strings.
        /// </summary>
        private void btnPlanHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, m_oHelp.HelpNamespace, HelpNavigator.Topic, m_oResourceManger.GetResourceString("IDH_DATAPLAN_SELECT"));
        }

        /// <summary>
        /// Builds the schema of the in-memory plan table. Every column holds strings, including
        /// WaitTime and NumofRetries, which btnGetPlans_Click fills from int values. The column
        /// names must stay equal to the DataPropertyName values in CreateDataPlanTableView and the
        /// row keys used when loading and applying plans.
        /// </summary>
        private void InitializeDataPlanTable()
        {
            oDataTableDataPlan = new DataTable("DATAPLAN");

            DataColumn ColPlanID = new DataColumn();
            ColPlanID.DataType = System.Type.GetType("System.String");
            ColPlanID.ColumnName = "PlanID";
            ColPlanID.AutoIncrement = false;
            // PlanID and PlanSimpleName_2 are the only columns marked read-only; the others can be
            // changed.
            ColPlanID.ReadOnly = true;
            ColPlanID.Unique = false;

            DataColumn ColPlanSimpleName2 = new DataColumn();
            ColPlanSimpleName2.DataType = System.Type.GetType("System.String");
            ColPlanSimpleName2.ColumnName = "PlanSimpleName_2";
            ColPlanSimpleName2.AutoIncrement = false;
            ColPlanSimpleName2.ReadOnly = true;
            ColPlanSimpleName2.Unique = false;

            DataColumn ColPlanName2 = new DataColumn();
            ColPlanName2.DataType = System.Type.GetType("System.String");
            ColPlanName2.ColumnName = "PlanName_2";
            ColPlanName2.AutoIncrement = false;
            ColPlanName2.ReadOnly = false;
            ColPlanName2.Unique = false;

            DataColumn ColSimpleName = new DataColumn();
            ColSimpleName.DataType = System.Type.GetType("System.String");
            ColSimpleName.ColumnName = "SimpleName";
            ColSimpleName.AutoIncrement = false;
            ColSimpleName.ReadOnly = false;
            ColSimpleName.Unique = false;

            DataColumn ColMaxData = new DataColumn();
            ColMaxData.DataType = System.Type.GetType("System.String");
            ColMaxData.ColumnName = "MaxData";
            ColMaxData.AutoIncrement = false;
            ColMaxData.ReadOnly = false;
            ColMaxData.Unique = false;

            DataColumn ColMaxSMS = new DataColumn();
            ColMaxSMS.DataType = System.Type.GetType("System.String");
            ColMaxSMS.ColumnName = "MaxSMS";
            ColMaxSMS.AutoIncrement = false;
            ColMaxSMS.ReadOnly = false;
            ColMaxSMS.Unique = false;

            DataColumn ColPollRate = new DataColumn();
            ColPollRate.DataType = System.Type.GetType("System.String");
            ColPollRate.ColumnName = "PollRate";
            ColPollRate.AutoIncrement = false;
            ColPollRate.ReadOnly = false;
            ColPollRate.Unique = false;

            DataColumn ColWaitTime = new DataColumn();
            ColWaitTime.DataType = System.Type.GetType("System.String");
            ColWaitTime.ColumnName = "WaitTime";
            ColWaitTime.AutoIncrement = false;
            ColWaitTime.ReadOnly = false;
            ColWaitTime.Unique = false;

            DataColumn ColNumOfRetries = new DataColumn();
            ColNumOfRetries.DataType = System.Type.GetType("System.String");
            ColNumOfRetries.ColumnName = "NumofRetries";
            ColNumOfRetries.AutoIncrement = false;
            ColNumOfRetries.ReadOnly = false;
            ColNumOfRetries.Unique = false;

            oDataTableDataPlan.Columns.Add(ColPlanID);
            oDataTableDataPlan.Columns.Add(ColPlanSimpleName2);
            oDataTableDataPlan.Columns.Add(ColPlanName2);
            oDataTableDataPlan.Columns.Add(ColSimpleName);
            oDataTableDataPlan.Columns.Add(ColMaxData);
            oDataTableDataPlan.Columns.Add(ColMaxSMS);
            oDataTableDataPlan.Columns.Add(ColPollRate);
            oDataTableDataPlan.Columns.Add(ColWaitTime);
            oDataTableDataPlan.Columns.Add(ColNumOfRetries);

            // The grid columns are built right away, so the grid has its layout even before any
            // plans are loaded.
            CreateDataPlanTableView();
        }

        /// <summary>
        /// Clears and rebuilds the grid columns. The first three are hidden and carry PlanID and
        /// the raw names that Set Plan reads through the bound row. The six visible columns use
        /// localized headers and fixed widths, and all nine are read-only. It is called again on
        /// each plan load after the grid is unbound.
        /// </summary>
        private void CreateDataPlanTableView()
        {
            dgvDataPlan.Columns.Clear();

            DataGridViewTextBoxColumn indCol = new DataGridViewTextBoxColumn();
            indCol.HeaderText = "PlanID";
            indCol.DataPropertyName = "PlanID";
            indCol.ReadOnly = true;
            indCol.Visible = false;
            dgvDataPlan.Columns.Add(indCol);

            DataGridViewTextBoxColumn indCol2 = new DataGridViewTextBoxColumn();
            indCol2.HeaderText = "PlanSimpleName_2";
            indCol2.DataPropertyName = "PlanSimpleName_2";
            indCol2.ReadOnly = true;
            indCol2.Visible = false;
            dgvDataPlan.Columns.Add(indCol2);

            DataGridViewTextBoxColumn indCol3 = new DataGridViewTextBoxColumn();
            indCol3.HeaderText = "PlanName_2";
            indCol3.DataPropertyName = "PlanName_2";
            indCol3.ReadOnly = true;
            indCol3.Visible = false;
            dgvDataPlan.Columns.Add(indCol3);

            DataGridViewTextBoxColumn nameCol = new DataGridViewTextBoxColumn();
            nameCol.HeaderText = m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_PLAN_NAME");
            nameCol.DataPropertyName = "SimpleName";
            nameCol.Width = 175;
            nameCol.ReadOnly = true;
            dgvDataPlan.Columns.Add(nameCol);

            DataGridViewTextBoxColumn maxdataolCol = new DataGridViewTextBoxColumn();
            maxdataolCol.HeaderText = m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_MAX_DATA");
            maxdataolCol.DataPropertyName = "MaxData";
            maxdataolCol.Width = 110;
            maxdataolCol.ReadOnly = true;
            dgvDataPlan.Columns.Add(maxdataolCol);

            DataGridViewTextBoxColumn maxSMSolCol = new DataGridViewTextBoxColumn();
            maxSMSolCol.HeaderText = m_oResourceManger.GetResourceString("IDS_MSG_WIRELESS_MAX_SMS");
            maxSMSolCol.DataPropertyName = "MaxSMS";
            maxSMSolCol.Width = 110;
            maxSMSolCol.ReadOnly = true;
            dgvDataPlan.Columns.Add(maxSMSolCol);

            DataGridViewTextBoxColumn pollRatecol = new DataGridViewTextBoxColumn();
            pollRatecol.HeaderText = m_oResourceManger.GetResourceString("IDS_MSG_WIRLESS_POLL_RATE");
            pollRatecol.DataPropertyName = "PollRate";
            pollRatecol.Width = 95;
            pollRatecol.ReadOnly = true;
            dgvDataPlan.Columns.Add(pollRatecol);

            DataGridViewTextBoxColumn waittimecol = new DataGridViewTextBoxColumn();
            waittimecol.HeaderText = m_oResourceManger.GetResourceString("IDS_MSG_WIRLESS_WAIT_TIME");
            waittimecol.DataPropertyName = "WaitTime";
            waittimecol.Width = 95;
            waittimecol.ReadOnly = true;
            dgvDataPlan.Columns.Add(waittimecol);

            DataGridViewTextBoxColumn retriescol = new DataGridViewTextBoxColumn();
            retriescol.HeaderText = m_oResourceManger.GetResourceString("IDS_MSG_WIRLESS_NUM_RETRIES");
            retriescol.DataPropertyName = "NumofRetries";
            retriescol.ReadOnly = true;
            retriescol.Width = 90;
            dgvDataPlan.Columns.Add(retriescol);
        }

        /// <summary>
        /// Returns true only when the service and its WSServiceInfo both exist and the web service
        /// URL, user, password and partner ID are all non-empty. The checks run in that order and
        /// the first empty value returns false.
        /// </summary>
        private bool ValidateCellularService(CellularService service)
        {
            if (service != null && service.WSServiceInfo != null)
            {
                if (string.IsNullOrEmpty(service.WSServiceInfo.WebServiceURL))
                {
                    return false;
                }
                if (string.IsNullOrEmpty(service.WSServiceInfo.WSUser))
                {
                    return false;
                }
                if (string.IsNullOrEmpty(service.WSServiceInfo.WSPassword))
                {
                    return false;
                }
                if (string.IsNullOrEmpty(service.WSServiceInfo.WSPartnerID))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }
 
        /// <summary>
        /// Shows or hides the additional-info group and arranges its controls for the panel type.
        /// Showing it resizes the form to 650 and the panel page to 570, hides the voice, country
        /// code, character timeout and WSN system controls, and shows the time zone, daylight
        /// saving, time sync note and region controls.
        /// </summary>
        private void ToggleAddinfo(bool bShow)
        {
            if (bShow)
            {
                this.Height = 650;
                tbPanelData.Height = 570;
                this.grpvoice.Visible = false;

                this.cmbCountryCode.Visible = false;
                this.lblCountryCode.Visible = false;           
                this.lblCharTimeOut.Visible = false;
                this.txtCharTimeOut.Visible = false;
                this.lblWSNSystem.Visible = false;
                this.cmbWSNSystem.Visible = false;
                
                this.lblHoursUTC.Visible = true;
                cboTimeZone.Visible = true;
                this.lbldaylightsaving.Visible = true;
                this.cbodaylightsaving.Visible = true;
                this.tbNoteTimeSync.Visible = true;
                this.lblRegionName.Visible = true;
                this.txtRegionName.Visible = true;

                // The first-language and second-language controls are placed and shown only for
                // panel types 74 through 82. Every other type gets the two-row layout with a group
                // height of 98, and its language controls are not changed here.
                this.lblHoursUTC.Text = m_oResourceManger.GetResourceString("IDS_TRANSLATE_TIMEZONE");      

                //PAS & PAS SATEL need to re-use the frame for firstLanguage & second language
                if (m_oTemplateData.PanelType == 77 || m_oTemplateData.PanelType == 78 ||
                    m_oTemplateData.PanelType == 74 || m_oTemplateData.PanelType == 74 ||
                    m_oTemplateData.PanelType == 75 || m_oTemplateData.PanelType == 76 ||
                    m_oTemplateData.PanelType == 79 || m_oTemplateData.PanelType == 80 ||
                    m_oTemplateData.PanelType == 81 || m_oTemplateData.PanelType == 82)
                {
                    this.lblHoursUTC.Location = new System.Drawing.Point(5, 35);
                    this.cboTimeZone.Location = new System.Drawing.Point(190, 45);
                    this.lbldaylightsaving.Location = new System.Drawing.Point(6, 105);
                    this.cbodaylightsaving.Location = new System.Drawing.Point(190, 105);
                    this.lblRegionName.Location = new System.Drawing.Point(5, 80);
                    this.txtRegionName.Location = new System.Drawing.Point(190, 75);


                    this.lblFirstLanguage.Visible = true;
                    this.cboFirstLanguage.Visible = true;
                    this.lblSecondLanguage.Visible = true;
                    this.cboSecondLanguage.Visible = true;

                    this.lblFirstLanguage.Location = new System.Drawing.Point(400, 50);
                    this.cboFirstLanguage.Location = new System.Drawing.Point(540, 45);
                    this.lblSecondLanguage.Location = new System.Drawing.Point(400, 80);
                    this.cboSecondLanguage.Location = new System.Drawing.Point(540, 75);

                    this.grpAdditionalInfo.Height = 140;

                    // Types 74 to 76 and 79 to 82 only move the group up. Types 77 and 78 also
                    // shrink the form and the panel page by 40: for example, 650 becomes 610 and
                    // 570 becomes 530.
                    if (m_oTemplateData.PanelType == 74 || m_oTemplateData.PanelType == 75 ||
                        m_oTemplateData.PanelType == 76 || m_oTemplateData.PanelType == 79 ||
                        m_oTemplateData.PanelType == 80 || m_oTemplateData.PanelType == 81 ||
                        m_oTemplateData.PanelType == 82)
                    {
                        this.grpAdditionalInfo.Top = this.lblPanelVersion.Bottom - 40;
                    }
                    else
                    {
                        // PAS panels have mutiple language support to take advantage of the Pas selection
                        this.Height -= 40;
                        this.tbPanelData.Height -= 40;
                        this.grpAdditionalInfo.Top = this.lblPanelVersion.Bottom - 40;
                    }

                }
                else
                {
                    this.lblHoursUTC.Location = new System.Drawing.Point(5, 45);
                    this.cboTimeZone.Location = new System.Drawing.Point(190, 55);
                    this.lbldaylightsaving.Location = new System.Drawing.Point(400, 45);
                    this.cbodaylightsaving.Location = new System.Drawing.Point(540, 55);
                    this.grpAdditionalInfo.Height = 98;
                }

                //hide auto sync
                this.lblAutoSync.Visible = false;
                // The auto sync label and check box are hidden for every panel type whenever the
                // group is shown.
                this.chkAutoSync.Visible = false;

                // Types 69, 70, 72 and 73 hide the region name and place the group by its current
                // top: a top of exactly 341 moves to 365, and any other value moves to 400. This
                // runs after the language branch, so it overrides any top set there.
                if (m_oTemplateData.PanelType == 72 || m_oTemplateData.PanelType == 73 ||
                    m_oTemplateData.PanelType == 69 || m_oTemplateData.PanelType == 70)
                {
                    this.lblRegionName.Visible = false;
                    this.txtRegionName.Visible = false;

                    if (this.grpAdditionalInfo.Top == 341)
                    {
                        this.grpAdditionalInfo.Top = 365;
                    }
                    else
                    {
                        this.grpAdditionalInfo.Top = 400;
                    }
                }

                //when creating a new template without pannel identification
                if (m_bIsNewTemplate && m_oTemplateData.Template == "")
                {
                    // Only a new template with an empty Template string gets its time zone list
                    // and defaults rebuilt from the local machine's settings.
                    ReloadTimeZonesInUTC();
                }

                this.grpAdditionalInfo.Visible = true;
                this.grpAdditionalInfo.Enabled = true;
            }
            else
            {
                // Hiding disables the group as well. The form and panel sizes and the other
                // controls changed in the show branch are left as they were.
                this.grpAdditionalInfo.Visible = false;
                this.grpAdditionalInfo.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the time zone data tables, binds them to the time zone combo, and then selects
        /// the rows that match this machine's current UTC offset and daylight state. For a new,
        /// unidentified template it also fills the region name from the local zone name.
        /// </summary>
        private void ReloadTimeZonesInUTC()
        {
            this.cboTimeZone.Items.Clear();
            this.dataTable = new DataTable(EvoGuiConstants._TABLE_TIMEZONES);
            this.dataTZCountries = new DataTable(EvoGuiConstants._TABLE_TZ_COUNTRIES);
            // The three tables are replaced with new empty tables before SetDataInUTC runs, so
            // rows from an earlier call are not carried over.
            this.dataComplete = new DataTable(EvoGuiConstants._TABLE_TZ_COMPLETE);

            SetDataInUTC();

            string[] arrcolumn = { "UTC", EvoGuiConstants._align_timezone_datatable_UTCoffset };

            cboTimeZone.SourceDataString = arrcolumn;
            cboTimeZone.SourceDataTable = this.dataTable;
            // The cached culture data is cleared before the local offset is read, so a time zone
            // change made while the application runs is picked up.
            System.Globalization.CultureInfo.CurrentCulture.ClearCachedData();
            TimeSpan tsUtcOffsetTimeSpan = System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            string hours = tsUtcOffsetTimeSpan.Hours.ToString("00");
            // Hours and minutes are formatted to two digits, and the sign is removed from the
            // minutes only. For example, an offset of -05:30 gives hours "-05" and minutes "30".
            string minutes = tsUtcOffsetTimeSpan.Minutes.ToString("00").Replace("-", "");

            // A daylight value of 0 selects the first daylight saving entry and any other value
            // selects the second. A value of 2 also lowers the hour by one: a +02:00 offset
            // becomes "01".
            uint result = TimeZoneInformation.GetCurrentdaylightFromTZ;
            if (result == 0)
            {
                this.cbodaylightsaving.SelectedIndex = 0;
            }
            else
            {
                this.cbodaylightsaving.SelectedIndex = 1;
            }
            if (result == 2)
            {
                hours = (tsUtcOffsetTimeSpan.Hours - 1).ToString("00");
            }
            string expression = "";

            //This is to get (UTC Time Zone Name)
            string timezoneregex = EvoGuiConstants._timezone_regex;


            // The regex match on the local zone display name is used in two places: the zero-hour
            // case compares it to "UTC", and the region lookup below removes it from the name.
            Match UTCName = Regex.Match(TimeZoneInfo.Local.DisplayName, timezoneregex, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);

            // The branch is chosen from the unadjusted offset hours, while the text uses the
            // adjusted hours. For example, offset 0 with daylight value 2 gives hours "-01", and
            // the zero-hour branch then takes the minus form unless the zone name matched "UTC".
            if (tsUtcOffsetTimeSpan.Hours < 0)
            {
                expression = EvoGuiConstants._UTC_MINUS + hours + EvoGuiConstants._UTC_COLON + minutes + EvoGuiConstants._CONST_CHAR_RIGHT_BRACKET;
            }
            else if (tsUtcOffsetTimeSpan.Hours > 0)
            {
                expression = EvoGuiConstants._UTC_PLUS + hours + EvoGuiConstants._UTC_COLON + minutes + EvoGuiConstants._CONST_CHAR_RIGHT_BRACKET;
            }
            else if (tsUtcOffsetTimeSpan.Hours == 0)
            {
                if (UTCName.Value == "UTC")
                {
                    expression = EvoGuiConstants._UTC_EQUAL_ZERO;
                }
                else if (Convert.ToInt32(hours) < 0)
                {
                    expression = EvoGuiConstants._UTC_MINUS + hours + EvoGuiConstants._UTC_COLON + minutes + EvoGuiConstants._CONST_CHAR_RIGHT_BRACKET;
                }
                else
                {
                    expression = EvoGuiConstants._UTC_PLUS + hours + EvoGuiConstants._UTC_COLON + minutes + EvoGuiConstants._CONST_CHAR_RIGHT_BRACKET;
                }
            }
            else
            {
                expression = EvoGuiConstants._UTC_EQUAL_ZERO;
            }

            // The time zone table rows whose offset column exactly equals the built expression are
            // kept in drsearch for ApplyView.
            drsearch = this.dataTable.Select(EvoGuiConstants._align_timezone_datatable_UTCoffset + "='" + expression + "'");
            ApplyView();


            if (m_bIsNewTemplate && m_oTemplateData.Template == "")
            {
                try
                {
                    // The region candidate is the local display name with the regex match and the
                    // text "Time Zone" removed. It is trimmed and compared with the values in the
                    // region dictionary, and the first exact match becomes the region name.
                    string new_timezone = TimeZoneInfo.Local.DisplayName.ToString().Replace(UTCName.Value, "").ToString().Replace("Time Zone", "");
                    foreach (KeyValuePair<int, string> k in CGlobalSettings._tzRegions)
                    {
                        if (k.Value.ToString() == new_timezone.Trim())
                        {
                            this.txtRegionName.Text = new_timezone.Trim(); //Set the New DST Region Name as default.
                            break;
                        }
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Both language handlers pass the combo box's control Name. DisplayCustomTextField relies
        /// on the names "cboFirstLanguage" and "cboSecondLanguage" to decide which one changed.
        /// </summary>
        private void OnFirstLanguageChange(object sender, System.EventArgs e)
        {
            DisplayCustomTextField(cboFirstLanguage.Name,cboFirstLanguage.SelectedItem.ToString());
        }

        private void OnSecondLanguageChange(object sender, System.EventArgs e)
        {
            DisplayCustomTextField(cboSecondLanguage.Name,cboSecondLanguage.SelectedItem.ToString());
        }

        /// <summary>
        /// Opens the custom text dialog for the chosen language unless m_bLoadFirstTime is set. An
        /// error result puts the combo back to its previously accepted index. Any other result is
        /// stored as that language's custom text code and the new index becomes the accepted one.
        /// </summary>
        private void DisplayCustomTextField(string comboboxname, string language)
        {
            try
            {
                if (!m_bLoadFirstTime)
                {
                    CustomTextField customTextField = new CustomTextField(language);
                    int res = customTextField.DisplayDialog();
                    if (res == (int)CResultCode.RESULT_CODE_ERROR)
                    {
                        if (comboboxname == "cboFirstLanguage")
                        {
                            // The flag is raised around the index reset because setting
                            // SelectedIndex can raise the change event again. With the flag set,
                            // that nested call skips the dialog, and the flag is cleared
                            // afterwards.
                            m_bLoadFirstTime = true;
                            cboFirstLanguage.SelectedIndex = m_previousFirstLangIndex;
                            m_bLoadFirstTime = false;
                        }
                        else
                        {
                            // Any name other than "cboFirstLanguage" is treated as the second
                            // combo when restoring after an error.
                            m_bLoadFirstTime = true;
                            cboSecondLanguage.SelectedIndex = m_previousSecondLangIndex;
                            m_bLoadFirstTime = false;
                        }
                    }
                    else
                    {
                        if (comboboxname == "cboFirstLanguage")
                        {
                            m_oTemplateData.FirstLanguageCustomText = res;
                            m_previousFirstLangIndex = cboFirstLanguage.SelectedIndex;
                        }
                        else if (comboboxname == "cboSecondLanguage")
                        {
                            m_oTemplateData.SecondLanguageCustomText = res;
                            m_previousSecondLangIndex = cboSecondLanguage.SelectedIndex;
                        }

                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the register button text and refreshes the cloud status labels. From another
        /// thread, only the button text, wait indicator and button enablement are marshalled to the
        /// UI thread with BeginInvoke, and the license and connection labels are left unchanged.
        /// </summary>
        private void SetCBSButtonText(string value)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new EventHandler((s, args) =>
                    {
                        this.btnRegister.Text = value;
                        pbCBSStatusWait.Visible = false;
                        // Register and Refresh are enabled only when editing is allowed and the
                        // product ID, once trimmed, is not empty.
                        btnRegister.Enabled = m_bAllowDataEdit;
                        btnRefresh.Enabled = m_bAllowDataEdit;
                        if (m_bAllowDataEdit)
                        {
                            btnRegister.Enabled = (txtPanelProductID.Text.Trim() != String.Empty);
                            btnRefresh.Enabled = (txtPanelProductID.Text.Trim() != String.Empty);
                        }
                    }));
                }
                else
                {
                    
                    this.btnRegister.Text = value;
                    pbCBSStatusWait.Visible = false;
                    btnRegister.Enabled = m_bAllowDataEdit;
                    btnRefresh.Enabled = m_bAllowDataEdit;
                    if (m_bAllowDataEdit)
                    {
                        btnRegister.Enabled = (txtPanelProductID.Text.Trim() != String.Empty);
                        btnRefresh.Enabled = (txtPanelProductID.Text.Trim() != String.Empty);
                    }

                    // An already registered template shows the registered text with no network
                    // calls and goes straight to the connection label at the end.
                    if (registered)
                    {
                        lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("IDS_CBSREGISTERED");
                    }
                    else
                    {
                        CloudRestfulService oCloudService = new CloudRestfulService();
                        oCloudService.ProtocolVersion = EvoGuiConstants._WEB_SERVICE_CLOUD_VERSION;
                        oCloudService.ClientID = EvoGuiConstants._WEB_SERVICE_CLOUD_CLIENTID;

                        WebProxyTest objWebProxyTest = new WebProxyTest();

                        WSStateInfo wsInfo = GetCBSInformation();
                        // The proxy is tested first, using the settings from GetCBSInformation.
                        // Any status other than connected is handed to
                        // ConvertProxystatustoCBSStatus, and the method returns without touching
                        // the connection label below.
                        WebProxyTest.ProxyConnectionStatus eStatus = objWebProxyTest.TestProxyConnection(false, wsInfo.UseProxy, wsInfo.ProxyURL, wsInfo.ProxyPort, wsInfo.UseDefaultCredentials, wsInfo.ProxyUser, wsInfo.ProxyPassword, wsInfo.ProxyDomain);

                        if (eStatus != WebProxyTest.ProxyConnectionStatus.CONNECT_STATUS_CONNECTED)
                        {
                            ConvertProxystatustoCBSStatus(eStatus);
                            return;
                        }


                        oCloudService.GetOnlyCBSDetails(GetCBSInformation());
                        string sFaultMessage = string.Empty;

                        CloudRestfulService.CloudConnectionStatus cbsStatus = CloudRestfulService.CloudConnectionStatus.CONNECT_ERROR_NOT_CONNECTED;
                        // The cloud connection status is returned through the ref argument,
                        // starting from not connected. Panel details are requested for the product
                        // ID only when that status is connected.
                        oCloudService.TestCloudConnection(ref sFaultMessage, ref cbsStatus);

                        JSONPanelDetail cloudPanelDetails = null;
                        if (cbsStatus == CloudRestfulService.CloudConnectionStatus.CONNECT_STATUS_CONNECTED)
                        {
                            cloudPanelDetails = oCloudService.GetCloudPanelDetails(txtPanelProductID.Text);
                        }
                        else
                        {
                            lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("IDS_CBSEXPIRED");
                            lblConnectStatusValue.Text = m_oResourceManger.GetResourceString("IDS_CBSINVALID");
                            return;
                        }

                        if (cbsStatus == CloudRestfulService.CloudConnectionStatus.CONNECT_CBS_INVALID_EMAIL)
                        {
                            lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("IDS_CBSNOTREGISTER");
                            return;
                        }
                       
                        // Details that were found for a template with neither a license expiry nor
                        // the registered flag are shown as not registered.
                        if ((null != cloudPanelDetails) && !(m_oTemplateData.AccountPanelMappingData.LicenseExpire.HasValue || m_oTemplateData.AccountPanelMappingData.IsRegistered))
                        {
                            lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("IDS_CBSNOTREGISTER");
                            return;
                        }


                        // No panel details clears the license text and marks the connection
                        // invalid, then returns.
                        if (null == cloudPanelDetails)
                        {
                            lblLicenseStatusValue.Text = "";
                            lblConnectStatusValue.Text = m_oResourceManger.GetResourceString("IDS_CBSINVALID");
                            return;
                        }
                        
                        if (m_oTemplateData.AccountPanelMappingData.LicenseExpire != null)
                        {
                            // An expiry that is today or later shows the days left. Expiry in
                            // three days gives 3 and the valid text; expiry today gives 0 and the
                            // third valid text. An earlier date shows expired, and no expiry
                            // leaves the license label unchanged.
                            if (m_oTemplateData.AccountPanelMappingData.LicenseExpire >= DateTime.Now.Date)
                            {
                                DateTime expDate = Convert.ToDateTime(m_oTemplateData.AccountPanelMappingData.LicenseExpire.ToString());
                                double totalDays = (expDate - DateTime.Now.Date).TotalDays;


                                if (totalDays > 0)
                                {
                                    this.lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("IDS_CBSEVALVALID") + totalDays.ToString() + m_oResourceManger.GetResourceString("IDS_CBSEVALVALID2");
                                }
                                else 
                                {
                                    this.lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("IDS_CBSEVALVALID3");
                                }
                            }
                            else
                            {
                                lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("IDS_CBSEXPIRED");
                            }
                        }
                    }
                    // The connection label is set here only on paths that did not return early:
                    // valid only when the template is both registered and connected, invalid
                    // otherwise.
                    if (m_oTemplateData.AccountPanelMappingData.IsRegistered && m_oTemplateData.AccountPanelMappingData.IsConnected)
                    {
                        lblConnectStatusValue.Text = m_oResourceManger.GetResourceString("IDS_CBSVALID");
                    }
                    else
                    {
                        lblConnectStatusValue.Text = m_oResourceManger.GetResourceString("IDS_CBSINVALID");
                    }
                    
                }
            }

            catch (Exception)
            {

                // On any exception the wait indicator is hidden and the buttons are re-enabled by
                // the same rule as above. No message is shown, and the labels keep whatever they
                // had been set to.
                pbCBSStatusWait.Visible = false;
                btnRegister.Enabled = m_bAllowDataEdit;
                btnRefresh.Enabled = m_bAllowDataEdit;
                if (m_bAllowDataEdit)
                {
                    btnRegister.Enabled = (txtPanelProductID.Text.Trim() != String.Empty);
                    btnRefresh.Enabled = (txtPanelProductID.Text.Trim() != String.Empty);
                }
            }
        }


    }
}
