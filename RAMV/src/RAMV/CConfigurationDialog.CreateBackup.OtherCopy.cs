/*
 * Runs the backup, upgrade-script and PIF-upgrade steps of the dialog's database upgrade wizard,
 * and fetches the licence count for display. ConfirmAndCreateBackup asks the user, reveals the
 * progress labels and calls CreateBackup, which awaits BackupRPSDatabase and judges success by
 * whether the text left in m_sbBackupProgress contains RESULT_SUCCESS_DELIMITER.
 * RUNSCRIPT_UpdatePIF runs RunRAMVDatabaseScripts on a thread-pool task and writes last-operation
 * columns back to the database. It then awaits UpgradePIF only when the version table exists.
 * Results pass between the steps through shared fields: m_iBackupResult and m_iScriptRunResult use
 * 0 for pass and 1 for fail, m_iPifUpgradeResult also uses 2 for skipped, and these are read when
 * the summary is logged.
 */
using System;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32;
using RPSCloud;
using ResourceHandler;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlTypes;
using RalsaRa;
using DataStorage;
using DatFileIntegration;
using ActivityLog;
using RAMV.GlobalSettings;
using RPSLicensing;
using CertMakerComponent;
using Archive;
using MTGCComboBox;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices;
using static RAMV.GlobalSettings.CGlobalSettings;


namespace RAMV
{
    /// <summary>
    /// RPS Toolkit -> DBUpgrade -> Showing the progress of Backup, Database Upgradation(Script run), PIF migration steps.
    /// </summary>
    public partial class CConfigurationDialog : Form
    {
        #region AsyncReformatting
        /// <summary>
        /// Returns true only when the backup output contains the success delimiter. Success sets
        /// m_iBackupResult to 0 and marks the Backup stage Pass. Failure sets it to 1 and marks the
        /// stage Fail.
        /// </summary>
        private async Task<bool> CreateBackup(string sMasterSQLConn)
        {
            try
            {
                string sBackupCommand = null;
                string sBackupPath = string.Empty;
                string sMachineName = string.Empty;
                // The name joins the trimmed database name and DateTime.Now in the current
                // culture's default text form. For a database "Site1" this gives "Site1_" followed
                // by the date and time.
                string sBackupName = string.Format("{0}_{1}", txtDatabaseName.Text.Trim(), DateTime.Now);

                try
                {
                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.Backup, UpgradeProgressImage.InProgress, string.Empty);

                    // Backup DB
                    await BackupRPSDatabase(txtDatabaseName.Text.Trim(), sMasterSQLConn, sBackupName);
                    // BackupRPSDatabase leaves its output in m_sbBackupProgress. Convert.ToString
                    // returns that text, or an empty string if the field is null.
                    sBackupCommand = Convert.ToString(m_sbBackupProgress);
                }
                catch (Exception ex)
                {
                    // Swallowing the exception here leaves sBackupCommand null, so the check below
                    // takes the failure branch instead of leaving the method.
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "BackupRPSDatabase", "sBackupCommand");
                }

                // Check that backup is fine or not
                if (!string.IsNullOrEmpty(sBackupCommand) && sBackupCommand.Contains(RESULT_SUCCESS_DELIMITER))
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus("Database " + txtDatabaseName.Text.Trim() + " Backup Successful.");

                    // Path and machine name are queried only after a success and feed only the log
                    // line below. If either throws, the outer catch returns false before
                    // m_iBackupResult or the stage image are updated.
                    sBackupPath = GetDefaultSQLBackupPath(sMasterSQLConn);
                    sMachineName = GetMachineName(sMasterSQLConn);
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format("Tried to backup database [{0}] to location(MachineName [{1}] and Backup path [{2}]) with the name [{3}].", txtDatabaseName.Text.Trim(), sMachineName, sBackupPath, sBackupName));

