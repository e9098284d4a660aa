using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using Xunit;

namespace RAMV.Tests
{
    // The main window's lists on the SQL Server stand-in, filled from rows made here, sorted, narrowed and searched as
    // the main window does it; the locate dialog worked through its own controls.
    public class ListTests : IDisposable
    {
        readonly TestDatabase m_base = new TestDatabase();
        readonly CTimeWindowList m_list;
        // The sort order and the locate dialog's last choices the tests change (the user's settings).
        static readonly string[][] UserSettings = { new[] { "Lists", "TimeWindowsViewSortFieldValue" }, new[] { "Lists", "TimeWindowsViewSortBy" },
            new[] { "Locate", "TimeWi" }, new[] { "Locate", "TimeWiMatch" }, new[] { "Locate", "TimeWiSearch" } };
        readonly string[] m_saved;
        static readonly DateTime DayEnd = new DateTime(2026, 1, 2, 18, 0, 0);

        public ListTests()
        {
            m_base.Use();
            m_saved = UserSettings.Select(k => CGlobalSettings.ReadUserConfigRegKey(k[0], k[1], null)).ToArray();
            m_list = CTimeWindowList.GetInstance();
            m_list.OperatorData = COperatorData.Create();
            foreach (string sName in new[] { "Night", "Weekend", "Day" })
            {
                CTimeWindowData oWindow = CTimeWindowData.Create();
                oWindow.WindowName = sName;
                oWindow.StartTime = new DateTime(2026, 1, 1, 22, 0, 0);
                oWindow.EndTime = sName == "Day" ? DayEnd : new DateTime(2026, 1, 2, 6, 0, 0);
                m_list.New(oWindow);
            }
        }

        public void Dispose()
        {
            for (int i = 0; i < UserSettings.Length; i++)
                using (RegistryKey k = Registry.CurrentUser.CreateSubKey(CGlobalSettings.REGISTRY_ROOT + "\\" + UserSettings[i][0]))
                    if (m_saved[i] == null) k.DeleteValue(UserSettings[i][1], false); else k.SetValue(UserSettings[i][1], m_saved[i]);
            m_base.Dispose();
        }

        static string[] Column(DataTable oTable, string sColumn)
        {
            return oTable.Rows.Cast<DataRow>().Select(r => r[sColumn].ToString()).ToArray();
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
        public void ListFillsSortsAndDeletesTheSelectedRow()
        {
            DataTable oTable = m_list.TableData;
            Assert.Equal(new[] { "Night", "Weekend", "Day" }, Column(oTable, "Name"));

            // Shown sorted as last chosen; a click on the name column's header sorts by it, a second click turns the
            // order round.
            Assert.InRange(m_list.SortField, 0, oTable.Columns.Count - 1);
            m_list.SortField = 2;
            m_list.SortField = 1;
            DataView oView = new DataView(oTable) { Sort = oTable.Columns[m_list.SortField] + " " + m_list.SortBy };
            Assert.Equal("Day", oView[0]["Name"]);
            m_list.SortField = 1;
            oView.Sort = oTable.Columns[m_list.SortField] + " " + m_list.SortBy;
            Assert.Equal("Weekend", oView[0]["Name"]);

            string sNight = oTable.Select("Name = 'Night'")[0][m_list.KeyName].ToString();
            Shown(() => { m_list.Delete(new ArrayList { sNight }); return 0; },
                f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick());
            Assert.Equal(new[] { "Weekend", "Day" }, Column(m_list.TableData, "Name"));
        }

        [Fact]
        public void FilterNarrowsTheActivityListAndAnEmptyFilterShowsAll()
        {
            // Each new time window was logged; the filter keeps the entries whose details begin with the text.
            CActivityList oActivities = CActivityList.GetInstance();
            CFilterData oFilter = new CFilterData { Details = CResourceManger.ADDED_TIME_WINDOW_MSG + "Week" };
            oActivities.Filter(oFilter);
            Assert.Equal(new[] { CResourceManger.ADDED_TIME_WINDOW_MSG + "Weekend." }, Column(oActivities.TableData, "Details"));
            oActivities.Filter(new CFilterData());
            Assert.Equal(3, oActivities.TableData.Rows.Count);
        }

        // The main window's locate: the dialog gives the field, the match and the text; the list finds the rows.
        DataTable Locate(string sField, int iMatch, string sText)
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
                ((ComboBox)Find(f, "cmbMatchIf")).SelectedIndex = iMatch;
                Find(f, "cboLocateWhat").Text = sText;
                ((Button)Find(f, "btnLocate")).PerformClick();
            }));
            return m_list.Locate(oGrid, oDialog.FieldName, oDialog.MatchConditionNumber, oDialog.LocateString.Replace("*", "%"));
        }

        [Fact]
        public void LocateFindsARowByNameOrByAnotherFieldAndNothingForAMiss()
        {
            Assert.Equal(new[] { "Weekend" }, Column(Locate("Name", 0, "We"), "Name"));
            // A time window keeps its times of day: the Day window is the one that ends at six in the evening.
            Assert.Equal(new[] { "Day" }, Column(Locate("StopTime", 2, DayEnd.ToLongTimeString()), "Name"));
            Assert.Empty(Locate("Name", 0, "Zoo").Rows);
        }
    }
}
