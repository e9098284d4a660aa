/*
 * Runs the database upgrade from the configuration dialog. It checks the server, authentication
 * and database fields, builds two connection strings (one naming the database, one for the server
 * only), then reads the stored database version to choose between running the upgrade scripts
 * directly or integrating data files first. A backup is taken only in semi-automatic mode when
 * m_iOperation is 1, and a backup that reports failure ends the run before any script executes.
 * Most result messages are held back when Automation is set, and an unexpected exception is
 * reported through CErrorLog as a DBChangeFailedException. A separate helper applies a fixed
 * sequence of panel upgrade steps for a version string, logging and skipping any step that fails.
 */
namespace RAMV
{
    using Ixdalin.AccountAssistant;
    using Ixdalin.CertMakerComponent.Api;
    using CertmakerInterfaces.ErrorMessages;
    using CommonPanel;
    using ConfigurationSettings;
    using CPPInterop;
    using DataBaseManager;
    using DataStorage;
    using DataStore;
    using ExceptionHandler;
    using GlobalSettings;
    using HelpLibrary;
    using ResourceHandler;
    using RPSCloud;
    using RPSCommonControl;
    using RalsaRa.Managers;
    using RalsaRa.Models;
    using RPSUserAuthenticationManager.Services;
    using SecurityEncryption;
    using System;
#pragma warning disable 612,618
using CefSharp.WinForms;
using System.Net.Http;
using PanelShutdown;
using RpsCellular;
using UTIL;
using IdentityModel.OidcClient;
using System.Security.Cryptography;
using System.IdentityModel.Tokens.Jwt;
using System.Net.NetworkInformation;
using Microsoft.IdentityModel.Logging;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
#pragma warning disable
    using System.Data.SqlClient;
    using System.Management;
    using System.Security.Cryptography.X509Certificates;
    using System.ServiceProcess;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class CConfigurationDialog : Form
    {
        /// <summary>
        /// Validates the dialog inputs, reads the database version and picks an upgrade path from
        /// it. The result is shown to the user rather than returned, and m_upgradeMode is set from
        /// objUpgradeMode before any check, so other members see the mode even when validation
        /// stops the run early.
        /// </summary>
        private async Task UpgradeBackupAndRunConfigUpgradeScripts(UpgradeMode objUpgradeMode)
        {
            string currentDbVersionNo = string.Empty;
            string oldDbVersionNo = string.Empty;
            string oldRampVersion = string.Empty;
            string oldRampMinorVersion = string.Empty;
            string oldRamp2Version = string.Empty;
            bool updateScriptSuccess = false;
            bool bRunPifUpgrade = false;
            int latestScriptVersion = 0;
            int iLatestScriptVersion = 0;
            bool bInvalidDBConnectionString = false;
            this.m_upgradeMode = objUpgradeMode;
            SqlConnection cnADONETConnection = null;
            SqlCommand sqlCmd = null;
            try
            {
                // The checks run in a fixed order: server name, then user name (only for
                // authentication index 1), then database name. Each failure shows a warning and
                // returns at once, so only the first failing field is reported.
                if (this.cboSQLServerName.Text.Trim() == f.dp.aak())
                {
                    CMessageBox.Show(
                        m_oResourceManger.GetResourceString(f.dp.cfa(), f.dp.cfb()),
                        m_oResourceManger.GetResourceString(f.dp.cfc(), f.dp.cfd()),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    return;
                }
                if (this.cboAuthentication.SelectedIndex == 1 && this.txtUserName.Text.Trim() == f.dp.aak())
                {
                    CMessageBox.Show(
                        m_oResourceManger.GetResourceString(f.dp.cfe(), f.dp.cff()),
                        m_oResourceManger.GetResourceString(f.dp.cfc(), f.dp.cfd()),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    return;
                }
                if (this.txtDatabaseName.Text.Trim() == f.dp.aak())
                {
                    CMessageBox.Show(
                        m_oResourceManger.GetResourceString(f.dp.cfg(), f.dp.cfh()),
                        m_oResourceManger.GetResourceString(f.dp.cfc(), f.dp.cfd()),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    return;
                }
                string dbNametemp = f.dp.aak();
                // Index 1 of the authentication combo puts the user name and password into the
                // connection string. Any other index builds a form without credentials. Every
                // field goes through the same Replace substitution before it is joined in.
                if (this.cboAuthentication.SelectedIndex == 1)
                {
                    dbNametemp = f.dp.cfi() + this.cboSQLServerName.Text.Trim().Replace(f.dp.aux(), f.dp.cfj()) + f.dp.cfk() + this.txtUserName.Text.Trim().Replace(f.dp.aux(), f.dp.cfj()) + f.dp.cfl() + this.txtPassword.Text.Replace(f.dp.aux(), f.dp.cfj()) + f.dp.cfm();
                }
                else
                {
                    dbNametemp = f.dp.cfi() + this.cboSQLServerName.Text.Trim().Replace(f.dp.aux(), f.dp.cfj()) + f.dp.cfn();
                }
                // The database is checked against a server-level connection string that names no
                // database. When the check fails, the entered database name is logged and the
                // method returns before any version query runs.
                if (!CConfigurationDialog.DBExists(this.txtDatabaseName.Text.Trim().Replace(f.dp.aux(), f.dp.cfj()), dbNametemp))
                {
                    CMessageBox.Show(
                        m_oResourceManger.GetResourceString(f.dp.fwl(), f.dp.fwm()),
                        m_oResourceManger.GetResourceString(f.dp.cin(), f.dp.bcc()),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format(f.dp.fwn(), this.txtDatabaseName.Text.Trim()));
                    return;
                }
                string intergratedAuthenticationConnectionString = f.dp.aak();
                string sqlAuthenticationConnectionString = f.dp.aak();
                // Two connection strings are built. The first names the entered database and is
                // used for version queries, scripts and operation records. The second covers only
                // the server and is passed to PerformDBBackup.
                if (this.cboAuthentication.SelectedIndex == 1)
                {
                    intergratedAuthenticationConnectionString = f.dp.cfi() + this.cboSQLServerName.Text.Replace(f.dp.aux(), f.dp.cfj()) + f.dp.cfk() + this.txtUserName.Text.Replace(f.dp.aux(), f.dp.cfj()) + f.dp.cfl() + this.txtPassword.Text.Replace(f.dp.aux(), f.dp.cfj()) + f.dp.cfp() + this.txtDatabaseName.Text.Replace(f.dp.aux(), f.dp.cfj()) + f.dp.cfm();
                    sqlAuthenticationConnectionString = f.dp.cfi() + this.cboSQLServerName.Text.Replace(f.dp.aux(), f.dp.cfj()) + f.dp.cfk() + this.txtUserName.Text.Replace(f.dp.aux(), f.dp.cfj()) + f.dp.cfl() + this.txtPassword.Text.Replace(f.dp.aux(), f.dp.cfj()) + f.dp.fwo();
                }
                else
                {
                    intergratedAuthenticationConnectionString = f.dp.cfi() + this.cboSQLServerName.Text.Replace(f.dp.aux(), f.dp.cfj()) + f.dp.cfp() + this.txtDatabaseName.Text.Replace(f.dp.aux(), f.dp.cfj()) + f.dp.cfn();
                    sqlAuthenticationConnectionString = f.dp.cfi() + this.cboSQLServerName.Text.Replace(f.dp.aux(), f.dp.cfj()) + f.dp.fwp();
                }
                // The same DBConnectionTimeout is appended to both strings, so the backup and the
                // upgrade use one connect timeout.
                intergratedAuthenticationConnectionString = intergratedAuthenticationConnectionString + f.dp.bay() + this.DBConnectionTimeout.ToString() + f.dp.baz();
                sqlAuthenticationConnectionString = sqlAuthenticationConnectionString + f.dp.bay() + this.DBConnectionTimeout.ToString() + f.dp.baz();
                // The TableExists result decides whether the stored version is read at all. When
                // it is false, currentDbVersionNo stays empty, no version parsing happens, and
                // control falls to the script-version branch further down.
                bInvalidDBConnectionString = CConfigurationDialog.TableExists(f.dp.fwq(), intergratedAuthenticationConnectionString);
                currentDbVersionNo = string.Empty;
                cnADONETConnection = new SqlConnection(intergratedAuthenticationConnectionString);
                if (bInvalidDBConnectionString)
                {
                    cnADONETConnection.Open();
                    sqlCmd = new SqlCommand(f.dp.fvp(), cnADONETConnection);
                    sqlCmd.CommandTimeout = this.DBCommandTimeout;
                    currentDbVersionNo = sqlCmd.ExecuteScalar().ToString();
                    sqlCmd.Dispose();
                    cnADONETConnection.Close();
                }
                oldDbVersionNo = currentDbVersionNo.ToString();
                // The stored version is split on the separator from f.dp.apt(). The text before
                // the first separator becomes the major part. The minor part is the text after it,
                // up to the next separator, or all of the remaining text when there is no further
                // separator.
                if (bInvalidDBConnectionString)
                {
                    oldRampVersion = oldDbVersionNo.Substring(0, oldDbVersionNo.IndexOf(f.dp.apt()));
                    oldRamp2Version = oldDbVersionNo.Substring(oldDbVersionNo.IndexOf(f.dp.apt()) + 1);
                    if (oldRamp2Version.IndexOf(f.dp.apt()) > 0)
                    {
                        oldRampMinorVersion = oldRamp2Version.Substring(0, oldRamp2Version.IndexOf(f.dp.apt()));
                    }
                    else
                    {
                        oldRampMinorVersion = oldRamp2Version;
                    }
                }
                Cursor.Current = Cursors.WaitCursor;
                bool userClickedCancelButton = false;
                // A major part above 5, or a minor part of 12 or more, selects the direct script
                // path. For example, major 5 with minor 12 qualifies, but major 5 with minor 11
                // goes to the else branch. int.Parse throws on non-numeric parts, and the outer
                // catch handles that.
                if (bInvalidDBConnectionString && (int.Parse(oldRampVersion) > 5 || int.Parse(oldRampMinorVersion) >= 12))
                {
                    // Work is done only when the stored version differs from the DBVersion folder
                    // value, or when the registry value read here matches f.dp.air(). Otherwise
                    // only a message is shown, or, under Automation, the last-operation details
                    // are recorded.
                    if (currentDbVersionNo.Trim() != CGlobalSettings.GetFolderValue(FolderType.DBVersion) || CUOMSettings.ReadRegistry(f.dp.aph(), f.dp.fsp()) == f.dp.air())
                    {
                        Version rampDesktopVersion = new Version(CGlobalSettings.GetFolderValue(FolderType.DBVersion));
                        Version oldDbVersion = new Version(currentDbVersionNo.Trim());
                        // System.Version compares the versions component by component, so 5.12.1
                        // counts as newer than 5.12.0. Scripts run only when the desktop version
                        // is strictly newer. An equal or older desktop version is logged, and a
                        // notice is shown when m_iOperation is 1.
                        if (rampDesktopVersion > oldDbVersion)
                        {
                            // An exception from the backup is logged and the upgrade continues. A
                            // backup that completes but returns false ends the method without
                            // running scripts.
                            try
                            {
                                if (objUpgradeMode == UpgradeMode.SemiAutomatic && this.m_iOperation == 1)
                                {
                                    if (!await this.PerformDBBackup(sqlAuthenticationConnectionString))
                                    {
                                        return;
                                    }
                                }
                            }
                            catch (Exception exBackup)
                            {
                                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(exBackup, f.dp.bbb(), f.dp.fwr());
                            }
                            updateScriptSuccess = await this.PerformUpgradeScriptRunAndUpgradePIF(intergratedAuthenticationConnectionString, oldDbVersionNo, bInvalidDBConnectionString);
                        }
                        else
                        {
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format(f.dp.fwt(), Convert.ToString(oldDbVersion), Convert.ToString(rampDesktopVersion)));
                            if (this.m_iOperation == 1)
                            {
                                CMessageBox.Show(
                                    this.m_oResourceManger.GetResourceString(f.dp.fwu(), f.dp.fwv()) + f.dp.aax() + oldDbVersion.ToString(),
                                    this.m_oResourceManger.GetResourceString(f.dp.cin(), f.dp.bcc()),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    else if (!this.Automation)
                    {
                        CMessageBox.Show(
                            this.m_oResourceManger.GetResourceString(f.dp.fww(), f.dp.fwx()),
                            this.m_oResourceManger.GetResourceString(f.dp.cin(), f.dp.bcc()),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // This path runs under Automation when no upgrade is needed. It clears the
                        // previous operation row and writes new details: the script-run result is
                        // reset to 0, both PIF counts are written, and the summary is logged with
                        // the same version as both old and new.
                        this.DeleteLastOperationDetails(intergratedAuthenticationConnectionString);
                        this.UpdateLastOperationDetailsToDB(intergratedAuthenticationConnectionString, ColumnName.LastOperation, this.m_iOperation.ToString());
                        this.UpdateLastOperationDetailsToDB(intergratedAuthenticationConnectionString, ColumnName.LastOperation_DateTime, DateTime.Now.ToString(DATE_FORMATTER));
                        this.UpdateLastOperationDetailsToDB(intergratedAuthenticationConnectionString, ColumnName.Old_DBVersionNo, currentDbVersionNo.Trim());
                        this.UpdateLastOperationDetailsToDB(intergratedAuthenticationConnectionString, ColumnName.MachineName, Environment.MachineName.ToString());
                        this.UpdateLastOperationDetailsToDB(intergratedAuthenticationConnectionString, ColumnName.BackupResult, this.m_iBackupResult.ToString());
                        this.m_iScriptRunResult = 0;
                        this.UpdateLastOperationDetailsToDB(intergratedAuthenticationConnectionString, ColumnName.IsScriptRun, this.m_iScriptRunResult.ToString());
                        this.m_iPifUpgradeResult = 0;
                        this.UpdateLastOperationDetailsToDB(intergratedAuthenticationConnectionString, ColumnName.PIF_Upgrade_Success_Count, f.dp.bao());
                        this.UpdateLastOperationDetailsToDB(intergratedAuthenticationConnectionString, ColumnName.PIF_Upgrade_Total_Count, f.dp.bao());
                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format(f.dp.fwy(), sUpgradeScript_ProgressText));
                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format(f.dp.fwy(), sPifUpgrade_ProgressText));
                        LogLastOperationSummary(m_iBackupResult, m_iScriptRunResult, m_iPifUpgradeResult, 0, currentDbVersionNo.Trim(), currentDbVersionNo.Trim());
                    }
                }
                else
                {
                    // This branch covers older versions or databases where the table check failed.
                    // The connection stays open across this whole branch for the script-version
                    // reads. The (int) unboxing cast requires the scalar to be a boxed int, and
                    // any other value throws into the outer catch.
                    cnADONETConnection.Open();
                    sqlCmd = new SqlCommand(f.dp.dyv(), cnADONETConnection);
                    sqlCmd.CommandTimeout = this.DBCommandTimeout;
                    iLatestScriptVersion = (int)sqlCmd.ExecuteScalar();
                    sqlCmd.Dispose();
                    // A positive script version sends the run through data-file integration
                    // instead of the direct script path. Semi-automatic mode keeps the initial
                    // file location, while other modes use the database folder from global
                    // settings.
                    if (iLatestScriptVersion > 0)
                    {
                        string datFileLocation = f.dp.aak();
                        if (objUpgradeMode == UpgradeMode.SemiAutomatic)
                        {
                            datFileLocation = f.dp.aak();
                        }
                        else
                        {
                            datFileLocation = CGlobalSettings.GetDataBaseFolder();
                        }
                        CDATFilesIntegration datFilesIntegration = new CDATFilesIntegration();
                        datFilesIntegration.DatFileLocation = datFileLocation;
                        // Automatic mode calls the integration's OK handler directly with the
                        // connection string and current version joined by a separator, and treats
                        // the call as a success. Other modes show the integration dialog and take
                        // the success and cancel flags from it.
                        if (objUpgradeMode == UpgradeMode.Automatic)
                        {
                            string integrationArguments = intergratedAuthenticationConnectionString + f.dp.dhq() + currentDbVersionNo;
                            datFilesIntegration.btnOK_Click(integrationArguments, null);
                            updateScriptSuccess = true;
                            bRunPifUpgrade = false;
                        }
                        else
                        {
                            datFilesIntegration.DisplayDialog(intergratedAuthenticationConnectionString, currentDbVersionNo);
                            userClickedCancelButton = datFilesIntegration.CancelClicked;
                            updateScriptSuccess = datFilesIntegration.Success;
                            bRunPifUpgrade = false;
                        }
                    }
                    else if (currentDbVersionNo.Trim() != CGlobalSettings.GetFolderValue(FolderType.DBVersion) || CGlobalSettings.GetFolderValue(FolderType.UpgradeType) == f.dp.air())
                    {
                        try
                        {
                            if (objUpgradeMode == UpgradeMode.SemiAutomatic && this.m_iOperation == 1)
                            {
                                if (!await this.PerformDBBackup(sqlAuthenticationConnectionString))
                                {
                                    return;
                                }
                            }
                        }
                        catch (Exception exBackup)
                        {
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(exBackup, f.dp.bbb(), f.dp.fwr());
                        }
                        // The direct script path sets bRunPifUpgrade to true, which stops the
                        // second upgrade pass below from running after it.
                        updateScriptSuccess = await this.PerformUpgradeScriptRunAndUpgradePIF(intergratedAuthenticationConnectionString, oldDbVersionNo, bInvalidDBConnectionString);
                        bRunPifUpgrade = true;
                    }
                    else if (!this.Automation && this.m_iOperation == 1)
                    {
                        CMessageBox.Show(
                            f.dp.fws(),
                            this.m_oResourceManger.GetResourceString(f.dp.cin(), f.dp.bcc()),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                    // After a success, the script version is read again on the same open
                    // connection. The result is compared with the value read before integration,
                    // to check whether integration changed it.
                    if (updateScriptSuccess)
                    {
                        sqlCmd = new SqlCommand(f.dp.dyw(), cnADONETConnection);
                        sqlCmd.CommandTimeout = this.DBCommandTimeout;
                        latestScriptVersion = (int)sqlCmd.ExecuteScalar();
                        sqlCmd.Dispose();
                    }
                    cnADONETConnection.Close();
                    // A second pass runs only after a successful data-file integration that left
                    // the script version unchanged. For example, reading 3 both before and after
                    // sends the run through the same version check, backup and script run as the
                    // direct path.
                    if (updateScriptSuccess && !bRunPifUpgrade && latestScriptVersion == iLatestScriptVersion)
                    {
                        if (currentDbVersionNo.Trim() != CGlobalSettings.GetFolderValue(FolderType.DBVersion) || CUOMSettings.ReadRegistry(f.dp.aph(), f.dp.fsp()) == f.dp.air())
                        {
                            try
                            {
                                if (objUpgradeMode == UpgradeMode.SemiAutomatic && this.m_iOperation == 1)
                                {
                                    if (!await this.PerformDBBackup(sqlAuthenticationConnectionString))
                                    {
                                        return;
                                    }
                                }
                            }
                            catch (Exception exBackup)
                            {
                                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(exBackup, f.dp.bbb(), f.dp.fwr());
                            }
                            updateScriptSuccess = await this.PerformUpgradeScriptRunAndUpgradePIF(intergratedAuthenticationConnectionString, oldDbVersionNo, bInvalidDBConnectionString);
                        }
                        else if (!this.Automation && this.m_iOperation == 1)
                        {
                            CMessageBox.Show(
                                f.dp.fws(),
                                this.m_oResourceManger.GetResourceString(f.dp.cin(), f.dp.bcc()),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                        }
                    }
                }
                Cursor.Current = Cursors.Default;
                // On success, a completion message is shown only for interactive runs where
                // m_iOperation is 1. The early return skips the cancel handling and the clearing
                // of the local strings below.
                if (updateScriptSuccess)
                {
                    if (!this.Automation && this.m_iOperation == 1)
                    {
                        CMessageBox.Show(
                            this.m_oResourceManger.GetResourceString(f.dp.fwz(), f.dp.fws()),
                            this.m_oResourceManger.GetResourceString(f.dp.cin(), f.dp.bcc()),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                    return;
                }
                // When the integration dialog was cancelled, the user is told, and the help for
                // the file-locations tab is pointed at a specific topic keyword.
                if (userClickedCancelButton)
                {
                    CMessageBox.Show(
                        this.m_oResourceManger.GetResourceString(f.dp.fxa(), f.dp.fxb()),
                        this.m_oResourceManger.GetResourceString(f.dp.cin(), f.dp.bcc()),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    this.oHelp.SetHelpNavigator(this.tbpFileLocations, HelpNavigator.Topic);
                    this.oHelp.SetHelpKeyword(this.tbpFileLocations, this.m_oResourceManger.GetResourceString(f.dp.bvx(), f.dp.bvy()));
                }
                intergratedAuthenticationConnectionString = null;
                sqlAuthenticationConnectionString = null;
                currentDbVersionNo = null;
                oldDbVersionNo = null;
            }
            catch (Exception ex)
            {
                // On any failure the connection is closed and the last command disposed when they
                // exist. The cursor is then reset, and the exception is wrapped in a
                // DBChangeFailedException with a resource message for display.
                if (cnADONETConnection != null)
                {
                    cnADONETConnection.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                Cursor.Current = Cursors.Default;
                DBChangeFailedException ManagerLAMPDBChangeFailedException = new DBChangeFailedException(this.m_oResourceManger.GetResourceString(f.dp.cfz(), f.dp.cga()), ex);
                CErrorLog.GetInstance().ShowMessage(ManagerLAMPDBChangeFailedException);
            }
        }
        /// <summary>
        /// Applies five panel and PIF upgrade steps in a fixed order for the version in sVersion.
        /// Each step gets its own Version parsed from sVersion inside its own try, so an unparsable
        /// string or a failing step is logged under its own label and the later steps still run.
        /// </summary>
        private async Task UpgradePanelDataAfterScripts(string sVersion, string sqlConnectionString)
        {
            try
            {
                try
                {
                    this.UpgradeStep4PanelsTo517(new Version(sVersion), sqlConnectionString);
                }
                catch (Exception exStep4)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(exStep4, f.dp.bbb(), f.dp.fxc());
                }
                try
                {
                    this.UpgradeFPDPanels(new Version(sVersion), sqlConnectionString);
                }
                catch (Exception exFpd)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(exFpd, f.dp.bbb(), f.dp.fxd());
                }
                try
                {
                    this.Upgrade3_XXTO3_02(new Version(sVersion), sqlConnectionString);
                }
                catch (Exception ex302)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex302, f.dp.bbb(), f.dp.fxe());
                }
                try
                {
                    this.Upgrade3_02TO3_03(new Version(sVersion), sqlConnectionString);
                }
                catch (Exception ex303)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex303, f.dp.bbb(), f.dp.fxf());
                }
                try
                {
                    // The PIF default step is the only awaited step, so it finishes before the
                    // method completes. Its failures are logged with the same label the outer
                    // catch uses.
                    await this.UpgradeToLatestPIFDefault(new Version(sVersion), sqlConnectionString);
                }
                catch (Exception exPif)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(exPif, f.dp.bbb(), f.dp.fxg());
                }
            }
            catch (Exception ex)
            {
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, f.dp.bbb(), f.dp.fxg());
            }
        }
    }
#pragma warning restore 612,618
}
