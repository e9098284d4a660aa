/*
 * Runs the database stage of the configuration dialog from registry flags: it checks whether a
 * migration or backup-restore is pending, records the old database version, and creates, restores
 * or upgrades the database. Flags under the Vector key (Migration, IsBackupRestore, MDF_FilePath)
 * choose the path, while the RPS key supplies the server, path, credentials and IsFreshInstall.
 * The outcome codes are kept in shared fields, written to last-operation columns in the database
 * and passed to LogLastOperationSummary. Finally BackUpandUpgradeAsync stores an overall result in
 * the registry and clicks OK itself. UpdateOnlineServiceDetails separately starts an hourly
 * refresh timer and raises the online-service refresh event.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using RAMV.ActivityLog;
using RAMV.ConfigurationSettings;
using DatabaseManager;
using ExceptionHandler;
using GlobalSettings;
using Microsoft.Win32;

using RAMV.Encryption;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RamVTypeLib;
using RAMV.RPSCellularManager;
using RPSCloudManager;
using RalsaRa;
using RPSSecurityServices;
using RPSLicensingManager;
using RPSLicenseInfo;
using RPSLicensing;
using System.Windows.Forms.VisualStyles;
using System.Management;
using RAMV.UTIL;
using Ixdalin.AccountAssistant;
using RAMV.DataBaseManager;

using System.ServiceProcess;
using System.Reflection;
namespace RAMV
{
    /// <summary>
    /// Used to set the path for the database migration, standard inventory XML file ,SQL Server name,connection string and local message path
    /// </summary>
    /// <version> 1.0.0</version>
    /// <since> 01.08.2013</since>
    public partial class CConfigurationDialog : Form
    {
        #region private member variables.
        /// <summary>
        /// this flag will be set if any of the file location is changed or user try to change the database settings
        /// </summary>

        #region Backup_and_restore
        bool m_bDirtyFileLocation = false;
        /// <summary>
        /// Used as CommandTimeout, in seconds, for the version query below.
        /// </summary>
        int DBCommandTimeout = 600;//instead of using 120 seconds, we are increasing the timeout value to 600 seconds(10 min).
                               //In case of large DB also there are timout issues-so the value is increased from 2 min to 10 min to reduce the error.
        int DBConnectionTimeout = 45;
        /// <summary>
        /// It result will display either Yes or No; as per insatallation(restore) and  backup result of RPS database
        /// </summary>
        int m_iBackupResult = 2;

        /// <summary>
        /// Starts at 1; set to 0 after a successful restore, or on a failed restore when
        /// CreateDatabase reported it had created the database.
        /// </summary>
        int m_iCreateDatabaseResult = 1;

        /// <summary>
        /// Starts at 2; set to 0 after a successful restore, 1 when the restore fails and 2 when no
        /// backup file is used.
        /// </summary>
        int m_iMigrationResult = 2;

        /// <summary>
        /// Only reset to 2 in the failure paths here; this is the value written to the IsScriptRun
        /// column.
        /// </summary>
        int m_iScriptRunResult = 2;

        /// <summary>
        /// Reset to 2 in the failure paths before it is passed to LogLastOperationSummary.
        /// </summary>
        int m_iPifUpgradeResult = 2;

        /// <summary>
        /// Set to 3 when a backup-restore is attempted and to 0 for the fresh-install and manual
        /// paths; it is written as the LastOperation value.
        /// </summary>
        int m_iOperation = 0;

            /// <summary>
            /// Reads the registry flags and takes one of three paths on IsFreshInstall: NO creates
            /// the database and may restore a backup, YES runs an automatic upgrade, and any other
            /// value saves the form's fields and runs a semi-automatic upgrade; any exception is
            /// logged and not rethrown.
            /// </summary>
            public async Task BackUpandUpgradeAsync()
            {
                    logInfo = RalsaRa.CLogFileManager.GetInstance();
                    try
                    {

                        // These three Server Tools entries are set to NO before any branch runs.
                        CreateOrUpdateRegistery("Software\\Robert Ixdalin GmbH\\RPS\\Server Tools\\Last_Operation", "NO");
                        CreateOrUpdateRegistery("Software\\Robert Ixdalin GmbH\\RPS\\Server Tools\\Last_Operation_DateTime", "NO");
                        CreateOrUpdateRegistery("Software\\Robert Ixdalin GmbH\\RPS\\Server Tools\\MachineName", "NO");
                        // Opened writable; holds SQL_ServerName, DB_Path, User_Name, Password,
                        // Authentication and IsFreshInstall.
                        RegistryKey objtime = Registry.LocalMachine.OpenSubKey(@"Software\Robert Ixdalin GmbH\RPS", true);
                        // Opened writable; holds the Migration, IsBackupRestore, MDF_FilePath,
                        // Authentication and ConfigurationDialog values.
                        RegistryKey versionRegkey = Registry.LocalMachine.OpenSubKey(@"Software\Robert Ixdalin GmbH\Vector", true);
                        CCrypt objCrypt = new CCrypt();
                        string old_Server_Name = string.Empty;
                        string old_DB_PATH = string.Empty;
                        string old_MDF_FILE_PATH = string.Empty;
                        string old_User_Name = string.Empty;
                        string old_Password = string.Empty;
                        string server_db_connectionstring = string.Empty;
                        string Authentication = string.Empty;
                        string src_path = string.Empty;
                        string old_DB_Version = string.Empty;

                        // The comparison is exact and case-sensitive, so only "YES" counts; a
                        // missing key or value leaves m_iBackupResult at 2.
                        if (versionRegkey != null && !string.IsNullOrEmpty(Convert.ToString(versionRegkey.GetValue("Migration"))) && versionRegkey.GetValue("Migration").ToString() == "YES")
                        {
                            m_iBackupResult = 0;
                            // Kept outside the restore check because RestoreRPSDatabase later gets
                            // it as its old_DB_PATH argument.
                            old_DB_PATH = GlobalSettings.CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.NewDBFilePath);
                            if (versionRegkey != null && !string.IsNullOrEmpty(Convert.ToString(versionRegkey.GetValue("IsBackupRestore"))) && versionRegkey.GetValue("IsBackupRestore").ToString() == "YES")
                            {
                                try
                                {
                                    // Reads the settings stored before they are overwritten below,
                                    // so the version query goes to the database that was
                                    // configured before.
                                    old_Server_Name = GlobalSettings.CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.NewDBSQLNameData);
                                    old_DB_PATH = GlobalSettings.CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.NewDBFilePath);
                                    old_User_Name = GlobalSettings.CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.NewDBUserName);
                                    // The stored password is kept encrypted, so it is decrypted
                                    // before it is used in the connection string.
                                    old_Password = objCrypt.DecryptString(GlobalSettings.CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.NewDBPassword));
                                    Authentication = GlobalSettings.CUOMSettings.ReadRegistry(@"Software\Robert Ixdalin GmbH\Vector", "Authentication");

                                    server_db_connectionstring = CGlobalSettings.GetServerDBConnectString(old_Server_Name, old_DB_PATH, old_User_Name, old_Password, Authentication);
                                    // The timeout is appended to whatever GetServerDBConnectString
                                    // returns, e.g. "...;Connection Timeout=45;".
                                    server_db_connectionstring = server_db_connectionstring + "Connection Timeout=" + DBConnectionTimeout + ";";
                                    using (var connection = new SqlConnection(server_db_connectionstring))
                                    {
                                        connection.Open();
                                        SqlCommand command = new SqlCommand("SELECT Value FROM dbo.current_version WHERE Attribute = 'Application_version'", connection)
                                        {
                                            CommandTimeout = DBCommandTimeout
                                        };
                                        // ExecuteScalar returns the first column of the first row;
                                        // the text is kept for the Old_DBVersionNo column in the
                                        // fallback paths.
                                        old_DB_Version = command.ExecuteScalar().ToString();
                                        command.Dispose();
                                        connection.Close();
                                    }

                                   
                                }
                                catch (Exception ex)
                                {
                                    // A failed query is only logged and old_DB_Version stays
                                    // empty; the settings below are still overwritten.
                                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex,
                                                        MethodInfo.GetCurrentMethod().Name,
                                                        "Not able to connect old database service.");
                                }

                                // Copies the registry's connection values into the global
                                // settings; the password is copied in its encrypted form, matching
                                // how it is read back.
                                GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.NewDBSQLNameData, objtime.GetValue("SQL_ServerName").ToString());
                                GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.NewDBFilePath, objtime.GetValue("DB_Path").ToString());
                                GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.NewDBUserName, objtime.GetValue("User_Name").ToString());
                                GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.NewDBPassword, objtime.GetValue("Password").ToString());
                                try
                                {
                                    // Copies the registry's authentication mode to the Vector key;
                                    // any failure here is ignored.
                                    Authentication = Convert.ToString(objtime.GetValue("Authentication"));
                                    versionRegkey.SetValue(@"Authentication", Authentication);
                                }
                                catch { }
                            }
                        }
                        else if (versionRegkey != null && !string.IsNullOrEmpty(Convert.ToString(versionRegkey.GetValue("Migration"))) && versionRegkey.GetValue("Migration").ToString() == "NO")
                        {
                            m_iBackupResult = 1;
                        }
                        else
                        {
                            m_iBackupResult = 2;
                        }
                        // Holds the overall result written to ConfigurationDialog: it stays 1
                        // unless the IsFreshInstall NO path sets it to 0, and only a successful
                        // restore puts it back to 1.
                        int m_Result = 1;
                            //if the SQLEXPRESS instance is not installed using RAMV installer if the user try to install using RAMV first server then
                            if (objtime != null)
                            {
                                // Only the exact values NO and YES are matched; anything else
                                // falls to the manual-settings path at the end.
                                string isinstallfreshdatabase = objtime.GetValue("IsFreshInstall").ToString();
                                if (isinstallfreshdatabase == "NO")
                                {
                                    bool blnDBCreated = true;
                                    // blnDBCreated goes in as true and afterwards tells whether
                                    // CreateDatabase created the database (true) or found it
                                    // already there (false).
                                    CreateDatabase(true, ref blnDBCreated);
                                    m_Result = 0;
                                    if (blnDBCreated)
                                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(MethodInfo.GetCurrentMethod().Name, "Database is Created!");
                                    else
                                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(MethodInfo.GetCurrentMethod().Name, "Database already exist!");
                                    // The restore is tried only while IsBackupRestore is YES, and
                                    // that flag is reset to NO after a successful restore or when
                                    // no backup is used.
                                    if (versionRegkey != null && !string.IsNullOrEmpty(Convert.ToString(versionRegkey.GetValue("IsBackupRestore"))) && versionRegkey.GetValue("IsBackupRestore").ToString() == "YES")
                                    {
                                        this.m_iOperation = 3;
                                        old_Server_Name = objtime.GetValue("SQL_ServerName").ToString();
                                        old_MDF_FILE_PATH = objtime.GetValue("DB_Path").ToString();
                                        old_User_Name = objtime.GetValue("User_Name").ToString();
                                        // The registry password is stored encrypted and is
                                        // decrypted before building connection strings.
                                        old_Password = objCrypt.DecryptString(objtime.GetValue("Password").ToString());
                                        Authentication = Convert.ToString(objtime.GetValue("Authentication"));

                                        if (versionRegkey != null && !string.IsNullOrEmpty(Convert.ToString(versionRegkey.GetValue("Migration"))) && versionRegkey.GetValue("Migration").ToString() == "YES")
                                        {
                                            // The target database name comes from the form's
                                            // txtDatabaseName field, not from the registry's
                                            // DB_Path.
                                            server_db_connectionstring = CGlobalSettings.GetServerDBConnectString(old_Server_Name, txtDatabaseName.Text, old_User_Name, old_Password, Authentication);
                                            server_db_connectionstring = server_db_connectionstring + "Connection Timeout=" + DBConnectionTimeout + ";";
                                            src_path = Convert.ToString(versionRegkey.GetValue("MDF_FilePath"));
                                            string strStatus = string.Empty;
                                            try
                                            {
                                                RestoreRPSDatabase(src_path, server_db_connectionstring, old_MDF_FILE_PATH, old_DB_PATH, blnDBCreated);
                                                // The restore's progress text is read after the
                                                // call; if RestoreRPSDatabase throws, strStatus
                                                // stays empty and the fallback branch runs.
                                                strStatus = Convert.ToString(m_sbRestoreProgress);
                                            }
                                            catch (Exception ex)
                                            {
                                                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex,
                                                    MethodInfo.GetCurrentMethod().Name,
                                                    "Exception occured while initializing restore operation.");

                                            }
                                                // Success is decided only by whether the progress
                                                // text contains this fixed phrase; any other text,
                                                // or none, takes the fallback branch.
                                                if (!string.IsNullOrEmpty(strStatus) && strStatus.Contains("База данных успешно восстановлена"))
                                                {
                                                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format("Database Restore process completed.\nPath : {0}.\\{1}*.mdf  {0}.\\{1}*.ldf\nNew RPS Database Name : {1}", old_DB_PATH, old_Server_Name, old_MDF_FILE_PATH));
                                                    // Both results are set to 0 before the upgrade runs,
                                                    // so the upgrade sees the restore as successful.
                                                    m_iCreateDatabaseResult = 0;
                                                    m_iMigrationResult = 0;

                                                    await UpgradeDatabase(UpgradeMode.Automatic);
                                                    m_Result = 1;
                                                    // Cleared only after the upgrade finishes, so a
                                                    // later run does not restore again.
                                                    versionRegkey.SetValue(@"IsBackupRestore", "NO");
                                                }
                                                else
                                                {
                                                    if (!string.IsNullOrEmpty(strStatus))
                                                    {
                                                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus("Error message. \n", strStatus);
                                                    }
                                                    // On a failed restore IsBackupRestore stays YES, so
                                                    // a later run with the same registry values tries
                                                    // the restore again.
                                                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format("Fall back process is initiated.\nDataBase file will be stored at: {0}.", old_DB_PATH));
                                                    // The last-operation record goes to the database
                                                    // named by the registry's DB_Path, not to the one
                                                    // named in txtDatabaseName.
                                                    server_db_connectionstring = CGlobalSettings.GetServerDBConnectString(old_Server_Name, old_MDF_FILE_PATH, old_User_Name, old_Password, Authentication);
                                                    server_db_connectionstring = server_db_connectionstring + "Connection Timeout=" + DBConnectionTimeout + ";";
                                                    // The old details are deleted before the columns are
                                                    // written, so the record holds only this run's
                                                    // values.
                                                    DeleteLastOperationDetails(server_db_connectionstring);
                                                    UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.LastOperation, m_iOperation.ToString());
                                                    UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.LastOperation_DateTime, DateTime.Now.ToString(DATE_FORMATTER));
                                                    UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.Old_DBVersionNo, old_DB_Version);
                                                    UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.BackupResult, m_iBackupResult.ToString());
                                                    UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.MachineName, Environment.MachineName.ToString());
                                                    // 0 when CreateDatabase created the database in this
                                                    // run, 1 when it already existed.
                                                    if (blnDBCreated)
                                                        m_iCreateDatabaseResult = 0;
                                                    else
                                                        m_iCreateDatabaseResult = 1;
                                                    UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.DatabaseCreateResult, m_iCreateDatabaseResult.ToString());
                                                    // 1 marks the attempted but failed migration, unlike
                                                    // the 2 used when no backup file is present.
                                                    m_iMigrationResult = 1;
                                                    UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.RPSDataMigrateResult, m_iMigrationResult.ToString());
                                                    // Scripts and the PIF upgrade are set to 2, their
                                                    // starting value, because no upgrade runs on this
                                                    // path.
                                                    m_iScriptRunResult = 2;
                                                    UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.IsScriptRun, m_iScriptRunResult.ToString());
                                                    m_iPifUpgradeResult = 2;
                                                    // The summary gets the same codes as the columns
                                                    // written above, plus 0 and two empty strings.
                                                    LogLastOperationSummary(m_iBackupResult, m_iCreateDatabaseResult, m_iMigrationResult, m_iScriptRunResult, m_iPifUpgradeResult, 0, CLIEnt_CONSTANT.STRING_EMPTY, CLIEnt_CONSTANT.STRING_EMPTY);
                                                }
                                        }
                                        else
                                        {
                                            // Reached when Migration is not YES, so no backup file
                                            // path is used.
                                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format("Database Restore process is failed. No Backup file found."));
                                            // The flag is cleared right away, so a later run will
                                            // not look for the backup again.
                                            versionRegkey.SetValue(@"IsBackupRestore", "NO");
                                            server_db_connectionstring = CGlobalSettings.GetServerDBConnectString(old_Server_Name, old_MDF_FILE_PATH, old_User_Name, old_Password, Authentication);
                                            server_db_connectionstring = server_db_connectionstring + "Connection Timeout=" + DBConnectionTimeout + ";";
                                            DeleteLastOperationDetails(server_db_connectionstring);
                                            UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.LastOperation, m_iOperation.ToString());
                                            UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.LastOperation_DateTime, DateTime.Now.ToString(DATE_FORMATTER));
                                            UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.Old_DBVersionNo, old_DB_Version);
                                            UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.BackupResult, m_iBackupResult.ToString());
                                            UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.MachineName, Environment.MachineName.ToString());
                                            if (blnDBCreated)
                                                m_iCreateDatabaseResult = 0;
                                            else
                                                m_iCreateDatabaseResult = 1;
                                            UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.DatabaseCreateResult, m_iCreateDatabaseResult.ToString());
                                            // 2 here, not 1, because no migration was attempted.
                                            m_iMigrationResult = 2;
                                            UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.RPSDataMigrateResult, m_iMigrationResult.ToString());
                                            m_iScriptRunResult = 2;
                                            UpdateLastOperationDetailsToDB(server_db_connectionstring, ColumnName.IsScriptRun, m_iScriptRunResult.ToString());
                                            m_iPifUpgradeResult = 2;
                                            LogLastOperationSummary(m_iBackupResult, m_iCreateDatabaseResult, m_iMigrationResult, m_iScriptRunResult, m_iPifUpgradeResult, 0, CLIEnt_CONSTANT.STRING_EMPTY, CLIEnt_CONSTANT.STRING_EMPTY);
                                        }
                                    }
                                }
                                else if (isinstallfreshdatabase == "YES")
                                {
                                    // Fresh install: no restore and no last-operation record, only
                                    // the automatic upgrade.
                                    m_iOperation = 0;
                                    await UpgradeDatabase(UpgradeMode.Automatic);
                                    m_Result = 1;
                                }

                                else
                                {
                                    // Any other IsFreshInstall value takes the connection settings
                                    // from the dialog's controls instead of the registry.
                                    m_iOperation = 0;
                                    GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.DataBaseType, cboDBType.Text);
                                    GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.NewDBSQLNameData, cboSQLServerName.Text.Trim());
                                    GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.NewDBFilePath, txtDatabaseName.Text.Trim());
                                    GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.NewDBUserName, txtUserName.Text.Trim());
                                    // Encrypted before it is stored, matching the decryption used
                                    // when the password is read back.
                                    string password = objCrypt.EncryptString(txtPassword.Text);
                                    GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.NewDBPassword, password);

                                    try
                                    {
                                        // The selected index of the authentication list is stored
                                        // as text; a failure, such as a missing Vector key, is
                                        // ignored.
                                        versionRegkey.SetValue(@"Authentication", cboAuthentication.SelectedIndex.ToString());
                                    }
                                    catch { }
                                    // Runs after every setting above has been saved, in
                                    // semi-automatic mode.
                                    await UpgradeDatabase(UpgradeMode.SemiAutomatic);
                                    m_Result = 1;
                                }
                            }

                        // Closed before the Vector key is opened again below for writing.
                        if (objtime != null) objtime.Close();
                        RegistryKey Last_Operation = Registry.LocalMachine.OpenSubKey(@"Software\Robert Ixdalin GmbH\Vector", true);
                        if (Last_Operation != null)
                        {
                            // m_Result is written as a string value, "0" or "1".
                            Last_Operation.SetValue("ConfigurationDialog", m_Result, RegistryValueKind.String);
                            Last_Operation.Close();
                        }
                        // The flag is set before the programmatic click, so the OK button's Click
                        // handler runs with the dirty flag set.
                        m_bDirtyFileLocation = true;
                        btnOk.PerformClick();
                       
                        objtime= null;
                        versionRegkey = null;
                    }
                    catch (Exception ex)
                    {
                        // The empty message means only the exception and method name are logged;
                        // callers that await this task see no failure.
                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex,
                                                MethodInfo.GetCurrentMethod().Name,
                                                "");
                    }
        }


        /// <summary>
        /// Starts the hourly refresh timer, fetches a fresh vehicle list when the login checkbox is
        /// set, then raises TriggerOnlineServiceRefresh with reg_data between two log entries.
        /// </summary>
        private async Task UpdateOnlineServiceDetails(bool reg_data)
        {
            // System.Threading.Timer calls RefreshOnlineServiceTimer on a thread-pool thread 30
            // seconds from now and then every hour; the new timer replaces the one held in
            // token_timer.
            token_timer = new System.Threading.Timer(new TimerCallback(RefreshOnlineServiceTimer), null, new TimeSpan(0, 0, 30), TimeSpan.FromHours(1));

            // The token and vehicle calls run only when the checkbox is set; otherwise
            // vehiclesResponse keeps its previous value.
            if (ckenableCiamLogin.Checked)
            {
                // The configuration is loaded first, then a token is generated and passed to
                // GetVehicleList, so these three calls must stay in this order.
                await TokenEndPointsService.LoadDefaultConfiguration(true);
                string sToken = await TokenEndPointsService.GenerateToken();
                vehiclesResponse = await TokenEndPointsService.GetVehicleList(sToken);
            }

            DiagnosticLogger.CLogFileManager.GetInstance().WriteLog(ID.RPSCLOUD_AUTH_TOKEN_REFRESH_FORM, ID.RPSCLOUD_AUTH_TOKEN_REFRESH_SECTION, ID.RPSCLOUD_AUTH_TOKEN_REFRESH_MESSAGE);
            // Raised only after vehiclesResponse has been refreshed (when the checkbox is set);
            // the null-conditional call skips it when nothing is subscribed.
            this.TriggerOnlineServiceRefresh?.Invoke(reg_data);
            // This second entry uses the same form and section as the first, with a different
            // message.
            DiagnosticLogger.CLogFileManager.GetInstance().WriteLog(ID.RPSCLOUD_AUTH_TOKEN_REFRESH_FORM, ID.RPSCLOUD_AUTH_TOKEN_REFRESH_SECTION, ID.FOUND_SOLUTIONS);
        }
    }
}
