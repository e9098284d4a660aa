/*
 * Shows the panel accounts whose PIF file data failed to upgrade in a modal WinForms dialog, and
 * lets the user retry them. The constructor keeps the failed-account table and the server
 * credentials, and it reads the SQL timeouts from the registry. The Load event binds that table to
 * the grid. The Upgrade click goes through the table row by row: it writes each panel's data to a
 * temporary .pif file and runs the converter on a worker thread. On success it writes the file
 * back and runs an update against the database. Its finally block always queries the failed list
 * again with the saved credentials, replaces the shared table, and rebinds the grid, the count and
 * the status icon.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using RAMV.DatFileIntegration;
using RAMV.GlobalSettings;
using RAMV.UTIL;

namespace RAMV
{
    /// <summary>
    /// This is review dialog which contains the list of panels for which upgradation for PIF file is failed during database upgradation
    /// when user is upgrading database in 4.9 build and up.
    /// </summary>
    public class PIFUpgradeFailedAccounts : Form
    {
        /// <summary>
        /// The shared failed-account table. The constructor supplies it and Load binds it. The
        /// Upgrade click loops over it, and after each run the new query replaces it, but only when
        /// that query returns a table.
        /// </summary>
        private DataTable m_dtPifUpgradeFailedAccounts;
        /// <summary>
        /// Values are in seconds. The connection timeout is appended to the connection string used
        /// for the per-row updates. The command timeout is set on every SqlCommand in this form.
        /// These defaults hold unless the constructor reads values from the registry.
        /// </summary>
        private int DBConnectionTimeout { get; set; } = 60;
        private int DBCommandTimeout { get; set; } = 120;

        // server/database/credentials have been captured so that they can be reused to re-fetch the latest
        // failed accounts.
        private string sServerName = string.Empty;
        private string sDatabaseName = string.Empty;
        private string sUserName = string.Empty;
        private string sPassword = string.Empty;
        private string sSQLMode = string.Empty;

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DataGridView dgvPanelAccounts;
        private Button btnClose;
        private Label lblCount;
        private Button btnFix;
        private PictureBox pbProgress;
        private Label lblProgressText;
        private Label lblDescription;

        /// <summary>
        /// Constructor for the PIFUpgradeFailedAccounts class
        /// </summary>
        /// <param name="dtPifUpgradeFailedAccounts">DataTable containing panels which failed to upgrade to latest PIF during DB Upgradation</param>
        public PIFUpgradeFailedAccounts(DataTable dtPifUpgradeFailedAccounts, string ServerName, string DatabaseName, string UserName, string Password, string SqlMode)
        {
            // This must run before InitializePanelAccountGridView, which adds columns to the grid
            // created here.
            InitializeComponent();
            InitializePanelAccountGridView();

            // Load fires inside ShowDialog in DisplayDialog, so the grid is bound only when the
            // dialog is shown.
            this.Load += new EventHandler(PIFUpgradeFailedAccounts_Load);

            m_dtPifUpgradeFailedAccounts = dtPifUpgradeFailedAccounts;

            this.sServerName = ServerName;
            this.sDatabaseName = DatabaseName;
            this.sUserName = UserName;
            this.sPassword = Password;
            this.sSQLMode = SqlMode;

            // Each TryParse call below overwrites this start value, because TryParse writes its
            // out value whether or not parsing succeeds.
            int timeout = 60;
            try
            {
                // The key is opened for writing. A missing key returns null and leaves both
                // property defaults. If reading a value throws, for example when the value is not
                // a string and the cast fails, the empty catch keeps whatever had already been
                // assigned.
                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(Settings.RegkeyPath, true);
                if (regkey != null)
                {
                    // Settings.DBTimeoutDefault is returned when the named value is absent.
                    Int32.TryParse((string)regkey.GetValue(Settings.DBConnectionTimeout, Settings.DBTimeoutDefault), out timeout);
                    this.DBConnectionTimeout = timeout;

                    Int32.TryParse((string)regkey.GetValue(Settings.DBCommandTimeout, Settings.DBTimeoutDefault), out timeout);
                    this.DBCommandTimeout = timeout;
                }
            }
            catch (Exception)
            {
                ;
            }
        }

        /// <summary>
        /// Displays modal dialog window
        /// </summary>
        public void DisplayDialog()
        {
            // Finally show the dialog
            Icon = CGlobalSettings.GetProjectIcon();
            // This call blocks until the form closes, and the Load handler runs inside it.
            ShowDialog();
        }

        /// <summary>
        /// Event handler for load event of form
        /// </summary>
        /// <param name="sender">object containing event</param>
        /// <param name="e">arguments for event</param>
        private void PIFUpgradeFailedAccounts_Load(object sender, EventArgs e)
        {
            // Initialize grid view with data
            dgvPanelAccounts.DataSource = m_dtPifUpgradeFailedAccounts;
            // The label is the paging prefix resource followed by the row count; for example, 5
            // rows gives the prefix followed by 5.
            lblCount.Text = Ixdalin.RPSCommonUI.Resources.DatabaseUpgradeManagerRes.ResourcePagingTotalString + m_dtPifUpgradeFailedAccounts.Rows.Count.ToString();
            lblDescription.Text = Ixdalin.RPSCommonUI.Resources.DatabaseUpgradeManagerRes.ResourcePIFUpgradeFailedInfo + Environment.NewLine
                + Ixdalin.RPSCommonUI.Resources.DatabaseUpgradeManagerRes.ResourcePIFUpgradeFailedTryMsg;

            // pbProgress starts hidden, so this image is only preset until an upgrade run makes
            // the icon visible.
            string filePath = CGlobalSettings.GetResourcesFolder() + "PIFWarning.png";
            this.pbProgress.Image = Image.FromFile(filePath);
        }

        /// <summary>
        /// Initialize DataGridview with columns
        /// </summary>
        private void InitializePanelAccountGridView()
        {
            // Columns bind to table columns by DataPropertyName, so the order in which they are
            // added here sets the display order, not the order in the table.
            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "ACCOUNT_ID";
            column.Name = "ACCOUNT_ID";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(column);
            // Index 0 is the column just added because the grid has no columns before this method
            // runs. Indexes 1 and 2 below rely on the same add order. ACCOUNT_ID, PANEL_TYPE and
            // VERSION_STRING_ID stay bound but hidden.
            dgvPanelAccounts.Columns[0].Visible = false;

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "PANEL_TYPE";
            column.Name = "PANEL_TYPE";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(column);
            dgvPanelAccounts.Columns[1].Visible = false;

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "VERSION_STRING_ID";
            column.Name = "VERSION_STRING_ID";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(column);
            dgvPanelAccounts.Columns[2].Visible = false;

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "ACCOUNT_NAME";
            column.Name = "ACCOUNT_NAME";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "PANEL_NAME";
            column.Name = "PANEL_NAME";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "IPADDRESS";
            column.Name = "IPADDRESS";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "PANEL_CONNECTIVITY";
            column.Name = "PANEL_CONNECTIVITY";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "LAST_COMM_TIME";
            column.Name = "LAST_COMM_TIME";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "ACCOUNT_ROW_VERSION";
            // This grid column is named PANEL_ROW_VERSION but reads the table's
            // ACCOUNT_ROW_VERSION column.
            column.Name = "PANEL_ROW_VERSION";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "VERSION_STRING";
            column.Name = "VERSION_STRING";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(column);
        }

        /// <summary>
        /// Close button click event
        /// </summary>
        /// <param name="sender">object containing event</param>
        /// <param name="e">arguments for event</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Upgrade button click event, panel pif file data will be re-upgraded
        /// </summary>
        /// <param name="sender">object containing event</param>
        /// <param name="e">arguments for event</param>
        private async void btnFix_Click(object sender, EventArgs e)
        {
            // Success and failure counters for this run; they restart at 0 on every click.
            int panelFailedUpgradeCount = 0;
            int panelUpgradeSuccessCount = 0;
            int totalFailed = 0;

            try
            {
                // Disable control boxes of Form
                ControlBox = false;

                // Disable panel count label and close button
                lblCount.Visible = false;
                // The close box is hidden and both buttons are disabled. This keeps the user from
                // closing the dialog or starting a second run while each await hands control back
                // to the message loop.
                btnClose.Enabled = false;
                btnFix.Enabled = false;

                // A null table skips the loop and the done message, but the finally block still
                // queries the list again.
                if (m_dtPifUpgradeFailedAccounts != null)
                {
                    PIFConvert.US1B_V2_To_US1B_V3 oUpgradetoLatestPif = new PIFConvert.US1B_V2_To_US1B_V3Class();
                    int panelType = 0;
                    string panelVersion = string.Empty;
                    string sPifDataFileId = string.Empty;
                    string sPanelPifDataFile = string.Empty;
                    DatFileOperations datFileOperations = new DatFileOperations();
                    string sTempDatFile = string.Empty;
                    string sNewConnString = string.Empty;
                    int panelUpgradedCount = 0;

                    string filePath = CGlobalSettings.GetResourcesFolder() + "PIFWarning.png";
                    this.pbProgress.Image = Image.FromFile(filePath);
                    this.pbProgress.Visible = true;

                    lblProgressText.Text = Ixdalin.RPSCommonUI.Resources.DatabaseUpgradeManagerRes.ResourcePIFUpgradeInProcess;
                    lblProgressText.Visible = true;

                    // Create new database server connection to reset database value
                    sNewConnString = CGlobalSettings.GetServerDBConnectString(sServerName, sDatabaseName, sUserName, sPassword, sSQLMode);
                    // The per-row update connections use this string, which carries the registry
                    // connection timeout. The query in GetPIFUpgradeFailedAccounts builds its own
                    // string without it.
                    sNewConnString = sNewConnString + "Connection Timeout=" + this.DBConnectionTimeout + ";";
                    // The number of listed rows when the loop starts. It stays 0 when the table is
                    // null.
                    totalFailed = m_dtPifUpgradeFailedAccounts.Rows.Count;

                    // Upgrade Panels which is failed during database upgradation
                    for (int index = 0; index < m_dtPifUpgradeFailedAccounts.Rows.Count; index++)
                    {
                        // The percentage is computed in integer arithmetic before Math.Round sees
                        // it. With 3 rows, indexes 0, 1 and 2 give 100/3=33, 200/3=66 and
                        // 300/3=100.
                        panelUpgradedCount = (int)(Math.Round((double)((index + 1) * 100 / m_dtPifUpgradeFailedAccounts.Rows.Count)));

                        // These reads and the Version parse sit outside the inner try. A bad value
                        // here ends the whole loop through the outer catch instead of skipping one
                        // row.
                        panelType = System.Convert.ToInt32(m_dtPifUpgradeFailedAccounts.Rows[index][Settings.PanelTypeColumn]);
                        sPifDataFileId = System.Convert.ToString(m_dtPifUpgradeFailedAccounts.Rows[index][Settings.PifDatFileData]);
                        panelVersion = System.Convert.ToString(m_dtPifUpgradeFailedAccounts.Rows[index][Settings.VersionStringIdColumn]);
                        datFileOperations = new DatFileOperations();
                        // Each row gets a fresh GUID name, so each panel's temporary file is
                        // distinct.
                        Guid file = Guid.NewGuid();
                        sTempDatFile = file.ToString() + ".pif";
                        // The string needs two to four numeric parts. "4.9.2" gives Major 4, Minor
                        // 9 and Build 2. "4.9" gives Build -1, which is passed to the converter as
                        // -1.
                        Version ver = new Version(panelVersion);
                        try
                        {
                            // Takes the data-file id and the temporary name, and returns the path
                            // that is handed to the converter.
                            sPanelPifDataFile = datFileOperations.CreateTempDat(sPifDataFileId, sTempDatFile);

                            // Re-upgrade Panel PIF file data
                            oUpgradetoLatestPif = new PIFConvert.US1B_V2_To_US1B_V3Class();
                            // The conversion runs on a thread-pool thread so the UI keeps
                            // painting. After the await, the handler resumes on the UI thread, so
                            // the label updates below run on the controls' own thread.
                            Task<bool> UpdateFlag = Task.Run(() =>
                            {
                                return oUpgradetoLatestPif.UpgradeToLatestPIFDefault(sPanelPifDataFile, (short)panelType, (short)ver.Major, (short)ver.Minor, (short)ver.Build);
                            });

                            // Only a true result counts as a success and false counts as a
                            // failure. An exception from the converter goes to the inner catch and
                            // counts as neither.
                            if (await UpdateFlag)
                            {
                                // Update Upgraded PIF file rpsdatfile column
                                panelUpgradeSuccessCount += 1;
                                // The success counter rises before this write-back, so a row still
                                // counts as upgraded if this call or the SQL update throws.
                                datFileOperations.UpdateDATFileInDatabase(sPifDataFileId, sTempDatFile);

                                using (SqlConnection oSQlConnection = new SqlConnection(sNewConnString))
                                {
                                    try
                                    {
                                        // Take the re-upgraded panel off the failed list
                                        string sClearLoggingStatus = String.Format(Settings.SQLUpdatePanelLoggingInfo, sPifDataFileId);

                                        // A new connection is opened for each row and closed when
                                        // the using block ends. If this update fails, the error is
                                        // swallowed and the panel still appears in the list
                                        // queried afterwards.
                                        using (SqlCommand oSqlCommand = new SqlCommand(sClearLoggingStatus, oSQlConnection))
                                        {
                                            // The id is both formatted into the statement text and
                                            // bound to @PIFDataFile. The text of
                                            // Settings.SQLUpdatePanelLoggingInfo decides which one
                                            // is used.
                                            oSqlCommand.Parameters.AddWithValue("@PIFDataFile", sPifDataFileId);
                                            oSqlCommand.CommandTimeout = DBCommandTimeout;
                                            await oSQlConnection.OpenAsync();
                                            await oSqlCommand.ExecuteNonQueryAsync();
                                            oSQlConnection.Close();
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // ignored
                                    }
                                }
                            }
                            else
                            {
                                panelFailedUpgradeCount += 1;
                            }

                            // Shows the percentage from above and the failures so far. For
                            // example, after the second of three rows with one failure, it shows
                            // 66 and 1.
                            lblProgressText.Text = string.Format(
                                Ixdalin.RPSCommonUI.Resources.DatabaseUpgradeManagerRes.ResourcePIFUpgradeProgress,
                                panelUpgradedCount, panelFailedUpgradeCount);
                            // The temporary file is removed only when no step above threw.
                            datFileOperations.DeleteTempDatFile(sTempDatFile);
                        }
                        catch (Exception)
                        {
                            // ignored
                        }
                    }

                    // This message is shown once after the loop, whatever the counts are.
                    string doneMessage = Ixdalin.RPSCommonUI.Resources.DatabaseUpgradeManagerRes.ResourcePIFUpgradeDoneMsg;
                    CMessageBox.Show(doneMessage,
                        Ixdalin.RPSCommonUI.Resources.DatabaseUpgradeManagerRes.ResourceRpsCaption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

                    sPifDataFileId = null;
                    datFileOperations = null;
                    sTempDatFile = null;
                    sNewConnString = null;
                }
            }
            catch (Exception)
            {
                // ignored
            }
            finally
            {
                // Controls are re-enabled first because the empty-list branch below may disable
                // Upgrade again.
                btnFix.Enabled = true;
                btnClose.Enabled = true;
                lblCount.Visible = true;
                ControlBox = true;
                // The reload runs in finally, so the grid matches the database even after an
                // exception. A null result, which means the query failed, keeps the previous list.
                DataTable dtReloaded = this.GetPIFUpgradeFailedAccounts();
                if (dtReloaded != null)
                    m_dtPifUpgradeFailedAccounts = dtReloaded;
                // The count of accounts upgraded successfully comes from the loop counter, not
                // from the reloaded table.
                lblProgressText.Text = string.Format(Ixdalin.RPSCommonUI.Resources.DatabaseUpgradeManagerRes.ResourceSuccessFully, panelUpgradeSuccessCount.ToString());

                string filePath;
                // When the list is non-empty (the reloaded one, or the old one if the query
                // failed), the error icon is shown and the grid and count are rebound. When it is
                // empty, the success icon is shown, the grid is cleared and the no-failures text
                // is displayed.
                if (m_dtPifUpgradeFailedAccounts != null && m_dtPifUpgradeFailedAccounts.Rows.Count > 0)
                {
                    filePath = CGlobalSettings.GetResourcesFolder() + "ApplicationDisconnected.png";
                    this.pbProgress.Image = Image.FromFile(filePath);

                    dgvPanelAccounts.DataSource = m_dtPifUpgradeFailedAccounts;
                    lblCount.Text = Ixdalin.RPSCommonUI.Resources.DatabaseUpgradeManagerRes.ResourcePagingTotalString + m_dtPifUpgradeFailedAccounts.Rows.Count.ToString();
                }
                else
                {
                    filePath = CGlobalSettings.GetResourcesFolder() + "EmailValid.png";
                    this.pbProgress.Image = Image.FromFile(filePath);

                    dgvPanelAccounts.DataSource = null;
                    lblCount.Text = Ixdalin.RPSCommonUI.Resources.DatabaseUpgradeManagerRes.ResourceNoPIFUpgradeFailedPanel;
                    // With nothing left to retry, only Close stays usable.
                    btnFix.Enabled = false;
                }
            }
        }

        /// <summary>
        /// To get pif upgrade failed panel accounts 
        /// </summary>
        /// <returns>Datatable containing panels which failed to upgrade to latest PIF during DB Upgradation</returns>
        private DataTable GetPIFUpgradeFailedAccounts()
        {
            // Any failure while connecting, querying or reading the result returns null, and
            // btnFix_Click then keeps the old list.
            try
            {
                // Built from the credentials saved by the constructor. No Connection Timeout is
                // appended, so the SqlClient default applies.
                string conString = CGlobalSettings.GetServerDBConnectString(sServerName, sDatabaseName, sUserName, sPassword, sSQLMode);

                DataSet dsAccounts = new DataSet();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                using (SqlConnection con = new SqlConnection(conString))
                {
                    con.Open();
                    SqlCommand oCommand = new SqlCommand(Settings.SQLPIFUpgradeFailedAccounts, con);
                    oCommand.CommandTimeout = DBCommandTimeout;
                    dataAdapter.SelectCommand = (oCommand);

                    // The connection is already open, so Fill uses it as it is and leaves it open
                    // for the Close below.
                    dataAdapter.Fill(dsAccounts);

                    oCommand.Dispose();
                    con.Close();
                }

                // The first result set of Settings.SQLPIFUpgradeFailedAccounts. The caller treats
                // its row count as the number of failures remaining.
                return dsAccounts.Tables[0];
            }
            catch (Exception)
            {
                // ignored
            }

            return null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, and base.Dispose also
            // disposes the child controls in Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of the form
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvPanelAccounts = new DataGridView();
            this.btnClose = new Button();
            this.lblCount = new Label();
            this.btnFix = new Button();
            this.pbProgress = new PictureBox();
            this.lblProgressText = new Label();
            this.lblDescription = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPanelAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPanelAccounts
            // 
            this.dgvPanelAccounts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPanelAccounts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPanelAccounts.Location = new Point(12, 66);
            this.dgvPanelAccounts.Name = "dgvPanelAccounts";
            this.dgvPanelAccounts.ReadOnly = true;
            this.dgvPanelAccounts.RowHeadersVisible = false;
            this.dgvPanelAccounts.RowHeadersWidth = 51;
            this.dgvPanelAccounts.RowTemplate.Height = 24;
            this.dgvPanelAccounts.Size = new Size(922, 412);
            this.dgvPanelAccounts.TabIndex = 0;
            this.dgvPanelAccounts.TabStop = false;
            this.dgvPanelAccounts.AllowUserToAddRows = false;
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(856, 494);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 30);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(500, 501);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new Size(0, 17);
            this.lblCount.TabIndex = 2;
            // 
            // btnFix
            // 
            this.btnFix.Location = new Point(760, 494);
            this.btnFix.Name = "btnFix";
            this.btnFix.Size = new Size(80, 30);
            this.btnFix.TabIndex = 3;
            this.btnFix.Text = "Upgrade";
            this.btnFix.UseVisualStyleBackColor = true;
            this.btnFix.Click += new EventHandler(this.btnFix_Click);
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new Point(12, 498);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new Size(20, 20);
            this.pbProgress.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbProgress.TabIndex = 4;
            this.pbProgress.TabStop = false;
            this.pbProgress.Visible = false;
            // 
            // lblProgressText
            // 
            this.lblProgressText.AutoSize = true;
            this.lblProgressText.Location = new Point(35, 500);
            this.lblProgressText.Name = "lblProgressText";
            this.lblProgressText.Size = new Size(0, 17);
            this.lblProgressText.TabIndex = 5;
            this.lblProgressText.Visible = false;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(12, 18);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(0, 17);
            this.lblDescription.TabIndex = 6;
            // 
            // PIFUpgradeFailedAccounts
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(949, 543);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblProgressText);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.btnFix);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvPanelAccounts);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PIFUpgradeFailedAccounts";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PIF Upgrade Failed Accounts";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPanelAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
