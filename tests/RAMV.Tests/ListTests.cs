/*
 * Drives the main window's lists and their dialogs the way a user would, on a database seeded in
 * the constructor with three type 83 accounts named Shop, Bakery and Apex. Modal dialogs are run
 * on the test thread by Shown, whose timer works the dialog's controls while the dialog's own loop
 * runs. Whole main-window runs go through MainWindowStartTests.Run, with a callback called for the
 * forms that come up. The panel and activity lists are singletons shared by all tests, so Dispose
 * clears their filters, deletes the stored filter file and a machine registry value, and restores
 * the user settings read before the test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using Xunit;

namespace RAMV.Tests
{
    // The main window's lists on the SQL Server stand-in: the panel list filled from accounts made here, sorted and
    // narrowed as the main window does it, the activity list filtered and its view deleted, their filter dialogs
    // worked through their own controls; the operator list's locate through the main window itself.
    public class ListTests : IDisposable
    {
        readonly TestDatabase m_base = new TestDatabase();
        /// <summary>
        /// Singleton panel list; the same object is seen by every test in the run.
        /// </summary>
        readonly CPanelList m_list;
        // The sort order and the locate dialog's last choices the test changes (the user's settings).
        static readonly string[][] UserSettings = { new[] { "Lists", "PanelsViewSortFieldValue" }, new[] { "Lists", "PanelsViewSortBy" },
            new[] { "Locate", "Ope" }, new[] { "Locate", "OpeMatch" }, new[] { "Locate", "OpeSearch" } };
        /// <summary>
        /// Values of UserSettings read before the test, in the same order; null marks a value that
        /// was absent.
        /// </summary>
        readonly string[] m_saved;

        public ListTests()
        {
            CDatabaseManager oDB = m_base.Use();
            // Each pair is a name and an account number. Each account gets a Panel row and a
            // panel-account row in area 1, and the insert order fixes the list order the first
            // test asserts.
            foreach (string[] a in new[] { new[] { "Shop", "1234" }, new[] { "Bakery", "5678" }, new[] { "Apex", "9012" } })
            {
                CAccountData oAccount = CAccountData.Create();
                oAccount.GUID = CUtility.GetGUID();
                oAccount.Name = a[0];
                oAccount.Category = "U";
                oAccount.PanelType = 83;
                oAccount.PifDataFile = a[0] + ".dat";
                oAccount.TempPassCode = "127.0.0.1, 7700";
                oDB.InsertRecord(DataType.Account, oAccount);
                CPnlAcctsData oPnlAccount = CPnlAcctsData.Create();
                oPnlAccount.PanelGUID = oAccount.GUID;
                oPnlAccount.AccountID = a[1];
                oPnlAccount.AreaNumber = 1;
                oDB.InsertRecord(DataType.PnlActs, oPnlAccount);
            }
            // Read before the list is touched, so Dispose can restore what the user had.
            m_saved = UserSettings.Select(k => CGlobalSettings.ReadUserConfigRegKey(k[0], k[1], null)).ToArray();
            m_list = CPanelList.GetInstance();
            // Gives the list an operator record, which it holds from here on.
            m_list.OperatorData = COperatorData.Create();
        }

        public void Dispose()
        {
            // Empty filters are applied while the database still exists, since Filter queries it
            // and returns a row count.
            m_list.Filter(new CFilterDataPanel());
            CActivityList.GetInstance().Filter(new CFilterData());
            // Removes the stored filter file and the machine-wide filter box value so no filter
            // choice carries into the next test; writing under HKLM needs write access there.
            File.Delete(Path.Combine(CGlobalSettings.GetFolderValue(FolderType.ApplicationData), "FilterData.dat"));
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(RPSRegistry.BKEY_LOCAL_MACHINE_RPS_162))
                k.DeleteValue(RPSRegistry.BPAN_RPS_DISPLAY_GDPR_FILTERBOX, false);
            // Restores each user setting, deleting those that did not exist before.
            for (int i = 0; i < UserSettings.Length; i++)
                using (RegistryKey k = Registry.CurrentUser.CreateSubKey(CGlobalSettings.REGISTRY_ROOT + "\\" + UserSettings[i][0]))
                    if (m_saved[i] == null) k.DeleteValue(UserSettings[i][1], false); else k.SetValue(UserSettings[i][1], m_saved[i]);
            m_base.Dispose();
        }

        /// <summary>
        /// The Name column of each row, in table order.
        /// </summary>
        static string[] Names(DataTable oTable)
        {
            return oTable.Rows.Cast<DataRow>().Select(r => r["Name"].ToString()).ToArray();
        }

        // Shows a dialog of the program on this thread; a timer on it works the dialog's controls once it is up.
        static T Shown<T>(Func<T> fShow, Action<Form> fWork)
        {
            // A Windows Forms timer ticks on this thread, and it keeps ticking while fShow blocks
            // in the dialog's modal loop.
            using (Timer oTimer = new Timer { Interval = 100 })
            {
                oTimer.Tick += (s, e) =>
                {
                    // The first visible modal form is taken to be the dialog fShow opened.
                    Form oForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    // The timer stops before fWork runs, so the work happens once. fWork must
                    // close the dialog, or fShow never returns.
                    if (oForm != null) { oTimer.Stop(); fWork(oForm); }
                };
                oTimer.Start();
                // Returns whatever fShow returns, such as the DialogResult of DisplayDialog.
                return fShow();
            }
        }

        /// <summary>
        /// Searches child controls at any depth and takes the first match; a missing name throws
        /// IndexOutOfRangeException.
        /// </summary>
        static Control Find(Form oForm, string sName) { return oForm.Controls.Find(sName, true)[0]; }

        [Fact]
        public void PanelListFillsSortsAndDeletesTheSelectedAccount()
        {
            DataTable oTable = m_list.TableData;
            Assert.Equal(new[] { "Shop", "Bakery", "Apex" }, Names(oTable));

            // A click on the name column's header sorts by it; a second click turns the order round.
            m_list.SortField = 2;
            // Setting field 2 first makes this set to 1 a change of field rather than a repeat,
            // and the test expects a change of field to sort ascending, putting Apex first.
            m_list.SortField = 1;
            // The sort text is the column name followed by the list's direction.
            DataView oView = new DataView(oTable) { Sort = oTable.Columns[m_list.SortField] + " " + m_list.SortBy };
            Assert.Equal("Apex", oView[0]["Name"]);
            // Setting the same field again turns the direction round, so Shop comes first.
            m_list.SortField = 1;
            oView.Sort = oTable.Columns[m_list.SortField] + " " + m_list.SortBy;
            Assert.Equal("Shop", oView[0]["Name"]);

            // The row key is read from the column the list names as its key, which Delete takes.
            string sApex = oTable.Select("Name = 'Apex'")[0][m_list.KeyName].ToString();
            // Delete asks for confirmation; the Yes button is found by its text with the mnemonic
            // ampersand removed.
            Shown(() => { m_list.Delete(new ArrayList { sApex }); return 0; },
                f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick());
            Assert.Equal(new[] { "Shop", "Bakery" }, Names(m_list.TableData));
        }

        [Fact]
        public void FilterNarrowsThePanelListAndAnEmptyFilterShowsAll()
        {
            // One filter object is shared by both dialog runs, so the second run starts from what
            // the first one set.
            CFilterDataPanel oFilter = new CFilterDataPanel();
            CFilterDialogPanel oDialog = new CFilterDialogPanel(Lists.PanelAccountList) { FilterData = oFilter };
            // The typed "Bak" becomes the filter's panel name once OK is clicked.
            Assert.Equal(DialogResult.OK, Shown(oDialog.DisplayDialog, f =>
            {
                Find(f, "cmbPanelName").Text = "Bak";
                ((Button)Find(f, "cmdOK")).PerformClick();
            }));
            // Filter returns the number of rows it leaves; only Bakery matches "Bak".
            Assert.Equal(1, m_list.Filter(oFilter));
            Assert.Equal(new[] { "Bakery" }, Names(m_list.TableData));

            oDialog = new CFilterDialogPanel(Lists.PanelAccountList) { FilterData = oFilter };
            // Clear then OK leaves the filter switched off, and filtering with it shows all three
            // accounts again.
            Shown(oDialog.DisplayDialog, f =>
            {
                ((Button)Find(f, "cmdClear")).PerformClick();
                ((Button)Find(f, "cmdOK")).PerformClick();
            });
            Assert.False(oFilter.IsFileterON);
            Assert.Equal(3, m_list.Filter(oFilter));
        }

        /// <summary>
        /// Every activity is dated 6 May 2024. sArea goes into Group, the field the area filter
        /// below selects on.
        /// </summary>
        static void AddActivity(short iType, string sDetails, string sArea)
        {
            CActivityData oActivity = CActivityData.Create();
            oActivity.GUID = CUtility.GetGUID();
            oActivity.ActivityTypeID = iType;
            oActivity.CreateDate = new DateTime(2024, 5, 6);
            oActivity.Details = sDetails;
            oActivity.Group = sArea;
            // Goes through the manager singleton rather than m_base.
            CDatabaseManager.GetInstance().InsertRecord(DataType.Activity, oActivity);
        }

        // Lists > Activities, Operations > Filter: the filter dialog worked by fSet, then the list filtered by it.
        static CActivityList FilterActivities(Action<Form> fSet)
        {
            // A new filter each call, so one test's choices never reach the next dialog.
            CFilterData oFilter = new CFilterData();
            Shown(new CFilterDialog(Lists.ActivityList) { FilterData = oFilter }.DisplayDialog, f =>
            {
                fSet(f);
                ((Button)Find(f, "cmdOK")).PerformClick();
            });
            CActivityList oList = CActivityList.GetInstance();
            // Applies the filter to the activity list singleton, which Dispose resets.
            oList.Filter(oFilter);
            return oList;
        }

        static string[] Details(CActivityList oList)
        {
            return oList.TableData.Rows.Cast<DataRow>().Select(r => r["Details"].ToString()).ToArray();
        }

        [Fact]
        public void ActivityListFilteredByOneEventGroupShowsOnlyThatGroupsRows()
        {
            AddActivity(44, "Signed in.", "");
            AddActivity(12, "Backed up.", "");
            // Only the "Operator" group is checked, and the test expects the type 44 row to stay
            // and the type 12 row to go.
            Assert.Equal(new[] { "Signed in." }, Details(FilterActivities(f =>
            {
                CheckedListBox oGroups = (CheckedListBox)Find(f, "lstEventGroups");
                for (int i = 0; i < oGroups.Items.Count; i++) oGroups.SetItemChecked(i, (string)oGroups.Items[i] == "Operator");
            })));
        }

        [Fact]
        public void ActivityListFilteredByAnAreaShowsOnlyThatAreasRows()
        {
            AddActivity(44, "In area 1.", "1");
            AddActivity(44, "In area 2.", "2");
            // Area "1" keeps the row whose Group is "1" and drops the one in area 2.
            Assert.Equal(new[] { "In area 1." }, Details(FilterActivities(f => Find(f, "txtAreaNo").Text = "1")));
        }

        // Operations > Delete View with a filter set: the rows the filter shows go, the others stay.
        [Fact]
        public void DeleteViewRemovesOnlyTheFilteredActivities()
        {
            AddActivity(44, "Signed in.", "");
            AddActivity(12, "Backed up.", "");
            // The details filter "Signed" narrows the list to the type 44 row before the delete.
            CActivityList oList = FilterActivities(f => Find(f, "txtDetails").Text = "Signed");
            // An empty key list with a filter on acts on the rows the filter shows; Yes confirms
            // the delete.
            Shown(() => { oList.Delete(new ArrayList()); return 0; },
                f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick());
            // The filtered view is empty after the delete.
            Assert.Empty(oList.TableData.Rows);
            // Clearing the filter shows that the other row is still there.
            oList.Filter(new CFilterData());
            Assert.Equal(new[] { "Backed up." }, Details(oList));
        }

        // Lists > Operators, then Operations > Locate, on the main window as CMain.Main starts it: in the first field
        // (the list's key, standing for all its fields) JDOE, a text with a quote and JD* (the star a wildcard) find their
        // operator; a miss says so.
        [Fact]
        public void TheMainWindowLocatesAnOperatorAndSaysSoOnAMiss()
        {
            // The quote in the name is doubled in SQL, so the stored text has a single quote for
            // the locate text to match.
            m_base.Scalar("INSERT INTO Operator (GUID, Name, UserName, Password, AuthorityLevel, BuiltIn, CreateDate, LastModified) VALUES ('{J0E}', N'John O''Brien', N'JDOE', N'x', 1, 0, GETDATE(), GETDATE())");
            // Three texts that should each find the operator, then one that finds nothing.
            string[] asTyped = { "JDOE", "John O'B", "JD*", "Zoo" };
            List<string[]> oFound = new List<string[]>();
            // Index of the next text to type; it also tells the locate dialog when to close.
            int nTyped = 0;
            // Set once the menus have been clicked, so the next time the main window comes up it
            // is closed, ending the run.
            bool bListed = false;
            // The message boxes are answered by Run, which keeps their texts.
            List<string> oSaid = MainWindowStartTests.Run(oForm =>
            {
                // The sign-in dialog is answered as Admin before anything else.
                if (MainWindowStartTests.SignIn(oForm, "Admin"))
                    return true;
                // Returns false while the main window is not yet signed in.
                if (oForm is CCruxDialog)
                {
                    if (!MainWindowStartTests.SignedIn(oForm))
                        return false;
                    if (bListed) { oForm.Close(); return true; }
                    bListed = true;
                    TestForms.Field<MenuItem>(oForm, "oMIOperators").PerformClick();
                    TestForms.Field<MenuItem>(oForm, "oMILocate").PerformClick();
                }
                else if (oForm is CLocateDialog)
                {
                    // After all four texts the dialog is closed; otherwise each call picks the
                    // first Search In and Match If entries and runs the next text.
                    if (nTyped == asTyped.Length) { ((Button)Find(oForm, "btnClose")).PerformClick(); return true; }
                    ((ComboBox)Find(oForm, "cmbSearchIn")).SelectedIndex = 0;
                    ((ComboBox)Find(oForm, "cmbMatchIf")).SelectedIndex = 0;
                    Find(oForm, "cboLocateWhat").Text = asTyped[nTyped++];
                    ((Button)Find(oForm, "btnLocate")).PerformClick();
                }
                else if (oForm is CSearchItemsDialog)
                {
                    // Keeps the user names the result grid shows, then cancels the results dialog.
                    oFound.Add(((DataView)oForm.Controls.OfType<DataGrid>().Single().DataSource).Cast<DataRowView>().Select(r => r["UserName"].ToString()).ToArray());
                    ((Button)oForm.CancelButton).PerformClick();
                }
                else
                    return false;
                return true;
            });
            // One result set for each of the three hits, each holding JDOE only; the miss adds
            // none.
            Assert.Equal(new[] { new[] { "JDOE" }, new[] { "JDOE" }, new[] { "JDOE" } }, oFound);
            // The miss is reported by one message box with this text.
            Assert.Equal(1, oSaid.Count(t => t == "MESSAGE_TEXT"));
        }

        // Lists > Templates, Panels, Templates on the main window as CMain.Main starts it, with a template (a Panel row
        // of category T): each list shows its rows, and no error box comes up.
        [Fact]
        public void TheMainWindowSwitchesToTheTemplateListAndBack()
        {
            // A Panel row of category T with no panel-account row, so it belongs in the template
            // list only.
            CAccountData oTemplate = CAccountData.Create();
            oTemplate.GUID = CUtility.GetGUID();
            oTemplate.Name = "Shops";
            oTemplate.Category = "T";
            oTemplate.PanelType = 83;
            CDatabaseManager.GetInstance().InsertRecord(DataType.Account, oTemplate);
            // The menu items clicked in turn; the count of lists recorded so far picks the next
            // one.
            string[] asMenus = { "oMITemplates", "oMIPanels", "oMITemplates" };
            List<string> oShown = new List<string>(), oErrors = new List<string>();
            MainWindowStartTests.Run(oForm =>
            {
                // Error boxes are recorded whatever else the callback does with them.
                if (oForm is CErrorLog)
                    oErrors.Add(Find(oForm, "lblErrorMessage").Text);
                if (MainWindowStartTests.SignIn(oForm, "Admin"))
                    return true;
                if (!(oForm is CCruxDialog) || !MainWindowStartTests.SignedIn(oForm))
                    return false;
                // Once all three lists are recorded the main window is closed, ending the run.
                if (oShown.Count == asMenus.Length) { oForm.Close(); return true; }
                TestForms.Field<MenuItem>(oForm, asMenus[oShown.Count]).PerformClick();
                // Names are sorted before joining, so the list's own order does not matter.
                oShown.Add(string.Join(",", ((DataView)TestForms.Field<DataGrid>(oForm, "dgList").DataSource).Cast<DataRowView>().Select(r => r["Name"]).OrderBy(n => n)));
                return true;
            });
            // Templates show only the template; panels show only the three accounts.
            Assert.Equal(new[] { "Shops", "Apex,Bakery,Shop", "Shops" }, oShown);
            Assert.Empty(oErrors);
        }

        // The main window as CMain.Main starts it: the panel filter the sign-in opens, OK with a name and its start-up box
        // cleared, narrows the list with no error box; the next sign-in (File > Login/Logout) does not open it.
        [Fact]
        public void ThePanelFilterAtSignInAppliesAndKeepsItsStartUpChoice()
        {
            // Messages of any error boxes that come up.
            List<string> oErrors = new List<string>();
            List<int> oOpenedAt = new List<int>();
            int nSignIns = 0;
            string sShown = null;
            // The callback counts sign-ins, so the filter dialog can be tied to the sign-in that
            // opened it.
            MainWindowStartTests.Run(oForm =>
            {
                if (oForm is CErrorLog)
                    oErrors.Add(Find(oForm, "lblErrorMessage").Text);
                if (MainWindowStartTests.SignIn(oForm, "Admin"))
                {
                    nSignIns++;
                    return true;
                }
                // Types "Bak", clears the show-on-start box and clicks OK.
                if (oForm is CFilterDialogPanel)
                {
                    // Records which sign-in opened the dialog.
                    oOpenedAt.Add(nSignIns);
                    Find(oForm, "cmbPanelName").Text = "Bak";
                    ((CheckBox)Find(oForm, "chkShowOnStart")).Checked = false;
                    ((Button)Find(oForm, "cmdOK")).PerformClick();
                    return true;
                }
                if (!(oForm is CCruxDialog) || !MainWindowStartTests.SignedIn(oForm))
                    return false;
                // After the first sign-in the filtered list is recorded and a second sign-in is
                // started; after the second the window is closed.
                if (nSignIns == 1)
                {
                    // Grid order as shown, unsorted; only Bakery should remain.
                    sShown = string.Join(",", ((DataView)TestForms.Field<DataGrid>(oForm, "dgList").DataSource).Cast<DataRowView>().Select(r => r["Name"]));
                    TestForms.Field<MenuItem>(oForm, "oMILoginLogout").PerformClick();
                }
                else
                    oForm.Close();
                return true;
            });
            Assert.Empty(oErrors);
            Assert.Equal("Bakery", sShown);
            // The dialog opened only at the first sign-in, so clearing the start-up box took
            // effect.
            Assert.Equal(new[] { 1 }, oOpenedAt);
        }
    }
}
