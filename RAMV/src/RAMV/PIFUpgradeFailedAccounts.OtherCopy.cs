/*
 * Shows a modal dialog listing accounts whose stored data failed an earlier upgrade, and lets the
 * user retry the upgrade for all of them. The caller passes the failed-account table and the
 * database credentials. The constructor builds the grid columns and reads timeouts from the
 * registry, and the Load handler binds the table. The Fix handler goes through the table row by
 * row: it extracts each account's data to a temp file, upgrades it on a worker thread, writes it
 * back and deletes the account's failure flag. It then re-queries the database for accounts still
 * flagged and shows that result.
 */
using Convert;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RAMV
{
    public class PIFUpgradeFailedAccounts : Form
    {
        /// <summary>
        /// Must not be null when the form loads, since Load reads its row count. The Fix loop reads
        /// PAS_Id, MODEL_ID and Version from each row by name. Fix replaces this table with the
        /// reloaded list whenever that reload succeeds.
        /// </summary>
        DataTable m_dtPifUpgradeFailedAccounts;
        IContainer components;
        DataGridView dgvPanelAccounts;
        Button btnClose;
        Label lblCount;
        Button btnFix;
        PictureBox pbProgress;
        Label lblProgressText;
        Label lblDescription;

        /// <summary>
        /// Both values are in seconds. The connection timeout is appended only to the connection
        /// string used for the DELETE in Fix; the command timeout applies to that DELETE and to the
        /// reload query.
        /// </summary>
        int DBConnectionTimeout { get => m_DBConnectionTimeout; set => m_DBConnectionTimeout = value; }
        int DBCommandTimeout { get => m_DBCommandTimeout; set => m_DBCommandTimeout = value; }

        string sServerName = string.Empty;
        string sDatabaseName = string.Empty;
        string sUserName = string.Empty;
        string sPassword = string.Empty;
        string sSQLMode = string.Empty;

        /// <summary>
        /// Used only when the registry key is absent. If the key exists but a value name is
        /// missing, the fallback text "60" replaces these, so the command timeout drops from 120 to
        /// 60.
        /// </summary>
        int m_DBCommandTimeout = 120;
        int m_DBConnectionTimeout = 60;
        public PIFUpgradeFailedAccounts(DataTable dtPifUpgradeFailedAccounts, string ServerName, string DatabaseName, string UserName, string Password, string SqlMode)
        {
            // Must run first, because it creates dgvPanelAccounts, which the column setup on the
            // next line adds to.
            InitializeComponent();
            InitializePanelAccountGridView();
            this.Load += new System.EventHandler(this.PIFUpgradeFailedAccounts_Load);
            // The table is stored here but bound only in Load, after the grid columns exist.
            m_dtPifUpgradeFailedAccounts = dtPifUpgradeFailedAccounts;          
            sServerName = ServerName;
            sDatabaseName = DatabaseName;
            sUserName = UserName;
            sPassword = Password;
            sSQLMode = SqlMode;

            // Reused as the out target for both TryParse calls.
            int retVal = 60;
            try
            {
                // The key is opened writable, though it is only read. Any exception here, or in
                // the reads below, is swallowed and leaves the current timeout values.
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ixdalin\\ConfigToolKit", true);
                if (rk != null)
                {
                    // The string cast throws if the value is stored as a number rather than text.
                    // If the text does not parse, TryParse sets retVal to 0, and that 0 becomes
                    // the timeout, which ADO.NET treats as no limit.
                    int.TryParse((string)rk.GetValue("DBConnectionTimeOut", "60"), out retVal);
                    DBConnectionTimeout = retVal;
                    int.TryParse((string)rk.GetValue("DBCommandTimeOut", "60"), out retVal);
                    DBCommandTimeout = retVal;
                }
            }
            catch (Exception)
            {
            }
        }

        public void DisplayDialog()
        {
            // The icon is set before ShowDialog, which blocks until the form closes.
            this.Icon = RAMV.GlobalSettings.CGlobalSettings.GetProjectIcon();
            ShowDialog();
        }
        private void PIFUpgradeFailedAccounts_Load(object sender, EventArgs e)
        {
            dgvPanelAccounts.DataSource = m_dtPifUpgradeFailedAccounts;
            // Example: a table of 3 rows shows "Failed Account(s): 3".
            lblCount.Text = "Failed Account(s): " + m_dtPifUpgradeFailedAccounts.Rows.Count;
            lblDescription.Text = "The following accounts failed in the PIFUpgrade." 
                + System.Environment.NewLine + "RE-UPGRADE to fix failed accounts.";
            string filePath = GlobalSettings.CGlobalSettings.GetResourcesFolder() + (string)"\\Warning.png";
            // The same warning image is loaded again when Fix starts, and it is later replaced by
            // a critical or tick image.
            pbProgress.Image = System.Drawing.Image.FromFile(filePath);
        }

        /// <summary>
        /// Each column binds to a table column through DataPropertyName, so those names must match
        /// the query's column names.
        /// </summary>
        private void InitializePanelAccountGridView()
        {

            DataGridViewColumn pasIdcolumn = new DataGridViewTextBoxColumn();
            pasIdcolumn.DataPropertyName = "PAS_Id";
            pasIdcolumn.Name = "PAS_Id";
            pasIdcolumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            pasIdcolumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(pasIdcolumn);
            // Hides columns by index, so this relies on the grid having no columns before this
            // method runs. The first three columns are bound but invisible.
            dgvPanelAccounts.Columns[0].Visible = false;

            pasIdcolumn = new DataGridViewTextBoxColumn();
            pasIdcolumn.DataPropertyName = "MODEL_ID";
            pasIdcolumn.Name = "MODEL_ID";
            pasIdcolumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            pasIdcolumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(pasIdcolumn);
            dgvPanelAccounts.Columns[1].Visible = false;

            pasIdcolumn = new DataGridViewTextBoxColumn();
            pasIdcolumn.DataPropertyName = "Version";
            pasIdcolumn.Name = "Version";
            pasIdcolumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            pasIdcolumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(pasIdcolumn);
            dgvPanelAccounts.Columns[2].Visible = false;

            pasIdcolumn = new DataGridViewTextBoxColumn();
            pasIdcolumn.DataPropertyName = "ACCOUNT_NAME";
            // Name differs from the table column name here; binding uses only DataPropertyName.
            pasIdcolumn.Name = "Account Name";
            pasIdcolumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            pasIdcolumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(pasIdcolumn);

            pasIdcolumn = new DataGridViewTextBoxColumn();
            pasIdcolumn.DataPropertyName = "ACCOUNT_NUMBER";
            pasIdcolumn.Name = "Account Number";
            pasIdcolumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            pasIdcolumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(pasIdcolumn);

            pasIdcolumn = new DataGridViewTextBoxColumn();
            pasIdcolumn.DataPropertyName = "DATAFILENAME";
            pasIdcolumn.Name = "DATAFILENAME";
            pasIdcolumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            pasIdcolumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(pasIdcolumn);

            pasIdcolumn = new DataGridViewTextBoxColumn();
            pasIdcolumn.DataPropertyName = "PANELTYPE";
            pasIdcolumn.Name = "PANELTYPE";
            pasIdcolumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            pasIdcolumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(pasIdcolumn);

            pasIdcolumn = new DataGridViewTextBoxColumn();
            pasIdcolumn.DataPropertyName = "MODELDESCRIPTION";
            pasIdcolumn.Name = "Model Description";
            pasIdcolumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            pasIdcolumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(pasIdcolumn);

            pasIdcolumn = new DataGridViewTextBoxColumn();
            pasIdcolumn.DataPropertyName = "ACCOUNT_GROUP";
            pasIdcolumn.Name = "Account Group";
            pasIdcolumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            pasIdcolumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPanelAccounts.Columns.Add(pasIdcolumn);
        }
        void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Retries the upgrade for every row in the current table, then reloads the list whatever
        /// the outcome.
        /// </summary>
        async void btnFix_Click(object sender, EventArgs e)
        {
            int rowCount = 0;
            int NoOfSuccessfulUpgradation = 0; int NoOfFaliedUpgradation = 0;
            try
            {
                // Removing the control box and disabling Close keep the user from closing the form
                // while the awaits below are pending.
                this.ControlBox = false;
                lblCount.Visible = false;
                btnClose.Enabled = false;
                btnFix.Enabled = false;
                if (m_dtPifUpgradeFailedAccounts != null)
                {
                    string filePath = GlobalSettings.CGlobalSettings.GetResourcesFolder() + (string)"\\Warning.png";
                    pbProgress.Image = System.Drawing.Image.FromFile(filePath);
                    pbProgress.Visible = true;
                    lblProgressText.Text = "Upgrade in progress...";
                    lblProgressText.Visible = true;
                    int panelType = 0;
                    string sPasId = string.Empty;
                    string sVersion = string.Empty;
                    string sPanelPifDataFile = string.Empty;
                    DatFileIntegration.DatFileOperations objTempPifDat = new DatFileIntegration.DatFileOperations();
                    // Both objects are created again for each row inside the loop.
                    Convert.US1B_V2_To_US1B_V3 oUpgradetoLatestPif = new Convert.US1B_V2_To_US1B_V3Class();
                    // make a copy of the file and pass it to the UpgradetoLatestPif function;
                    string sTempPifPath = string.Empty;
                    int PercentageProcessed = 0;

                    // open a connection to the database
                    string connectionString = RAMV.GlobalSettings.CGlobalSettings.GetServerDBConnectString(this.sServerName, this.sDatabaseName, this.sUserName, this.sPassword, this.sSQLMode);
                    // Only the DELETE connections use this appended timeout; the reload in finally
                    // builds its own string without it.
                    connectionString = connectionString + ";Connection Timeout=" + DBConnectionTimeout +";";
                    rowCount = m_dtPifUpgradeFailedAccounts.Rows.Count;
                    int i = 0;
                    for (; i < m_dtPifUpgradeFailedAccounts.Rows.Count; i++)
                    {
                        try
                        {
                            // The division is integer division, done before Math.Round, so the
                            // rounding has no effect. With 3 rows: (1*100)/3 = 33, (2*100)/3 = 66,
                            // (3*100)/3 = 100.
                            PercentageProcessed = (int)Math.Round((double)((i + 1) * 100 / m_dtPifUpgradeFailedAccounts.Rows.Count));                                               
                            // A DBNull or non-numeric MODEL_ID throws here. That row then goes to
                            // the catch below and is counted as neither a success nor a failure.
                            panelType = System.Convert.ToInt32(m_dtPifUpgradeFailedAccounts.Rows[i]["MODEL_ID"]);
                            sPasId = System.Convert.ToString(m_dtPifUpgradeFailedAccounts.Rows[i]["PAS_Id"]);
                            sVersion = System.Convert.ToString(m_dtPifUpgradeFailedAccounts.Rows[i]["Version"]);

                            objTempPifDat = new DatFileIntegration.DatFileOperations();
                            sTempPifPath = (Guid.NewGuid().ToString() + (string)".pif");
                            // Version requires at least two parts. With "2.1", Build is -1, so -1
                            // is passed as the build argument.
                            Version ver = new Version(sVersion);
                            // The returned path, not sTempPifPath, is what the upgrade receives.
                            // The temp name is relative, so it resolves against the current
                            // directory.
                            sPanelPifDataFile = objTempPifDat.CreateTempDat(sPasId, sTempPifPath);                            
                            oUpgradetoLatestPif = new Convert.US1B_V2_To_US1B_V3Class();
                            // The upgrade runs on a worker thread so the form stays responsive.
                            // The await resumes on the UI thread, so the label updates below run
                            // there.
                            var result = await Task.Run(() =>
                            {
                                return oUpgradetoLatestPif.UpgradeToLatestPIFDefault(sPanelPifDataFile, (short)panelType, (short)ver.Major, (short)ver.Minor, (short)ver.Build);
                            });
                            if (result)
                            {
                                ++NoOfSuccessfulUpgradation;
                                // The upgraded data is written back before the flag row is
                                // removed.
                                objTempPifDat.UpdateDATFileInDatabase(sPasId, sTempPifPath);

                                // update in the database to remove the failed record
                                using (SqlConnection sqlCon = new SqlConnection(connectionString))
                                {
                                    try
                                    {
                                        string str = "DELETE FROM ROOT_PANEL_PARAMS WHERE PAS_ID = @PasId AND PropertyName = 'PIF_UPGRADE_FAILED'";
                                        using (SqlCommand command = new SqlCommand(str, sqlCon))
                                        {
                                            command.Parameters.AddWithValue("@PasId", sPasId);
                                            command.CommandTimeout = DBCommandTimeout;
                                            await sqlCon.OpenAsync();
                                            await command.ExecuteNonQueryAsync();
                                            sqlCon.Close();
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                            }
                            else
                            {
                                // Counts only rows where the upgrade call returned false, not rows
                                // that threw.
                                ++NoOfFaliedUpgradation;
                            }
                            // update the label for progressText
                            this.lblProgressText.Text = string.Format("Upgrade in progress... {0}% accounts processed. ({1})  accounts re-upgrading failed",
                                PercentageProcessed, NoOfFaliedUpgradation);
                            // Reached only if nothing earlier in this row threw.
                            objTempPifDat.DeleteTempDatFile(sTempPifPath);
                        }
                        catch (Exception)
                        {
                        }

                    }
                    // Shown whenever the loop finishes, even if every row failed.
                    RAMV.UTIL.CMessageBox.Show("Upgrade is complete.", "Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    sPanelPifDataFile = null;
                    sPasId = null;
                    objTempPifDat = null;
                    sTempPifPath = null;
                    connectionString = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Restores the controls disabled at the start, on every exit path.
                btnFix.Enabled = true;
                btnClose.Enabled = true;
                lblCount.Visible = true;
                this.ControlBox = true;
                // Runs in finally, so the list is reloaded even when the loop was skipped or
                // threw. A null result, returned when the query fails, keeps the previous list.
                DataTable dtReloaded = GetPIFUpgradeFailedAccounts();
                if (dtReloaded != null)
                    m_dtPifUpgradeFailedAccounts = dtReloaded;
                // Reports only the success count; failures are reflected in the reloaded list.
                this.lblProgressText.Text = string.Format("Re-Upgrade complete. {0} accounts successfully upgraded",
                            NoOfSuccessfulUpgradation.ToString());
                // Any remaining flagged account switches to the critical image and rebinds the
                // grid to the reloaded table.
                if (m_dtPifUpgradeFailedAccounts != null && m_dtPifUpgradeFailedAccounts.Rows.Count > 0)
                {
                    string filePath1 = GlobalSettings.CGlobalSettings.GetResourcesFolder() + (string)"\\CriticalAlert.png";
                    pbProgress.Image = System.Drawing.Image.FromFile(filePath1);
                    dgvPanelAccounts.DataSource = m_dtPifUpgradeFailedAccounts;
                    lblCount.Text = "Failed Account(s): " + m_dtPifUpgradeFailedAccounts.Rows.Count;
                    
                }
                else
                {
                    string filePath1 = GlobalSettings.CGlobalSettings.GetResourcesFolder() + (string)"\\Tick-Green-icon.png";
                    pbProgress.Image = System.Drawing.Image.FromFile(filePath1);
                    dgvPanelAccounts.DataSource = null;
                    lblCount.Text = "All Accounts have been upgraded successfully.";
                    // With nothing left to fix, Fix stays disabled, and only Close remains
                    // available.
                    btnFix.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns accounts that still have a 'PIF_UPGRADE_FAILED' row in ROOT_PANEL_PARAMS and
        /// whose ISSCHEMAUPGRADED flag is 0, or null if any step throws.
        /// </summary>
        DataTable GetPIFUpgradeFailedAccounts()
        {
            try
            {
                // open a connection to the database
                string connectionString = GlobalSettings.CGlobalSettings.GetServerDBConnectString(this.sServerName, this.sDatabaseName, this.sUserName, this.sPassword, this.sSQLMode);
                DataSet ds = new DataSet();
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    // The column names selected here feed the grid bindings and the Fix loop's
                    // lookups. The NOLOCK hint on root_comm_state reads without taking shared
                    // locks.
                    string SQLString = "SELECT rc.PAS_ID, rpa.ACCOUNT_NAME, rpa.ACCOUNT_NUMBER, rc.MODEL_ID, rc.DATAFILENAME, rc.Version, rc.PANELTYPE, rc.MODELDESCRIPTION" +
	                                " FROM root_base_state rbs INNER JOIN root_comm_state(NOLOCK) AS rc ON rbs.PAS_Id = rc.PAS_Id " +
                                    " INNER JOIN ROOT_PANEL_ACCOUNTS as rpa ON rbs.PAS_ID = rpa.PAS_ID" +
	                                " WHERE rbs.PAS_Id IN (SELECT PAS_ID FROM ROOT_PANEL_PARAMS where propertyname = 'PIF_UPGRADE_FAILED') and rpa.ISSCHEMAUPGRADED = 0";
                    SqlCommand command = new SqlCommand(SQLString, conn);
                    command.CommandTimeout = DBCommandTimeout;
                    sqlDataAdapter.SelectCommand = command;
                    // Fill creates the result table as ds.Tables[0], even when no rows match. An
                    // empty table then sends the Fix handler down its all-upgraded branch.
                    sqlDataAdapter.Fill(ds);
                    command.Dispose();
                    conn.Close();
                }

                return ds.Tables[0];
            }
            catch (Exception)
            {
                // Callers treat null as "keep the previous list".
                return null;
            }
        }
        /// <summary>
        /// Disposes the designer container, if one was created, before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires the Click handlers for Close and Fix. The
        /// Load handler is attached in the constructor instead. The progress image and progress
        /// label start hidden, and Fix shows them. The grid is read-only and does not offer a
        /// new-row line.
        /// </summary>
        void InitializeComponent()
        {
            this.dgvPanelAccounts = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblCount = new System.Windows.Forms.Label();
            this.btnFix = new System.Windows.Forms.Button();
            this.pbProgress = new System.Windows.Forms.PictureBox();
            this.lblProgressText = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPanelAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPanelAccounts
            // 
            this.dgvPanelAccounts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPanelAccounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPanelAccounts.Location = new System.Drawing.Point(12, 66);
            this.dgvPanelAccounts.Name = "dgvPanelAccounts";
            this.dgvPanelAccounts.ReadOnly = true;
            this.dgvPanelAccounts.RowHeadersVisible = false;
            this.dgvPanelAccounts.RowHeadersWidth = 51;
            this.dgvPanelAccounts.RowTemplate.Height = 24;
            this.dgvPanelAccounts.Size = new System.Drawing.Size(922, 412);
            this.dgvPanelAccounts.TabIndex = 0;
            this.dgvPanelAccounts.TabStop = false;
            this.dgvPanelAccounts.AllowUserToAddRows = false;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(856, 494);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 30);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(500, 501);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(0, 17);
            this.lblCount.TabIndex = 2;
            // 
            // btnFix
            // 
            this.btnFix.Location = new System.Drawing.Point(760, 494);
            this.btnFix.Name = "btnFix";
            this.btnFix.Size = new System.Drawing.Size(80, 30);
            this.btnFix.TabIndex = 3;
            this.btnFix.Text = "Fix";
            this.btnFix.UseVisualStyleBackColor = true;
            this.btnFix.Click += new System.EventHandler(this.btnFix_Click);
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(12, 498);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(20, 20);
            this.pbProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbProgress.TabIndex = 4;
            this.pbProgress.TabStop = false;
            this.pbProgress.Visible = false;
            // 
            // lblProgressText
            // 
            this.lblProgressText.AutoSize = true;
            this.lblProgressText.Location = new System.Drawing.Point(35, 500);
            this.lblProgressText.Name = "lblProgressText";
            this.lblProgressText.Size = new System.Drawing.Size(0, 17);
            this.lblProgressText.TabIndex = 5;
            this.lblProgressText.Visible = false;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(12, 18);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(0, 17);
            this.lblDescription.TabIndex = 6;
            // 
            // PIFUpgradeFailedAccounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(949, 543);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblProgressText);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.btnFix);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvPanelAccounts);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PIFUpgradeFailedAccounts";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Failed Accounts";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPanelAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
