using System;
using System.Collections;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using System.Windows.Forms;
using Xunit;
using static RAMV.Tests.TestForms;

namespace RAMV.Tests
{
    // The panel view, as the main window opens it (New with the panel type list first, then View of the saved
    // account), with the plain panel type the template tests add.
    public partial class DataViewTests
    {
        CPanelDataView NewPanelView()
        {
            m_database.Scalar("INSERT INTO PanelTypes (PanelTypeID, Name, PIFDataFile, PanelSource, GroupID) VALUES (30, N'Plain', N'30.dat', 2, 1)");
            return new CPanelDataView("") { IsNew = true };
        }

        [Fact]
        public void PanelIsEnteredSavedShownAgainEditedAndDeleted()
        {
            CAccountData oPanel = CAccountData.Create();
            Show(NewPanelView(), oPanel, true, PlainType, f =>
            {
                Find<TextBox>(f, "txtPanelName").Text = "Shop";
                Find<TextBox>(f, "txtStreet").Text = "1 Main St";
                Find<TextBox>(f, "txtCity").Text = "Springfield";
                Find<TextBox>(f, "txtIpAddress").Text = "10.0.0.5";
                Find<TextBox>(f, "txtPanelPort").Text = "7701";
                Click(f, "btnOk");
            });
            Assert.True(oPanel.Dirty);
            // The panel list's New and Select number the data file (CLottery) and look up the panel type through hidden
            // strings (README); the account is stored and read back as they do it before those steps. (A new name would
            // also move the data file that New names, so the edit keeps the name.)
            oPanel.GUID = CUtility.GetGUID();
            m_db.InsertRecord(DataType.Account, oPanel);
            CPanelList oList = CPanelList.GetInstance();
            oList.OperatorData = m_admin;
            string sKey = oPanel.GUID;

            string sShown = null;
            CAccountData oSaved = (CAccountData)m_db.GetRecord(DataType.Account, sKey);
            Show(new CPanelDataView(""), oSaved, false, f =>
            {
                sShown = string.Join("|", Find<TextBox>(f, "txtPanelName").Text, Find<TextBox>(f, "txtStreet").Text, Find<TextBox>(f, "txtCity").Text,
                    Find<TextBox>(f, "txtIpAddress").Text, Find<TextBox>(f, "txtPanelPort").Text, Find<TextBox>(f, "txtCity").ReadOnly, oSaved.PanelType);
                Click(f, "btnEdit");
                Find<TextBox>(f, "txtDescription").Text = "back door";
                Click(f, "btnOk");
            });
            Assert.Equal("Shop|1 Main St|Springfield|10.0.0.5|7701|True|30", sShown);
            Assert.True(oSaved.Dirty);
            oList.Update(oSaved);
            Assert.Equal("back door", ((CAccountData)m_db.GetRecord(DataType.Account, sKey)).Description);

            Run(() => oList.Delete(new ArrayList { sKey }), Yes);
            Assert.Throws<NoRecordException>(() => m_db.GetRecord(DataType.Account, sKey));
        }

        // ValidateData: an empty name, a name another account has and a port below 1024 are each refused in turn,
        // with the view left open; then Cancel hands back nothing.
        [Fact]
        public void PanelWithoutNameWithATakenNameOrAPortBelow1024IsRefused()
        {
            CAccountData oOther = CAccountData.Create();
            oOther.GUID = CUtility.GetGUID();
            oOther.Name = "Shop";
            oOther.Category = "U";
            oOther.PanelType = 30;
            m_db.InsertRecord(DataType.Account, oOther);

            string sRefusals = "";
            Action<Form> refused = box => { sRefusals += Find<Label>(box, "lblErrorMessage").Text + "|"; box.Close(); };
            CAccountData oPanel = CAccountData.Create();
            Show(NewPanelView(), oPanel, true, PlainType,
                f => { Find<TextBox>(f, "txtIpAddress").Text = "10.0.0.5"; Click(f, "btnOk"); }, refused,
                f => { Find<TextBox>(f, "txtPanelName").Text = "Shop"; Click(f, "btnOk"); }, refused,
                f => { Find<TextBox>(f, "txtPanelName").Text = "Mall"; Find<TextBox>(f, "txtPanelPort").Text = "80"; Click(f, "btnOk"); }, refused,
                f => Click(f, "btnCancel"));
            Assert.Equal("Invalid_Entry|Duplicate_Entry|ACCEPTABLE_PORTRANGE_BOTH|", sRefusals);
            Assert.False(oPanel.Dirty);
        }

