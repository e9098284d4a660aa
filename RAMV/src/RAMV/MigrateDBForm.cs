/*
 * Dialog that collects SQL Server connection details, reads the version stored in that database,
 * and flags that a migration should start when the major version is above 5. The constructor fills
 * the server list and the authentication choices from the registry. The Migrate click copies the
 * controls into public fields, validates them, optionally decrypts the password, reconnects
 * CDatabaseManager with them and reads the version record. Migration backs the database up to an
 * XML file, restores from it and reports the outcome, while isFormClose and SetLoading keep the
 * dialog open and its buttons disabled during that work.
 */
using System;
using System.Windows.Forms;

using RAMV.Archive;
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RAMV.DataStorage;
using RAMV.Encryption;

using RalsaRa;
using RPSCloud;
using Microsoft.Win32;


namespace RAMV
{
    public partial class MigrateDBForm : Form
    {
        #region fields
       
        /// <summary>
        /// Logged-in user name, set through LoggedUser and passed on to the export and import
        /// objects.
        /// </summary>
        private string m_sLoggedUserName;
        /// <summary>
        /// Assigned in the constructor only after fillInstanceDetails has run, so nothing reached
        /// from fillInstanceDetails (including the UpdateSQLAuthentication handler it triggers) can
        /// use it.
        /// </summary>
        private CResourceManger m_oResourceManger;

        /// <summary>
        /// Filled first from the setup registry key, then overwritten with the combo text on every
        /// Migrate click.
        /// </summary>
        public String m_sServerName = String.Empty;
       
        /// <summary>
        /// Holds the password as typed, replaced by its decrypted form when the Encrypted box is
        /// checked and validation has passed.
        /// </summary>
        public String m_sPassword = String.Empty;        

        public String m_sUserName = String.Empty;

        public String m_sDbName = String.Empty;

        /// <summary>
        /// Set to true only by Migration, after a restore that succeeded.
        /// </summary>
        public bool isMigrationDone;

        /// <summary>
        /// Selected authentication index: 0 is InstanceAuthenticationtype, 1 is
        /// UserAuthenticationtype (the order they are added), -1 when nothing is selected. It is
        /// passed on as a string to CDatabaseManager and CExportXML.
        /// </summary>
        public int m_sSqlModeIndex;

        /// <summary>
        /// Set to true just before the dialog closes, when the stored version's major number is
        /// above 5.
        /// </summary>
        public bool bStartMigration;

        /// <summary>
        /// True once DbBackup reports a created backup; it decides whether Migration attempts the
        /// restore and whether SetLoading(false) closes the form.
        /// </summary>
        private bool m_sDbBackup;

        /// <summary>
        /// While false, MigrateDBForm_FormClosing cancels every close, including the Cancel button
        /// and the Esc key mapped through CancelButton.
        /// </summary>
        private bool isFormClose = true;

        /// <summary>
        /// Trimmed version text read from the version table and shown in the success message.
        /// </summary>
        public string m_sVersionNo = String.Empty;

        private CLogFileManager log;
        #endregion

        #region Properties
       
        public string LoggedUser
        {
            get
            {
                return m_sLoggedUserName;
            }
            set
            {
                m_sLoggedUserName = value;
            }
        }

        #endregion

        #region methods
        public MigrateDBForm()
        {
            InitializeComponent();
            this.Icon = CGlobalSettings.GetProjectIcon();
            CUtility.SetUniCodeFont(this.Controls);
            // Must be assigned before fillInstanceDetails, whose catch block writes to this log.
            log = CLogFileManager.GetInstance();
            // Selecting the first authentication mode inside this call also disables the
            // credential fields.
            fillInstanceDetails();          
            m_oResourceManger = CResourceManger.GetInstance();
            lblNote.Text = m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity,ResourceMessageKey.MigrateDBFormNoteText);
        }

