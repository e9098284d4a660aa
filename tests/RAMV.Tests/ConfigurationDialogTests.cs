using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RAMV.GlobalSettings;
using Xunit;
using static RAMV.Tests.TestForms;

namespace RAMV.Tests
{
    // The system configuration dialog opened as the main window opens it (Tools > System Configuration, the built-in
    // operator signed in), on a thread of its own, on the SQL Server stand-in. A person (a WinForms timer on this
    // thread) does the test's work in the dialog once it shows, fills the dialogs it opens, and closes each message
    // box, noting what it said.
    public class ConfigurationDialogTests : IDisposable
    {
        const string Admin = "{96A61CB2-0DE8-11D7-8D73-00400533224E}";
        readonly TestDatabase m_database = new TestDatabase();

        // Where the installation has the installation log written (the restore logs there).
        const string InstallationLog = @"SOFTWARE\FENVIVIA\RAMV";

        public ConfigurationDialogTests()
        {
            m_database.Use();
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(InstallationLog).SetValue("LogFilePath", m_database.Dir);
        }

        public void Dispose()
        {
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(InstallationLog, false);
            m_database.Dispose();
        }

        // A click on a button of the dialog, on whichever tab it stands.
        internal static void Click(CConfigurationDialog d, string sButton)
        {
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Button>(d, sButton), new object[] { EventArgs.Empty });
        }

        // Opens the dialog, does the work in it and closes it with the button the work names (btnOk or btnCancel).
        // A form the work's fill answers for (giving true) is filled by it; any other box is closed. Gives back
        // what the boxes said (caption: text). The dialog has a thread of its own, so that a dialog that does not end
        // fails the test instead of hanging it.
        internal static List<string> Open(Func<CConfigurationDialog, string> fWork, Func<Form, bool> fFill = null, short iLevel = 15)
        {
            List<string> oSaid = null;
            OnOwnThread(() => oSaid = Show(fWork, fFill, iLevel));
            return oSaid;
        }

        static void OnOwnThread(Action fRun)
        {
            Exception oFailed = null;
            System.Threading.Thread oThread = new System.Threading.Thread(() =>
            {
                try { fRun(); }
                catch (Exception oException) { oFailed = oException; }
            }) { IsBackground = true };
            oThread.SetApartmentState(System.Threading.ApartmentState.STA);
            oThread.Start();
            Assert.True(oThread.Join(TimeSpan.FromSeconds(90)), "the dialog hung");
            if (oFailed != null)
                throw new Exception("the dialog failed", oFailed);
        }

        // The start finds no database (its name names none on the server): CMain opens the dialog before the main
        // window; cancelled, the program ends.
        [Fact]
        public void TheStartOpensTheDialogWhenTheDatabaseIsNotThere()
        {
            CGlobalSettings.SetFolderValue(FolderType.DatabaseName, "NOSUCHDB");
            bool bShown = false;
            OnOwnThread(() =>
            {
                using (Timer oPerson = new Timer { Interval = 100 })
                {
                    oPerson.Tick += (s, e) =>
                    {
                        Form oForm = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                        if (oForm is CConfigurationDialog)
                        {
                            bShown = true;
                            Click((CConfigurationDialog)oForm, "btnCancel");
                        }
                        else if (oForm != null)
                            oForm.Close();
                    };
                    oPerson.Start();
                    CMain.Main(new string[0]);
                }
            });
            Assert.True(bShown);
        }

