/*
 * Collects SQL Server connection details, checks that the target database is recent enough, and
 * runs a backup-then-restore migration with a busy indicator. The constructor fills the server
 * list and authentication modes from the registry. btnMigrate_Click copies the control values into
 * the public fields, validates them with checkDBCredentialsValidation, opens a fresh
 * CDatabaseManager with them, and reads the version record. It sets bStartMigration and closes
 * only when the major version exceeds 5. Migration reuses those same fields: it calls DbBackup and
 * then DbRestore, uses SetLoading to toggle the UI, and shares m_sDbBackup and isFormClose with
 * FormClosing so the form cannot close mid-run.
 */
using Microsoft.Win32;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RalsaRa;
using System;
using System.Windows.Forms;

namespace RAMV
{
    public partial class MigrateDBForm : Form
    {
        /// <summary>
        /// Backs LoggedUser and is passed to both the export and import objects, so it should be
        /// set before Migration runs.
        /// </summary>
        string m_sLoggedUserName;
        private CResourceManger m_oResourceManger;
        public bool isMigrationDone;
        /// <summary>
        /// Despite its prefix this is a flag: DbBackup sets it true only when the exporter reports
        /// a created backup. It gates the restore step and the automatic close in
        /// SetLoading(false).
        /// </summary>
        private bool m_sDbBackup;
        /// <summary>
        /// Starts true. Migration clears it and SetLoading(false) sets it back; while it is false,
        /// MigrateDBForm_FormClosing cancels every close attempt, including Close() calls.
        /// </summary>
        private bool isFormClose = true;
        private CLogFileManager log;

        public string LoggedUser
        {
            set
            {
                m_sLoggedUserName = value;
            }
            get { return m_sLoggedUserName; }
        }

        /// <summary>
        /// These fields are filled from the controls in btnMigrate_Click and are then read by
        /// DbBackup, by the migration messages and by whoever inspects the form after it closes.
        /// </summary>
        public string m_sServerName = string.Empty;
        public string m_sPassword = string.Empty;
        public string m_sUserName = string.Empty;
        public string m_sDbName = string.Empty;
        public string m_sVersionNo = string.Empty;
        /// <summary>
        /// Mirrors cboAuthentication.SelectedIndex: 0 is Windows and 1 is SQL Server
        /// authentication, following the order in which fillInstanceDetails adds them. It is passed
        /// on as the string "0" or "1".
        /// </summary>
        public Int32 m_sSqlModeIndex;
        /// <summary>
        /// Set true only after the connection succeeds and the stored version's major number is
        /// above 5; it tells the caller to proceed.
        /// </summary>
        public bool bStartMigration;           

        /// <summary>
        /// Constructor
        /// </summary>
        public MigrateDBForm()
        {
            InitializeComponent();
            this.Icon = CGlobalSettings.GetProjectIcon();
            CUtility.SetUniCodeFont(this.Controls);
            // The logger must be obtained before fillInstanceDetails, because that method's catch
            // block writes to it.
            log = CLogFileManager.GetInstance();
            fillInstanceDetails();            
            m_oResourceManger = CResourceManger.GetInstance();
            lblNote.Text = m_oResourceManger.GetResourceString("MigrateDBNote", "MigrateDBNote");
        }
        