        /// <summary>
        /// click event of cancel button
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Method to fill instance detail from registry
        /// </summary>
        private void fillInstanceDetails()
        {
            // Falls back to KeyZeroValue when the count value is absent, so the loop below then
            // runs zero times.
            int iInstanceCount = int.Parse(CGlobalSettings.ReadUserConfigRegKey(RegistryKeyPath.LocalMachineSoftwareKey,
                        RegistryKeyNameValue.InstanceCountKey,RegistryKeyNameValue.KeyZeroValue));
            try
            {
                // For a count of 3, names are read from InstanceNameKey + "0", "1" and "2".
                for (int index = 0; index < iInstanceCount; index++)
                {
                    string sInstanceName = CGlobalSettings.ReadUserConfigRegKey(
                        RegistryKeyPath.LocalMachineSoftwareKey,
                        RegistryKeyNameValue.InstanceNameKey + index.ToString(), RegistryKeyNameValue.InstanceNameDefaultValue);
                    // A missing indexed name comes back as the default value, so that slot is
                    // skipped rather than listed.
                    if (sInstanceName != RegistryKeyNameValue.InstanceNameDefaultValue)
                    {
                        this.cboSQLServerName.Items.Add(sInstanceName);
                    }
                }
            }
            catch(Exception ex)
            {
                log.WriteExceptionLog(ex, ResourceMessageKey.MigrateDBForm, ResourceMessageKey.MigrateDBFormFillInstanceDetailsEx);
            }

            // This order fixes the index meaning used everywhere else: 0 instance authentication,
            // 1 user authentication.
            this.cboAuthentication.Items.Add(IdentifierName.InstanceAuthenticationtype);
            this.cboAuthentication.Items.Add(IdentifierName.UserAuthenticationtype);


            // When the setup key is missing, the server name stays empty and no authentication
            // mode is selected, leaving the credential fields enabled.
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(RegistryKeyPath.RAMVSetupRegKeyPath(), true);
            if (registryKey != null)
            {
                this.m_sServerName = Convert.ToString(registryKey.GetValue(RegistryDBKeyName.ServerInstance));

                // Text is set directly, so a saved server that is not among the registered
                // instances still appears in the box.
                this.cboSQLServerName.Text = this.m_sServerName;               
               
                // Raises SelectedIndexChanged, which runs UpdateSQLAuthentication and disables the
                // user name, password and Encrypted controls.
                this.cboAuthentication.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Event to enable the user credential fields, based on type of instance authentication.
        /// </summary>
        private void UpdateSQLAuthentication(object sender, EventArgs e)
        {
            bool isEnableUserField = false;

            // Only user authentication (index 1) needs a user name and password; index 0 or -1
            // disables them.
            if (this.cboAuthentication.SelectedIndex == 1)
            {
                isEnableUserField = true;
            }
            else
            {
                isEnableUserField = false;
            }
            lblEnterUserName.Enabled = isEnableUserField;
            lblEnterPassword.Enabled = isEnableUserField;
            txtUserName.Enabled = isEnableUserField;
            txtPassword.Enabled = isEnableUserField;
            chkEncrypted.Enabled = isEnableUserField;
        }

        /// <summary>
        /// Start Db migration from older version.
        /// </summary>
        private void btnMigrate_Click(object sender, EventArgs e)
        {    
            try
            {
                // Control values are copied into the public fields first, because validation, the
                // connection and the backup all read the fields rather than the controls.
                m_sServerName = cboSQLServerName.Text;                
                m_sUserName = txtUserName.Text;
                m_sPassword = txtPassword.Text;
                m_sDbName = txtDatabaseName.Text;
                m_sSqlModeIndex = cboAuthentication.SelectedIndex;
                
                if (checkDBCredentialsValidation())
                {
                    CCrypt oCrypt = new CCrypt();
                    // Decryption happens after validation, so the empty and character checks see
                    // the text as entered.
                    if (chkEncrypted.Checked)
                    {
                        m_sPassword = oCrypt.DecryptString(m_sPassword);
                    }

                    // The flag is raised just for this call and cleared straight after; the
                    // parameterless GetInstance on the next statement then reads the version
                    // record.
                    CDatabaseManager.createNewInstance = true;
                    CDatabaseManager.GetInstance(m_sServerName, m_sDbName, m_sUserName, m_sPassword, Convert.ToString(m_sSqlModeIndex));
                    CDatabaseManager.createNewInstance = false;

                    // A record of another type makes the cast throw, and a null record throws on
                    // VersionNo; both land in the catch below.
                    CVersionData oVersionData = (CVersionData)CDatabaseManager.GetInstance().GetRecord(DataType.tblVersion, RegistryKeyNameValue.InstanceNameDefaultValue);

                    // Version needs at least major.minor, so text such as "6" throws and is
                    // handled by the catch.
                    Version oVersion = new Version(oVersionData.VersionNo.Trim());
                    this.m_sVersionNo = oVersionData.VersionNo.Trim();
                    // Example: "6.1.0" gives Major 6, so migration starts; "5.9" gives Major 5, so
                    // the not-required message is shown and the dialog stays open.
                    if (oVersion != null && oVersion.Major > 5)
                    {
                        bStartMigration = true;
                        // isFormClose is still true at this point, so FormClosing lets this close
                        // through.
                        this.Close();
                    }
                    else
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.MigrationNotRequired),
                            m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.ValidationTitle), 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure goes to both the installation log and the normal log before being
                // shown to the user.
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, ResourceMessageKey.MigrateDBForm, ResourceMessageKey.MigrateDBFormMigrateDBEx);

                log.WriteExceptionLog(ex, ResourceMessageKey.MigrateDBForm, ResourceMessageKey.MigrateDBFormMigrateDBEx);
                CErrorLog.GetInstance().ShowMessage(ex);
            }
        }

