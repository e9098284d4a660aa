/*
 * Drives each data view the way the main window does and checks two things: what the view left in
 * the record, and what the list classes then wrote to the database and read back. Show hands the
 * view its operator, record and edit mode, then runs DisplayDialog under Run. Run's timer acts on
 * each new modal window in turn, so a test's steps must be listed in the order the windows appear.
 * Each test gets its own database, opened in the constructor and disposed afterwards.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using Xunit;
using static RAMV.Tests.TestForms;

namespace RAMV.Tests
{
    // The data views as the main window runs them (CreateViewObject, then View/New): the view gets the operator
    // and a record, shows itself modally, and the record it hands back goes to the database through its list.
    // The database is the SQL Server stand-in (TestDatabase). A person at the screen is a WinForms timer on the
    // test's own thread acting on the window on top.
    public partial class DataViewTests : IDisposable
    {
        readonly TestDatabase m_database = new TestDatabase();
        /// <summary>
        /// The manager that Use returns; tests write records through it directly when no view is
        /// involved.
        /// </summary>
        readonly CDatabaseManager m_db;
        /// <summary>
        /// The operator handed to every view and list as the one signed in.
        /// </summary>
        readonly COperatorData m_admin = COperatorData.Create();

        public DataViewTests()
        {
            m_db = m_database.Use();
            m_admin.UserName = "ADMIN";
            m_admin.AuthorityLevel = 15;
        }

        public void Dispose()
        {
            m_database.Dispose();
        }

        // Shows the view as the main window does (operator, record, edit mode, DisplayDialog).
        void Show(CBaseDataViewDialog oView, object oData, bool bEdit, params Action<Form>[] steps)
        {
            oView.OperatorData = m_admin;
            oView.Data = oData;
            oView.AllowDataEdit = bEdit;
            // DisplayDialog shows the view modally and returns only once it closes, so the timer's
            // steps run inside it.
            Run(oView.DisplayDialog, steps);
            // Called only after the modal run ends.
            oView.DestroyDialog();
        }

        // Runs the action while the person takes one step on each new window on top (the view, a message box, the
        // view again ...); a window that stays on top too long is closed.
        static void Run(Action action, params Action<Form>[] steps)
        {
            // iNext is the index of the next step. iTicks counts the ticks the current top window
            // has stayed since it was acted on: 100 ticks at 50 ms each is about 5 s before it is
            // closed.
            int iNext = 0, iTicks = 0;
            Form oLast = null;
            using (Timer oPerson = new Timer { Interval = 50 })
            {
                oPerson.Tick += (s, e) =>
                {
                    // Only modal, visible forms count. The last one in OpenForms is taken as the
                    // one on top.
                    Form oTop = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    // A step runs only when the top window differs from the last one acted on.
                    // After view, box, view, the view counts as new again because the box came
                    // between.
                    if (oTop != null && oTop != oLast && iNext < steps.Length)
                    {
                        oLast = oTop;
                        iTicks = 0;
                        // Acts after the tick (Mono runs no timer while its tick handler waits on a window).
                        Action<Form> step = steps[iNext++];
                        // The step is copied into a local so the posted lambda keeps this step
                        // after iNext moves on.
                        oTop.BeginInvoke((Action)(() => step(oTop)));
                    }
                    else if (oTop != null && ++iTicks > 100)
                        oTop.Close();
                };
                oPerson.Start();
                action();
            }
            // Fails when fewer windows appeared than steps were given.
            Assert.Equal(steps.Length, iNext);
        }

        static void Yes(Form oBox)
        {
            // The ampersand is stripped so a mnemonic caption such as "&Yes" still matches.
            oBox.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick();
        }

        static void Click(Form oForm, string sName)
        {
            Find<Button>(oForm, sName).PerformClick();
        }

        [Fact]
        public void TimeWindowIsEnteredSavedShownAgainEditedAndDeleted()
        {
            CTimeWindowData oWindow = CTimeWindowData.Create();
            Show(new CTimeWindowDataViewDialog(), oWindow, true, f =>
            {
                Find<TextBox>(f, "txtName").Text = "Nights";
                Find<TextBox>(f, "txtDescription").Text = "after hours";
                Find<DateTimePicker>(f, "ticStartTime").Value = new DateTime(2000, 1, 1, 22, 0, 0);
                Find<DateTimePicker>(f, "ticEndTime").Value = new DateTime(2000, 1, 1, 6, 0, 0);
                Find<ComboBox>(f, "cmbType").SelectedIndex = 1;
                // Days 1, 3, 4, 5 and 7 are cleared, leaving 2 and 6 checked, as the read-back
                // below expects.
                foreach (string sDay in new[] { "chkDayOfWeek1", "chkDayOfWeek3", "chkDayOfWeek4", "chkDayOfWeek5", "chkDayOfWeek7" })
                    Find<CheckBox>(f, sDay).Checked = false;
                Click(f, "cmdOk");
            });
            // Dirty shows the view wrote the entered values into the record on OK.
            Assert.True(oWindow.Dirty);
            CTimeWindowList oList = CTimeWindowList.GetInstance();
            oList.OperatorData = m_admin;
            // The key New returns is what Select, Update and Delete use afterwards.
            string sKey = oList.New(oWindow);

            string sShown = null;
            CTimeWindowData oSaved = (CTimeWindowData)oList.Select(sKey);
            // The saved record is opened with editing off, so the read-back sees the read-only
            // state before cmdEdit unlocks it.
            Show(new CTimeWindowDataViewDialog(), oSaved, false, f =>
            {
                sShown = string.Join("|", Find<TextBox>(f, "txtName").Text, Find<TextBox>(f, "txtDescription").Text,
                    Find<DateTimePicker>(f, "ticStartTime").Value.ToString("HH:mm"), Find<DateTimePicker>(f, "ticEndTime").Value.ToString("HH:mm"),
                    Find<ComboBox>(f, "cmbType").SelectedIndex, Find<CheckBox>(f, "chkDayOfWeek2").Checked, Find<CheckBox>(f, "chkDayOfWeek6").Checked,
                    Find<CheckBox>(f, "chkDayOfWeek1").Checked, Find<TextBox>(f, "txtName").ReadOnly);
                Click(f, "cmdEdit");
                Find<TextBox>(f, "txtName").Text = "Late nights";
                Click(f, "cmdOk");
            });
            // The end time 06:00 is kept even though it falls before the 22:00 start. Day 1 reads
            // False, days 2 and 6 True, and the name box was read-only before Edit.
            Assert.Equal("Nights|after hours|22:00|06:00|1|True|True|False|True", sShown);
            Assert.True(oSaved.Dirty);
            oList.Update(oSaved);
            Assert.Equal("Late nights", ((CTimeWindowData)oList.Select(sKey)).WindowName);

            // Delete asks for confirmation in a message box. Yes answers it, and Run fails if no
            // box appeared.
            Run(() => oList.Delete(new ArrayList { sKey }), Yes);
            Assert.Throws<NoRecordException>(() => oList.Select(sKey));
        }

        [Fact]
        public void TimeWindowWithoutANameIsRefused()
        {
            string sRefusal = null;
            CTimeWindowData oWindow = CTimeWindowData.Create();
            // A whitespace-only name is refused. The error box is read and closed, and the view
            // that comes back is cancelled.
            Show(new CTimeWindowDataViewDialog(), oWindow, true,
                f => { Find<TextBox>(f, "txtName").Text = "  "; Click(f, "cmdOk"); },
                box => { sRefusal = Find<Label>(box, "lblErrorMessage").Text; box.Close(); },
                f => Click(f, "cmdCancel"));
            Assert.Equal("Name cannot be empty.", sRefusal);
            // After a refusal and a cancel, nothing was written into the record.
            Assert.False(oWindow.Dirty);
        }

        [Fact]
        public void OperatorWithAWeakPasswordIsRefusedThenSavedShownAgainEditedAndDeleted()
        {
            CPasswordPolicy oPolicy = CPasswordPolicy.Create();
            oPolicy.ApplyMinimumLength = true;
            oPolicy.MinimumLength = 8;
            oPolicy.ApplySingleNumericCharacter = true;
            // The policy is stored before the view opens. With a minimum of 8 and one digit,
            // "short1" (6 characters) is refused and "longer12" (8 characters) passes.
            m_db.SetRecord(DataType.PasswordPolicy, oPolicy);

            string sRefusal = null;
            COperatorData oOperator = COperatorData.Create();
            Show(new COperatorDataView(), oOperator, true, f =>
            {
                Find<TextBox>(f, "txtUserName").Text = "ann";
                Find<TextBox>(f, "txtFullName").Text = "Ann Smith";
                Find<NumericUpDown>(f, "txtSecurityLevel").Value = 3;
                Find<TextBox>(f, "txtPassword").Text = Find<TextBox>(f, "txtConfirmPassword").Text = "short1";
                Click(f, "btnOk");
            },
            box => { sRefusal = box.Text; box.Close(); },
            f =>
            {
                Find<TextBox>(f, "txtPassword").Text = Find<TextBox>(f, "txtConfirmPassword").Text = "longer12";
                Click(f, "btnOk");
            });
            // The refusing window's title holds the policy text key.
            Assert.Equal("PSWD_POLICY_LABEL", sRefusal);
            Assert.True(oOperator.Dirty);
            COperatorList oList = COperatorList.GetInstance();
            oList.OperatorData = m_admin;
            string sKey = oList.New(oOperator);

            string sShown = null;
            COperatorData oSaved = (COperatorData)oList.Select(sKey);
            Show(new COperatorDataView(), oSaved, false, f =>
            {
                sShown = string.Join("|", Find<TextBox>(f, "txtUserName").Text, Find<TextBox>(f, "txtFullName").Text,
                    Find<TextBox>(f, "txtPassword").Text, Find<NumericUpDown>(f, "txtSecurityLevel").Value, Find<TextBox>(f, "txtFullName").ReadOnly);
                Click(f, "btnEdit");
                Find<TextBox>(f, "txtFullName").Text = "Ann Jones";
                Click(f, "btnOk");
            });
            // The user name entered as "ann" comes back as "ANN". The stored password is shown in
            // the password box.
            Assert.Equal("ANN|Ann Smith|longer12|3|True", sShown);
            oList.Update(oSaved);
            Assert.Equal("Ann Jones", ((COperatorData)oList.Select(sKey)).Name);

            Run(() => oList.Delete(new ArrayList { sKey }), Yes);
            Assert.Throws<NoRecordException>(() => oList.Select(sKey));
        }

        [Fact]
        public void HistoryAndActivityEntriesOpenReadOnly()
        {
            CHistoryData oEvent = CHistoryData.Create();
            oEvent.HistoryID = CUtility.GetGUID();
            oEvent.EventName = "Alarm";
            oEvent.AccountNum = "1234";
            oEvent.AreaNum = "2";
            oEvent.PanelName = "Shop";
            oEvent.Details = "Zone 7";
            oEvent.EventDate = new DateTime(2024, 5, 6, 7, 8, 9);
            m_db.InsertRecord(DataType.History, oEvent);
            string sShown = null;
            Show(new CHistoryDataView(), CHistoryList.GetInstance().Select(oEvent.HistoryID), false, f =>
            {
                // Only the frame's direct TextBox children are read. The trailing count of
                // editable boxes must be 0.
                TextBox[] boxes = f.Controls.Find("fraHistoryInfo", false)[0].Controls.OfType<TextBox>().ToArray();
                sShown = string.Join("|", boxes.Where(b => b.ReadOnly).Select(b => b.Text)) + "|" + boxes.Count(b => !b.ReadOnly);
                Click(f, "cmdClose");
            });
            // The texts follow the frame's control order, and the event date is shown in the
            // format without seconds.
            Assert.Equal("2|1234|Shop|Alarm|" + oEvent.EventDate.ToString(CUtility.GetDateTimeFormatWithoutSec()) + "|Zone 7|0", sShown);

            CActivityData oActivity = CActivityData.Create();
            oActivity.GUID = CUtility.GetGUID();
            oActivity.ActivityTypeID = 1;
            oActivity.CreateDate = new DateTime(2024, 5, 6, 7, 8, 9);
            oActivity.Category = "Operator";
            oActivity.Group = "ADMIN";
            oActivity.Details = "Signed in.";
            oActivity.PanelName = "Shop";
            oActivity.AccountNum = "1234/2";
            oActivity.PanelType = "B6512";
            m_db.InsertRecord(DataType.Activity, oActivity);
            Show(new CActivityDataView(), CActivityList.GetInstance().Select(oActivity.GUID), false, f =>
            {
                TextBox[] boxes = f.Controls.Find("fraActivityInfo", false)[0].Controls.OfType<TextBox>().ToArray();
                sShown = string.Join("|", boxes.Where(b => b.ReadOnly).Select(b => b.Text)) + "|" + boxes.Count(b => !b.ReadOnly);
                Click(f, "cmdClose");
            });
            // The account shows "1234" although the record holds "1234/2".
            Assert.Equal("B6512|ADMIN|1234|Shop|Operator|" + CUtility.ValidateDateTime(oActivity.CreateDate, "") + "|Signed in.|0", sShown);
        }
    }
}
