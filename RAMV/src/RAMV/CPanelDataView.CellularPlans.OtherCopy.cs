/*
 * Handles the cellular data-plan buttons and the additional-info layout of the panel data dialog.
 * Each cellular handler builds an RPSCellular.CellularService from an INI file under the startup
 * folder and loads details for the logged-in operator's GUID. It checks the service with
 * ValidateCellularService and TestService and shows a resource message when either check fails.
 * Plan enumeration fills the shared oDataTableDataPlan and binds it to dgvDataPlan; Set Plan reads
 * the selected grid row back and, after ConfigurePlan succeeds, copies it into m_oPanelData;
 * activation refills the same table with plans for the MEID's radio type and passes it to
 * ActivateRadioForm. InitializeDataPlanTable must have created that table's columns before any of
 * these fill it, and ToggleAddinfo positions the time zone, region and language controls by panel
 * type, calling ReloadTimeZonesInUTC for new untemplated panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RAMV.DataStorage;
using RAMV.UTIL;
using RAMV.Interoplib;
using System.Text.RegularExpressions;
using System.Globalization;

using RAMV.GlobalSettings;
using RAMV.ExceptionHandler;
using RAMV.ExportLibrary;
using RAMVMain;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        /// <summary>
        /// Fills the plan grid from the cellular service. Set Plan is disabled first and only
        /// re-enabled once a full enumeration has bound and selected a row, so it stays disabled
        /// after any warning, failure or exception on this path.
        /// </summary>
        private void btnGetPlans_Click(object sender, EventArgs e)
        {
            btnSetPlan.Enabled = false;
            // This check runs before the wait cursor is set, so returning here leaves no cursor to
            // restore.
            if(txtMEID.Text == null || txtMEID.Text.Length == 0)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Resources.In13Assistant.kID_STR_CELLCONNECTNULLORENPTY, RAMV.Resources.In13Assistant.kID_STR_ASSISTANT), RAMV.Resources.In13Assistant.kID_STR_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The cursor is changed before the try block, and the finally block restores it on
            // every exit from the try, including both explicit returns and the catch.
            this.Cursor = Cursors.WaitCursor;
            string strWyResult = string.Empty;
            try
            {
                // The path is a plain concatenation of the startup folder and a resource file
                // name, with no separator added between them.
                string INIPath1 = CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.StartupPath) + RAMV.Resources.In11Operator.kID_STR_CELL_TRANS;
                RPSCellular.CellularService WYRAssistant = new RPSCellular.CellularService();
                WYRAssistant.INIPath = INIPath1;
                // The same three setup steps (INI path, operator details by GUID, then validation
                // and TestService) recur in btnSetPlan_Click and btnCellularActivate_Click.
                WYRAssistant.GetWylessDetails(m_oLoggedInOperatorData.GUID);

                if (ValidateCellularService(WYRAssistant))
                {
                    // Starting at kFail means the warning branch below is taken, with the message
                    // from GetCellularConnectionError, unless TestService reports kOK.
                    RPSCellular.Cellular.WSConnectionStatus enServStatus = RPSCellular.Cellular.WSConnectionStatus.kFail;
                    if (WYRAssistant != null)
                        enServStatus = WYRAssistant.TestService(ref strWyResult, false);
                    if (WYRAssistant != null && enServStatus == RPSCellular.Cellular.WSConnectionStatus.kOK)
                    {
                        string meid2 = txtMEID.Text.Trim();
                        // dataPlanID stays 0 here; it is both the argument to EnumeratePlans and
                        // the ID matched when choosing which row to select after filling.
                        int dataPlanID = 0;
                        // The grid is detached before the table is cleared and refilled, and it is
                        // rebound only after every row has been added.
                        dgvDataPlan.DataSource = null;
                        oDataTableDataPlan.Rows.Clear();
                        CreateDataPlanTableView();
                        RPSCellular.CellularDataPlan[] planList = WYRAssistant.EnumeratePlans(dataPlanID);
                        int curIdx = -1;
                        int idx = 0;
                        // The lookup maps a plan's DataPlanMax to poll rate, ack wait and retry
                        // values for the rows built below.
                        m_oDataplanLookup = DataPlanLookup.GetInstance();
                        foreach (RPSCellular.CellularDataPlan plan in planList)
                        {
                            string sInfo = string.Format("Plan ID: {0}, Name: {1}, Data Plan Max: {2}, SMS Max: {3}",
                            plan.PlanID, plan.SimpleName, plan.DataPlanMax.ToString(), plan.SMSMax.ToString());
                            DataRow newRow = oDataTableDataPlan.NewRow();

                            // The display name falls back in order: SimpleName, then Name, then
                            // the PlanID text. For example, a plan with SimpleName "" and Name ""
                            // shows its PlanID.
                            newRow[RAMV.Resources.In00Common.kID_STR_DATA_PLAN_NAME] = plan.SimpleName;
                            if (newRow[RAMV.Resources.In00Common.kID_STR_DATA_PLAN_NAME].ToString() == string.Empty)
                                newRow[RAMV.Resources.In00Common.kID_STR_DATA_PLAN_NAME] = plan.Name;
                            if (newRow[RAMV.Resources.In00Common.kID_STR_DATA_PLAN_NAME].ToString() == string.Empty)
                                newRow[RAMV.Resources.In00Common.kID_STR_DATA_PLAN_NAME] = plan.PlanID.ToString();

                            // PlanID is kept as text; btnSetPlan_Click converts it back with
                            // Convert.ToInt32 before calling ConfigurePlan.
                            newRow[RAMV.Resources.In13Assistant.kID_STR_PLANID] = plan.PlanID.ToString();
                            newRow[RAMV.Resources.In00Common.kID_STR_SIMPLENAME] = plan.SimpleName ?? string.Empty;
                            newRow[RAMV.Resources.In00Common.kID_STR_NAME] = plan.Name.ToString();
                            newRow[RAMV.Resources.In00Common.kID_STR_DATAPLANMAX] = plan.DataPlanMax.ToString();
                            newRow[RAMV.Resources.In00Common.kID_STR_SMSMAX] = plan.SMSMax.ToString();
                            newRow[RAMV.Resources.In00Common.kID_STR_NAME] = plan.Name.ToString();

                            // These defaults stay in the row when the PlanID equals
                            // kID_STR_DEFAULT or when the lookup has no entry for the plan's
                            // DataPlanMax.
                            string poll = kID_STR_DEFAULT;
                            int ack = 0;
                            int retry = 0;

                            if(plan.PlanID != kID_STR_DEFAULT)
                            {
                                // The lookup is keyed by DataPlanMax and not by plan ID, so two
                                // plans with the same DataPlanMax receive the same poll, ack and
                                // retry values.
                                CCellularDataPlan lookupPlan = m_oDataplanLookup.GetDataPlanLookup(plan.DataPlanMax);
                                if(lookupPlan != null)
                                {
                                    poll = lookupPlan.PollRate;
                                    ack = lookupPlan.AckWaitTime;
                                    retry = lookupPlan.RetryCount;
                                }
                            }

                            // Every column of the table is typed as a string in
                            // InitializeDataPlanTable, so the integer ack and retry values are
                            // stored as their text.
                            newRow[RAMV.Resources.In00Common.kID_STR_POLLRATE] = poll;
                            newRow[RAMV.Resources.In00Common.kID_STR_ACKWAIT] = ack;
                            newRow[RAMV.Resources.In00Common.kID_STR_RETRY] = retry;

                            oDataTableDataPlan.Rows.Add(newRow);

                            
                            // The last plan whose ID equals dataPlanID becomes the selected row; a
                            // non-numeric PlanID matches none.
                            int nParsedPlanID;
                            if (int.TryParse(plan.PlanID, out nParsedPlanID) && nParsedPlanID == dataPlanID)
                                curIdx = idx;
                            // idx counts every plan added, so curIdx is always a row index into
                            // oDataTableDataPlan.
                            ++idx;
                        }
                        dgvDataPlan.DataSource = oDataTableDataPlan;
                        // With no matching ID, the last row is chosen. For example, 5 rows give
                        // curIdx 4, while an empty table leaves curIdx at 0.
                        if(curIdx == -1)
                        {
                            curIdx = oDataTableDataPlan.Rows.Count;
                            if (curIdx > 0)
                                curIdx -= 1;
                        }
                        // Grid row order matches table row order here, because the table was bound
                        // just above with no sort applied.
                        dgvDataPlan.Rows[curIdx].Selected = true;
                        btnSetPlan.Enabled = true;
                        CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Resources.In13Assistant.kID_STR_PLANENUMERATED,
                            RAMV.Resources.In13Assistant.kID_STR_PLANENUMERATED_MSG),
                            m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_INFORMATION,
                            RAMV.Resources.In00Common.kID_STR_INFORMATION_MSG), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                        CMessageBox.Show(GetCellularConnectionError(enServStatus),
                        m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_INFORMATION, RAMV.Resources.In00Common.kID_STR_INFORMATION_MSG), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Resources.In11Operator.kID_STR_CELL_SERV_ENABLED_FAILED, RAMV.Resources.In11Operator.kID_STR_CELL_SERV_ENABLED_FAILED_MSG),
                        m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_INFORMATION, RAMV.Resources.In00Common.kID_STR_INFORMATION_MSG), MessageBoxButtons.OK, MessageBoxIcon.Warning);

              return;

            }
            catch (Exception f)
            {
                CMessageBox.Show(f.Message, m_oResourceManger.GetResourceString(RAMV.Resources.In11Operator.kID_STR_ERROR, RAMV.Resources.In11Operator.kID_STR_ERROR_MSG), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Configures the plan in the selected grid row for the typed MEID through the cellular
        /// service. Both the MEID check and the selection check run before the cursor changes.
        /// </summary>
        private void btnSetPlan_Click(object sender, EventArgs e)
        {
            if (txtMEID.Text == null || txtMEID.Text.Length == 0)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Resources.In13Assistant.kID_STR_CELLCONNECTNULLORENPTY, RAMV.Resources.In13Assistant.kID_STR_ASSISTANT),
                    m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_INFORMATION, RAMV.Resources.In00Common.kID_STR_INFORMATION_MSG), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A null SelectedRows collection or an empty selection both stop the handler with the
            // same warning.
            if (dgvDataPlan.SelectedRows == null || (dgvDataPlan.SelectedRows != null && dgvDataPlan.SelectedRows.Count <= 0))
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Resources.In13Assistant.kID_STR_SELECTPLANSLIST, RAMV.Resources.In13Assistant.kID_STR_SELECTPLANSLIST_MSG),
                    m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_INFORMATION, RAMV.Resources.In00Common.kID_STR_INFORMATION_MSG),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            string strWyResult = string.Empty;
            try
            {
                string INIPath1 = CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.StartupPath) + RAMV.Resources.In11Operator.kID_STR_CELL_TRANS;
                RPSCellular.CellularService WYRAssistant = new RPSCellular.CellularService();
                WYRAssistant.INIPath = INIPath1;
                WYRAssistant.GetWylessDetails(m_oLoggedInOperatorData.GUID);

                if (ValidateCellularService(WYRAssistant))
                {
                    RPSCellular.Cellular.WSConnectionStatus enServStatus = RPSCellular.Cellular.WSConnectionStatus.kFail;
                    if (WYRAssistant != null)
                        enServStatus = WYRAssistant.TestService(ref strWyResult, false);
                    if (WYRAssistant != null && enServStatus == RPSCellular.Cellular.WSConnectionStatus.kOK)
                    {
                        // Only the first selected row is used. Its bound item is a DataRowView
                        // because the grid is bound to oDataTableDataPlan. If the row has no bound
                        // item, nothing is configured and no message is shown.
                        DataRowView selection = (DataRowView)dgvDataPlan.SelectedRows[0].DataBoundItem;
                        DataRow  row = null;
                        if(selection != null && selection.Row != null)
                        {
                            row = selection.Row;
                            // A PlanID that is not an integer throws here, and the catch block
                            // shows the error before anything is configured.
                            int planID = Convert.ToInt32(row[RAMV.Resources.In13Assistant.kID_STR_PLANID].ToString());
                            // The local panel data is changed only after ConfigurePlan returns
                            // true, so a refused configuration leaves m_oPanelData as it was.
                            if(WYRAssistant.ConfigurePlan(txtMEID.Text, planID))
                            {
                                //saving details
                                m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanID = row[RAMV.Resources.In13Assistant.kID_STR_PLANID].ToString();
                                // DataPlanMax and SMSMax go back from their string columns to
                                // integers with int.Parse. Each field is written to the
                                // CellularData entry at the connector combo's current index, so
                                // that combo needs a selection that indexes into CellularData.
                                m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanMax = int.Parse(row[RAMV.Resources.In00Common.kID_STR_DATAPLANMAX].ToString());
                                m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].SMSMax = int.Parse(row[RAMV.Resources.In00Common.kID_STR_SMSMAX].ToString());
                                // DataPlanName is taken from the Name column, not from the
                                // display-name column that holds the fallback text.
                                m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].SimpleName = row[RAMV.Resources.In00Common.kID_STR_SIMPLENAME].ToString();
                                m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanName = row[RAMV.Resources.In00Common.kID_STR_NAME].ToString();

                                CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Resources.In13Assistant.kID_STR_DATAPLANCONFIGSUCCESS, RAMV.Resources.In13Assistant.kID_STR_DATAPLANCONFIGSUCCESS_MSG),
                                    m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_INFORMATION, RAMV.Resources.In00Common.kID_STR_INFORMATION_MSG),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                // A false return from ConfigurePlan is reported with an
                                // Information icon, and the saved panel data is left untouched.
                                CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Resources.In13Assistant.kID_STR_DATAPLANCONFIGFAIL, RAMV.Resources.In13Assistant.kID_STR_DATAPLANCONFIGFAIL_MSG),
                                    m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_INFORMATION, RAMV.Resources.In00Common.kID_STR_INFORMATION_MSG),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    else
                        CMessageBox.Show(GetCellularConnectionError(enServStatus),
                        m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_INFORMATION, RAMV.Resources.In00Common.kID_STR_INFORMATION_MSG), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Resources.In11Operator.kID_STR_CELL_SERV_ENABLED_FAILED, RAMV.Resources.In11Operator.kID_STR_CELL_SERV_ENABLED_FAILED_MSG),
                        m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_INFORMATION, RAMV.Resources.In00Common.kID_STR_INFORMATION_MSG), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;

            }
            catch (Exception f)
            {
                // As in btnGetPlans_Click, the exception message is shown directly, and the
                // finally block restores the cursor.
                CMessageBox.Show(f.Message,
                    m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_ERROR, RAMV.Resources.In00Common.kID_STR_MSG_ERROR),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Opens the help file at the topic whose name is the panel-configuration resource string.
        /// </summary>
        private void btnPlanHelp_Click(object sender, EventArgs e)
        {

            Help.ShowHelp(this, m_oHelp.HelpNamespace, HelpNavigator.Topic, m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_PANELCFG, RAMV.Resources.In00Common.kID_STR_PANELCFG_MSG));
        }

        /// <summary>
        /// Creates oDataTableDataPlan with nine string columns and then calls
        /// CreateDataPlanTableView. This must run before any handler here calls Rows.Clear or
        /// NewRow on the table.
        /// </summary>
        private void InitializeDataPlanTable()
        {
            oDataTableDataPlan = new DataTable(RAMV.Resources.In13Assistant.kID_STR_MVX_PLANSTABLE);

            DataColumn workCol = new DataColumn();
            // Each column's type is resolved from a resource type-name string through Type.GetType
            // rather than written as typeof.
            workCol.DataType = System.Type.GetType(RAMV.Resources.In00Common.kID_STR_SYSTEM_STRING);
            workCol.ColumnName = RAMV.Resources.In13Assistant.kID_STR_PLANID;
            workCol.AutoIncrement = false;
            // PlanID and SimpleName are read-only. The fill loops set them on rows returned by
            // NewRow, before Rows.Add.
            workCol.ReadOnly = true;
            // Unique is false, so duplicate plan IDs from the service are kept as separate rows.
            workCol.Unique = false;

            DataColumn workCol1 = new DataColumn();
            workCol1.DataType = System.Type.GetType(RAMV.Resources.In00Common.kID_STR_SYSTEM_STRING);
            workCol1.ColumnName = RAMV.Resources.In00Common.kID_STR_SIMPLENAME;
            workCol1.AutoIncrement = false;
            workCol1.ReadOnly = true;
            workCol1.Unique = false;

            DataColumn workCol3 = new DataColumn();
            workCol3.DataType = System.Type.GetType(RAMV.Resources.In00Common.kID_STR_SYSTEM_STRING);
            workCol3.ColumnName = RAMV.Resources.In00Common.kID_STR_NAME;
            workCol3.AutoIncrement = false;
            workCol3.ReadOnly = false;
            workCol3.Unique = false;

            //this is just to share the same name at all places
            DataColumn workCol2 = new DataColumn();            
            workCol2.DataType = System.Type.GetType(RAMV.Resources.In00Common.kID_STR_SYSTEM_STRING);
            workCol2.ColumnName = RAMV.Resources.In00Common.kID_STR_DATA_PLAN_NAME;
            workCol2.AutoIncrement = false;
            workCol2.ReadOnly = false;
            workCol2.Unique = false;

            DataColumn workCol4 = new DataColumn();
            workCol4.DataType = System.Type.GetType(RAMV.Resources.In00Common.kID_STR_SYSTEM_STRING);
            workCol4.ColumnName = RAMV.Resources.In00Common.kID_STR_DATAPLANMAX;
            workCol4.AutoIncrement = false;
            workCol4.ReadOnly = false;
            workCol4.Unique = false;

            DataColumn workCol5 = new DataColumn();
            workCol5.DataType = System.Type.GetType(RAMV.Resources.In00Common.kID_STR_SYSTEM_STRING);
            workCol5.ColumnName = RAMV.Resources.In00Common.kID_STR_SMSMAX;
            workCol5.AutoIncrement = false;
            workCol5.ReadOnly = false;
            workCol5.Unique = false;

            DataColumn workCol6 = new DataColumn();
            workCol6.DataType = System.Type.GetType(RAMV.Resources.In00Common.kID_STR_SYSTEM_STRING);
            workCol6.ColumnName = RAMV.Resources.In00Common.kID_STR_POLLRATE;
            workCol6.AutoIncrement = false;
            workCol6.ReadOnly = false;
            workCol6.Unique = false;

            DataColumn workCol7 = new DataColumn();
            workCol7.DataType = System.Type.GetType(RAMV.Resources.In00Common.kID_STR_SYSTEM_STRING);
            workCol7.ColumnName = RAMV.Resources.In00Common.kID_STR_ACKWAIT;
            workCol7.AutoIncrement = false;
            workCol7.ReadOnly = false;
            workCol7.Unique = false;

            DataColumn workCol8 = new DataColumn();
            workCol8.DataType = System.Type.GetType(RAMV.Resources.In00Common.kID_STR_SYSTEM_STRING);
            workCol8.ColumnName = RAMV.Resources.In00Common.kID_STR_RETRY;
            workCol8.AutoIncrement = false;
            workCol8.ReadOnly = false;
            workCol8.Unique = false;

            // Columns are added in the order PlanID, SimpleName, Name, data-plan name,
            // DataPlanMax, SMSMax, poll rate, ack wait, retry. workCol3 goes in before workCol2,
            // so the column order does not follow the variable numbering.
            oDataTableDataPlan.Columns.Add(workCol);
            oDataTableDataPlan.Columns.Add(workCol1);
            oDataTableDataPlan.Columns.Add(workCol3);
            oDataTableDataPlan.Columns.Add(workCol2);
            oDataTableDataPlan.Columns.Add(workCol4);
            oDataTableDataPlan.Columns.Add(workCol5);
            oDataTableDataPlan.Columns.Add(workCol6);
            oDataTableDataPlan.Columns.Add(workCol7);
            oDataTableDataPlan.Columns.Add(workCol8);

            CreateDataPlanTableView();
        }

        /// <summary>
        /// Shows or hides the additional-info group. With bShow false, only the group is hidden and
        /// disabled; form size and the other controls keep whatever this method last set.
        /// </summary>
        private void ToggleAddinfo(Boolean bShow)
        {
            if (bShow == true)
            {
              
                    // Heights are set to absolute values each time the group is shown, so the
                    // 40-pixel reduction further down starts from 650 and 575 and does not
                    // accumulate over repeated calls.
                    this.Height = 650;
                    tbPanelData.Height = 575;
              
                // Voicemail, country code, character timeout and WSN system controls are hidden,
                // while the time zone, daylight saving, time-sync note and region controls are
                // shown.
                grpvoicemail.Visible = false;
                cmbCountryCode.Visible = false;
                lblCountryCode.Visible = false;
                lblCharTimeOut.Visible = false;
                txtCharTimeOut.Visible = false;
                lblWSNSystem.Visible = false;
                cmbWSNSystem.Visible = false;
                lblHoursUTC.Visible = true;
                cbotimezone.Visible = true;
                lbldaylightsaving.Visible = true;
                cbodaylightsaving.Visible = true;
                tbNoteTimeSync.Visible = true;
                lblRegionName.Visible = true;
                txtRegionName.Visible = true;

                lblHoursUTC.Text = m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_TIMEZONE, RAMV.Resources.In00Common.kID_STR_TIMEZONE_MSG);
                // For the nine PanelType values listed, the time zone, daylight saving and region
                // controls are stacked in the left column, both language selectors are shown on
                // the right, and the group is 140 high.
                if ( m_oPanelData.PanelType  == 74 || m_oPanelData.PanelType == 75 || m_oPanelData.PanelType == 76 ||
                    m_oPanelData.PanelType == 79 || m_oPanelData.PanelType == 80 || m_oPanelData.PanelType == 81 ||
                    m_oPanelData.PanelType == 82 || m_oPanelData.PanelType == 77 || m_oPanelData.PanelType == 78)
                {
                    lblHoursUTC.Location = new System.Drawing.Point(5, 35);
                    cbotimezone.Location = new System.Drawing.Point(190,45);
                    lbldaylightsaving.Location = new System.Drawing.Point(6, 98);
                    cbodaylightsaving.Location = new System.Drawing.Point(190, 105);
                    lblRegionName.Location = new System.Drawing.Point(6, 80);
                    txtRegionName.Location = new System.Drawing.Point(190, 75);
                    lblFirstLanguage.Visible = true;
                    cboFirstLanguage.Visible = true;
                    lblSecondLanguage.Visible = true;
                    cboSecondLanguage.Visible = true;
                    lblFirstLanguage.Location = new System.Drawing.Point(400, 50);
                    cboFirstLanguage.Location = new System.Drawing.Point(540, 45);
                    lblSecondLanguage.Location = new System.Drawing.Point(400, 80);
                    cboSecondLanguage.Location = new System.Drawing.Point(540, 75);
                    grpAdditionalInfo.Height = 140;
                    // Seven of those nine types anchor the group 5 pixels below lblPanelVersion.
                    // Types 77 and 78 keep the group's Top and shrink the form and tab by 40, to
                    // 610 and 535.
                    if (m_oPanelData.PanelType == 74 || m_oPanelData.PanelType == 75 || m_oPanelData.PanelType == 76 ||
                        m_oPanelData.PanelType == 79 || m_oPanelData.PanelType == 80 || m_oPanelData.PanelType == 81 ||
                        m_oPanelData.PanelType == 82)
                        grpAdditionalInfo.Top = lblPanelVersion.Bottom + 5;
                    else
                    {
                        this.Height= this.Height - 40;
                        tbPanelData.Height = tbPanelData.Height - 40;
                    }
                }
                else
                {
                    // For every other type, time zone and daylight saving sit side by side on one
                    // row and the group is 98 high. The language controls are not repositioned or
                    // shown here.
                    lblHoursUTC.Location = new System.Drawing.Point(5, 45);
                    cbotimezone.Location = new System.Drawing.Point(190, 55);
                    lbldaylightsaving.Location = new System.Drawing.Point(400, 45);
                    cbodaylightsaving.Location = new System.Drawing.Point(540, 55);

                    grpAdditionalInfo.Height = 98;
                }

                // The auto-sync label and checkbox are hidden for every panel type once the group
                // is shown.
                lblAutoSync.Visible = false;
                chkAutoSync.Visible = false;

                // Types 72, 73, 69 and 70 are outside the nine-type list, so they keep the 98-high
                // layout; region is hidden and the group moves down. A group at exactly 339 moves
                // to 385, and any other position moves to 400.
                if (m_oPanelData.PanelType == 72 || m_oPanelData.PanelType == 73 || m_oPanelData.PanelType == 69 || m_oPanelData.PanelType == 70)
                {
                    lblRegionName.Visible = false;
                    txtRegionName.Visible = false;


                    if (grpAdditionalInfo.Top == 339) // Change for Evolution
                    {
                        grpAdditionalInfo.Top = 385;
                    }
                    else
                    {
                        grpAdditionalInfo.Top = 400;
                    }
                }
                // Time zones are reloaded only for a new panel whose Template equals
                // kID_STR_EMPTY; other panels keep the combo contents they already have.
                if (m_bIsNew == true  && m_oPanelData.Template == kID_STR_EMPTY)
                    ReloadTimeZonesInUTC();
                grpAdditionalInfo.Visible = true;
                grpAdditionalInfo.Enabled = true;

            }
            else
            {
                grpAdditionalInfo.Visible = false;
                grpAdditionalInfo.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the three time zone tables, fills them through SetDataInUTC and gives dataTable
        /// to cbotimezone. It then builds an offset string for the machine's current UTC offset and
        /// selects the matching rows into drsearch before ApplyView runs.
        /// </summary>
        private void ReloadTimeZonesInUTC()
        {
            cbotimezone.Items.Clear();
            dataTable = new System.Data.DataTable(RAMV.Resources.In00Common.kID_STR_UTC);
            dataTZCountries = new System.Data.DataTable(RAMV.Resources.In00Common.kID_STR_COUNTRY);
            dataComplete = new System.Data.DataTable(RAMV.Resources.In00Common.kID_STR_COMPLETE);

            SetDataInUTC();

            cbotimezone.SourceDataString = new string[] { RAMV.Resources.In01Panels.kID_STR_OFFSET, RAMV.Resources.In00Common.kID_STR_DISPLAYNAME };
            cbotimezone.SourceDataTable = dataTable;

            // Clearing the cached culture data makes the time zone read below reflect the current
            // system settings rather than values cached earlier in the process.
            CultureInfo.CurrentCulture.ClearCachedData();
            TimeSpan utc = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            // The "+#;-#;0" format writes a sign on non-zero values and a bare 0 for zero. For
            // example, 5 hours gives "+5", -3 gives "-3" and 0 gives "0".
            string hr = utc.Hours.ToString("+#;-#;0");
            string mt = utc.Minutes.ToString("+#;-#;0").Replace(RAMV.Resources.In00Common.kID_STR_MINUS,RAMV.Resources.In00Common.kID_STR_EMPTY);

            // A flag of 0 selects combo index 0 and any other value selects index 1. A flag of 2
            // also takes one hour off hr: an offset of +2 hours with the flag at 2 gives hr "+1".
            UInt32 dayligted = TimeZoneInformation.GetCurrentdaylightFromTZ;
            if (dayligted == 0)
                cbodaylightsaving.SelectedIndex = 0; //'No Daylight Saving
            else
               cbodaylightsaving.SelectedIndex = 1;  //'Daylight Saving    
            if (dayligted == 2)//Daylight ON
                hr = (utc.Hours - 1).ToString("+#;-#;0");

            string offset = RAMV.Resources.In00Common.kID_STR_EMPTY;
            string pattern = RAMV.Resources.In00Common.kID_STR_DISPLAYNAME_PATTERN;
            // The match is taken against the local display name. Its value is compared at 436 and
            // removed from the name at 454.
            Match m = Regex.Match(TimeZoneInfo.Local.DisplayName, pattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
            // The sign branch tests the unadjusted utc.Hours while hr may already be reduced. For
            // example, +1 hour with the daylight flag at 2 takes the plus branch with hr "0". At
            // zero hours with the flag at 2, hr is "-1" and the inner test picks the minus form.
            if (utc.Hours < 0)
                offset = RAMV.Resources.In00Common.kID_STR_UTC_MINUS + hr + RAMV.Resources.In00Common.kID_STR_COL + mt + RAMV.Resources.In00Common.kID_STR_SPACE;
            else if (utc.Hours > 0)
                offset = RAMV.Resources.In00Common.kID_STR_UTC_PLUS + hr + RAMV.Resources.In00Common.kID_STR_COL + mt + RAMV.Resources.In00Common.kID_STR_SPACE;
            else if (utc.Hours == 0)
            {
                if (m.Value == RAMV.Resources.In00Common.kID_STR_PLUS_SIGN)
                    offset = RAMV.Resources.In00Common.kID_STR_UTC_PLUS_ZERO;
                else
                {
                    if ((Convert.ToInt32(hr) < 0))
                        offset = RAMV.Resources.In00Common.kID_STR_UTC_MINUS + hr + RAMV.Resources.In00Common.kID_STR_COL + mt + RAMV.Resources.In00Common.kID_STR_SPACE;
                    else
                        offset = RAMV.Resources.In00Common.kID_STR_UTC_PLUS + hr + RAMV.Resources.In00Common.kID_STR_COL + mt + RAMV.Resources.In00Common.kID_STR_SPACE;
                }
            }
            else
                offset = RAMV.Resources.In00Common.kID_STR_UTC_PLUS_ZERO;
            // The filter text is built from resource strings around the offset, and the matching
            // rows are kept in the drsearch field.
            drsearch = dataTable.Select(RAMV.Resources.In00Common.kID_STR_UTC_IN + offset + RAMV.Resources.In00Common.kID_STR_CLOSE_PRND);
            ApplyView();
            if (m_bIsNew == true && m_oPanelData.Template == kID_STR_EMPTY)
            {
                try
                {
                    // The regex match and commas are stripped from the display name, and the
                    // trimmed result is compared with each value in CGlobalSettings._tzRegions.
                    // The first exact match fills txtRegionName; no match leaves it unchanged, and
                    // any exception is ignored so the reload still completes.
                    string strTimeZone = TimeZoneInfo.Local.DisplayName.ToString().Replace(m.Value, kID_STR_EMPTY).ToString().Replace(RAMV.Resources.In00Common.kID_STR_COMMA, kID_STR_EMPTY);
                    foreach (KeyValuePair<int, string> kvp in CGlobalSettings._tzRegions)
                    {
                        if (kvp.Value.ToString() == strTimeZone.Trim())
                        {
                            txtRegionName.Text = strTimeZone.Trim();
                            break;
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Unsubscribes itself while DisplayCustomTextField runs, so selection changes made during
        /// that call do not re-enter this handler. A new delegate to the same method removes the
        /// existing subscription. With no selected item, the ToString call throws, the catch
        /// ignores it, and the finally block resubscribes on every path.
        /// </summary>
        private void OnFirstLanguageChange(object sender, EventArgs e)
        {
            try
            {
                cboFirstLanguage.SelectedIndexChanged -= new System.EventHandler(OnFirstLanguageChange);
                DisplayCustomTextField(cboFirstLanguage.Name, cboFirstLanguage.SelectedItem.ToString());
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                cboFirstLanguage.SelectedIndexChanged += new System.EventHandler(OnFirstLanguageChange);
            }
        }

        private void btnSuspendPlan_Click(object sender, EventArgs e)
        {

        }

        private void btnUnsuspendPlan_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same unsubscribe, update and resubscribe sequence as OnFirstLanguageChange, applied to
        /// cboSecondLanguage.
        /// </summary>
        private void OnSecondLanguageChange(object sender, EventArgs e)
        {
            try
            {
                cboSecondLanguage.SelectedIndexChanged -= new System.EventHandler(OnSecondLanguageChange);
                DisplayCustomTextField(cboSecondLanguage.Name, cboSecondLanguage.SelectedItem.ToString());
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                cboSecondLanguage.SelectedIndexChanged += new System.EventHandler(OnSecondLanguageChange);
            }
        }

        /// <summary>
        /// Checks the cellular service, reads the MEID's radio type and, when
        /// GetPanelCellularDetailsFromMEID returns false, builds the plan list and opens
        /// ActivateRadioForm; when it returns true, a warning naming the MEID is shown instead.
        /// There is no try block here, and the wait cursor is set only after validation passes,
        /// then reset on each branch.
        /// </summary>
        private void btnCellularActivate_Click(object sender, EventArgs e)
        {
            string INIPath1 = CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.StartupPath) + RAMV.Resources.In11Operator.kID_STR_CELL_TRANS;
            RPSCellular.CellularService WYRAssistant = new RPSCellular.CellularService();
            WYRAssistant.INIPath = INIPath1;
            WYRAssistant.GetWylessDetails(m_oLoggedInOperatorData.GUID);
            string strCellularConnectionMassage = string.Empty;
            if (ValidateCellularService(WYRAssistant))
            {
                this.Cursor = Cursors.WaitCursor;
                RPSCellular.Cellular.WSConnectionStatus enServStatus = RPSCellular.Cellular.WSConnectionStatus.kFail;
                if (WYRAssistant != null)
                    enServStatus = WYRAssistant.TestService(ref strCellularConnectionMassage, false);
                if (WYRAssistant != null && enServStatus == RPSCellular.Cellular.WSConnectionStatus.kOK)
                {
                    string strRadioType = String.Empty;
                    string strDataPlanID = String.Empty;
                    string wyKey = txtMEID.Text;
                    // wyKey is passed by ref to both calls, so any value GetRadioType writes back
                    // is what GetPanelCellularDetailsFromMEID receives. txtMEID.Text itself is not
                    // changed by this.
                    RPSCellular.Cellular.RadioTech CurrentRadioType = WYRAssistant.GetRadioType(ref wyKey);
                    if (!WYRAssistant.GetPanelCellularDetailsFromMEID(ref wyKey, ref strRadioType, ref strDataPlanID))
                    {
                        RPSCellular.CellularDataPlan[] planList = WYRAssistant.EnumeratePlans(-1);
                        int idx = 0;
                        // The grid is detached and not rebound here; the refilled table goes to
                        // ActivateRadioForm instead, replacing any rows an earlier enumeration put
                        // in it.
                        dgvDataPlan.DataSource = null;
                        m_oDataplanLookup = DataPlanLookup.GetInstance();
                        oDataTableDataPlan.Rows.Clear();
                        // A "no service package" row with PlanID 0 and default limits is always
                        // added first, so the dialog receives at least one row even when no plan
                        // matches the radio type.
                        DataRow newRow11 = oDataTableDataPlan.NewRow();
                        newRow11[RAMV.Resources.In00Common.kID_STR_DATA_PLAN_NAME] = string.Format(kID_STR_NOSERVICEPACKAGE);
                        newRow11[RAMV.Resources.In13Assistant.kID_STR_PLANID] = 0;
                        newRow11[RAMV.Resources.In00Common.kID_STR_SIMPLENAME] = string.Empty;
                        newRow11[RAMV.Resources.In00Common.kID_STR_NAME] = string.Empty;
                        newRow11[RAMV.Resources.In00Common.kID_STR_DATAPLANMAX] = kID_STR_DEFAULT;
                        newRow11[RAMV.Resources.In00Common.kID_STR_SMSMAX] = kID_STR_DEFAULT;
                        newRow11[RAMV.Resources.In00Common.kID_STR_POLLRATE] = kID_STR_DEFAULT;
                        newRow11[RAMV.Resources.In00Common.kID_STR_ACKWAIT] = 0;
                        newRow11[RAMV.Resources.In00Common.kID_STR_RETRY] = 0;
                        oDataTableDataPlan.Rows.Add(newRow11);
                        foreach (RPSCellular.CellularDataPlan plan in planList)
                        {

                            // Only plans whose PlanType equals the MEID's radio type are listed.
                            // Each name is shown as "[ID] name", using SimpleName unless it is
                            // null or whitespace; for example, ID "12" with a blank SimpleName
                            // shows "[12] " followed by Name.
                            if (CurrentRadioType == plan.PlanType)
                            {
                                DataRow newRow = oDataTableDataPlan.NewRow();
                                string strPlanName = string.Empty;
                                if (!string.IsNullOrWhiteSpace(plan.SimpleName))
                                    strPlanName = plan.SimpleName;
                                else
                                    strPlanName = plan.Name;
                                newRow[RAMV.Resources.In00Common.kID_STR_DATA_PLAN_NAME] = string.Format("[{0}] {1}", plan.PlanID, strPlanName);
                                newRow[RAMV.Resources.In13Assistant.kID_STR_PLANID] = plan.PlanID.ToString();
                                newRow[RAMV.Resources.In00Common.kID_STR_SIMPLENAME] = plan.SimpleName ?? string.Empty;
                                newRow[RAMV.Resources.In00Common.kID_STR_NAME] = plan.Name.ToString();
                                newRow[RAMV.Resources.In00Common.kID_STR_DATAPLANMAX] = plan.DataPlanMax.ToString();
                                newRow[RAMV.Resources.In00Common.kID_STR_SMSMAX] = plan.SMSMax.ToString();
                                newRow[RAMV.Resources.In00Common.kID_STR_NAME] = plan.Name.ToString();

                                string poll = kID_STR_DEFAULT;
                                int ack = 0;
                                int retry = 0;

                                if (plan.PlanID != kID_STR_DEFAULT)
                                {
                                    CCellularDataPlan lookupPlan = m_oDataplanLookup.GetDataPlanLookup(plan.DataPlanMax);
                                    if (lookupPlan != null)
                                    {
                                        poll = lookupPlan.PollRate;
                                        ack = lookupPlan.AckWaitTime;
                                        retry = lookupPlan.RetryCount;
                                    }
                                }

                                newRow[RAMV.Resources.In00Common.kID_STR_POLLRATE] = poll;
                                newRow[RAMV.Resources.In00Common.kID_STR_ACKWAIT] = ack;
                                newRow[RAMV.Resources.In00Common.kID_STR_RETRY] = retry;
                                oDataTableDataPlan.Rows.Add(newRow);
                                ++idx;
                            }
                        }
                        this.Cursor = Cursors.Default;
                        // The account number is the first comma-separated part of AccountID. For
                        // example, "A100,B200" gives "A100", and a value with no comma is used
                        // whole.
                        string accountName = m_oPanelData.Name;
                        string accountNum = string.Empty;
                        if (!string.IsNullOrWhiteSpace(m_oPanelData.AccountID))
                        {
                            string[] meidsplit = m_oPanelData.AccountID.Split(new char[] { ',' });
                            if (meidsplit != null && meidsplit.Length >= 1)
                                accountNum = meidsplit[0];
                        }
                        // The dialog receives the already tested service instance, the MEID text
                        // and the shared plan table, and it is shown modally before the cursor is
                        // reset.
                        ActivateRadioForm frmActivateRadio = new ActivateRadioForm();
                        frmActivateRadio.ResourceManager = m_oResourceManger;
                        frmActivateRadio.CellService = WYRAssistant;
                        frmActivateRadio.MEID = txtMEID.Text;
                        frmActivateRadio.PlanDataTable = oDataTableDataPlan;
                        frmActivateRadio.AccountName = accountName;
                        frmActivateRadio.AccountNumber = accountNum;
                        frmActivateRadio.ShowDialog();
                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        // The MEID text fills the {0} placeholder of the resource message.
                        this.Cursor = Cursors.Default;
                        CMessageBox.Show(string.Format(m_oResourceManger.GetResourceString(RAMV.Resources.In13Assistant.kID_STR_MEIDACTIVATED, RAMV.Resources.In13Assistant.kID_STR_MEIDACTIVATED_MSG), txtMEID.Text),
                        m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_INFORMATION, RAMV.Resources.In00Common.kID_STR_INFORMATION_MSG),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else //Generic Service Access Warning
                {
                    // The message is chosen from the failed TestService status, which is still
                    // kFail if TestService was not called.
                    string strFailMessage = GetCellularConnectionError(enServStatus);
                    this.Cursor = Cursors.Default;
                    CMessageBox.Show(strFailMessage, m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_INFORMATION, RAMV.Resources.In00Common.kID_STR_INFORMATION_MSG), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
            }
            else
            {
                this.Cursor = Cursors.Default;
                CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Resources.In11Operator.kID_STR_CELL_SERV_ENABLED_FAILED, RAMV.Resources.In11Operator.kID_STR_CELL_SERV_ENABLED_FAILED_MSG),
                    m_oResourceManger.GetResourceString(RAMV.Resources.In00Common.kID_STR_INFORMATION, RAMV.Resources.In00Common.kID_STR_INFORMATION_MSG), MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
        }

        /// <summary>
        /// Builds the same radio-type plan table as btnCellularActivate_Click and opens
        /// ActivateRadioForm with the given service. It does no validation, connection test or
        /// already-activated check of its own, and does nothing when service is null.
        /// </summary>
        private void ActivateCellularPlan(RPSCellular.CellularService service)
        {
            if (service != null)
            {
                string strRadioType = string.Empty;
                string strDataPlanID = string.Empty;
                string wyKey = txtMEID.Text;
                // wyKey is passed by ref; txtMEID.Text is read again for the dialog's MEID below.
                RPSCellular.Cellular.RadioTech CurrentRadioType = service.GetRadioType(ref wyKey);

                RPSCellular.CellularDataPlan[] planList = service.EnumeratePlans(-1);
                int idx = 0;
                dgvDataPlan.DataSource = null;
                m_oDataplanLookup = DataPlanLookup.GetInstance();
                oDataTableDataPlan.Rows.Clear();
                // The first row is the fixed "no service package" entry with PlanID 0, added
                // before any plan from the service.
                DataRow newRow1 = oDataTableDataPlan.NewRow();
                newRow1[RAMV.Resources.In00Common.kID_STR_DATA_PLAN_NAME] = string.Format(kID_STR_NOSERVICEPACKAGE);
                newRow1[RAMV.Resources.In13Assistant.kID_STR_PLANID] = 0;
                newRow1[RAMV.Resources.In00Common.kID_STR_SIMPLENAME] = string.Empty;
                newRow1[RAMV.Resources.In00Common.kID_STR_NAME] = string.Empty;
                newRow1[RAMV.Resources.In00Common.kID_STR_DATAPLANMAX] = kID_STR_DEFAULT;
                newRow1[RAMV.Resources.In00Common.kID_STR_SMSMAX] = kID_STR_DEFAULT;
                newRow1[RAMV.Resources.In00Common.kID_STR_POLLRATE] = kID_STR_DEFAULT;
                newRow1[RAMV.Resources.In00Common.kID_STR_ACKWAIT] = 0;
                newRow1[RAMV.Resources.In00Common.kID_STR_RETRY] = 0;
                oDataTableDataPlan.Rows.Add(newRow1);
                foreach (RPSCellular.CellularDataPlan plan in planList)
                {
                    if (CurrentRadioType == plan.PlanType)
                    {

                        DataRow newRow = oDataTableDataPlan.NewRow();
                        string strPlanName = string.Empty;
                        if (!string.IsNullOrWhiteSpace(plan.SimpleName))
                            strPlanName = plan.SimpleName;
                        else
                            strPlanName = plan.Name;
                            // The display name uses SimpleName unless it is null or whitespace,
                            // then Name, prefixed with the bracketed plan ID.
                            newRow[RAMV.Resources.In00Common.kID_STR_DATA_PLAN_NAME] = string.Format("[{0}] {1}", plan.PlanID, strPlanName);
                        newRow[RAMV.Resources.In13Assistant.kID_STR_PLANID] = plan.PlanID.ToString();
                        newRow[RAMV.Resources.In00Common.kID_STR_SIMPLENAME] = plan.SimpleName ?? string.Empty;
                        newRow[RAMV.Resources.In00Common.kID_STR_NAME] = plan.Name.ToString();
                        newRow[RAMV.Resources.In00Common.kID_STR_DATAPLANMAX] = plan.DataPlanMax.ToString();
                        newRow[RAMV.Resources.In00Common.kID_STR_SMSMAX] = plan.SMSMax.ToString();
                        newRow[RAMV.Resources.In00Common.kID_STR_NAME] = plan.Name.ToString();

                        string poll = kID_STR_DEFAULT;
                        int ack = 0;
                        int retry = 0;

                        if (plan.PlanID != kID_STR_DEFAULT)
                        {
                            // As in the other fill loops, poll, ack and retry come from the lookup
                            // keyed by DataPlanMax and keep their defaults when no entry exists.
                            CCellularDataPlan lookupPlan = m_oDataplanLookup.GetDataPlanLookup(plan.DataPlanMax);
                            if (lookupPlan != null)
                            {
                                poll = lookupPlan.PollRate;
                                ack = lookupPlan.AckWaitTime;
                                retry = lookupPlan.RetryCount;
                            }
                        }

                        newRow[RAMV.Resources.In00Common.kID_STR_POLLRATE] = poll;
                        newRow[RAMV.Resources.In00Common.kID_STR_ACKWAIT] = ack;
                        newRow[RAMV.Resources.In00Common.kID_STR_RETRY] = retry;

                        oDataTableDataPlan.Rows.Add(newRow);
                        ++idx;
                    }
                }
                // The cursor is set to Default before the dialog opens, whatever cursor the form
                // had when this method was entered.
                this.Cursor = Cursors.Default;

                string accountName = m_oPanelData.Name;
                string accountNum = string.Empty;
                // The account number is the text before the first comma in AccountID, or the whole
                // value when it has no comma.
                if (!string.IsNullOrWhiteSpace(m_oPanelData.AccountID))
                {
                    string[] meidsplit = m_oPanelData.AccountID.Split(new char[] { ',' });
                    if (meidsplit != null && meidsplit.Length >= 1)
                        accountNum = meidsplit[0];
                }
                ActivateRadioForm frmActivateRadio = new ActivateRadioForm();
                frmActivateRadio.ResourceManager = m_oResourceManger;
                frmActivateRadio.CellService = service;
                frmActivateRadio.MEID = txtMEID.Text;
                frmActivateRadio.PlanDataTable = oDataTableDataPlan;
                frmActivateRadio.AccountName = accountName;
                frmActivateRadio.AccountNumber = accountNum;
                frmActivateRadio.ShowDialog();
                this.Cursor = Cursors.Default;
            }
        }
    }
}
