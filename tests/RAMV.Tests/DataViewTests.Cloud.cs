using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using OnlineServices;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.GlobalSettings;
using Xunit;
using static RAMV.Tests.TestForms;

namespace RAMV.Tests
{
    // The panel view's cloud tab against the cloud stand-in (Part010Tests), with the cloud address and the signed-in
    // operator's dealer e-mail and password where the program keeps them (WebServices, OperatorWSCredentials).
    public partial class DataViewTests
    {
        // The cloud's address and the signed-in operator's dealer e-mail and password, where the program keeps them.
        void UseCloud(OnlineServer server)
        {
            m_database.Scalar("UPDATE WebServices SET URL = N'" + server.BaseUrl + "' WHERE ID = 2");
            m_admin.GUID = CUtility.GetGUID();
            m_database.Scalar("INSERT INTO OperatorWSCredentials (OperatorGUID, WebServiceType, WSUserName, WSPassword, WSDealerdID) VALUES (N'"
                + m_admin.GUID + "', 2, N'NOENCRYPT', N'" + new CCrypt().EncryptString(Part010Tests.Password) + "', N'" + Part010Tests.User + "')");
            Part010Tests.AllowDealerSignIn();
            // The installation's row is read once a process (onboarding hides Register); earlier tests leave theirs.
            typeof(RPSManager).GetField("sm_oRPSManager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        // A new panel's type list: the type that reaches the cloud.
        static void PickCloudPanelType(Form oList)
        {
            ListBox oTypes = Find<ListBox>(oList, "lstPanelTypes");
            oTypes.SelectedIndex = oTypes.Items.Cast<DataRowView>().ToList().FindIndex(r => (int)r["PanelTypeID"] == 74);
            Click(oList, "btnOk");
        }

        // Refresh on a new panel of a type that reaches the cloud: the dealer's sign-in is tested, then the panel's
        // token is taken; the licensed panel gives one, and the mobile registration button offers to unregister.
        [Fact]
        public void RefreshOnTheCloudTabTakesTheLicensedPanelsToken()
        {
            CloudService cloud;
            using (OnlineServer server = Part010Tests.StartCloud(1, out cloud))
            {
                cloud.Data.panels[0].licensed = true;
                UseCloud(server);
                string sShown = null;
                Show(new CPanelDataView("") { IsNew = true }, CAccountData.Create(), true, PickCloudPanelType, f =>
                {
                    Find<TabControl>(f, "tbPanelData").SelectedTab = Find<TabPage>(f, "tpCloud");
                    Find<TextBox>(f, "txtPanelProductID").Text = Part010Tests.Panel;
                    Click(f, "btnRefresh");
                    sShown = Find<Button>(f, "btnMobileRegister").Text;
                    Click(f, "btnCancel");
                });
                Assert.Equal("UNREGISTER", sShown);
                Assert.NotNull(cloud.Data.panels[0].token);
            }
        }

        // The cloud status check of a paired panel whose mobile registration button reads Register asks whether to
        // unregister; Cancel leaves the panel's token on the cloud.
        [Fact]
        public void CancelOnTheUnregisterQuestionOfAPairedPanelKeepsItsToken()
        {
            CloudService cloud;
            using (OnlineServer server = Part010Tests.StartCloud(1, out cloud))
            {
                cloud.Data.panels[0].licensed = true;
                cloud.Data.panels[0].token = "kept";
                UseCloud(server);
                string sQuestion = null;
                CPanelDataView oView = new CPanelDataView("") { IsNew = true };
                Show(oView, CAccountData.Create(), true, PickCloudPanelType, f =>
                {
                    Find<TabControl>(f, "tbPanelData").SelectedTab = Find<TabPage>(f, "tpCloud");
                    Find<TextBox>(f, "txtPanelProductID").Text = Part010Tests.Panel;
                    typeof(CPanelDataView).GetField("IsOSTPaired", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(oView, true);
                    Find<Button>(f, "btnMobileRegister").Text = "REGISTERWITHCLOUD";
                    oView.GetCloudStatusUsingWebbridge(false);
                    Click(f, "btnCancel");
                }, box =>
                {
                    sQuestion = box.Text;
                    box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Cancel").PerformClick();
                });
                Assert.Equal("INFORMATIONTITLE", sQuestion);
                Assert.Equal("kept", cloud.Data.panels[0].token);
            }
        }

        // The cloud status check of a panel whose stored mapping holds a token for another product ID than the one typed
        // in, with the cloud not reached: that token counts as none, so the mobile registration button offers to register.
        [Fact]
        public void TokenOfAnotherPanelIdLeavesTheMobileButtonOnRegister()
        {
            CloudService cloud;
            using (OnlineServer server = Part010Tests.StartCloud(1, out cloud))
                UseCloud(server);
            CAccountData oPanel = CAccountData.Create();
            oPanel.AccountPanelMappingData.PanelID = "PX-OLD";
            oPanel.AccountPanelMappingData.RSCToken = "kept";
            string sShown = null;
            CPanelDataView oView = new CPanelDataView("") { IsNew = true };
            Show(oView, oPanel, true, PickCloudPanelType, f =>
            {
                Button oMobile = Find<Button>(f, "btnMobileRegister");
                Find<TextBox>(f, "txtPanelProductID").Text = Part010Tests.Panel;
                oMobile.Text = "";
                oView.ToggleRegisterButtonText();
                for (int i = 0; i < 160 && oMobile.Text == ""; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(25);
                }
                sShown = oMobile.Text;
                Click(f, "btnCancel");
            });
            Assert.Equal("registermobileCIAM", sShown);
        }

        // Register on the cloud tab (the internet reached through the dealer's proxy): the cloud gives the panel's
        // licence with an expiry date in a form the program does not read; the person is told of the failure.
        [Fact]
        public void RegisterTellsOfAnExpiryDateItCannotRead()
        {
            CloudService cloud;
            using (OnlineServer server = Part010Tests.StartCloud(1, out cloud))
            {
                cloud.Data.panels[0].serviceStates.Add(new JObject { ["serviceName"] = "relay", ["activated"] = true, ["expirationDate"] = "2030-01-01T00:00:00Z" });
                UseCloud(server);
                int iProxyPort = Part010Tests.FreePort();
                new RalsaRaService(new Dictionary<string, string> { { "proxy-port", iProxyPort.ToString() } });
                m_database.Scalar("UPDATE Proxy SET UseProxy = 1, URL = N'127.0.0.1', Port = " + iProxyPort + " WHERE ID = 1");
                // The program sets the process's web proxy from the settings it reads; earlier tests leave their own set.
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy();
                // The proxy settings are read once a process; here the earlier tests' databases have been read.
                typeof(RAMV.ConfigurationSettings.CProxySetting).GetField("sm_oInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                string sShown = null;
                Show(new CPanelDataView("") { IsNew = true }, CAccountData.Create(), true, PickCloudPanelType, f =>
                {
                    Find<TabControl>(f, "tbPanelData").SelectedTab = Find<TabPage>(f, "tpCloud");
                    Find<TextBox>(f, "txtPanelName").Text = "Shop";
                    Find<TextBox>(f, "txtPanelProductID").Text = Part010Tests.Panel;
                    Click(f, "btnRegister");
                }, box =>
                {
                    sShown = box.Text + "|" + Field<string>(box, "msgbox_text");
                    box.Close();
                }, f => Click(f, "btnCancel"));
                Assert.Equal("MessageBoxCaptionError|String was not recognized as a valid DateTime.", sShown);
            }
        }
    }
}