        static List<string> Show(Func<CConfigurationDialog, string> fWork, Func<Form, bool> fFill, short iLevel)
        {
            List<string> oSaid = new List<string>();
            // The built-in operator's level, as the sign-in gives it.
            RAMV.ConfigurationSettings.CSecuritySettings.GetInstance().SecurityLevel = iLevel;
            CConfigurationDialog oDialog = new CConfigurationDialog();
            oDialog.LoggedUser = "Admin";
            oDialog.LoggedOperatorGUID = Admin;
            oDialog.TabPageVisiblity = true;
            oDialog.MigrateButtonVisiblity = true;
            bool bWorked = false, bLate = false;
            DateTime dtStop = DateTime.Now.AddSeconds(60);
            using (Timer oPerson = new Timer { Interval = 50 })
            {
                oPerson.Tick += (s, e) =>
                {
                    if (DateTime.Now > dtStop)
                    {
                        bLate = true;
                        foreach (Form oForm in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToList())
                            oForm.Close();
                        return;
                    }
                    Form oBox = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && f != oDialog);
                    if (oBox != null)
                    {
                        if (fFill != null && fFill(oBox))
                            return;
                        FieldInfo oText = oBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        oSaid.Add(oBox.Text + ": " + (oText != null ? oText.GetValue(oBox) : string.Join(" ", oBox.Controls.Cast<Control>().Where(c => c is Label).Select(c => c.Text))));
                        oBox.Close();
                        return;
                    }
                    if (bWorked || !oDialog.Visible)
                        return;
                    bWorked = true;
                    // Done from the dialog's message loop, so the person answers the boxes the work shows.
                    oDialog.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            string sButton = fWork(oDialog);
                            if (oDialog.Visible)
                                Click(oDialog, sButton);
                        }
                        catch (Exception oException)
                        {
                            oSaid.Add("failed: " + (oException.InnerException ?? oException));
                            oDialog.Close();
                        }
                    }));
                };
                oPerson.Start();
                oDialog.DisplayDialog();
            }
            Assert.False(bLate || oSaid.Any(x => x.StartsWith("failed: ")), "the dialog did not end or the work failed: " + string.Join(", ", oSaid));
            return oSaid;
        }

        // The database tab shows the database the program uses; a new database name is kept and shown on reopening.
        [Fact]
        public void DatabaseTabSettingsAreSavedAndShownAgain()
        {
            string sServer = null;
            Open(d =>
            {
                sServer = Field<ComboBox>(d, "cboSQLServerName").Text;
                Field<TextBox>(d, "txtDatabaseName").Text = "RPSNEW";
                return "btnOk";
            });
            Assert.Equal(CGlobalSettings.GetFolderValue(FolderType.SQLServerName), sServer);
            Assert.Equal("RPSNEW", CGlobalSettings.GetFolderValue(FolderType.DatabaseName));
            string sShown = null;
            Open(d => { sShown = Field<TextBox>(d, "txtDatabaseName").Text; return "btnCancel"; });
            Assert.Equal("RPSNEW", sShown);
        }

        // Create makes the database the tab names, with the program's tables and the rows a new database needs; a
        // server that is not there is reported and makes nothing.
        [Fact]
        public void CreateMakesTheDatabaseAndAWrongServerIsReported()
        {
            List<string> oSaid = Open(d =>
            {
                Field<TextBox>(d, "txtDatabaseName").Text = "RPSNEW";
                Click(d, "btnCreate");
                return "btnCancel";
            });
            Assert.Contains(CRPSConstants.IDS_CREATE_DATABASE + ": " + CRPSConstants.IDS_SAT_S, oSaid);
            using (SqlConnection c = new SqlConnection(m_database.ConnectionString.Replace("Catalog=RPS", "Catalog=RPSNEW")))
            {
                c.Open();
                Assert.Equal(21, Convert.ToInt32(new SqlCommand("SELECT COUNT(*) FROM PanelTypes", c).ExecuteScalar()));
            }

            oSaid = Open(d =>
            {
                Field<ComboBox>(d, "cboSQLServerName").Text = "127.0.0.1,1";
                Field<TextBox>(d, "txtDatabaseName").Text = "RPSOTHER";
                Click(d, "btnCreate");
                return "btnCancel";
            });
            Assert.DoesNotContain(CRPSConstants.IDS_CREATE_DATABASE + ": " + CRPSConstants.IDS_SAT_S, oSaid);
            Assert.Contains(oSaid, s => s.Contains(CRPSConstants.IDS_CREATE_DATABASE_TABLES_ERROR));
        }

        // Each tab family's settings, changed the way an operator changes them (the grids through their edit
        // dialogs), saved with OK and shown again when the dialog is opened next.
        [Fact]
        public void TabSettingsAreSavedAndShownAgain()
        {
            bool bShowUOM = CUOMSettings.bShowUOM;
            CUOMSettings.bShowUOM = true;
            try
            {
                Func<Form, bool> fEdit = f =>
                {
                    if (f is CEditDatalockDialog)
                        Field<TextBox>(f, "txtName").Text = "Door";
                    else if (f is CEditSecurityDialog)
                        Field<NumericUpDown>(f, "numLevel").Value = 7;
                    else if (f is CEditEncryptionDialog)
                        Field<TextBox>(f, "txtKey").Text = "0123456789ABCDEF";
                    else
                        return false;
                    f.AcceptButton.PerformClick();
                    return true;
                };
                Open(d =>
                {
                    Click(d, "btnDataLockEdit");
                    Click(d, "btnSecurityEdit");
                    Click(d, "btnEncryptionEdit");
                    Field<NumericUpDown>(d, "txtMaxCount").Value = 5000;
                    Field<NumericUpDown>(d, "txtDisconnectTimeout").Value = 45;
                    Field<CheckBox>(d, "chkMinimumLength").Checked = true;
                    Field<NumericUpDown>(d, "numCounterMinimumLength").Value = 9;
                    Field<TextBox>(d, "txtInitString").Text = "ATZ9";
                    Field<RadioButton>(d, "rbtnNetworkProtocolTCPonly").Checked = true;
                    Field<TextBox>(d, "txtWSUserName").Text = "cellular";
                    Field<TextBox>(d, "txtWSPartnerID").Text = "P7";
                    Field<CheckBox>(d, "chkCBSUseProxy").Checked = true;
                    Field<TextBox>(d, "txtCBSProxyURL").Text = "127.0.0.1";
                    Field<TextBox>(d, "txtCBSProxyPort").Text = "8080";
                    return "btnOk";
                }, fEdit);

                Dictionary<string, string> oShown = new Dictionary<string, string>();
                Open(d =>
                {
                    oShown["datalock"] = Grid(d, "dgDatalock", CStringTable.DataName);
                    oShown["security"] = Grid(d, "dgSecurity", CStringTable.SecurityLevel);
                    oShown["encryption"] = Grid(d, "dgEncryption", CStringTable.EncryptionLevel);
                    oShown["log size"] = Field<NumericUpDown>(d, "txtMaxCount").Value.ToString();
                    oShown["disconnect"] = Field<NumericUpDown>(d, "txtDisconnectTimeout").Value.ToString();
                    oShown["password length"] = Field<CheckBox>(d, "chkMinimumLength").Checked + " " + Field<NumericUpDown>(d, "numCounterMinimumLength").Value;
                    oShown["UOM init"] = Field<TextBox>(d, "txtInitString").Text;
                    oShown["protocol"] = Field<RadioButton>(d, "rbtnNetworkProtocolTCPonly").Checked.ToString();
                    oShown["cellular"] = Field<TextBox>(d, "txtWSUserName").Text + " " + Field<TextBox>(d, "txtWSPartnerID").Text;
                    oShown["proxy"] = Field<CheckBox>(d, "chkCBSUseProxy").Checked + " " + Field<TextBox>(d, "txtCBSProxyURL").Text + ":" + Field<TextBox>(d, "txtCBSProxyPort").Text;
                    return "btnCancel";
                });
                Assert.Equal("datalock=Door security=7 encryption=0123456789ABCDEF log size=5000 disconnect=45 password length=True 9 "
                    + "UOM init=ATZ9 protocol=True cellular=cellular P7 proxy=True 127.0.0.1:8080",
                    string.Join(" ", oShown.Select(p => p.Key + "=" + p.Value)));
            }
            finally
            {
                CUOMSettings.bShowUOM = bShowUOM;
            }
        }

        // The UOM tab's modem edit dialog shows the tab's init string, and the string changed there is shown on the tab.
        [Fact]
        public void UOMModemEditChangesTheInitString()
        {
            bool bShowUOM = CUOMSettings.bShowUOM;
            CUOMSettings.bShowUOM = true;
            try
            {
                string sShown = null;
                Open(d =>
                {
                    Field<TextBox>(d, "txtInitString").Text = "ATZ1";
                    Click(d, "btnUOMModemEdit");
                    sShown = Field<TextBox>(d, "txtInitString").Text;
                    return "btnCancel";
                }, f =>
                {
                    if (!(f is CEditModemDataDialog))
                        return false;
                    TextBox oInit = Field<TextBox>(f, "txtInitString");
                    if (oInit.Text == "ATZ1")
                    {
                        oInit.Text = "ATZ2";
                        f.AcceptButton.PerformClick();
                    }
                    return true;
                });
                Assert.Equal("ATZ2", sShown);
            }
            finally
            {
                CUOMSettings.bShowUOM = bShowUOM;
            }
        }

        // An edit on one page keeps Apply enabled when the operator then opens the dealer information page.
        [Fact]
        public void ApplyStaysEnabledWhenTheDealerPageIsOpenedAfterAnEdit()
        {
            bool bApply = false;
            Open(d =>
            {
                TextBox oUser = Field<TextBox>(d, "txtWSUserName");
                oUser.Text = oUser.Text + "x";
                TabControl oPages = Field<TabControl>(d, "tbGlobalToAllAccounts");
                Field<TabControl>(d, "tbMasterConfig").SelectedTab = (TabPage)oPages.Parent;
                oPages.SelectedTab = Field<TabPage>(d, "tbpDealerInfo");
                bApply = Field<Button>(d, "btnApply").Enabled;
                return "btnCancel";
            });
            Assert.True(bApply);
        }

        // The first row's value in a grid's column.
        static string Grid(CConfigurationDialog d, string sGrid, string sColumn)
        {
            return ((System.Data.DataView)Field<DataGrid>(d, sGrid).DataSource)[0][sColumn].ToString();
        }

        // The VPN entries and the call-back address, which the program keeps in files of its application-data
        // folder (here the test's own), saved and shown again.
        [Fact]
        public void VPNAndCallBackSettingsAreSavedAndShownAgain()
        {
            string sSaved = CGlobalSettings.GetFolderValue(FolderType.ApplicationData);
            CGlobalSettings.SetFolderValue(FolderType.ApplicationData, System.IO.Path.Combine(m_database.Dir, "appdata"));
            try
            {
                // The installer lays the web-service settings file down.
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(m_database.Dir, "appdata"));
                System.IO.File.WriteAllText(System.IO.Path.Combine(m_database.Dir, "appdata", "WSCredentials.ini"), "");
                Open(d =>
                {
                    Click(d, "btnAdd");
                    Field<TextBox>(d, "txtCBSGlobalExposedIP").Text = "127.0.0.1";
                    Field<TextBox>(d, "txtCBSGlobalExposedAddressPort").Text = "7700";
                    return "btnOk";
                }, f =>
                {
                    if (!(f is EditVPNDetails))
                        return false;
                    Field<TextBox>(f, "txtConnectionName").Text = "Site A";
                    Field<TextBox>(f, "txtVPNName").Text = "vpn.example";
                    Field<TextBox>(f, "txtUserName").Text = "ann";
                    Field<TextBox>(f, "txtPassword").Text = "pw";
                    Field<Button>(f, "btnOk").PerformClick();
                    return true;
                });
                string sVPN = null, sCallBack = null, sEdited = null;
                Open(d =>
                {
                    sVPN = Grid(d, "dgVPNDetails", GlobalSetting.CVPNCONNAME) + " " + Grid(d, "dgVPNDetails", GlobalSetting.CVPNNAME);
                    sCallBack = Field<TextBox>(d, "txtCBSGlobalExposedIP").Text + ":" + Field<TextBox>(d, "txtCBSGlobalExposedAddressPort").Text;
                    Click(d, "btnEdit");
                    return "btnCancel";
                }, f =>
                {
                    if (!(f is EditVPNDetails))
                        return false;
                    // Edit shows the entry's values.
                    sEdited = string.Join(" ", new[] { "txtConnectionName", "txtVPNName", "txtUserName", "txtPassword" }.Select(n => Field<TextBox>(f, n).Text));
                    f.Close();
                    return true;
                });
                Assert.Equal("Site A vpn.example", sVPN);
                Assert.Equal("Site A vpn.example ann pw", sEdited);
                Assert.Equal("127.0.0.1:7700", sCallBack);
            }
            finally
            {
                CGlobalSettings.SetFolderValue(FolderType.ApplicationData, sSaved);
            }
        }

        // The database backed up as the database tab's upgrade does it, changed, and restored as a new database
        // (the upgrade's restore into the database it has just created): the copy holds the rows of the backup.
        [Fact]
        public void BackupAndRestoreGiveBackTheDatabase()
        {
            string sFile = System.IO.Path.Combine(m_database.Dir, "RPS.bak");
            Open(d =>
            {
                string sMaster = CGlobalSettings.GetServerDBConnectString(Field<ComboBox>(d, "cboSQLServerName").Text, "", "sa", "secret", CGlobalSettings.SQL_AUTHENTICATION_MODE);
                d.BackupRPSDatabase("RPS", sMaster, sFile).Wait();
                m_database.Scalar("INSERT INTO RPS_USER_ROLES (roleID, roleName) VALUES (99, 'after the backup')");
                typeof(CConfigurationDialog).GetMethod("RestoreRPSDatabase", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(d, new object[] { sFile, sMaster, "RPSCOPY", "RPS", true });
                return "btnCancel";
            });
            Assert.True(System.IO.File.Exists(sFile));
            using (SqlConnection c = new SqlConnection(m_database.ConnectionString.Replace("Catalog=RPS", "Catalog=RPSCOPY")))
            {
                c.Open();
                Assert.Equal("3 0", new SqlCommand("SELECT COUNT(*) FROM RPS_USER_ROLES", c).ExecuteScalar() + " "
                    + new SqlCommand("SELECT COUNT(*) FROM RPS_USER_ROLES WHERE roleID = 99", c).ExecuteScalar());
            }
        }

        // The database tab's last-operation summary offers the accounts whose panel data upgrade failed; the link
        // lists them.
        [Fact]
        public void TheAccountsWhosePIFUpgradeFailedAreListed()
        {
            m_database.Scalar("INSERT INTO Panel (GUID, Name, PanelType, AccountID) VALUES ('{P1}', 'Shop', 83, '1234')");
            m_database.Scalar("INSERT INTO PIFUpgrade_Failed_Panel_Records (GUID, Old_DBVersionNo) VALUES ('{P1}', '6.13')");
            m_database.Scalar("INSERT INTO LastActivitySummary (OperationName, LastOpertationExecuted, BackupStatus) VALUES (0, GETDATE(), 0)");
            List<string> oListed = new List<string>();
            bool bLink = false;
            Open(d =>
            {
                LinkLabel oLink = Field<LinkLabel>(d, "lnkViewAndFix");
                bLink = oLink.Visible;
                typeof(CConfigurationDialog).GetMethod("lnkViewAndFix_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(d, new object[] { oLink, null });
                return "btnCancel";
            }, f =>
            {
                if (!(f is PIFUpgradeFailedAccounts))
                    return false;
                foreach (DataGridViewRow oRow in Field<DataGridView>(f, "dgvPanelAccounts").Rows)
                    oListed.Add(((System.Data.DataRowView)oRow.DataBoundItem)["PANEL_NAME"].ToString());
                f.Close();
                return true;
            });
            Assert.True(bLink);
            Assert.Equal(new[] { "Shop" }, oListed);
        }

        // The licensing tab (for the maintenance operator) asks the licence server, which refuses: the dialog shows
        // what it answered, and no licence is shown as held.
        [Fact]
        public void LicensingShowsTheRefusal()
        {
            string sLicence = null;
            List<string> oSaid = Open(d =>
            {
                Field<TabControl>(d, "tbWorkStationSpecific").SelectedTab = Field<TabPage>(d, "tbpThalesLiscensing");
                Click(d, "btnRedeemLiscense");
                Application.DoEvents();
                sLicence = Field<Label>(d, "lblLicenseAvailable").Text;
                return "btnCancel";
            }, null, (short)SecurityUserLevel.Maintenance);
            // The redeem's answer holds no receipt: the box shows what that gives, and the tab still shows no licence.
            Assert.Equal("Status : NIL", sLicence);
            Assert.StartsWith("RAMV: " + new NullReferenceException().Message.TrimEnd('.'), oSaid.Last());
        }
    }
}
