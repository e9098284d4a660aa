/*
 * Migrates data from an older database into the current one, and fetches service credentials for
 * the customer id. The migration handler first checks that the database name typed in the dialog
 * matches the name stored in the registry. It then takes the source connection details from a
 * MigrateDBForm and runs a backup and then a data import on worker threads. Each stage's result is
 * recorded as a last-operation detail in the database and shown on the progress labels. The enums
 * supply the column keys, stage keys and integer result codes that are written to the database.
 * GetCredentials parses the credential service's JSON reply and stores the company id in this form
 * and the client id and secret in static fields of CredentialServiceHandler, returning false after
 * showing a message whenever a piece is missing.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using RAMV.Archive;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.RpsControls;
using RAMV.UTIL;
using RalsaRa;

namespace RAMV
{
    public partial class CConfigurationDialog : Form
    {
        /// <summary>
        /// Keys that tell UpdateLastOperationDetailsToDB which detail to write. Each migration run
        /// clears old details, then writes LastOperation, LastOperation_DateTime and MachineName
        /// before any stage result.
        /// </summary>
        private enum ColumnName
        {
            LastOperation,
            LastOperation_DateTime,
            BackupResult,
            IsScriptRun,
            Old_DBVersionNo,
            PIF_Upgrade_Success_Count,
            PIF_Upgrade_Total_Count,
            DatabaseCreateResult,
            RPSDataMigrateResult,
            MachineName
        }

        /// <summary>
        /// Operation kinds, held as int in m_iOperation; the int value, not the name, is written to
        /// the LastOperation column, so Migrate_from_OldDB is saved as "2" and reordering members
        /// changes stored values.
        /// </summary>
        private enum OperationName
        {
            ApplicationUpgrade,
            Upgrade_Database,
            Migrate_from_OldDB,
            RPS_And_SQL2017_Upgrade
        }

        /// <summary>
        /// Stages whose summary label and image can be updated; the migration handler below uses
        /// only CreateXMLBackup and RestoreXMLBackup.
        /// </summary>
        private enum UpgradeStage
        {
            Backup,
            UpgradeScript,
            UpdatePif,
            CreateXMLBackup,
            RestoreXMLBackup,
            CreateDatabase,
            RestoreDatabase
        }

        /// <summary>
        /// States passed to UpdateSummaryLabelTextAndImage; a stage is first set to InProgress and
        /// later to one of the other states.
        /// </summary>
        private enum UpgradeProgressImage
        {
            InProgress,
            Pass,
            Fail,
            Skip,
            Cancel
        }

        /// <summary>
        /// Result codes saved as the text of their int value: Pass "0", Fail "1", Skip "2", Cancel
        /// "3". They are also passed as ints to LogLastOperationSummary in (backup result, migrate
        /// result) pairs.
        /// </summary>
        private enum eResult
        {
            Pass,
            Fail,
            Skip,
            Cancel
        }

        /// <summary>
        /// Protocol choices with implicit values UDP 0, TCP_with_fallback_to_UDP 1 and TCP 2; the
        /// trailing comma after TCP adds no member.
        /// </summary>
        public enum NetworkProtocolType
        {
            UDP,
            TCP_with_fallback_to_UDP,
            TCP,
        }

        /// <summary>
        /// Declared async void, so its own try blocks are the only place its exceptions are
        /// handled. After each await, execution resumes on the UI thread under the WinForms
        /// synchronization context, which is why labels are updated directly. The outer finally
        /// clears the in-progress flag and re-enables controls on every exit, including when the
        /// names differ or the dialog is closed without starting.
        /// </summary>
        private async void OnMigrateEDMClick()
        {
            try
            {
                // Opened writable under HKLM. If the key is missing, the method shows nothing and
                // only the outer finally runs.
                var registryKey = Registry.LocalMachine.OpenSubKey(d.dk.aiz(), true);
                if (registryKey != null)
                {
                    var dbName = registryKey.GetValue(d.dk.fpr())?.ToString();
                    // Migration proceeds only when the typed database name equals the registry
                    // value. A missing value yields null, which never equals the text box string,
                    // so the mismatch message is shown.
                    if (txtDatabaseName.Text == dbName)
                    {
                        var migrateForm = new MigrateDBForm
                        {
                            LoggedUser = this.LoggedUser
                        };

                        // Modal: blocks until the user closes it, after which bStartMigration and
                        // the m_s fields hold the user's choices.
                        migrateForm.ShowDialog();

                        string lastOpNameForLog = string.Empty;
                        // Taken once and reused for both the database record and the final label,
                        // so the two always agree.
                        string lastOperationDateTime = DateTime.Now.ToString(DATE_FORMATTER);

                        if (migrateForm.bStartMigration)
                        {
                            try
                            {
                                // Set before any work and reset only in the outer finally, so the
                                // flag stays up for the whole run.
                                m_bDatabaseUpgradeInProgress = true;
                                m_iOperation = (int)OperationName.Migrate_from_OldDB;

                                DisableControls(false);
                                HideLastActivitySummaryRelatedControls();
                                UpdateSummaryLabelText(m_iOperation, UpgradeStage.CreateXMLBackup, sBackup_ProgressText);
                                UpdateSummaryLabelText(m_iOperation, UpgradeStage.RestoreXMLBackup, sDataMigrate_ProgressText);
                                lblProgressText1.Visible = lblProgressText2.Visible = lblDottedLine.Visible = true;

                                lastOpNameForLog = GetLastOperationName(m_iOperation);
                                lblLastOperation.Text = d.dk.fny() + lastOpNameForLog;
                                lblLastOperation.Visible = true;
                                lblLogPath.Text = string.Format(d.dk.ave(), Environment.MachineName.ToString());
                                lblLogPath.Visible = true;

                                // The source connection details are copied from the dialog into
                                // the importer before the import starts.
                                CImport oImport = new CImport
                                {
                                    sSourceDBServerName = migrateForm.m_sServerName,
                                    sSourceDBName = migrateForm.m_sDbName,
                                    sSourceUserName = migrateForm.m_sUserName,
                                    sSourcePassword = migrateForm.m_sPassword,
                                    sSourceSQLMode = migrateForm.m_sSqlModeIndex
                                };

                                string sVersionNo = migrateForm.m_sVersionNo;
                                bool isSummaryPass = true;

                                //CG-CM-11
                                string strConnectionString = CGlobalSettings.GetServerDBConnectString() + d.dk.aum() + DBConnectionTimeout + d.dk.aun();
                                // The previous run's details are removed first, so after this step
                                // only this run's values are written.
                                DeleteLastOperationDetails(strConnectionString);

                                UpdateLastOperationDetailsToDB(strConnectionString, ColumnName.LastOperation,
                                    m_iOperation.ToString());
                                UpdateLastOperationDetailsToDB(strConnectionString, ColumnName.LastOperation_DateTime,
                                    lastOperationDateTime);
                                UpdateLastOperationDetailsToDB(strConnectionString, ColumnName.MachineName,
                                    Environment.MachineName.ToString());

                                UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.CreateXMLBackup, UpgradeProgressImage.InProgress,
                                    d.dk.ys());

                                oImport.strFolder = CGlobalSettings.GetFolderValue(FolderType.m_sLogDir);

                                // Takes the first four characters of the archive path. A path
                                // shorter than four characters throws ArgumentOutOfRangeException,
                                // which the inner catch logs and shows.
                                var str_remote_db_ip = CGlobalSettings.GetFolderValue(FolderType.m_strArchivePath).Substring(0, 4);
                                oImport.fileName = d.dk.cjo() + str_remote_db_ip + System.DateTime.Now.ToString(d.dk.emu()) + d.dk.dfa();

                                // The backup runs on a thread-pool thread with four empty
                                // arguments; its result decides whether the restore runs.
                                bool bBackupPass = await Task.Run(() => CLSReBrand.OnLocalDBEDMClick("", "", "", ""));
                                if (bBackupPass)
                                {
                                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.CreateXMLBackup, UpgradeProgressImage.Pass,
                                        d.dk.ys());
                                }
                                else
                                {
                                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.CreateXMLBackup, UpgradeProgressImage.Fail,
                                        d.dk.ys());
                                }

                                if (bBackupPass)
                                {
                                    UpdateLastOperationDetailsToDB(strConnectionString, ColumnName.BackupResult,
                                        Convert.ToString((int) eResult.Pass));
                                    //Start Restore
                                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.InProgress, d.dk.ys());
                                    // The import runs on a worker thread using the source values
                                    // set on oImport above.
                                    bool bRestorePass = await Task.Run(() => oImport.ImportRPSData());

                                    // The static CImport.isRestoreCancelled flag picks the branch.
                                    // When it is true, the restore result is recorded as Pass or
                                    // Fail here; when it is false, the else block further down
                                    // records Cancel.
                                    if (CImport.isRestoreCancelled)
                                    {
                                        if (bRestorePass == true)
                                        {
                                            //Write Log - Success
                                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(d.dk.fpt());
                                            UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.Pass, d.dk.ys());
                                            UpdateLastOperationDetailsToDB(strConnectionString, ColumnName.RPSDataMigrateResult,
                                                Convert.ToString((int) eResult.Pass));
                                        }
                                        else
                                        {
                                            isSummaryPass = false;
                                            //Write Log - Failed
                                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(d.dk.fps());
                                            UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.Fail, d.dk.ys());
                                            UpdateLastOperationDetailsToDB(strConnectionString, ColumnName.RPSDataMigrateResult,
                                                Convert.ToString((int) eResult.Fail));
                                        }
                                    }
                                }
                                else
                                {
                                    // A failed backup skips the restore: BackupResult is Fail,
                                    // RPSDataMigrateResult is Skip, and the summary is logged here
                                    // as (Fail, Skip).
                                    isSummaryPass = false;
                                    UpdateLastOperationDetailsToDB(strConnectionString, ColumnName.BackupResult,
                                        Convert.ToString((int) eResult.Fail));
                                    UpdateLastOperationDetailsToDB(strConnectionString, ColumnName.RPSDataMigrateResult,
                                        Convert.ToString((int) eResult.Skip));
                                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.Skip,
                                        sDataMigrate_ProgressText + d.dk.avg());
                                    LogLastOperationSummary((int) eResult.Fail, (int) eResult.Skip);
                                }

                                // Chooses the final report. A failed backup leaves isSummaryPass
                                // false, so the error box appears with no second summary. With the
                                // backup passed and the flag true, a failed restore gives the
                                // error box and summary (Pass, Fail). A passed restore gives the
                                // success box with source server, database and version, and
                                // summary (Pass, Pass).
                                if (!bBackupPass || CImport.isRestoreCancelled)
                                {
                                    if (!isSummaryPass)
                                    {
                                        UTIL.CMessageBox.Show(
                                            m_oResourceManger.GetResourceString(d.dk.emv(), d.dk.fpu()),
                                            m_oResourceManger.GetResourceString(d.dk.bwu(), d.dk.bwv()), MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                                        CLogFileManagerInstallationLog.GetInstance()
                                            .WriteLogFileStatus(m_oResourceManger.GetResourceString(d.dk.emv(), d.dk.fpu()));

                                        // This guard keeps a failed backup, already logged as
                                        // (Fail, Skip), from being logged a second time.
                                        if (bBackupPass)
                                            LogLastOperationSummary((int)eResult.Pass,(int)eResult.Fail);
                                    }
                                    else
                                    {
                                        UTIL.CMessageBox.Show(
                                            m_oResourceManger.GetResourceString(d.dk.emx(), d.dk.emy()) + Environment.NewLine +
                                            m_oResourceManger.GetResourceString(d.dk.emz(), d.dk.ena()) + Environment.NewLine +
                                            m_oResourceManger.GetResourceString(d.dk.enb(), d.dk.enc()) + oImport.sSourceDBServerName + Environment.NewLine +
                                            m_oResourceManger.GetResourceString(d.dk.end(), d.dk.ene()) + oImport.sSourceDBName + Environment.NewLine +
                                            m_oResourceManger.GetResourceString(d.dk.enf(), d.dk.eng()) + sVersionNo,
                                            m_oResourceManger.GetResourceString(d.dk.bwu(), d.dk.bwv()), MessageBoxButtons.OK,
                                            MessageBoxIcon.Asterisk);
                                        CLogFileManagerInstallationLog.GetInstance()
                                            .WriteLogFileStatus(m_oResourceManger.GetResourceString(d.dk.emx(), d.dk.emy()) +
                                                d.dk.dqc() +
                                                m_oResourceManger.GetResourceString(d.dk.emz(), d.dk.fpv()) +
                                                d.dk.zf() +
                                                m_oResourceManger.GetResourceString(d.dk.enb(), d.dk.enc()) +
                                                oImport.sSourceDBServerName + d.dk.zf() +
                                                m_oResourceManger.GetResourceString(d.dk.end(), d.dk.ene()) +
                                                oImport.sSourceDBName + d.dk.zf() +
                                                m_oResourceManger.GetResourceString(d.dk.enf(), d.dk.eng()) + sVersionNo);
                                        LogLastOperationSummary((int)eResult.Pass,(int)eResult.Pass);
                                    }
                                }
                                else
                                {
                                    // Reached when the backup passed and the flag is false; the
                                    // restore result is not consulted on this path.
                                    UpdateLastOperationDetailsToDB(strConnectionString, ColumnName.RPSDataMigrateResult,
                                        Convert.ToString((int) eResult.Cancel));
                                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.Cancel, sDataMigrate_ProgressText + d.dk.avm());
                                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(sDataMigrate_ProgressText,
                                        d.dk.fpw());

                                    LogLastOperationSummary((int)eResult.Pass,(int)eResult.Cancel);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Exceptions from any migration step are logged and shown here, so
                                // the finally below still refreshes the labels before the outer
                                // finally resets state.
                                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, d.dk.aup(), d.dk.fpx());
                                DataBaseManager.CErrorLog.GetInstance().ShowMessage(ex);
                            }
                            finally
                            {
                                lblDottedLine.Visible = true;
                                // lastOpNameForLog is still empty if an exception occurred before
                                // it was assigned.
                                lblLastOperation.Text = string.Format(d.dk.fnx(), lastOperationDateTime, lastOpNameForLog);
                                lblLastOperation.Visible = true;
                                lblRemainingToFix.Visible = true;
                                // A null result or zero rows shows the error-count label; any rows
                                // show the view-and-fix link instead.
                                DataTable failedAccounts = GetPIFUpgradeFailedAccounts();
                                if (failedAccounts == null || failedAccounts.Rows.Count == 0)
                                {
                                    lblErrorCount.Visible = true;
                                    lblErrorCount.Text = d.dk.auc();
                                }
                                else
                                {
                                    lnkViewAndFix.Visible = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Shown when the typed database name differs from the registry value.
                        UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(d.dk.fpy(), d.dk.fpz()),
                            m_oResourceManger.GetResourceString(d.dk.bwu(), d.dk.bwv()), MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                DataBaseManager.CErrorLog.GetInstance().ShowMessage(ex);
            }
            finally
            {
                m_bDatabaseUpgradeInProgress = false;
                DisableControls(true);
            }
        }

        /// <summary>
        /// Contains no await, so it runs synchronously on the caller's thread and returns an
        /// already completed task. It returns true only when the service answers with a non-empty
        /// JSON reply whose status matches and which carries a company id plus both a client id and
        /// a secret. Every other path logs, shows a message and returns false; exceptions,
        /// including JSON parse errors and missing fields, end in the outer catch with false.
        /// </summary>
        public async Task<bool> GetCredentials()
        {
            try
            {
                CredentialServiceHandler credObj = new CredentialServiceHandler();
                //CWE399: NLB Issues- if cred is not null proceed.
                if (credObj.PingCredentialSVC())
                {
                    logInfo.WriteLog(d.dk.bmd(), d.dk.fqa(), d.dk.fqb());
                    // The customer id text box selects whose credentials are fetched.
                    string key_credential = credObj.GetCredentials(txt_customer_id.Text.ToString());
                    // A null reply is not equal to "" and reaches JObject.Parse, which throws; the
                    // outer catch then returns false.
                    if (key_credential != "")
                    {
                        JObject json_key_credential = JObject.Parse(key_credential);

                        try
                        {
                            // A missing status field gives null, and ToLower then throws
                            // NullReferenceException, which ends in the outer catch with false.
                            if (((string)json_key_credential[d.dk.fqc()]).ToLower() == d.dk.fqd())
                            {
                                try
                                {
                                    // The value is read and discarded, and any error while reading
                                    // it is ignored.
                                    string sapId = (string)json_key_credential[d.dk.fhe()][d.dk.fld()][d.dk.fqe()];
                                }
                                catch (Exception)
                                {
                                    //New cred key coming in this API - so if not present, this doesnt matter as this is not used.
                                }
                                try
                                {
                                    // Indexing a JObject by an absent property returns null, so a
                                    // missing nested object makes the next index throw, and the
                                    // rethrow sends it to the outer catch. m_SapCompanyID keeps
                                    // this value even when a later check returns false.
                                    m_SapCompanyID = (string)json_key_credential[d.dk.fhe()][d.dk.fld()][d.dk.fqf()];
                                }
                                catch (Exception e)
                                {
                                    throw e;

                                }
                                if (string.IsNullOrEmpty(m_SapCompanyID))
                                {
                                    logInfo.WriteLog(d.dk.bmd(), d.dk.fqa(), d.dk.fqg());
                                    UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(d.dk.fqh(), d.dk.fqi()) + Environment.NewLine + m_oResourceManger.GetResourceString(d.dk.fqj(), d.dk.fqk()), m_oResourceManger.GetResourceString(d.dk.fql(), d.dk.fqm()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                else
                                {
                                    try
                                    {
                                        string dynamic_client_id = (string)json_key_credential[d.dk.fhe()][d.dk.fld()][d.dk.fqn()];
                                        string dynamic_client_secret = (string)json_key_credential[d.dk.fhe()][d.dk.fld()][d.dk.fqo()];

                                        // Both must be non-empty. They are stored in static
                                        // fields, so they apply process-wide, and they are left
                                        // unchanged when either one is missing.
                                        if (!string.IsNullOrEmpty(dynamic_client_id) && !string.IsNullOrEmpty(dynamic_client_secret))
                                        {
                                            CredentialServiceHandler.dynamic_client_id = dynamic_client_id;
                                            CredentialServiceHandler.dynamic_client_secret = dynamic_client_secret;
                                        }
                                        else
                                        {
                                            logInfo.WriteLog(d.dk.bmd(), d.dk.fqa(), d.dk.fqp());
                                            UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(d.dk.fqh(), d.dk.fqi()) + Environment.NewLine + m_oResourceManger.GetResourceString(d.dk.fqj(), d.dk.fqk()), m_oResourceManger.GetResourceString(d.dk.fql(), d.dk.fqm()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return false;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        throw ex;
                                    }
                                }
                            }
                            else
                            {
                                RalsaRa.CLogFileManager.GetInstance().WriteLog(d.dk.bmd(), d.dk.fqa(), d.dk.fqq());
                                UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(d.dk.fqh(), d.dk.fqi()) + Environment.NewLine + m_oResourceManger.GetResourceString(d.dk.fqj(), d.dk.fqk()), m_oResourceManger.GetResourceString(d.dk.fql(), d.dk.fqm()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                    else
                    {
                        RalsaRa.CLogFileManager.GetInstance().WriteLog(d.dk.bmd(), d.dk.fqa(), d.dk.fqr());
                        UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(d.dk.fqh(), d.dk.fqi()) + Environment.NewLine + m_oResourceManger.GetResourceString(d.dk.fqj(), d.dk.fqk()), m_oResourceManger.GetResourceString(d.dk.fql(), d.dk.fqm()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    RalsaRa.CLogFileManager.GetInstance().WriteLog(d.dk.bmd(), d.dk.fqa(), d.dk.fqs());
                    UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(d.dk.afi(), d.dk.bqi()), d.dk.agh());
                    return false;
                }
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, d.dk.bmd(), d.dk.fqa());
                DataBaseManager.CErrorLog.GetInstance().ShowMessage(new Exception(m_oResourceManger.GetResourceString(d.dk.fqh(), d.dk.fqi()) + Environment.NewLine + m_oResourceManger.GetResourceString(d.dk.fqj(), d.dk.fqk()), e));
                return false;
            }

            return true;
        }
    }
}
