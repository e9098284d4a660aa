/*
 * Fills the database tab of the configuration dialog and shows the record of the last upgrade,
 * migration or restore run against that database. FillFileLocaitonData sets the connection fields
 * from the global settings, or from the ODBC registry key under automation, and loads the saved
 * server names. It then calls LoadLastActivitySummary, which connects with exactly those field
 * values. LoadLastActivitySummary reads one row, hides every summary control, and lets
 * UpdateSummaryLabelTextAndImage re-show one label and picture pair per stage, chosen by the
 * operation code kept in m_iOperation. Clicking lnkViewAndFix opens the failed-account list and
 * then reloads the summary. The tab headers are painted here as well.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

using WebBrowser = System.Windows.Forms.WebBrowser;
using RAMV.RAMVControls;
using RAMV.GlobalSettings;
using RAMV.Encryption;

namespace RAMV
{
    /// <summary>
    /// Constructs the configuration dialog
    /// </summary>
    public partial class CConfigurationDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Name: tabControl2_DrawItem
        /// Summary: tab control for custom paint
        /// Param: sender as object type
        /// Param: e draw Item PaintEvent Args type 
        /// Returns : void
        /// </summary>
        private void tabControl2_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            //custom draw
            System.Windows.Forms.TabControl currentTabControl = sender as System.Windows.Forms.TabControl;
            System.Drawing.Graphics drawingGraphics = e.Graphics;
            Brush fontBrush;
            // e.Index names the tab being painted and the handler runs once per tab, so each call
            // draws one header and then repaints the same strip below the last tab.
            TabPage tabPage = currentTabControl.TabPages[e.Index];
            Rectangle tabRectangle = currentTabControl.GetTabRect(e.Index);
            // Only the selected tab gets a filled background, in dgDatalock's selection colour
            // over the whole item bounds, and it is drawn before the text so the text sits on top.
            // Other tabs keep the background already drawn for them.
            if (e.State == DrawItemState.Selected)
            {
                // The text is black in both branches; only the background differs between selected
                // and unselected tabs.
                fontBrush = new SolidBrush(Color.Black);
                SolidBrush selectedTabBackgroundBrush = new SolidBrush(dgDatalock.SelectionBackColor);
                drawingGraphics.FillRectangle(selectedTabBackgroundBrush, e.Bounds);
            }
            else
            {
                fontBrush = new SolidBrush(Color.Black);
            }

            // The text is centred both ways inside the tab rectangle in 11-pixel Arial;
            // GraphicsUnit.Pixel keeps the size fixed in pixels, whatever the screen's DPI.
            Font tabFont = new Font("Arial", 11.0f, FontStyle.Regular, GraphicsUnit.Pixel);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            drawingGraphics.DrawString(tabPage.Text, tabFont, fontBrush, tabRectangle, new StringFormat(stringFormat));

            //to cover top border of the pages
            SolidBrush topBorderCoverUpBrush = new SolidBrush(tabPage.BackColor);
            // The cover strip starts at the last tab's left edge just below it, is one pixel wider
            // than that tab, and runs to the control's bottom. For example, a last tab at Left 0,
            // Bottom 120, Width 100 in a control 400 high gives a strip at (0,120) sized 101 by
            // 280. It is filled with the colour of the page whose tab is being drawn.
            Rectangle lastTabRectangle = currentTabControl.GetTabRect(currentTabControl.TabPages.Count - 1);
            Rectangle topBorderCoverUpRectangle = new Rectangle();
            topBorderCoverUpRectangle.Location = new Point(lastTabRectangle.Left, lastTabRectangle.Bottom);
            topBorderCoverUpRectangle.Size = new Size(lastTabRectangle.Width + 1, currentTabControl.Height - lastTabRectangle.Bottom);
            e.Graphics.FillRectangle(topBorderCoverUpBrush, topBorderCoverUpRectangle)
                ;

        }

        /// <summary>
        /// Name: FillFileLocationData
        /// Summary: Load the FileLocation Configuration
        /// Returns : void
        /// </summary>
        private void FillFileLocaitonData()
        {
            // The ODBC group is usable only when the stored database type is not XML, so an XML
            // setup greys the whole group out.
            if (CGlobalSettings.GetFolderValue(FolderType.FolderType_DatabaseType) == Constants.DATABASE_TYPE_XML)
            {
                grpODBC.Enabled = false;
            }
            else
            {
                grpODBC.Enabled = true;
            }
            // The position of each entry matters. The authentication list's SelectedIndex is used
            // as the value itself: 0 for the first entry, 1 for the second. That index is passed
            // as text to the connection string builders below and to the failed-accounts dialog.
            cboDBType.Items.Add(Constants.DATABASE_TYPE_XML);
            cboDBType.Items.Add(Constants.DATABASE_TYPE_SQL);

            cboAuthentication.Items.Add(Constants.AUTHENTICATION_TYPE_WINDOWS);
            cboAuthentication.Items.Add(Constants.AUTHENTICATION_TYPE_SQL);

            //Init Authentication Setting
            string sAuthenType = CUOMSettings.ReadRegistry(Constants.RAMVRegistry, Constants.AuthenType);
            // An unreadable registry value, the No value or a missing value all select the first
            // entry; any other value selects the second. Under automation this choice can be
            // replaced again from the ODBC key.
            if (sAuthenType == Constants.ERROR_RET || sAuthenType == Constants.No || sAuthenType == null)
                cboAuthentication.SelectedIndex = 0;
            else
                cboAuthentication.SelectedIndex = 1;

            #region Load Database

            // The database type shown comes from the global settings, even under automation when
            // the rest of the connection fields come from the registry key.
            cboDBType.Text = CGlobalSettings.GetFolderValue(FolderType.FolderType_DatabaseType);
            // The key is opened read-only. Under automation its values replace the global settings
            // as the source for the connection fields.
            RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Constants.ODBC_REGISTRY_KEY, false);


            //Automation Case
            CCrypt Crypt = new CCrypt();
            // Only under automation with the key present do the server, database, user, password
            // and authentication index come from the key. The password is decrypted, and the
            // stored index overrides the choice made above from the registry setting. Otherwise
            // the global settings fill the same fields, the password again decrypted, and the
            // authentication choice made above stays.
            if (Automation && key != null)
            {
                // set server name
                cboSQLServerName.Text = key.GetValue(Constants.ODBC_SERVER).ToString();
                // set database name
                txtDatabaseName.Text = key.GetValue(Constants.ODBC_DATABASE).ToString();
                // set userName
                txtUserName.Text = key.GetValue(Constants.ODBC_USER).ToString();
                // set password
                txtPassword.Text = Crypt.DecryptString(key.GetValue(Constants.ODBC_PWD).ToString());
                // set authenticationnName
                cboAuthentication.SelectedIndex = int.Parse(key.GetValue(Constants.ODBC_AUTHENTICATION).ToString());
            }
            else
            {
                // set server name
                cboSQLServerName.Text = CGlobalSettings.GetFolderValue(FolderType.FolderType_DatabaseServer);
                // set database name
                txtDatabaseName.Text = CGlobalSettings.GetFolderValue(FolderType.FolderType_DatabaseName);
                // set userName
                txtUserName.Text = CGlobalSettings.GetFolderValue(FolderType.FolderType_DatabaseUser);
                // set password
                txtPassword.Text = Crypt.DecryptString(CGlobalSettings.GetFolderValue(FolderType.FolderType_DatabasePassword));
            }
            // The change flag is cleared once the fields hold the loaded values, before the server
            // list is rebuilt.
            m_bDirtyFileLocation = false;
            //Load servers to drop down
            cboSQLServerName.Items.Clear();
            // The saved server list is stored as a count plus one value per entry, each named by
            // ServerItemPrefix followed by its index. With a count of 3, the loop reads the
            // entries ending in 0, 1 and 2. The count defaults to Constants.ZERO when it is not
            // set.
            int iServerListSize = int.Parse(CGlobalSettings.ReadUserConfigRegKey(Constants.DIP_FOLDER_PARAM,
                Constants.ServersListCount, Constants.ZERO));

            //load
            for (int i = 0; i < iServerListSize; i++)
            {
                string tmp = CGlobalSettings.ReadUserConfigRegKey(Constants.DIP_FOLDER_PARAM,
                    Constants.ServerItemPrefix + i.ToString(), Constants.ERROR_RET);
                // An entry that reads back as ERROR_RET is skipped, so a gap in the stored list
                // shortens the drop-down rather than adding a placeholder.
                if (tmp != Constants.ERROR_RET)
                {
                    cboSQLServerName.Items.Add(tmp);
                }
            }

            #endregion

            #region Load LastActivitySummary
            // The summary query connects with the server, database, user, password and
            // authentication index just placed in the fields, so it must run after them. Under
            // automation no query is made and the summary controls are left as they are.
            if (!Automation)
            {
                //Show UI Last config summary if database is sql database
                LoadLastActivitySummary();
            }
            #endregion

            btnUpgrade.Enabled = true;
        }

        /// <summary>
        /// Reads the most recent row of the last activity summary from the database the tab's
        /// fields name and rebuilds the summary lines from it. Failures are logged, never thrown,
        /// so opening the dialog is not stopped by an unreachable database. The connection details
        /// are read from the controls at call time, which is why both FillFileLocaitonData and
        /// lnkViewAndFix_Click can call it after the fields are set.
        /// </summary>
        private void LoadLastActivitySummary()
        {
            SqlDataAdapter sda = new SqlDataAdapter();
            DataTable dt = new DataTable();
            DataSet ds = new DataSet();
            // The wait cursor is set before any database work, and the outer finally puts the
            // default back, whatever fails.
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Connection and query failures are logged here and do not leave the method.
                // Processing goes on with whatever ds then holds.
                try
                {
                    // The connection string is the builder's result with Constants.CONNECT_TIMEOUT
                    // and DBConnectionTimeout appended to set the connect timeout, followed by
                    // REMOTE_DETAILS_SECTION. The using block disposes the connection even when
                    // Open or Fill throws.
                    using (SqlConnection dbConnection = new SqlConnection(CGlobalSettings.GetServerDBConnectString(cboSQLServerName.Text, txtDatabaseName.Text,
                        txtUserName.Text, txtPassword.Text, cboAuthentication.SelectedIndex.ToString()) + Constants.CONNECT_TIMEOUT + DBConnectionTimeout + Constants.REMOTE_DETAILS_SECTION))
                    {
                        dbConnection.Open();

                        // Retrive last record from LastActivitySummary
                        SqlCommand lastActivitySummaryCommand = new SqlCommand(Queries.GET_LAST_ACTIVITYSUMMARY_DETAILS, dbConnection);
                        // DBCommandTimeout limits the query itself, separately from the connect
                        // timeout carried in the connection string.
                        lastActivitySummaryCommand.CommandTimeout = DBCommandTimeout;
                        sda.SelectCommand = lastActivitySummaryCommand;

                        // Fill puts the query's result set into ds as its first table; only row 0
                        // of that table is read below.
                        sda.Fill(ds);
                        lastActivitySummaryCommand.Dispose();
                        dbConnection.Close();
                    }
                }
                catch (Exception ex)
                {
                    logInfo.WriteExceptionLog(ex, MODULE_NAME, EXCEPTION_LOAD_LAST_ACTIVITY_SUMMARY);
                }
                finally
                {
                    // The adapter is disposed whether or not the query succeeded.
                    sda.Dispose();
                }

                if (ds != null && ds.Tables != null && ds.Tables[0] != null)
                {
                    dt = ds.Tables[0];
                    // With no row returned, nothing is hidden or changed, so the summary controls
                    // keep the state they had before this call.
                    if (dt.Rows.Count > 0)
                    {
                        string strOperationName = Convert.ToString(dt.Rows[0][LastActivitySummaryParameter.OperationName]);
                        // An empty operation value also leaves the summary untouched. A value that
                        // is not a number makes Convert.ToInt32 throw, which the outer catch logs.
                        if (!string.IsNullOrEmpty(strOperationName))
                        {
                            // m_iOperation keeps the stored code as a number. Both the branches
                            // below and UpdateSummaryLabelTextAndImage use it to choose the line
                            // layout.
                            m_iOperation = Convert.ToInt32(strOperationName);
                            // Everything is hidden first so that lines from an earlier load, for
                            // instance the fifth line of a five-stage upgrade, do not stay visible
                            // when this record uses fewer lines. Each branch below shows only its
                            // own lines again.
                            HideLastActivitySummaryRelatedControls();

                            string sLastOperationExecuted = string.Empty;
                            // The date is formatted only when the column holds a value. A value
                            // that cannot be read as a date is logged and leaves the date empty,
                            // and the rest of the summary still loads.
                            if (!string.IsNullOrEmpty(Convert.ToString(dt.Rows[0][LastActivitySummaryParameter.LastOpertationExecuted])))
                            {
                                try
                                {
                                    //Convert Last Operation From database format to local format.
                                    sLastOperationExecuted = Convert.ToDateTime(dt.Rows[0][LastActivitySummaryParameter.LastOpertationExecuted]).ToString(DATE_FORMATTER);
                                }
                                catch (Exception ex)
                                {
                                    logInfo.WriteExceptionLog(ex, MODULE_NAME, EXCEPTION_LOAD_LAST_ACTIVITY_SUMMARY);
                                }
                            }

                            string sUpgradeScriptFile = string.Empty;
                            string sDatabaseVersion = string.Empty;
                            string sLogPath = string.Empty;
                            string sConfigAccBeforeOperation = string.Empty;
                            string sConfigAccAfterOperation = string.Empty;
                            string sBackupStatus = string.Empty;
                            string sUpgradeScriptStatus = string.Empty;
                            string sRestoreDBStatus = string.Empty;
                            string sCreateDBStatus = string.Empty;
                            // All values start empty so that a failure partway through reading the
                            // row leaves blanks, and the stage display below still runs on
                            // whatever was read before the error.
                            int iPIFUpgradeFailedCount = 0;

                            //Extract information
                            try
                            {
                                sUpgradeScriptFile = Convert.ToString(dt.Rows[0][LastActivitySummaryParameter.UpgradeScriptName]);
                                sDatabaseVersion = Convert.ToString(dt.Rows[0][LastActivitySummaryParameter.DatabaseVersion]);
                                sLogPath = Convert.ToString(dt.Rows[0][LastActivitySummaryParameter.LogPath]);
                                sBackupStatus = Convert.ToString(dt.Rows[0][LastActivitySummaryParameter.BackupStatus]);
                                sUpgradeScriptStatus = Convert.ToString(dt.Rows[0][LastActivitySummaryParameter.UpgradeScriptStatus]);
                                sConfigAccBeforeOperation = Convert.ToString(dt.Rows[0][LastActivitySummaryParameter.ConfigAccountBeforeOperation]);
                                sConfigAccAfterOperation = Convert.ToString(dt.Rows[0][LastActivitySummaryParameter.ConfigAccountAfterOperation]);
                                sCreateDBStatus = Convert.ToString(dt.Rows[0][LastActivitySummaryParameter.CreateDBStatus]);
                                sRestoreDBStatus = Convert.ToString(dt.Rows[0][LastActivitySummaryParameter.RestoreDBStatus]);
                                // strOperationName now holds the display name instead of the
                                // numeric code; a code outside the four known names gives an empty
                                // name.
                                strOperationName = GetLastOperationName(Convert.ToInt32(strOperationName));
                                lblDottedLine.Visible = true;
                                // The name is printed before the date: an XML restore shows "Last
                                // Operation: XML restore" followed by the date formatted with
                                // DATE_FORMATTER.
                                lblLastOperation.Text = string.Format(SUMMARY_LAST_OPERATION_INFO, sLastOperationExecuted, strOperationName);
                                lblLogPath.Text = string.Format(OPERATION_LOG_PATH, sLogPath);
                                lblLogPath.Visible = true;
                                lblLastOperation.Visible = true;
                                lblRemainingToFix.Visible = true;

                                // A second query lists the accounts whose PIF upgrade failed. With
                                // a null result or no rows, the error count is shown as
                                // Constants.ZERO. Otherwise the lnkViewAndFix link is shown
                                // instead and the count label stays hidden.
                                DataTable PIFUpgradeFailedAccount = GetPIFUpgradeFailedAccounts();
                                if (PIFUpgradeFailedAccount == null || PIFUpgradeFailedAccount.Rows.Count == 0)
                                {
                                    lblErrorCount.Visible = true;
                                    lblErrorCount.Text = Constants.ZERO;
                                }
                                else
                                {
                                    lnkViewAndFix.Visible = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                logInfo.WriteExceptionLog(ex, MODULE_NAME, EXCEPTION_LOAD_LAST_ACTIVITY_SUMMARY_PROGRESS);
                            }

                            #region Simple/Complex Upgrade
                            // Both upgrade kinds share one three-line layout: backup, then upgrade
                            // script, then PIF update.
                            if (m_iOperation == (Int32)OperationName.SIMPLE_UPGRADE || m_iOperation == (Int32)OperationName.COMPLEX_UPGRADE)
                            {
                                //Show upgrade progress
                                try
                                {
                                    // The texts are set and shown before the statuses are checked.
                                    // A stage whose status matches none of the cases below
                                    // therefore still shows its plain text, without a picture,
                                    // because the hide step cleared the pictures.
                                    lblProgressText1.Text = sBackup_ProgressText;
                                    lblProgressText2.Text = sUpgradeScript_ProgressText;
                                    lblProgressText3.Text = sPifUpgrade_ProgressText;

                                    lblProgressText1.Visible = true;
                                    lblProgressText2.Visible = true;
                                    lblProgressText3.Visible = true;

                                    // Statuses are stored as numbers in text form, so each is
                                    // compared with the enum member converted to its integer
                                    // string. For example, a stored "1" matches only the member
                                    // whose integer value is 1.
                                    if (sBackupStatus == Convert.ToString((int)RAMV.LastActivitySummaryProgress.BACKUP_STATUS.BACKUP_SUCCESSFUL))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.Backup, UpgradeProgressImage.Pass, sBackup_ProgressText);
                                    }
                                    else if (sBackupStatus == Convert.ToString((int)RAMV.LastActivitySummaryProgress.BACKUP_STATUS.BACKUP_FAILED))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.Backup, UpgradeProgressImage.Fail, sBackup_ProgressText);
                                    }
                                    else if (sBackupStatus == Convert.ToString((int)RAMV.LastActivitySummaryProgress.BACKUP_STATUS.BACKUP_SKIPPED))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.Backup, UpgradeProgressImage.Skip, sBackup_ProgressText + EXTRA_INFO_SKIPPED);
                                    }

                                    if (sUpgradeScriptStatus == Convert.ToString((int)LastActivitySummaryProgress.UPGRADE_STATUS.SUCCESSFUL))
                                    {
                                        // UPGRADE_SCRIPT_PROGRESS_FORMAT joins the stage text, the
                                        // trimmed database version and the trimmed script name
                                        // with single spaces. This layout handles only success and
                                        // failure for the script; any other status leaves the
                                        // plain text without a picture.
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpgradeScript, UpgradeProgressImage.Pass, string.Format(UPGRADE_SCRIPT_PROGRESS_FORMAT, sUpgradeScript_ProgressText, sDatabaseVersion.Trim(), sUpgradeScriptFile.Trim()));
                                    }
                                    else if (sUpgradeScriptStatus == Convert.ToString((int)LastActivitySummaryProgress.UPGRADE_STATUS.FAILED))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpgradeScript, UpgradeProgressImage.Fail, string.Format(UPGRADE_SCRIPT_PROGRESS_FORMAT, sUpgradeScript_ProgressText, sDatabaseVersion.Trim(), sUpgradeScriptFile.Trim()));
                                    }

                                    // An empty after-operation account count marks the PIF stage
                                    // as skipped, with the warning picture.
                                    if (string.IsNullOrEmpty(sConfigAccAfterOperation))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Skip, sPifUpgrade_ProgressText + EXTRA_INFO_SKIPPED);
                                    }
                                    else
                                    {
                                        // A missing before-operation count is taken as
                                        // Constants.ZERO.
                                        sConfigAccBeforeOperation = string.IsNullOrEmpty(sConfigAccBeforeOperation) ? Constants.ZERO : sConfigAccBeforeOperation;
                                        // The failed count is the after-count minus the
                                        // before-count. After 7 and before 4 give 3, shown as the
                                        // stage text plus " (3 failed)" with the error picture.
                                        // Equal counts give the information picture and " (All
                                        // successful)". A count that is not a number throws, which
                                        // the catch below logs.
                                        iPIFUpgradeFailedCount = Convert.ToInt32(sConfigAccAfterOperation) - Convert.ToInt32(sConfigAccBeforeOperation);

                                        if (iPIFUpgradeFailedCount == 0)
                                        {
                                            UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Pass, sPifUpgrade_ProgressText + EXTRA_INFO_ALL_SUCCESSFUL);
                                        }
                                        else
                                        {
                                            UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Fail, sPifUpgrade_ProgressText + EXTRA_INFO_OPEN_BRACE + iPIFUpgradeFailedCount.ToString() + EXTRA_INFO_FAILED_SUCCESSFULLY);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logInfo.WriteExceptionLog(ex, MODULE_NAME, EXCEPTION_LOAD_LAST_ACTIVITY_SUMMARY_PROGRESS);
                                }
                            }
                            #endregion

                            #region Complex Upgrade From 871
                            else if (m_iOperation == (Int32)OperationName.COMPLEX_UPGRADE_FROM_871)
                            {
                                //Show upgrade progress
                                try
                                {
                                    // The five-stage layout adds database creation and data
                                    // migration between backup and upgrade script. The restore
                                    // status drives the data-migration line, the third one.
                                    lblProgressText1.Text = sBackup_ProgressText;
                                    lblProgressText2.Text = sCreateDatabase_ProgressText;
                                    lblProgressText3.Text = sDataMigrate_ProgressText;
                                    lblProgressText4.Text = sUpgradeScript_ProgressText;
                                    lblProgressText5.Text = sPifUpgrade_ProgressText;

                                    lblProgressText1.Visible = true;
                                    lblProgressText2.Visible = true;
                                    lblProgressText3.Visible = true;
                                    lblProgressText4.Visible = true;
                                    lblProgressText5.Visible = true;


                                    if (sBackupStatus == Convert.ToString((int)RAMV.LastActivitySummaryProgress.BACKUP_STATUS.BACKUP_SUCCESSFUL))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.Backup, UpgradeProgressImage.Pass, sBackup_ProgressText);
                                    }
                                    else if (sBackupStatus == Convert.ToString((int)RAMV.LastActivitySummaryProgress.BACKUP_STATUS.BACKUP_FAILED))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.Backup, UpgradeProgressImage.Fail, sBackup_ProgressText);
                                    }
                                    else if (sBackupStatus == Convert.ToString((int)RAMV.LastActivitySummaryProgress.BACKUP_STATUS.BACKUP_SKIPPED))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.Backup, UpgradeProgressImage.Skip, sBackup_ProgressText + EXTRA_INFO_SKIPPED);
                                    }

                                    // Creation has only success and failure cases; any other value
                                    // leaves its text showing with no picture.
                                    if (sCreateDBStatus == Convert.ToString((int)RAMV.LastActivitySummaryProgress.CREATEDB_STATUS.SUCCESSFUL))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.CreateDatabase, UpgradeProgressImage.Pass, sCreateDatabase_ProgressText);
                                    }
                                    else if (sCreateDBStatus == Convert.ToString((int)RAMV.LastActivitySummaryProgress.CREATEDB_STATUS.FAILED))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.CreateDatabase, UpgradeProgressImage.Fail, sCreateDatabase_ProgressText);
                                    }

                                    // In this layout the restore status fills the RestoreDatabase
                                    // stage, which maps to the third line, carrying the
                                    // data-migration text.
                                    if (sRestoreDBStatus == Convert.ToString((int)RAMV.LastActivitySummaryProgress.RESTORE_STATUS.RESTORE_SUCCESSFUL))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreDatabase, UpgradeProgressImage.Pass, sDataMigrate_ProgressText);
                                    }
                                    else if (sRestoreDBStatus == Convert.ToString((int)RAMV.LastActivitySummaryProgress.RESTORE_STATUS.RESTORE_FAILED))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreDatabase, UpgradeProgressImage.Fail, sDataMigrate_ProgressText);
                                    }
                                    else if (sRestoreDBStatus == Convert.ToString((int)RAMV.LastActivitySummaryProgress.RESTORE_STATUS.RESTORE_SKIPPED))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreDatabase, UpgradeProgressImage.Skip, sDataMigrate_ProgressText + EXTRA_INFO_SKIPPED);
                                    }

                                    // Unlike the three-line layout, a skipped upgrade script is
                                    // handled here. It shows the plain stage text with the skipped
                                    // suffix instead of the version and script name.
                                    if (sUpgradeScriptStatus == Convert.ToString((int)LastActivitySummaryProgress.UPGRADE_STATUS.SUCCESSFUL))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpgradeScript, UpgradeProgressImage.Pass, string.Format(UPGRADE_SCRIPT_PROGRESS_FORMAT, sUpgradeScript_ProgressText, sDatabaseVersion.Trim(), sUpgradeScriptFile.Trim()));
                                    }
                                    else if (sUpgradeScriptStatus == Convert.ToString((int)LastActivitySummaryProgress.UPGRADE_STATUS.FAILED))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpgradeScript, UpgradeProgressImage.Fail, string.Format(UPGRADE_SCRIPT_PROGRESS_FORMAT, sUpgradeScript_ProgressText, sDatabaseVersion.Trim(), sUpgradeScriptFile.Trim()));
                                    }
                                    else if (sUpgradeScriptStatus == Convert.ToString((int)LastActivitySummaryProgress.UPGRADE_STATUS.SKIPPED))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpgradeScript, UpgradeProgressImage.Skip, sUpgradeScript_ProgressText + EXTRA_INFO_SKIPPED);
                                    }

                                    // The PIF line follows the same counting rule as in the
                                    // three-line layout: empty means skipped, and otherwise the
                                    // line reports after minus before failures.
                                    if (string.IsNullOrEmpty(sConfigAccAfterOperation))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Skip, sPifUpgrade_ProgressText + EXTRA_INFO_SKIPPED);
                                    }
                                    else
                                    {
                                        sConfigAccBeforeOperation = string.IsNullOrEmpty(sConfigAccBeforeOperation) ? Constants.ZERO : sConfigAccBeforeOperation;
                                        iPIFUpgradeFailedCount = Convert.ToInt32(sConfigAccAfterOperation) - Convert.ToInt32(sConfigAccBeforeOperation);

                                        if (iPIFUpgradeFailedCount == 0)
                                        {
                                            UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Pass, sPifUpgrade_ProgressText + EXTRA_INFO_ALL_SUCCESSFUL);
                                        }
                                        else
                                        {
                                            UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Fail, sPifUpgrade_ProgressText + EXTRA_INFO_OPEN_BRACE + iPIFUpgradeFailedCount.ToString() + EXTRA_INFO_FAILED_SUCCESSFULLY);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logInfo.WriteExceptionLog(ex, MODULE_NAME, EXCEPTION_LOAD_LAST_ACTIVITY_SUMMARY_PROGRESS);
                                }
                            }
                            #endregion

                            #region Data Migration Operations
                            else if (m_iOperation == (Int32)OperationName.XML_RESTORE)
                            {
                                //Show upgrade progress
                                try
                                {
                                    // XML restore uses two lines, backup then data migration,
                                    // mapped to the CreateXMLBackup and RestoreXMLBackup stages.
                                    lblProgressText1.Text = sBackup_ProgressText;
                                    lblProgressText2.Text = sDataMigrate_ProgressText;

                                    lblProgressText1.Visible = true;
                                    lblProgressText2.Visible = true;

                                    // Here any backup status other than success, skipped or empty
                                    // included, shows the error picture.
                                    if (sBackupStatus == Convert.ToString((int)RAMV.LastActivitySummaryProgress.BACKUP_STATUS.BACKUP_SUCCESSFUL))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.CreateXMLBackup, UpgradeProgressImage.Pass, sBackup_ProgressText);
                                    }
                                    else
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.CreateXMLBackup, UpgradeProgressImage.Fail, sBackup_ProgressText);
                                    }

                                    if (sRestoreDBStatus == Convert.ToString((int)LastActivitySummaryProgress.RESTORE_STATUS.RESTORE_SUCCESSFUL))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.Pass, sDataMigrate_ProgressText);
                                    }
                                    else if (sRestoreDBStatus == Convert.ToString((int)LastActivitySummaryProgress.RESTORE_STATUS.RESTORE_FAILED))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.Fail, sDataMigrate_ProgressText);
                                    }
                                    else if (sRestoreDBStatus == Convert.ToString((int)LastActivitySummaryProgress.RESTORE_STATUS.RESTORE_SKIPPED))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.Skip, sDataMigrate_ProgressText + EXTRA_INFO_SKIPPED);
                                    }
                                    else if (sRestoreDBStatus == Convert.ToString((int)LastActivitySummaryProgress.RESTORE_STATUS.CANCEL))
                                    {
                                        // A cancelled restore gets the warning picture and the
                                        // cancelled suffix. The final else treats any status
                                        // outside the listed cases, empty included, as a failure.
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.Cancel, sDataMigrate_ProgressText + EXTRA_INFO_CANCELLED);
                                    }
                                    else
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.RestoreXMLBackup, UpgradeProgressImage.Fail, sDataMigrate_ProgressText);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logInfo.WriteExceptionLog(ex, MODULE_NAME, EXCEPTION_LOAD_LAST_ACTIVITY_SUMMARY_PROGRESS);
                                }
                            }
                            #endregion
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Anything not caught above, such as a non-numeric operation code, is logged here
                // so that loading the dialog goes on.
                logInfo.WriteExceptionLog(ex, MODULE_NAME, EXCEPTION_LOAD_LAST_ACTIVITY_SUMMARY);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Maps a stored operation code to its display name. Codes outside the four named
        /// operations give an empty string, and an exception gives null.
        /// </summary>
        private string GetLastOperationName(int iLastOperation)
        {
            try
            {
                string strLastOperation = string.Empty;

                switch (Convert.ToInt32(iLastOperation))
                {
                    case (int)OperationName.SIMPLE_UPGRADE:
                        strLastOperation = SIMPLE_UPGRADE;
                        break;

                    case (int)OperationName.COMPLEX_UPGRADE:
                        strLastOperation = COMPLEX_UPGRADE;
                        break;

                    case (int)OperationName.COMPLEX_UPGRADE_FROM_871:
                        strLastOperation = COMPLEX_UPGRADE_FROM_871;
                        break;

                    case (int)OperationName.XML_RESTORE:
                        strLastOperation = XML_RESTORE;
                        break;
                }
                return strLastOperation;
            }
            catch (Exception)
            {
                return null;
            }

        }

        // Texts of the last activity summary (the database tab's record of the last upgrade, migration or
        // restore), and the names its failures are logged under.
        private const string MODULE_NAME = "CConfigurationDialog";
        /// <summary>
        /// Both exception names are passed to the log together with MODULE_NAME. The first is used
        /// for query and load failures, the second for failures while reading the row's fields or
        /// drawing the stage lines.
        /// </summary>
        private const string EXCEPTION_LOAD_LAST_ACTIVITY_SUMMARY = "LoadLastActivitySummary";
        private const string EXCEPTION_LOAD_LAST_ACTIVITY_SUMMARY_PROGRESS = "LoadLastActivitySummary progress";
        /// <summary>
        /// {1} takes the operation name and {0} the date, so the name comes first even though it is
        /// the second argument.
        /// </summary>
        private const string SUMMARY_LAST_OPERATION_INFO = "Last Operation: {1} {0}";
        private const string OPERATION_LOG_PATH = "All actions performed in this wizard are logged in [{0}].";
        private const string UPGRADE_SCRIPT_PROGRESS_FORMAT = "{0} {1} {2}";
        private const string EXTRA_INFO_SKIPPED = " (Skipped)";
        private const string EXTRA_INFO_CANCELLED = " (Cancelled)";
        private const string EXTRA_INFO_ALL_SUCCESSFUL = " (All successful)";
        /// <summary>
        /// EXTRA_INFO_OPEN_BRACE and EXTRA_INFO_FAILED_SUCCESSFULLY wrap a failed count: a count of
        /// 2 yields " (2 failed)" after the stage text.
        /// </summary>
        private const string EXTRA_INFO_OPEN_BRACE = " (";
        private const string EXTRA_INFO_FAILED_SUCCESSFULLY = " failed)";
        private const string SIMPLE_UPGRADE = "Simple upgrade";
        private const string COMPLEX_UPGRADE = "Complex upgrade";
        private const string COMPLEX_UPGRADE_FROM_871 = "Complex upgrade from 8.71";
        private const string XML_RESTORE = "XML restore";

        /// <summary>
        /// Hides every line of the last activity summary, so that only the stages the shown operation sets
        /// come back.
        /// </summary>
        private void HideLastActivitySummaryRelatedControls()
        {
            // The array lists all five label and picture pairs and every other summary control. A
            // new summary control must be added here, or it stays visible across reloads.
            foreach (Control oControl in new Control[] { lblProgressText1, lblProgressText2, lblProgressText3, lblProgressText4,
                lblProgressText5, pbProgress1, pbProgress2, pbProgress3, pbProgress4, pbProgress5, lblLastOperation, lblLogPath,
                lblDottedLine, lblRemainingToFix, lblErrorCount, lnkViewAndFix })
            {
                oControl.Visible = false;
            }
        }

        /// <summary>
        /// Shows one stage of the operation's summary: its text (when given) and a picture for its result.
        /// The stages take the summary's lines in the order the operation runs them.
        /// </summary>
        private void UpdateSummaryLabelTextAndImage(int iOperation, UpgradeStage oStage, UpgradeProgressImage oImage, string sText)
        {
            // Each operation's stage list gives the order of its lines. A stage's position picks
            // the label and picture pair, so these lists must match the order in which
            // LoadLastActivitySummary assigns the line texts.
            UpgradeStage[] oStages;
            if (iOperation == (int)OperationName.XML_RESTORE)
            {
                oStages = new UpgradeStage[] { UpgradeStage.CreateXMLBackup, UpgradeStage.RestoreXMLBackup };
            }
            else if (iOperation == (int)OperationName.COMPLEX_UPGRADE_FROM_871)
            {
                oStages = new UpgradeStage[] { UpgradeStage.Backup, UpgradeStage.CreateDatabase, UpgradeStage.RestoreDatabase,
                    UpgradeStage.UpgradeScript, UpgradeStage.UpdatePif };
            }
            else
            {
                oStages = new UpgradeStage[] { UpgradeStage.Backup, UpgradeStage.UpgradeScript, UpgradeStage.UpdatePif };
            }
            // Example: RestoreDatabase is at position 2 of the five-stage list, which gives
            // lblProgressText3 and pbProgress3; for a simple upgrade, UpdatePif is also at 2. A
            // stage missing from the operation's list, such as CreateDatabase for a simple
            // upgrade, returns without any change.
            int iLine = Array.IndexOf(oStages, oStage);
            if (iLine < 0)
            {
                return;
            }
            Label oLabel = new Label[] { lblProgressText1, lblProgressText2, lblProgressText3, lblProgressText4, lblProgressText5 }[iLine];
            PictureBox oPicture = new PictureBox[] { pbProgress1, pbProgress2, pbProgress3, pbProgress4, pbProgress5 }[iLine];
            // An empty text keeps the label's current text, so a caller can change only the
            // picture.
            if (!string.IsNullOrEmpty(sText))
            {
                oLabel.Text = sText;
            }
            oLabel.Enabled = true;
            oLabel.Visible = true;
            Icon oIcon = null;
            // Pass maps to the information icon and Fail to the error icon; Skip and Cancel both
            // map to the warning icon. InProgress matches no case, which leaves the icon null and
            // hides the picture.
            switch (oImage)
            {
                case UpgradeProgressImage.Pass:
                    oIcon = SystemIcons.Information;
                    break;
                case UpgradeProgressImage.Fail:
                    oIcon = SystemIcons.Error;
                    break;
                case UpgradeProgressImage.Skip:
                case UpgradeProgressImage.Cancel:
                    oIcon = SystemIcons.Warning;
                    break;
            }
            // The picture is shown only when an icon was picked. Its image is replaced with a
            // bitmap made from that system icon on each call.
            oPicture.Image = oIcon == null ? null : oIcon.ToBitmap();
            oPicture.Visible = oIcon != null;
        }

        /// <summary>
        /// The accounts whose PIF upgrade failed: the panels the PIFUpgrade_Failed_Panel_Records table names, read
        /// from the database the tab's fields name. Null when the database cannot be read.
        /// </summary>
        private DataTable GetPIFUpgradeFailedAccounts()
        {
            // Any failure, whether in connecting or querying, is logged and turns into null, which
            // LoadLastActivitySummary treats like an empty list.
            try
            {
                DataSet dsAccounts = new DataSet();
                // Unlike the summary query, this connection string gets no appended timeout or
                // section parts. The connection is never opened by hand, because
                // SqlDataAdapter.Fill opens a closed connection itself and closes it afterwards.
                using (SqlConnection oConnection = new SqlConnection(CGlobalSettings.GetServerDBConnectString(cboSQLServerName.Text, txtDatabaseName.Text,
                    txtUserName.Text, txtPassword.Text, cboAuthentication.SelectedIndex.ToString())))
                using (SqlCommand oCommand = new SqlCommand(Settings.SQLPIFUpgradeFailedAccounts, oConnection))
                {
                    oCommand.CommandTimeout = DBCommandTimeout;
                    new SqlDataAdapter(oCommand).Fill(dsAccounts);
                }
                // The first table of the result is returned as it stands, including when it has no
                // rows.
                return dsAccounts.Tables[0];
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, MODULE_NAME, EXCEPTION_LOAD_LAST_ACTIVITY_SUMMARY);
                return null;
            }
        }

        /// <summary>
        /// Opens the list of the accounts whose PIF upgrade failed, on the database the tab's fields name, and
        /// reads the summary again when it closes.
        /// </summary>
        private void lnkViewAndFix_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The failed list is queried again just before the dialog opens. The dialog gets the
            // same connection details as text, with authentication passed as its index.
            PIFUpgradeFailedAccounts oFailedAccounts = new PIFUpgradeFailedAccounts(GetPIFUpgradeFailedAccounts(), cboSQLServerName.Text,
                txtDatabaseName.Text, txtUserName.Text, txtPassword.Text, cboAuthentication.SelectedIndex.ToString());
            // After DisplayDialog returns, the summary is read again from the current field
            // values. This hides and re-shows the lines, the count and the link according to the
            // database's current record.
            oFailedAccounts.DisplayDialog();
            LoadLastActivitySummary();
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal only the components container is released here; the base form
            // then releases itself and its controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Defines the OperationName.
        /// </summary>
        private enum OperationName
        {
            /// <summary>
            /// Defines the ApplicationUpgrade.
            /// </summary>
            ApplicationUpgrade,

            /// <summary>
            /// Defines the Upgrade_Database.
            /// </summary>
            Upgrade_Database,

            /// <summary>
            /// Defines the Migrate_from_OldDB.
            /// </summary>
            Migrate_from_OldDB,

            /// <summary>
            /// Defines the RPS_And_SQL2017_Upgrade.
            /// </summary>
            RPS_And_SQL2017_Upgrade,

            // The names the last activity summary reads the stored codes by (0 and 1 upgrades, 2 the XML
            // backup and restore, 3 the five-stage upgrade).
            SIMPLE_UPGRADE = ApplicationUpgrade,
            COMPLEX_UPGRADE = Upgrade_Database,
            XML_RESTORE = Migrate_from_OldDB,
            COMPLEX_UPGRADE_FROM_871 = RPS_And_SQL2017_Upgrade
        };

        /// <summary>
        /// Defines the UpgradeStage.
        /// </summary>
        private enum UpgradeStage
        {
            /// <summary>
            /// Defines the Backup.
            /// </summary>
            Backup,

            /// <summary>
            /// Defines the UpgradeScript.
            /// </summary>
            UpgradeScript,

            /// <summary>
            /// Defines the UpdatePif.
            /// </summary>
            UpdatePif,

            /// <summary>
            /// Defines the CreateXMLBackup.
            /// </summary>
            CreateXMLBackup,

            /// <summary>
            /// Defines the RestoreXMLBackup.
            /// </summary>
            RestoreXMLBackup,

            /// <summary>
            /// Defines the CreateDatabase.
            /// </summary>
            CreateDatabase,

            /// <summary>
            /// Defines the RestoreDatabase.
            /// </summary>
            RestoreDatabase
        };

        /// <summary>
        /// Defines the UpgradeProgressImage.
        /// </summary>
        private enum UpgradeProgressImage
        {
            /// <summary>
            /// Defines the InProgress.
            /// </summary>
            InProgress,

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
    }
}
