/*
 * Drives the upgrade sequence of the configuration dialog: an optional database backup, the
 * upgrade script, and then the PIF upgrades, with summary labels and the installation log updated
 * at each stage. ConfirmAndCreateBackup asks the user and calls CreateBackup, which judges success
 * from the backup progress text. RunUpgradeScriptAndPIF runs the script on a worker thread, writes
 * the last-operation details to the database, and calls UpgradePIF only after the script passes.
 * The fields m_iBackupResult, m_iScriptRunResult and m_iPifUpgradeResult hold each stage's result
 * for the summaries (0 pass, 1 fail, 2 skipped). The script stage stores m_iBackupResult, so that
 * value reflects a backup only if CreateBackup ran first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DataSet = System.Data.DataSet;
using DataTable = System.Data.DataTable;
using SqlConnection = System.Data.SqlClient.SqlConnection;
using SqlCommand = System.Data.SqlClient.SqlCommand;
using SqlDataReader = System.Data.SqlClient.SqlDataReader;
using SqlDataAdapter = System.Data.SqlClient.SqlDataAdapter;

using RAMV.ExceptionHandler;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.DatFileIntegration;
using Bosch.CertMakerComponent.Api;
using Bosch.CertMakerComponent.CustomControl;

using Core = RpsSystemDataCoreType;

namespace RAMV
{
    public partial class CConfigurationDialog : Form
    {
        #region Declarations & Methods
        /// <summary>
        /// Returns false when the script fails or throws. Returns true once the script has passed,
        /// even if the PIF stage throws, because that exception is only logged. The finally block
        /// refreshes the last-operation and failed-account labels on every exit.
        /// </summary>
        private async Task<bool> RunUpgradeScriptAndPIF(string sqlConnectionString, string sVersion, bool bVersionTableExists)
        {
            // Captured once, so the database record and the label set in finally show the same
            // timestamp.
            string sOperationDateTime = DateTime.Now.ToString(DATE_FORMATTER);
            // If the script stage throws before the name is looked up, this stays empty and the
            // label shows only the time.
            string sLastOperationName = string.Empty;

            try
            {
                lblProgressText1.Visible = true;
                lblProgressText2.Visible = true;
                lblProgressText3.Visible = true;

                try
                {
                    bool bUpgradeScriptResult = false;
                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpgradeScript, UpgradeProgressImage.InProgress, string.Empty);

                    // The script runs on the thread pool so the dialog stays responsive. The await
                    // resumes on the UI context, so the label updates that follow run on the UI
                    // thread.
                    Task<bool> upgradeScriptTask = Task.Run<bool>(() => RunUpgradeScript(sqlConnectionString));
                    await upgradeScriptTask;

                    if (upgradeScriptTask.Exception != null)
                        throw upgradeScriptTask.Exception;
                    if (upgradeScriptTask.IsCompleted)
                        bUpgradeScriptResult = upgradeScriptTask.Result;

                    // The previous record is cleared before the new values are written. These
                    // details are written whether or not the script passed, so a failed run still
                    // records the operation, time, old version, machine and backup result.
                    DeleteLastOperationDetails(sqlConnectionString);
                    UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.LastOperation, m_iOperation.ToString());
                    sLastOperationName = GetLastOperationName(m_iOperation);
                    UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.LastOperation_DateTime, sOperationDateTime);
                    UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.Old_DBVersionNo, sVersion.Trim());
                    UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.MachineName, Environment.MachineName.ToString());
                    UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.BackupResult, m_iBackupResult.ToString());
                    // Only operation 3 also stores the create-database and migration results.
                    // Other operations leave those columns unwritten.
                    if (m_iOperation == 3)
                    {
                        UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.DatabaseCreateResult, m_iCreateDatabaseResult.ToString());
                        UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.RPSDataMigrateResult, m_iMigrationResult.ToString());
                    }

                    if (bUpgradeScriptResult)
                    {
                        m_iScriptRunResult = 0;
                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format("{0} completed successfully.", sUpgradeScript_ProgressText));
                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpgradeScript, UpgradeProgressImage.Pass, string.Empty);
                        try
                        {
                            // A failed cloud panel upgrade is logged but does not fail the script
                            // stage or stop the PIF stage.
                            UpgradeCloudPanels(new System.Version(sVersion), sqlConnectionString);
                        }
                        catch (Exception ex)
                        {
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "RAMV", "Exception when UpgradeCloudPanels()");
                        }
                    }
                    else
                    {
                        // On failure the PIF stage is marked skipped (2), and the summary is
                        // logged with zero failures and empty version strings. The return below
                        // comes before the IsScriptRun update, so that column is not written for a
                        // failed script.
                        m_iScriptRunResult = 1;
                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format("{0} failed.", sUpgradeScript_ProgressText));
                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format("{0} skipped.", sPifUpgrade_ProgressText));
                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpgradeScript, UpgradeProgressImage.Fail, string.Empty);
                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Skip, sPifUpgrade_ProgressText + " - Skipped");
                        m_iPifUpgradeResult = 2;
                        if (m_iOperation == 3)
                        {
                            // Operation 3 uses the summary overload that also takes the
                            // create-database and migration results. The other overload omits
                            // them.
                            LogLastOperationSummary(m_iBackupResult, m_iCreateDatabaseResult, m_iMigrationResult, m_iScriptRunResult, m_iPifUpgradeResult, 0, string.Empty, string.Empty);
                        }
                        else
                        {
                            LogLastOperationSummary(m_iBackupResult, m_iScriptRunResult, m_iPifUpgradeResult, 0, string.Empty, string.Empty);
                        }
                        return false;
                    }

                    // Reached only after a successful script, so IsScriptRun is always stored as
                    // "0".
                    UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.IsScriptRun, m_iScriptRunResult.ToString());
                }
                catch (Exception ex)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "RAMV", "Exception when running the upgrade script");
                    return false;
                }

                try
                {
                    // Without a version table, the PIF stage and the summary log are both skipped,
                    // yet the method still returns true.
                    if (bVersionTableExists)
                    {
                        // The target version comes from global settings. For example, with
                        // sVersion " 3.02 " and a setting of "3.03", the label ends with "(3.02 ->
                        // 3.03)".
                        string sNewVersion = CGlobalSettings.GetFolderValue(FolderType.DatabaseVersion);
                        UpdateSummaryLabelText(m_iOperation, UpgradeStage.UpgradeScript, string.Format("{0} ({1} -> {2})", sUpgradeScript_ProgressText, sVersion.Trim(), sNewVersion.Trim()));
                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.InProgress, string.Empty);

                        // The counters checked below are read only after this await completes.
                        await UpgradePIF(sVersion, sqlConnectionString);

                        // When no panel needs an upgrade, the stage is marked passed, both counts
                        // are stored as "0", and the result is set to 0. In the other branches
                        // m_iPifUpgradeResult is passed on unchanged, together with
                        // m_iFailedCount.
                        if (m_iTotalPifUpgradeRequiredCount == 0)
                        {
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format("{0}: no panel requires an upgrade.", sPifUpgrade_ProgressText));
                            UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Pass, sPifUpgrade_ProgressText + " - Completed");
                            UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.PIF_Upgrade_Success_Count, "0");
                            UpdateLastOperationDetailsToDB(sqlConnectionString, ColumnName.PIF_Upgrade_Total_Count, "0");
                            m_iPifUpgradeResult = 0;
                            if (m_iOperation == 3)
                            {
                                LogLastOperationSummary(m_iBackupResult, m_iCreateDatabaseResult, m_iMigrationResult, m_iScriptRunResult, m_iPifUpgradeResult, 0, sVersion.Trim(), sNewVersion.Trim());
                            }
                            else
                            {
                                LogLastOperationSummary(m_iBackupResult, m_iScriptRunResult, m_iPifUpgradeResult, 0, sVersion.Trim(), sNewVersion.Trim());
                            }
                        }
                        else if (m_iOperation == 3)
                        {
                            LogLastOperationSummary(m_iBackupResult, m_iCreateDatabaseResult, m_iMigrationResult, m_iScriptRunResult, m_iPifUpgradeResult, m_iFailedCount, sVersion.Trim(), sNewVersion.Trim());
                        }
                        else
                        {
                            LogLastOperationSummary(m_iBackupResult, m_iScriptRunResult, m_iPifUpgradeResult, m_iFailedCount, sVersion.Trim(), sNewVersion.Trim());
                        }
                    }
                }
                catch (Exception ex)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "RAMV", "Exception when UpgradePIF()");
                }
                // Here true means the script passed; any PIF errors were only logged.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This block runs on every exit, including the false returns and the rethrow.
                lblDottedLine.Visible = true;
                lblLastOperation.Text = string.Format("Last operation: {0} {1}", sOperationDateTime, sLastOperationName);
                lblLastOperation.Visible = true;
                lblRemainingToFix.Visible = true;
                // A null or empty table shows an error count of "0". Otherwise the view-and-fix
                // link is shown and the count label is left as it was.
                DataTable dtFailedAccounts = GetPIFUpgradeFailedAccounts();
                if (dtFailedAccounts == null || dtFailedAccounts.Rows.Count == 0)
                {
                    lblErrorCount.Visible = true;
                    lblErrorCount.Text = "0";
                }
                else
                {
                    lnkViewAndFix.Visible = true;
                }
            }
        }

        /// <summary>
        /// Cancel aborts with false and Yes runs the backup. Any other answer proceeds without a
        /// backup and leaves m_iBackupResult unchanged. If the backup fails, the user is asked
        /// whether to continue, and declining returns false.
        /// </summary>
        private async Task<bool> ConfirmAndCreateBackup(string sMasterSQLConn)
        {
            try
            {
                DialogResult backupChoice = BackupConfirmation();
                if (backupChoice == DialogResult.Cancel)
                    return false;

                lblProgressText1.Visible = true;
                lblProgressText2.Visible = true;
                lblProgressText3.Visible = true;
                lblDottedLine.Visible = true;
                // Shows only the operation name for now. RunUpgradeScriptAndPIF's finally block
                // later rewrites this label with the timestamp.
                lblLastOperation.Text = "Last operation: " + GetLastOperationName(m_iOperation);
                lblLastOperation.Visible = true;
                // Shows the name of the local machine, not the SQL server's machine.
                lblLogPath.Text = string.Format("Log files: {0}", Environment.MachineName.ToString());
                lblLogPath.Visible = true;

                if (backupChoice == DialogResult.Yes)
                {
                    bool bBackupResult = await CreateBackup(sMasterSQLConn);
                    if (!bBackupResult && !GetUserConfirmationToProceedWithBackupFailure())
                        return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Success is decided by whether the backup progress text contains "successfully
        /// processed", not by whether an exception occurred. An exception from BackupRPSDatabase is
        /// logged and leaves sBackupProgress null, which leads to the failure path.
        /// </summary>
        private async Task<bool> CreateBackup(string sMasterSQLConn)
        {
            try
            {
                string sBackupProgress = null;
                string sBackupPath = string.Empty;
                string sMachineName = string.Empty;
                // Built from the trimmed database name, an eight-digit date and a six-digit time,
                // joined by underscores, with a .bak extension. The same name is passed to the
                // backup and used again in the success log line.
                string sBackupFileName = string.Format("{0}_{1:yyyyMMdd_HHmmss}.bak", txtDatabaseName.Text.Trim(), DateTime.Now);

                try
                {
                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.Backup, UpgradeProgressImage.InProgress, string.Empty);
                    await BackupRPSDatabase(txtDatabaseName.Text.Trim(), sMasterSQLConn, sBackupFileName);
                    sBackupProgress = System.Convert.ToString(m_sbBackupProgress);
                }
                catch (Exception ex)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "RAMV", "Exception when CreateBackup()");
                }

                if (!string.IsNullOrEmpty(sBackupProgress) && sBackupProgress.Contains("successfully processed"))
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus("Backup of database " + txtDatabaseName.Text.Trim() + " succeeded.");
                    // The server's default backup path and machine name are queried through the
                    // master connection only to build the log message below.
                    sBackupPath = GetDefaultSQLBackupPath(sMasterSQLConn);
                    sMachineName = GetMachineName(sMasterSQLConn);
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format("Database {0} backed up on {1} to {2}\\{3}", txtDatabaseName.Text.Trim(), sMachineName, sBackupPath, sBackupFileName));
                    m_iBackupResult = 0;
                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.Backup, UpgradeProgressImage.Pass, string.Empty);
                    return true;
                }

                // On failure, any progress text is logged first so the server's messages are kept
                // next to the failure line.
                if (!string.IsNullOrEmpty(sBackupProgress))
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus("Backup progress: ", sBackupProgress);
                }
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus("Backup of database " + txtDatabaseName.Text.Trim() + " failed.");
                m_iBackupResult = 1;
                UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.Backup, UpgradeProgressImage.Fail, string.Empty);
                return false;
            }
            catch (Exception ex)
            {
                // Catches exceptions outside the inner try, such as the path or machine lookups on
                // the success path. In that case the method returns false without setting
                // m_iBackupResult or the Fail image.
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "RAMV", "Exception when CreateBackup()");
                return false;
            }
        }

        /// <summary>
        /// Runs five version-based upgrade steps in a fixed order, each in its own try so that one
        /// failure does not stop the later steps. Each step parses sVersion again, so a malformed
        /// version string throws inside every step and is logged once per step.
        /// </summary>
        private async Task UpgradePIF(string sVersion, string sqlConnectionString)
        {
            try
            {
                try
                {
                    UpgradeStep4PanelsTo517(new System.Version(sVersion), sqlConnectionString);
                }
                catch (Exception ex)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "RAMV", "Exception when UpgradeStep4PanelsTo517()");
                }

                try
                {
                    UpgradeFPDPanels(new System.Version(sVersion), sqlConnectionString);
                }
                catch (Exception ex)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "RAMV", "Exception when UpgradeFPDPanels()");
                }

                try
                {
                    Upgrade3_XXTO3_02(new System.Version(sVersion), sqlConnectionString);
                }
                catch (Exception ex)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "RAMV", "Exception when Upgrade3_XXTO3_02()");
                }

                try
                {
                    Upgrade3_02TO3_03(new System.Version(sVersion), sqlConnectionString);
                }
                catch (Exception ex)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "RAMV", "Exception when Upgrade3_02TO3_03()");
                }

                try
                {
                    // This is the only awaited step; the four before it run synchronously on the
                    // calling context.
                    await UpgradeToLatestPIFDefault(new System.Version(sVersion), sqlConnectionString);
                }
                catch (Exception ex)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "RAMV", "Exception when UpgradeToLatestPIFDefault()");
                }
            }
            catch (Exception ex)
            {
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, "RAMV", "Exception when UpgradeToLatestPIFDefault()");
            }
        }
        #endregion
    }
}
