using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using OnlineServices;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using Xunit;
using static RAMV.Tests.TestForms;

namespace RAMV.Tests
{
    // The template view, as the main window opens it (New with the panel type list first, then View of the saved
    // template).
    public partial class DataViewTests
    {
        // The panel type list a new template starts from: the plain panel type the test adds.
        static void PlainType(Form oList)
        {
            ListBox oTypes = Find<ListBox>(oList, "lstPanelTypes");
            oTypes.SelectedIndex = oTypes.Items.Cast<DataRowView>().ToList().FindIndex(r => (int)r["PanelTypeID"] == 30);
            Click(oList, "btnOk");
        }

        // A stored template of the plain panel type, here one that reaches the cloud.
        CAccountData StoredCloudTemplate()
        {
            m_database.Scalar("INSERT INTO PanelTypes (PanelTypeID, Name, PIFDataFile, PanelSource, GroupID, IsCloudSupported) VALUES (30, N'Plain', N'30.dat', 2, 1, 1)");
            CAccountData oTemplate = CAccountData.Create();
            oTemplate.GUID = CUtility.GetGUID();
            oTemplate.Name = "Shops";
            oTemplate.Category = "T";
            oTemplate.PanelType = 30;
            m_db.InsertRecord(DataType.Account, oTemplate);
            return oTemplate;
        }

        CTemplateDataView NewTemplateView()
        {
            m_database.Scalar("INSERT INTO PanelTypes (PanelTypeID, Name, PIFDataFile, PanelSource, GroupID) VALUES (30, N'Plain', N'30.dat', 2, 1)");
            return new CTemplateDataView("") { IsNewTemplate = true };
        }

        [Fact]
        public void TemplateIsEnteredSavedShownAgainEditedAndDeleted()
        {
            CAccountData oTemplate = CAccountData.Create();
            Show(NewTemplateView(), oTemplate, true, PlainType, f =>
            {
                Find<TextBox>(f, "txtPanelName").Text = "Shops";
                Find<TextBox>(f, "txtStreet").Text = "Main";
                Find<TextBox>(f, "txtCity").Text = "Springfield";
                Find<TextBox>(f, "txtIpAddress").Text = "10.0.0.5";
                Find<TextBox>(f, "txtPanelPort").Text = "7701";
                Click(f, "btnOk");
            });
            Assert.True(oTemplate.Dirty);
            // The template list's New and Select number the data file and look up the panel type through hidden
            // strings (README); the template is stored and read back as they do it before those steps.
            oTemplate.GUID = CUtility.GetGUID();
            oTemplate.Category = "T";
            m_db.InsertRecord(DataType.Account, oTemplate);
            CTemplateList oList = CTemplateList.GetInstance();
            oList.OperatorData = m_admin;
            string sKey = oTemplate.GUID;

            string sShown = null;
            CAccountData oSaved = (CAccountData)m_db.GetRecord(DataType.Account, sKey);
            Show(new CTemplateDataView(""), oSaved, false, f =>
            {
                sShown = string.Join("|", Find<TextBox>(f, "txtPanelName").Text, Find<TextBox>(f, "txtStreet").Text, Find<TextBox>(f, "txtCity").Text,
                    Find<TextBox>(f, "txtIpAddress").Text, Find<TextBox>(f, "txtPanelPort").Text, Find<TextBox>(f, "txtCity").ReadOnly, oSaved.PanelType);
                Click(f, "btnEdit");
                Find<TextBox>(f, "txtCity").Text = "Shelbyville";
                Click(f, "btnOk");
            });
            Assert.Equal("Shops|Main|Springfield|10.0.0.5|7701|True|30", sShown);
            Assert.True(oSaved.Dirty);
            oList.Update(oSaved);
            Assert.Equal("Main Shelbyville  ", ((CAccountData)m_db.GetRecord(DataType.Account, sKey)).Address);

            Run(() => oList.Delete(new ArrayList { sKey }), Yes);
            Assert.Throws<NoRecordException>(() => m_db.GetRecord(DataType.Account, sKey));
        }

        [Fact]
        public void TemplateWithoutANameIsRefused()
        {
            string sRefusal = null;
            CAccountData oTemplate = CAccountData.Create();
            Show(NewTemplateView(), oTemplate, true, PlainType,
                f => { Find<TextBox>(f, "txtIpAddress").Text = "10.0.0.5"; Click(f, "btnOk"); },
                box => { sRefusal = Find<Label>(box, "lblErrorMessage").Text; box.Close(); },
                f => Click(f, "btnCancel"));
            Assert.Equal("IDS_DEFAULT_EXCEPTION_NAME_NO_RECORDS", sRefusal);
            Assert.False(oTemplate.Dirty);
        }

        // A template's stored hourly panel sync (the flag the view saves for the fourth entry on a panel type other than
        // ITS48 and Conettix6824) is shown as the fourth entry, not as the first.
        [Fact]
        public void TemplateShowsItsStoredHourlyPanelSync()
        {
            m_database.Scalar("INSERT INTO PanelTypes (PanelTypeID, Name, PIFDataFile, PanelSource, GroupID) VALUES (30, N'Plain', N'30.dat', 2, 1)");
            CAccountData oTemplate = CAccountData.Create();
            oTemplate.GUID = CUtility.GetGUID();
            oTemplate.Name = "Shops";
            oTemplate.Category = "T";
            oTemplate.PanelType = 30;
            oTemplate.PanelSyncOption = 0x10000;
            oTemplate.WorkListGUID = CUtility.GetGUID();
            m_db.InsertRecord(DataType.Account, oTemplate);
            m_db.InsertRecord(DataType.AccountWorkList, oTemplate);

            int iShown = -1;
            Show(new CTemplateDataView(""), m_db.GetRecord(DataType.Account, oTemplate.GUID), false, f =>
            {
                iShown = Find<ComboBox>(f, "cmbPanelSyncOption").SelectedIndex;
                Click(f, "btnCancel");
            });
            Assert.Equal(3, iShown);
        }

