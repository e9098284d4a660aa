/*
 * Cellular data-plan handling and related layout logic for the panel data dialog. Get Plans asks a
 * cellular service client for plans and fills the shared plan table and grid. Set Plan pushes the
 * selected plan to the radio and copies it into the panel's cellular data. Activate builds a
 * radio-type-filtered plan list, led by a "no plan" row, and passes it to a modal activation form.
 * Every service path builds the client from an INI path and the logged-in operator's GUID, then
 * validates it and tests the connection before any plan call. The remaining members lay out the
 * additional-info group, rebuild the time-zone list from the local offset, and re-entrantly guard
 * the two language combos.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.UTIL;

namespace RAMV {
    public partial class CPanelDataView : CBaseDataViewDialog {
        /// <summary>
        /// Loads every plan the service returns into oDataTableDataPlan and dgvDataPlan, and
        /// preselects a row. Set Plan is enabled only if this whole sequence succeeds.
        /// </summary>
        private void btnGetPlans_Click(object sender, System.EventArgs e) {
            // Disabled first so that any early return, error message or exception below leaves Set
            // Plan unusable until a later load succeeds.
            btnSetPlan.Enabled = false; //disable the set plan button
            // An empty MEID stops the handler before any service work, and the wait cursor is
            // never shown.
            if (txtMEID.Text == null || txtMEID.Text.Length == 0) {
                string sStatusMessage = m_oResourceManger.GetResourceString(CCommon.MEID_LBL_ENTER_ID, CCommon.MERFILE_CONTEXT_PANEL_WIZARD);
                CMessageBox.Show(sStatusMessage, CCommon.gsAPP_NAME, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // The finally block restores the default cursor on every path through the try,
            // including exceptions.
            Cursor = Cursors.WaitCursor;

            string strVersion = String.Empty;

            try {

                // The INI path is the RPS data folder followed by a fixed output file name. Every
                // service handler in this file builds the same path before creating a client.
                string strINIPath = CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.RPSData) + CCommon.OUT_FILE_NAME;

                RPSCellular.CellularService oClient = new RPSCellular.CellularService();
                oClient.INIPath = strINIPath;
                // Loads the service's account details for the current operator's GUID. This
                // happens before ValidateCellularService, which then decides whether the service
                // can be used.
                oClient.GetWylessDetails(m_oLoggedInOperatorData.GUID);

                // When validation fails, only the sHANotEnabled warning is shown and no connection
                // test or plan call is made.
                if (ValidateCellularService(oClient)) {

                    // Starts as a connect error, so if no test were run the handler would fall
                    // into the connection-error branch.
                    RPSCellular.Cellular.WSConnectionStatus status = RPSCellular.Cellular.WSConnectionStatus.WSConnectError;

                    if (oClient != null) {
                        // TestService returns the connection status and writes a version string
                        // through the ref parameter. That string is not used later in this
                        // handler.
                        status = oClient.TestService(ref strVersion, false);
                    }

                    if (oClient != null && RPSCellular.Cellular.WSConnectionStatus.WSConnectOK == status) {

                        string strMEID = txtMEID.Text.Trim();
                        // A value of 0 is passed to EnumeratePlans and is also the plan ID that
                        // the loop tries to preselect.
                        int nPlanId = 0; // get all other data plans


                        // The grid is detached before the rows are cleared and reattached after
                        // the table is refilled. CreateDataPlanTableView is run again so the
                        // grid's column formatting starts from scratch.
                        dgvDataPlan.DataSource = null;
                        oDataTableDataPlan.Rows.Clear();
                        CreateDataPlanTableView(); //clear column formatting

                        // Get Plans passes 0 here, while the activation paths pass -1.
                        RPSCellular.CellularDataPlan[] arrDataPlanData = oClient.EnumeratePlans(nPlanId);

                        int nSelectedPlanIndex = -1;

                        int nIndex = 0;

                        //Query from RAMVRules database
                        m_oDataplanLookup = DataPlanLookup.GetInstance();

                        // Each returned plan becomes exactly one row, in the order the service
                        // returned them. nIndex counts rows so a matching plan ID can be mapped to
                        // its row position.
                        foreach (RPSCellular.CellularDataPlan oCellularDataPlan in arrDataPlanData) {
                            string strDesc = string.Format(gTranslator.GetString("kDataPlanTemplate"), oCellularDataPlan.SimpleName, oCellularDataPlan.DataPlanMax.ToString(),
                                                                                           oCellularDataPlan.SMSMax.ToString());
                            DataRow row = oDataTableDataPlan.NewRow();
                            // The label column falls back in order from SimpleName to Name to
                            // PlanID. For example, SimpleName "" with Name "Basic" gives "Basic",
                            // and if both are empty with PlanID "12" it gives "12".
                            row[gTranslator.GetString("sPlanListToastColumn")] = oCellularDataPlan.SimpleName;

                            //If there is no SimpleName then use Name else if there are both empty use PlanID to display on toast
                            if (row[gTranslator.GetString("sPlanListToastColumn")].ToString() == string.Empty) {
                                row[gTranslator.GetString("sPlanListToastColumn")] = oCellularDataPlan.Name;
                            }

                            //If there is no Name then use PlanID to display on toast
                            if (row[gTranslator.GetString("sPlanListToastColumn")].ToString() == string.Empty) {
                                row[gTranslator.GetString("sPlanListToastColumn")] = oCellularDataPlan.PlanID.ToString();
                            }

                            // Each column is addressed by its translated name. These keys must
                            // match the names InitializeDataPlanTable gave the columns, or the
                            // indexer will not find the column.
                            row[gTranslator.GetString("sDataPlanPlanIDColumn")] = oCellularDataPlan.PlanID.ToString();
                            row[gTranslator.GetString("sDataPlanSimpleNameColumn")] = oCellularDataPlan.SimpleName ?? string.Empty;
                            row[gTranslator.GetString("sDataPlanNameColumn")] = oCellularDataPlan.Name.ToString();
                            row[gTranslator.GetString("sPlanListDataPlanMaxColumn")] = oCellularDataPlan.DataPlanMax.ToString();
                            row[gTranslator.GetString("sPlanListSMSMaxColumn")] = oCellularDataPlan.SMSMax.ToString();
                            row[gTranslator.GetString("sDataPlanNameColumn")] = oCellularDataPlan.Name.ToString();

                            //Add Poll Rate, Wait time and Retry count
                            string strPollRate = gTranslator.GetString("DefaultToNA");
                            // If the plan is not found in the lookup, the row keeps the N/A poll
                            // rate and zero wait time and retry count.
                            int nTimeOut = 0;
                            int nRetried = 0;

                            // The lookup is skipped when the plan ID equals the translated N/A
                            // text. Otherwise the plan's DataPlanMax value is the lookup key.
                            if (oCellularDataPlan.PlanID != gTranslator.GetString("DefaultToNA")) {
                                CCellularDataPlan planTableData = m_oDataplanLookup.GetDataPlanLookup(oCellularDataPlan.DataPlanMax);

                                if (planTableData != null) {
                                    strPollRate = planTableData.PollRate;
                                    nTimeOut = planTableData.AckWaitTime;
                                    nRetried = planTableData.RetryCount;
                                }
                            }

                            row[gTranslator.GetString("sPollRateColumn")] = strPollRate;
                            // Wait time and retry count are stored as integers, while the other
                            // columns receive strings.
                            row[gTranslator.GetString("sWaitTimeColumn")] = nTimeOut;
                            row[gTranslator.GetString("sRetryCountColumn")] = nRetried;

                            oDataTableDataPlan.Rows.Add(row);

                            //set the plan if there was a standard plan from the initial query.
                            int nParsedPlanId;
                            // Plan IDs that are not numeric never count as the preselected plan.
                            // Only an ID that parses to nPlanId marks its row index.
                            if (int.TryParse(oCellularDataPlan.PlanID, out nParsedPlanId) && nParsedPlanId == nPlanId) {
                                nSelectedPlanIndex = nIndex;
                            }
                            //Increment nIndex to get returned DataPlan
                            nIndex += 1;
                        }

                        //bind to the data source
                        dgvDataPlan.DataSource = oDataTableDataPlan;

                        //see if we need to select
                        if (nSelectedPlanIndex == -1) {
                            // If no plan matched, the last row is chosen instead. With 3 rows the
                            // index becomes 3 and is then decremented to 2. With 0 rows it stays
                            // at 0.
                            nSelectedPlanIndex = oDataTableDataPlan.Rows.Count;

                            if (nSelectedPlanIndex > 0) {
                                nSelectedPlanIndex--;
                            }
                        }

                        // Row indices in the rebound grid follow the table's insertion order, so
                        // nIndex positions line up with the grid rows.
                        dgvDataPlan.Rows[nSelectedPlanIndex].Selected = true;

                        // Reached only after the grid is bound and a row is selected. This is what
                        // lets Set Plan assume that a row is selected.
                        btnSetPlan.Enabled = true;

                        CMessageBox.Show(gTranslator.GetString("sGetPlansSuccess"),
                                                gTranslator.GetString("sCellularOTASP"),
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Information);

                    } else {
                        // A failed connection test turns the status into a message through
                        // GetCellularConnectionError. The grid was not cleared in this case.
                        CMessageBox.Show(GetCellularConnectionError(status),
                                              gTranslator.GetString("sCellularOTASP"),
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Warning);
                    }
                } else {
                    CMessageBox.Show(gTranslator.GetString("sHANotEnabled"),
                                      gTranslator.GetString("sCellularOTASP"),
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning);
                }
            } catch (Exception ex) {
                // Any exception in the sequence, for example from the service or from selecting a
                // grid row, is reported here. Set Plan stays disabled.
                CMessageBox.Show(ex.Message,
                                    gTranslator.GetString("ConnectionError"),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
            } finally {
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Sends the first selected grid row's plan ID to the service for the MEID in the text box.
        /// Only if the service accepts it is that row copied into the panel's cellular data.
        /// </summary>
        private void btnSetPlan_Click(object sender, System.EventArgs e) {
            if (txtMEID.Text == null || txtMEID.Text.Length == 0) {
                CMessageBox.Show(gTranslator.GetString("sEnterMEIDOrICCID"),
                                 gTranslator.GetString("InvalidData"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                return;
            }
            // The null check is short-circuited, so Count is read only when SelectedRows exists.
            if ((dgvDataPlan.SelectedRows == null) || ((dgvDataPlan.SelectedRows != null) && (dgvDataPlan.SelectedRows.Count <= 0))) {
                CMessageBox.Show(gTranslator.GetString("sSelectOnePlan"),
                                 gTranslator.GetString("InvalidData"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                return;
            }

            // Like Get Plans, this handler restores the cursor in finally.
            Cursor = Cursors.WaitCursor;

            string strVersion = String.Empty;

            try {

                string strINIPath = CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.RPSData) + CCommon.OUT_FILE_NAME;
                RPSCellular.CellularService oClient = new RPSCellular.CellularService();
                oClient.INIPath = strINIPath;
                oClient.GetWylessDetails(m_oLoggedInOperatorData.GUID);

                // The same validate-then-test gate as Get Plans comes before any plan change.
                if (ValidateCellularService(oClient)) {

                    RPSCellular.Cellular.WSConnectionStatus status = RPSCellular.Cellular.WSConnectionStatus.WSConnectError;

                    if (oClient != null) {
                        status = oClient.TestService(ref strVersion, false);
                    }

                    if (oClient != null && RPSCellular.Cellular.WSConnectionStatus.WSConnectOK == status) {
                        // The grid is bound to a DataTable, so each bound item is a DataRowView.
                        // Its Row gives the underlying DataRow that Get Plans built.
                        DataRowView oRow = (DataRowView)dgvDataPlan.SelectedRows[0].DataBoundItem;

                        DataRow dataRow = null;

                        if (oRow != null && oRow.Row != null) {
                            dataRow = oRow.Row;
                            // The PlanID cell is stored as text and converted here. A value that
                            // is not numeric throws and is reported by the catch below.
                            int nPlanId = Convert.ToInt32(dataRow[gTranslator.GetString("sDataPlanPlanIDColumn")].ToString());

                            // Panel data is changed only when ConfigurePlan returns true, so a
                            // refused plan leaves the stored cellular data as it was.
                            if (oClient.ConfigurePlan(txtMEID.Text, nPlanId)) {
                                // The entry is chosen by the cellular connector combo's selected
                                // index. DataPlanMax and SMSMax are parsed back from the text the
                                // grid rows hold.
                                m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanID = dataRow[gTranslator.GetString("sDataPlanPlanIDColumn")].ToString();
                                m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanMax = int.Parse(dataRow[gTranslator.GetString("sPlanListDataPlanMaxColumn")].ToString());
                                m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].SMSMax = int.Parse(dataRow[gTranslator.GetString("sPlanListSMSMaxColumn")].ToString());
                                m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].SimpleName = dataRow[gTranslator.GetString("sDataPlanSimpleNameColumn")].ToString();
                                m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanName = dataRow[gTranslator.GetString("sDataPlanNameColumn")].ToString();
                                CMessageBox.Show(gTranslator.GetString("sActivateSuccess"),
                                                   gTranslator.GetString("InformationCaption"),
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Information);
                            } else {
                                // A refusal shows sActivateError and leaves both panel data and
                                // grid selection unchanged.
                                CMessageBox.Show(gTranslator.GetString("sActivateError"),
                                                        gTranslator.GetString("InformationCaption"),
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Information);
                            }
                        }

                    } else {
                        CMessageBox.Show(GetCellularConnectionError(status),
                                       gTranslator.GetString("sCellularOTASP"),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                    }
                } else {
                    CMessageBox.Show(gTranslator.GetString("sHANotEnabled"),
                                      gTranslator.GetString("sCellularOTASP"),
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning);
                }

            } catch (Exception ex) {
                // Any thrown exception, including a parse failure, is shown with the
                // ConnectionError caption.
                CMessageBox.Show(ex.Message,
                                    gTranslator.GetString("ConnectionError"),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
            } finally {
                Cursor = Cursors.Default;
            }
        }

        private void btnPlanHelp_Click(object sender, EventArgs e) {
            // Opens the help file at the topic named by a resource string from the common context
            // category.
            Help.ShowHelp(this, m_oHelp.HelpNamespace, HelpNavigator.Topic, m_oResourceManger.GetResourceString(CCommon.COMMON_CONTEXT_ACTIVATION_WIZARD, CCommon.COMMON_CONTEXT_CAT));
        }

        /// <summary>
        /// Builds the nine-column plan table shared by Get Plans, Set Plan and the activation
        /// paths, then applies the grid view formatting. It must run before any of those handlers
        /// use oDataTableDataPlan.
        /// </summary>
        private void InitializeDataPlanTable() {
            oDataTableDataPlan = new DataTable(gTranslator.GetString("sDataPlanTable"));

            DataColumn pColPlanID = new DataColumn();
            // All nine columns take their type from the same CCommon type-name constant. Numbers
            // such as wait time and retry count are stored through that same type.
            pColPlanID.DataType = System.Type.GetType(CCommon.HEADER_CAPTION_SYSTEM_TYPE);
            pColPlanID.ColumnName = gTranslator.GetString("sDataPlanPlanIDColumn");
            pColPlanID.AutoIncrement = false;
            // Read-only applies to rows already in the table. The handlers set PlanID and
            // SimpleName on rows from NewRow, which are not yet added, before calling Rows.Add.
            pColPlanID.ReadOnly = true;
            // Unique is false, so duplicate plan IDs from the service are accepted as separate
            // rows.
            pColPlanID.Unique = false;

            DataColumn pColSimpleName = new DataColumn();
            pColSimpleName.DataType = System.Type.GetType(CCommon.HEADER_CAPTION_SYSTEM_TYPE);
            pColSimpleName.ColumnName = gTranslator.GetString("sDataPlanSimpleNameColumn");
            pColSimpleName.AutoIncrement = false;
            pColSimpleName.ReadOnly = true;
            pColSimpleName.Unique = false;

            DataColumn pColName = new DataColumn();
            pColName.DataType = System.Type.GetType(CCommon.HEADER_CAPTION_SYSTEM_TYPE);
            pColName.ColumnName = gTranslator.GetString("sDataPlanNameColumn");
            pColName.AutoIncrement = false;
            pColName.ReadOnly = false;
            pColName.Unique = false;

            DataColumn pColPlanList = new DataColumn();
            pColPlanList.DataType = System.Type.GetType(CCommon.HEADER_CAPTION_SYSTEM_TYPE);
            pColPlanList.ColumnName = gTranslator.GetString("sPlanListToastColumn");
            pColPlanList.AutoIncrement = false;
            pColPlanList.ReadOnly = false;
            pColPlanList.Unique = false;

            DataColumn pColPlanListDataPlanMax = new DataColumn();
            pColPlanListDataPlanMax.DataType = System.Type.GetType(CCommon.HEADER_CAPTION_SYSTEM_TYPE);
            pColPlanListDataPlanMax.ColumnName = gTranslator.GetString("sPlanListDataPlanMaxColumn");
            pColPlanListDataPlanMax.AutoIncrement = false;
            pColPlanListDataPlanMax.ReadOnly = false;
            pColPlanListDataPlanMax.Unique = false;

            DataColumn pColSMSMax = new DataColumn();
            pColSMSMax.DataType = System.Type.GetType(CCommon.HEADER_CAPTION_SYSTEM_TYPE);
            pColSMSMax.ColumnName = gTranslator.GetString("sPlanListSMSMaxColumn");
            pColSMSMax.AutoIncrement = false;
            pColSMSMax.ReadOnly = false;
            pColSMSMax.Unique = false;

            DataColumn pColPlanPollRate = new DataColumn();
            pColPlanPollRate.DataType = System.Type.GetType(CCommon.HEADER_CAPTION_SYSTEM_TYPE);
            pColPlanPollRate.ColumnName = gTranslator.GetString("sPollRateColumn");
            pColPlanPollRate.AutoIncrement = false;
            pColPlanPollRate.ReadOnly = false;
            pColPlanPollRate.Unique = false;

            DataColumn pColWaitTimeSeconds = new DataColumn();
            pColWaitTimeSeconds.DataType = System.Type.GetType(CCommon.HEADER_CAPTION_SYSTEM_TYPE);
            pColWaitTimeSeconds.ColumnName = gTranslator.GetString("sWaitTimeColumn");
            pColWaitTimeSeconds.AutoIncrement = false;
            pColWaitTimeSeconds.ReadOnly = false;
            pColWaitTimeSeconds.Unique = false;

            DataColumn pColRetryCount = new DataColumn();
            pColRetryCount.DataType = System.Type.GetType(CCommon.HEADER_CAPTION_SYSTEM_TYPE);
            pColRetryCount.ColumnName = gTranslator.GetString("sRetryCountColumn");
            pColRetryCount.AutoIncrement = false;
            pColRetryCount.ReadOnly = false;
            pColRetryCount.Unique = false;

            // The order of these Add calls sets the table's column order, which the bound grid
            // reflects.
            oDataTableDataPlan.Columns.Add(pColPlanID);
            oDataTableDataPlan.Columns.Add(pColSimpleName);
            oDataTableDataPlan.Columns.Add(pColName);
            oDataTableDataPlan.Columns.Add(pColPlanList);
            oDataTableDataPlan.Columns.Add(pColPlanListDataPlanMax);
            oDataTableDataPlan.Columns.Add(pColSMSMax);
            oDataTableDataPlan.Columns.Add(pColPlanPollRate);
            oDataTableDataPlan.Columns.Add(pColWaitTimeSeconds);
            oDataTableDataPlan.Columns.Add(pColRetryCount);
            // Called after the columns exist; Get Plans calls it again whenever it clears the
            // rows.
            CreateDataPlanTableView();
        }

        /// <summary>
        /// Shows or hides the additional-info group. When shown, it resizes the dialog and places
        /// the time-zone, daylight-saving, region and language controls according to
        /// m_oPanelData.PanelType.
        /// </summary>
        private void ToggleAddinfo(bool bShow) {
            if (bShow) {
                // Fixed sizes are applied first. Later branches adjust Height and
                // tbPanelData.Height relative to these values.
                Height = 650;
                tbPanelData.Height = 575;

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

                // The time-zone label text comes from the panel datagrid resource context and is
                // set for every panel type.
                lblHoursUTC.Text = m_oResourceManger.GetResourceString(CCommon.TXT_PANEL_DATAGRID_TEXTING_UTC, CCommon.MERFILE_CONTEXT_PANELDATAGRID);
                // The listed panel types get the three-row layout with region and the two language
                // combos. All other types get the two-row layout in the else branch.
                if (m_oPanelData.PanelType == 74 || m_oPanelData.PanelType == 75 || m_oPanelData.PanelType == 76 || m_oPanelData.PanelType == 79 || m_oPanelData.PanelType == 80 || m_oPanelData.PanelType == 81 || m_oPanelData.PanelType == 82 || m_oPanelData.PanelType == 77  || m_oPanelData.PanelType == 78) {
                    lblHoursUTC.Location = new System.Drawing.Point(5, 35);
                    cbotimezone.Location = new System.Drawing.Point(190, 45);

                    lbldaylightsaving.Location = new System.Drawing.Point(6, 98);
                    cbodaylightsaving.Location = new System.Drawing.Point(190, 105);

                    lblRegionName.Location = new Point(6, 80);
                    txtRegionName.Location = new Point(190, 75);

                    //Enable language related stuff
                    lblFirstLanguage.Visible = true;
                    cboFirstLanguage.Visible = true;
                    lblSecondLanguage.Visible = true;
                    cboSecondLanguage.Visible = true;

                    //Resize location for language related stuff if enabled
                    lblFirstLanguage.Location = new System.Drawing.Point(400, 50);
                    cboFirstLanguage.Location = new System.Drawing.Point(540, 45);
                    lblSecondLanguage.Location = new System.Drawing.Point(400, 80);
                    cboSecondLanguage.Location = new System.Drawing.Point(540, 75);

                    grpAdditionalInfo.Height = 140;

                    // Of the types above, these are moved directly under the version label. The
                    // remaining two, 77 and 78, instead shrink the dialog and tab by 40, so 650
                    // becomes 610 and 575 becomes 535.
                    if (m_oPanelData.PanelType == 74 || m_oPanelData.PanelType == 75 || m_oPanelData.PanelType == 76 || m_oPanelData.PanelType == 79 || m_oPanelData.PanelType == 80 || m_oPanelData.PanelType == 81 || m_oPanelData.PanelType == 82) {
                        grpAdditionalInfo.Top = lblPanelVersion.Bottom + 5;
                    } else {
                        Height -= 40;
                        tbPanelData.Height = tbPanelData.Height - 40;
                    }

                } else {
                    // The two-row layout places daylight saving beside the time zone rather than
                    // below it, which is why the group is only 98 high.
                    lblHoursUTC.Location = new System.Drawing.Point(5, 45);
                    cbotimezone.Location = new System.Drawing.Point(190, 55);

                    lbldaylightsaving.Location = new System.Drawing.Point(400, 45);
                    cbodaylightsaving.Location = new System.Drawing.Point(540, 55);

                    grpAdditionalInfo.Height = 98;
                }

                // Auto-sync controls are hidden for every panel type whenever the group is shown.
                lblAutoSync.Visible = false;
                chkAutoSync.Visible = false;

                // For these panel types the region field is hidden and the group is moved down. A
                // Top of 339 becomes 385, and any other Top becomes 400.
                if (m_oPanelData.PanelType == 72 || m_oPanelData.PanelType == 73 || m_oPanelData.PanelType == 69 || m_oPanelData.PanelType == 70) {
                    lblRegionName.Visible = false;
                    txtRegionName.Visible = false;

                    if (grpAdditionalInfo.Top == 339) {
                        grpAdditionalInfo.Top = 385;
                    } else {
                        grpAdditionalInfo.Top = 400;
                    }
                }

                // The time-zone list is rebuilt from the local clock only for a new panel using
                // the bundled-panel template.
                if (m_bIsNew && m_oPanelData.Template == gsSTRING_COMPONENT_BUNDLED_PANEL) {
                    ReloadTimeZonesInUTC();
                }

                grpAdditionalInfo.Visible = true;
                grpAdditionalInfo.Enabled = true;

            } else {
                // Hiding also disables the group, so its controls take no input while it is not
                // shown.
                grpAdditionalInfo.Visible = false;
                grpAdditionalInfo.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the time-zone combo from the tables SetDataInUTC fills. It then derives a
        /// "UTC±hh:" prefix from the machine's current offset, filters the rows by that prefix
        /// through drsearch and ApplyView, and fills the region name for a new bundled panel.
        /// </summary>
        private void ReloadTimeZonesInUTC() {
            cbotimezone.Items.Clear();
            // Fresh tables replace the previous ones before SetDataInUTC runs, so repeated calls
            // do not pile up rows.
            dataTable = new DataTable(gsSTRTABLE);
            dataTZCountries = new DataTable(gsSTRING_TZCOUNTRIES);
            dataComplete = new DataTable(gsSTRING_COMPLETEDATA);
            SetDataInUTC();
            string[] columns = { FIELDUTC, FIELDCOMPLETE };
            // The combo reads the UTC and complete-text fields from dataTable. It is bound only
            // after SetDataInUTC has filled that table.
            cbotimezone.SourceDataString = columns;
            cbotimezone.SourceDataTable = dataTable;

            // Clearing the culture's cached data makes the time-zone calls below read the current
            // system settings rather than values cached earlier in the process.
            System.Globalization.CultureInfo.CurrentCulture.ClearCachedData();

            TimeSpan ts = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            // The "0#" format pads the hour to two digits and keeps any sign, so 5 becomes "05"
            // and -5 becomes "-05".
            string auxindex = ts.Hours.ToString("0#");
            string thirdindex = ts.Minutes.ToString("0#").Replace("0", "00");
            uint CurrentDaylight = TimeZoneInformation.GetCurrentdaylightFromTZ;
            // A daylight value of 0 selects the first daylight-saving entry, and any other value
            // selects the second.
            if (CurrentDaylight == 0) {
                cbodaylightsaving.SelectedIndex = 0;
            } else {
                cbodaylightsaving.SelectedIndex = 1;
            }
            // When the value is 2, one hour is taken from the displayed hour, so an offset of +5
            // gives "04".
            if (CurrentDaylight == 2) {
                auxindex = (ts.Hours - 1).ToString("0#");
            }

            var aux = "00";
            // The lazy pattern matches from an opening parenthesis up to the first "GMT" or "UTC".
            // ExplicitCapture keeps the unnamed groups from capturing, so only match.Value is
            // used.
            var pattern = @"\((.+?)GMT|\((.+?)UTC";
            var match = System.Text.RegularExpressions.Regex.Match(TimeZoneInfo.Local.DisplayName, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.ExplicitCapture);
            // Negative hours already carry "-" from formatting, so only positive and zero cases
            // add "+". For +5 with no daylight adjustment the prefix starts "UTC+05:".
            if (ts.Hours < 0) {
                aux = "UTC" + auxindex + ":" + thirdindex + ")";
            } else if (ts.Hours > 0) {
                aux = "UTC+" + auxindex + ":" + thirdindex + ")";
            } else if (ts.Hours == 0) {
                if (match.Value == "GMT") {
                    aux = "UTC";
                } else if (Convert.ToInt32(auxindex) < 0) {
                    aux = "UTC" + auxindex + ":" + thirdindex + ")";

                } else {
                    aux = "UTC+" + auxindex + ":" + thirdindex + ")";
                }
            } else {
                aux = "UTC";
            }

            // The rows whose UTC column starts with the built prefix go into drsearch, which
            // ApplyView then uses.
            drsearch = dataTable.Select("UTC like '" + aux + "%'");
            ApplyView();
            if (m_bIsNew && m_oPanelData.Template == gsSTRING_COMPONENT_BUNDLED_PANEL) {
                try {
                    // The local display name, with the matched prefix and any leftover "( )"
                    // removed and then trimmed, is compared with each region name. The first exact
                    // match is written to txtRegionName, and any exception leaves the field as it
                    // was.
                    string FinalSelection = TimeZoneInfo.Local.DisplayName.ToString().Replace(match.Value, "").ToString().Replace("( )", "");
                    foreach (KeyValuePair<int, string> Reg in CGlobalSettings._tzRegions) {
                        if (Reg.Value.ToString() == FinalSelection.Trim()) {
                            txtRegionName.Text = FinalSelection.Trim();
                            break;
                        }
                    }
                } catch {
                    //ignore. No need to throw an error.
                }
            }

        }

        /// <summary>
        /// The handler is detached while DisplayCustomTextField runs, so selection changes it makes
        /// do not call back into this handler. The finally block reattaches it. Because delegate
        /// equality compares target and method, removing a new delegate instance removes the one
        /// already subscribed.
        /// </summary>
        private void OnFirstLanguageChange(object sender, EventArgs e) {
            try {
                this.cboFirstLanguage.SelectedIndexChanged -= new System.EventHandler(this.OnFirstLanguageChange);
                // A missing selection throws on ToString. The empty catch swallows it, and the
                // handler is still reattached.
                DisplayCustomTextField(this.cboFirstLanguage.Name, this.cboFirstLanguage.SelectedItem.ToString());
            } catch (Exception) {
            } finally {
                this.cboFirstLanguage.SelectedIndexChanged += new System.EventHandler(this.OnFirstLanguageChange);
            }
        }

        private void btnSuspendPlan_Click(object sender, EventArgs e) {

        }

        private void btnUnsuspendPlan_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// This mirrors the first-language handler for the second language combo, with the same
        /// detach, swallow and reattach order.
        /// </summary>
        private void OnSecondLanguageChange(object sender, EventArgs e) {
            try {
                this.cboSecondLanguage.SelectedIndexChanged -= new System.EventHandler(this.OnSecondLanguageChange);
                DisplayCustomTextField(this.cboSecondLanguage.Name, this.cboSecondLanguage.SelectedItem.ToString());
            } catch (Exception) {
            } finally {
                this.cboSecondLanguage.SelectedIndexChanged += new System.EventHandler(this.OnSecondLanguageChange);
            }
        }

        /// <summary>
        /// Opens the activation form for a radio that the service does not already report as
        /// provisioned. The form receives the service, the MEID, the account name and number, and a
        /// plan table filtered to the radio's type with a "no plan" row first.
        /// </summary>
        private void btnCellularActivate_Click(object sender, EventArgs e) {
            // The client is built and validated before the wait cursor is set, so a validation
            // failure never shows the wait cursor.
            String strINIPath = CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.RPSData) + CCommon.OUT_FILE_NAME;
            RPSCellular.CellularService oClient = new RPSCellular.CellularService();
            oClient.INIPath = strINIPath;
            oClient.GetWylessDetails(m_oLoggedInOperatorData.GUID);

            string strVersion = string.Empty;

            if (ValidateCellularService(oClient)) {
                // The wait cursor is reset by hand on every branch below, and again in the finally
                // block if an exception is thrown.
                Cursor = Cursors.WaitCursor;
                try {

                RPSCellular.Cellular.WSConnectionStatus status = RPSCellular.Cellular.WSConnectionStatus.WSConnectError;

                if (oClient != null) {
                    status = oClient.TestService(ref strVersion, false);
                }

                // Each branch inside resets the cursor itself before showing a message or the
                // modal form, so the cursor is normal while the user reads it.
                if (oClient != null && RPSCellular.Cellular.WSConnectionStatus.WSConnectOK == status) {
                    string sMDMServerName = string.Empty;
                    string sMDMServerPort = string.Empty;
                    string sMEID = txtMEID.Text;

                    //get the radio type
                    RPSCellular.Cellular.RadioTech radioType = oClient.GetRadioType(ref sMEID);

                    // A true result leads to the already-provisioned warning. Only a false result
                    // builds the plan list. sMEID is passed by reference here and to GetRadioType,
                    // so this call sees whatever value GetRadioType left in it.
                    if (!oClient.GetPanelCellularDetailsFromMEID(ref sMEID, ref sMDMServerName, ref sMDMServerPort)) {

                        //get the list of packaged plans available for the radio type
                        RPSCellular.CellularDataPlan[] arrDataPlanData = oClient.EnumeratePlans(-1);

                        int nIndex = 0;

                        // The grid is detached but not rebound in this handler. The refilled table
                        // goes to the activation form instead.
                        dgvDataPlan.DataSource = null;

                        //Query from RAMVRules database
                        m_oDataplanLookup = DataPlanLookup.GetInstance();

                        //clear out the data
                        oDataTableDataPlan.Rows.Clear();

                        //add the default "no plan"
                        DataRow rowNoPlan = oDataTableDataPlan.NewRow();
                        // The "no plan" row is always first, with PlanID 0, N/A for the maximums
                        // and poll rate, and zero wait time and retry count.
                        rowNoPlan[gTranslator.GetString("sPlanListToastColumn")] = string.Format(gTranslator.GetString("DefaultToNoPlan"));
                        rowNoPlan[gTranslator.GetString("sDataPlanPlanIDColumn")] = 0;
                        rowNoPlan[gTranslator.GetString("sDataPlanSimpleNameColumn")] = string.Empty;
                        rowNoPlan[gTranslator.GetString("sDataPlanNameColumn")] = string.Empty;
                        rowNoPlan[gTranslator.GetString("sPlanListDataPlanMaxColumn")] = gTranslator.GetString("DefaultToNA");
                        rowNoPlan[gTranslator.GetString("sPlanListSMSMaxColumn")] = gTranslator.GetString("DefaultToNA");
                        rowNoPlan[gTranslator.GetString("sPollRateColumn")] = gTranslator.GetString("DefaultToNA");
                        rowNoPlan[gTranslator.GetString("sWaitTimeColumn")] = 0;
                        rowNoPlan[gTranslator.GetString("sRetryCountColumn")] = 0;
                        oDataTableDataPlan.Rows.Add(rowNoPlan);

                        //add all the plans that apply for this radio type
                        foreach (RPSCellular.CellularDataPlan oCellularDataPlan in arrDataPlanData) {
                            // Only plans whose PlanType equals the radio type reported for this
                            // MEID are added. Others are skipped, so the table can hold just the
                            // "no plan" row.
                            if (radioType == oCellularDataPlan.PlanType) {
                                DataRow row = oDataTableDataPlan.NewRow();
                                String toastListType = string.Empty;
                                // The label uses SimpleName unless it is null or whitespace,
                                // otherwise Name. It is then formatted together with PlanID
                                // through the kDataPlanTemplate resource.
                                if (!string.IsNullOrWhiteSpace(oCellularDataPlan.SimpleName))
                                    toastListType = oCellularDataPlan.SimpleName;
                                else
                                    toastListType = oCellularDataPlan.Name;
                                row[gTranslator.GetString("sPlanListToastColumn")] = string.Format(gTranslator.GetString("kDataPlanTemplate"), oCellularDataPlan.PlanID, toastListType);
                                row[gTranslator.GetString("sDataPlanPlanIDColumn")] = oCellularDataPlan.PlanID.ToString();
                                row[gTranslator.GetString("sDataPlanSimpleNameColumn")] = oCellularDataPlan.SimpleName ?? string.Empty;
                                row[gTranslator.GetString("sDataPlanNameColumn")] = oCellularDataPlan.Name.ToString();
                                row[gTranslator.GetString("sPlanListDataPlanMaxColumn")] = oCellularDataPlan.DataPlanMax.ToString();
                                row[gTranslator.GetString("sPlanListSMSMaxColumn")] = oCellularDataPlan.SMSMax.ToString();
                                row[gTranslator.GetString("sDataPlanNameColumn")] = oCellularDataPlan.Name.ToString();

                                string strPollRate = gTranslator.GetString("DefaultToNA");
                                int nTimeOut = 0;
                                int nRetried = 0;

                                // The poll rate, wait time and retry count lookup is the same as
                                // in Get Plans, keyed on DataPlanMax, with N/A and zeros as
                                // fallbacks.
                                if (oCellularDataPlan.PlanID != gTranslator.GetString("DefaultToNA")) {
                                    CCellularDataPlan planTableData = m_oDataplanLookup.GetDataPlanLookup(oCellularDataPlan.DataPlanMax);

                                    if (planTableData != null) {
                                        strPollRate = planTableData.PollRate;
                                        nTimeOut = planTableData.AckWaitTime;
                                        nRetried = planTableData.RetryCount;
                                    }
                                }

                                row[gTranslator.GetString("sPollRateColumn")] = strPollRate;
                                row[gTranslator.GetString("sWaitTimeColumn")] = nTimeOut;
                                row[gTranslator.GetString("sRetryCountColumn")] = nRetried;

                                oDataTableDataPlan.Rows.Add(row);
                                nIndex += 1;
                            }
                        }

                        Cursor = Cursors.Default;
                        string accountName = m_oPanelData.Name;
                        string accountNumber = String.Empty;
                        if (!string.IsNullOrWhiteSpace(m_oPanelData.AccountID)) {
                            // The account number is the first comma-separated part of AccountID,
                            // so "1001,1002" gives "1001". An empty or whitespace AccountID leaves
                            // it empty.
                            string[] IDs = m_oPanelData.AccountID.Split(',');
                            if (IDs != null && IDs.Length != 0) {
                                accountNumber = IDs[0];
                            }
                        }
                        RAMVMain.ActivateRadioForm form = new RAMVMain.ActivateRadioForm();
                        form.ResourceManager = this.m_oResourceManger;
                        form.CellService = oClient;
                        form.MEID = txtMEID.Text;
                        form.PlanDataTable = oDataTableDataPlan;
                        form.AccountName = accountName;
                        form.AccountNumber = accountNumber;
                        // ShowDialog blocks this handler until the activation form closes.
                        form.ShowDialog();
                        Cursor = Cursors.Default;
                    } else {
                        Cursor = Cursors.Default;
                        // The warning text is a resource format string with the MEID inserted as
                        // its argument.
                        string errMsg = string.Format(m_oResourceManger.GetResourceString(CCommon.CELLULAR_RADIO_ALREADY_PROVISIONED, CCommon.COMMON_CONTEXT_CAT), txtMEID.Text);
                        CMessageBox.Show(errMsg, gTranslator.GetString("sCellularOTASP"),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                    }

                } else {
                    // The message is built before the cursor is reset, and both happen before the
                    // warning is shown.
                    string errMsg = GetCellularConnectionError(status);
                    Cursor = Cursors.Default;
                    CMessageBox.Show(errMsg, gTranslator.GetString("sCellularOTASP"),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                }
                } catch (Exception ex) {
                    // Exceptions from the service or from table building are shown here. The
                    // finally block then resets the cursor.
                    CMessageBox.Show(ex.Message,
                                        gTranslator.GetString("ConnectionError"),
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Error);
                } finally {
                    Cursor = Cursors.Default;
                }
            } else {
                // Reached when ValidateCellularService rejects the client. No connection test or
                // plan call is made.
                Cursor = Cursors.Default;
                CMessageBox.Show(gTranslator.GetString("sHANotEnabled"),
                                  gTranslator.GetString("sCellularOTASP"),
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds the same filtered plan table and opens the same activation form as the
        /// not-yet-provisioned branch of Activate. It uses the caller's service, and performs no
        /// validation, connection test or provisioning check. A null service does nothing.
        /// </summary>
        private void ActivateCellularPlan(RPSCellular.CellularService service) {
            if (service != null) {
                string sMDMServerName = String.Empty;
                string sMDMServerPort = String.Empty;
                string sMEID = txtMEID.Text;

                //get the radio type
                RPSCellular.Cellular.RadioTech radioType = service.GetRadioType(ref sMEID);

                //get the list of packaged plans available for the radio type
                RPSCellular.CellularDataPlan[] arrDataPlanData = service.EnumeratePlans(-1);

                // nIndex counts the plans added, but nothing below reads it.
                int nIndex = 0;

                // As in Activate, the grid is left unbound and the table goes only to the
                // activation form.
                dgvDataPlan.DataSource = null;

                //Query from RAMVRules database
                m_oDataplanLookup = DataPlanLookup.GetInstance();

                //clear out the data
                oDataTableDataPlan.Rows.Clear();

                //add the default "no plan"
                DataRow rowNoPlan = oDataTableDataPlan.NewRow();
                // The "no plan" row with PlanID 0 always comes first, so the form's list is never
                // empty.
                rowNoPlan[gTranslator.GetString("sPlanListToastColumn")] = string.Format(gTranslator.GetString("DefaultToNoPlan"));
                rowNoPlan[gTranslator.GetString("sDataPlanPlanIDColumn")] = 0;
                rowNoPlan[gTranslator.GetString("sDataPlanSimpleNameColumn")] = string.Empty;
                rowNoPlan[gTranslator.GetString("sDataPlanNameColumn")] = string.Empty;
                rowNoPlan[gTranslator.GetString("sPlanListDataPlanMaxColumn")] = gTranslator.GetString("DefaultToNA");
                rowNoPlan[gTranslator.GetString("sPlanListSMSMaxColumn")] = gTranslator.GetString("DefaultToNA");
                rowNoPlan[gTranslator.GetString("sPollRateColumn")] = gTranslator.GetString("DefaultToNA");
                rowNoPlan[gTranslator.GetString("sWaitTimeColumn")] = 0;
                rowNoPlan[gTranslator.GetString("sRetryCountColumn")] = 0;
                oDataTableDataPlan.Rows.Add(rowNoPlan);

                //add all the plans that apply for this radio type
                foreach (RPSCellular.CellularDataPlan oCellularDataPlan in arrDataPlanData) {
                    // Plans of any other radio type are left out of the table.
                    if (radioType == oCellularDataPlan.PlanType) {
                        DataRow row = oDataTableDataPlan.NewRow();
                        String toastListType = string.Empty;
                        if (!string.IsNullOrWhiteSpace(oCellularDataPlan.SimpleName))
                            toastListType = oCellularDataPlan.SimpleName;
                        else
                            toastListType = oCellularDataPlan.Name;
                        row[gTranslator.GetString("sPlanListToastColumn")] = string.Format(gTranslator.GetString("kDataPlanTemplate"), oCellularDataPlan.PlanID, toastListType);
                        row[gTranslator.GetString("sDataPlanPlanIDColumn")] = oCellularDataPlan.PlanID.ToString();
                        row[gTranslator.GetString("sDataPlanSimpleNameColumn")] = oCellularDataPlan.SimpleName ?? string.Empty;
                        row[gTranslator.GetString("sDataPlanNameColumn")] = oCellularDataPlan.Name.ToString();
                        row[gTranslator.GetString("sPlanListDataPlanMaxColumn")] = oCellularDataPlan.DataPlanMax.ToString();
                        row[gTranslator.GetString("sPlanListSMSMaxColumn")] = oCellularDataPlan.SMSMax.ToString();
                        row[gTranslator.GetString("sDataPlanNameColumn")] = oCellularDataPlan.Name.ToString();

                        string strPollRate = gTranslator.GetString("DefaultToNA");
                        int nTimeOut = 0;
                        int nRetried = 0;

                        // Plans whose ID equals the N/A text are not looked up and keep N/A and
                        // zeros.
                        if (oCellularDataPlan.PlanID != gTranslator.GetString("DefaultToNA")) {
                            CCellularDataPlan planTableData = m_oDataplanLookup.GetDataPlanLookup(oCellularDataPlan.DataPlanMax);

                            if (planTableData != null) {
                                strPollRate = planTableData.PollRate;
                                nTimeOut = planTableData.AckWaitTime;
                                nRetried = planTableData.RetryCount;
                            }
                        }

                        row[gTranslator.GetString("sPollRateColumn")] = strPollRate;
                        row[gTranslator.GetString("sWaitTimeColumn")] = nTimeOut;
                        row[gTranslator.GetString("sRetryCountColumn")] = nRetried;

                        oDataTableDataPlan.Rows.Add(row);
                        nIndex += 1;
                    }
                }

                // The cursor is reset before the modal form so the user sees the normal cursor
                // while using it.
                Cursor = Cursors.Default;
                string accountName = m_oPanelData.Name;

                string accountNumber = String.Empty;
                if (!string.IsNullOrWhiteSpace(m_oPanelData.AccountID)) {
                    // Only the first comma-separated ID is passed to the form as the account
                    // number.
                    string[] IDs = m_oPanelData.AccountID.Split(',');
                    if (IDs != null && IDs.Length != 0) {
                        accountNumber = IDs[0];
                    }
                }
                // The form gets the caller's service instance and the shared plan table, and this
                // method waits until it closes.
                RAMVMain.ActivateRadioForm form = new RAMVMain.ActivateRadioForm();
                form.ResourceManager = this.m_oResourceManger;
                form.CellService = service;
                form.MEID = txtMEID.Text;
                form.PlanDataTable = oDataTableDataPlan;
                form.AccountName = accountName;
                form.AccountNumber = accountNumber;
                form.ShowDialog();
                Cursor = Cursors.Default;
            }
        }
    }
}
