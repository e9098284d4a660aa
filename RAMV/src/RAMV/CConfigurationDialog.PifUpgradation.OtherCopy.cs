/*
 * Upgrades the PIF configuration data stored for each panel in the Panels table, and handles the
 * dialog's Shown event. Run_All_Pif_Upgradation reads the panels still marked for a PIF upgrade
 * and writes each one's configuration data to a temporary .dat file. It converts that file in a
 * background task, then on success writes the file back and marks the row done. Progress and
 * counts go to the registry (outside Install mode), to the database and to the summary label, and
 * a finally block turns the success and failure counts into m_iPifUpgradeResult.
 * UpgradePanel_Shown optionally runs the database operations, then moves the tabs to the
 * connectivity page once.
 */
#region Using directives

using CommonPanel;
using CommonPanel.Constants;
using ConfigurationSettings;
using ConfigurationSettings.AppSetting;
using DatabaseManager;
using DataStorage;
using RAMV.DatFileIntegration;
using RAMVControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Windows.Forms;
using UTIL;

#endregion

namespace RAMV
{
    public partial class CConfigurationDialog : Form
    {
        #region "Installer and Upgrade operations.."

        /// <summary>
        /// This method is used to upgrade all .pif files to latest version
        /// </summary>
        public async Task Run_All_Pif_Upgradation(System.Version ver, string connectionString)
        {
            // Version gate: 6.10.x and 6.11.499 run the upgrade, while 6.11.500, 7.0 and 5.x skip
            // the whole body. A skipped call leaves the counters and m_iPifUpgradeResult
            // untouched.
            if (ver != null && ((ver.Major == 6 && ver.Minor < 11) || (ver.Major == 6 && ver.Minor == 11 && ver.Build < 500)))//Execute only when upgrading from lower version
            {
                // These fields are shared with the finally block and the summary text, so they are
                // reset before any step that could fail.
                m_iFailedCount = 0;
                m_iSuccessCount = 0;
                m_iTotalPifUpgradeRequiredCount = 0;
                int iProgress = 0;
                // Set only when the panel select throws. The finally block uses it to report the
                // stage as failed even though both counts stay zero.
                bool bPanelSelectFailed = false;

                try
                {
                    int panelType = 0;
                    string sPanelTypeID = string.Empty, sPanelPifDataFile = string.Empty, sDatfileName = string.Empty;

                    // These first instances are replaced on every pass of the loop, so each panel
                    // gets its own converter and upgrader.
                    DatFileOperations oPifConvertor = new DatFileOperations();
                    Convert.US1B_V2_To_US1B_V3Class oUpgradetoLatestPif = new Convert.US1B_V2_To_US1B_V3Class();

                    string sPanelPifDataFileName = string.Empty;

                    DataSet oPanelsDataSet = new DataSet();

                    // Open the connection.
                    using (SqlConnection oConnection = new SqlConnection(connectionString))
                    {
                        using (SqlCommand oCommand = new SqlCommand())
                        {
                            try
                            {
                                // Only rows whose PIF-upgrade flag is 0 or 2 are read, newest
                                // panel ID first. Successfully upgraded rows are later set to 1,
                                // so a rerun skips them.
                                oCommand.CommandText = "Select [" + CommonStringLiterals.DB_COL_PANEL_TYPE_ID + "],[" + CommonStringLiterals.DB_COL_PANEL_CONFIGURATION_DATA + "],[" + CommonStringLiterals.DB_COL_PANEL_DISPLAY_NAME + "],[" + CommonStringLiterals.DB_COL_PANEL_NAME + "],[" + CommonStringLiterals.DB_COL_PANEL_IP_ADDRESS + "],RTRIM([" + CommonStringLiterals.DB_COL_MULTICAST_GROUP_ADDRESS + "]) as[" + CommonStringLiterals.DB_COL_MULTICAST_GROUP_ADDRESS + "] FROM [dbo].[Panels] WHERE [" + CommonStringLiterals.DB_COL_PIF_UPGRADE_REQUIRED + "] =0 OR [" + CommonStringLiterals.DB_COL_PIF_UPGRADE_REQUIRED + "]=2 ORDER BY [" + CommonStringLiterals.DB_COL_PANEL_ID + "] DESC;";
                                oCommand.Connection = oConnection;

                                // DBCommandTimeout applies to every command in this method.
                                oCommand.CommandTimeout = DBCommandTimeout;
                                oCommand.CommandType = CommandType.Text;

                                // Open the connection.
                                oConnection.Open();

                                // Define a new data adapter based on the passed-in sql command object.
                                SqlDataAdapter oPifdataNeedsUpgradation = new SqlDataAdapter
                                {
                                    SelectCommand = oCommand
                                };

                                //Fill dataset will panel table values
                                oPifdataNeedsUpgradation.Fill(oPanelsDataSet);

                                // Close the connection.
                                oConnection.Close();
                                oPifdataNeedsUpgradation.Dispose();
                            }
                            catch (Exception Oex)
                            {
                                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(Oex, "Run_All_Pif_Upgradeation()", "Exception while getting the pif data: ");
                                // The error is only logged and flagged here. Execution continues
                                // with an empty data set.
                                bPanelSelectFailed = true;
                            }
                        }
                    }

                    // If the select above failed, the data set holds no table, so Tables[0]
                    // throws. Control then goes to the outer catch and skips both branches, and
                    // the summary in finally reports the stage as failed.
                    if (oPanelsDataSet != null && oPanelsDataSet.Tables != null && oPanelsDataSet.Tables[0] != null && oPanelsDataSet.Tables[0].Rows != null && oPanelsDataSet.Tables[0].Rows.Count > 0)
                    {
                        DataTable datatable = new DataTable();
                        datatable = oPanelsDataSet.Tables[0];
                        // This total is the target the success count must reach for the stage to
                        // pass. The finally block also uses it to derive the failure count.
                        m_iTotalPifUpgradeRequiredCount = datatable.Rows.Count;

                        // Open the connection.
                        using (SqlConnection oConnection = new SqlConnection(connectionString))
                        {
                            using (SqlCommand oCommand = new SqlCommand())
                            {
                                // Records the upgrade to this version in Event_Log before any
                                // panel is converted. A failure here is only logged and does not
                                // stop the loop.
                                try
                                {
                                    //To set the version number in the Event_Log table
                                    oCommand.CommandText = "Insert Into Event_Log (" + CommonStringLiterals.DB_COL_EVENT_LOG_EVENT_TIMESTAMP + "," + CommonStringLiterals.DB_COL_EVENT_LOG_COMPONENT + "," + CommonStringLiterals.DB_COL_EVENT_LOG_EVENT_MESSAGE + "," + CommonStringLiterals.DB_COL_EVENT_LOG_USER_ID + "," + CommonStringLiterals.DB_COL_EVENT_LOG_HOST_ID + "," + CommonStringLiterals.DB_COL_EVENT_LOG_CATEGORY + ") values('" + DateTime.Now.ToString("s") + "', 'Install/Upgrade." + ver.ToString() + "', 'SUCCESSFUL', @UserId, @HostId,'INFORMATION'); ";
                                    oCommand.Connection = oConnection;
                                    // A null username or hostname is sent as an empty string so
                                    // the parameter always has a value.
                                    oCommand.Parameters.AddWithValue("@UserId", (object)RAMVGlobals.username ?? string.Empty);
                                    oCommand.Parameters.AddWithValue("@HostId", (object)RAMVGlobals.hostname ?? string.Empty);
                                    oConnection.Open();
                                    oCommand.CommandTimeout = DBCommandTimeout;
                                    oCommand.ExecuteNonQuery();
                                    oConnection.Close();
                                }
                                catch (Exception Oex)
                                {
                                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(Oex, "Run_All_Pif_Upgradeation()", "Exception while updating the event_log: ");
                                }
                            }
                        }
                        // Stores the total so the database shows how many panels this run expects
                        // to upgrade.
                        UpdateLastOperationDetailsToDB(connectionString, ColumnName.PIF_Upgrade_Total_Count, m_iTotalPifUpgradeRequiredCount.ToString());
                        // Registry progress entries are written only outside Install mode.
                        if (m_upgradeMode != UpgradeMode.Install)
                        {
                            //Creates list of panels to be upgraded and writes to registery with the same list for future use
                            CreateOrUpdateRegistery(Registery.PifUpgradeList, UpgradeStage.ListPanels.ToString());
                        }

                        for (int i = 0; i < datatable.Rows.Count; i++)
                        {
                            // The division is integer before conversion. With 3 rows the passes
                            // give 33, 66 and 100, so the last pass always reports 100.
                            iProgress = (int)Math.Round(System.Convert.ToDouble(((i + 1) * 100) / datatable.Rows.Count));

                            if (m_upgradeMode != UpgradeMode.Install)
                            {
                                //Sets the current panel number being upgraded and writes to registery with the same value for future use
                                CreateOrUpdateRegistery(Registery.PifUpgradeCurrentpanel, iProgress.ToString());
                            }

                            panelType = System.Convert.ToInt32(datatable.Rows[i][CommonStringLiterals.DB_COL_PANEL_TYPE_ID]);
                            // The configuration data column is read into sPanelTypeID. That value
                            // keys the temporary file creation, the write-back and the WHERE
                            // clause of the later update.
                            sPanelTypeID = System.Convert.ToString(datatable.Rows[i][CommonStringLiterals.DB_COL_PANEL_CONFIGURATION_DATA]);
                            sPanelPifDataFileName = System.Convert.ToString(datatable.Rows[i][CommonStringLiterals.DB_COL_PANEL_NAME]);
                            // A fresh GUID name per panel keeps the temporary .dat files of
                            // different passes apart.
                            sDatfileName = Guid.NewGuid().ToString() + ".dat";
                            oPifConvertor = new DatFileOperations();

                            try
                            {
                                // The returned path is what UpdatePif converts. The GUID name is
                                // what later calls use to write back and delete the file.
                                sPanelPifDataFile = oPifConvertor.CreateTempDat(sPanelTypeID, sDatfileName, connectionString);
                                oUpgradetoLatestPif = new Convert.US1B_V2_To_US1B_V3Class();

                                // Upgrades from 6.5 or lower also run UpdateUS6Pif. It takes only
                                // the connection string and is called on every pass of the loop.
                                if (ver.Major == 6 && ver.Minor <= 5)//lower version i.e. 6.5
                                {
                                    //Update US6 PIFs
                                    await Task.Run(() =>
                                    {
                                        try
                                        {
                                            UpdateUS6Pif(connectionString);
                                        }
                                        catch (Exception Oex)
                                        {
                                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(Oex, "Run_All_Pif_Upgradeation()", "Exception while upgrading panels - UpdateUS6Pif - loop " + i + ": ");
                                        }
                                    });
                                }

                                //Update US1b PIFs
                                Task<bool> upgradeTask = Task.Run(() =>
                                {
                                    try
                                    {
                                        // The conversion gets all four parts of the old version,
                                        // so the converter can choose which steps to apply.
                                        return oUpgradetoLatestPif.UpdatePif(sPanelPifDataFile, ver.Major, ver.Minor, ver.Build, ver.Revision);

                                    }
                                    catch (Exception Oex)
                                    {
                                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(Oex, "Run_All_Pif_Upgradeation()", "Exception while upgrading panels: " + i + ": ");
                                        // Returning false makes a thrown conversion count as a
                                        // failed panel instead of ending the loop.
                                        return false;
                                    }
                                });
                                await upgradeTask;

                                if (upgradeTask.Exception != null)
                                {
                                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(upgradeTask.Exception, "Run_All_Pif_Upgradeation()", "Exception while getting the pif data: ");
                                }

                                // The task has been awaited, so it has finished here. Its boolean
                                // result decides between the success and failure paths.
                                if (upgradeTask.IsCompleted)
                                {
                                    if (upgradeTask.Result)
                                    {
                                        m_iSuccessCount = m_iSuccessCount + 1;

                                        // The converted .dat file is written back to the database
                                        // before the row is marked as upgraded.
                                        oPifConvertor.UpdateDATFileInDatabase(sPanelTypeID, sDatfileName, connectionString);

                                        //Updating the panel_configuration_data column
                                        using (SqlConnection oConnection = new SqlConnection(connectionString))
                                        {
                                            using (SqlCommand oCommand2 = new SqlCommand())
                                            {
                                                try
                                                {
                                                    // Sets the PIF flag to 1 and clears the
                                                    // configuration data. Rows are matched by the
                                                    // configuration data value, so every row holding
                                                    // identical data is updated together.
                                                    oCommand2.CommandText = "update [dbo].[Panels] set [" + CommonStringLiterals.DB_COL_PIF_UPGRADE_REQUIRED + "]=1,[" + CommonStringLiterals.DB_COL_PANEL_CONFIGURATION_DATA + "]=null Where [" + CommonStringLiterals.DB_COL_PANEL_CONFIGURATION_DATA + "]=@PanelConfigurationData";
                                                    oCommand2.Connection = oConnection;
                                                    oCommand2.Parameters.AddWithValue("@PanelConfigurationData", (object)sPanelTypeID ?? string.Empty);
                                                    oCommand2.CommandTimeout = DBCommandTimeout;
                                                    oConnection.Open();
                                                    oCommand2.ExecuteNonQuery();
                                                    oConnection.Close();
                                                }
                                                catch (Exception Oex)
                                                {
                                                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(Oex, "Run_All_Pif_Upgradeation()", "Exception while updating the panels table: ");
                                                }
                                            }
                                        }
                                        // The success count is saved after each panel, so the
                                        // database reflects progress part-way through.
                                        UpdateLastOperationDetailsToDB(connectionString, ColumnName.PIF_Upgrade_Success_Count, m_iSuccessCount.ToString());
                                    }
                                    else
                                    {
                                        // A false result logs the panel name and raises the
                                        // failure count, which goes to the registry outside
                                        // Install mode.
                                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus((string.Format("{0} : {1} PIF upgradation failed for.", sPifUpgrade_ProgressText, sPanelPifDataFileName)));
                                        m_iFailedCount = m_iFailedCount + 1;

                                        if (m_upgradeMode != UpgradeMode.Install)
                                        {
                                            //Updateds failed panel count to registery
                                            CreateOrUpdateRegistery(Registery.PifUpgradeFailCount, m_iFailedCount.ToString());
                                        }
                                    }
                                }
                                // Refreshes the label after every panel with the percentage from
                                // above and the failures counted so far.
                                UpdateSummaryLabelText(m_iOperation, UpgradeStage.UpdatePif, string.Format("{0}  {1} %Failed: {2}", sPifUpgrade_ProgressText, iProgress, m_iFailedCount));

                                // Runs only if every earlier step of this pass did not throw. An
                                // exception jumps to the catch below and skips the delete.
                                oPifConvertor.DeleteTempDatFile(sDatfileName);

                            }
                            catch (Exception Oex)
                            {
                                // A panel whose steps throw here is not counted as failed in the
                                // loop. The finally block still counts it, because it derives
                                // failures from the total.
                                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(Oex, "Run_All_Pif_Upgradeation()", "Exception while upgrading panels:");
                            }
                        }
                        datatable = null;
                    }
                    else
                    {
                        // No panel needs a PIF upgrade, so every row is marked: general upgrade
                        // flag 0 and PIF-upgrade flag 1.
                        try
                        {
                            // Open the connection.
                            using (SqlConnection oConnection = new SqlConnection(connectionString))
                            {
                                oConnection.Open();

                                // The SqlCommand object's constructor accepts as input a SQL SELECT or INSERT INTO 
                                // statement as an instance variable of type string.
                                SqlCommand oCommand = new SqlCommand("Update [dbo].[Panels] SET [" + CommonStringLiterals.DB_COL_UPGRADE_REQUIRED + "] = 0, " + CommonStringLiterals.DB_COL_PIF_UPGRADE_REQUIRED + "=1;", oConnection) { CommandTimeout = DBCommandTimeout };

                                oCommand.ExecuteNonQuery();
                                oCommand.Dispose();

                                // Close the connection.
                                oConnection.Close();
                            }
                        }
                        catch (UnauthorizedAccessException Oex)
                        {
                            // These rethrown exceptions are caught by the outer catch below and
                            // only logged. The method itself does not pass them to its caller.
                            throw new Exception(RAMVGlobals.UnauthorizedAccessToDatabase, Oex);
                        }
                        catch (SqlException Oex)
                        {
                            throw new Exception(RAMVGlobals.ErrorFindingSQLServer, Oex);
                        }
                        catch (InvalidOperationException Oex)
                        {
                            throw Oex;
                        }
                        catch (Exception Oex)
                        {
                            throw Oex;
                        }
                    }
                }
                catch (Exception Oex)
                {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(Oex, "Run_All_Pif_Upgradeation()", "Exception while getting the pif data: ");
                }
                finally
                {
                    // Pass requires a successful select and every listed panel upgraded. With zero
                    // rows both counts are 0, so the stage passes.
                    if (!bPanelSelectFailed && m_iSuccessCount == m_iTotalPifUpgradeRequiredCount)
                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Pass, RAMVGlobals.Unknown);
                    else
                        UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Fail, RAMVGlobals.Unknown);

                    // Failures are recomputed from the total. For example, 5 panels with 3
                    // successes give 2 failures, including panels whose pass threw before being
                    // counted.
                    m_iFailedCount = m_iTotalPifUpgradeRequiredCount - m_iSuccessCount;

                    UpdateSummaryLabelText(m_iOperation, UpgradeStage.UpdatePif, string.Format("{0}  Failed: {1}", sPifUpgrade_ProgressText, m_iFailedCount.ToString()));
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus((string.Format("{0} : Successful PIF upgradation =  {1}", sPifUpgrade_ProgressText, System.Convert.ToString(m_iSuccessCount))));
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus((string.Format("{0} : Failed PIF upgradation =  {1}", sPifUpgrade_ProgressText, System.Convert.ToString(m_iFailedCount))));

                    // m_iPifUpgradeResult is set only here, after every path through the try.
                    if (m_iFailedCount == 0 && !bPanelSelectFailed)
                    {
                        m_iPifUpgradeResult = ((int)RAMVGlobals.InstallationResult.PASS);
                    }
                    else
                    {

                        m_iPifUpgradeResult = ((int)RAMVGlobals.InstallationResult.FAIL);
                    }
                }
            }
        }
        /// <summary>
        /// Async void because it handles a form event. In automation mode the database operations
        /// are awaited before any tab switching.
        /// </summary>
        private async void UpgradePanel_Shown(object sender, EventArgs e)
        {
            if (Automation)
            {
                await RunDBOperations();
            }
            if (ShowCloudConnectivity)
            {
                if (tbMasterConfig.Contains(tbpConnectivity))
                {
                    tbMasterConfig.SelectTab(tbpConnectivity.Name);
                    // Contains searches all descendants, so it finds the nested CBS page inside
                    // tbConnectivity as well.
                    if (tbMasterConfig.Contains(tbpCBS))
                    {
                        tbConnectivity.SelectTab(tbpCBS.Name);
                    }
                }
                // The flag is cleared even when the connectivity tab is absent, so the switch is
                // attempted at most once per request.
                ShowCloudConnectivity = false;
            }
        }
        #endregion
    }
}
