using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using Xunit;

namespace RAMV.Tests
{
    // The panel view as the main window opens it (New, then View of the selected account), on the SQL Server stand-in
    // (TestDatabase) with one more panel type, one the view compares with no number; a person's answers are given by
    // a timer on the test's own thread.
    public class PanelDataViewTests : IDisposable
    {
        const int PlainType = 30;
        readonly TestDatabase m_db = new TestDatabase();

        public PanelDataViewTests()
        {
            m_db.Scalar("INSERT INTO PanelTypes (PanelTypeID, Name, PIFDataFile, PanelSource, GroupID) VALUES (" + PlainType + ", N'Plain', N'30.dat', 2, 1)");
            m_db.Use();
        }

        public void Dispose() { m_db.Dispose(); }

        static Control Find(Form form, string name) { return form.Controls.Find(name, true)[0]; }

        // Shows the view as the main window does, while a timer hands each window that comes up to the person once:
        // the type list gets the plain panel type; the view gets `person`; a message box is counted and closed.
        static CAccountData Show(CPanelDataView view, Action<Form> person, Action<string> box = null)
        {
            using (Timer timer = new Timer { Interval = 100 })
            {
                Form handled = null;
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (!form.Visible || !form.Modal || form == handled || form.OwnedForms.Length > 0) continue;
                        handled = form;
                        if (form is CPanelTypeList)
                        {
                            ListBox types = (ListBox)Find(form, "lstPanelTypes");
                            types.SelectedIndex = types.Items.Cast<DataRowView>().ToList().FindIndex(row => (int)row["PanelTypeID"] == PlainType);
                            form.BeginInvoke((Action)((Button)Find(form, "btnOk")).PerformClick);
                        }
                        else if (form is CPanelDataView)
                            person(form);
                        else
                        {
                            box?.Invoke(form.Text);
                            handled = null;
                            form.Close();
                        }
                        break;
                    }
                };
                timer.Start();
                view.DisplayDialog();
            }
            return (CAccountData)view.Data;
        }

        // Runs the action while a timer answers the question box it asks (Mono's boxes name their buttons).
        static void Answer(DialogResult answer, Action action)
        {
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                        foreach (Button button in form.Controls.OfType<Button>())
                            if (form.Modal && (button.DialogResult == answer || button.Text == answer.ToString())) { timer.Stop(); form.BeginInvoke((Action)button.PerformClick); return; }
                };
                timer.Start();
                action();
            }
        }

        static void Click(Form form, string button) { form.BeginInvoke((Action)((Button)Find(form, button)).PerformClick); }

        static CPanelDataView NewView(CAccountData data, bool isNew)
        {
            CPanelDataView view = new CPanelDataView("");
            view.OperatorData = COperatorData.Create();
            view.IsNew = isNew;
            view.Data = data;
            view.AllowDataEdit = isNew;
            return view;
        }

        [Fact]
        public void NewPanelIsSavedShownAgainEditedAndDeleted()
        {
            CPanelList list = CPanelList.GetInstance();
            list.OperatorData = COperatorData.Create();
            CAccountData entered = Show(NewView(CAccountData.Create(), true), form =>
            {
                Find(form, "txtPanelName").Text = "Shop";
                Find(form, "txtStreet").Text = "1 Main St";
                Find(form, "txtCity").Text = "Springfield";
                Find(form, "txtIpAddress").Text = "10.0.0.5";
                Find(form, "txtPanelPort").Text = "7701";
                Click(form, "btnOk");
            });
            Assert.True(entered.Dirty);
            string key = list.New(entered);

            string shown = null, ip = null;
            CAccountData edited = Show(NewView((CAccountData)list.Select(key), false), form =>
            {
                shown = Find(form, "txtPanelName").Text + "|" + Find(form, "txtStreet").Text + "|" + Find(form, "txtCity").Text;
                ip = Find(form, "txtIpAddress").Text + ":" + Find(form, "txtPanelPort").Text;
                ((Button)Find(form, "btnEdit")).PerformClick();
                Find(form, "txtPanelName").Text = "Shop 2";
                Click(form, "btnOk");
            });
            Assert.Equal("Shop|1 Main St|Springfield", shown);
            Assert.Equal("10.0.0.5:7701", ip);
            Assert.True(edited.Dirty);
            list.Update(edited);
            Assert.Equal("Shop 2", ((CAccountData)list.Select(key)).Name);

            Answer(DialogResult.Yes, () => list.Delete(new ArrayList { key }));
            Assert.Throws<NoRecordException>(() => list.Select(key));
        }

        [Fact]
        public void PanelWithoutNameIsRefused()
        {
            int boxes = 0, views = 0;
            CAccountData data = Show(NewView(CAccountData.Create(), true), form =>
            {
                // The first time the person leaves the name empty and presses OK; back in the view, Cancel.
                Find(form, "txtIpAddress").Text = "10.0.0.5";
                Click(form, views++ == 0 ? "btnOk" : "btnCancel");
            }, text => boxes++);
            Assert.Equal(1, boxes);
            Assert.Equal(2, views);
            Assert.False(data.Dirty);
        }
    }
}
