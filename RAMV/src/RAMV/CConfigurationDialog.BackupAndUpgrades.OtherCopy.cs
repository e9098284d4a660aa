/*
 * Runs the database upgrade step of the configuration dialog. It checks the server, login and
 * database fields, then confirms the database exists over a master-level connection. Next it reads
 * the stored version string from the version table, if that table exists, and picks an upgrade
 * path. Versions up to 5.11, or a missing table, go through a deployed-map count: maps hand off to
 * CDATFilesIntegration, otherwise a backup and PerformUpgradeScriptRunAndUpgradePIF run. Newer
 * stored versions are compared as System.Version values against the installed version. Results
 * appear in message boxes, and any exception is wrapped in DBChangeFailedException.
 */
using System;
using System.Resources;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data.SqlClient;
using Encryption;
using DmShared;
using DataBaseManager;
using RAMV.ExceptionHandler;
using RAMV.DataBaseManager;
using RAMV.ReflectionProperties;
using RAMV.UTIL;
using RAMV.GlobalSettings;
using selection_Dialog;
using RpsCrypt;
using RpsControl;
using standard;
using System.ServiceProcess;
using DataStorage;
using NET_ViperLegacy;

namespace RAMV
{
    public partial class CConfigurationDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// perform backup and upgrades (DB version table updation and PIF upgrade)
        /// </summary>
        /// <param name="objUpgradeMode">The upgrade mode.</param>
        public async Task PerformBackupAndUpgrades(UpgradeMode objUpgradeMode)
        {
            // The mode is stored on the form before anything else runs. Every later branch in this
            // method reads m_upgradeMode, not the parameter.
            this.m_upgradeMode = objUpgradeMode;
            string sSQLConnectionString = string.Empty;
            string sOldVersion = string.Empty;
            string sVersion = string.Empty;
            string sTempVersion = string.Empty;
            // Stays false on every path that runs no upgrade. That sends control to the failure
            // block near the end, which returns without the success message.
            bool bSuccess = false;
            // Set to true when the script upgrade already ran in the map-count branch. This stops
            // the post-count check from running the same upgrade a second time.
            bool bNewVersionTableCreated = false;
            bool bVersionTableExists = false;
            // Compared with iBeforeUpgradeCount once the DAT file integration has run. Equal
            // counts allow the follow-up script upgrade.
            int iAfterUpgradeCount = 0;
            string sDBConnectionString = string.Empty;
            string sOldVersionTableValue = string.Empty;
            Version sOldVersionNo;
            Version sNewVersionNo;
            int iBeforeUpgradeCount = 0;
            // Connection and command are declared outside the try so the catch block can close and
            // dispose whichever of them was created.
            SqlConnection oConn = null;
            SqlCommand oComm = null;

            try
            {
                // Each empty-field check shows an error and returns before any connection is
                // attempted. The server name is trimmed first, so a value of only spaces counts as
                // empty.
                if (cboSQLServerName.Text.Trim() == string.Empty)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CGlobalConstants.OB_MSG_CloseApplicationResString__ID, CGlobalConstants.OB_MSG_CloseApplicationResString_MessageText),
                                        m_oResourceManger.GetResourceString(CGlobalConstants.OB_MSG_CloseApplicationResString_ID, CGlobalConstants.OB_MSG_CloseApplicationResString_TitleText),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Index 1 of the authentication list is treated as SQL login and requires a user
                // name. Every other index builds an Integrated Security connection string below.
                if (cboAuthentication.SelectedIndex == 1 && txtUserName.Text.Trim() == string.Empty)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CGlobalConstants.OB_MSG_CloseApplicationResString_UsernameReq__ID, CGlobalConstants.OB_MSG_CloseApplicationResString_UsernameReq_MessageText),
                                        m_oResourceManger.GetResourceString(CGlobalConstants.OB_MSG_CloseApplicationResString_ID, CGlobalConstants.OB_MSG_CloseApplicationResString_TitleText),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (txtDatabaseName.Text.Trim() == string.Empty)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CGlobalConstants.OB_MSG_CloseApplicationResString_1_ID, CGlobalConstants.OB_MSG_CloseApplicationResString_1_MessageText),
                                      m_oResourceManger.GetResourceString(CGlobalConstants.OB_MSG_CloseApplicationResString_ID, CGlobalConstants.OB_MSG_CloseApplicationResString_TitleText),
                                      MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }

                //Check whether db existed before moving to next steps
                String connetionString = CGlobalConstants.STRING_NULL;
                // This connection string is used only for the existence check. The SQL-login form
                // names master as its catalog. The integrated form names no catalog, so the
                // login's default database is used.
                if (cboAuthentication.SelectedIndex == 1)
                {
                    // Single quotes in the server name are doubled before it is placed into the
                    // connection string.
                    connetionString = @"Data Source=" + cboSQLServerName.Text.Trim().Replace(CGlobalConstants.UIW_STRING_PLAINQUOTE, CGlobalConstants.UIWDB_STRING_DOUBLE_SINGLE_QUOTE) + ";Initial Catalog=master;Persist Security Info=True;User ID=" + txtUserName.Text.Trim() + @";Password=" + txtPassword.Text + @";MultipleActiveResultSets=True";
                }
                else
                {
                    connetionString = @"Data Source=" + cboSQLServerName.Text.Trim().Replace(CGlobalConstants.UIW_STRING_PLAINQUOTE, CGlobalConstants.UIWDB_STRING_DOUBLE_SINGLE_QUOTE) + @";Persist Security Info=True;Integrated Security=True;MultipleActiveResultSets=True";
                }

                // The database name has its single quotes doubled, like the server name, before
                // DBExists looks it up. A false result shows a message, writes the missing name to
                // the installation log and stops.
                if (DBExists(txtDatabaseName.Text.Trim().Replace(CGlobalConstants.UIW_STRING_PLAINQUOTE, CGlobalConstants.UIWDB_STRING_DOUBLE_SINGLE_QUOTE), connetionString.ToString()) == false)
                {
                    //Database not avalible throw the message
                    CMessageBox.Show(m_oResourceManger.GetResourceString(CGlobalConstants.OB_SHOW_PressOkToCreateDbResString__ID, CGlobalConstants.OB_SHOW_PressOkToCreateDbResString_MessageText),
                                 m_oResourceManger.GetResourceString(CGlobalConstants.OB_SHOW_CloseApplicationResString_ID, CGlobalConstants.OB_SHOW_CloseApplicationResString_TitleText),
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);

                   CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format(CGlobalConstants.UIW_LOG_DATABASENOTEXIST, txtDatabaseName.Text.Trim()));
                    return;
                }

                // Two strings are built here. sSQLConnectionString targets the chosen database and
                // is used for every query and upgrade call. sDBConnectionString targets master and
                // is passed only to PerformDBBackup.
                sSQLConnectionString = string.Empty;
                sDBConnectionString = string.Empty;
                if (cboAuthentication.SelectedIndex == 1)
                {
                    // Initial Catalog appears twice in this string. SqlClient keeps the last value
                    // of a repeated keyword, so the connection opens the entered database, not
                    // master.
                    sSQLConnectionString = @"Data Source=" + cboSQLServerName.Text.Replace(CGlobalConstants.UIW_STRING_PLAINQUOTE, CGlobalConstants.UIWDB_STRING_DOUBLE_SINGLE_QUOTE) + @";Initial Catalog=master;Persist Security Info=True;User ID=" + txtUserName.Text.Replace(CGlobalConstants.UIW_STRING_PLAINQUOTE, CGlobalConstants.UIWDB_STRING_DOUBLE_SINGLE_QUOTE) + @";Password=" + txtPassword.Text.Replace(CGlobalConstants.UIW_STRING_PLAINQUOTE, CGlobalConstants.UIWDB_STRING_DOUBLE_SINGLE_QUOTE) + @";Initial Catalog=" + txtDatabaseName.Text.Replace(CGlobalConstants.UIW_STRING_PLAINQUOTE, CGlobalConstants.UIWDB_STRING_DOUBLE_SINGLE_QUOTE) + @";MultipleActiveResultSets=True";
                    sDBConnectionString = @"Data Source=" + cboSQLServerName.Text.Replace(CGlobalConstants.UIW_STRING_PLAINQUOTE, CGlobalConstants.UIWDB_STRING_DOUBLE_SINGLE_QUOTE) + @";Initial Catalog=master;Persist Security Info=True;User ID=" + txtUserName.Text.Replace(CGlobalConstants.UIW_STRING_PLAINQUOTE, CGlobalConstants.UIWDB_STRING_DOUBLE_SINGLE_QUOTE) + @";Password=" + txtPassword.Text.Replace(CGlobalConstants.UIW_STRING_PLAINQUOTE, CGlobalConstants.UIWDB_STRING_DOUBLE_SINGLE_QUOTE) + @"";
                }
                else
                {
                    sSQLConnectionString = @"Data Source=" + cboSQLServerName.Text.Replace(CGlobalConstants.UIW_STRING_PLAINQUOTE, CGlobalConstants.UIWDB_STRING_DOUBLE_SINGLE_QUOTE) + @";Initial Catalog=" + txtDatabaseName.Text.Replace(CGlobalConstants.UIW_STRING_PLAINQUOTE, CGlobalConstants.UIWDB_STRING_DOUBLE_SINGLE_QUOTE) + @";Persist Security Info=True;Integrated Security=True;MultipleActiveResultSets=True";
                    sDBConnectionString = @"Data Source=" + cboSQLServerName.Text.Replace(CGlobalConstants.UIW_STRING_PLAINQUOTE, CGlobalConstants.UIWDB_STRING_DOUBLE_SINGLE_QUOTE) + @";Initial Catalog=master;Persist Security Info=True;Integrated Security=True;MultipleActiveResultSets=True";
                }

                // Both strings get the form's DBConnectionTimeout appended. Each query below also
                // sets DBCommandTimeout on its own command.
                sSQLConnectionString += @";Connection Timeout=" + this.DBConnectionTimeout.ToString() + @";";

                sDBConnectionString += @";Connection Timeout=" + this.DBConnectionTimeout.ToString() + @";";

                // The version-table check runs against the target database. Its result decides
                // whether a stored version can be read at all.
                bVersionTableExists = TableExists(CGlobalConstants.SQL_VIEW_CHECK_FOR_VERSION_TABLE, sSQLConnectionString);

                sOldVersionTableValue = string.Empty;
                // One connection object is shared by every branch. It is opened only where a query
                // needs it and closed again before the long-running upgrade calls.
                oConn = new SqlConnection(sSQLConnectionString);  //make connection

                if (bVersionTableExists == true)
                {
                    oConn.Open();
                    oComm = new SqlCommand(CGlobalConstants.SQL_QUERY_GET_DBVERSION, oConn);
                    oComm.CommandTimeout = this.DBCommandTimeout;
                    // The single scalar from the version query becomes the old version text. It is
                    // used for parsing, for comparison and as an argument to the upgrade routines.
                    sOldVersionTableValue = oComm.ExecuteScalar().ToString();
                    oComm.Dispose();
                    oConn.Close();
                }

                sTempVersion = sOldVersionTableValue.ToString();

                if (bVersionTableExists == true)
                {
                    sOldVersion = sTempVersion.Substring(0, sTempVersion.IndexOf(CGlobalConstants.UIW_STRING_DOT));
                    sTempVersion = sTempVersion.Substring(sTempVersion.IndexOf(CGlobalConstants.UIW_STRING_DOT) + 1);

                    if (sTempVersion.IndexOf(CGlobalConstants.UIW_STRING_DOT) > 0)
                    {
                        sVersion = sTempVersion.Substring(0, sTempVersion.IndexOf(CGlobalConstants.UIW_STRING_DOT));
                    }
                    else
                    {
                        sVersion = sTempVersion;
                    }
                }

                // The wait cursor stays set until the normal reset after the branches, or the
                // reset in the catch block.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // check if either version is 5.11 or less
                bool isUserCancelScript = false;
                // When the table is missing, short-circuit evaluation skips both int.Parse calls
                // on the empty strings. Otherwise both parts are tested separately: 5.11 and 3.4
                // qualify, but 5.12 and 4.20 fall through to the version-comparison branch.
                if (bVersionTableExists == false || (int.Parse(sOldVersion) <= 5 && int.Parse(sVersion) <= 11))
                {
                    // Opened here and kept open through the after-upgrade count. It is closed
                    // after that count.
                    oConn.Open();
                    oComm = new SqlCommand(CGlobalConstants.SQL_QUERY_GET_DEPLOYED_MAP_COUNT, oConn);
                    oComm.CommandTimeout = this.DBCommandTimeout;
                    // The cast requires the query to return an int. Any other scalar type throws
                    // into the outer catch.
                    iBeforeUpgradeCount = (int)oComm.ExecuteScalar();
                    oComm.Dispose();

                    // A positive count means deployed maps exist, so the DAT file integration
                    // handles the upgrade instead of the script path.
                    if (iBeforeUpgradeCount > 0)
                    {
                        string sDatFileLocation = CGlobalConstants.PLACEHOLDER_STRING_EMPTY;

                        // SemiAutomatic mode passes an empty location. Manual and Automatic take
                        // the database folder from the global settings.
                        sDatFileLocation = (this.m_upgradeMode == UpgradeMode.SemiAutomatic)
                                            ? CGlobalConstants.PLACEHOLDER_STRING_EMPTY
                                            : CGlobalSettings.GetDataBaseFolder();

                        CDATFilesIntegration objWin10DatFileIntegration = new CDATFilesIntegration();
                        objWin10DatFileIntegration.DatFileLocation = sDatFileLocation;

                        if (this.m_upgradeMode == UpgradeMode.Automatic)
                        {
                            // Automatic mode drives the integration without showing its dialog.
                            // The connection string and old version are packed into one delimited
                            // argument, and success is read back afterwards.
                            string arg = sSQLConnectionString + CGlobalConstants.UIW_STRING_DELIMETER + sOldVersionTableValue;
                            // The OK handler is called directly, with the packed string passed as
                            // its sender argument. No dialog is shown.
                            objWin10DatFileIntegration.btnOK_Click(arg, null);
                            bSuccess = objWin10DatFileIntegration.Success;
                        }
                        else
                        {
                            // Interactive modes show the integration dialog. Whether the user
                            // pressed Cancel is kept so the failure block can show the cancel
                            // message.
                            objWin10DatFileIntegration.DisplayDialog(sSQLConnectionString, sOldVersionTableValue);
                            isUserCancelScript = objWin10DatFileIntegration.CancelClicked;

                            bSuccess = objWin10DatFileIntegration.Success;
                        }

                        // Left false so the post-count check below may still run the script
                        // upgrade after a successful integration.
                        bNewVersionTableCreated = false;
                    }
                    else if (sOldVersionTableValue.Trim() != CGlobalSettings.GetFolderValue(FolderType.Version) ||
                            CGlobalSettings.GetFolderValue(FolderType.VersionBuild) == CGlobalConstants.MODE_AUTOMATIC)
                    {
                        // Reached when no maps are deployed and the stored version differs from
                        // the installed one, or VersionBuild equals MODE_AUTOMATIC. A backup is
                        // taken only in Manual mode for the upgrade-DB operation. A false result
                        // returns at once. A thrown exception is logged and the upgrade continues.
                        if (this.m_upgradeMode == UpgradeMode.Manual && this.m_iOperation == CGlobalConstants.SERVICE_UPGRADE_DB_OPERATION_CODE)
                        {
                            try
                            {
                                if (!await this.PerformDBBackup(sDBConnectionString))
                                {
                                    return;
                                }
                            }
                            catch (Exception exBackup)
                            {
                                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(exBackup, CGlobalConstants.UIW_LOG_CLASSNAME_CONFIGURATIONDIALOG, CGlobalConstants.UIW_LOG_METHOD_PERFORMBACKUPANDUPGRADES);
                            }
                        }

                        // The connection string is passed, not the open connection. The flag set
                        // right after keeps this upgrade from being repeated by the check below.
                        bSuccess = await this.PerformUpgradeScriptRunAndUpgradePIF(sSQLConnectionString, sOldVersionTableValue, bVersionTableExists);
                        bNewVersionTableCreated = true;
                    }
                    else
                    {
                        //No Map file and version table avlbl 
                        if (!this.Automation && m_iOperation == CGlobalConstants.SERVICE_UPGRADE_DB_OPERATION_CODE)
                        {
                            // Shown when no maps exist and the version already matches. bSuccess
                            // stays false, so the method ends through the failure block without a
                            // success message.
                            CMessageBox.Show(CGlobalConstants.OB_SHOW_DBUpgradedResString_MessageText,
                                             m_oResourceManger.GetResourceString(CGlobalConstants.OB_SHOW_CloseApplicationResString_ID, CGlobalConstants.OB_SHOW_CloseApplicationResString_TitleText),
                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                    // check after upgrade also reports count is same or not
                    if (bSuccess)
                    {
                        // Runs only after a successful path, on the same connection opened for the
                        // first count. This gives the figure compared at the next check.
                        oComm = new SqlCommand(CGlobalConstants.SQL_QUERY_GET_DEPLOYED_MAP_COUNT_AFTER_UPGRADE, oConn);
                        oComm.CommandTimeout = this.DBCommandTimeout;
                        iAfterUpgradeCount = (int)oComm.ExecuteScalar();
                        oComm.Dispose();
                    }

                    oConn.Close();
                    // Applies only after the DAT integration succeeded with the deployed-map count
                    // unchanged. It then runs the script upgrade if the version differs, or if the
                    // registry version value equals MODE_AUTOMATIC. Note this check reads the
                    // registry, while the earlier check reads the VersionBuild setting.
                    if (bSuccess && !bNewVersionTableCreated && (iBeforeUpgradeCount == iAfterUpgradeCount))
                    {
                        if (sOldVersionTableValue.Trim() != CGlobalSettings.GetFolderValue(FolderType.Version) ||
                           CUOMSettings.ReadRegistry(CGlobalConstants.KEY_HKEY, CGlobalConstants.VALUE_VERSION) == CGlobalConstants.MODE_AUTOMATIC)
                        {
                            if (this.m_upgradeMode == UpgradeMode.Manual && this.m_iOperation == CGlobalConstants.SERVICE_UPGRADE_DB_OPERATION_CODE)
                            {
                                try
                                {
                                    // Same backup rule as above: only in Manual mode for the
                                    // upgrade-DB operation. A false result aborts, and an
                                    // exception is only logged.
                                    if (!await this.PerformDBBackup(sDBConnectionString))
                                    {
                                        return;
                                    }
                                }
                                catch (Exception exBackup)
                                {
                                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(exBackup, CGlobalConstants.UIW_LOG_CLASSNAME_CONFIGURATIONDIALOG, CGlobalConstants.UIW_LOG_METHOD_PERFORMBACKUPANDUPGRADES);
                                }
                            }

                            // Replaces the integration's success flag with the script upgrade's
                            // result. That result alone decides which final message appears.
                            bSuccess = await this.PerformUpgradeScriptRunAndUpgradePIF(sSQLConnectionString, sOldVersionTableValue, bVersionTableExists);
                        }
                        else
                        {
                            if (!this.Automation && m_iOperation == CGlobalConstants.SERVICE_UPGRADE_DB_OPERATION_CODE)
                            {
                                CMessageBox.Show(CGlobalConstants.OB_SHOW_DBUpgradedResString_MessageText,
                                             m_oResourceManger.GetResourceString(CGlobalConstants.OB_SHOW_CloseApplicationResString_ID, CGlobalConstants.OB_SHOW_CloseApplicationResString_TitleText),
                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
                else
                {
                    #region Updating Database Version If PIF upgrade required
                    // Handles stored versions beyond the 5.11 range. It runs when the stored text
                    // differs from the installed version, or when the registry value equals
                    // MODE_AUTOMATIC.
                    if (sOldVersionTableValue.Trim() != CGlobalSettings.GetFolderValue(FolderType.Version) ||
                        CUOMSettings.ReadRegistry(CGlobalConstants.KEY_HKEY, CGlobalConstants.VALUE_VERSION) == CGlobalConstants.MODE_AUTOMATIC)
                    {
                        // Both strings must parse as System.Version, with two to four numeric
                        // parts, or the constructor throws into the outer catch.
                        sNewVersionNo = new Version(CGlobalSettings.GetFolderValue(FolderType.Version));
                        sOldVersionNo = new Version(sOldVersionTableValue.Trim());

                        // Compares part by part. Installed 6.3 against stored 6.2.1 is greater
                        // because 3 > 2 in the minor part, so the upgrade runs. An equal or lower
                        // installed version only logs and informs the user.
                        if (sNewVersionNo > sOldVersionNo)
                        {
                            if (this.m_upgradeMode == UpgradeMode.Manual && this.m_iOperation == CGlobalConstants.SERVICE_UPGRADE_DB_OPERATION_CODE)
                            {
                                try
                                {
                                    if (!await this.PerformDBBackup(sDBConnectionString))
                                    {
                                        return;
                                    }
                                }
                                catch (Exception exBackup)
                                {
                                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(exBackup, CGlobalConstants.UIW_LOG_CLASSNAME_CONFIGURATIONDIALOG, CGlobalConstants.UIW_LOG_METHOD_PERFORMBACKUPANDUPGRADES);
                                }
                            }

                            bSuccess = await this.PerformUpgradeScriptRunAndUpgradePIF(sSQLConnectionString, sOldVersionTableValue, bVersionTableExists);
                        }
                        else
                        {
                            // Both parsed versions are written to the log. bSuccess stays false
                            // here, so the method later returns through the failure block.
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format(CGlobalConstants.UIW_LOG_DBVERSIONUPTODATE,
                                                    Convert.ToString(sOldVersionNo),
                                                    Convert.ToString(sNewVersionNo)));
                            if (m_iOperation == CGlobalConstants.SERVICE_UPGRADE_DB_OPERATION_CODE)
                            {
                                // The message ends with the stored version number, separated by a
                                // single space.
                                CMessageBox.Show(m_oResourceManger.GetResourceString(CGlobalConstants.OB_SHOW_DBVersionUpToDateResString__ID, CGlobalConstants.OB_SHOW_DBVersionUpToDateResString_MessageText) + CGlobalConstants.UIW_STRING_SPACE + sOldVersionNo.ToString(),
                                             m_oResourceManger.GetResourceString(CGlobalConstants.OB_SHOW_CloseApplicationResString_ID, CGlobalConstants.OB_SHOW_CloseApplicationResString_TitleText),
                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }

                        sNewVersionNo = null;
                        sOldVersionNo = null;
                    }
                    else
                    {
                        // Reached when the stored version equals the installed one and the
                        // registry value is not MODE_AUTOMATIC. Interactive runs only show a
                        // message. Automated runs record a summary instead.
                        if (!this.Automation)
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(CGlobalConstants.OB_Err_MsgUpgradingResString__ID, CGlobalConstants.OB_Err_MsgUpgradingResString_MessageText),
                                            m_oResourceManger.GetResourceString(CGlobalConstants.OB_SHOW_CloseApplicationResString_ID, CGlobalConstants.OB_SHOW_CloseApplicationResString_TitleText),
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            //add entries to show in summary section
                            this.DeleteLastOperationDetails(sSQLConnectionString);
                            #region Last Operation Details
                            this.UpdateLastOperationDetailsToDB(sSQLConnectionString, ColumnName.LastOperation, this.m_iOperation.ToString());
                            // The timestamp is formatted with DATE_FORMATTER. Readers of the
                            // summary columns depend on that format.
                            this.UpdateLastOperationDetailsToDB(sSQLConnectionString, ColumnName.LastOperation_DateTime, DateTime.Now.ToString(DATE_FORMATTER));
                            this.UpdateLastOperationDetailsToDB(sSQLConnectionString, ColumnName.Old_DBVersionNo, sOldVersionTableValue.Trim());
                            this.UpdateLastOperationDetailsToDB(sSQLConnectionString, ColumnName.MachineName, System.Environment.MachineName.ToString());


                            // Records whatever backup result the form already holds. No backup
                            // runs on this path.
                            this.UpdateLastOperationDetailsToDB(sSQLConnectionString, ColumnName.BackupResult, this.m_iBackupResult.ToString());
                            // The script and PIF results are reset to zero before being stored,
                            // because neither step ran. Both PIF counts are written as zero.
                            this.m_iScriptRunResult = 0;
                            this.UpdateLastOperationDetailsToDB(sSQLConnectionString, ColumnName.IsScriptRun, this.m_iScriptRunResult.ToString());
                            this.m_iPifUpgradeResult = 0;
                            this.UpdateLastOperationDetailsToDB(sSQLConnectionString, ColumnName.PIF_Upgrade_Success_Count, CGlobalConstants.PLACEHOLDER_STRING_ZERO);
                            this.UpdateLastOperationDetailsToDB(sSQLConnectionString, ColumnName.PIF_Upgrade_Total_Count, CGlobalConstants.PLACEHOLDER_STRING_ZERO);
                            #endregion
                            // The progress texts kept in the form's fields are logged with the
                            // same format, one entry for the script step and one for the PIF step.
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(
                                                string.Format(CGlobalConstants.UIW_LOG_PIFUPGRADEPROGRESS,
                                                        this.sUpgradeScript_ProgressText));
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(
                                                string.Format(CGlobalConstants.UIW_LOG_PIFUPGRADEPROGRESS,
                                                this.sPifUpgrade_ProgressText));

                            // The stored version is passed as both the old and the new version,
                            // because nothing changed.
                            this.LogLastOperationSummary(this.m_iBackupResult, this.m_iScriptRunResult, this.m_iPifUpgradeResult, 0, sOldVersionTableValue.Trim(), sOldVersionTableValue.Trim());
                        }
                    }
                    #endregion
                }

                // Restores the normal cursor on paths that reach this point.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                if (bSuccess)
                {
                    // The success message appears only in interactive runs of the upgrade-DB
                    // operation. Automated runs finish silently.
                    if (!this.Automation && m_iOperation == CGlobalConstants.SERVICE_UPGRADE_DB_OPERATION_CODE)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CGlobalConstants.OB_SHOW_DBUpgradedResString__ID, CGlobalConstants.OB_SHOW_DBUpgradedResString_MessageText),
                                      m_oResourceManger.GetResourceString(CGlobalConstants.OB_SHOW_CloseApplicationResString_ID, CGlobalConstants.OB_SHOW_CloseApplicationResString_TitleText),
                                      MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // A cancel pressed in the DAT integration dialog shows the cancel message. It
                    // also points the help for the file-locations tab at its topic keyword.
                    if (isUserCancelScript)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CGlobalConstants.STRING_WIZARDCANCEL_ID, CGlobalConstants.STRING_WIZARDCANCEL_STRINGTEXT),
                                      m_oResourceManger.GetResourceString(CGlobalConstants.OB_SHOW_CloseApplicationResString_ID, CGlobalConstants.OB_SHOW_CloseApplicationResString_TitleText),
                                      MessageBoxButtons.OK, MessageBoxIcon.Information);

                        this.oHelp.SetHelpNavigator(this.tbpFileLocations, HelpNavigator.Topic);
                        this.oHelp.SetHelpKeyword(this.tbpFileLocations, this.m_oResourceManger.GetResourceString(CGlobalConstants.MNU_FILELOCATIONS_ID, CGlobalConstants.MNU_FILELOCATIONS_HELP));
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                // The catch releases the connection and command if they were created, since an
                // exception can occur while either is open.
                if (oConn != null)
                {
                    oConn.Close();
                }

                if (oComm != null)
                {
                    oComm.Dispose();
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                // The original exception becomes the inner exception of a DBChangeFailedException
                // carrying the localized text. CErrorLog then displays it.
                DBChangeFailedException objError = new DBChangeFailedException(m_oResourceManger.GetResourceString(CGlobalConstants.UIW_STRING_EXCEPTION_ID,
                                                                       CGlobalConstants.UIW_STRING_EXCEPTION_STRINGTEXT),
                                                                       ex);
                CErrorLog.GetInstance().ShowMessage(objError);
            }
        }
    }
}