        /// <summary>
        /// Backs the database up to a timestamped XML file in the backup folder, restores from that
        /// file and reports the result; the form cannot be closed until SetLoading(false) runs in
        /// the finally block.
        /// </summary>
        private void Migration()
        {
            try
            {
                // Invoke needs a created window handle; called from the UI thread it runs the
                // lambda at once.
                SetLoading(true);
                // Blocks closing for the duration; SetLoading(false) in finally lifts the block
                // again even after an exception.
                isFormClose = false;
                bool isRestore = true;
                string sFileLoc = CGlobalSettings.GetFolderValue(FolderType.RAMVBackupFolder);
                // Takes the first four characters of the default folder value; a shorter value
                // throws ArgumentOutOfRangeException, which the catch below handles.
                string sDatecode = CGlobalSettings.GetFolderValue(FolderType.DefaultFolder).Substring(0, 4);
                // The name is "F", then the four-character code, then the current time in the
                // resource pattern, then the XML extension.
                string sFileName = "F" + sDatecode + System.DateTime.Now.ToString(ResourceMessageKey.MigrateDBFormDateFormatPattern)+ RAMVExtension.XMLFile;
                
                DbBackup(sFileLoc + "//" + sFileName);

                // The restore is attempted only when a backup was created; otherwise isRestore
                // stays false.
                if (this.m_sDbBackup)
                {
                    if (!(DbRestore(sFileLoc + "//" + sFileName)))
                    {
                        isRestore = false;
                    }
                }
                else
                {
                    isRestore = false;
                }
                // The outcome is reported only when CImport.isRestoreCancelled is true; otherwise
                // no message is shown either way.
                if (RAMV.Archive.CImport.isRestoreCancelled)
                {                    
                    if (!isRestore)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.MigrationError),
                               m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.ValidationTitle), 
                               MessageBoxButtons.OK, 
                               MessageBoxIcon.Error);

                    }
                    else
                    {
                        // Lists the server, the database and the version read during the Migrate
                        // click.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.MigrationSuccess) + Environment.NewLine +
                                            m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.Instance) + Environment.NewLine +
                                            m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.ServerName) + this.m_sServerName + Environment.NewLine +
                                            m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.DbName) + this.m_sDbName + Environment.NewLine +
                                            m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.NewDBVersion) + this.m_sVersionNo,
                                            m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.ValidationTitle), 
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                        log.WriteLog(ResourceMessageKey.MigrateDBForm, ResourceMessageKey.MigrationBackupFolderMsg, ResourceMessageKey.DatabaseSuccesfullyMigratedtoNewVersionPath);
                        this.isMigrationDone = true;
                    }                    
                }
            }
            catch (Exception ex)
            {
                log.WriteExceptionLog(ex, ResourceMessageKey.MigrateDBForm, ResourceMessageKey.MigrateDBFormMigrationEx);
                CErrorLog.GetInstance().ShowMessage(ex);
            }
            finally
            {
                SetLoading(false);
            }
        }

        /// <summary>
        /// true shows the loader picture and wait cursor and disables both buttons; false reverses
        /// that, allows closing again and, when a backup exists and CImport.isRestoreCancelled is
        /// set, closes the form.
        /// </summary>
        private void SetLoading(bool displayLoader)
        {
            if (displayLoader)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.pbMigation.Visible = true;
                    this.Cursor = Cursors.WaitCursor;
                    this.btnMigrate.Enabled = false;
                    this.btnCancel.Enabled = false;
                }));
            }
            else
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.pbMigation.Visible = false;
                    this.Cursor = Cursors.Default;
                    this.btnMigrate.Enabled = true;
                    this.isFormClose = true;
                    this.btnCancel.Enabled = true;

                    if (m_sDbBackup)
                    {
                        if (RAMV.Archive.CImport.isRestoreCancelled)
                        {
                            // isFormClose was set to true a few lines above, so FormClosing does
                            // not cancel this close.
                            Close();
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, showing one message and
        /// returning false: server name, database name, then under user authentication the user
        /// name and password, then the character checks.
        /// </summary>
        private bool checkDBCredentialsValidation()
        {
            string mServerName = m_sServerName;
            string mDbName = m_sDbName;
            string mUserName = m_sUserName;
            string mPassword = m_sPassword;

            bool isvalidData = true;

            if (string.IsNullOrEmpty(mServerName))
            {
                isvalidData = false;

                CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.ServerNameMissing),
                    m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.ValidationTitle), 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);

                return isvalidData;
            }

            if (string.IsNullOrEmpty(mDbName))
            {
                isvalidData = false;

                CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.DBNameMissing),
                    m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.ValidationTitle),
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
                
                return isvalidData;
            }

            // Credentials are required only for index 1; with instance authentication empty user
            // name and password pass.
            if (this.m_sSqlModeIndex == 1)
            {               
                if (string.IsNullOrEmpty(mUserName))
                {
                    isvalidData = false;

                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.DBUserName),
                        m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.ValidationTitle), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error);

                    return isvalidData;
                }
                else
                {
                    if (string.IsNullOrEmpty(mPassword))
                    {
                        isvalidData = false;
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.PasswordMissing),
                            m_oResourceManger.GetResourceString(ResourceFiles.RAMVActivity, ResourceMessageKey.ValidationTitle), 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Error);
                        
                        return isvalidData;
                    }
                }
            }

            // A value is rejected only when it contains both the backwardSlash and the
            // AtingRateSymbol strings; either one alone passes.
            if (mServerName.Contains(ResourceMessageKey.backwardSlash) && mServerName.Contains(ResourceMessageKey.AtingRateSymbol))
            {
                isvalidData = false;

                RAMV.UTIL.CMessageBox.Show(ResourceManager.validationInvalidExpression, 
                    ResourceManager.Validation, 
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return isvalidData;
            }
            if (mDbName.Contains(ResourceMessageKey.backwardSlash) && mDbName.Contains(ResourceMessageKey.AtingRateSymbol))
            {
                isvalidData = false;

                RAMV.UTIL.CMessageBox.Show(ResourceManager.validationInvalidExpression,
                    ResourceManager.Validation,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return isvalidData;
            }
            // The user name check fails only under user authentication; under instance
            // authentication a match here passes silently.
            if (mUserName.Contains(ResourceMessageKey.backwardSlash) && mUserName.Contains(ResourceMessageKey.AtingRateSymbol))
            {

                if (this.m_sSqlModeIndex == 1)
                {
                    isvalidData = false;

                    RAMV.UTIL.CMessageBox.Show(ResourceManager.validationInvalidExpression,
                        ResourceManager.Validation,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    return isvalidData;
                }
            }
            else
            {
                // The password is examined only when the user name does not contain both strings,
                // and it fails only under user authentication.
                if (mPassword.Contains(ResourceMessageKey.backwardSlash) && mPassword.Contains(ResourceMessageKey.AtingRateSymbol))
                {
                    if (this.m_sSqlModeIndex == 1)
                    {
                        isvalidData = false;

                        RAMV.UTIL.CMessageBox.Show(ResourceManager.validationInvalidExpression,
                            ResourceManager.Validation,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        return isvalidData;
                    }
                }
            }
            return isvalidData;
        }

        /// <summary>
        /// Connects CDatabaseManager with the current fields and exports the database to fileName;
        /// m_sDbBackup is set to true here only when the exporter reports a created backup, and to
        /// false when an exception is thrown.
        /// </summary>
        private void DbBackup(string fileName)
        {
            try
            {
                CDatabaseManager.createNewInstance = true;
                CDatabaseManager.GetInstance(m_sServerName, m_sDbName, m_sUserName, m_sPassword, Convert.ToString(m_sSqlModeIndex));
                CDatabaseManager.createNewInstance = false;

                CExportXML oExportXML = new CExportXML();
                // The exporter gets its own copy of every connection value plus the migration
                // flag, since it does not read this form's fields.
                oExportXML.LoggedUser = this.m_sLoggedUserName;
                oExportXML.mServerName = m_sServerName;
                oExportXML.mUserName = m_sUserName;
                oExportXML.mPassword = m_sPassword;
                oExportXML.mSqlMode = Convert.ToString(m_sSqlModeIndex);
                oExportXML.mDbName = m_sDbName;
                oExportXML.isMigration = true;
                oExportXML.ExportDBDataOnRPSUpgrade(fileName, true);

                if (oExportXML.isDBBackupCreated)
                {
                    this.m_sDbBackup = true;
                    log.WriteLog(ResourceMessageKey.MigrateDBForm, ResourceMessageKey.MigrateDBFormDbBackupMethod, ResourceMessageKey.MigrateDBFormDbBackupCreated);
                }
            }
            catch (Exception ex)
            {
                this.m_sDbBackup = false;
                log.WriteExceptionLog(ex, ResourceMessageKey.MigrateDBForm, ResourceMessageKey.MigrateDBFormDbBackupMethod);
            }

        }
        /// <summary>
        /// Returns true only when the setup registry key exists and the importer reports a
        /// completed restore; an exception is logged, shown to the user and gives false.
        /// </summary>
        private bool DbRestore(string fileName)
        {
            bool isDbRestored = false;

            try
            {
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(RegistryKeyPath.RAMVSetupRegKeyPath(), true);
                if (registryKey != null)
                {
                    CDatabaseManager.createNewInstance = true;
                    CDatabaseManager.GetInstance();// Forcefully called to update WriteDB connections
                    CDatabaseManager.createNewInstance = false;

                    CImportXML oImportXML = new CImportXML();
                    oImportXML.LoggedUser = this.m_sLoggedUserName;
                    oImportXML.Restore = true;
                    oImportXML.RPSDatabaseRestoreOnRPSUpgrade(fileName, true);

                    // The result comes from the importer's completion flag, not from the call
                    // returning without error.
                    isDbRestored = oImportXML.isDBRestoreComplete;

                    if (isDbRestored)
                    {                       
                        log.WriteLog(ResourceMessageKey.MigrateDBForm, ResourceMessageKey.MigrateDBFormDbBackupMethod, ResourceMessageKey.MigrateDBFormDatabaseRestoreSuccess);
                    }
                }
            }
            catch (Exception ex)
            {                
                log.WriteExceptionLog(ex, ResourceMessageKey.MigrateDBForm, ResourceMessageKey.MigrateDBFormDatabaseRestoreFailure);
                CErrorLog.GetInstance().ShowMessage(ex);
                isDbRestored = false;
            }
            return isDbRestored;
        }

        #endregion

        /// <summary>
        /// Cancels any close request while a migration is running, that is while isFormClose is
        /// false.
        /// </summary>
        private void MigrateDBForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isFormClose)
            {
                e.Cancel = true;
            }
        }      

    }
}