        /// <summary>
        /// Event to close the form
        /// </summary>        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Method to read instances from registry
        /// </summary>        
        private void fillInstanceDetails()
        {
            // The instance count is stored as a string with RAMVConstants.ZERO as its default, so
            // a missing value gives zero iterations.
            string m_sNumberOfInstance = CGlobalSettings.ReadUserConfigRegKey(RAMVConstants.REG_PATH, RAMVConstants.NUMBER_OF_INSTANCES, RAMVConstants.ZERO);
            // This parse sits outside the try block, so a non-numeric registry value throws out of
            // the constructor instead of being logged.
            int m_iNumberOfInstance = Int32.Parse(m_sNumberOfInstance);
            string m_sKey = string.Empty;
            RegistryKey m_oMachineKey;
            try
            {
                // For a stored count of "2", the loop reads the values INSTANCE_NAME0 and
                // INSTANCE_NAME1.
                for (int iCount = 0; iCount < m_iNumberOfInstance; iCount++)
                {
                    m_sKey = CGlobalSettings.ReadUserConfigRegKey(RAMVConstants.REG_PATH, RAMVConstants.INSTANCE_NAME + iCount.ToString(), RAMVConstants.ONE);
                    // A result equal to the default ONE means the entry could not be read, so it
                    // is not listed.
                    if (m_sKey != RAMVConstants.ONE)
                    {
                        cboSQLServerName.Items.Add(m_sKey);
                    }
                }
            }
            catch (Exception oException)
            {
                log.WriteExceptionLog(oException, this.Name, RAMV.RAMVConstants.SET_INFORMATION_INSTANCE);
            }

            // The order of these two adds fixes the indices that UpdateSQLAuthentication and
            // checkDBCredentialsValidation test against 1.
            cboAuthentication.Items.Add(RAMVConstants.WINDOWS_AUTHENTICATION);
            cboAuthentication.Items.Add(RAMVConstants.SQL_SERVER_AUTHENTICATION);

            // The key is opened writable. When it is absent, the server name stays empty and no
            // authentication mode is selected, so SelectedIndex stays -1.
            m_oMachineKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RAMVConstants.SOFTWARE_IXDALIN, true);
            if (m_oMachineKey != null)
            {
                m_sServerName = Convert.ToString(m_oMachineKey.GetValue(RAMVConstants.REG_KEY_SQL_SERVER_NAME));
                cboSQLServerName.Text = m_sServerName;
                // Selecting index 0 raises SelectedIndexChanged, which runs
                // UpdateSQLAuthentication and disables the user name, password and encryption
                // fields.
                cboAuthentication.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Event to enable/disable SQL Server authentication fields
        /// </summary>        
        private void UpdateSQLAuthentication(object sender, EventArgs e)
        {
            bool m_bStatus = false;
            // Only index 1 (SQL Server authentication) enables the credential fields; index 0 and
            // the unselected -1 both disable them.
            if (cboAuthentication.SelectedIndex == 1)
            {
                m_bStatus = true;
            }
            else
            {
                m_bStatus = false;
            }
            lblEnterUserName.Enabled = m_bStatus;
            lblEnterPassword.Enabled = m_bStatus;
            txtUserName.Enabled = m_bStatus;
            txtPassword.Enabled = m_bStatus;
            chkEncrypted.Enabled = m_bStatus;
        }

        /// <summary>
        /// Event to start migration
        /// </summary>        
        private void btnMigrate_Click(object sender, EventArgs e)
        {
            try
            {
                // The control values are copied into the fields first, because
                // checkDBCredentialsValidation reads the fields, not the controls.
                m_sServerName = cboSQLServerName.Text;
                m_sUserName = txtUserName.Text;
                m_sPassword = txtPassword.Text;
                m_sDbName = txtDatabaseName.Text;
                m_sSqlModeIndex = cboAuthentication.SelectedIndex;
                if (checkDBCredentialsValidation())
                {
                    RAMV.Encryption.CCrypt oCrypt = new RAMV.Encryption.CCrypt();
                    // When the box is ticked, the typed password is treated as ciphertext and
                    // decrypted before connecting; validation has already run on the encrypted
                    // text.
                    if (chkEncrypted.Checked)
                    {
                        m_sPassword = oCrypt.DecryptString(m_sPassword);
                    }

                    // The flag is raised only around this call so that GetInstance builds a new
                    // manager from these credentials. It is lowered again so that the
                    // argument-less GetInstance on the next line returns that manager.
                    CDatabaseManager.createNewInstance = true;
                    CDatabaseManager.GetInstance(m_sServerName, m_sDbName, m_sUserName, m_sPassword, Convert.ToString(m_sSqlModeIndex));
                    CDatabaseManager.createNewInstance = false;
                    CVersionData oVersionData;
                    oVersionData = (CVersionData)CDatabaseManager.GetInstance().GetRecord(DataType.tblVersion, RAMVConstants.ONE);
                    // The Version constructor throws on malformed text; that exception is caught
                    // below, logged and shown to the user. For example, "6.0.1" gives Major 6 and
                    // passes, while "5.9" gives 5 and is rejected.
                    Version oVersion = new Version(oVersionData.VersionNo.Trim());

                    this.m_sVersionNo = oVersionData.VersionNo.Trim();
                    if (oVersion != null && oVersion.Major > 5)
                    {
                        bStartMigration = true;
                        // isFormClose is still true at this point, so FormClosing lets this close
                        // through.
                        Close();
                    }
                    else
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString("InvalidDBMessage", "InvalidDBMessage"), m_oResourceManger.GetResourceString("E_RAMV_MessageCaption", "E_RAMV_MessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            catch (Exception oException)
            {
                // A failure is written both to the installation log and to the form's exception
                // log, and is then shown to the user.
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(oException, RAMV.RAMVConstants.START_MIGRATION_LOG, RAMV.RAMVConstants.START_MIGRATION_CLICK);
                log.WriteExceptionLog(oException, this.Name, RAMV.RAMVConstants.START_MIGRATION_CLICK);
                CErrorLog.GetInstance().ShowMessage(oException); ;
            }
        }

        /// <summary>
        /// Method to migration execution
        /// </summary>        
        private void Migration()
        {
            try
            {
                SetLoading(true);
                // From here until SetLoading(false) runs, every attempt to close the form is
                // cancelled.
                this.isFormClose = false;
                bool isRestore = true;

                string strDbPath = CGlobalSettings.GetFolderValue(FolderType.BACKUP_FOLDER);
                // This takes the first four characters of the database folder value; a shorter
                // value throws ArgumentOutOfRangeException, which the catch below handles.
                string siteName = CGlobalSettings.GetFolderValue(FolderType.DATABASE_FOLDER).Substring(0, 4);
                string fileName = RAMV.RAMVConstants.PRE_UPG + siteName + DateTime.Now.ToString(RAMV.RAMVConstants.TODAY) + RAMV.RAMVConstants.INTERNAL_VERSION_NO_MIGRATION;

                // The same path string is built for both the backup and the restore, so the
                // restore reads the file the backup just wrote.
                DbBackup(strDbPath + RAMV.RAMVConstants.FORWARD_SLASH + fileName);
                // The restore is attempted only after a successful backup; otherwise isRestore is
                // false and the failure message applies.
                if (m_sDbBackup)
                {
                    if (!DbRestore(strDbPath + RAMV.RAMVConstants.FORWARD_SLASH + fileName))
                    {
                        isRestore = false;
                    }
                }
                else
                {
                    isRestore = false;
                }
                // The outcome message and the isMigrationDone flag are reached only when
                // CImport.isRestoreCancelled is true.
                if (RAMV.Archive.CImport.isRestoreCancelled)
                {
                    if (!isRestore)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString("MigrateDBMessage1", "MigrateDBMessage1"), m_oResourceManger.GetResourceString("E_RAMV_MessageCaption", "E_RAMV_MessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString("MigrateDBMessage2", "MigrateDBMessage2") + Environment.NewLine +
                            m_oResourceManger.GetResourceString("MigrateDBMessage3", "MigrateDBMessage3") + Environment.NewLine +
                            m_oResourceManger.GetResourceString("MigrateDBMessage4", "MigrateDBMessage4") + m_sServerName + Environment.NewLine +
                            m_oResourceManger.GetResourceString("MigrateDBMessage5", "MigrateDBMessage5") + m_sDbName + Environment.NewLine +
                            m_oResourceManger.GetResourceString("MigrateDBMessage6", "MigrateDBMessage6") + m_sVersionNo, m_oResourceManger.GetResourceString("E_RAMV_MessageCaption", "E_RAMV_MessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        log.WriteLog(this.Name, RAMV.RAMVConstants.MIGRATION_LOG, RAMV.RAMVConstants.MIGRATION_LOG_COMPLETED);
                        // This is the only place that sets isMigrationDone; it follows the success
                        // message and the completion log entry.
                        this.isMigrationDone = true;
                    }
                }
            }

            catch (Exception oException)
            {
                log.WriteExceptionLog(oException, this.Name, RAMV.RAMVConstants.MIGRATION_LOG);
                CErrorLog.GetInstance().ShowMessage(oException);
            }
            finally
            {
                // Runs even after an exception, so the buttons, cursor and isFormClose are always
                // restored.
                SetLoading(false);
            }
        }

        /// <summary>
        /// Display/Stop Loader
        /// </summary>        
        private void SetLoading(bool displayLoader)
        {
            if (displayLoader)
            {
                // Invoke marshals the UI changes onto the form's thread, so Migration can call
                // this from a worker thread.
                this.Invoke(new MethodInvoker(() =>
                {
                    pbMigation.Visible = true;
                    this.Cursor = Cursors.WaitCursor;
                    btnMigrate.Enabled = false;
                    btnCancel.Enabled = false;
                }));
            }
            else
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    pbMigation.Visible = false;
                    this.Cursor = Cursors.Default;
                    btnMigrate.Enabled = true;
                    // isFormClose is reset before the Close below, otherwise FormClosing would
                    // cancel it.
                    isFormClose = true;
                    btnCancel.Enabled = true;
                    // The form closes automatically only when a backup was made and the import's
                    // cancelled flag is set; in other cases it stays open with its buttons
                    // re-enabled.
                    if (m_sDbBackup && RAMV.Archive.CImport.isRestoreCancelled)
                    {
                        Close();
                    }
                }));
            }
        }

        /// <summary>
        /// Method to check DB credentials
        /// </summary>
        private bool checkDBCredentialsValidation()
        {
            // These locals shadow the fields of the same name; all the checks below read these
            // copies.
            string m_sServerName = this.m_sServerName;
            string m_sDbName = this.m_sDbName;
            string m_sUserName = this.m_sUserName;
            string m_sPassword = this.m_sPassword;
            bool m_bIsValid = true;

            // The checks run in a fixed order, and each failure shows one message and returns at
            // once, so the user sees only the first problem.
            if (String.IsNullOrEmpty(m_sServerName))
            {
                m_bIsValid = false;
                CMessageBox.Show(m_oResourceManger.GetResourceString("ServerNameEmptyMsg", "ServerNameEmptyMsg"), m_oResourceManger.GetResourceString("E_RAMV_MessageCaption", "E_RAMV_MessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return m_bIsValid;
            }
            if (String.IsNullOrEmpty(m_sDbName))
            {
                m_bIsValid = false;
                CMessageBox.Show(m_oResourceManger.GetResourceString("DBMessage1", "DBMessage1"), m_oResourceManger.GetResourceString("E_RAMV_MessageCaption", "E_RAMV_MessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return m_bIsValid;
            }
            // The user name and password are required only for SQL Server authentication; in
            // Windows mode they may be empty.
            if (m_sSqlModeIndex == 1)
            {
                if (String.IsNullOrEmpty(m_sUserName))
                {
                    m_bIsValid = false;
                    CMessageBox.Show(m_oResourceManger.GetResourceString("UserNameMessage2", "UserNameMessage2"), m_oResourceManger.GetResourceString("E_RAMV_MessageCaption", "E_RAMV_MessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return m_bIsValid;
                }
                if (String.IsNullOrEmpty(m_sPassword))
                {
                    m_bIsValid = false;
                    CMessageBox.Show(m_oResourceManger.GetResourceString("InstanceSetupPasswordMessage", "InstanceSetupPasswordMessage"), m_oResourceManger.GetResourceString("E_RAMV_MessageCaption", "E_RAMV_MessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return m_bIsValid;
                }
            }
            // A value is rejected only when it contains both the SQUARE_BRACE and the PERCENT_S
            // text; either one alone passes.
            if (m_sServerName.Contains(RAMVConstants.SQUARE_BRACE) && m_sServerName.Contains(RAMVConstants.PERCENT_S))
            {
                m_bIsValid = false;
                CMessageBox.Show(RAMVConstants.INVALID_CHARACTERS_USER, RAMVConstants.MESSAGEBOXERRORCAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return m_bIsValid;
            }
            if (m_sDbName.Contains(RAMVConstants.SQUARE_BRACE) && m_sDbName.Contains(RAMVConstants.PERCENT_S))
            {
                m_bIsValid = false;
                CMessageBox.Show(RAMVConstants.INVALID_CHARACTERS_USER, RAMVConstants.MESSAGEBOXERRORCAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return m_bIsValid;
            }
            if (m_sUserName.Contains(RAMVConstants.SQUARE_BRACE) && m_sUserName.Contains(RAMVConstants.PERCENT_S))
            {
                // A user name containing both markers blocks the migration only in SQL Server
                // mode.
                if (m_sSqlModeIndex == 1)
                {
                    m_bIsValid = false;
                    CMessageBox.Show(RAMVConstants.INVALID_CHARACTERS_USER, RAMVConstants.MESSAGEBOXERRORCAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return m_bIsValid;
                }
            }
            else if (m_sPassword.Contains(RAMVConstants.SQUARE_BRACE) && m_sPassword.Contains(RAMVConstants.PERCENT_S) && m_sSqlModeIndex == 1)
            {
                m_bIsValid = false;
                CMessageBox.Show(RAMVConstants.INVALID_CHARACTERS_USER, RAMVConstants.MESSAGEBOXERRORCAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return m_bIsValid;
            }
            return m_bIsValid;
        }

        /// <summary>
        /// Method to create DB backup
        /// </summary>        
        private void DbBackup(string fileName)
        {
            try
            {
                // The manager instance is rebuilt from the form's credentials before exporting,
                // using the same flag pattern as btnMigrate_Click.
                CDatabaseManager.createNewInstance = true;
                CDatabaseManager.GetInstance(m_sServerName, m_sDbName, m_sUserName, m_sPassword, Convert.ToString(m_sSqlModeIndex));
                CDatabaseManager.createNewInstance = false;

                RAMV.Archive.CExportXML exportxml = new RAMV.Archive.CExportXML();
                exportxml.LoggedUser = m_sLoggedUserName;
                exportxml.mServerName = m_sServerName;
                exportxml.mUserName = m_sUserName;
                exportxml.mPassword = m_sPassword;
                exportxml.mSqlMode = Convert.ToString(m_sSqlModeIndex);
                exportxml.mDbName = m_sDbName;
                exportxml.isMigration = true;
                // The exporter receives the same connection values and runs in migration mode;
                // success is read from its isDBBackupCreated flag, not from a return value.
                exportxml.ExportDBDataOnRPSUpgrade(fileName, true);
                if (exportxml.isDBBackupCreated)
                {
                    m_sDbBackup = true;
                    log.WriteLog(this.Name, RAMV.RAMVConstants.DB_BACKUP_LOG, RAMV.RAMVConstants.DB_BACKUP_LOG_COMPLETED);
                }
            }
            catch (Exception oException)
            {
                // On an exception the backup counts as failed, so Migration skips the restore;
                // unlike DbRestore, this error is only logged and not shown to the user.
                m_sDbBackup = false;
                log.WriteExceptionLog(oException, this.Name, RAMV.RAMVConstants.DB_BACKUP_LOG);
            }
        }

        /// <summary>
        /// Method to create DB restore
        /// </summary>        
        private bool DbRestore(string fileName)
        {
            bool isDbRestoreCompleted = false;
            try
            {
                // Without the machine registry key the restore is skipped and false is returned.
                if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RAMVConstants.SOFTWARE_IXDALIN, true) != null)
                {
                    CDatabaseManager.createNewInstance = true;
                    // With the flag raised, GetInstance is called with no arguments here, unlike
                    // the call in DbBackup.
                    CDatabaseManager.GetInstance();
                    CDatabaseManager.createNewInstance = false;

                    RAMV.Archive.CImportXML importxml = new RAMV.Archive.CImportXML();
                    importxml.LoggedUser = m_sLoggedUserName;
                    importxml.Restore = true;
                    importxml.RPSDatabaseRestoreOnRPSUpgrade(fileName, true);
                    // The result comes from the importer's isDBRestoreComplete flag, which becomes
                    // this method's return value.
                    isDbRestoreCompleted = importxml.isDBRestoreComplete;

                    if (isDbRestoreCompleted)
                    {
                        log.WriteLog(this.Name, RAMV.RAMVConstants.DB_BACKUP_LOG, RAMV.RAMVConstants.DB_RESTORE_LOG_COMPLETED);
                    }
                }

            }
            catch (Exception oException)
            {
                log.WriteExceptionLog(oException, this.Name, RAMV.RAMVConstants.DB_RESTORE_LOG);
                CErrorLog.GetInstance().ShowMessage(oException);
                isDbRestoreCompleted = false;
            }
            return isDbRestoreCompleted;
        }

        private void MigrateDBForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling here covers the Cancel button, the window's close box and programmatic
            // Close() calls while Migration is running.
            if (this.isFormClose == false) { e.Cancel = true; }
        }
    }
}
