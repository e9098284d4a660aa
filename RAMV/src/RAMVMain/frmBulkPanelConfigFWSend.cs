/*
 * Lists the panels of one panel group in a grid so the user can tick the ones to schedule for a
 * firmware update to selectedFirmwareVersion, narrow the list by name, type or firmware, sort it
 * by column, and save the ticks through objbulkpaneldataconfig. LoadPanelTypeDropDown has to run
 * before the form loads: it stores the group that GetData uses, and it fills the type combo whose
 * index 0 AssignDefaultValuesToControls selects. On load, InitializeDataGridView builds fixed
 * columns and the header checkbox; GetData then supplies the list that is bound to the grid. The
 * handlers count on those column positions: 0 is the hidden panel ID and 1 is the tick box. The
 * header checkbox and the cell events share iSelectedPanelCount and two flags, setCellCheckbox and
 * setHeadercheckBox, so that a change made in code is not handled again as a user click. Save
 * writes only the modified rows and then fetches the list again, so the grid shows what was
 * stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RalsaRa;
using RAMV.DataStorage;

namespace RAMVMain
{
    public partial class frmBulkPanelConfigFWSend : Form
    {
        /// <summary>
        /// Added to the grid's Controls by InitializeDataGridView and placed over the empty header
        /// of the tick column; ticking it sets every row, and the row handlers keep it in step with
        /// the rows.
        /// </summary>
        private CheckBox dgv_headercheckbox;
        /// <summary>
        /// Set in CurrentCellDirtyStateChanged when the user changes a tick cell, and cleared by
        /// the header handler and the sort handler, so CellValueChanged counts only changes that
        /// come from the user and not values written by code.
        /// </summary>
        private bool setCellCheckbox;
        /// <summary>
        /// Raised while code sets the header checkbox's Checked state (CellValueChanged,
        /// UpdateHeaderCheckboxState), so Headercheckbox_Checkchange does not write that state into
        /// every row.
        /// </summary>
        private bool setHeadercheckBox;
        /// <summary>
        /// Number of ticked rows. UpdateHeaderCheckboxState counts it again from the cells,
        /// CellValueChanged moves it up or down by one, and the header handler sets it to the row
        /// count or to 0; the header turns checked when it equals the row count.
        /// </summary>
        private int iSelectedPanelCount;
        private CLogFileManager objLogInfo;
        /// <summary>
        /// Next direction for each sortable column, keyed by column name. Holding the ascending
        /// value means the next header click sorts ascending and stores descending, so clicks
        /// alternate.
        /// </summary>
        private Dictionary<string, string> sortOrder = new Dictionary<string, string>();
        /// <summary>
        /// Data access used here for GetData on load and after save, FilterData on search, and
        /// UpdatePanelSelectionDetailstoDB for each saved row.
        /// </summary>
        public RAMV.BulkPanelConfigureFWSendDBOperation objbulkpaneldataconfig;
        private RAMV.CResourceManger m_oResourceManger;
        /// <summary>
        /// Group id stored by LoadPanelTypeDropDown and passed to GetData on load and after a save.
        /// </summary>
        string sPanelSelectedGroup = string.Empty;
        /// <summary>
        /// Static, so it can be assigned before an instance exists; it is written as the target
        /// firmware of every ticked panel on save and shown in the note label.
        /// </summary>
        public static string selectedFirmwareVersion = string.Empty;
        /// <summary>
        /// Full list from GetData. Save takes its IsModified rows from this list, and Clear binds
        /// it again, whatever list a search or a sort has bound to the grid meanwhile.
        /// </summary>
        IList<PanelFWMapping> dataset = new BindingList<PanelFWMapping>();
        /// <summary>
        /// Gives F1 help for the form; the constructor sets its namespace and topic keyword.
        /// </summary>
        HelpProvider oHelp = new HelpProvider();

        public frmBulkPanelConfigFWSend()
        {
            // Must run first, because the help setup and every handler use the designer-created
            // controls.
            InitializeComponent();
            objLogInfo = CLogFileManager.GetInstance();
            this.objbulkpaneldataconfig = new RAMV.BulkPanelConfigureFWSendDBOperation();
            m_oResourceManger = RAMV.CResourceManger.GetInstance();
            oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            oHelp.SetHelpNavigator((Control)this, HelpNavigator.Topic);
            // The keyword is a resource string looked up by ID, and HelpNavigator.Topic opens it
            // as a topic inside HelpNamespace.
            oHelp.SetHelpKeyword((Control)this, m_oResourceManger.GetResourceString(ResourceIDs.IDC_HELPER_BULK_FW_PANEL_CONFIG));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose is also the form's CancelButton with DialogResult Cancel, so Esc takes this
            // same route.
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Controls stay disabled until the finally block, so the grid and buttons cannot
            // change while the rows are written.
            try
            {
                this.DisableControls();
                this.Cursor = Cursors.WaitCursor;
                // Returns false when no row is modified or a write fails; in that case the grid
                // and inputs are kept as they are and Save stays enabled for a retry.
                if (this.SavePanelSelectionToDatabase())
                {
                    // Clears the filter inputs before the list is fetched again, because the new
                    // list is unfiltered.
                    this.AssignDefaultValuesToControls();
                    CMessageBox.Show(ResourceIDs.ID_SAVE_PANEL_SELECTION_STATE, ResourceIDs.ID_PANEL_CONFIGURATION_HEADER, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Fetches again so the grid shows the stored state; this replaces dataset,
                    // which Clear and the next Save use.
                    this.dataset = objbulkpaneldataconfig.GetData(this.sPanelSelectedGroup);
                    dgvBulkPanelconfigureForFWSend.DataSource = this.dataset;
                    btnSave.Enabled = false;
                }
                else
                {
                    btnSave.Enabled = true;
                }
                // Runs on both outcomes, so the count and header state match the rows in the grid
                // at this point.
                UpdatePanelCount();
                UpdateHeaderCheckboxState();
                dgvBulkPanelconfigureForFWSend.ClearSelection();
            }
            catch (Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                 ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_SAVE);
            }
            finally
            {
                Cursor = Cursors.Default;
                // EnableControls does not touch btnSave, so the state set in the try block stays;
                // Search and Clear are turned off again because the filter inputs are empty now.
                EnableControls();
                btnSearch.Enabled = false;
                btnClear.Enabled = false;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // DisableControls also turns off btnSave, which is enabled again below only when
                // the result holds modified rows.
                this.DisableControls();
                Cursor = Cursors.WaitCursor;
                // SelectedItem is the placeholder entry when no type was picked, because
                // AssignDefaultValuesToControls selects index 0; FilterData gets whatever the user
                // typed or picked in all three inputs.
                IList<PanelFWMapping> objClassList = objbulkpaneldataconfig.FilterData(txtPanelName.Text, cmbPanelType.SelectedItem.ToString(), txtCurrentFirmware.Text);
                // Binds whatever list comes back, including an empty one, so a search with no
                // match empties the grid.
                if (objClassList.Count >= 0)
                {
                    this.dgvBulkPanelconfigureForFWSend.DataSource = objClassList;
                    this.dgvBulkPanelconfigureForFWSend.ClearSelection();
                }
                // Rows whose ticks are not yet saved can still be in the result, and Save is
                // offered for them.
                if (objClassList.Where(x => x.IsModified == true).ToList().Count > 0)
                {
                    this.btnSave.Enabled = true;
                }
                this.EnableControls();
                // Counting happens after binding so it reflects the filtered rows; for zero rows
                // UpdateHeaderCheckboxState has already unchecked the header.
                UpdatePanelCount();
                UpdateHeaderCheckboxState();
                // With nothing listed the header checkbox, which EnableControls just enabled, is
                // disabled again and there is nothing to save.
                if (objClassList.Count == 0)
                {
                    this.dgv_headercheckbox.Checked = false;
                    this.dgv_headercheckbox.Enabled = false;
                    this.btnSave.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_SEARCH);
                // On failure the controls are re-enabled here, because the finally block only
                // restores the cursor.
                this.EnableControls();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true even when setup throws, since the exception is only logged; the order of
        /// the column adds fixes the indexes used elsewhere (0 panel ID, 1 tick box, 2 name, 3
        /// type, 4 firmware, 5 host checkpoint).
        /// </summary>
        private bool InitializeDataGridView()
        {
            try
            {
                this.dgvBulkPanelconfigureForFWSend.Visible = true;
                // With automatic columns off, only the columns added below appear, each bound by
                // its DataPropertyName.
                this.dgvBulkPanelconfigureForFWSend.AutoGenerateColumns = false;
                this.dgvBulkPanelconfigureForFWSend.AllowUserToResizeColumns = false;
                this.dgvBulkPanelconfigureForFWSend.AllowUserToResizeRows = false;
                this.dgvBulkPanelconfigureForFWSend.ReadOnly = false;
                this.dgvBulkPanelconfigureForFWSend.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dgvBulkPanelconfigureForFWSend.RowHeadersVisible = false;
                // White selection background with black text keeps a selected row looking like the
                // others.
                this.dgvBulkPanelconfigureForFWSend.DefaultCellStyle.SelectionBackColor = Color.White;
                this.dgvBulkPanelconfigureForFWSend.DefaultCellStyle.SelectionForeColor = Color.Black;
                // Attached here and not in the designer; the handler sorts the bound list itself
                // because every column uses programmatic or default sorting on a list the grid
                // cannot sort.
                this.dgvBulkPanelconfigureForFWSend.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgvBulkPanelconfigureForFWSend_ColumnHeaderMouseClick);
                this.dgvBulkPanelconfigureForFWSend.RowHeadersDefaultCellStyle.BackColor = Color.White;

                // Dictionary.Add throws on a repeated key, so this setup must run only once per
                // form; Load is its only caller.
                sortOrder.Add(ResourceIDs.COLUMN_INDIVIDUAL_PANEL_SELECT, ResourceIDs.SORT_ORDER_ASCENDING);
                sortOrder.Add(ResourceIDs.COLUMN_PANEL_NAME, ResourceIDs.SORT_ORDER_ASCENDING);
                sortOrder.Add(ResourceIDs.COLUMN_PANEL_TYPE, ResourceIDs.SORT_ORDER_ASCENDING);
                sortOrder.Add(ResourceIDs.COLUMN_PANEL_CURRENT_FW, ResourceIDs.SORT_ORDER_ASCENDING);

                //Panel ID column
                DataGridViewColumn dataGridViewTextBoxColumn0 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn0.DataPropertyName = ResourceIDs.COLUMN_PANEL_ID;
                dataGridViewTextBoxColumn0.Name = ResourceIDs.COLUMN_PANEL_ID;
                this.dgvBulkPanelconfigureForFWSend.Columns.Add(dataGridViewTextBoxColumn0);
                // Kept though hidden, because sorting stores and restores the ticks by this panel
                // ID and finds the reselected row through Cells[0].
                this.dgvBulkPanelconfigureForFWSend.Columns[0].Visible = false;
                this.dgvBulkPanelconfigureForFWSend.Columns[ResourceIDs.COLUMN_PANEL_ID].ReadOnly = false;

                //Checkbox at a panel level
                DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
                dataGridViewCheckBoxColumn.Name = ResourceIDs.COLUMN_INDIVIDUAL_PANEL_SELECT;
                // Bound to IndividualPanelSelect, so a tick in the grid is written straight into
                // the bound PanelFWMapping item.
                dataGridViewCheckBoxColumn.DataPropertyName = nameof(PanelFWMapping.IndividualPanelSelect);
                dataGridViewCheckBoxColumn.HeaderText = ResourceIDs.COLUMN_SELECT;
                dataGridViewCheckBoxColumn.Width = 40;
                // Overrides the header text set just above, leaving the header blank for the
                // checkbox placed over it.
                dataGridViewCheckBoxColumn.HeaderText = string.Empty;
                dataGridViewCheckBoxColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewCheckBoxColumn.DefaultCellStyle.SelectionBackColor = Color.White;
                // Programmatic mode stops the grid from sorting on its own;
                // dgvBulkPanelconfigureForFWSend_ColumnHeaderMouseClick does the sort.
                dataGridViewCheckBoxColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgvBulkPanelconfigureForFWSend.Columns.Add(dataGridViewCheckBoxColumn);
                //Header check box code starts
                this.dgv_headercheckbox = new CheckBox();
                System.Drawing.Point headerCellLocation = new Point();
                // Position comes from the header cell rectangle of column index 0 and is worked
                // out once, so the checkbox does not follow later layout changes; resizing columns
                // is turned off.
                headerCellLocation = this.dgvBulkPanelconfigureForFWSend.GetCellDisplayRectangle(0, -1, true).Location;
                this.dgv_headercheckbox.Location = new Point(headerCellLocation.X + 15, headerCellLocation.Y + 5);
                this.dgv_headercheckbox.Size = new System.Drawing.Size(12, 12);
                this.dgvBulkPanelconfigureForFWSend.Columns[1].DefaultCellStyle.SelectionBackColor = Color.White;
                this.dgvBulkPanelconfigureForFWSend.Controls.Add(this.dgv_headercheckbox);
                // Hooked before Checked is set to false; since a new CheckBox is already
                // unchecked, no CheckedChanged is raised at this point.
                dgv_headercheckbox.CheckedChanged += new System.EventHandler(this.Headercheckbox_Checkchange);
                this.dgv_headercheckbox.Checked = false;

                //Panel Name column
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn1.DataPropertyName = nameof(PanelFWMapping.PanelName);
                dataGridViewTextBoxColumn1.Name = ResourceIDs.COLUMN_PANEL_NAME;
                dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.dgvBulkPanelconfigureForFWSend.Columns.Add(dataGridViewTextBoxColumn1);
                // Name, type and firmware are read-only; only the tick column can be edited by the
                // user.
                this.dgvBulkPanelconfigureForFWSend.Columns[ResourceIDs.COLUMN_PANEL_NAME].ReadOnly = true;

                //Panel Type column
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn2.DataPropertyName = nameof(PanelFWMapping.PanelType);
                dataGridViewTextBoxColumn2.Name = ResourceIDs.COLUMN_PANEL_TYPE;
                dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.dgvBulkPanelconfigureForFWSend.Columns.Add(dataGridViewTextBoxColumn2);
                this.dgvBulkPanelconfigureForFWSend.Columns[ResourceIDs.COLUMN_PANEL_TYPE].ReadOnly = true;

                DataGridViewTextBoxColumn dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn3.DataPropertyName = nameof(PanelFWMapping.CurrentFirmwareVersion);
                dataGridViewTextBoxColumn3.Name = ResourceIDs.COLUMN_PANEL_CURRENT_FW;
                dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.dgvBulkPanelconfigureForFWSend.Columns.Add(dataGridViewTextBoxColumn3);
                this.dgvBulkPanelconfigureForFWSend.Columns[ResourceIDs.COLUMN_PANEL_CURRENT_FW].ReadOnly = true;

                //Hostname Check point
                DataGridViewColumn dataGridViewTextBoxColumnHostCheckpoint = new DataGridViewTextBoxColumn();
                // Binds the HOSTNAME property under the HOST_CHECKPOINT column name; handlers
                // reach the column by that name.
                dataGridViewTextBoxColumnHostCheckpoint.DataPropertyName = ResourceIDs.COLUMN_HOSTNAME;
                dataGridViewTextBoxColumnHostCheckpoint.Name = ResourceIDs.COLUMN_HOST_CHECKPOINT;
                this.dgvBulkPanelconfigureForFWSend.Columns.Add(dataGridViewTextBoxColumnHostCheckpoint);
                // Index 5 is the host-checkpoint column just added.
                this.dgvBulkPanelconfigureForFWSend.Columns[5].Visible = false;
                this.dgvBulkPanelconfigureForFWSend.Columns[ResourceIDs.COLUMN_HOST_CHECKPOINT].ReadOnly = false;
            }
            catch (System.Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_SEARCH);
            }
            return true;
        }

        private void Headercheckbox_Checkchange(object sender, EventArgs e)
        {
            try
            {
                // Cleared so the CellValueChanged events raised by the row writes below are not
                // counted again.
                this.setCellCheckbox = false;
                // When code sets the header (flag raised), rows are left alone; only a user click
                // on the header sets every row.
                if (!this.setHeadercheckBox)
                {
                    if (this.dgv_headercheckbox.Checked)
                    {
                        for (int i = 0; i < this.dgvBulkPanelconfigureForFWSend.RowCount; i++)
                        {
                            this.dgvBulkPanelconfigureForFWSend.Rows[i].Cells[1].Value = true;
                        }
                        // Every row is now ticked, so the count equals the row count; with 12 rows
                        // it becomes 12.
                        this.iSelectedPanelCount = dgvBulkPanelconfigureForFWSend.Rows.Count;
                    }
                    else
                    {
                        for (int i = 0; i < this.dgvBulkPanelconfigureForFWSend.RowCount; i++)
                        {
                            this.dgvBulkPanelconfigureForFWSend.Rows[i].Cells[1].Value = false;
                        }
                        this.iSelectedPanelCount = 0;
                    }
                    // Set after either branch, since ticking or unticking all rows changes what a
                    // save would write.
                    btnSave.Enabled = true;
                }
                // RefreshEdit makes a tick cell that is being edited show the value written in
                // code; EndEdit then commits it.
                this.dgvBulkPanelconfigureForFWSend.RefreshEdit();
                this.dgvBulkPanelconfigureForFWSend.EndEdit();
            }
            catch (System.Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_HEADER_CHECKBOX_CHANGED);
            }
            finally
            {
                // Also clears the flag when it was raised by the caller that set Checked, so the
                // next user click on the header is acted on.
                this.setHeadercheckBox = false;
            }
        }

        private void frmBulkPanelConfigFWSend_Load(object sender, EventArgs e)
        {
            try
            {
                // Columns and the header checkbox are built before any data is bound, and the
                // inputs are reset before the list is fetched.
                this.Icon = CGlobalSettings.GetProjectIcon();
                InitializeDataGridView();
                // Needs the type combo to be filled by LoadPanelTypeDropDown already, because this
                // selects index 0.
                AssignDefaultValuesToControls();
                this.dataset = objbulkpaneldataconfig.GetData(sPanelSelectedGroup);
                // The grid is bound and the note text built only when GetData returns rows; with
                // no rows the grid stays empty and the note keeps its designer text.
                if (dataset.Count > 0 && dataset != null)
                {
                    dgvBulkPanelconfigureForFWSend.DataSource = dataset;
                    // The note is the resource text, a line break from NEWLINE_CHARACTER, then the
                    // firmware version to be sent.
                    lblNote.Text = m_oResourceManger.GetResourceString(ResourceIDs.IDC_SELECT_CHECK_BOX_FOR_ONLINE_PANELS) + ResourceIDs.NEWLINE_CHARACTER + selectedFirmwareVersion.ToString();
                    this.dgvBulkPanelconfigureForFWSend.ClearSelection();
                }
                // Run even with no data, so the count label and header state match an empty grid.
                UpdatePanelCount();
                UpdateHeaderCheckboxState();
            }
            catch (Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                  ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_LOAD);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the inputs are reset; the list is not fetched again, so ticks not yet saved
                // in dataset stay visible.
                AssignDefaultValuesToControls();
                // Re-enabled because a search with no result disabled it.
                dgv_headercheckbox.Enabled = true;
                // Binds the unfiltered list from load or from the last save again, undoing any
                // search or sort applied to the grid.
                dgvBulkPanelconfigureForFWSend.DataSource = dataset;
                this.dgvBulkPanelconfigureForFWSend.ClearSelection();
                UpdatePanelCount();
                UpdateHeaderCheckboxState();
                // Search and Clear stay off until the user enters a new filter value.
                btnSearch.Enabled = false;
                btnClear.Enabled = false;
            }

            catch (Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                 ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_CLEAR);
            }
        }

        public void LoadPanelTypeDropDown(string panelGroup)
        {
            try
            {
                // Stored before parsing, so GetData gets the group even when the parse below
                // throws.
                this.sPanelSelectedGroup = panelGroup;
                // Convert.ToInt32 throws FormatException for a non-numeric group; the catch logs
                // it and leaves the combo empty.
                if (System.Convert.ToInt32(panelGroup) == (int)XBusGroup.Premium)
                {
                    // Index 0 is always the placeholder; AssignDefaultValuesToControls selects it
                    // and cmbPanelType_SelectedIndexChanged treats it as no type chosen.
                    cmbPanelType.Items.Add(ResourceIDs.DROPDOWN_DEFAULT_VALUE);
                    cmbPanelType.Items.Add(GlobalSetting.PREMIUMXB36);
                    cmbPanelType.Items.Add(GlobalSetting.PREMIUMINTRUSION);
                }
                else if (System.Convert.ToInt32(panelGroup) == (int)XBusGroup.B)
                {
                    cmbPanelType.Items.Add(ResourceIDs.DROPDOWN_DEFAULT_VALUE);
                    cmbPanelType.Items.Add(GlobalSetting.BSERIESICP);
                    cmbPanelType.Items.Add(GlobalSetting.BSERIESAPHAICP);
                    cmbPanelType.Items.Add(GlobalSetting.BSERIESBETAICP);
                    cmbPanelType.Items.Add(GlobalSetting.BSERIESDELTAICP);
                }
            }
            catch (System.Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                 ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_PANEL_TYPE);
            }
        }

        // this code added because even on single click of cell able to check checkbox
        private void dgvBulkPanelconfigureForFWSend_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Runs for every cell the user reaches; clicks on read-only cells are sent on, and
                // the tick column is put into edit mode at once.
                if (e.RowIndex >= 0)
                {
                    // Reads the cell from CurrentRow and not from e.RowIndex, so it tests the row
                    // the grid currently marks as current.
                    if (this.dgvBulkPanelconfigureForFWSend.CurrentRow.Cells[e.ColumnIndex].ReadOnly)
                    {
                        // On the last row a read-only cell moves focus out to Save and ends here,
                        // so the tick-column step below is not reached.
                        if (e.RowIndex == this.dgvBulkPanelconfigureForFWSend.RowCount - 1)
                        {
                            dgvBulkPanelconfigureForFWSend.ClearSelection();
                            btnSave.Focus();
                            return;
                        }
                        else
                        {
                            // Sends the key string held in ResourceIDs.KEYBOARD_TOP to the grid,
                            // then goes on to the tick-column step.
                            SendKeys.Send(ResourceIDs.KEYBOARD_TOP);
                        }
                    }
                    if (e.ColumnIndex == 1)
                    {
                        DataGridViewCheckBoxCell dataGridViewCheckBoxCell = this.dgvBulkPanelconfigureForFWSend.Rows[e.RowIndex].Cells[1] as DataGridViewCheckBoxCell;
                        if (dataGridViewCheckBoxCell != null)
                        {
                            // Any pending edit is ended first, so BeginEdit starts a new edit on
                            // this tick box.
                            this.dgvBulkPanelconfigureForFWSend.EndEdit();
                            this.dgvBulkPanelconfigureForFWSend.CurrentCell = dataGridViewCheckBoxCell;
                            this.dgvBulkPanelconfigureForFWSend.CurrentCell.Selected = true;
                            this.dgvBulkPanelconfigureForFWSend.BeginEdit(false);
                            // Clearing selection keeps the row from highlighting while the tick
                            // box stays in edit mode.
                            this.dgvBulkPanelconfigureForFWSend.ClearSelection();
                        }
                    }
                }
                else if (e.RowIndex == -1)
                {
                    // Entering the header row sends focus to Save.
                    btnSave.Focus();
                }
            }
            catch (System.Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_PANEL_TYPE);
            }
        }

        private void dgvBulkPanelconfigureForFWSend_Enter(object sender, EventArgs e)
        {
            try
            {
                // With rows present, focus entering the grid lands on the first row's tick box; an
                // empty grid keeps its current cell.
                if (this.dgvBulkPanelconfigureForFWSend.RowCount > 0)
                {
                    ((DataGridView)sender).CurrentCell = this.dgvBulkPanelconfigureForFWSend.Rows[0].Cells[1];
                }
            }
            catch (System.Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_GRIDVIEW_ENTER);
            }
        }

        private void dgvBulkPanelconfigureForFWSend_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Only tick boxes are committed early, since the other visible columns are
                // read-only.
                if (this.dgvBulkPanelconfigureForFWSend.CurrentCell is DataGridViewCheckBoxCell)
                {
                    // Marks the change as a user click so CellValueChanged will count it.
                    this.setCellCheckbox = true;
                    // Commits the tick right away, so CellValueChanged fires on the click and not
                    // when the user leaves the cell.
                    this.dgvBulkPanelconfigureForFWSend.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (System.Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                 ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_CELL_CHANGED_STATE);
            }
        }

        private void dgvBulkPanelconfigureForFWSend_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Acts only for a user tick on a data row in the select column; values written by
                // the header handler or the sort restore arrive with setCellCheckbox false.
                if (this.setCellCheckbox && e.RowIndex >= 0 && dgvBulkPanelconfigureForFWSend.Columns[e.ColumnIndex].Name == ResourceIDs.COLUMN_INDIVIDUAL_PANEL_SELECT)
                {
                    try
                    {
                        // Raised so that changing the header below does not write its state into
                        // every row.
                        this.setHeadercheckBox = true;
                        // A null cell value makes this cast throw; the inner catch logs it and the
                        // finally still runs.
                        if ((bool)dgvBulkPanelconfigureForFWSend.Rows[e.RowIndex].Cells[1].Value == true)
                        {
                            this.iSelectedPanelCount += 1;
                            // Example: 3 rows, 2 ticked, count 2; ticking the third gives 3, which
                            // equals the row count, so the header turns checked.
                            if (this.iSelectedPanelCount == dgvBulkPanelconfigureForFWSend.Rows.Count)
                            {
                                this.dgv_headercheckbox.Checked = true;
                            }
                        }
                        else
                        {
                            // Any untick means not all rows are ticked, so the header is unchecked
                            // without looking at the other rows.
                            --this.iSelectedPanelCount;
                            this.dgv_headercheckbox.Checked = false;
                        }
                        this.btnSave.Enabled = true;
                    }
                    catch (System.Exception ex)
                    {
                        objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                         ResourceIDs.EXCEPTION_INFO_PANEL_CONFIG_CELL_VALUE_CHANGED);
                    }
                    finally
                    {
                        // Lowered again; the header handler, if it ran, has already done the same
                        // and has also cleared setCellCheckbox, which the next user tick sets
                        // again.
                        setHeadercheckBox = false;
                        this.dgvBulkPanelconfigureForFWSend.ClearSelection();
                        // The clicked tick box is made current again and put into edit mode, so
                        // the next click toggles it at once.
                        this.dgvBulkPanelconfigureForFWSend.CurrentCell = this.dgvBulkPanelconfigureForFWSend.Rows[e.RowIndex].Cells[1];
                        this.dgvBulkPanelconfigureForFWSend.BeginEdit(false);
                    }
                }
            }
            catch (System.Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                 ResourceIDs.EXCEPTION_INFO_PANEL_CONFIG_CELL_VALUE_CHANGED);
            }
        }
        private void dgvBulkPanelconfigureForFWSend_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Ends any open edit first, so the snapshot below reads committed tick values.
                this.dgvBulkPanelconfigureForFWSend.EndEdit();

                // Snapshot of ticks by panel ID, written back after the grid is bound to the
                // sorted list.
                Dictionary<string, bool> SelectedOrNotSelectData = new Dictionary<string, bool>();
                string key = string.Empty;
                bool SelectedOrNot = false;
                // Cleared so the tick values written back below do not reach the counting in
                // CellValueChanged.
                setCellCheckbox = false;

                for (int i = 0; i < this.dgvBulkPanelconfigureForFWSend.Rows.Count; i++)
                {
                    key = this.dgvBulkPanelconfigureForFWSend.Rows[i].Cells[ResourceIDs.COLUMN_PANEL_ID].Value.ToString();
                    SelectedOrNot = (bool)this.dgvBulkPanelconfigureForFWSend.Rows[i].Cells[ResourceIDs.COLUMN_INDIVIDUAL_PANEL_SELECT].Value;
                    // Dictionary.Add throws on a repeated panel ID; the catch then logs it and
                    // nothing is sorted.
                    SelectedOrNotSelectData.Add(key, SelectedOrNot);

                }
                // Zero or one row leaves nothing to reorder.
                if (SelectedOrNotSelectData.Count <= 1)
                    return;

                string panelID = string.Empty;
                // The value of the first selected cell is kept and, after sorting, matched against
                // the hidden panel ID column to select and scroll to that row again.
                if (dgvBulkPanelconfigureForFWSend.SelectedCells.Count > 0)
                { panelID = this.dgvBulkPanelconfigureForFWSend.SelectedCells[0].Value.ToString(); }

                DataGridView dataGridView = sender as DataGridView;
                string columnName = dataGridView.Columns[e.ColumnIndex].Name;
                // Works on whichever list is bound now, so a filtered result is sorted without
                // reverting to the full list.
                IList<PanelFWMapping> databinding = dgvBulkPanelconfigureForFWSend.DataSource as IList<PanelFWMapping>;
                if (databinding == null)
                    return;
                if (columnName == ResourceIDs.COLUMN_INDIVIDUAL_PANEL_SELECT)
                {
                    // Holding ascending means sort ascending now and store descending for the next
                    // click. Example: false sorts before true, so the first click on the tick
                    // column lists unticked panels first and the second click lists ticked ones
                    // first.
                    if (sortOrder[columnName] == ResourceIDs.SORT_ORDER_ASCENDING)
                    {
                        sortOrder[columnName] = ResourceIDs.SORT_ORDER_DESCENDING;

                        databinding = databinding.OrderBy(index => index.IndividualPanelSelect).ToList();

                        // Posted with BeginInvoke, so the glyph is set after this handler and the
                        // rebinding below have finished.
                        this.BeginInvoke((MethodInvoker)(() =>
                        this.dgvBulkPanelconfigureForFWSend.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Ascending));
                    }
                    else
                    {
                        sortOrder[columnName] = ResourceIDs.SORT_ORDER_ASCENDING;

                        databinding = databinding.OrderByDescending(index => index.IndividualPanelSelect).ToList();

                        this.BeginInvoke((MethodInvoker)(() =>
                        this.dgvBulkPanelconfigureForFWSend.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Descending));
                    }
                }
                if (columnName == ResourceIDs.COLUMN_PANEL_NAME)
                {
                    if (sortOrder[columnName] == ResourceIDs.SORT_ORDER_ASCENDING)
                    {
                        sortOrder[columnName] = ResourceIDs.SORT_ORDER_DESCENDING;

                        // LINQ OrderBy is a stable sort, so panels with the same name keep their
                        // current relative order.
                        databinding = databinding.OrderBy(index => index.PanelName).ToList();

                        this.BeginInvoke((MethodInvoker)(() =>
                        this.dgvBulkPanelconfigureForFWSend.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Ascending));
                    }
                    else
                    {
                        sortOrder[columnName] = ResourceIDs.SORT_ORDER_ASCENDING;

                        databinding = databinding.OrderByDescending(index => index.PanelName).ToList();

                        this.BeginInvoke((MethodInvoker)(() =>
                        this.dgvBulkPanelconfigureForFWSend.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Descending));
                    }
                }
                if (columnName == ResourceIDs.COLUMN_PANEL_TYPE)
                {
                    if (sortOrder[columnName] == ResourceIDs.SORT_ORDER_ASCENDING)
                    {
                        sortOrder[columnName] = ResourceIDs.SORT_ORDER_DESCENDING;

                        databinding = databinding.OrderBy(index => index.PanelType).ToList();

                        this.BeginInvoke((MethodInvoker)(() =>
                        this.dgvBulkPanelconfigureForFWSend.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Ascending));
                    }
                    else
                    {
                        sortOrder[columnName] = ResourceIDs.SORT_ORDER_ASCENDING;

                        databinding = databinding.OrderByDescending(index => index.PanelType).ToList();

                        this.BeginInvoke((MethodInvoker)(() =>
                        this.dgvBulkPanelconfigureForFWSend.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Descending));
                    }
                }
                if (columnName == ResourceIDs.COLUMN_PANEL_CURRENT_FW)
                {
                    if (sortOrder[columnName] == ResourceIDs.SORT_ORDER_ASCENDING)
                    {
                        sortOrder[columnName] = ResourceIDs.SORT_ORDER_DESCENDING;

                        // Firmware versions are ordered as values of CurrentFirmwareVersion, not
                        // as parsed versions, so with text values "10.0" sorts before "9.0".
                        databinding = databinding.OrderBy(index => index.CurrentFirmwareVersion).ToList();

                        this.BeginInvoke((MethodInvoker)(() =>
                        this.dgvBulkPanelconfigureForFWSend.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Ascending));
                    }
                    else
                    {
                        sortOrder[columnName] = ResourceIDs.SORT_ORDER_ASCENDING;

                        databinding = databinding.OrderByDescending(index => index.CurrentFirmwareVersion).ToList();

                        this.BeginInvoke((MethodInvoker)(() =>
                        this.dgvBulkPanelconfigureForFWSend.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Descending));
                    }
                }
                // The grid is now bound to a new List, not to dataset; Save still reads its
                // modified rows from dataset.
                this.dgvBulkPanelconfigureForFWSend.DataSource = databinding;
                if (!string.IsNullOrEmpty(panelID))
                {
                    int rowIndex = -1;
                    rowIndex = dgvBulkPanelconfigureForFWSend.Rows.Cast<DataGridViewRow>()
                                                                .Where(r => r.Cells[0]
                                                                .Value.ToString().Equals(panelID)).First().Index;
                    dgvBulkPanelconfigureForFWSend.ClearSelection();
                    dgvBulkPanelconfigureForFWSend.Rows[rowIndex].Selected = true;
                    // Scrolls so the reselected row is the first one shown.
                    dgvBulkPanelconfigureForFWSend.FirstDisplayedScrollingRowIndex = rowIndex;
                }
                for (int i = 0; i < this.dgvBulkPanelconfigureForFWSend.Rows.Count; i++)
                {
                    key = this.dgvBulkPanelconfigureForFWSend.Rows[i].Cells[ResourceIDs.COLUMN_PANEL_ID].Value.ToString();
                    // Every ID is in the snapshot, because the sorted list holds the same rows.
                    SelectedOrNot = SelectedOrNotSelectData[key];
                    this.dgvBulkPanelconfigureForFWSend.Rows[i].Cells[ResourceIDs.COLUMN_INDIVIDUAL_PANEL_SELECT].Value = SelectedOrNot;
                }
                // Shows the restored values in a tick cell that is being edited.
                this.dgvBulkPanelconfigureForFWSend.RefreshEdit();
            }
            catch (System.Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                 ResourceIDs.EXCEPTION_INFO_PANEL_CONFIG_CELL_VALUE_CHANGED);
            }
        }

        public bool SavePanelSelectionToDatabase()
        {
            try
            {
                // Only rows marked IsModified are written; an empty result makes the method return
                // false, and the caller then keeps Save enabled.
                IList<PanelFWMapping> panelSelectionData = this.dataset.Where(x => x.IsModified == true).ToList();
                if (panelSelectionData.Count > 0)
                {
                    foreach (PanelFWMapping oPanelFWMapping in panelSelectionData)
                    {
                        if (oPanelFWMapping.IndividualPanelSelect)
                        {
                            // A ticked panel is marked Scheduled for the firmware chosen for this
                            // form, replacing any earlier target.
                            oPanelFWMapping.FWUpdateResult = Convert.ToInt32(FwOverUnattendedStatus.Scheduled);
                            oPanelFWMapping.TargetFirmwareVersion = selectedFirmwareVersion;
                        }
                        else
                        {
                            //Reset FW status of an unchecked item only if its target firmware is the selected one
                            if (oPanelFWMapping.TargetFirmwareVersion != null)
                            {
                                // skip panels scheduled for a different FW
                            if (new System.Version(PanelFWMapping.SelectedFirmwareVersion).CompareTo(new System.Version(oPanelFWMapping.TargetFirmwareVersion)) != 0)
                                    continue;
                            }
                            // for checkbox remove and same firmware
                            if (oPanelFWMapping.FWUpdateResult == Convert.ToInt32(FwOverUnattendedStatus.Scheduled))
                            {
                                // Only a Scheduled row is reset; an unticked row with any other
                                // status keeps its status and target but is still written below.
                                oPanelFWMapping.FWUpdateResult = Convert.ToInt32(FwOverUnattendedStatus.Default);
                                oPanelFWMapping.TargetFirmwareVersion = null;
                            }
                        }

                        // A result of zero or less stops the loop: rows already written stay
                        // stored, and the rows after this one are neither written nor updated.
                        if (this.objbulkpaneldataconfig.UpdatePanelSelectionDetailstoDB(oPanelFWMapping) <= 0)
                        {
                            this.objLogInfo.WriteLog(ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                     ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_SAVE,
                                                     ResourceIDs.CATEGORY_ERROR_FILE_WRITE);
                            return false;
                        }
                        // After each successful write, the stored check state of the written
                        // row is set to match its current tick.
                        oPanelFWMapping.DBCheckState = oPanelFWMapping.IndividualPanelSelect;
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                      ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_SAVE);
                // The failure is logged and reported as false, so btnSave_Click keeps the grid and
                // leaves Save enabled.
                return false;
            }
        }

        // Check if all rows in the DataGridView are checked
        private void UpdateHeaderCheckboxState()
        {
            try
            {
              // For an empty grid the header is unchecked without raising setHeadercheckBox; if it
              // was checked, its handler then runs over zero rows, sets the count to 0 and enables
              // Save, and btnSearch_Click turns Save off again for an empty result.
              if (dgvBulkPanelconfigureForFWSend.RowCount == 0)
              {
                 dgv_headercheckbox.Checked = false;
                 return;
              }
              // Counted again from the cell values; a null cell counts as unticked through the ??
              // false.
              iSelectedPanelCount = 0;
              foreach (DataGridViewRow row in dgvBulkPanelconfigureForFWSend.Rows)
              {
                 if (Convert.ToBoolean(row.Cells[ResourceIDs.COLUMN_INDIVIDUAL_PANEL_SELECT].Value ?? false))
                 {
                     iSelectedPanelCount += 1;
                 }
                }
                // Raised so that setting Checked below does not write the header state into every
                // row.
                setHeadercheckBox = true;

              // Example: 4 rows with 4 ticked gives true and checks the header; 3 of 4 unchecks
              // it.
              bool bAllSelected = (iSelectedPanelCount == dgvBulkPanelconfigureForFWSend.RowCount);
              if (bAllSelected)
              {
                 dgv_headercheckbox.Checked = true;
              }
              else
              {
                 dgv_headercheckbox.Checked = false;
              }
              setHeadercheckBox = false;
            }
            catch (System.Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                 ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_UPDATE_HEADER);
            }
        }

        private void UpdatePanelCount()
        {
            try
            {
                // Appends the number of rows in the grid, ticked or not, to the
                // SELECTED_PANELCOUNT text, so after a search it shows the filtered row count.
                lblPanelSelectedCount.Text = ResourceIDs.SELECTED_PANELCOUNT + this.dgvBulkPanelconfigureForFWSend.Rows.Count.ToString();
            }
            catch (System.Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                 ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_PANEL_COUNT);
            }
        }

        private void txtPanelName_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Text of 1 to 32 characters, which fits the box's MaxLength of 32, enables the
                // action buttons when the box is clicked.
                if (!string.IsNullOrEmpty(txtPanelName.Text) && (txtPanelName.Text.Length < 33))
                {
                    btnSearch.Enabled = true;
                    btnClear.Enabled = true;
                    btnSave.Enabled = true;
                    btnClose.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                 ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_PANEL_NAME);
            }
        }

        private void txtCurrentFirmware_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Same as the panel-name box with a limit of 10, which fits its MaxLength of 10.
                if (!string.IsNullOrEmpty(txtCurrentFirmware.Text) && (txtCurrentFirmware.Text.Length < 11))
                {
                    btnSearch.Enabled = true;
                    btnClear.Enabled = true;
                    btnSave.Enabled = true;
                    btnClose.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_CURRENT_FW);
            }
        }

        private void txtCurrentFirmware_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace enable the buttons too; no key is blocked here,
            // because e.Handled is never set, and other characters are removed by
            // txtCurrentFirmware_TextChanged.
            if (Char.IsControl(e.KeyChar))
            {
                btnSearch.Enabled = true;
                btnClear.Enabled = true;
                btnSave.Enabled = true;
                btnClose.Enabled = true;
            }
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == '.')
            {
                btnSearch.Enabled = true;
                btnClear.Enabled = true;
                btnSave.Enabled = true;
                btnClose.Enabled = true;
            }
        }

        private void cmbPanelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any real type enables the buttons; choosing the placeholder again does not disable
            // them.
            if (cmbPanelType.SelectedIndex != 0)
            {
                btnSearch.Enabled = true;
                btnClear.Enabled = true;
                btnSave.Enabled = true;
                btnClose.Enabled = true;
            }
        }

        private void txtPanelName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key typed in the name box enables the buttons, including Save, without checking
            // the text.
            btnSearch.Enabled = true;
            btnClear.Enabled = true;
            btnSave.Enabled = true;
            btnClose.Enabled = true;
        }
        public void DisableControls()
        {
            try
            {
                // Turns off every input, Save and Close included, while a save or search runs; the
                // header checkbox exists only once InitializeDataGridView has run.
                dgvBulkPanelconfigureForFWSend.Enabled = false;
                btnSearch.Enabled = false;
                btnClear.Enabled = false;
                btnSave.Enabled = false;
                btnClose.Enabled = false;
                txtPanelName.Enabled = false;
                cmbPanelType.Enabled = false;
                txtCurrentFirmware.Enabled = false;
                dgv_headercheckbox.Enabled = false;
            }
            catch (System.Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                 ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_DISABLE_CONTROLS);
            }
        }

        public void EnableControls()
        {
            try
            {
                // btnSave is left as it is, because callers decide from their results whether
                // there is something to save.
                dgvBulkPanelconfigureForFWSend.Enabled = true;
                btnSearch.Enabled = true;
                btnClear.Enabled = true;
                btnClose.Enabled = true;
                txtPanelName.Enabled = true;
                cmbPanelType.Enabled = true;
                txtCurrentFirmware.Enabled = true;
                dgv_headercheckbox.Enabled = true;
            }
            catch (System.Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                 ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_ENABLE_CONTROLS);
            }
        }

        private void txtCurrentFirmware_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Remove unwanted characters
                TextBox textBox = sender as TextBox;
                // Only the firmware box is wired to this handler, so sender is always a TextBox
                // here.
                if (textBox == null) return;

                string modifiedText = ResourceIDs.EMPTY_QUOTE;
                string currentText = textBox.Text;

                // Builds a copy of the text that keeps only digits and dots, in their order, so
                // pasted text is filtered as well as typed text.
                for (int i = 0; i < currentText.Length; i++)
                {
                    char c = currentText[i];

                    if (Char.IsDigit(c))
                    {
                        modifiedText += c.ToString();

                    }
                    else if (c == '.')
                    {
                        modifiedText += c.ToString();

                    }

                }                
                // Writing the filtered text back raises this handler again; that pass changes
                // nothing, so it stops there.
                if (modifiedText != textBox.Text)
                {
                    int selectionStart = textBox.SelectionStart;
                    txtCurrentFirmware.Text = modifiedText;
                    // The caret is kept where it was but not past the new end: with the caret at 5
                    // and 3 characters left, it moves to 3.
                    txtCurrentFirmware.SelectionStart = Math.Min(selectionStart, txtCurrentFirmware.Text.Length);
                }
            }
            catch (System.Exception ex)
            {
                objLogInfo.WriteExceptionLog(ex, ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG,
                                                 ResourceIDs.EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_CURRENT_FW);
            }
        }
        public void AssignDefaultValuesToControls()
        {
            // Each assignment raises its change event; selecting the placeholder at index 0 does
            // not enable any buttons, and the combo must already hold items for index 0 to exist.
            txtPanelName.Text = string.Empty;
            cmbPanelType.SelectedIndex = 0;
            txtCurrentFirmware.Text = string.Empty;
        }
    }
}