        // The unattended modes of a panel type that reaches the cloud (Non-participant, Direct IP, Cloud and the entry
        // after it; GSM reads the cellular connectors, and a cellular panel's view stops at its data-plan grid, README
        // "Hidden strings"): Cloud without a cloud ID is refused; each mode saved is shown again, the Cloud entry stored
        // as status 6 and the next as 5.
        [Fact]
        public void PanelKeepsEachUnattendedModeAndCloudWithoutACloudIdIsRefused()
        {
            CTimeWindowData oWindow = CTimeWindowData.Create();
            oWindow.GUID = CUtility.GetGUID();
            oWindow.WindowName = "Nights";
            m_db.InsertRecord(DataType.TimeWindow, oWindow);
            CPanelDataView oNew = NewPanelView();
            m_database.Scalar("UPDATE PanelTypes SET IsCloudSupported = 1 WHERE PanelTypeID = 30");
            Action<Form, int> mode = (f, i) =>
            {
                Find<ComboBox>(f, "cmbUnattendedMode").SelectedIndex = i;
                Find<ComboBox>(f, "cmbTimeWindow").SelectedIndex = 1;
                Find<ComboBox>(f, "cmbPanelSyncOption").SelectedIndex = 1;
                Click(f, "btnOk");
            };

            string sRefusal = null;
            CAccountData oPanel = CAccountData.Create();
            Show(oNew, oPanel, true, PlainType,
                f => { Find<TextBox>(f, "txtPanelName").Text = "Shop"; Find<TextBox>(f, "txtIpAddress").Text = "10.0.0.5"; mode(f, 3); },
                box => { sRefusal = Find<Label>(box, "lblErrorMessage").Text; box.Close(); },
                f => { Find<TextBox>(f, "txtPanelProductID").Text = "PX-1"; Click(f, "btnOk"); });
            Assert.Equal("WARNING_PANEL_USER_ID", sRefusal);
            oPanel.GUID = CUtility.GetGUID();
            m_db.InsertRecord(DataType.Account, oPanel);
            CPanelList oList = CPanelList.GetInstance();
            oList.OperatorData = m_admin;

            string sShown = "", sStored = "";
            foreach (int iNext in new[] { 4, 1, 0 })
            {
                CAccountData oSaved = (CAccountData)m_db.GetRecord(DataType.Account, oPanel.GUID);
                sStored += oSaved.UnattendedStatus + "|";
                Show(new CPanelDataView(""), oSaved, false, f =>
                {
                    sShown += Find<ComboBox>(f, "cmbUnattendedMode").SelectedIndex + "|";
                    Click(f, "btnEdit");
                    mode(f, iNext);
                });
                oList.Update(oSaved);
            }
            sStored += ((CAccountData)m_db.GetRecord(DataType.Account, oPanel.GUID)).UnattendedStatus;
            Assert.Equal("6|5|1|2", sStored);
            Assert.Equal("3|4|1|", sShown);
        }

        // The unattended-operation tab shows a GV4 panel's stored "never" panel sync (UOM_PnlSettings action 8) as its
        // fourth entry, the one the tab saves as 8, not as the first.
        [Fact]
        public void PanelShowsItsStoredNeverPanelSync()
        {
            m_database.Scalar("INSERT INTO PanelTypes (PanelTypeID, Name, PIFDataFile, PanelSource, GroupID) VALUES (" + (int)PanelType.GV4 + ", N'GV4', N'gv4.dat', 2, 1)");
            CAccountData oPanel = CAccountData.Create();
            oPanel.GUID = CUtility.GetGUID();
            oPanel.Name = "Shop";
            oPanel.Category = "U";
            oPanel.PanelType = (short)PanelType.GV4;
            m_db.InsertRecord(DataType.Account, oPanel);
            CUOMData oUOM = CUOMData.Create();
            oUOM.GUID = oPanel.GUID;
            oUOM.PanelID = oPanel.PanelType;
            oUOM.ActionMask = 8;
            m_db.InsertRecord(DataType.UOM_PanelSettings, oUOM);

            int iShown = -1;
            bool bShowUOM = CUOMSettings.bShowUOM;
            CUOMSettings.bShowUOM = true;
            try
            {
                Show(new CPanelDataView(""), m_db.GetRecord(DataType.Account, oPanel.GUID), false, f =>
                {
                    iShown = Find<ComboBox>(f, "cmbPanelSync").SelectedIndex;
                    Click(f, "btnCancel");
                });
            }
            finally
            {
                CUOMSettings.bShowUOM = bShowUOM;
            }
            Assert.Equal(3, iShown);
        }

        // A new account's work-list row (CAccountList.New) says whether the panel is reached over the cloud.
        [Fact]
        public void WorkListRowOfACloudPanelIsMarkedOverTheCloud()
        {
            CAccountData oPanel = CAccountData.Create();
            oPanel.GUID = CUtility.GetGUID();
            oPanel.Name = "Shop";
            oPanel.Category = "U";
            oPanel.PanelType = 74;
            oPanel.UnattendedStatus = 6;
            oPanel.WorkListGUID = CUtility.GetGUID();
            m_db.InsertRecord(DataType.Account, oPanel);
            m_db.InsertRecord(DataType.AccountWorkList, oPanel);
            Assert.Equal("1", m_database.Scalar("SELECT UnattendedOverCloudStatus FROM WorkList WHERE PanelGUID = '" + oPanel.GUID + "'"));
        }
    }
}