                    // RUNSCRIPT_UpdatePIF later writes this value to the BackupResult column and
                    // passes it to LogLastOperationSummary.
                    m_iBackupResult = 0;

                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.Backup, UpgradeProgressImage.Pass, string.Empty);
                    return true;
                }
                else
                {
                    // An empty result means nothing came back or the call threw, so error text is
                    // logged only when some exists.
                    if (!string.IsNullOrEmpty(sBackupCommand))
                    {
                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus("Backup Failed with Error", sBackupCommand);
                    }
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus("Database " + txtDatabaseName.Text.Trim() + " Backup Failed.");

                    m_iBackupResult = 1;

                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.Backup, UpgradeProgressImage.Fail, string.Empty);
                    return false;
                }
            }
            catch (Exception e)
            {
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(e, "BackupRPSDatabase", "BackupRPSDatabase");
                return false;
            }
        }

        /// <summary>
        /// Function to create backupof the selected database.
        /// </summary>
        /// <returns>True on success, false otherwise</returns>
        private async Task<bool> ConfirmAndCreateBackup(string sMasterSQLConn)
        {
            try
            {
                // The answer is read three ways. Cancel stops the wizard. Yes runs the backup. Any
                // other answer skips the backup but still returns true, so the upgrade goes on.
                var confirmation = BackupConfirmation();

                if (confirmation == DialogResult.Cancel)
                {
                    //User cancel the action.
                    return false;
                }

                // The progress and footer labels are shown only once the user has not cancelled.
                lblProgressText1.Visible = true;
                lblProgressText2.Visible = true;
                lblProgressText3.Visible = true;
                lblDottedLine.Visible = true;

                lblLastOperation.Text = $"Last Operation: {GetLastOperationName(m_iOperation)}";
                lblLastOperation.Visible = true;

                lblLogPath.Text = string.Format("All actions performed in this wizard are logged in [{0}] machine.", System.Environment.MachineName.ToString());
                lblLogPath.Visible = true;

                // A failed backup returns false only if the user declines to proceed. If they
                // accept, the method falls through to true and m_iBackupResult stays 1 for the
                // later summary.
                if (confirmation == DialogResult.Yes)
                {
                    //User permits for backup.
                    if (!await CreateBackup(sMasterSQLConn))
                    {
                        //Backup fails. Ask user for proceeding further with this.
                        if (GetUserConfirmationToProceedWithBackupFailure() == false)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// This function Runs the Script and Upgrade PIF for the chosen database.
        /// </summary>
        /// <param name="sqlConnectionString">Database</param>
        /// <param name="sVersion">Version string</param>
        /// <returns>True to pass, False to fail</returns>
        private async Task<bool> RUNSCRIPT_UpdatePIF(string sqlConnectionString, string sVersion, bool bVersionTableExists)
        {
            bool bUpgradeScriptResult = false;

            //Record the start time.
            var start_time = DateTime.Now;
            // The start time is formatted once. It is reused for the LastOperation_DateTime column
            // and, in the finally block, for the footer label.
            var sStartTime = start_time.ToString(DATE_FORMATTER);
            string sOperation = string.Empty;

            try
            {
                lblProgressText1.Visible = true;
                lblProgressText2.Visible = true;
                lblProgressText3.Visible = true;

                /***************  Execute the database upgrade scripts on the database sqlConnectionString  ****************/

                try
                {
                    bUpgradeScriptResult = false;
                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpgradeScript, UpgradeProgressImage.InProgress, string.Empty);

                    //Install the database Wrapped into a task, so can be awaited for.
                    Task<bool> dbUpgradeTask = null;
                    // Running the scripts via Task.Run keeps the dialog responsive. When this is
                    // called from the UI thread, the await resumes there, so later label updates
                    // stay on the UI thread.
                    dbUpgradeTask = Task.Run(() => RunRAMVDatabaseScripts(sqlConnectionString));
                    await dbUpgradeTask;

                    //This executes after the method returns before below for PIF upgrade
                    if (dbUpgradeTask.Exception != null)
                    {
                        throw dbUpgradeTask.Exception;
                    }

                    if (dbUpgradeTask.IsCompleted)
                    {
                        // Result is read only for a completed task; bUpgradeScriptResult otherwise
                        // stays false and the failure branch runs.
                        bUpgradeScriptResult = dbUpgradeTask.Result;
                    }

                    // Old last-operation details are deleted before the new values are written.
                    // This happens whether or not the scripts succeeded, so a failed run is
                    // recorded too.
                    DeleteLastOperationDetails(sqlConnectionString);

                    UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.LastOperation, m_iOperation.ToString());
                    sOperation = GetLastOperationName(m_iOperation);
                    UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.LastOperation_DateTime, sStartTime);
                    UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.Old_DBVersionNo, sVersion.Trim());
                    UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.MachineName, System.Environment.MachineName.ToString());
                    UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.BackupResult, m_iBackupResult.ToString());
                    if (m_iOperation == (int)PIFSelection.Export)
                    {
                        UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.DatabaseCreateResult, m_iCreateDatabaseResult.ToString());
                        UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.RPSDataMigrateResult, m_iMigrationResult.ToString());
                    }
                    if (bUpgradeScriptResult)
                    {
                        m_iScriptRunResult = 0;

                        // Script execution was successful
                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus($"{sUpgradeScript_ProgressText} Successful.");

                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpgradeScript, UpgradeProgressImage.Pass, string.Empty);

                        //Upgrade the Cloud Panels
                        try
                        {
                            // new Version(sVersion) needs a dotted numeric string such as "7.2.0".
                            // Any exception from parsing or from the panel upgrade is only logged,
                            // so the script stage still counts as passed.
                            UpgradeCloudPanels(new Version(sVersion), sqlConnectionString);
                        }
                        catch (Exception ex)
                        {
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "RunUpdatePIF", "UpgradeCloudPanels");
                        }
                        // IsScriptRun is written only on the success path; the failure branch
                        // returns without writing it.
                        UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.IsScriptRun, m_iScriptRunResult.ToString());
                        dbUpgradeTask = null;
                    }
                    else
                    {
                        m_iScriptRunResult = 1;

                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus($"{sUpgradeScript_ProgressText} Failed.");
                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus($"\t {sPifUpgrade_ProgressText} : Skip.");

                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpgradeScript, UpgradeProgressImage.Fail, string.Empty);
                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Skip, $"{sPifUpgrade_ProgressText}   Skipped.");
                        // 2 marks the PIF step as skipped, as distinct from 0 for pass.
                        m_iPifUpgradeResult = 2;

                        if (m_iOperation == (int)PIFSelection.Export)
                        {
                            // Export uses the longer overload that also carries the creation and
                            // migration results. A failed count of 0 and empty version strings are
                            // passed because no PIF step ran.
                            LogLastOperationSummary(m_iBackupResult, m_iCreateDatabaseResult, m_iMigrationResult, m_iScriptRunResult, m_iPifUpgradeResult, 0, string.Empty, string.Empty);
                        }
                        else
                        {
                            LogLastOperationSummary(m_iBackupResult, m_iScriptRunResult, m_iPifUpgradeResult, 0, string.Empty, string.Empty);
                        }
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the script phase ends the method with false, and the
                    // finally block still refreshes the footer.
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "RunUpdatePIF", "RUN SCRIPT");
                    return false;
                }


                /***************  Execute PIF migration step  ****************/

                try
                {
                    //Version Table does not exist,  PIF upgrade not required. Result will be reported as pass.
                    if (bVersionTableExists)
                    {
                        // When the version table is absent, this whole block is skipped. No
                        // summary is logged here and the method still returns true.
                        string sDatabaseSchemaPath = GetFolderValue(FolderType.DatabaseSchemaPath);
                        // The stage label is rewritten to show the old version and the schema path
                        // value as the target.
                        UpdateSummaryLabelText(m_iOperation, UpgradeStage.UpgradeScript, $"{sUpgradeScript_ProgressText} from {sVersion.Trim()} to  {sDatabaseSchemaPath.Trim()}");
                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.InProgress, string.Empty);

                        // The branches below read m_iTotalPifUpgradeRequiredCount and
                        // m_iFailedCount after this await; this method does not set them.
                        await UpgradePIF(sVersion, sqlConnectionString);


                        //Upgrade done, and no required PIF. Report Pass against the PIF Upgrade Result
                        if (m_iTotalPifUpgradeRequiredCount == 0)
                        {
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus($"\t {sPifUpgrade_ProgressText} Successful.");
                            UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Pass, $"{sPifUpgrade_ProgressText}   Successful.");

                            // Both PIF counts are written as NO_BOOL when nothing needed
                            // upgrading.
                            UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.PIF_Upgrade_Success_Count, NO_BOOL);
                            UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.PIF_Upgrade_Total_Count, NO_BOOL);
                            m_iPifUpgradeResult = 0;

                            if (m_iOperation == (int)PIFSelection.Export)
                            {
                                LogLastOperationSummary(m_iBackupResult, m_iCreateDatabaseResult, m_iMigrationResult, m_iScriptRunResult, m_iPifUpgradeResult, 0, sVersion.Trim(), sDatabaseSchemaPath.Trim());
                            }
                            else
                            {
                                LogLastOperationSummary(m_iBackupResult, m_iScriptRunResult, m_iPifUpgradeResult, 0, sVersion.Trim(), sDatabaseSchemaPath.Trim());
                            }
                        }
                        else
                        {
                            //Upgrade completed, but it requires PIF to be upgraded also.
                            if (m_iOperation == (int)PIFSelection.Export)
                            {
                                // m_iPifUpgradeResult is passed as it stands, since this branch
                                // does not assign it.
                                LogLastOperationSummary(m_iBackupResult, m_iCreateDatabaseResult, m_iMigrationResult, m_iScriptRunResult, m_iPifUpgradeResult, m_iFailedCount, sVersion.Trim(), sDatabaseSchemaPath.Trim());
                            }
                            else
                            {
                                LogLastOperationSummary(m_iBackupResult, m_iScriptRunResult, m_iPifUpgradeResult, m_iFailedCount, sVersion.Trim(), sDatabaseSchemaPath.Trim());
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A PIF-phase exception is logged but not passed on, so the method still
                    // returns true once the scripts have succeeded.
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(e, "RunUpdatePIF", "UPDATE PIF");
                }

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs on every exit, including the early false returns, so the footer always
                // shows the start time and the operation name. sOperation is still empty if the
                // script phase threw before GetLastOperationName ran.
                lblDottedLine.Visible = true;
                lblLastOperation.Text = $"Last Operation: {sStartTime}    [{sOperation}]";
                lblLastOperation.Visible = true;
                lblRemainingToFix.Visible = true;
                System.Data.DataTable dt = GetPIFUpgradeFailedAccounts();

                // A null table or zero rows shows NO_BOOL as the error count. Otherwise the
                // view-and-fix link is shown instead.
                if (dt == null || dt.Rows.Count == 0)
                {
                    lblErrorCount.Visible = true;
                    lblErrorCount.Text = NO_BOOL;
                }
                else
                {
                    lnkViewAndFix.Visible = true;
                }
            }
        }

        private async Task FetchLicenseStatus()
        {
            try
            {
                // Shows "0" when the handler reports no available licences and Constants.DASH for
                // any other count or on error.
                var lic = new RPSLicensing.ThalesHandler(CGlobalSettings.GetFolderValue(FolderType.CfgFilePath));
                // The async call runs on the thread pool and is blocked on with GetResult, so this
                // method finishes synchronously despite its async signature.
                var temp = Task.Run(async () => await lic.GetNoOfAvailableLicenseAsync()).GetAwaiter().GetResult();
                // LicenseStatusFetched becomes true only when the call returns, and false if
                // anything throws.
                LicenseStatusFetched = true;
                var sLicenseStatus = temp == 0 ? "0" : Constants.DASH;

                // Checking InvokeRequired lets the label be set from a non-UI thread by
                // marshalling the assignment through Invoke.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => lblLicenseAvailable.Text = sLicenseStatus));
                }
                else
                {
                    lblLicenseAvailable.Text = sLicenseStatus;
                }
            }
            catch (Exception e)
            {
                LicenseStatusFetched = false;
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => lblLicenseAvailable.Text = Constants.DASH));
                }
                else
                {
                    lblLicenseAvailable.Text = Constants.DASH;
                }
                // The failure is logged to the general log with the "Service Startup" context
                // rather than the installation log used by the upgrade steps.
                CLogFileManager.GetInstance().WriteExceptionLog(e, "FetchLicenseStatus", "Service Startup");
            }
        }
        #endregion
    }
}
