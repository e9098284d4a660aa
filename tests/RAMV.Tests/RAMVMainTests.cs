using System;
using System.Linq;
using System.Windows.Forms;
using RAMVMain;
using Xunit;

namespace RAMV.Tests
{
    // The RAMVMain dialogs on the SQL Server stand-in. Their windows run on the test's own thread: a WinForms timer
    // on it plays the user once the dialog shows, and answers any message box.
    public class RAMVMainTests
    {
        /// <summary>
        /// Opens the dialog, shows it modally (display, else ShowDialog) and plays the user's steps on it (each step
        /// ends in true once the user is done) until it closes; a window over it (also one its opening shows) that
        /// fill takes (giving true) is the fill's, any other is answered with answer (closed if None), its caption
        /// kept in Boxes.
        /// </summary>
        internal static void Show(Func<Form> open, Func<Form, bool> user, DialogResult answer = DialogResult.None,
            Func<Form, bool> fill = null, Action<Form> display = null)
        {
            // The dialogs' background workers report to the window's thread, as under the program's message loop.
            System.Threading.SynchronizationContext previous = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (Timer person = new Timer { Interval = 100 })
            {
                bool busy = false, done = false;
                Exception failure = null;
                Form dialog = null;
                person.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != dialog && f.Modal && f.Visible);
                    if (box != null && fill != null && fill(box))
                        return;
                    if (box != null)
                    {
                        Boxes.Add(box.Text);
                        if (answer == DialogResult.None)
                            box.Close();
                        else
                            box.DialogResult = answer;
                    }
                    else if (!busy && !done && dialog != null && dialog.Visible)
                    {
                        // The step runs after the tick, so a message box it opens can be answered by the next one.
                        busy = true;
                        dialog.BeginInvoke((Action)(() =>
                        {
                            try { done = user(dialog); }
                            catch (Exception e2) { failure = e2; done = true; dialog.Close(); }
                            busy = false;
                        }));
                    }
                };
                person.Start();
                dialog = open();
                (display ?? (f => f.ShowDialog()))(dialog);
                dialog.Dispose();
                System.Threading.SynchronizationContext.SetSynchronizationContext(previous);
                if (failure != null)
                    throw failure;
            }
        }

        internal static readonly System.Collections.Generic.List<string> Boxes = new System.Collections.Generic.List<string>();

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().First();
        }

        /// <summary>The URL group of one web service: cloud (pnlContent) or cellular (pnl); the RSC group is not shown.</summary>
        static AdvancedSettings Group(Form dialog, string panel)
        {
            return (AdvancedSettings)Find<System.Windows.Forms.Panel>(dialog, panel).Controls[0];
        }

        [Fact]
        public void AdvancedSettingsAreSavedAndReadBack()
        {
            using (TestDatabase database = new TestDatabase())
            {
                database.Use();
                // As the configuration dialog's cloud tab opens it.
                string shown = null;
                Show(() => new AdvancedSettingsMain(CValues.CBS_ADVANCED_SETTINGS), dialog =>
                {
                    shown = Group(dialog, "pnlContent").txtCloudUrl.Text;
                    Group(dialog, "pnlContent").txtCloudUrl.Text = "http://127.0.0.1:8090";
                    Group(dialog, "pnl").txtCloudUrl.Text = "http://127.0.0.1:8091";
                    Find<Button>(dialog, "btnOk").PerformClick();
                    return true;
                });
                Assert.Equal(RAMVMain.Constants.launchTypeCloud, shown);
                Assert.Equal("http://127.0.0.1:8090", database.Scalar("SELECT URL FROM WebServices WHERE ID = 2"));
                Assert.Equal("http://127.0.0.1:8091", database.Scalar("SELECT URL FROM WebServices WHERE ID = 1"));

                // Read back; the cellular URL goes back to its default.
                string cloud = null;
                Show(() => new AdvancedSettingsMain(CValues.CBS_ADVANCED_SETTINGS), dialog =>
                {
                    cloud = Group(dialog, "pnlContent").txtCloudUrl.Text;
                    Group(dialog, "pnl").btnrestore.PerformClick();
                    Find<Button>(dialog, "btnOk").PerformClick();
                    return true;
                });
                Assert.Equal("http://127.0.0.1:8090", cloud);
                Assert.Equal("", Convert.ToString(database.Scalar("SELECT URL FROM WebServices WHERE ID = 1")));
                Assert.Equal("http://127.0.0.1:8090", database.Scalar("SELECT URL FROM WebServices WHERE ID = 2"));
            }
        }

        [Fact]
        public void DatabaseHealthCheckShowsItsFindings()
        {
            using (TestDatabase database = new TestDatabase())
            {
                database.Use();
                string server = new System.Data.SqlClient.SqlConnectionStringBuilder(database.ConnectionString).DataSource;
                string summary = null;
                var shown = new System.Collections.Generic.Dictionary<string, string>();
                bool started = false;
                Show(() => new DatabaseHealthCheck(server, "RPS", "sa", "secret", RAMV.GlobalSettings.CGlobalSettings.SQL_AUTHENTICATION_MODE), dialog =>
                {
                    CheckBox databaseChecks = Find<CheckBox>(dialog, "chkDatabaseCheck");
                    if (!started)
                    {
                        databaseChecks.Checked = true;
                        Find<Button>(dialog, "btnCheckStatus").PerformClick();
                        return !(started = true);
                    }
                    if (!databaseChecks.Enabled)
                        return false;
                    summary = Find<Label>(dialog, "lblProgress").Text;
                    foreach (string icon in new[] { "pbInstance", "pbPermission", "pbUpgradePermission", "pbCollation", "pbBAKSpace", "pbOSVersion" })
                    {
                        PictureBox box = Find<PictureBox>(dialog, icon);
                        shown[icon] = box.Visible ? System.IO.Path.GetFileName(box.ImageLocation) : null;
                    }
                    dialog.Close();
                    return true;
                });
                // The stand-in is SQL Server 2019 with the CI_AS collation; sa may create and upgrade; a new database is
                // too small to measure in GB, so the backup-space check fails with an error; the PC checks did not run.
                Assert.Equal(RAMVMain.Resources.YellowInfo, shown["pbInstance"]);
                Assert.Equal(RAMVMain.Resources.GreenTick, shown["pbPermission"]);
                Assert.Equal(RAMVMain.Resources.GreenTick, shown["pbUpgradePermission"]);
                Assert.Equal(RAMVMain.Resources.YellowInfo, shown["pbCollation"]);
                Assert.Equal(RAMVMain.Resources.RedError, shown["pbBAKSpace"]);
                Assert.Null(shown["pbOSVersion"]);
                Assert.Equal("3 of 5 reports remaining", summary);
            }
        }
            /// <summary>Panels of the bulk send's first group (PanelTypes 132 and 133, which the test names) and others.</summary>
        static void Panels(TestDatabase database, params string[] rows)
        {
            database.Scalar("INSERT INTO PanelTypes (PanelTypeID, Name, PIFDataFile, PanelSource, GroupID, IsCloudSupported) VALUES " +
                "(132, N'PREMIUMXB36', N'132.dat', 2, 1, 0), (133, N'PREMIUMINTRUSION', N'133.dat', 2, 1, 0)");
            foreach (string row in rows)
                database.Scalar("INSERT INTO Panel (GUID, Name, PanelType, UnattendedStatus, CurrentPanelFirmware, FirmwareUpdateResult, known_automation_panel_id) VALUES (" + row + ")");
        }

        internal static string[] Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        /// <summary>The configuration dialog, as the main window opens it for the built-in operator.</summary>
        static Form Configuration()
        {
            RAMV.ConfigurationSettings.CSecuritySettings.GetInstance().SecurityLevel = 15;
            return new CConfigurationDialog { LoggedUser = "Admin", TabPageVisiblity = true, MigrateButtonVisiblity = true };
        }

        static void Display(Form configuration)
        {
            ((CConfigurationDialog)configuration).DisplayDialog();
        }

        /// <summary>A click on a button of the dialog, on whichever tab it stands.</summary>
        static void Click(Form form, string button)
        {
            typeof(Button).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(form.GetType().GetField(button, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form),
                    new object[] { EventArgs.Empty });
        }

        // The reporting-destination tab shows on an operator installation only (the installer's registry value), so
        // its instruction is changed here as the tab changes it: saved, read back when the tab loads, activated.
        [Fact]
        public void ReportingDestinationInstructionIsSavedAndActivated()
        {
            using (TestDatabase database = new TestDatabase())
            {
                database.Use();
                CReportingDestinationDBOperation operation = new CReportingDestinationDBOperation();
                RAMV.DataStorage.CReportingDestinationData instruction = operation.GetReportingDestinationInstruction();
                instruction.InstructionSet = 1;
                instruction.SourceNetworkAddress = "10.0.0.1";
                instruction.NetworkAddressToReplace = "127.0.0.1";
                Assert.Equal(1, operation.UpdateReportingDestinationInstruction(instruction));
                instruction.InstructionActiveStatus = true;
                Assert.Equal(1, operation.UpdateInstructionActivationStatus(instruction));
                RAMV.DataStorage.CReportingDestinationData stored = new CReportingDestinationDBOperation().GetReportingDestinationInstruction();
                Assert.Equal(new object[] { 1, "10.0.0.1", "127.0.0.1", 7700, true },
                    new object[] { stored.InstructionSet, stored.SourceNetworkAddress, stored.NetworkAddressToReplace, stored.PortNumberToReplace, stored.InstructionActiveStatus });
            }
        }

        [Fact]
        public void BulkSendListsThePanelsByFilterAndSchedulesTheTickedOnes()
        {
            using (TestDatabase database = new TestDatabase())
            {
                database.Use();
                Panels(database, "N'G1', N'North', 132, 1, N'1.0', 0, NULL", "N'G2', N'South', 133, 5, N'1.0', 0, NULL",
                    "N'G3', N'Done', 132, 1, N'2.0', 0, NULL", "N'G4', N'Idle', 132, 0, N'1.0', 0, NULL");
                // A firmware file of version 2.0 for the first group (PRS17), which the firmware tab shows first.
                database.Scalar("INSERT INTO Module_Details (Module_ID, Firmware_Type, Module_Name) VALUES (N'132', N'Panel', N'PRS17')");
                database.Scalar("INSERT INTO LocalFirmwares (GUID, FileName, GroupID, Version) VALUES (N'F1', N'fw.bin', N'132', N'2.0')");
                string[] listed = null, filtered = null;
                Form send = null;
                // On the configuration dialog's firmware tab (the first file chosen) the user opens the bulk send.
                Show(Configuration, dialog =>
                {
                    Click(dialog, "btnConfigurePanelsForFWSend");
                    dialog.Close();
                    return true;
                }, fill: box =>
                {
                    if (!(box is frmBulkPanelConfigFWSend) || send == box)
                        return send == box;
                    send = box;
                    box.BeginInvoke((Action)(() =>
                    {
                        DataGridView grid = Find<DataGridView>(box, "dgvBulkPanelconfigureForFWSend");
                        listed = Column(grid, "PanelName");
                        Find<ComboBox>(box, "cmbPanelType").SelectedIndex = 1;
                        Find<Button>(box, "btnSearch").PerformClick();
                        filtered = Column(grid, "PanelName");
                        grid.Controls.OfType<CheckBox>().First().Checked = true;
                        Find<Button>(box, "btnSave").PerformClick();
                        box.Close();
                    }));
                    return true;
                }, display: Display);
                Assert.Equal(new[] { "North", "South" }, listed);
                Assert.Equal(new[] { "North" }, filtered);
                Assert.Equal("2.0|1", database.Scalar("SELECT TargetPanelFirmware || '|' || FirmwareUpdateResult FROM Panel WHERE GUID = 'G1' AND UnattendedPanelFirmwareUpdateEnabled = 1"));
                Assert.Equal(0, Convert.ToInt32(database.Scalar("SELECT COUNT(*) FROM Panel WHERE GUID <> 'G1' AND (UnattendedPanelFirmwareUpdateEnabled = 1 OR FirmwareUpdateResult <> 0)")));
            }
        }

        [Fact]
        public void PanelBackupIsRenamedToANameNoPanelHas()
        {
            using (TestDatabase database = new TestDatabase())
            {
                database.Use();
                database.Scalar("INSERT INTO Panel (GUID, Name, PanelType) VALUES (N'G1', N'North', 82)");
                DialogResult result = DialogResult.None;
                string refused = null;
                PanelBackupNameChange backup = null;
                // As the panel view opens it when the backup's name would be too long.
                Show(() => backup = new PanelBackupNameChange { pnlBackupAccountType = "B9Series" }, dialog =>
                {
                    TextBox name = Find<TextBox>(dialog, "txtbackUpAccountName");
                    name.Text = "North";
                    Find<Button>(dialog, "btnOK").PerformClick();
                    refused = Find<Label>(dialog, "lblWarningMessage").Text;
                    name.Text = "North backup";
                    Find<Button>(dialog, "btnOK").PerformClick();
                    return true;
                }, display: f => result = ((PanelBackupNameChange)f).DisplayDialog());
                Assert.NotEqual("", refused);
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("North backup", backup.pnlBackupAccountName);
            }
        }

        [Fact]
        public void FirmwareStatusShowsTheUnattendedPanelsAndTheirStates()
        {
            using (TestDatabase database = new TestDatabase())
            {
                database.Use();
                Panels(database, "N'G1', N'North', 132, 1, N'1.0', 1, N'A-1'", "N'G2', N'South', 133, 1, N'1.0', 3, N'A-2'",
                    "N'G3', N'Local', 132, 1, N'1.0', 2, NULL");
                string[] all = null, states = null, failed = null;
                // As the configuration dialog's firmware tab opens it.
                Show(() => new FirmwareStatusDialog(), dialog =>
                {
                    DataGridView grid = Find<DataGridView>(dialog, "grdViewFirmwareUpdate");
                    all = Column(grid, "PanelName");
                    states = Column(grid, "FirmwareStatus");
                    Find<ComboBox>(dialog, "cmbFirmwareStatus").SelectedIndex = (int)FwOverUnattendedStatus.Failed;
                    Find<Button>(dialog, "btnUnattenStausSearch").PerformClick();
                    failed = Column(grid, "PanelName");
                    dialog.Close();
                    return true;
                });
                Assert.Equal(new[] { "North", "South" }, all);
                Assert.Equal(new[] { "Scheduled", "Failed" }, states);
                Assert.Equal(new[] { "South" }, failed);
            }
        }
    }

    // MobileUserManagement on the online-services stand-in, set up as part 011's tests set it up: the signed-in user
    // (U-1, who has access to the device DEV-1, named North here) sees the panels he reaches and their mobile users.
    [Collection("Part011")]
    public class RAMVMainMobileUserTests : IClassFixture<Part011Fixture>
    {
        readonly Part011Fixture m_fx;

        public RAMVMainMobileUserTests(Part011Fixture fx)
        {
            m_fx = fx;
            Newtonsoft.Json.Linq.JToken device = fx.Services.Data["devices"][0];
            device["panelName"] = "North";
            foreach (Newtonsoft.Json.Linq.JToken user in device["mobileUsers"])
                user["lastName"] = "Lind";
        }

        [Fact]
        public void MobileUsersOfAPanelAreListedAndOneIsRemoved()
        {
            RAMV.CIAMLogin.CaimGlobalGUID = "U-1";
            RAMV.CIAMLogin.CiamAccessToken = Part011Fixture.UserToken;
            string[] panels = null, before = null, after = null;
            // Nothing in the program opens it: shown as it stands.
            RAMVMainTests.Show(() => new MobileUserManagement(), dialog =>
            {
                DataGridView panelGrid = RAMVMainTests.Find<DataGridView>(dialog, "gvPanelAccounts");
                panels = RAMVMainTests.Column(panelGrid, ResourceText.PANEL_GRID_NAME);
                panelGrid.ClearSelection();
                panelGrid.Rows[0].Selected = true;
                RAMVMainTests.Find<Button>(dialog, "btnShowUsers").PerformClick();
                DataGridView users = RAMVMainTests.Find<DataGridView>(dialog, "gvManageUsersGridView");
                before = RAMVMainTests.Column(users, ResourceText.USER_GRID_EMAIL);
                // The user clicks the bin of Bo's row and confirms.
                DataGridViewCell bin = users.Rows[1].Cells[ResourceText.COL_DELETE];
                users.CurrentCell = bin;
                typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(users, new object[] { new DataGridViewCellEventArgs(bin.ColumnIndex, bin.RowIndex) });
                after = RAMVMainTests.Column(users, ResourceText.USER_GRID_EMAIL);
                dialog.Close();
                return true;
            }, DialogResult.Yes);
            // The signed-in cloud user is the program's for the process: the tests after this one start signed out.
            RAMV.CIAMLogin.CaimGlobalGUID = RAMV.CIAMLogin.CiamAccessToken = "";
            Assert.Equal(new[] { "North" }, panels);
            Assert.Equal(new[] { "ann@example.com", "bo@example.com" }, before);
            Assert.Equal(new[] { "ann@example.com" }, after);
            Assert.Equal(new[] { "U-1" }, m_fx.Services.Data["devices"][0]["mobileUsers"].Select(u => (string)u["ixdalinGlobalId"]));
        }
    }
}
