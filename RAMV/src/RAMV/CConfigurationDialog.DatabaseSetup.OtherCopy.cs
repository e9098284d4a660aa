/*
 * Handles part of a settings dialog: it turns the OK and Apply buttons on or off as fields change,
 * saves and restores data grid column widths in user config registry keys, fills the COM port
 * list, and creates, backs up and restores a SQL Server database. CreateDatabase runs a creation
 * statement over a server-level connection, then runs a script file through ExecuteSql over a
 * connection to the new database, then loads default DAT file rows through
 * WriteDefaultDATFileInDatabase, and may start an external helper program. After the script
 * succeeds, CheckDBPermissionForUnattended looks up a local directory account and writes a
 * permission flag to the registry. The backup and restore methods send server info messages to
 * StringBuilder fields through InfoMessage handlers, and the class-level values DBCommandTimeout,
 * DBRetryCount and IsUpgradeDatabase are shared with other members of the class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Threading;
using Microsoft.Win32;
using System.IO;
using System.Security.AccessControl;
using System.DirectoryServices;
using System.Security.Principal;
using Bosch.Core;
using Timer = System.Windows.Forms.Timer;
using System.Diagnostics;
using System.Threading.Tasks;
using CefSharp;
using RAMV.Common;
using RAMV.GlobalSettings;
namespace RAMV
{
    public partial class CConfigurationDialog : System.Windows.Forms.Form
    {
        //For disabling timeout control set
        private void chkInactivityDisable_CheckedChanged(object sender, EventArgs e) {
            // Ticking the box locks both timeout inputs so they cannot be edited, and unticking
            // unlocks them.
            if (chkInactivityDisable.Checked) {
                txtDisconnectIn.Enabled = false;
                txtDisconnectTimeout.Enabled = false;
            }
            else {
                txtDisconnectIn.Enabled = true;
                txtDisconnectTimeout.Enabled = true;
            }
            // e is a plain EventArgs here, so this calls the Data_Changed overload that takes
            // EventArgs, not the ItemCheckEventArgs overload below.
            Data_Changed(sender, e);
        }
        // Dealer information event sender methods
        private void OnRadioButtonChange(object sender, EventArgs e) {
            // Sets the dealer-info dirty flag and enables Apply in a single step, so any radio
            // button change counts as an unsaved edit.
            m_bDirtyDealerInfo = true;
            btnApply.Enabled = true;
        }
        /// <summary>
        /// Overload for item-check events. It only enables Apply and sets no dirty flag.
        /// </summary>
        private void Data_Changed(object sender, ItemCheckEventArgs e) {
            btnApply.Enabled = true;
        }
        public bool Restart
        {
            get { return m_bRestart; }
            set { m_bRestart = value; }
        }

        public bool TabPageVisiblity
        {
            get { return m_bVisibility; }
            set { m_bVisibility = value; }
        }
        public bool LogoutApp
        {
            // There is no setter, so callers can only read m_bLogoutApp and only the class itself
            // can change it.
            get { return m_bLogoutApp; }
        }
        //Check if Datalock tab Enabled from registry
        public bool ShowDataLockTab()
        {
            // CreateSubKey opens the application key, or creates it when it is absent. Any nonzero
            // integer stored in DataLock returns true. If the value is missing, GetValue returns
            // null and ToString throws, and text that is not an integer makes int.Parse throw, so
            // callers get an exception rather than false. LoadScreenSettings and
            // SaveScreenSettings both call this.
            if (int.Parse(Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath).GetValue("DataLock").ToString()) != 0)
            {
                return true;
            }
            return false;
        }
        //Database Tab Changed
        private void FileLocationsTabChanged(object sender, EventArgs e) {
            // The fields are trimmed before the comparison. OK and Apply are turned off when the
            // database name or the server name equals the text from buildstr(1,1), or when SQL
            // authentication (index 1) is chosen and the user name equals it. Otherwise both
            // buttons are turned on and the file-location section is marked dirty.
            if (txtDatabaseName.Text.Trim() == RampvHelper.Get(build2.buildstr(1,1)) ||
                cboSQLServerName.Text.Trim() == RampvHelper.Get(build2.buildstr(1,1))||
                ((cboAuthentication.SelectedIndex == 1) && (txtUserName.Text.Trim() == RampvHelper.Get(build2.buildstr(1,1)))))
            {
                btnOk.Enabled = false;
                btnApply.Enabled = false;
            }
            else
            {
                btnApply.Enabled = true;
                m_bDirtyFileLocation = true;
                btnOk.Enabled = true;
            }

            // This runs in both branches, so every edit on this tab hides the last-activity
            // summary controls and turns off Upgrade.
            HideLastActivitySummaryRelatedControls();
            btnUpgrade.Enabled = false;
        }
        public string LoggedUser
        {
            get
            {
                return m_sLoggedUserName;
            }
            set
            {
                m_sLoggedUserName = value;
            }
        }

        public string LoggedOperatorGUID
        {
            get
            {
                return m_sLoggedOperatorGUID;
            }
            set
            {
                m_sLoggedOperatorGUID = value;
            }
        }
        /// <summary>
        /// Restores the saved column widths for each grid the operator may open, as decided by
        /// oSecuritySettings. Each width is read from a per-grid section, under a key made of a
        /// shared prefix plus the column index (for example prefix + "2" for the third column),
        /// with a default text passed as the third argument. A value of -1 keeps the designer
        /// width. Non-numeric text makes int.Parse throw, and nothing in this method catches it.
        /// </summary>
        private void LoadScreenSettings()
        {
            //Security Log
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.SecurityLog))
            {
                // Only TableStyles[0] is used, so each grid must have at least one table style or
                // this indexing throws.
                for (int i = 0; i < dgSecurity.TableStyles[0].GridColumnStyles.Count; i++)
                {
                    int lWidth = int.Parse(CGlobalSettings.ReadUserConfigRegKey(RampvHelper.Get(build2.buildstr(28,54)), RampvHelper.Get(build2.buildstr(29,52)) + i.ToString(), RampvHelper.Get(build2.buildstr(30,53))));
                    if (lWidth != -1)
                    {
                        dgSecurity.TableStyles[0].GridColumnStyles[i].Width = lWidth;
                    }
                }
                // Runs after the loop, so it acts on the widths just restored. The modem and UOM
                // modem grids pass false where the others pass true.
                dgSecurity.SetLastColumnMaxSize(true);
            }
            //MODEM
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.Modem))
            {
                for (int i = 0; i < dgModem.TableStyles[0].GridColumnStyles.Count; i++)
                {
                    int lWidth = int.Parse(CGlobalSettings.ReadUserConfigRegKey(RampvHelper.Get(build2.buildstr(25,61)), RampvHelper.Get(build2.buildstr(29,52)) + i.ToString(), RampvHelper.Get(build2.buildstr(30,53))));
                    if (lWidth != -1)
                    {
                        dgModem.TableStyles[0].GridColumnStyles[i].Width = lWidth;
                    }
                }
                dgModem.SetLastColumnMaxSize(false);
            }

            //Encryption
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.Encryption))
            {
                for (int i = 0; i < dgEncryption.TableStyles[0].GridColumnStyles.Count; i++)
                {
                    int lWidth = int.Parse(CGlobalSettings.ReadUserConfigRegKey(RampvHelper.Get(build2.buildstr(31,63)), RampvHelper.Get(build2.buildstr(29,52)) + i.ToString(), RampvHelper.Get(build2.buildstr(30,53))));
                    if (lWidth != -1)
                    {
                        dgEncryption.TableStyles[0].GridColumnStyles[i].Width = lWidth;
                    }
                }
                dgEncryption.SetLastColumnMaxSize(true);
            }

            //Datalock Log
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.DatalockLog) && ShowDataLockTab())
            {
                // The Datalock grid also needs the registry DataLock flag from ShowDataLockTab,
                // the same gate SaveScreenSettings uses, so its widths are read and written under
                // matching conditions.
                for (int i = 0; i < dgDatalock.TableStyles[0].GridColumnStyles.Count; i++)
                {
                    int lWidth = int.Parse(CGlobalSettings.ReadUserConfigRegKey(RampvHelper.Get(build2.buildstr(25,60)), RampvHelper.Get(build2.buildstr(29,52)) + i.ToString(), RampvHelper.Get(build2.buildstr(30,53))));
                    if (lWidth != -1)
                    {
                        dgDatalock.TableStyles[0].GridColumnStyles[i].Width = lWidth;
                    }
                }
                dgDatalock.SetLastColumnMaxSize(true);
            }
            // US627134
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.ModemUOM) && GlobalSettings.CUOMSettings.bShowUOM)
            {
                // The UOM modem grid additionally needs CUOMSettings.bShowUOM to be true.
                for (int i = 0; i < dgUOMModem.TableStyles[0].GridColumnStyles.Count; i++)
                {
                    int lWidth = int.Parse(CGlobalSettings.ReadUserConfigRegKey(RampvHelper.Get(build2.buildstr(26, 1969)), RampvHelper.Get(build2.buildstr(29, 52)) + i.ToString(), RampvHelper.Get(build2.buildstr(30, 53))));
                    if (lWidth != -1)
                    {
                        dgUOMModem.TableStyles[0].GridColumnStyles[i].Width = lWidth;
                    }
                }
                dgUOMModem.SetLastColumnMaxSize(false);
            }
            // US732458-FIrmware File Transfer
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.Firmware))
            {
                for (int i = 0; i < dgFirmwareFiles.TableStyles[0].GridColumnStyles.Count; i++)
                {
                    int lWidth = int.Parse(CGlobalSettings.ReadUserConfigRegKey(RampvHelper.Get(build2.buildstr(22, 65)), RampvHelper.Get(build2.buildstr(29, 52)) + i.ToString(), RampvHelper.Get(build2.buildstr(30, 53))));
                    if (lWidth != -1)
                    {
                        dgFirmwareFiles.TableStyles[0].GridColumnStyles[i].Width = lWidth;
                        // After its saved width is applied, the firmware column whose MappingName
                        // equals the buildstr(2,66) text is forced to width 0, so it stays
                        // collapsed whatever width was stored. This only happens when a saved
                        // width other than -1 was found.
                        if (dgFirmwareFiles.TableStyles[0].GridColumnStyles[i].MappingName == RampvHelper.Get(build2.buildstr(2, 66)))
                        {
                            dgFirmwareFiles.TableStyles[0].GridColumnStyles[i].Width = 0;
                        }
                    }
                }
                dgFirmwareFiles.SetLastColumnMaxSize(true);
            }

            // US737157 - VPN Info reports
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.VPNDetails))
            {
                for (int i = 0; i < dgVPNDetails.TableStyles[0].GridColumnStyles.Count; i++)
                {
                    int lWidth = int.Parse(CGlobalSettings.ReadUserConfigRegKey(RampvHelper.Get(build2.buildstr(28, 50)), RampvHelper.Get(build2.buildstr(29, 52)) + i.ToString(), RampvHelper.Get(build2.buildstr(30, 53))));
                    if (lWidth != -1)
                    {
                        dgVPNDetails.TableStyles[0].GridColumnStyles[i].Width = lWidth;
                    }
                }
                dgVPNDetails.SetLastColumnMaxSize(true);
            }
        }

        /// <summary>
        /// Mirrors LoadScreenSettings. Each column's current width is written as text under the
        /// same section and key names the load reads, behind the same permission gates, so a width
        /// saved here comes back on the next load. A null oSecuritySettings returns before anything
        /// is written.
        /// </summary>
        private void SaveScreenSettings()
        {
            //Securitylog screen
            if (oSecuritySettings == null)
                return;

            // The security grid is the only block without try/catch, so a registry write failure
            // here propagates to the caller and skips the remaining grids.
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.SecurityLog))
            {
                for (int i = 0; i < dgSecurity.TableStyles[0].GridColumnStyles.Count; i++)
                {
                    CGlobalSettings.WriteUserConfigRegKey(RampvHelper.Get(build2.buildstr(28,54)), RampvHelper.Get(build2.buildstr(29,52)) + i.ToString(), dgSecurity.TableStyles[0].GridColumnStyles[i].Width.ToString());
                }
            }
            //Modem Screen
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.Modem))
            {
                // Failures for this grid and for every grid below are swallowed one block at a
                // time, so one grid failing does not stop the others from being saved.
                try
                {
                    for (int i = 0; i < dgModem.TableStyles[0].GridColumnStyles.Count; i++)
                    {
                        CGlobalSettings.WriteUserConfigRegKey(RampvHelper.Get(build2.buildstr(25,61)), RampvHelper.Get(build2.buildstr(29,52)) + i.ToString(), dgModem.TableStyles[0].GridColumnStyles[i].Width.ToString());
                    }
                }
                catch
                {
                }
            }

            //Encryption
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.Encryption))
            {
                try
                {
                    for (int i = 0; i < dgEncryption.TableStyles[0].GridColumnStyles.Count; i++)
                    {
                        CGlobalSettings.WriteUserConfigRegKey(RampvHelper.Get(build2.buildstr(31,63)), RampvHelper.Get(build2.buildstr(29,52)) + i.ToString(), dgEncryption.TableStyles[0].GridColumnStyles[i].Width.ToString());
                    }
                }
                catch
                {
                }
            }

            //datalock log
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.DatalockLog) && ShowDataLockTab())
            {
                try
                {
                    for (int i = 0; i < dgDatalock.TableStyles[0].GridColumnStyles.Count; i++)
                    {
                        CGlobalSettings.WriteUserConfigRegKey(RampvHelper.Get(build2.buildstr(25,60)), RampvHelper.Get(build2.buildstr(29,52)) + i.ToString(), dgDatalock.TableStyles[0].GridColumnStyles[i].Width.ToString());
                    }
                }
                catch
                {
                }
            }
            // US627134
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.ModemUOM) && GlobalSettings.CUOMSettings.bShowUOM)
            {
                try
                {
                    for (int i = 0; i < dgUOMModem.TableStyles[0].GridColumnStyles.Count; i++)
                    {
                        CGlobalSettings.WriteUserConfigRegKey(RampvHelper.Get(build2.buildstr(26, 1969)), RampvHelper.Get(build2.buildstr(29, 52)) + i.ToString(), dgUOMModem.TableStyles[0].GridColumnStyles[i].Width.ToString());
                    }
                }
                catch
                {
                }
            }
            // US732458-FIrmware File Transfer
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.Firmware))
            {
                try
                {
                    for (int i = 0; i < dgFirmwareFiles.TableStyles[0].GridColumnStyles.Count; i++)
                    {
                        CGlobalSettings.WriteUserConfigRegKey(RampvHelper.Get(build2.buildstr(22, 65)), RampvHelper.Get(build2.buildstr(29, 52)) + i.ToString(), dgFirmwareFiles.TableStyles[0].GridColumnStyles[i].Width.ToString());
                    }
                }
                catch
                {
                }
            }

            // US737157 - VPN Info reports
            if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.VPNDetails))
            {
                try
                {
                    for (int i = 0; i < dgVPNDetails.TableStyles[0].GridColumnStyles.Count; i++)
                    {
                        CGlobalSettings.WriteUserConfigRegKey(RampvHelper.Get(build2.buildstr(28, 50)), RampvHelper.Get(build2.buildstr(29, 52)) + i.ToString(), dgVPNDetails.TableStyles[0].GridColumnStyles[i].Width.ToString());
                    }
                }
                catch
                {
                }
            }
        }

        private void AddComPorts()
        {
            //Fill with available ports
            for (int i = 1; i <= 16; i++)
            {
                // Builds the items from the buildstr(1,57) prefix plus the numbers 1 to 16,
                // without checking which ports exist on the machine. Items are appended, so a
                // second call adds duplicates.
                string sPort = RampvHelper.Get(build2.buildstr(1, 57)) + i.ToString();
                cmbCommunicationsPort.Items.Add(sPort);
            }
        }

        private void chkAutoSave_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        #region . Database Creation .
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Clearing first keeps repeated clicks from piling up duplicate server names before
            // every name returned by SqlServerInfo.Seek is added.
            cboSQLServerName.Items.Clear();
            foreach (SqlServerInfo info in SqlServerInfo.Seek())
            {
                cboSQLServerName.Items.Add(info.ServerName);
            }
        }
        private void btnCreate_Click(object sender, EventArgs e)
        {
            // If checkDBCredentialsValidation fails, the method returns before any SQL runs.
            if (!checkDBCredentialsValidation())
            {
                return;
            }
            // Clears IsUpgradeDatabase so the create path does not run as an upgrade. The
            // isDatabaseCreated result is not used by this handler.
            IsUpgradeDatabase = false;
            bool isDatabaseCreated = true;
            this.CreateDatabase(false, ref isDatabaseCreated);
        }

        /// <summary>
        /// bAutomatic only suppresses the success message box. isDatabaseCreated ends true when no
        /// exception escapes the try block and false when one is caught. The validation returns
        /// below leave it unchanged, so callers should set it before the call.
        /// </summary>
        public void CreateDatabase(bool bAutomatic, ref bool isDatabaseCreated)
        {
            //Create Database
            SqlConnection elevateConn = null;
            SqlCommand scmdExecuteSQL = null;
            try
            {
                string strConn = string.Empty;

                // The checks run in order: server name, then user name (SQL authentication only),
                // then database name. The first one that fails shows its message and returns.
                if (cboSQLServerName.Text.Trim() == RampvHelper.Get(build2.buildstr(1,1)))
                {
                    UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceFileIDs.BlankSQLServerNameStringId, RampvHelper.Get(build2.buildstr(40,140))), m_oResourceManger.GetResourceString(ResourceFileIDs.ModifyConnStringMessageBoxCaptionStringId, RampvHelper.Get(build2.buildstr(40,141))), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (cboAuthentication.SelectedIndex == 1 && txtUserName.Text.Trim() == RampvHelper.Get(build2.buildstr(1,1)))
                {
                    UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceFileIDs.BlankUserNameStringId, RampvHelper.Get(build2.buildstr(40,142))), m_oResourceManger.GetResourceString(ResourceFileIDs.ModifyConnStringMessageBoxCaptionStringId, RampvHelper.Get(build2.buildstr(40,141))), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (txtDatabaseName.Text.Trim() == RampvHelper.Get(build2.buildstr(1,1)))
                {
                    UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceFileIDs.BlankDatabaseStringId, RampvHelper.Get(build2.buildstr(40,143))), m_oResourceManger.GetResourceString(ResourceFileIDs.ModifyConnStringMessageBoxCaptionStringId, RampvHelper.Get(build2.buildstr(40,141))), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                string sMasterSQlConn = RampvHelper.Get(build2.buildstr(1,1));
                // Index 1 means SQL authentication, and the server, user and password are each put
                // through the buildstr(5,29) → buildstr(1,1) replacement before they are joined.
                // Any other index builds a Windows authentication string. This first connection
                // names no database, because the new one does not exist yet.
                if (cboAuthentication.SelectedIndex == 1)//SQL Authentication
                {
                    sMasterSQlConn = RampvHelper.Get(build2.buildstr(2,16)) + cboSQLServerName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(8,17)) + txtUserName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(6,21)) + txtPassword.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(6,22));
                }
                else//Windows Authentication
                {
                    sMasterSQlConn = RampvHelper.Get(build2.buildstr(2,16)) + cboSQLServerName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(9,23));

                }

                //Create the database

                string strDatabaseConn = RampvHelper.Get(build2.buildstr(32,69));
                // Every occurrence of the buildstr(0,1) text in the creation template is replaced
                // by the trimmed database name.
                strDatabaseConn = strDatabaseConn.Replace(RampvHelper.Get(build2.buildstr(0,1)), txtDatabaseName.Text.Trim());

                //to Upgrade the Database we will first Create Empty Database and Then populate it with Create script
                {
                    // The creation statement runs once and its connection is closed here.
                    // elevateConn is then reassigned, so the catch and finally blocks only see the
                    // second connection.
                    elevateConn = new SqlConnection(sMasterSQlConn);
                    scmdExecuteSQL = new SqlCommand(strDatabaseConn, elevateConn);
                    scmdExecuteSQL.CommandTimeout = DBCommandTimeout;
                    scmdExecuteSQL.Connection.Open();
                    scmdExecuteSQL.ExecuteNonQuery();
                    scmdExecuteSQL.Connection.Close();
                    scmdExecuteSQL.Dispose();
                }

                //Create the connection string of the created DB
                if (cboAuthentication.SelectedIndex == 1)//SQL Authentication
                {
                    // The same pieces as before plus the buildstr(9,25) part and the database
                    // name, so the script below runs against the new database.
                    sMasterSQlConn = RampvHelper.Get(build2.buildstr(2,16)) + cboSQLServerName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(8,17)) + txtUserName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(6,21)) + txtPassword.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(9,25)) + txtDatabaseName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(6,22));
                }
                else//Windows Authentication
                {
                    sMasterSQlConn = RampvHelper.Get(build2.buildstr(2,16)) + cboSQLServerName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(9,25)) + txtDatabaseName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(9,23));
                }

                //To Upgrade Database with latest schema and data and default panel settings
                elevateConn = new SqlConnection(sMasterSQlConn);

                //Use the Create script as it creates all tables and insert all init database scripts.

                string CreatDatabaseFilePath = CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.SCRP_CREATEFILESFOLDER);
                // The script path is the create-files folder followed by a fixed file name text.
                CreatDatabaseFilePath = CreatDatabaseFilePath + RampvHelper.Get(build2.buildstr(11,31));

                // Both class fields are reset right before ExecuteSql runs the script file over
                // elevateConn. bret holds its success result.
                DBRetryCount = 0;
                IsUpgradeDatabase = false;
                bool bret = ExecuteSql(elevateConn, CreatDatabaseFilePath);

                try
                {
                    // The permission check runs only after the script succeeded. Its exceptions
                    // are swallowed so they cannot turn a finished creation into a failure.
                    if (bret)
                    {
                        CheckDBPermissionForUnattended(cboSQLServerName.Text, txtDatabaseName.Text, txtUserName.Text, txtPassword.Text, cboAuthentication.SelectedIndex.ToString());                 //check SQL permission 
                    }
                }
                catch (Exception)
                {
                }
                // The wait cursor is restored before any message box or helper process.
                Cursor.Current = Cursors.Default;
                //If upgraded Successfully
                if (bret == true) 
                {
                    //We need to do this bcoz it is running another query to get the data in same connection.
                    elevateConn.Open();

                    //Populate the init database values
                    scmdExecuteSQL = new SqlCommand(RampvHelper.Get(build2.buildstr(33,70)), elevateConn);
                    // Each row gives a panel type (column 0) and a DAT file name (column 1).
                    // WriteDefaultDATFileInDatabase opens its own connection from the database
                    // connection string for every row, while this reader stays open on
                    // elevateConn.
                    scmdExecuteSQL.CommandTimeout = DBCommandTimeout;
                    SqlDataReader reader = scmdExecuteSQL.ExecuteReader();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            //PanelType PanelFormat
                            string sPanelType = reader[0].ToString();
                            string sDatFileName = reader[1].ToString();

                            WriteDefaultDATFileInDatabase(sPanelType, sDatFileName, sMasterSQlConn);
                        }
                    }
                    // Closes the connection only after the reader loop has finished.
                    elevateConn.Close();
                    scmdExecuteSQL.Dispose();

                    //Message Display after upgrade
                    if (!bAutomatic)// this message box will not show for run time database creation it is caused problems during installation.
                        UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceFileIDs.DBCreateHeaderStringId, RampvHelper.Get(build2.buildstr(40,144))), m_oResourceManger.GetResourceString(ResourceFileIDs.DBCreateCaptionStringId, RampvHelper.Get(build2.buildstr(40,145))), MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Compares the first character of the REG_DATALOCK_INSTALLED value with the
                    // buildstr(13,35) text. A missing key, a missing value or an empty string
                    // throws here and lands in the catch, so isDatabaseCreated becomes false even
                    // though the database already exists.
                    if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CGlobalSettings.RegistryFolderPath, false).GetValue(CGlobalSettings.REG_DATALOCK_INSTALLED).ToString().Substring(0, 1).Equals(RampvHelper.Get(build2.buildstr(13,35))))//If it is 0 means Secure Version
                    {
                        string sPS = RampvHelper.Get(build2.buildstr(17,39));
                        string sArgument = RampvHelper.Get(build2.buildstr(1,1));

                        // The arguments are joined with the sPS separator in this order: data
                        // folder plus fixed text, server, database, user, password, authentication
                        // index, and bAutomatic as "True" or "False".
                        sArgument = CGlobalSettings.GetDataBaseFolder() + RampvHelper.Get(build2.buildstr(18,36)) + sPS + cboSQLServerName.Text.Trim() + sPS + txtDatabaseName.Text.Trim() + sPS + txtUserName.Text.Trim() + sPS + txtPassword.Text + sPS + cboAuthentication.SelectedIndex.ToString() + sPS + bAutomatic.ToString();

                        ProcessStartInfo myProcessStartInfo = new ProcessStartInfo(CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.SCRP_ROOTFOLDER) + RampvHelper.Get(build2.buildstr(19,37)));
                        myProcessStartInfo.RedirectStandardOutput = true;
                        myProcessStartInfo.RedirectStandardInput = true;
                        myProcessStartInfo.RedirectStandardError = true;
                        myProcessStartInfo.WindowStyle = ProcessWindowStyle.Normal;
                        myProcessStartInfo.UseShellExecute = false;
                        myProcessStartInfo.Arguments = sArgument;
                        // Waits 2 seconds once, then polls every 2 seconds until the helper exits.
                        // The calling thread is blocked the whole time, with no upper limit.
                        Process AutoUpdate = Process.Start(myProcessStartInfo);
                        AutoUpdate.WaitForExit(2000);

                        while (!AutoUpdate.HasExited)
                        {
                           Thread.Sleep(2000);
                        }
                    }
                }
                // Also reached when ExecuteSql returned false, because only a caught exception
                // sets the result to false.
                isDatabaseCreated = true;
            }
            catch (Exception exp)
            {
                isDatabaseCreated = false;
                //Close the connection if already opened
                if (elevateConn != null)
                {
                    elevateConn.Close();
                }
                if (scmdExecuteSQL != null)
                {
                    scmdExecuteSQL.Dispose();
                }
                Cursor.Current = Cursors.Default;
                // The original exception is wrapped as the inner exception of
                // DBChangeFailedException and shown through the CErrorLog singleton. Nothing is
                // rethrown, so callers learn of the failure only through isDatabaseCreated.
                ExceptionHandler.DBChangeFailedException dbChngeExp = new ExceptionHandler.DBChangeFailedException(m_oResourceManger.GetResourceString(ResourceFileIDs.DBConnectionErrorMsgId, RampvHelper.Get(build2.buildstr(40,146))), exp);

                DataBaseManager.CErrorLog.GetInstance().ShowMessage(dbChngeExp);
            }
            finally
            {
                //Close the connection if already opened
                if (elevateConn != null)
                {
                    // Closing an already closed SqlConnection does nothing, so repeating the
                    // cleanup after the catch does no harm.
                    elevateConn.Close();
                }
                if (scmdExecuteSQL != null)
                {
                    scmdExecuteSQL.Dispose();
                }
            }
        }

        private bool IsRPSsvcUserExists() {

            // The directory path is fixed text, then the machine name, then more fixed text. Find
            // looks up a child entry by name and schema class.
            DirectoryEntry directoryEntry = new DirectoryEntry(RampvHelper.Get(build2.buildstr(3,41)) + Environment.MachineName + RampvHelper.Get(build2.buildstr(15,42)));
            try
            {
                if (directoryEntry.Children.Find(RampvHelper.Get(build2.buildstr(12,40)), RampvHelper.Get(build2.buildstr(16,11))) != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex) {
                // Any exception from the lookup returns false, so a missing entry and an
                // unreachable directory both read as not present.
                return false;            
            }
        }
        private void CheckRPSSvcDatabasePermission() {
            try
            {
                string sServerName = cboSQLServerName.Text;
                string sDBName = txtDatabaseName.Text;
                string sUserName = txtUserName.Text;
                string sPassword = txtPassword.Text;
                int iSelectedIndex = cboAuthentication.SelectedIndex;
                // Builds its own connection string from the current form fields rather than from
                // values passed in by the caller.
                string sConnectionString = CGlobalSettings.GetServerDBConnectString(sServerName, sDBName, sUserName, sPassword, iSelectedIndex.ToString());

                string CheckServiceUserAccessQuery = RampvHelper.Get(build2.buildstr(4,43)) + Environment.MachineName + RampvHelper.Get(build2.buildstr(10,44));

                using (SqlConnection SQLConn = new SqlConnection(sConnectionString)) {
                    try {
                        SQLConn.Open();
                        // The (int) cast needs the count query to return an int. A null or other
                        // result type throws, and the inner catch logs it.
                        int userExists = (int) new SqlCommand(CheckServiceUserAccessQuery, SQLConn).ExecuteScalar();
                        if (userExists > 0) {
                            // A positive count stores the buildstr(13,35) value and a zero count
                            // stores the buildstr(14,0) value, each followed by an install-log
                            // line that includes the machine name.
                            UpdateRegistryDBPermissions(RampvHelper.Get(build2.buildstr(13,35)));
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(RampvHelper.Get(build2.buildstr(20,45)) + Environment.MachineName + RampvHelper.Get(build2.buildstr(21,46)));
                        }
                        else
                        {
                            UpdateRegistryDBPermissions(RampvHelper.Get(build2.buildstr(14,0)));
                            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(RampvHelper.Get(build2.buildstr(23,9)) + Environment.MachineName + RampvHelper.Get(build2.buildstr(21,46)));
                        }
                    }
                    catch (Exception ex) {
                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, RampvHelper.Get(build2.buildstr(42,160)), RampvHelper.Get(build2.buildstr(24,47)));
                    }
                    finally {
                        if (SQLConn != null) {
                            // The using block disposes the connection again, and disposing a
                            // SqlConnection twice is allowed.
                            SQLConn.Dispose();
                        }
                    }

                }
            }
            catch (Exception ex) {            }
        }
        
        private void CheckDBPermissionForUnattended(string sServerName, string sDBName, string sUserName, string sPassword, string sSQLMode) {
            try
            {
                // The database check runs only when the directory lookup finds the account. Any
                // exception is swallowed, so this method never fails for its caller.
                if (IsRPSsvcUserExists())
                {
                    CheckRPSSvcDatabasePermission();
                }
            }
            catch (Exception ex) { }
        }

        private void UpdateRegistryDBPermissions(string value) {
            try
            {
                // The key is opened writable. If the key is absent, nothing is written and nothing
                // is logged. Failures such as missing write access go to the install log instead
                // of propagating.
                RegistryKey oRegistryKey = Registry.LocalMachine.OpenSubKey(CGlobalSettings.REG_HUBCONFIG, true);
                if (oRegistryKey != null)
                {
                    oRegistryKey.SetValue(RampvHelper.Get(build2.buildstr(22,48)), value, RegistryValueKind.String);
                    oRegistryKey.Close();
                }
            }
            catch (Exception ex) {
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, RampvHelper.Get(build2.buildstr(42,160)), RampvHelper.Get(build2.buildstr(25,49)));
            }
        }

        /// <summary>
        /// Reads the whole DAT file from the temp DAT folder in code page 1252, then inserts a row
        /// made of the panel type, the file content and the file name. A missing file is skipped
        /// without error, so CreateDatabase moves on to the next row. Any other exception closes
        /// the connection and is rethrown, which in CreateDatabase sets isDatabaseCreated to false.
        /// </summary>
        public void WriteDefaultDATFileInDatabase(string sPanelType, string sDatFileName, string sSQLConnection)
        {
            SqlCommand oSqlCmd = null;
            SqlConnection oSqlConn = null;
            try
            {
                StreamReader oStreamReader = new StreamReader(CGlobalSettings.GetTempDATFolder() + sDatFileName, Encoding.GetEncoding(1252));
                string strDATLine = oStreamReader.ReadToEnd();
                //Replace single quote ' as '' to avoid inserten issues in query
                strDATLine = strDATLine.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1)));
                oStreamReader.Close();

                oSqlConn = new SqlConnection(sSQLConnection);
                oSqlConn.Open();

                //Insert the default DAT File.
                oSqlCmd = new SqlCommand(RampvHelper.Get(build2.buildstr(43,170)) + sPanelType + RampvHelper.Get(build2.buildstr(31,64)) + strDATLine + RampvHelper.Get(build2.buildstr(31,64)) + sDatFileName + RampvHelper.Get(build2.buildstr(34,71)), oSqlConn);

                // Each insert uses the same shared DBCommandTimeout as the other database
                // commands.
                oSqlCmd.CommandTimeout = DBCommandTimeout;
                oSqlCmd.ExecuteNonQuery();
                oSqlCmd.Dispose();
                oSqlConn.Close();
            }
            catch (FileNotFoundException)
            {
                //Ignore file not found exception
            }
            catch (Exception ex)
            {
                if (oSqlConn != null)
                    oSqlConn.Close();
                if (oSqlCmd != null)
                    oSqlCmd.Dispose();
                throw ex;
            }
        }

        #region . Backup/Restore database .

        public async Task BackupRPSDatabase(string sDatabaseName, string sMasterSQLConn, string sBackupFileName) {
            try {
                // If the credentials fail validation, an error is shown and the method returns
                // without a backup and without an exception.
                if (!checkDBCredentialsValidation())
                {
                    Common.RampvHelper.MessageBoxShowError(m_oResourceManger.GetResourceString(ResourceFileIDs.ModifyConnStringMessageBoxCaptionStringId));
                    return;
                }

                // Deletes any existing file at the target path before the backup is written.
                if (File.Exists(sBackupFileName)) {
                    File.Delete(sBackupFileName);
                }

                using (SqlConnection myConn = new SqlConnection(sMasterSQLConn)) {
                    // The database name is bracket-quoted with every ] doubled, so a]b becomes
                    // [a]]b]. A null name becomes an empty one. The file path is passed as the
                    // @BackupFile parameter.
                    string strSql = "backup database [" + (sDatabaseName ?? string.Empty).Replace("]", "]]") + "] to disk = @BackupFile"
                                                    + " with init, name = 'RPS Database Backup'";
                    SqlCommand myCommand = new SqlCommand(strSql);
                    myCommand.Parameters.AddWithValue("@BackupFile", sBackupFileName ?? string.Empty);
                    myCommand.Connection = myConn;
                    myCommand.CommandTimeout = DBCommandTimeout;
                    // The buffer is reset before the handler is attached, so it only collects
                    // messages from this run.
                    m_sbBackupProgress = new StringBuilder();
                    //Adding info message handler
                    myConn.InfoMessage += OnInfoMessageBackup;

                    // A newly created SqlConnection starts Closed, so this always opens it.
                    if (myCommand.Connection.State == ConnectionState.Closed) {
                        myCommand.Connection.Open();
                    }

                    // ExecuteNonQuery is synchronous, so the backup has already finished before
                    // the short delay. After the await, the cursor is reset on the caller's
                    // context.
                    myCommand.ExecuteNonQuery();                   
                    //Wait for Database to get backup.
                    await Task.Delay(300);
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception exp) {
                Cursor = Cursors.Default;
                Common.RampvHelper.MessageBoxShowError(m_oResourceManger.GetResourceString(ResourceFileIDs.ModifyDatabaseFailedMessageBoxHeaderStringId));
                // The error box appears first, then the exception is rethrown to the caller.
                throw exp;                          
            }
        }

        private void RestoreRPSDatabase(string BackupPath, string ConnectionString,string NewDatabaseName, string OldDatabaseName, bool bIsDatabaseCreated) {
            try {
                // The data folder is looked up before the file check, so it is queried even when
                // the method then returns early.
                string DefaultDatafolderLocation = GetSqlDataFolderPath(ConnectionString);

                // A missing backup file only writes an install-log line and returns, so the caller
                // cannot tell that nothing was restored.
                if (!File.Exists(BackupPath)) {
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(RampvHelper.Get(build2.buildstr(26,50)));
                    return;
                }

                string strSql = string.Empty;
                if (bIsDatabaseCreated) {
                    // bIsDatabaseCreated picks one of two templates. Both receive {0} the new
                    // name, {1} the backup path, {2} the old name and {3} the data folder.
                    strSql = string.Format(RampvHelper.Get(build2.buildstr(27,73)),NewDatabaseName, BackupPath, OldDatabaseName, DefaultDatafolderLocation);
                }
                else {
                    strSql = string.Format(RampvHelper.Get(build2.buildstr(27,75)), NewDatabaseName, BackupPath, OldDatabaseName, DefaultDatafolderLocation);
                }

                using (SqlConnection myConn = new SqlConnection(ConnectionString)) {
                    SqlCommand myCommand = new SqlCommand();
                    try {
                        // Replaces the command created above before it is ever used.
                        myCommand = new SqlCommand(strSql);
                        myCommand.Connection = myConn;
                        myCommand.CommandTimeout = DBCommandTimeout;
                        m_sbRestoreProgress = new StringBuilder();
                        //Adding info message handler
                        myConn.InfoMessage += OnInfoMessageRestore;
                        if (myCommand.Connection.State == ConnectionState.Closed) {
                            myCommand.Connection.Open();
                        }

                        myCommand.ExecuteNonQuery();
                    }
                    catch (UnauthorizedAccessException ex) {
                        // Access and SQL errors are rewrapped with fixed messages, and the
                        // original stays as the inner exception. Other exceptions pass through
                        // unchanged.
                        throw new Exception(RampvHelper.Get(build2.buildstr(28,76)), ex);
                    }
                    catch (SqlException ex) {
                        throw new Exception(RampvHelper.Get(build2.buildstr(29,77)), ex);
                    }
                    catch (InvalidOperationException exp) {
                        throw exp;
                    }
                    catch (Exception exp) {
                        throw exp;
                    }
                    finally {
                        // Closes before the using block disposes, whichever catch ran.
                        myConn.Close();
                    }
                }
            }
            catch (Exception exp) {
                throw exp;
            }
        }

        /// <summary>
        /// SQL Server reports backup progress as informational messages, which arrive here.
        /// Messages are appended with no separator. m_sbBackupProgress must be set before the
        /// handler is attached, as BackupRPSDatabase does.
        /// </summary>
        private void OnInfoMessageBackup(Object sender, SqlInfoMessageEventArgs e) {
            foreach (SqlError err in e.Errors) {
                m_sbBackupProgress.Append(err.Message);
            }
        }
    }
}
