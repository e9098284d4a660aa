/*
 * Shows a table of each panel's firmware update status, read from a database query and filtered by
 * panel name, panel type and status. The constructor moves the designer's panels into a 3×3 table
 * layout, fills both filter combos and runs a first unfiltered search, so the grid is filled when
 * the dialog opens. SearchCondition turns the filter controls into a WHERE clause, and
 * PopulatePanelDetails runs the query, maps the numeric result to a status and binds the table to
 * the grid. Changing any filter enables Search and Clear; each completed search disables Search
 * until the next change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.ComponentModel;
using RAMV.GlobalSettings;

namespace RAMVMain
{
    public partial class FirmwareStatusDialog : Form
    {
        /// <summary>
        /// Shared log manager; every catch in this class writes to it instead of showing an error.
        /// </summary>
        public RalsaRa.CLogFileManager logobj;
        /// <summary>
        /// Runs the firmware status query that PopulatePanelDetails binds to the grid.
        /// </summary>
        RAMV.BulkPanelConfigureFWSendDBOperation ovjbulkpanelOperation;
        /// <summary>
        /// Only used for the help keyword; it is assigned after the first search has already run.
        /// </summary>
        private RAMV.CResourceManger m_oResourceManger;
        
        #region Constructor
        /// <summary>
        /// Firmware status constructor
        /// </summary>
        public FirmwareStatusDialog()
        {
            // Must run first: the layout code below moves the controls this creates, and it
            // attaches the filter handlers that the combo loading fires.
            InitializeComponent();
            
            logobj = RalsaRa.CLogFileManager.GetInstance();
            ovjbulkpanelOperation = new RAMV.BulkPanelConfigureFWSendDBOperation();

            //
            // Create an instance of the TableLayoutPanel Control
            //
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            //
            // Dock the TableLayoutPanel Control
            //
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            // Three columns: a 20 px margin, the content and another 20 px margin.
            tableLayoutPanel.ColumnCount   = 3;
            tableLayoutPanel.RowCount      = 3;

            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 20)); 
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,100)); 
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 20));  
            
            // Rows are a 60 px filter bar, the grid area taking all remaining height and a 40 px
            // bottom strip.
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60))  ;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40));


            // These override the designer dock settings so each panel fills or edges its table
            // cell; adding a control to the table's collection takes it off the form it was first
            // placed on.
            topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            grdViewpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            
            int iRowIndex = 0, iColumnIndex = 0;

            //
            // Add Form Controls to the Table
            //
           
            tableLayoutPanel.Controls.Add(topPanel, iColumnIndex, iRowIndex);
            // The filter bar spans all three columns of row 0.
            tableLayoutPanel.SetColumnSpan(topPanel, 3);

            iRowIndex++;


            tableLayoutPanel.Controls.Add(leftPanel, iColumnIndex, iRowIndex);
            

            iColumnIndex++;

            tableLayoutPanel.Controls.Add(grdViewpanel, iColumnIndex, iRowIndex);
            

            iColumnIndex++;

            tableLayoutPanel.Controls.Add(rightPanel, iColumnIndex, iRowIndex);
           

            iRowIndex++;
            // iColumnIndex is 2 here, so the bottom strip starts at column 0 and spans the whole
            // row.
            tableLayoutPanel.Controls.Add(bottompanel, iColumnIndex-2, iRowIndex);
            tableLayoutPanel.SetColumnSpan(bottompanel, 3);
            


            //
            // Add the TableLayoutPanel Control to the Form
            //

            this.Controls.Add(tableLayoutPanel);
            grdViewFirmwareUpdate.AllowUserToResizeRows = false;
            grdViewFirmwareUpdate.AllowUserToResizeColumns = false;
            // A fixed border stops resizing, so the absolute row and column sizes above hold.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.grdViewFirmwareUpdate.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdViewFirmwareUpdate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // The combos are filled before SearchCondition reads their SelectedIndex; if a load
            // fails the index stays -1 and that filter is just left out.
            LoadPanelType();
            LoadFirmwareStatus();
            SearchCondition();
            m_oResourceManger = RAMV.CResourceManger.GetInstance();
            // Pressing F1 on the dialog opens this help file at the topic found by the keyword.
            oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(HelpStringIds.HELP_DIG_RAMV_FIRMWARE_STATUS, HelpStringIds.HELP_DIG_RAMV_FIRMWARE_STATUS_NAME));
        }
        #endregion

        private void btnUnattenStausSearch_Click(object sender, EventArgs e)
        {
            // The current filters are read again when clicked; nothing from an earlier search is
            // kept.
            SearchCondition();
        }
        public void SearchCondition()
        {
            try
            {
                // Use a list to collect conditions dynamically
                List<string> conditions = new List<string>();
                string whereClause = string.Empty;
                string panelName = txtPanelName.Text;
                int sPanelTypeIndex=cmbPanelType.SelectedIndex;
                int  sFWStausindex=cmbFirmwareStatus.SelectedIndex;

                // Index 0 is the literal "All" entry added by LoadPanelType, so only a real type
                // adds a condition; the item's text must match the stored PanelType.
                if (sPanelTypeIndex > 0)
                {
                    conditions.Add($"PanelType='{cmbPanelType.SelectedItem}'");
                }

                if (!String.IsNullOrWhiteSpace(panelName))
                {
                    // Doubling single quotes keeps the name inside the string literal; "O'Neil"
                    // gives PanelName LIKE '%O''Neil%' and matches any name containing it.
                    conditions.Add("PanelName LIKE '%" + panelName.Replace("'", "''") + "%' ");
                }

                if (sFWStausindex > 0)
                {
                    // Filters on the combo index itself, not on the bound enum value. For example,
                    // index 3 becomes "FirmwareUpdateResult=3", the stored status. This matches stored
                    // values only while the enum members, in the order Enum.GetValues returns them,
                    // have underlying values equal to their positions.
                    conditions.Add($"FirmwareUpdateResult={sFWStausindex}");
                }

                // Always filter panels with non-empty known_automation_panel_id
                conditions.Add("length(known_automation_panel_id)>0");

                // Combine conditions only if there are any
                whereClause = conditions.Count > 0 ? " WHERE " + string.Join(" AND ", conditions) : string.Empty;

                // Since the id condition is always added, the clause is never empty; with no
                // filters it is " WHERE length(known_automation_panel_id)>0".
                PopulatePanelDetails(whereClause);
                // PopulatePanelDetails has just disabled Clear; enabling it again leaves Clear
                // usable after every search, even one whose query failed and was logged.
                btnClear.Enabled = true;
            }
            catch (Exception exp)
            {
                logobj.WriteExceptionLog(exp, "FirmwareStatusDialog", "SearchCondition");
            }
        }
        /// <summary>
        /// Each item pairs the enum value with its display text, so the combo index is the value's
        /// place in Enum.GetValues order, which SearchCondition uses as the filter.
        /// </summary>
        public void LoadFirmwareStatus()
        {
            try
            {

                //Populate firmware status
                cmbFirmwareStatus.DataSource = Enum.GetValues(typeof(FwOverUnattendedStatus))
                                .Cast<FwOverUnattendedStatus>()
                                .Select(e => new { Value = e, Text = GetEnumDescription(e) })
                                .ToList();
                cmbFirmwareStatus.DisplayMember = "Text";
                cmbFirmwareStatus.ValueMember = "Value";
            }
            catch (Exception exp)
            {
                logobj.WriteExceptionLog(exp, "FirmwareStatusDialog", "LoadFirmwareStatus");
            }
        }

        /// <summary>
        /// Returns the member's Description attribute text, or its name when it has none; a
        /// description of "NA" is shown as "All".
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            try
            {
                // Get the field info corresponding to the enum value
                FieldInfo fieldInfo = value.GetType().GetField(value.ToString());

                // Use the DescriptionAttribute to get the text, with fallback if unavailable
                DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute));
                // A value that is not a declared member name makes GetField return null, the
                // attribute lookup throw and the catch below return an empty string.
                string description = attribute != null ? attribute.Description : value.ToString();
                if (description.Equals("NA"))
                {
                    description = "All";
                }
                return description;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Loads the panel firmware details from the DataBase
        /// </summary>
        private void PopulatePanelDetails(string sSerchCondition)
        {
            try
            {
                // Replaces the field with a new table on each search, so rows from an earlier
                // search are never merged in.
                oFirmwareStatusTable = ovjbulkpanelOperation.GetPanelFWStatusData(sSerchCondition);
                foreach (DataRow row in oFirmwareStatusTable.Rows)
                {
                    // The status is stored as its number (FirmwareUpdateResult); its name in capitals
                    // is mapped to the enum. A status without a text here (none yet) leaves
                    // FirmwareStatus as the query returned it.
                    string sStatus = ((FwOverUnattendedStatus)Convert.ToInt32(row["FirmwareUpdateResult"])).ToString().ToUpper();
                    if (sStatus != "")
                    {
                        if (sStatus == "SCHEDULED")
                        {
                            row["FirmwareStatus"] = FwOverUnattendedStatus.Scheduled;
                        }
                        else if (sStatus == "SUCCESSFUL")
                        {
                            row["FirmwareStatus"] = FwOverUnattendedStatus.Successful;
                        }
                        else if (sStatus == "FAILED")
                        {
                            row["FirmwareStatus"] = FwOverUnattendedStatus.Failed;
                        }
                        else if (sStatus == "SKIPPED")
                        {
                            row["FirmwareStatus"] = FwOverUnattendedStatus.Skipped;
                        }
                    }
                }

                // The designer columns bind by DataPropertyName; other returned columns are
                // generated next to them.
                grdViewFirmwareUpdate.DataSource = oFirmwareStatusTable;
                // Both buttons are turned off after a load; SearchCondition turns Clear back on,
                // and any filter change turns both on again.
                btnUnattenStausSearch.Enabled = false;
                btnClear.Enabled = false;
                // The FirmwareUpdateResult column is generated from the returned table and is hidden
                // because FirmwareStatus shows the same state.
                grdViewFirmwareUpdate.Columns["FirmwareUpdateResult"].Visible = false;
                // Hides the blank new-row line, since the grid is read-only.
                grdViewFirmwareUpdate.AllowUserToAddRows = false;
            }
            catch (Exception exp)
            {
                logobj.WriteExceptionLog(exp, "FirmwareStatusDialog", "PopulatePanelDetails");
            }
        }

        /// <summary>
        /// Loads Panel Types
        /// </summary>
        public void LoadPanelType()
        {
            try
            {
                // Clearing first means a repeated call does not add the types twice.
                this.cmbPanelType.Items.Clear();
                // "All" must stay at index 0 because SearchCondition treats index 0 as no type
                // filter.
                string[] items = { "All",
                                   RAMV.CResourceManger.GetString(StringIds.RadioIDIc536),
                                   RAMV.CResourceManger.GetString(StringIds.RadioIDMaxsi1000),
                                   RAMV.CResourceManger.GetString(StringIds.RadioIDBx512),
                                   RAMV.CResourceManger.GetString(StringIds.RadioIDBx40),
                                   RAMV.CResourceManger.GetString(StringIds.RadioIDUeZ3),
                                   RAMV.CResourceManger.GetString(StringIds.RadioIDUZ5) };
                this.cmbPanelType.Items.AddRange(items);
                // Setting the index fires cmbPanelType_SelectedIndexChanged, which enables both
                // buttons until the first search disables Search again.
                this.cmbPanelType.SelectedIndex = 0;
            }
            catch (Exception exp)
            {
                logobj.WriteExceptionLog(exp, "FirmwareStatusDialog", "LoadPanelType");
            }
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            //Clear search filter criteria and display whole list.
            cmbPanelType.SelectedIndex    = 0;
            // This throws if the status combo has no items, for example after LoadFirmwareStatus
            // failed, because this handler has no catch.
            cmbFirmwareStatus.SelectedIndex = 0;
            txtPanelName.Text             = string.Empty;
            // Each reset above fires a change handler; the search then leaves Search disabled and
            // Clear enabled.
            SearchCondition();
        }
        
        private void txtPanelName_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the name, even one back to the searched text, makes Search clickable;
            // the new text is only applied when Search is pressed.
            btnUnattenStausSearch.Enabled = true;
            btnClear.Enabled = true;
        }

        private void cmbPanelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule as the name box: a new panel type is only applied by Search.
            btnUnattenStausSearch.Enabled = true;
            btnClear.Enabled = true;
        }

        private void cmbFirmwareStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The status combo also fires this when its data source is first bound in
            // LoadFirmwareStatus.
            btnUnattenStausSearch.Enabled = true;
            btnClear.Enabled = true;
        }
        
    }
}
