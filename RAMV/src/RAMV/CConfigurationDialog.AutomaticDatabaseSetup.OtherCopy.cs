/*
 * Runs the automatic database setup for the configuration dialog, with registry flags under an
 * admin key and a user key choosing the path. On a first-time run it may read the old version
 * number, copy the admin connection settings into the user settings, create a database, restore
 * backup data into it and then upgrade it. When the database already exists it upgrades instead,
 * either automatically or from the values typed into the dialog. Result codes kept in shared
 * fields are written as last-operation rows and a summary, and a result flag goes back to the
 * registry before the OK button is clicked in code. DbBackup runs a restore on the thread pool
 * only after a backup call reports success.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Windows.Forms;
using ActivityLog;
using Ixdalin.AccountAssistant;
using ExceptionHandler;
using IdentityModel.OidcClient.Browser;
using Microsoft.Win32;
using Newtonsoft.Json;
using RAMV.Encryption;
using RAMV.GlobalSettings;
using RAMV.ICKeyDetails;
using Message = System.Windows.Forms.Message;
using RAMVControls;
using RAMVMAIN.ControlConfigurationPanel;
using RAMVMAIN.LicenseUsage;
using RamVTypeLib;
using RAMVWebServices;
using static RAMV.GlobalSettings.CUOMSettings;
using RPSLicensing;
using System.Linq;
using RAMV.Account;
using RAMVMAIN.Settings;
using Ixdalin.RpsSystemData;
using RamVTypeLib.SMTP;
using System.Diagnostics.Eventing.Reader;
using System.Data.Common;


namespace RAMV
{
    public partial class CConfigurationDialog : Form
    {
        #region Automatic Database Backup , Creation , Restore and Migration

        /// <summary>
        /// Setup steps run in a fixed order: reset the control flags, record the backup state,
        /// create, restore or upgrade, then write the result flag and press OK. No exception leaves
        /// the method, because the outer catch logs it, so a caller awaiting it cannot tell success
        /// from failure.
        /// </summary>
        private async Task AutomaticConfigureDatabase()
        {
            // Keeps the shared log manager in the logInfo field, which the catch in DbBackup also
            // writes through.
            logInfo = RalsaRa.CLogFileManager.GetInstance();
            try
            {
                // The three control flags are reset to false before any other registry value is
                // read or written.
                CreateOrUpdateRegistery(CDBConstants.DEVC_CONTROLS, CDBConstants.CONSTANT_FALSE);
                CreateOrUpdateRegistery(CDBConstants.ENG_CONTROLS, CDBConstants.CONSTANT_FALSE);
                CreateOrUpdateRegistery(CDBConstants.SENS_CONTROLS, CDBConstants.CONSTANT_FALSE);

                // Both keys are opened writable, and OpenSubKey returns null when a key does not
                // exist; the User key is null-checked before each flag read below.
                RegistryKey Admin = Registry.LocalMachine.OpenSubKey(CDBConstants.SERVICES_SOFT_IXDALIN_RPS_SERVICE_ADMIN, true);
                RegistryKey User = Registry.LocalMachine.OpenSubKey(CDBConstants.SOFTWARE_IXDALIN_RAMVMAIN_SOFT_USER, true);
                // The same CCrypt instance decrypts stored passwords and encrypts the password
                // typed into the dialog.
                CCrypt cCrypt = new CCrypt();
                string strPath = String.Empty;
                string strTempPath = String.Empty;
                string strNewSQLServerName = String.Empty;
                string strNewUserName = String.Empty;
                string strNewPassword = String.Empty;
                string strNewDatabaseName = String.Empty;
                string strOldRPSDB = String.Empty;
                string strConnectString = String.Empty;
                string strSourceDBServerName = String.Empty;
                // strVersion stays empty unless the version query below succeeds, and that empty
                // value is then what gets stored as the old database version number.
                string strVersion = string.Empty;
                #region Data Backup

                //backup start
                if (User != null && !(string.IsNullOrEmpty(Convert.ToString(User.GetValue(CDBConstants.SOFT_USER_FIRST_TIME)))) &&
                    (User.GetValue(CDBConstants.SOFT_USER_FIRST_TIME)).ToString() == CDBConstants.CONSTANT_FIRST_TIME)
                {
                    //Backup
                    m_iBackupResult = 0;

                    // Read before the settings are overwritten from the admin key, so this keeps
                    // the user's current database name, which is later passed to the restore as
                    // its target.
                    strNewDatabaseName = GlobalSettings.CGlobalSettings.GetFolderValue(FolderType.UserDatabaseName);


                    // The nested NEWDB flag decides whether the old version is read and the admin
                    // connection values are copied into the user settings.
                    if (User != null && !(string.IsNullOrEmpty(Convert.ToString(User.GetValue(CDBConstants.SOFT_USER_NEWDB_FIRST_TIME)))) &&
                        (User.GetValue(CDBConstants.SOFT_USER_NEWDB_FIRST_TIME)).ToString() == CDBConstants.CONSTANT_FIRST_TIME)
                    {

                        #region Write Migration/Upgrade log for any exception in connection established

                        // Connection or query failures here are only logged to the installation
                        // log, and setup carries on with strVersion still empty.
                        try
                        {
                            strNewSQLServerName = GlobalSettings.CGlobalSettings.GetFolderValue(FolderType.UserSQLServerName);
                            strNewDatabaseName = GlobalSettings.CGlobalSettings.GetFolderValue(FolderType.UserDatabaseName);
                            strNewUserName = GlobalSettings.CGlobalSettings.GetFolderValue((FolderType.UserName));
                            // The stored password is encrypted and is decrypted before it goes
                            // into the connection string.
                            strNewPassword = cCrypt.DecryptString(GlobalSettings.CGlobalSettings.GetFolderValue(FolderType.Password));
                            // strSourceDBServerName receives the SOFT_AUTHENTICATION registry
                            // value and is passed as the last argument when the connection string
                            // is built.
                            strSourceDBServerName = CUOMSettings.ReadRegistry(CDBConstants.SOFTWARE_IXDALIN_RAMVMAIN_SOFT_USER, CDBConstants.SOFT_AUTHENTICATION);
                            strConnectString = CGlobalSettings.GetServerDBConnectString(strNewSQLServerName,
                                strNewDatabaseName, strNewUserName, strNewPassword, strSourceDBServerName);
                            // Appends the connect timeout between two constant fragments; with
                            // DBConnectionTimeout of 30 the text becomes the first fragment, then
                            // "30", then the second fragment.
                            strConnectString = strConnectString + CDBConstants.DATABASE_CONNECT_TIMEOUT + DBConnectionTimeout.ToString() + CDBConstants.DATABASE_TIMEOUT_CONNECT;
                            SqlConnection sqlConnection = new SqlConnection(strConnectString);

                            try
                            {
                                sqlConnection.Open();
                                SqlCommand command = new SqlCommand(CDBConstants.SELECT_TOP_1_FROM_SOFTUPDATE_ORDER_BY_ID_DESC, sqlConnection);
                                command.CommandTimeout = this.DBCommandTimeout;
                                // ExecuteScalar returns the first column of the first row. With no
                                // rows it returns null, ToString then throws, and the catch below
                                // logs the error while strVersion stays empty.
                                strVersion = command.ExecuteScalar().ToString();
                                command.Dispose();
                                sqlConnection.Close();
                            }
                            finally
                            {
                                // Runs even when Open or the query throws, so the connection is
                                // released on every path.
                                sqlConnection?.Dispose();
                            }
                        }
                        catch (Exception e)
                        {
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(e, CDBConstants.CONSTANT_COCNFIGURATION_DIALOG, CDBConstants.WRITE_TO_LOG_UPGRADE_FALIURE_CONNECTION_TO_DB);
                        }
                        #endregion

                        //start: Add for US83810: [DataMigration] At first time installation of R9, the migration running confirmation window also
                        GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.UserSQLServerName, Admin.GetValue(CDBConstants.SOFT_SQL_SERVER_NAME).ToString());
                        // Along with the server name above, the database name, user name and
                        // password in the user settings are replaced by the admin key's values.
                        // The password is copied as stored, without decrypting, because the
                        // settings value is decrypted when it is read back.
                        GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.UserDatabaseName, Admin.GetValue(CDBConstants.SOFT_DATABASE_NAME).ToString());
                        GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.UserName, Admin.GetValue(CDBConstants.SOFT_USER_NAME).ToString());
                        GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.Password, Admin.GetValue(CDBConstants.SOFT_PASSWORD).ToString());
                        // Copies the authentication value from the admin key to the user key, and
                        // any failure doing so is ignored so setup continues.
                        try
                        {
                            strSourceDBServerName = Convert.ToString(Admin.GetValue(CDBConstants.SOFT_AUTHENTICATION));
                            User.SetValue(CDBConstants.SOFT_AUTHENTICATION, strSourceDBServerName);

                        }
                        catch
                        {

                        }
                        //end: Add for US83810: [DataMigration] At first time installation of R9, the migration running confirmation window also
                    }
                }
                else
                    if (User != null && !(string.IsNullOrEmpty(Convert.ToString(User.GetValue(CDBConstants.SOFT_USER_FIRST_TIME)))) &&
                    (User.GetValue(CDBConstants.SOFT_USER_FIRST_TIME)).ToString() == CDBConstants.CONSTANT_FALSE)
                {
                    m_iBackupResult = 1; // if backup disabled
                }
                else
                {
                    m_iBackupResult = 2; // if SOFT_USER_FIRST_TIME doesn't exsits
                }

                #endregion Data Backup


                // iwriteresult starts at 1 and becomes 0 once database creation is attempted. Only
                // a successful restore or an upgrade path sets it back to 1, so for example a
                // failed restore leaves 0 written as SOFT_WRITE_RESULT.
                int iwriteresult = 1;
                // if database creation need to happen
                if (Admin != null)
                {
                    // FALSE here selects creation and migration, FIRST_TIME selects an automatic
                    // upgrade, and any other value selects the semi-automatic upgrade. A missing
                    // value makes ToString throw, which the outer catch logs.
                    if (Admin.GetValue(CDBConstants.SOFT_DATABASE_CREATE_FIRST_TIME).ToString() == CDBConstants.CONSTANT_FALSE)
                    {
                        // boolIsNewDB goes in as true and is passed by reference. Afterwards true
                        // is logged as a newly created database and false as reuse of an existing
                        // one.
                        bool boolIsNewDB = true;
                        this.CreateDatabase(true, ref boolIsNewDB);
                        iwriteresult = 0;
                        if (boolIsNewDB == true)
                        {
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(CDBConstants.CONSTANT_DATABASE_CREATION_RESULT, CDBConstants.CONSTANT_DATABASE_CREATION_SUCCESSFUL);
                        }
                        else
                        {
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(CDBConstants.CONSTANT_DATABASE_CREATION_RESULT, CDBConstants.CONSTANT_DATABASE_CREATION_USING_EXSITING_DATABASE);
                        }

                        #region Data Migration

                        // start the data migration 
                        if (User != null && !(string.IsNullOrEmpty(Convert.ToString(User.GetValue(CDBConstants.SOFT_USER_NEWDB_FIRST_TIME))))
                            && (User.GetValue(CDBConstants.SOFT_USER_NEWDB_FIRST_TIME)).ToString() == CDBConstants.CONSTANT_FIRST_TIME)
                        {
                            // The operation code 3 is what gets written to the LastOperation
                            // column in both branches below.
                            m_iOperation = 3;
                            strNewSQLServerName = Admin.GetValue(CDBConstants.SOFT_SQL_SERVER_NAME).ToString();
                            // strOldRPSDB is the admin key's database name, and it becomes the
                            // restore source and the database that receives the last-operation
                            // rows.
                            strOldRPSDB = Admin.GetValue(CDBConstants.SOFT_DATABASE_NAME).ToString();
                            strNewUserName = Admin.GetValue(CDBConstants.SOFT_USER_NAME).ToString();
                            strNewPassword = cCrypt.DecryptString(Admin.GetValue(CDBConstants.SOFT_PASSWORD).ToString());
                            strSourceDBServerName = Convert.ToString(Admin.GetValue(CDBConstants.SOFT_AUTHENTICATION));
                            // The first-time flag is checked again. Only when it is set does a
                            // restore run; otherwise the else branch just records results without
                            // migrating.
                            if (User != null && !(string.IsNullOrEmpty(Convert.ToString(User.GetValue(CDBConstants.SOFT_USER_FIRST_TIME)))) &&
                            (User.GetValue(CDBConstants.SOFT_USER_FIRST_TIME)).ToString() == CDBConstants.CONSTANT_FIRST_TIME)
                            {
                                // This connection string names the master database rather than
                                // either named database, and it is what the restore is given.
                                strConnectString = CGlobalSettings.GetServerDBConnectString(strNewSQLServerName,
                                    CDBConstants.MASTER_DATABASE, strNewUserName, strNewPassword, strSourceDBServerName);
                                strConnectString = strConnectString + CDBConstants.DATABASE_CONNECT_TIMEOUT + DBConnectionTimeout.ToString() + CDBConstants.DATABASE_TIMEOUT_CONNECT;
                                // Convert.ToString turns a missing backup folder value into an
                                // empty string rather than null.
                                strPath = Convert.ToString(User.GetValue(CDBConstants.SOFT_BACKUP_FOLDERPATH));
                                strTempPath = string.Empty;
                                try
                                {
                                    // Success is judged from the text collected in
                                    // m_sbRestoreProgress, not from a return value, so an
                                    // exception in the restore leaves strTempPath empty and leads
                                    // to the failure branch.
                                    RestoreRPSDatabase(strPath, strConnectString, strOldRPSDB, strNewDatabaseName, boolIsNewDB);

                                    strTempPath = Convert.ToString(m_sbRestoreProgress);

                                }
                                catch (Exception exRestore)
                                {
                                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(exRestore, CDBConstants.CONSTANT_COCNFIGURATION_DIALOG, CDBConstants.RESTORE_ERROR);
                                }

                                if (!(string.IsNullOrEmpty(strTempPath)) && strTempPath.Contains(CDBConstants.RESTORE_SUCCESSFUL))
                                {
                                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format(CDBConstants.RESTORE_SUCCESSFUL_NEW_DB, strNewDatabaseName, strNewSQLServerName, strOldRPSDB));
                                    m_iCreateDatabaseResult = 0; //successfully created and restored data from old db
                                    m_iMigrationResult = 0; // migrated
                                    // The upgrade runs only after a successful restore. The NEWDB
                                    // flag is cleared after the upgrade returns, so a failed
                                    // restore leaves it set and the next run takes this path
                                    // again.
                                    await UpgradeDatabase(UpgradeMode.Automatic);
                                    iwriteresult = 1;
                                    User.SetValue(CDBConstants.SOFT_USER_NEWDB_FIRST_TIME, CDBConstants.CONSTANT_FALSE);
                                }
                                else
                                {
                                    //if error occured in restore, update task logs
                                    if (!string.IsNullOrEmpty(strTempPath))
                                    {
                                        // The collected restore text is logged only when there is
                                        // some; an exception leaves it empty and only the generic
                                        // error line is written.
                                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(CDBConstants.RESTORE_ERROR_LOG, strTempPath);
                                    }
                                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format(CDBConstants.RESTORE_ERROR_NEW_DB, strNewDatabaseName));

                                    // Failure details are written to the admin key's database
                                    // rather than master, since the restore into the new database
                                    // did not complete.
                                    strConnectString = CGlobalSettings.GetServerDBConnectString(strNewSQLServerName, strOldRPSDB, strNewUserName, strNewPassword, strSourceDBServerName);
                                    strConnectString = strConnectString + CDBConstants.DATABASE_CONNECT_TIMEOUT + DBConnectionTimeout.ToString() + CDBConstants.DATABASE_TIMEOUT_CONNECT;

                                    // Existing last-operation details are deleted first, and each
                                    // column is then written with its own call.
                                    DeleteLastOperationDetails(strConnectString);

                                    UpdateLastOperationDetailsToDB(strConnectString, ColumnName.LastOperation, m_iOperation.ToString());
                                    // The timestamp uses DATE_FORMATTER and the local clock.
                                    UpdateLastOperationDetailsToDB(strConnectString, ColumnName.LastOperation_DateTime, (DateTime.Now.ToString(DATE_FORMATTER)));
                                    UpdateLastOperationDetailsToDB(strConnectString, ColumnName.Old_DBVersionNo, strVersion);
                                    UpdateLastOperationDetailsToDB(strConnectString, ColumnName.BackupResult, m_iBackupResult.ToString());
                                    UpdateLastOperationDetailsToDB(strConnectString, ColumnName.MachineName, Environment.MachineName.ToString());
                                    if (boolIsNewDB)
                                    {
                                        // Database creation is still reported as 0 when a new
                                        // database was made, even though the restore into it
                                        // failed.
                                        m_iCreateDatabaseResult = 0;  // database created

                                    }
                                    else
                                    {
                                        m_iCreateDatabaseResult = 1; // database already exsits
                                    }
                                    UpdateLastOperationDetailsToDB(strConnectString, ColumnName.DatabaseCreateResult, m_iCreateDatabaseResult.ToString());
                                    // Migration code 1 marks a restore that was attempted and
                                    // failed, unlike the 2 (not applicable) written when no
                                    // restore was attempted.
                                    m_iMigrationResult = 1;// no migration
                                    UpdateLastOperationDetailsToDB(strConnectString, ColumnName.RPSDataMigrateResult, m_iMigrationResult.ToString());
                                    m_iScriptRunResult = 2;// Not Applicable
                                    UpdateLastOperationDetailsToDB(strConnectString, ColumnName.IsScriptRun, m_iScriptRunResult.ToString());
                                    m_iPifUpgradeResult = 2;// Not Applicable
                                    // The summary takes the five result codes, a zero and
                                    // NUMBEROFDEVICESCONFIGURED twice, and the PIF upgrade code is
                                    // only passed here, never written as a column.
                                    LogLastOperationSummary(m_iBackupResult, m_iCreateDatabaseResult, m_iMigrationResult, m_iScriptRunResult, m_iPifUpgradeResult, 0, CDBConstants.NUMBEROFDEVICESCONFIGURED, CDBConstants.NUMBEROFDEVICESCONFIGURED);
                                }
                                // Cleared so the restore text does not stay referenced after this
                                // branch.
                                strTempPath = null;
                            }
                            else
                            {
                                CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(CDBConstants.DATABASE_IS_CREATED);

                                // With no restore to run, the NEWDB flag is cleared at once, so
                                // this branch is not taken again on the next run.
                                User.SetValue(CDBConstants.SOFT_USER_NEWDB_FIRST_TIME, CDBConstants.CONSTANT_FALSE);

                                strConnectString = CGlobalSettings.GetServerDBConnectString(strNewSQLServerName, strOldRPSDB, strNewUserName, strNewPassword, strSourceDBServerName);
                                strConnectString = strConnectString + CDBConstants.DATABASE_CONNECT_TIMEOUT + DBConnectionTimeout.ToString() + CDBConstants.DATABASE_TIMEOUT_CONNECT;

                                DeleteLastOperationDetails(strConnectString);

                                UpdateLastOperationDetailsToDB(strConnectString, ColumnName.LastOperation, m_iOperation.ToString());
                                UpdateLastOperationDetailsToDB(strConnectString, ColumnName.LastOperation_DateTime, (DateTime.Now.ToString(DATE_FORMATTER)));
                                UpdateLastOperationDetailsToDB(strConnectString, ColumnName.Old_DBVersionNo, strVersion);
                                UpdateLastOperationDetailsToDB(strConnectString, ColumnName.BackupResult, m_iBackupResult.ToString());
                                UpdateLastOperationDetailsToDB(strConnectString, ColumnName.MachineName, Environment.MachineName.ToString());
                                if (boolIsNewDB)
                                {
                                    m_iCreateDatabaseResult = 0;  // database created

                                }
                                else
                                {
                                    m_iCreateDatabaseResult = 1; // database already exsits
                                }
                                UpdateLastOperationDetailsToDB(strConnectString, ColumnName.DatabaseCreateResult, m_iCreateDatabaseResult.ToString());
                                // Migration code 2 means no migration was attempted, which sets it
                                // apart from the failed-restore case.
                                m_iMigrationResult = 2;// Not Applicable
                                UpdateLastOperationDetailsToDB(strConnectString, ColumnName.RPSDataMigrateResult, m_iMigrationResult.ToString());
                                m_iScriptRunResult = 2;// Not Applicable
                                UpdateLastOperationDetailsToDB(strConnectString, ColumnName.IsScriptRun, m_iScriptRunResult.ToString());
                                m_iPifUpgradeResult = 2;// Not Applicable
                                LogLastOperationSummary(m_iBackupResult, m_iCreateDatabaseResult, m_iMigrationResult, m_iScriptRunResult, m_iPifUpgradeResult, 0, CDBConstants.NUMBEROFDEVICESCONFIGURED, CDBConstants.NUMBEROFDEVICESCONFIGURED);
                            }
                        }
                        #endregion
                    }
                    // database already exists
                    else
                    {
                        // migrate data between softubpdates
                        if (Admin.GetValue(CDBConstants.SOFT_DATABASE_CREATE_FIRST_TIME).ToString() == CDBConstants.CONSTANT_FIRST_TIME)
                        {
                            // An existing database with the FIRST_TIME creation flag is upgraded
                            // without user input, with the operation recorded as 0.
                            m_iOperation = 0;
                            await UpgradeDatabase(UpgradeMode.Automatic);
                            iwriteresult = 1;
                        }
                        else
                        {
                            m_iOperation = 0; //zero means user selecting explicitly

                            // The current dialog values are saved as the user settings before the
                            // semi-automatic upgrade reads them.
                            GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.UserDBType, cboDBType.Text);
                            GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.UserSQLServerName, cboSQLServerName.Text.Trim());
                            GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.UserDatabaseName, txtDatabaseName.Text.Trim());
                            GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.UserName, txtUserName.Text.Trim());
                            // The typed password is encrypted with the same CCrypt that decrypts
                            // the stored values elsewhere, so the settings hold only encrypted
                            // text.
                            string strEncryptedPassword = cCrypt.EncryptString(txtPassword.Text);
                            GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.Password, strEncryptedPassword);
                            try
                            {
                                // The authentication combo box index is stored as its string form,
                                // for example "1", and any failure writing it is ignored.
                                User.SetValue(CDBConstants.SOFT_AUTHENTICATION, (cboAuthentication.SelectedIndex.ToString()));
                            }
                            catch
                            {

                            }
                            // SemiAutomatic mode upgrades using the values just saved from the
                            // dialog.
                            await UpgradeDatabase(UpgradeMode.SemiAutomatic);
                            iwriteresult = 1;
                        }
                    }
                }
                // The Admin key is closed only when it was opened.
                Admin?.Close();
                // The user key is opened again writable to record the result, and nothing is
                // written if the key is missing.
                RegistryKey wRegist = Registry.LocalMachine.OpenSubKey(
                    CDBConstants.SOFTWARE_IXDALIN_RAMVMAIN_SOFT_USER, true);

                if (wRegist != null)
                {
                    // The integer result is stored as a string value, so 1 is saved as "1".
                    wRegist.SetValue(CDBConstants.SOFT_WRITE_RESULT, iwriteresult, RegistryValueKind.String);
                    wRegist.Close();
                }
                // Sets the dirty flag and then raises the OK button's click in code, so the OK
                // handler runs as if the user had pressed it.
                m_bDirtyFileLocation = true;
                this.btnOk.PerformClick();

                
                //Free resources 
                Admin = null;
                User = null;
                cCrypt = null;
                strNewSQLServerName = null;
                strNewDatabaseName = null;
                strOldRPSDB = null;
                strNewUserName = null;
                strNewPassword = null;
                strSourceDBServerName = null;
                strVersion = null;
            }
            catch (Exception ex)
            {
                // Any exception thrown from the steps above ends the setup here. Steps already
                // done stay done, and the result flag is not written if the failure came before
                // it.
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, CDBConstants.CONSTANT_COCNFIGURATION_DIALOG, CDBConstants.AUTOMATIC_CONFIGURE_DATABASE);
            }
        }
        /// <summary>
        /// Declared async void, so the caller cannot await it and gets no result. The archive path
        /// is strFolder, then CONSTANT_ZIP_EXTENSION, then fileName, joined in that order.
        /// </summary>
        private async void DbBackup(String strFolder, String fileName, String sSourceDBServerName, String sSourceUserName, String sSourcePassword, Int32 sSourceSQLMode, String sSourceDBName)
        {
            try
            {
                // Calls a DbBackup overload that takes the combined path and LoggedUser and yields
                // a bool. It runs on the thread pool, and the restore runs only when it returns
                // true.
                if (await Task.Run(() => DbBackup(strFolder + CDBConstants.CONSTANT_ZIP_EXTENSION + fileName, LoggedUser, sSourceDBServerName, sSourceUserName, sSourcePassword, sSourceSQLMode,
                sSourceDBName)))
                {
                    // The restore reads the same combined path the backup just wrote.
                    await Task.Run(() => DbRestore(strFolder + CDBConstants.CONSTANT_ZIP_EXTENSION + fileName, LoggedUser));
                }

            }
            catch (Exception ex)
            {
                // Failures from either the backup or the restore are logged through logInfo and
                // are not passed on.
                logInfo.WriteLogFileExceptionDetails(ex);
            }

        }

        #endregion
    }
}