        // The duplicate cloud ID check looks for the ID entered: another account's other ID does not hold up the save of
        // a template, nor does the template's own row with the ID; the other account's ID is warned of, and Yes takes it
        // from that account.
        [Fact]
        public void TemplateCloudIdIsCheckedAgainstTheIdEntered()
        {
            CAccountData oTemplate = StoredCloudTemplate();
            CAccountData oOther = CAccountData.Create();
            oOther.GUID = CUtility.GetGUID();
            oOther.Name = "Bank";
            oOther.PanelType = 30;
            m_db.InsertRecord(DataType.Account, oOther);
            m_database.Scalar("INSERT INTO AccountPanelMapping (AccountGUID, PanelID) VALUES (N'" + oOther.GUID + "', N'BANK-1'), (N'" + oTemplate.GUID + "', N'SHOPS-1')");

            CAccountData oSaved = (CAccountData)m_db.GetRecord(DataType.Account, oTemplate.GUID);
            Show(new CTemplateDataView(""), oSaved, false, f =>
            {
                Click(f, "btnEdit");
                Find<TextBox>(f, "txtPanelProductID").Text = "SHOPS-1";
                Click(f, "btnOk");
            });
            Assert.True(oSaved.Dirty);
            Assert.Equal("SHOPS-1", oSaved.AccountPanelMappingData.PanelID);

            oSaved = (CAccountData)m_db.GetRecord(DataType.Account, oTemplate.GUID);
            Show(new CTemplateDataView(""), oSaved, false, f =>
            {
                Click(f, "btnEdit");
                Find<TextBox>(f, "txtPanelProductID").Text = "BANK-1";
                Click(f, "btnOk");
            }, Yes);
            Assert.True(oSaved.Dirty);
            Assert.Equal(0, m_database.Scalar("SELECT COUNT(*) FROM AccountPanelMapping WHERE AccountGUID = N'" + oOther.GUID + "'"));
        }

        // The cloud status of a template whose panel the web bridge reports online: the panel is registered, so Register
        // stays off once the status is shown.
        [Fact]
        public void TemplateCloudStatusOfARegisteredPanelLeavesRegisterOff()
        {
            CAccountData oTemplate = StoredCloudTemplate();
            m_database.Scalar("INSERT INTO AccountPanelMapping (AccountGUID, PanelID) VALUES (N'" + oTemplate.GUID + "', N'CL-1')");
            // The web bridge, reached through the dealer's proxy, with the service's client in the data folder's settings.
            string sData = Path.Combine(m_database.Dir, "online.json");
            File.WriteAllText(sData, new JObject { ["cloudPanels"] = new JArray(new JObject { ["cloudId"] = "CL-1", ["companyId"] = "SAP-9", ["onlineStatus"] = "Online" }) }.ToString());
            int iProxyPort = Part010Tests.FreePort();
            string sShown = null;
            object oDataFolder;
            using (OnlineServer server = new OnlineServer(Part010Tests.FreePort()))
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
            {
                new RalsaRaService(new Dictionary<string, string> { { "online-data", sData }, { "service-client", "svc" }, { "service-secret", "pw" }, { "proxy-port", iProxyPort.ToString() } }).Register(server);
                server.Start();
                m_database.Scalar("UPDATE Proxy SET UseProxy = 1, URL = N'127.0.0.1', Port = " + iProxyPort + " WHERE ID = 1");
                m_database.Scalar("UPDATE RPSManager SET CustomerID = N'SAP-9'");
                CCrypt oCrypt = new CCrypt();
                File.WriteAllLines(Path.Combine(m_database.Dir, "DataServerCred.ini"), new[] { "[Credentials]", "Url=" + server.BaseUrl + "/webbridge",
                    "AzureURL=" + server.BaseUrl + "/online/token", "ClientID=" + oCrypt.EncryptString("svc"), "ServerPass=" + oCrypt.EncryptString("pw") });
                oDataFolder = oKey.GetValue("DataFolder");
                oKey.SetValue("DataFolder", Path.Combine(m_database.Dir, "Data"));
                try
                {
                    CTemplateDataView oView = new CTemplateDataView("");
                    Show(oView, m_db.GetRecord(DataType.Account, oTemplate.GUID), false, f =>
                    {
                        Task<bool> oStatus = oView.GetCloudStatusUsingWebbridge(false);
                        while (!oStatus.IsCompleted)
                            Application.DoEvents();
                        sShown = Find<Label>(f, "lblCloudStatus").Text + "|" + Find<Button>(f, "btnRegister").Enabled;
                        Click(f, "btnCancel");
                    });
                }
                finally
                {
                    if (oDataFolder == null) oKey.DeleteValue("DataFolder", false); else oKey.SetValue("DataFolder", oDataFolder);
                }
            }
            Assert.Equal("IDS_CBSREGISTERED|False", sShown);
        }
    }
}
