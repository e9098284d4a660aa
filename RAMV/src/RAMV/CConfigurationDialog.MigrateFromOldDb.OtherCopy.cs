/*
 * Runs three long operations for the configuration dialog: migrating data from an older database
 * through an XML backup and restore, checking a license file against an online service, and a
 * manual database upgrade. Each handler disables its controls, runs the slow work through Task.Run
 * so the UI thread stays responsive, and turns the controls back on in a finally block. The
 * migration and upgrade paths share m_bDatabaseUpgradeInProgress and m_iOperation with the rest of
 * the dialog. Both drive the stage labels through UpdateSummaryLabelText and
 * UpdateSummaryLabelTextAndImage. Migration also writes each stage's outcome, as the integer of an
 * eResult value, into a last-operation record, with each column named by a ColumnName value.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;
using NET_RpsTLB;
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;
using RamVTypeLib;
using RTDAO;
using AutoWidthColumnDataGridView;
using RPSDLMigrationService;
using System.Security.Cryptography;
using ConfigurationSettings;
using RPSAccountAssistant;
using RPSFont;
using System.Drawing.Printing;
using RAMV.Archive;
using System.Linq;
using System.Data.Common;
using RalsaRa;
using RAMV.UTIL;
using Encryption;
using System.DirectoryServices;
using System.Diagnostics;
using RAMVControls;
using System.Management;
using System.IO.Packaging;
using ICSharpCode.SharpZipLib.Zip;
using Ixdalin.RpsSystemData;
using RpsConfigurationServices;
using RPSLicensing;
using RPSCellular;
using PegLocate;
using Ixdalin.PanelConfig.Configuration;
using Ixdalin.AccountAssistant;
using Ixdalin.CertMakerComponent.Api;
using configiration;
using RPSCloud;
using ActivityLog;
using XMLActivityLogger;
using MTGCComboBox;

namespace RAMV
{
    /// <summary>
    /// Defines the <see cref="CConfigurationDialog" />.
    /// </summary>
    public partial class CConfigurationDialog : Form
    {
        /// <summary>
        /// Defines the ColumnName.
        /// </summary>
        private enum ColumnName
        {
            /// <summary>
            /// Defines the LastOperation.
            /// </summary>
            LastOperation,

            /// <summary>
            /// Defines the LastOperation_DateTime.
            /// </summary>
            LastOperation_DateTime,

            /// <summary>
            /// Defines the BackupResult.
            /// </summary>
            BackupResult,

            /// <summary>
            /// Defines the IsScriptRun.
            /// </summary>
            IsScriptRun,

            /// <summary>
            /// Defines the Old_DBVersionNo.
            /// </summary>
            Old_DBVersionNo,

            /// <summary>
            /// Defines the PIF_Upgrade_Success_Count.
            /// </summary>
            PIF_Upgrade_Success_Count,

            /// <summary>
            /// Defines the PIF_Upgrade_Total_Count.
            /// </summary>
            PIF_Upgrade_Total_Count,

            /// <summary>
            /// Defines the DatabaseCreateResult.
            /// </summary>
            DatabaseCreateResult,

            /// <summary>
            /// Defines the RPSDataMigrateResult.
            /// </summary>
            RPSDataMigrateResult,

            /// <summary>
            /// Defines the MachineName.
            /// </summary>
            MachineName
        };

        /// <summary>
        /// Defines the eResult.
        /// </summary>
        private enum eResult
        {
            /// <summary>
            /// Defines the Pass.
            /// </summary>
            Pass,

            /// <summary>
            /// Defines the Fail.
            /// </summary>
            Fail,

            /// <summary>
            /// Defines the Skip.
            /// </summary>
            Skip,

            /// <summary>
            /// Defines the Cancel.
            /// </summary>
            Cancel
        };

        /// <summary>
        /// The btnMigrateFromOldDB_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private async void btnMigrateFromOldDB_Click(object sender, EventArgs e)
        {
            // The outer try covers the registry read and the inner finally block. Whatever
            // happens, including a missing key or a cancelled migration form, the outer finally
            // clears the progress flag and re-enables the controls.
            try
            {
                // Opens the application's key under HKEY_LOCAL_MACHINE with write access. If the
                // key is missing, nothing visible happens and control falls through to the outer
                // finally. A permission failure is thrown as an exception and handled by the outer
                // catch.
                RegistryKey registrykey = Registry.LocalMachine.OpenSubKey(CEnvironmentValues.REGISTRY_PATH, true);

                if (registrykey != null)
                {
                    // Migration is offered only when the stored DATABASE_NAME value equals the
                    // text box exactly, because C# string == is an ordinal, case-sensitive
                    // comparison. If the value is missing or differs in any way, the not-required
                    // message is shown instead.
                    if (registrykey.GetValue(CEnvironmentValues.DATABASE_NAME) != null
                        && txtDatabaseName.Text == registrykey.GetValue(CEnvironmentValues.DATABASE_NAME).ToString())
                    {
                        // The migration form collects the source server, database, credentials,
                        // SQL mode and version. The logged-in user is handed to it before it is
                        // shown.
                        MigrateDBForm objMigrateDBForm = new MigrateDBForm
                        {
                            LoggedUser = this.LoggedUser
                        };
                        // ShowDialog blocks until the form closes. Only its bStartMigration flag
                        // decides whether the migration runs; the dialog result is not checked.
                        objMigrateDBForm.ShowDialog();
                        string lastOperation = string.Empty;
                        // Captured once before any work starts, so the stored
                        // LastOperation_DateTime and the label set in the inner finally show the
                        // same timestamp.
                        string executionDateTime = DateTime.Now.ToString(DATE_FORMATTER);
                        if (objMigrateDBForm.bStartMigration)
                        {
                            try
                            {
                                // These two fields are shared dialog state and are set before any
                                // stage runs. The outer finally clears the flag.
                                m_bDatabaseUpgradeInProgress = true;
                                m_iOperation = (int)OperationName.Migrate_from_OldDB;
                                // Passing false locks the dialog while the migration runs. The
                                // matching DisableControls(true) call is in the outer finally.
                                DisableControls(false);

                                // Display last operation summary information
                                HideLastActivitySummaryRelatedControls();
                                // Gives both stages their pending text before either starts, so
                                // the summary shows every planned step.
                                UpdateSummaryLabelText(m_iOperation, UpgradeStage.CreateXMLBackup, sBackup_ProgressText);
                                UpdateSummaryLabelText(m_iOperation, UpgradeStage.RestoreXMLBackup, sDataMigrate_ProgressText);
                                lblProgressText1.Visible = true;
                                lblProgressText2.Visible = true;
                                lblDottedLine.Visible = true;
                                // If an exception is thrown before this line, lastOperation stays
                                // empty, and the label in the finally block then shows only the
                                // time.
                                lastOperation = GetLastOperationName(m_iOperation);
                                lblLastOperation.Text = CResourceManger.Instance.GetResourceString(IDS.IDS_INFO_LAST_DATABASE_OPERATION) + lastOperation;
                                lblLastOperation.Visible = true;
                                lblLogPath.Text = String.Format(CResourceManger.Instance.GetResourceString(IDS.IDS_TEXT_LOG_PATH), Environment.MachineName.ToString());
                                lblLogPath.Visible = true;

                                // Copies the source connection details from the closed form into
                                // the struct whose CreateXMLBackup and RestoreXMLBackup methods do
                                // the actual work.
                                SFileCreationDetails sFileCreationDetails = new SFileCreationDetails
                                {
                                    sSourceDBServerName = objMigrateDBForm.m_sServerName,
                                    sSourceDBName = objMigrateDBForm.m_sDbName,
                                    sSourceUserName = objMigrateDBForm.m_sUserName,
                                    sSourcePassword = objMigrateDBForm.m_sPassword,
                                    sSourceSQLMode = objMigrateDBForm.m_sSqlModeIndex
                                };

                                // Only bMigrationResult is initialized. It starts true and becomes
                                // false when the backup or the restore fails, which later decides
                                // between the failure and success messages.
                                bool bBackupResult, bRPSDataMigrateResult, bMigrationResult = true;
                                string sVersionNo = objMigrateDBForm.m_sVersionNo;
                                // Builds the connection string for the last-operation record by
                                // appending the catalog fragment, the timeout value and the
                                // timeout fragment to the server connect string.
                                string strConnString1 = CGlobalSettings.GetServerDBConnectString() + CConfigurationDialog.INITIAL_CATALOG1 + DBConnectionTimeout.ToString() + CConfigurationDialog.CONNECT_TIMEOUT;
                                // The previous record is deleted first, so the columns written
                                // next and the stage results written later describe only this run.
                                DeleteLastOperationDetails(strConnString1);
                                UpdateLastOperationDetailsToDB(strConnString1, ColumnName.LastOperation, m_iOperation.ToString());
                                UpdateLastOperationDetailsToDB(strConnString1, ColumnName.LastOperation_DateTime, executionDateTime);
                                UpdateLastOperationDetailsToDB(strConnString1, ColumnName.MachineName, Environment.MachineName.ToString());

                                // Start XML backup Process
                                UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.CreateXMLBackup, UpgradeProgressImage.InProgress, sCreateBackup_ProcessDisplayMessage);
                                // The backup file goes into the XML export folder.
                                sFileCreationDetails.strFolder = CGlobalSettings.GetFolderValue(FolderType.EXPORT_XML);
                                // Takes the first four characters of the archive folder value. If
                                // that value is shorter than four characters, Substring throws
                                // ArgumentOutOfRangeException, which the inner catch logs and
                                // shows.
                                string year = CGlobalSettings.GetFolderValue(FolderType.ARCHIVE).Substring(0, 4);
                                // The name joins _RPSArchive, those four characters, the current
                                // time and _xml. The format uses hh, the 12-hour clock, so
                                // 15:05:09 contributes 030509.
                                sFileCreationDetails.fileName = _RPSArchive + year + DateTime.Now.ToString("yyyyMMddhhmmss") + _xml;
                                // The backup runs on a thread-pool thread. The await resumes on
                                // the UI thread, so the label updates that follow run on the
                                // thread that owns the controls.
                                bBackupResult = await Task.Run(() => sFileCreationDetails.CreateXMLBackup());
                                if (bBackupResult)
                                {
                                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.CreateXMLBackup, UpgradeProgressImage.Pass, sCreateBackup_ProcessDisplayMessage);
                                }
                                else
                                {
                                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.CreateXMLBackup, UpgradeProgressImage.Fail, sCreateBackup_ProcessDisplayMessage);
                                }
                                if (bBackupResult)
                                {
                                    // Results are stored as numbers from eResult: Pass is 0, Fail
                                    // 1, Skip 2 and Cancel 3. A passing backup therefore writes
                                    // "0".
                                    UpdateLastOperationDetailsToDB(strConnString1, ColumnName.BackupResult, Convert.ToString((int)eResult.Pass));

                                    // Data migration from XML to RPSData
                                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.InProgress, sCreateBackup_ProcessDisplayMessage);
                                    // The restore runs only after a successful backup and uses the
                                    // same sFileCreationDetails, including the folder and file
                                    // name set above.
                                    bRPSDataMigrateResult = await Task.Run(() => sFileCreationDetails.RestoreXMLBackup());
                                    // The restore outcome is logged and stored only while
                                    // CImport.isRestoreCancelled is true. When the flag is false,
                                    // nothing is stored here, and the else branch further down
                                    // records Cancel.
                                    if (CImport.isRestoreCancelled)
                                    {
                                        if (bRPSDataMigrateResult)
                                        {
                                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(CFileLogConstants.DATA_MIGRATION_SUCCESS);
                                            UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.Pass, sCreateBackup_ProcessDisplayMessage);
                                            UpdateLastOperationDetailsToDB(strConnString1, ColumnName.RPSDataMigrateResult, Convert.ToString((int)eResult.Pass));
                                        }
                                        else
                                        {
                                            // Marking the migration as failed makes the block
                                            // below show the failure message and log a Pass/Fail
                                            // summary.
                                            bMigrationResult = false;
                                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(CFileLogConstants.DATA_MIGRATION_FAILED);
                                            UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.Fail, sCreateBackup_ProcessDisplayMessage);
                                            UpdateLastOperationDetailsToDB(strConnString1, ColumnName.RPSDataMigrateResult, Convert.ToString((int)eResult.Fail));
                                        }
                                    }
                                }
                                else
                                {
                                    // A failed backup skips the restore. BackupResult is stored as
                                    // 1 and RPSDataMigrateResult as 2, and the summary is logged
                                    // here, so the block below does not log it a second time.
                                    bMigrationResult = false;
                                    UpdateLastOperationDetailsToDB(strConnString1, ColumnName.BackupResult, Convert.ToString((int)eResult.Fail));
                                    UpdateLastOperationDetailsToDB(strConnString1, ColumnName.RPSDataMigrateResult, Convert.ToString((int)eResult.Skip));
                                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.Skip, sDataMigrate_ProgressText + CProcessResultMessage.SKIP);
                                    LogLastOperationSummary(Convert.ToInt32(eResult.Fail), Convert.ToInt32(eResult.Skip));
                                }
                                // Entered when the backup failed or the restore flag is true. The
                                // one remaining case, a passed backup with the flag false, is
                                // handled as a user cancel.
                                if (!bBackupResult || CImport.isRestoreCancelled)
                                {
                                    // Inside this block, bMigrationResult is true only when the
                                    // backup passed, the flag was true and the restore succeeded.
                                    if (!bMigrationResult)
                                    {
                                        UTIL.CMessageBox.Show(CResourceManger.Instance.GetResourceString(IDS.IDS_MSGBOX_DATA_MIGRATION_FAILED), CResourceManger.Instance.GetResourceString(IDS.IDS_CTL_MESSAGE_BOX),
                                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(CResourceManger.Instance.GetResourceString(IDS.IDS_MSGBOX_DATA_MIGRATION_FAILED));
                                        // Skipped after a failed backup, because its Fail/Skip
                                        // summary was already logged above.
                                        if (bBackupResult)
                                            LogLastOperationSummary(Convert.ToInt32(eResult.Pass), Convert.ToInt32(eResult.Fail));
                                    }
                                    else
                                    {
                                        // The success message lists the source server, source
                                        // database and version, all taken from the migration form.
                                        UTIL.CMessageBox.Show(CResourceManger.Instance.GetResourceString(IDS.IDS_MSGBOX_INSTALLATION_GENERAL_INFO)
                                            + Environment.NewLine + CResourceManger.Instance.GetResourceString(IDS.IDS_MSGBOX_INSTALLATION_LOG_PATH)
                                            + Environment.NewLine + CResourceManger.Instance.GetResourceString(IDS.IDS_MSGBOX_INSTALLATION_GENERAL_INFORMATION)
                                            + sFileCreationDetails.sSourceDBServerName + Environment.NewLine +
                                             CResourceManger.Instance.GetResourceString(IDS.IDS_INFO_LAST_DATABASE) + sFileCreationDetails.sSourceDBName + Environment.NewLine +
                                             CResourceManger.Instance.GetResourceString(IDS.IDS_INFO_LAST_APP_VERSION_NUMBER) + sVersionNo, CResourceManger.Instance.GetResourceString(IDS.IDS_CTL_MESSAGE_BOX), MessageBoxButtons.OK,
                                             MessageBoxIcon.Asterisk);
                                        // Writes the same text to the installation log, with tab
                                        // characters in place of line breaks.
                                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(CResourceManger.Instance.GetResourceString(IDS.IDS_MSGBOX_INSTALLATION_GENERAL_INFO) + "\t\t\t\t" + CResourceManger.Instance.GetResourceString(IDS.IDS_MSGBOX_INSTALLATION_LOG_PATH) + "\t" +
                                            CResourceManger.Instance.GetResourceString(IDS.IDS_MSGBOX_INSTALLATION_GENERAL_INFORMATION) + sFileCreationDetails.sSourceDBServerName + "\t" +
                                             CResourceManger.Instance.GetResourceString(IDS.IDS_INFO_LAST_DATABASE) + sFileCreationDetails.sSourceDBName + "\t" +
                                             CResourceManger.Instance.GetResourceString(IDS.IDS_INFO_LAST_APP_VERSION_NUMBER) + sVersionNo);
                                        // Logs Pass for both stages, as 0 and 0.
                                        LogLastOperationSummary(Convert.ToInt32(eResult.Pass), Convert.ToInt32(eResult.Pass));
                                    }
                                }
                                else
                                {
                                    // Reached when the backup passed and
                                    // CImport.isRestoreCancelled is false. Stores 3 (Cancel) for
                                    // the restore, logs that the user cancelled, and writes a
                                    // Pass/Cancel summary.
                                    UpdateLastOperationDetailsToDB(strConnString1, ColumnName.RPSDataMigrateResult, Convert.ToString((int)eResult.Cancel));
                                    UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.Cancel, sDataMigrate_ProgressText + CProcessResultMessage.CANCEL);
                                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(sDataMigrate_ProgressText, CFileLogConstants.USER_CANCELLED);
                                    LogLastOperationSummary(Convert.ToInt32(eResult.Pass), Convert.ToInt32(eResult.Cancel));
                                }
                                // Remove reference
                                sVersionNo = null;
                                strConnString1 = null;
                            }
                            catch (Exception ex)
                            {
                                // An error from any stage is written to the installation log and
                                // shown to the user. The inner finally still updates the summary
                                // labels afterwards.
                                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, CExceptionLogMsg.MSG_ERROR_IN, CExceptionLogMsg.MSG_MIGRATE_FROM_OLDDB);
                                CErrorLog.Instance.ShowMessage(ex);
                            }
                            finally
                            {
                                lblDottedLine.Visible = true;
                                // Fills the resource template with the captured start time and the
                                // operation name, replacing the text set at the start of the run.
                                lblLastOperation.Text = String.Format(CResourceManger.Instance.GetResourceString(IDS.TXT_LAST_EXECUTED), executionDateTime, lastOperation);
                                lblLastOperation.Visible = true;

                                lblRemainingToFix.Visible = true;
                                // Looks for accounts whose PIF upgrade failed. An empty or null
                                // table shows NA as the error count; otherwise the view-and-fix
                                // link is shown. An exception thrown here escapes to the outer
                                // catch.
                                DataTable dt = GetPIFUpgradeFailedAccounts();
                                if (dt == null || dt.Rows.Count == 0)
                                {
                                    lblErrorCount.Visible = true;
                                    lblErrorCount.Text = CResourceManger.Instance.GetResourceString(IDS.TEXT_NA);
                                }
                                else
                                {
                                    lnkViewAndFix.Visible = true;
                                }
                            }
                        }
                        // Remove reference
                        lastOperation = null;
                        executionDateTime = null;
                    }
                    else
                    {
                        // Shown when the stored database name is missing or does not match the
                        // text box.
                        UTIL.CMessageBox.Show(CResourceManger.Instance.GetResourceString(IDS.TEXT_MIGRATION_NOT_REQUIRED), CResourceManger.Instance.GetResourceString(IDS.IDS_CTL_MESSAGE_BOX),
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }

            // Log any exception unhandled by lower-level catches and display a MessageBox.
            catch (Exception ex)
            {
                // Catches registry errors and anything thrown from the inner finally. Without this
                // catch, an exception would leave the async void handler with no caller to receive
                // it.
                CErrorLog.Instance.ShowMessage(ex);
            }
            finally
            {
                // Runs on every path, including a missing key or a cancelled migration form, so
                // the controls are re-enabled even when DisableControls(false) was never called.
                m_bDatabaseUpgradeInProgress = false;
                DisableControls(true);
            }
        }

        /// <summary>
        /// The btnBrowse_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private async void btnBrowse_Click(object sender, EventArgs e)
        {
            // The three buttons stay disabled during the check and are re-enabled in finally. The
            // loading image is hidden on success and in each catch, but not in finally.
            try
            {
                // Reset the Controls state.
                this.btnBrowse.Enabled = false;
                this.btnGenerateSysInfo.Enabled = false;
                this.btnRedeemLiscense.Enabled = false;
                bool b_ReadStatus = false;
                // Checking for a selected file from system.
                if (string.IsNullOrEmpty(LicenseFilePath) || !System.IO.File.Exists(LicenseFilePath))
                {
                    // A missing or empty path becomes a FileNotFoundException, so it reaches the
                    // dedicated catch and shows the invalid-path message.
                    throw new FileNotFoundException("Issue in license file reading. File Path:  " + LicenseFilePath);
                }
                // File.ReadAllText loads the whole file as a single string into liscenseFile
                // before the online check runs.
                LicenseData liscenseData = new LicenseData();
                // Reading the file to line by line to be process for adding in database
                liscenseData.liscenseFile = System.IO.File.ReadAllText(LicenseFilePath);
                string resourcePath = CGlobalSettings.GetResourcesFolder() + @"ajax-loader.gif";
                // Image.FromFile throws FileNotFoundException if the animation file is missing,
                // which lands in the invalid-path catch. It throws OutOfMemoryException if the
                // file cannot be decoded as an image.
                this.pbGIF.Image = Image.FromFile(resourcePath);
                this.pbGIF.Visible = true;
                String ErrorMessage = string.Empty;
                // Starting the online service check in non UI thread.
                Tuple<bool, string> result = await Task.Run(liscenseData.ReadLicenseFileFromOnlineService);
                b_ReadStatus = result.Item1;
                ErrorMessage = result.Item2;
                // A non-empty error text fails the check even when the status is true. The thrown
                // message then decides which text the general catch shows.
                if (!string.IsNullOrEmpty(ErrorMessage) || !b_ReadStatus)
                {
                    throw new Exception(ErrorMessage);
                }

                string status = b_ReadStatus ?
                    this.m_oResourceManger.GetResourceString(IDS.IDS_MSGBOX_TEXT_LICENSE_STATE_VALID)
                    : this.m_oResourceManger.GetResourceString(IDS.IDS_MSGBOX_TEXT_LICENSE_STATE_INVALID);
                this.lblLicenseAvailable.Text = status;
                this.pbGIF.Visible = false;
                    UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(IDS.IDS_LICENSE_VALIDATED),
                    m_oResourceManger.GetResourceString(IDS.IDS_TITLE_WARNING_DIALOG),
                    MessageBoxButtons.OK);
            }
            catch (FileNotFoundException invalidpathexception)
            {
                this.pbGIF.Visible = false;
                CLogFileManager.Instance.WriteExceptionLog(invalidpathexception, CLogFileConstants.Private_LogMessages.Item4,
                    CLogFileConstants.Private_LogMessages.Item35);
                UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(IDS.IDS_INVALID_PATH_FOR_LICENSE_FILE),
                    m_oResourceManger.GetResourceString(IDS.IDS_TITLE_WARNING_DIALOG),
                    MessageBoxButtons.OK);
            }
            catch (OutOfMemoryException outofmemoryexception)
            {
                // Out-of-memory errors, including an animation image that cannot be decoded, show
                // the deferred online-service message rather than the path message.
                this.pbGIF.Visible = false;
                CLogFileManager.Instance.WriteExceptionLog(outofmemoryexception, CLogFileConstants.Private_LogMessages.Item4,
                    CLogFileConstants.Private_LogMessages.Item35);
                UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(IDS.IDS_MSGBOX_ERROR_ONLINE_SERVICE_DEFFERRED_ERROR),
                    m_oResourceManger.GetResourceString(IDS.IDS_TITLE_WARNING_DIALOG),
                    MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                this.pbGIF.Visible = false;
                CLogFileManager.Instance.WriteExceptionLog(ex, CLogFileConstants.Private_LogMessages.Item4,
                    CLogFileConstants.Private_LogMessages.Item35);
                // The thrown message is searched for INVALID_SYSTEM_INFO to choose the system-info
                // message over the generic online-service message.
                if (ex.Message.Contains(CExceptionMessageResources.INVALID_SYSTEM_INFO))
                {
                    UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(IDS.IDS_MSGBOX_SYS_INFO_FILE_MISSING),
                    m_oResourceManger.GetResourceString(IDS.IDS_TITLE_WARNING_DIALOG),
                    MessageBoxButtons.OK);
                }
                else
                {
                    UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(IDS.IDS_MSGBOX_ERROR_ONLINE_SERVICE),
                    m_oResourceManger.GetResourceString(IDS.IDS_TITLE_WARNING_DIALOG),
                    MessageBoxButtons.OK);
                }
            }
            finally
            {
                // Making the controls state to normal once the process is complete.
                this.btnBrowse.Enabled = true;
                this.btnGenerateSysInfo.Enabled = true;
                this.btnRedeemLiscense.Enabled = true;
            }
        }

        /// <summary>
        /// The UpgradeDatabase.
        /// </summary>
        private async void UpgradeDatabase()
        {
            // Nothing runs, and the progress flag stays untouched, unless the credential check
            // passes.
            if (checkDBCredentialsValidation())
            {
                // The flag is set outside the try, but once the try is entered the finally clears
                // it on every path.
                m_bDatabaseUpgradeInProgress = true;
                try
                {
                    DisableControls(false);
                    m_iOperation = (int)OperationName.Upgrade_Database;

                    // Display last operation summary information
                    HideLastActivitySummaryRelatedControls();
                    // Gives the three manual-upgrade stages their pending text before the upgrade
                    // overload runs.
                    UpdateSummaryLabelText(m_iOperation, UpgradeStage.Backup, sBackup_ProgressText);
                    UpdateSummaryLabelText(m_iOperation, UpgradeStage.UpgradeScript, sUpgradeScript_ProgressText);
                    UpdateSummaryLabelText(m_iOperation, UpgradeStage.UpdatePif, sPifUpgrade_ProgressText);

					// Awaits the overload that takes an UpgradeMode. Because this method is async
					// void, its callers cannot await it; they get control back at the first await
					// that does not complete at once.
					await UpgradeDatabase(UpgradeMode.Manual);
                }
                catch (Exception ex)
                {
                    // Failures are written only to the installation log; no message box is shown
                    // on this path.
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, CExceptionLogMsg.MSG_ERROR_IN, CExceptionLogMsg.UPGRADE_DATABASE);
                }
                finally
                {
                    m_bDatabaseUpgradeInProgress = false;
                    DisableControls(true);
                }
            }
        }

        /// <summary>
        /// The underlying values follow declaration order (UDP is 0, TCP_with_fallback_to_UDP is 1,
        /// TCP is 2), so reordering the members changes the integer each name maps to.
        /// </summary>
        public enum NetworkProtocolType
        {
            UDP,                    // User Datagram Protocol
            TCP_with_fallback_to_UDP, // Transmission Control Protocol with fallback to User Datagram Protocol.
            TCP                     // Transmission Control Protocol.
        }
    }
}
