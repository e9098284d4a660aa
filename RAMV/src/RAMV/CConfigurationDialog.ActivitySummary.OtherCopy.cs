/*
 * Fills the database section of the configuration dialog and shows a summary of the last upgrade
 * or migration run. FillFileLocaitonData sets the database type, authentication mode, server,
 * database, user and decrypted password. Those values come from a registry key when Automation is
 * set and that key exists, and from CGlobalSettings otherwise. It then loads the saved server list
 * into the server combo. When Automation is off it calls LoadLastActivitySummary, which connects
 * to SQL Server with the values now in those controls, reads the first row of a summary query,
 * stores its operation code in m_iOperation and sets the stage rows through
 * UpdateSummaryLabelTextAndImage. GetLastOperationName turns that code into display text, and
 * Dispose releases the designer components.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using CefSharp.WinForms;
using CefSharp;
using System.IO;
using DatabaseManager;
using DataStorage;
using RPSCloud;
using System.Data.SqlClient;
using System.Data;
using RAMV.Encryption;
using RalsaRa;
using RAMV.GlobalSettings;
using RAMV.OIDC;
using ConfigurationSettings;
using Microsoft.Win32;

namespace RAMV
{
    /// <summary>
    /// Display setup configuration such as language, file locations, ODBC etc.
    /// </summary>
    public partial class CConfigurationDialog : Form
    {
        #region Private Functions
        /// <summary>
        /// Fill file locations
        /// </summary>
        private void FillFileLocaitonData()
        {
            // The ODBC group is enabled unless the stored database type exactly equals the first
            // of the two type entries added below; the string comparison is case-sensitive, so any
            // other stored text, including an empty one, enables the group.
            if (CGlobalSettings.GetFolderValue(FolderType.DatabaseType) == StaticData.File().dk.atx())
            {
                grpODBC.Enabled = false;
            }
            else
            {
                grpODBC.Enabled = true;
            }

            // Items are appended without clearing either list first, so each further call of this
            // method adds the same two entries again to both combos.
            cboDBType.Items.Add(StaticData.File().dk.atx());
            cboDBType.Items.Add(StaticData.File().dk.aty());

            cboAuthentication.Items.Add(StaticData.File().dk.atz());
            cboAuthentication.Items.Add(StaticData.File().dk.aua());

            // The authentication mode is read from the registry: either of two specific values or
            // a missing value (null) selects index 0, and any other text selects index 1; in
            // Automation mode with the key present this choice is overwritten below.
            string serverAuthentication = CUOMSettings.ReadRegistry(StaticData.File().dk.aiz(), StaticData.File().dk.aub());
            if (serverAuthentication == StaticData.File().dk.ys() || serverAuthentication == StaticData.File().dk.auc() || serverAuthentication == null)
            {
                cboAuthentication.SelectedIndex = 0;
            }
            else
            {
                cboAuthentication.SelectedIndex = 1;
            }

            // Setting Text on a ComboBox selects the item whose text matches exactly, so a stored
            // type equal to one of the two entries becomes the selected item.
            cboDBType.Text = CGlobalSettings.GetFolderValue(FolderType.DatabaseType);

            // OpenSubKey returns null when the key does not exist, which sends the code to the
            // global-settings branch even when Automation is set; the key is opened with write
            // access, so the call needs rights to write under HKEY_LOCAL_MACHINE.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(StaticData.File().dk.aud(), true);

            // One CCrypt instance serves both branches, since each of them decrypts a stored
            // password.
            CCrypt crypt = new CCrypt();
            // With Automation set and the key present, all five values, including the
            // authentication index, come from this key; GetValue returns null for a missing value,
            // and calling ToString on it throws, which this method does not catch.
            if (Automation && regKey != null)
            {
                cboSQLServerName.Text = regKey.GetValue(StaticData.File().dk.aue()).ToString();
                txtDatabaseName.Text = regKey.GetValue(StaticData.File().dk.auf()).ToString();
                txtUserName.Text = regKey.GetValue(StaticData.File().dk.aug()).ToString();
                // The password is stored encrypted and is decrypted before being put in the
                // password box.
                txtPassword.Text = crypt.DecryptString(regKey.GetValue(StaticData.File().dk.auh()).ToString());
                // The stored text must parse as an integer and be a valid index for the two
                // authentication items (or -1), otherwise int.Parse or the SelectedIndex setter
                // throws.
                cboAuthentication.SelectedIndex = int.Parse(regKey.GetValue(StaticData.File().dk.aui()).ToString());
            }
            else
            {
                // In this branch the connection fields come from CGlobalSettings folder values,
                // and the authentication index chosen from the registry above stays in place.
                cboSQLServerName.Text = CGlobalSettings.GetFolderValue(FolderType.SQLServerName);
                txtDatabaseName.Text = CGlobalSettings.GetFolderValue(FolderType.DatabaseName);
                txtUserName.Text = CGlobalSettings.GetFolderValue(FolderType.UserName);
                txtPassword.Text = crypt.DecryptString(CGlobalSettings.GetFolderValue(FolderType.Password));
            }
            // SQL Server name array list
            m_bDirtyFileLocation = false;

            // The drop-down list is rebuilt from the user configuration on every call.
            cboSQLServerName.Items.Clear();
            // The server count is read with a StaticData default as the third argument, so a
            // missing entry yields that default text; int.Parse in the loop header then requires
            // the value to be numeric.
            string sServerCount = CGlobalSettings.ReadUserConfigRegKey(StaticData.File().dk.auj(), StaticData.File().dk.auk(), StaticData.File().dk.auc());
            string sServerList;

            // Entries are numbered from zero, with the index appended to a fixed prefix. Example:
            // a count of 3 reads the prefix plus 0, 1 and 2; a count of 0 or less reads nothing.
            for (int iSQLServerCount = int.Parse(sServerCount), iServer = 0; iServer < iSQLServerCount; iServer++)
            {
                sServerList = CGlobalSettings.ReadUserConfigRegKey(StaticData.File().dk.auj(), StaticData.File().dk.aul() + iServer.ToString(), StaticData.File().dk.ys());
                // The text passed to ReadUserConfigRegKey as the third argument is also the skip
                // marker here, so entries that return it are left out of the list.
                if (sServerList != StaticData.File().dk.ys())
                {
                    cboSQLServerName.Items.Add(sServerList);
                }
            }
            // The summary is skipped in Automation mode; otherwise it runs here, after the
            // connection controls are filled, because LoadLastActivitySummary builds its
            // connection string from those controls.
            if (!Automation)
            {
                LoadLastActivitySummary();
            }

            // This line is reached only after every step above has returned, but it does not
            // depend on the summary outcome, because LoadLastActivitySummary catches and logs its
            // own exceptions.
            btnUpgrade.Enabled = true;
        }

        /// <summary>
        /// Load and display the summary of the last upgrade or migration activity
        /// </summary>
        private void LoadLastActivitySummary()
        {
            // The adapter is created before the try blocks so the inner finally can dispose it on
            // both paths; dataSet starts as an empty, non-null DataSet and stays that way when the
            // query fails.
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            DataTable dataTable = new DataTable();
            DataSet dataSet = new DataSet();
            string sOperationTime;
            string oprationName;
            string logPath;
            string backupStatus;
            string upgradeScriptStatus;
            string upgradeScriptName;
            string upgradeScriptsCount;
            string updatePIFStatus;           
            string failedScriptsCount;
            int pifFailedCount;
            string restoreDatabseStatus;
            string createDatabaseStatus;

            // Change cursor for operation
            this.Cursor = Cursors.WaitCursor;

            // The outer try covers reading the data set and every label update; any exception not
            // handled by an inner block is logged with its own tag, and the finally restores the
            // cursor.
            try
            {
                // This inner try covers only the database round trip, so a failed connection or
                // query is logged and the method goes on with whatever the data set holds.
                try
                {
                    // The connection string is built from the current server, database, user,
                    // password and authentication controls, with the authentication index passed
                    // as text, followed by connection-timeout fragments; the using block closes
                    // the connection even when Open or Fill throws.
                    using ( SqlConnection connectionDB = new SqlConnection (CGlobalSettings.GetServerDBConnectString(cboSQLServerName.Text,txtDatabaseName.Text,txtUserName.Text,txtPassword.Text,cboAuthentication.SelectedIndex.ToString())
                                                                            + StaticData.File().dk.aum() + DBConnectionTimeout.ToString()
                                                                            + StaticData.File().dk.aun() ) )
                        {
                            // Open to confirm authentication success
                            
                            connectionDB.Open();
                            // The query text comes from StaticData; the code below reads only the
                            // first result table and its first row.
                            SqlCommand getLastActivitySummary = new SqlCommand(StaticData.File().dk.auo(), connectionDB);
                            // The command timeout comes from DBCommandTimeout, separate from the
                            // connection timeout appended to the connection string.
                            getLastActivitySummary.CommandTimeout = DBCommandTimeout;
                            dataAdapter.SelectCommand = getLastActivitySummary;
                            // Because connectionDB is already open, Fill uses it as is and adds
                            // one DataTable per returned result set.
                            dataAdapter.Fill(dataSet);

                            // The explicit Dispose and Close run only on success; when an
                            // exception skips them, the using block still releases the connection.
                            getLastActivitySummary.Dispose();

                            connectionDB.Close();
                        }
                }
                catch (Exception ex)
                {
                    // Connection and query failures are logged and swallowed here, leaving dataSet
                    // with no tables.
                    logInfo.WriteExceptionLog(ex, StaticData.File().dk.aup(), StaticData.File().dk.auq());
                }
                finally
                {
                    // The adapter is disposed on success and failure alike; the DataSet it filled
                    // stays usable afterwards.
                    if (dataAdapter != null)
                    {
                        dataAdapter.Dispose();
                    }
                }
                          
                // An empty DataSet has no tables, so Tables[0] throws IndexOutOfRangeException
                // when Fill never ran or returned no result set; that exception reaches the outer
                // catch, so a failed query gives two log entries and no summary.
                if (dataSet != null && dataSet.Tables != null && dataSet.Tables[0] != null)
                {
                    //Table0 will have Last Activity Info
                    dataTable = dataSet.Tables[0];

                    // Only the first row is read; an empty table leaves every summary control
                    // unchanged.
                    if (dataTable.Rows.Count > 0)
                    {                                                
                        // Convert.ToString returns an empty string for DBNull, so a null operation
                        // column skips the whole summary through the check below.
                        oprationName = Convert.ToString(dataTable.Rows[0][StaticData.File().dk.aur()]);                      
                        if (!string.IsNullOrEmpty(oprationName))
                        {
                            // m_iOperation is a field, so the parsed code stays available to the
                            // rest of the class; non-numeric text makes Convert.ToInt32 throw,
                            // which the outer catch logs. HideLastActivitySummaryRelatedControls
                            // is called before any label below is made visible.
                            m_iOperation = Convert.ToInt32(oprationName);
                            this.HideLastActivitySummaryRelatedControls();                            
                             
                            sOperationTime = string.Empty;
                            
                            // The time is formatted only when its column is non-empty; a value
                            // Convert.ToDateTime cannot read is logged, and the time stays empty
                            // while the rest of the summary still shows.
                            if (!string.IsNullOrEmpty(Convert.ToString(dataTable.Rows[0][StaticData.File().dk.aus()])))
                            {
                                try
                                {
                                    sOperationTime = Convert.ToDateTime(dataTable.Rows[0][StaticData.File().dk.aus()]).ToString(DATE_FORMATTER);
                                }
                                catch (Exception ex)
                                {
                                    logInfo.WriteExceptionLog(ex, StaticData.File().dk.aup(), StaticData.File().dk.aut());
                                }
                            }
                            // Every field is reset before the reads so that, if a column lookup
                            // throws partway, the status branches below compare against empty
                            // strings. Example: if the backup column read fails, backupStatus
                            // stays empty, no backup case matches in operations 0, 1 or 3, and
                            // operation 2 shows the backup as failed.
                            upgradeScriptName = string.Empty;
                            upgradeScriptsCount = string.Empty;
                            logPath = string.Empty;
                            backupStatus = string.Empty;
                            upgradeScriptStatus = string.Empty;
                            updatePIFStatus = string.Empty;                            
                            failedScriptsCount = string.Empty;
                            restoreDatabseStatus = string.Empty;
                            createDatabaseStatus = string.Empty;                            
                            pifFailedCount = 0;

                            try
                            {                                
                                // A column lookup by name throws ArgumentException when the result
                                // set lacks that column; the catch below logs it, and the stage
                                // branches still run with the values read so far.
                                upgradeScriptName = Convert.ToString(dataTable.Rows[0][StaticData.File().dk.auu()]);

                                upgradeScriptsCount = Convert.ToString(dataTable.Rows[0][StaticData.File().dk.auv()]);

                                logPath = Convert.ToString(dataTable.Rows[0][StaticData.File().dk.auw()]);

                                backupStatus = Convert.ToString(dataTable.Rows[0][StaticData.File().dk.aux()]);
                                upgradeScriptStatus = Convert.ToString(dataTable.Rows[0][StaticData.File().dk.auy()]);

                                failedScriptsCount = Convert.ToString(dataTable.Rows[0][StaticData.File().dk.auz()]);

                                updatePIFStatus = Convert.ToString(dataTable.Rows[0][StaticData.File().dk.ava()]);
                                createDatabaseStatus = Convert.ToString(dataTable.Rows[0][StaticData.File().dk.avb()]);
                                restoreDatabseStatus = Convert.ToString(dataTable.Rows[0][StaticData.File().dk.avc()]);

                                // The numeric code is replaced by its display name; codes outside
                                // 0 to 3 give an empty name.
                                oprationName = GetLastOperationName(Convert.ToInt32(oprationName));

                                lblDottedLine.Visible = true;
                                // The heading combines the formatted time (empty when missing or
                                // unreadable) and the operation name through a StaticData format
                                // string.
                                lblLastOperation.Text = string.Format(StaticData.File().dk.avd(), sOperationTime, oprationName);
                                lblLogPath.Text = string.Format(StaticData.File().dk.ave(), logPath);

                                lblLogPath.Visible = true;
                                lblLastOperation.Visible = true;
                                lblRemainingToFix.Visible = true;

                                // The result of GetPIFUpgradeFailedAccounts decides which control
                                // appears: with no table or no rows the error count label is shown
                                // with fixed StaticData text, otherwise the view-and-fix link is
                                // shown.
                                DataTable failedAccounts = GetPIFUpgradeFailedAccounts();

                                if (failedAccounts == null || failedAccounts.Rows.Count == 0)
                                {
                                    lblErrorCount.Visible = true;
                                    lblErrorCount.Text = StaticData.File().dk.auc();
                                }
                                else
                                {
                                    lnkViewAndFix.Visible = true;
                                }                                
                            }
                            catch (Exception ex)
                            {
                                // Failures in this block are logged, and the stage rows below are
                                // still filled from whatever values were read.
                                logInfo.WriteExceptionLog(ex, StaticData.File().dk.aup(), StaticData.File().dk.avf());
                            }

                             

                            // Codes 0 and 1 share the three-row layout, while 3 and 2 each have
                            // their own; any other code shows only the header labels set above,
                            // with no stage rows.
                            if (m_iOperation == 0 || m_iOperation == 1) //upgrade now or later
                            {
                                try
                                {
                                    //for upgrade now and upgrade later 3 operations are available
                                    lblProgressText1.Text = sBackup_ProgressText;
                                    lblProgressText2.Text = sUpgradeScript_ProgressText;
                                    lblProgressText3.Text = sPifUpgrade_ProgressText;

                                    lblProgressText1.Visible = true;
                                    lblProgressText2.Visible = true;
                                    lblProgressText3.Visible = true;                                

                                    // Status columns hold an enum's integer value as text, so each
                                    // is compared with the enum member cast to int and then to
                                    // string; a status matching no member makes no
                                    // UpdateSummaryLabelTextAndImage call for that stage, leaving
                                    // only the plain progress text.
                                    if (backupStatus == Convert.ToString((int)CConfigurationDialog.BackupStatus.Pass))
                                    {                                        
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.Backup, CConfigurationDialog.UpgradeProgressImage.Pass, sBackup_ProgressText);
                                    }
                                    else if (backupStatus == Convert.ToString((int)CConfigurationDialog.BackupStatus.Fail))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.Backup, CConfigurationDialog.UpgradeProgressImage.Fail, sBackup_ProgressText);                                        
                                    }
                                    else if (backupStatus == Convert.ToString((int)CConfigurationDialog.BackupStatus.Skip))
                                    {
                                        // A skipped stage gets a StaticData suffix added to its
                                        // progress text and the Skip image.
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.Backup, CConfigurationDialog.UpgradeProgressImage.Skip, sBackup_ProgressText + StaticData.File().dk.avg());                                        
                                    }

                                    // For operations 0 and 1 only Pass and Fail are handled here;
                                    // the row text joins the progress text, the trimmed script
                                    // count and the trimmed script name through a StaticData
                                    // format string.
                                    if (upgradeScriptStatus == Convert.ToString((int)CConfigurationDialog.UpgradeScriptStatus.Pass))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.UpgradeScript, CConfigurationDialog.UpgradeProgressImage.Pass, string.Format(StaticData.File().dk.avh(), sUpgradeScript_ProgressText, upgradeScriptsCount.Trim(), upgradeScriptName.Trim()));
                                    }
                                    else if (upgradeScriptStatus == Convert.ToString((int)CConfigurationDialog.UpgradeScriptStatus.Fail))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.UpgradeScript, CConfigurationDialog.UpgradeProgressImage.Fail, string.Format(StaticData.File().dk.avh(), sUpgradeScript_ProgressText, upgradeScriptsCount.Trim(), upgradeScriptName.Trim()));                                        
                                    }
                                    
                                    // An empty PIF status is shown as a skipped PIF stage.
                                    if (string.IsNullOrEmpty(updatePIFStatus))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.UpdatePif, CConfigurationDialog.UpgradeProgressImage.Skip, sPifUpgrade_ProgressText + StaticData.File().dk.avg());
                                    }
                                    else
                                    {
                                        // An empty failed count is replaced by a StaticData
                                        // default before conversion; both values must be integer
                                        // text, otherwise Convert.ToInt32 throws and the catch
                                        // below logs it, leaving the PIF row without a status
                                        // image.
                                        failedScriptsCount = string.IsNullOrEmpty(failedScriptsCount) ? StaticData.File().dk.auc() : failedScriptsCount;
                                        // The difference is the PIF status value minus the
                                        // failed-scripts value. Example: status 12 and failed 12
                                        // give 0, shown as a pass; status 12 and failed 9 give 3,
                                        // shown as a failure with 3 in the text. Only exactly 0
                                        // passes, so a negative result also counts as a failure.
                                        pifFailedCount = Convert.ToInt32(updatePIFStatus) - Convert.ToInt32(failedScriptsCount);
                                        if (pifFailedCount == 0)
                                        {
                                            UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.UpdatePif, CConfigurationDialog.UpgradeProgressImage.Pass, sPifUpgrade_ProgressText + StaticData.File().dk.avi());
                                        }
                                        else
                                        {
                                            // The failure text is built by concatenation: progress
                                            // text, a StaticData string, the computed number, then
                                            // a StaticData suffix.
                                            UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.UpdatePif, CConfigurationDialog.UpgradeProgressImage.Fail, sPifUpgrade_ProgressText + StaticData.File().dk.zf() + pifFailedCount + StaticData.File().dk.avj());
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logInfo.WriteExceptionLog(ex, StaticData.File().dk.aup(), StaticData.File().dk.avk());
                                }
                            }                            
                            else if (m_iOperation == 3) //Migrate data from Xml to DB
                            {
                                // Operation 3 uses five rows, in the order backup, create
                                // database, data migration, upgrade script and PIF.
                                try
                                {
                                    //for migrate data operation 5 operations are available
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

                                    if (backupStatus == Convert.ToString((int)CConfigurationDialog.BackupStatus.Pass))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.Backup, CConfigurationDialog.UpgradeProgressImage.Pass, sBackup_ProgressText);
                                    }
                                    else if (backupStatus == Convert.ToString((int)CConfigurationDialog.BackupStatus.Fail))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.Backup, CConfigurationDialog.UpgradeProgressImage.Fail, sBackup_ProgressText);
                                    }
                                    else if (backupStatus == Convert.ToString((int)CConfigurationDialog.BackupStatus.Skip))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.Backup, CConfigurationDialog.UpgradeProgressImage.Skip, sBackup_ProgressText + StaticData.File().dk.avg());
                                    }

                                    // The create-database status has no Skip case here, so any
                                    // value other than Pass or Fail leaves that row without a
                                    // status image.
                                    if (createDatabaseStatus == Convert.ToString((int)CConfigurationDialog.CreateDatabaseStatus.Pass))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.CreateDatabase, CConfigurationDialog.UpgradeProgressImage.Pass, sCreateDatabase_ProgressText);
                                    }
                                    else if (createDatabaseStatus == Convert.ToString((int)CConfigurationDialog.CreateDatabaseStatus.Fail))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.CreateDatabase, CConfigurationDialog.UpgradeProgressImage.Fail, sCreateDatabase_ProgressText);
                                    }

                                    // The data-migration row reads the restore column and compares
                                    // it with DataMigrationStatus members.
                                    if (restoreDatabseStatus == Convert.ToString((int)CConfigurationDialog.DataMigrationStatus.Pass))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.RestoreDatabase, CConfigurationDialog.UpgradeProgressImage.Pass, sDataMigrate_ProgressText);
                                    }
                                    else if (restoreDatabseStatus == Convert.ToString((int)CConfigurationDialog.DataMigrationStatus.Fail))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.RestoreDatabase, CConfigurationDialog.UpgradeProgressImage.Fail, sDataMigrate_ProgressText);
                                    }
                                    else if (restoreDatabseStatus == Convert.ToString((int)CConfigurationDialog.DataMigrationStatus.Skip))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.RestoreDatabase, CConfigurationDialog.UpgradeProgressImage.Skip, sDataMigrate_ProgressText + StaticData.File().dk.avg());                                        
                                    }

                                    // Unlike operations 0 and 1, this branch also handles a Skip
                                    // script status.
                                    if (upgradeScriptStatus == Convert.ToString((int)CConfigurationDialog.UpgradeScriptStatus.Pass))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.UpgradeScript, CConfigurationDialog.UpgradeProgressImage.Pass, string.Format(StaticData.File().dk.avh(), sUpgradeScript_ProgressText, upgradeScriptsCount.Trim(), upgradeScriptName.Trim()));
                                        
                                    }
                                    else if (upgradeScriptStatus == Convert.ToString((int)CConfigurationDialog.UpgradeScriptStatus.Fail))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.UpgradeScript, CConfigurationDialog.UpgradeProgressImage.Fail, string.Format(StaticData.File().dk.avh(), sUpgradeScript_ProgressText, upgradeScriptsCount.Trim(), upgradeScriptName.Trim()));
                                        
                                    }
                                    else if (upgradeScriptStatus == Convert.ToString((int)CConfigurationDialog.UpgradeScriptStatus.Skip))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.UpgradeScript, CConfigurationDialog.UpgradeProgressImage.Skip, sUpgradeScript_ProgressText + StaticData.File().dk.avg());
                                        
                                    }

                                    // The PIF calculation is the same as in the upgrade branch,
                                    // with the same rules for empty and non-numeric values.
                                    if (string.IsNullOrEmpty(updatePIFStatus))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.UpdatePif, CConfigurationDialog.UpgradeProgressImage.Skip, sPifUpgrade_ProgressText + StaticData.File().dk.avg());
                                    }
                                    else
                                    {
                                        failedScriptsCount = string.IsNullOrEmpty(failedScriptsCount) ? StaticData.File().dk.auc() : failedScriptsCount;
                                        pifFailedCount = Convert.ToInt32(updatePIFStatus) - Convert.ToInt32(failedScriptsCount);
                                        if (pifFailedCount == 0)
                                        {
                                            UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.UpdatePif, CConfigurationDialog.UpgradeProgressImage.Pass, sPifUpgrade_ProgressText + StaticData.File().dk.avi());
                                        }
                                        else
                                        {
                                            UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.UpdatePif, CConfigurationDialog.UpgradeProgressImage.Fail, sPifUpgrade_ProgressText + StaticData.File().dk.zf() + pifFailedCount + StaticData.File().dk.avj());
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logInfo.WriteExceptionLog(ex, StaticData.File().dk.aup(),StaticData.File().dk.avl());
                                }
                            }
                            else if (m_iOperation == 2) // Backup And Migrate data from Old XML to New XML
                            {
                                // Operation 2 has two rows and uses the XML enums; here unmatched
                                // backup or migration values fall through to Fail, so both rows
                                // always receive an image.
                                try
                                {
                                    //for xml migrate data operation 2 operations are available
                                    lblProgressText1.Text = sBackup_ProgressText;
                                    lblProgressText2.Text = sDataMigrate_ProgressText;

                                    lblProgressText1.Visible = true;
                                    lblProgressText2.Visible = true;

                                    // Only XMLBackupStatus.Pass counts as a pass; any other text,
                                    // including an empty one, is shown as a failure.
                                    if (backupStatus == Convert.ToString((int)CConfigurationDialog.XMLBackupStatus.Pass))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.CreateXMLBackup, CConfigurationDialog.UpgradeProgressImage.Pass, sBackup_ProgressText);
                                    }
                                    else
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.CreateXMLBackup, CConfigurationDialog.UpgradeProgressImage.Fail, sBackup_ProgressText);
                                        
                                    }

                                    if (restoreDatabseStatus == Convert.ToString((int)CConfigurationDialog.XMLMigrationStatus.Pass))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.RestoreXMLBackup, CConfigurationDialog.UpgradeProgressImage.Pass, sDataMigrate_ProgressText);
                                    }
                                    else if (restoreDatabseStatus == Convert.ToString((int)CConfigurationDialog.XMLMigrationStatus.Fail))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.RestoreXMLBackup, CConfigurationDialog.UpgradeProgressImage.Fail, sDataMigrate_ProgressText);
                                    }
                                    else if (restoreDatabseStatus == Convert.ToString((int)CConfigurationDialog.XMLMigrationStatus.Skip))
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.RestoreXMLBackup, CConfigurationDialog.UpgradeProgressImage.Skip, sDataMigrate_ProgressText + StaticData.File().dk.avg());
                                        
                                    }
                                    else if (restoreDatabseStatus == Convert.ToString((int)CConfigurationDialog.XMLMigrationStatus.DBFailed))
                                    {
                                        // DBFailed is shown with the Cancel image and its own
                                        // StaticData suffix instead of the Fail image.
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.RestoreXMLBackup, CConfigurationDialog.UpgradeProgressImage.Cancel, sDataMigrate_ProgressText + StaticData.File().dk.avm());
                                    }
                                    else
                                    {
                                        UpdateSummaryLabelTextAndImage(m_iOperation, CConfigurationDialog.UpgradeStage.RestoreXMLBackup, CConfigurationDialog.UpgradeProgressImage.Fail, sDataMigrate_ProgressText);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logInfo.WriteExceptionLog(ex, StaticData.File().dk.aup(),StaticData.File().dk.avn());
                                }
                            }
                        }
                    }
                }                                           

            }
            catch (Exception ex)
            {
                // This catch handles exceptions raised outside the inner handlers, such as the
                // missing-table case, a non-numeric operation code or a failure in
                // HideLastActivitySummaryRelatedControls.
                logInfo.WriteExceptionLog(ex, StaticData.File().dk.aup(), StaticData.File().dk.avo());
            }
            finally
            {
                // The wait cursor set at the start is restored here on every path out of the
                // method.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Maps operation codes 0 to 3 to StaticData display names; any other code returns an empty
        /// string, and the catch returns null if anything in the switch throws.
        /// </summary>
        private string GetLastOperationName(int iLastOperation)
        {
            try
            {
                string operationName = string.Empty;

                // The argument is already an int, so this conversion returns it unchanged.
                switch (Convert.ToInt32(iLastOperation))
                {
                    case 0:
                        operationName = StaticData.File().dk.avp();
                        break;

                    case 1:
                        operationName = StaticData.File().dk.avq();
                        break;

                    case 2:
                        operationName = StaticData.File().dk.avr();
                        break;

                    case 3:
                        operationName = StaticData.File().dk.avs();
                        break;
                }

                return operationName;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
        
        /// <summary>
        /// Follows the usual Windows Forms dispose pattern: the designer components container is
        /// released only when disposing is true, meaning an explicit Dispose call, and the base
        /// Form dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                // base.Dispose runs whether or not the components were released, so the Form's own
                // resources, including its window handle, are always freed.
                base.Dispose(disposing);
            }
        }
    }
}
