using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using Xunit;

namespace RAMV.Tests
{
    // The main window's panel list on the SQL Server stand-in: filled from accounts made here, sorted and narrowed
    // as the main window does it, its locate and filter dialogs worked through their own controls.
    public class ListTests : IDisposable
    {
        readonly TestDatabase m_base = new TestDatabase();
        readonly CPanelList m_list;
        // The sort order and the locate dialog's last choices the test changes (the user's settings).
        static readonly string[][] UserSettings = { new[] { "Lists", "PanelsViewSortFieldValue" }, new[] { "Lists", "PanelsViewSortBy" },
            new[] { "Locate", "Pane" }, new[] { "Locate", "PaneMatch" }, new[] { "Locate", "PaneSearch" } };
        readonly string[] m_saved;

        public ListTests()
        {
            CDatabaseManager oDB = m_base.Use();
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
            m_saved = UserSettings.Select(k => CGlobalSettings.ReadUserConfigRegKey(k[0], k[1], null)).ToArray();
            m_list = CPanelList.GetInstance();
            m_list.OperatorData = COperatorData.Create();
        }

        public void Dispose()
        {
            m_list.Filter(new CFilterDataPanel());
            for (int i = 0; i < UserSettings.Length; i++)
                using (RegistryKey k = Registry.CurrentUser.CreateSubKey(CGlobalSettings.REGISTRY_ROOT + "\\" + UserSettings[i][0]))
                    if (m_saved[i] == null) k.DeleteValue(UserSettings[i][1], false); else k.SetValue(UserSettings[i][1], m_saved[i]);
            m_base.Dispose();
        }

        static string[] Names(DataTable oTable)
        {
            return oTable.Rows.Cast<DataRow>().Select(r => r["Name"].ToString()).ToArray();
        }

        // Shows a dialog of the program on this thread; a timer on it works the dialog's controls once it is up.
        static T Shown<T>(Func<T> fShow, Action<Form> fWork)
        {
            using (Timer oTimer = new Timer { Interval = 100 })
            {
                oTimer.Tick += (s, e) =>
                {
                    Form oForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    if (oForm != null) { oTimer.Stop(); fWork(oForm); }
                };
                oTimer.Start();
                return fShow();
            }
        }

        static Control Find(Form oForm, string sName) { return oForm.Controls.Find(sName, true)[0]; }

        [Fact]
        public void PanelListFillsSortsAndDeletesTheSelectedAccount()
        {
            DataTable oTable = m_list.TableData;
            Assert.Equal(new[] { "Shop", "Bakery", "Apex" }, Names(oTable));

            // A click on the name column's header sorts by it; a second click turns the order round.
            m_list.SortField = 2;
            m_list.SortField = 1;
            DataView oView = new DataView(oTable) { Sort = oTable.Columns[m_list.SortField] + " " + m_list.SortBy };
            Assert.Equal("Apex", oView[0]["Name"]);
            m_list.SortField = 1;
            oView.Sort = oTable.Columns[m_list.SortField] + " " + m_list.SortBy;
            Assert.Equal("Shop", oView[0]["Name"]);

            string sApex = oTable.Select("Name = 'Apex'")[0][m_list.KeyName].ToString();
            Shown(() => { m_list.Delete(new ArrayList { sApex }); return 0; },
                f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick());
            Assert.Equal(new[] { "Shop", "Bakery" }, Names(m_list.TableData));
        }

        [Fact]
        public void FilterNarrowsThePanelListAndAnEmptyFilterShowsAll()
        {
            CFilterDataPanel oFilter = new CFilterDataPanel();
            CFilterDialogPanel oDialog = new CFilterDialogPanel(Lists.PanelAccountList) { FilterData = oFilter };
            Assert.Equal(DialogResult.OK, Shown(oDialog.DisplayDialog, f =>
            {
                Find(f, "cmbPanelName").Text = "Bak";
                ((Button)Find(f, "cmdOK")).PerformClick();
            }));
            Assert.Equal(1, m_list.Filter(oFilter));
            Assert.Equal(new[] { "Bakery" }, Names(m_list.TableData));

            oDialog = new CFilterDialogPanel(Lists.PanelAccountList) { FilterData = oFilter };
            Shown(oDialog.DisplayDialog, f =>
            {
                ((Button)Find(f, "cmdClear")).PerformClick();
                ((Button)Find(f, "cmdOK")).PerformClick();
            });
            Assert.False(oFilter.IsFileterON);
            Assert.Equal(3, m_list.Filter(oFilter));
        }

        [Fact]
        public void ActivityListFilteredByOneEventGroupShowsOnlyThatGroupsRows()
        {
            foreach (var a in new[] { Tuple.Create((short)44, "Signed in."), Tuple.Create((short)12, "Backed up.") })
            {
                CActivityData oActivity = CActivityData.Create();
                oActivity.GUID = CUtility.GetGUID();
                oActivity.ActivityTypeID = a.Item1;
                oActivity.CreateDate = new DateTime(2024, 5, 6);
                oActivity.Details = a.Item2;
                CDatabaseManager.GetInstance().InsertRecord(DataType.Activity, oActivity);
            }
            CActivityList oList = CActivityList.GetInstance();
            CFilterData oFilter = new CFilterData();
            CFilterDialog oDialog = new CFilterDialog(Lists.ActivityList) { FilterData = oFilter };
            Shown(oDialog.DisplayDialog, f =>
            {
                CheckedListBox oGroups = (CheckedListBox)Find(f, "lstEventGroups");
                for (int i = 0; i < oGroups.Items.Count; i++) oGroups.SetItemChecked(i, (string)oGroups.Items[i] == "Operator");
                ((Button)Find(f, "cmdOK")).PerformClick();
            });
            try
            {
                oList.Filter(oFilter);
                Assert.Equal(new[] { "Signed in." }, oList.TableData.Rows.Cast<DataRow>().Select(r => r["Details"].ToString()));
            }
            finally { oList.Filter(new CFilterData()); }
        }

        // The main window's locate: the dialog gives the field, the match and the text; the list finds the rows.
        DataTable Locate(string sField, string sText)
        {
            DataTable oGrid = m_list.TableData;
            CLocateDialog oDialog = new CLocateDialog
            {
                MatchConditions = m_list.LocateMatchConditions,
                GridData = oGrid,
                TableName = m_list.TableName,
                FieldLists = m_list.LocateFields,
                LocateActualFields = m_list.m_oListDetails,
                SearchCriteria = 0,
                Locate_GridData = oGrid
            };
            Assert.Equal(DialogResult.OK, Shown(oDialog.DisplayDialog, f =>
            {
                ComboBox oFields = (ComboBox)Find(f, "cmbSearchIn");
                oFields.SelectedItem = oFields.Items.Cast<SListDetails>().First(d => d.DatabaseFieldName == sField);
                ((ComboBox)Find(f, "cmbMatchIf")).SelectedIndex = 0;
                Find(f, "cboLocateWhat").Text = sText;
                ((Button)Find(f, "btnLocate")).PerformClick();
            }));
            return m_list.Locate(oGrid, oDialog.FieldName, oDialog.MatchConditionNumber, oDialog.LocateString.Replace("*", "%"));
        }

        [Fact]
        public void LocateFindsAnAccountByNameOrAccountNumberAndNothingForAMiss()
        {
            Assert.Equal(new[] { "Shop" }, Names(Locate("Name", "Sh")));
            Assert.Equal(new[] { "Bakery" }, Names(Locate("AccountID", "5678")));
            Assert.Empty(Locate("Name", "Zoo").Rows);
        }
    }
}
