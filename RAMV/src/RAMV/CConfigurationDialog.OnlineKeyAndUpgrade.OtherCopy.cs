/*
 * Saves the online service key and pairs it with the local identifier through a remote service. It
 * also reads license availability into a label, runs a SQL Server backup command and starts a
 * manual database upgrade. SaveOnlineServiceKey compares the text box with onlineservice_key, the
 * last paired key. It validates long keys, pings the service, pairs, then saves the RPSManager
 * record and writes registry flags; when a step rejects the key, the previous key is put back in
 * the box. Backup turns failures into exceptions with resource messages. Perform_InstallUpgrade_DB
 * holds m_bDatabaseUpgradeInProgress and disables controls for the whole awaited upgrade.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Management;
using System.Media;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ConfigurationSettings;
using Bosch.CertMakerComponent.Api;
using RPSConfigService.DAL.BO;
using RAMVControls;
using RalsaRa;
using RPSEncryption;
using Newtonsoft.Json;
using System.Net.Http;
using Bosch.PanelConfig.Interfaces;
using RpsLightSystemInfoServices;
using RAMV.UTIL;
using RAMV.SystemPropertiesInfo;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using RAMV.Properties;
using static RpsLightSystemInfoServices.PifUtility;
using System.Runtime.CompilerServices;
using System.Reflection;
using DatabaseManager;
using DataStorage;
using System.Collections.Concurrent;
using Bosch.CertMakerComponent.CustomControl;
using System.Diagnostics.Eventing.Reader;
using NET_RpsTLB;
using System.Runtime.ConstrainedExecution;


namespace RAMV
{
    public partial class CConfigurationDialog : Form
    {
        /// <summary>
        /// reg_data only decides which of two values is written to the registry value at the end;
        /// that write happens in both the normal and the exception path, whatever the pairing
        /// result.
        /// </summary>
        private async Task SaveOnlineServiceKey(bool reg_data)
        {
            RPSManager objRPSManager;
            string sOnlineServiceKey;

            try
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    sOnlineServiceKey = txt_customer_id.Text.Trim();
                    // A box that still shows the hint text counts as having no key.
                    if (sOnlineServiceKey == "<online service key hint>")
                    {
                        sOnlineServiceKey = string.Empty;
                    }

                    objRPSManager = RPSManager.GetInstance();
                    // This must be set before the service handler is built further down, because
                    // the handler takes its key from this property.
                    objRPSManager.OnlineServiceKey = sOnlineServiceKey;

                    // Pairing is tried only when the entered key differs from the last paired key;
                    // an unchanged key goes straight to the registry write below.
                    if (onlineservice_key != sOnlineServiceKey)
                    {
                        if (string.IsNullOrEmpty(sOnlineServiceKey))
                        {
                            // Clearing a key that was paired is reported as a failed pairing and
                            // the old key is put back; clearing when no key was paired does
                            // nothing.
                            if (!string.IsNullOrEmpty(onlineservice_key))
                            {
                                txt_customer_id.Text = onlineservice_key;
                                CMessageBox.Show(m_oResourceManger.GetResourceString("<pairing failed key>", "<pairing failed message>") + System.Environment.NewLine + m_oResourceManger.GetResourceString("<pairing failed details key>", "<pairing failed details>"), "<message caption>", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.Cursor = Cursors.Arrow;
                            }
                        }
                        else if (!NetworkTest.CheckInternetavailability())
                        {
                            txt_customer_id.Text = onlineservice_key;
                            CMessageBox.Show(m_oResourceManger.GetResourceString("<no internet key>", "<no internet message>"), "<message caption>");
                        }
                        else
                        {
                            // Only keys longer than 256 characters need the extra ValidateOST
                            // check. For example, a 300-character key must pass it, while a
                            // 256-character key skips it.
                            if (sOnlineServiceKey.Length > 256)
                            {
                                if (!await ValidateOST())
                                {
                                    txt_customer_id.Text = onlineservice_key;
                                    this.Cursor = Cursors.Arrow;
                                    // Returning here still runs the finally block, but it skips
                                    // the registry write after the pairing branch.
                                    return;
                                }

                                // A non-empty m_SapCompanyID at this point becomes both the
                                // customer and the dealer ID that are saved with the record on
                                // success.
                                if (!string.IsNullOrEmpty(m_SapCompanyID))
                                {
                                    objRPSManager.CustomerID = m_SapCompanyID;
                                    objRPSManager.DealerID = m_SapCompanyID;
                                }
                            }

                            RPSManagerServiceHandler objServiceHandler = new RPSManagerServiceHandler(objRPSManager.OnlineServiceKey);
                            // The service must answer the ping before pairing is tried; otherwise
                            // the old key goes back in the box and an unreachable message is
                            // shown.
                            if (objServiceHandler.PingRPSManagerSVC())
                            {
                                this.Cursor = Cursors.WaitCursor;
                                if (objServiceHandler.PairOSKwithRPSGuid(objRPSManager.RPSIdentifier, objRPSManager.OnlineServiceKey))
                                {
                                    // The mapped flag is saved with the record before the success
                                    // message. onlineservice_key is updated after it, so later
                                    // calls compare against the newly paired key.
                                    objRPSManager.OSKMapped = true;
                                    CDatabaseManager.GetInstance().SetRecord(DataType.RPSManager, objRPSManager);
                                    CMessageBox.Show(m_oResourceManger.GetResourceString("<pairing success key>", "<pairing success message>") + System.Environment.NewLine + m_oResourceManger.GetResourceString("<pairing success details key>", "<pairing success details>"), "<message caption>", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    onlineservice_key = sOnlineServiceKey;

                                    try
                                    {
                                        RegistryKey objKeyFlag = Registry.LocalMachine.OpenSubKey("<registry key path>", true);
                                        if (objKeyFlag != null)
                                        {
                                            // Stores whether the paired key is the long form (more
                                            // than 256 characters). A failure here is swallowed,
                                            // so it cannot reach the outer catch, which would
                                            // reset the text box after a successful pairing.
                                            objKeyFlag.SetValue("<long key value name>", onlineservice_key.Length > 256);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    this.Cursor = Cursors.Arrow;

                                    DataTable dtDealerInfo = CDatabaseManager.GetInstance().GetDataTable(TableType.RSCDealerInfo);
                                    CRASDealerInfoData objDealerInfo = CRASDealerInfoData.Create();
                                    if (dtDealerInfo != null)
                                    {
                                        // Only row 0 is used, so the table must hold at least one
                                        // row when it is not null. An empty table throws here, and
                                        // the outer catch logs the error. The stored
                                        // customer ID is cleared after pairing.
                                        objDealerInfo.LoadData(dtDealerInfo.Rows[0]);
                                        objDealerInfo.CustomerID = string.Empty;
                                        CDatabaseManager.GetInstance().SetRecord(DataType.RSCDealer, objDealerInfo);
                                    }

                                    // Keys of 256 characters or fewer clear the dynamic credential
                                    // values held by CredentialServiceHandler; long keys leave
                                    // them untouched.
                                    if (sOnlineServiceKey.Length <= 256)
                                    {
                                        CredentialServiceHandler.dynamic_azure_url = string.Empty;
                                        CredentialServiceHandler.dynamic_client_id = string.Empty;
                                        CredentialServiceHandler.dynamic_client_secret = string.Empty;
                                    }
                                }
                                else
                                {
                                    txt_customer_id.Text = onlineservice_key;
                                    CMessageBox.Show(m_oResourceManger.GetResourceString("<pairing failed key>", "<pairing failed message>") + System.Environment.NewLine + m_oResourceManger.GetResourceString("<pairing failed details key>", "<pairing failed details>"), "<message caption>", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.Cursor = Cursors.Arrow;
                                }
                            }
                            else
                            {
                                txt_customer_id.Text = onlineservice_key;
                                CMessageBox.Show(m_oResourceManger.GetResourceString("<service unreachable key>", "<service unreachable message>"), "<message caption>");
                            }
                        }
                    }

                    // Reached after every branch except the early return, including when the key
                    // did not change.
                    RegistryKey objKey = Registry.LocalMachine.OpenSubKey("<registry key path>", true);
                    if (objKey != null)
                    {
                        if (reg_data)
                        {
                            objKey.SetValue("<registry value name>", "<registry value enabled>");
                        }
                        else
                        {
                            objKey.SetValue("<registry value name>", "<registry value disabled>");
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any exception puts the previous key back in the box and is logged. The
                    // registry write is then repeated in its own guarded block, so a second
                    // failure there is ignored.
                    txt_customer_id.Text = onlineservice_key;
                    RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(exception, "CConfigurationDialog", "SaveOnlineServiceKey");
                    try
                    {
                        RegistryKey objKey = Registry.LocalMachine.OpenSubKey("<registry key path>", true);
                        if (objKey != null)
                        {
                            objKey.SetValue("<registry value name>", reg_data ? "<registry value enabled>" : "<registry value disabled>");
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            finally
            {
                // Resets the cursor to Default whatever Arrow or WaitCursor value the branches
                // set.
                this.Cursor = Cursors.Default;
                // An empty box gets the hint text back, matching the check at the start of this
                // method.
                if (string.IsNullOrEmpty(txt_customer_id.Text))
                {
                    txt_customer_id.Text = "<online service key hint>";
                }
            }
        }

        private async Task FetchLicenseStatus()
        {
            try
            {
                RPSLicensing.ThalesHandler objThalesHandler = new RPSLicensing.ThalesHandler("<licensing handler argument>");
                // The validation runs on a thread-pool task, and its result is waited for here, so
                // the calling thread blocks until it returns.
                long lResult = Task.Run(() => objThalesHandler.ValidateLicenseAsync()).GetAwaiter().GetResult();
                LicenseStatusFetched = true;
                // Only a result of 0 means available; any other value, for example 5, shows the
                // unavailable text.
                string sLicenseStatus = lResult == 0L ? "<license available>" : "<license unavailable>";

                // When called off the UI thread, the label is updated through Invoke, because
                // controls must be changed on the thread that owns them.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => lblLicenseAvailable.Text = sLicenseStatus));
                }
                else
                {
                    lblLicenseAvailable.Text = sLicenseStatus;
                }
            }
            catch (Exception exception)
            {
                // A failure marks the status as not fetched and shows the unavailable text.
                LicenseStatusFetched = false;

                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => lblLicenseAvailable.Text = "<license unavailable>"));
                }
                else
                {
                    lblLicenseAvailable.Text = "<license unavailable>";
                    RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(exception, "<license log source>", "<license log message>");
                }
            }
        }

        private async Task Backup(string sDatabaseName, string sBackupFileName, string sMasterSQLConn)
        {
            string sSqlBackupQuery;

            // The database name and file name are inserted by string.Format into the query text
            // from resources, so the query shape depends on that resource.
            sSqlBackupQuery = string.Format(Resource.Backup_Sql_Query, sDatabaseName, sBackupFileName);

            using (SqlConnection objBackupDestinationConnection = new SqlConnection(sMasterSQLConn))
            {
                SqlCommand objBackupCommand = new SqlCommand();
                try
                {
                    objBackupCommand = new SqlCommand(sSqlBackupQuery);

                    objBackupCommand.Connection = objBackupDestinationConnection;

                    // DBCommandTimeout limits how long the backup statement may run before the
                    // command fails.
                    objBackupCommand.CommandTimeout = this.DBCommandTimeout;

                    //Used to get the progress of the initialization of each table/view/SP
                    m_sbBackupProgress = new StringBuilder();

                    // The handler is attached before the command runs, so informational messages
                    // the server sends during the backup reach OnInfoMessageBackup.
                    objBackupDestinationConnection.InfoMessage += new SqlInfoMessageEventHandler(OnInfoMessageBackup);

                    if (objBackupCommand.Connection.State == ConnectionState.Closed)
                    {
                        await objBackupCommand.Connection.OpenAsync();
                    }

                    await objBackupCommand.ExecuteNonQueryAsync();

                }
                catch (UnauthorizedAccessException objUAE)
                {
                    // Each failure kind is wrapped in a new Exception whose message comes from
                    // resources, with the original kept as the inner exception.
                    throw new Exception(Resource.Backup_UnauthorizedAccessException, objUAE);
                }
                catch (SqlException objSQLException)
                {
                    throw new Exception(Resource.Backup_SqlException, objSQLException);
                }
                catch (InvalidOperationException objIOE)
                {
                    // An InvalidOperationException is rethrown unchanged rather than wrapped.
                    throw;
                }
                catch (Exception objException)
                {
                    // The general message is formatted with the database name.
                    throw new Exception(string.Format(Resource.Backup_Exception, sDatabaseName), objException);
                }
                finally
                {
                    // The connection is closed whether the backup succeeds or throws.
                    objBackupDestinationConnection.Close();
                }
            }
        }

        /// <summary>
        /// As an async void method, it cannot be awaited by callers. Exceptions from
        /// UpgradeDatabase are caught here and written to the installation log rather than passed
        /// on.
        /// </summary>
        public async void Perform_InstallUpgrade_DB()
        {
            // If credential validation fails, the method returns before the in-progress flag is
            // set or any control is disabled.
            if (checkDBCredentialsValidation())
            {
                m_bDatabaseUpgradeInProgress = true;
            }
            else
            {
                return;
            }

            try
            {
                DisableControls(false);

                // Operation 1 selects the labels that the three UpdateSummaryLabelText calls set
                // to the backup, upgrade-script and PIF progress texts before the upgrade starts.
                m_iOperation = 1;

                HideLastActivitySummaryRelatedControls();

                UpdateSummaryLabelText(m_iOperation, UpgradeStage.Backup, sBackup_ProgressText);
                UpdateSummaryLabelText(m_iOperation, UpgradeStage.UpgradeScript, sUpgradeScript_ProgressText);
                UpdateSummaryLabelText(m_iOperation, UpgradeStage.UpdatePif, sPifUpgrade_ProgressText);


                await UpgradeDatabase(UpgradeMode.Manual);
            }
            catch (Exception oException)
            {
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(oException, m_oResourceManger.GetResourceString(RAMVResourceString.UpgradeLogFileName), m_oResourceManger.GetResourceString(RAMVResourceString.UpgradeExceptionMessage1));
            }
            //do not place any caption method here, needs to be placed in respective exception cases.
            finally
            {
                // The flag is cleared and the controls are enabled again after the upgrade
                // finishes or fails.
                m_bDatabaseUpgradeInProgress = false;
                DisableControls(true);
            }
        }
    }
}
