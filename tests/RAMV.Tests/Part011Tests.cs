using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using OnlineServices;
using RalsaRa;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.GlobalSettings;
using Xunit;

namespace RAMV.Tests
{
    [CollectionDefinition("Part011", DisableParallelization = true)]
    public class Part011Collection { }

    // Part 011's handlers against the stand-ins, set up as an installation has them: the database on the SQL Server
    // stand-in, the online services on stubs/OnlineServices (also the dealer's proxy to the internet), the folder
    // settings and INI files pointing at them, the signed-in user's token in shared memory.
    public class Part011Fixture : IDisposable
    {
        public const string UserToken = "eyJhbGciOiJub25lIn0.eyJvaWQiOiJVLTEifQ.", Customer = "CUST-1", SapCompany = "SAP-9", Dealer = "D-77", Key = "OSK-1", Device = "DEV-1";
        public const string Panel = "{5C1E2D3F-4A5B-4C6D-8E7F-90A1B2C3D4E5}", RpsGuid = "{0F1E2D3C-4B5A-4968-8776-A5B4C3D2E1F0}";
        static readonly string[] Settings = { "ApplicationData", "Configuration", "DataFolder", "TemporaryFiles", "OSKMapped" };
        const string DatKey = @"SOFTWARE\Robert Ixdalin GmbH\RPS";

        readonly TestDatabase m_db = new TestDatabase();
        readonly string m_dir;
        readonly object[] m_saved;
        readonly object m_savedDatPath;
        readonly MemoryMappedFile m_token;
        public readonly OnlineServer Online;
        public readonly RalsaRaService Services;
        public readonly int ProxyPort;

        public Part011Fixture()
        {
            m_dir = m_db.Dir;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
                m_saved = Settings.Select(s => key.GetValue(s)).ToArray();

            ProxyPort = Part010Tests.FreePort();
            string data = Path.Combine(m_dir, "online.json");
            File.WriteAllText(data, new JObject
            {
                ["customers"] = new JArray(new JObject { ["customerId"] = Customer, ["sapCompanyId"] = SapCompany, ["clientId"] = "cust-client", ["clientSecret"] = "cust-secret" }),
                ["keys"] = new JArray(new JObject { ["key"] = Key, ["dealerId"] = Dealer, ["settingData"] = new JObject { ["AllowRPSUploadPanelInfo"] = "true",
                    ["ServicePortalOnboarded"] = "true", ["endpoints"] = new JObject { ["ServicePortalURL"] = "portal.example" } } }),
                ["devices"] = new JArray(new JObject { ["deviceId"] = Device, ["panelProductId"] = "PID-1", ["mobileUsers"] = new JArray(
                    new JObject { ["ixdalinGlobalId"] = "U-1", ["firstName"] = "Ann", ["email"] = "ann@example.com" },
                    new JObject { ["ixdalinGlobalId"] = "U-2", ["firstName"] = "Bo", ["email"] = "bo@example.com" }) }),
                ["cloudPanels"] = new JArray(new JObject { ["cloudId"] = "CL-1", ["companyId"] = SapCompany, ["onlineStatus"] = "Online", ["licenseExpDate"] = "2030-01-01" }),
                ["installations"] = new JArray(new JObject { ["rpsGuid"] = RpsGuid, ["key"] = Key }),
                ["dealers"] = new JArray(new JObject { ["customerId"] = "C-100", ["sapCustomerId"] = SapCompany, ["name"] = "Acme Alarms", ["phone"] = "555 0100" }),
            }.ToString());
            Online = new OnlineServer(Part010Tests.FreePort());
            Services = new RalsaRaService(new Dictionary<string, string> { { "online-data", data }, { "service-client", "svc" }, { "service-secret", "pw" }, { "proxy-port", ProxyPort.ToString() } });
            Services.Register(Online);
            Online.Start();

            CDatabaseManager.GetDatabaseObject()?.Dispose();
            m_db.Use();
            foreach (string folder in new[] { "ApplicationData", "Configuration", "DataFolder", "TemporaryFiles" })
                Setting(folder, Directory.CreateDirectory(Path.Combine(m_dir, folder)).FullName);
            Setting("OSKMapped", "True");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(DatKey))
            {
                m_savedDatPath = key.GetValue("RpsDatPath");
                key.SetValue("RpsDatPath", m_dir);
            }

            Sql("UPDATE Proxy SET UseProxy = 1, URL = N'127.0.0.1', Port = " + ProxyPort + " WHERE ID = 1");
            Sql("DELETE FROM RPSManager");
            Sql("INSERT INTO RPSManager (RPSGUID, AllowRPSUploadPanelInfo, AllowCBSAuthCloudPanelConnections, OnlineServiceKey, CustomerID) VALUES (N'" + RpsGuid + "', 1, 0, N'" + Key + "', N'" + SapCompany + "')");

            // Every handler finds its service and the token endpoint in its INI file, with the service client's
            // encrypted id and secret.
            CCrypt crypt = new CCrypt();
            string b = Online.BaseUrl, id = crypt.EncryptString("svc"), pw = crypt.EncryptString("pw"), token = b + "/online/token";
            Ini("ApplicationData/OnlineServiceConfig.ini", "APPSETTING", "url=" + b + "/credential", "Endpoint_URL=" + b + "/online/.well-known/openid-configuration",
                "client_id=" + id, "client_secret=" + pw);
            Ini("ApplicationData/CRASError.txt", "Error", "DealerServiceURL=" + b + "/dealer", "DealerAdfsUrl=" + token, "DealerClientId=" + id, "DealerClientSecret=" + pw);
            Ini("Configuration/Ixdalin/RPSManager/config.ini", "RPSManager", "Prod=" + b + "/rpsmanager/", "Azure=" + token, "ClientId=" + id, "ClientSecret=" + pw);
            Ini("DataFolderServerCred.ini", "Credentials", "Url=" + b + "/webbridge", "AzureURL=" + token, "ClientID=" + id, "ServerPass=" + pw);
            Ini("Configuration/DeviceService.ini", "DeviceService", "url=" + b + "/devices", "graphql_url=" + b + "/graphql", "azure_url=" + token,
                "graphazure_url=" + token, "client_id=" + id, "client_secret=" + pw);
            Ini("DataFolder/ExtraFields.INI", "CONNECTOR_SERVICE", "URL=" + b + "/connector/", "AZUREURL=" + token, "RESOURCE=connector", "CLIENT_ID=" + id, "CLIENT_SECRET=" + pw);

            // The signed-in user's token, as the sign-in host leaves it in shared memory.
            m_token = MemoryMappedFile.CreateOrOpen("Telematics_SharedMemory", 2 * 1024 * 1024);
            byte[] jwt = Encoding.UTF8.GetBytes(UserToken);
            using (var view = m_token.CreateViewAccessor())
                view.WriteArray(54, jwt, 0, jwt.Length);
        }

        void Setting(string name, string value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
                key.SetValue(name, value);
        }

        void Ini(string file, string section, params string[] lines)
        {
            string path = Path.Combine(m_dir, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, new[] { "[" + section + "]" }.Concat(lines));
        }

        public object Sql(string text)
        {
            return m_db.Scalar(text);
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
                for (int i = 0; i < Settings.Length; i++)
                    if (m_saved[i] == null) key.DeleteValue(Settings[i], false); else key.SetValue(Settings[i], m_saved[i]);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(DatKey))
                if (m_savedDatPath == null) key.DeleteValue("RpsDatPath", false); else key.SetValue("RpsDatPath", m_savedDatPath);
            m_token.Dispose();
            Online.Dispose();
            m_db.Dispose();
        }

        // Runs a job on a window thread while a person closes every window it opens (message boxes, error
        // dialogs) and notes their text; gives back what they said.
        public static List<string> Run(Action job, Action<Form> person = null)
        {
            var said = new List<string>();
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                var seen = new HashSet<Form>();
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (o, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        if (person != null && form.GetType().Namespace == "RalsaRa")
                        {
                            if (seen.Add(form))
                                form.BeginInvoke(person, form);
                            continue;
                        }
                        said.Add(form.Text + ": " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                        form.Close();
                    }
                };
                timer.Start();
                try { job(); } catch (Exception e) { failure = e; }
                timer.Stop();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(TimeSpan.FromSeconds(120)), "the job did not end");
            Assert.True(failure == null, failure?.ToString());
            return said;
        }
    }

    [Collection("Part011")]
    public class Part011Tests : IClassFixture<Part011Fixture>
    {
        readonly Part011Fixture m_fx;

        public Part011Tests(Part011Fixture fx)
        {
            m_fx = fx;
        }

        [Fact]
        public void CredentialServiceGivesTheCustomersCloudCredentials()
        {
            string credentials = null;
            bool reachable = false;
            Assert.Empty(Part011Fixture.Run(() =>
            {
                CredentialServiceHandler handler = new CredentialServiceHandler();
                reachable = handler.PingCredentialSVC();
                credentials = handler.GetCredentials(Part011Fixture.Customer);
            }));
            Assert.True(reachable);
            Assert.Equal("cust-client", (string)JObject.Parse(credentials).SelectToken("data.credentials.clientId"));
            Assert.Equal(m_fx.Online.BaseUrl + "/online/token", CredentialServiceHandler.dynamic_azure_url);
            Assert.Equal(string.Empty, new CredentialServiceHandler().GetCredentials("nobody"));
        }

        [Fact]
        public void DealerIsPublishedThenFoundByItsSapCustomerId()
        {
            CRASDealerInfoData found = null;
            string customerId = null;
            Assert.Empty(Part011Fixture.Run(() =>
            {
                DealerServiceHandler handler = new DealerServiceHandler();
                Assert.True(handler.PingCustomerManagement());
                CRASDealerInfoData dealer = CRASDealerInfoData.Create();
                dealer.SapDealerID = Part011Fixture.Dealer;
                dealer.SapCustomerID = "SC-1";
                dealer.Name = "Acme Alarms";
                dealer.Phone = "555 0100";
                Assert.Null(handler.GetDealerInfo(dealer));
                Assert.True(handler.PublishDealerInfo(dealer));
                customerId = dealer.CustomerID;
                found = handler.GetDealerInfo(dealer);
            }));
            Assert.False(string.IsNullOrEmpty(customerId));
            Assert.Equal(customerId, found.CustomerID);
            Assert.Equal("Acme Alarms", found.Name);
            Assert.Equal(customerId, m_fx.Sql("SELECT CustomerID FROM RSCDealerInfo"));
        }

        // The program keeps the installation's row in the RPSManager instance from its start.
        static RPSManager Start()
        {
            RPSManager installation = RPSManager.GetInstance();
            installation.LoadData(CDatabaseManager.GetInstance().GetDataTable(TableType.RPSManager).Rows[0]);
            return installation;
        }

        [Fact]
        public void InstallationTakesItsKeysAppSettings()
        {
            string customer = (string)m_fx.Sql("SELECT CustomerID FROM RPSManager");
            try
            {
                Assert.Empty(Part011Fixture.Run(() =>
                {
                    RPSManager installation = Start();
                    new RPSManagerServiceHandler(installation.OnlineServiceKey).GetAppSettings(installation.RPSIdentifier, installation.DealerID, "RPS", installation.OnlineServiceKey);
                }));
                Assert.Equal(Part011Fixture.Dealer + " " + Part011Fixture.Dealer, m_fx.Sql("SELECT DealerID + ' ' + CustomerID FROM RPSManager"));
                Assert.Equal("https://portal.example/", m_fx.Sql("SELECT ServicePortalURL FROM RPSManager"));
            }
            finally
            {
                m_fx.Sql("UPDATE RPSManager SET CustomerID = N'" + customer + "'");
            }
        }

        // The online-service key typed on the system configuration's online-services tab: an unknown key is refused,
        // a known one pairs the installation and is kept paired (OSKMapped), so after the next start the tab shows it.
        [Fact]
        public void OnlineServiceKeyIsPairedFromTheConfigurationDialogAndStaysPaired()
        {
            m_fx.Sql("UPDATE RPSManager SET OnlineServiceKey = NULL, OSKMapped = 0");
            Start();
            List<string> said = ConfigurationDialogTests.Open(d => { TestForms.Field<TextBox>(d, "txt_customer_id").Text = "OSK-unknown"; return "btnOk"; });
            Assert.Contains(said, s => s.Contains("could not be paired"));
            said = ConfigurationDialogTests.Open(d => { TestForms.Field<TextBox>(d, "txt_customer_id").Text = Part011Fixture.Key; return "btnOk"; });
            Assert.Contains(said, s => s.Contains("paired successfully"));
            Assert.Equal(Part011Fixture.Key + " 1", m_fx.Sql("SELECT OnlineServiceKey + ' ' + CAST(OSKMapped AS nvarchar) FROM RPSManager"));

            Assert.True(Start().OSKMapped);
            string shown = null;
            ConfigurationDialogTests.Open(d => { shown = TestForms.Field<TextBox>(d, "txt_customer_id").Text; return "btnCancel"; });
            Assert.Equal(Part011Fixture.Key, shown);
        }

        // The dealer information tab of a paired installation: Refresh shows the service's record of the installation's
        // dealer (by its customer id) and keeps that customer id in the local record, and the local fields pushed with
        // OK replace it on the service.
        [Fact]
        public void DealerInformationTabShowsAndPushesTheServicesDealer()
        {
            m_fx.Sql("UPDATE RPSManager SET OSKMapped = 1");
            Start();
            string shown = null;
            object stored = null;
            ConfigurationDialogTests.Open(d =>
            {
                ConfigurationDialogTests.Click(d, "btnRefershFromDealerService");
                shown = TestForms.Field<Label>(d, "lblDealerNameServer").Text;
                stored = m_fx.Sql("SELECT CustomerID FROM RSCDealerInfo");
                TestForms.Field<TextBox>(d, "txtDealerName").Text = "Acme Alarms North";
                TestForms.Field<TextBox>(d, "txtPhoneNumber").Text = "555 0199";
                return "btnOk";
            });
            Assert.Equal("Acme Alarms", shown);
            Assert.Equal("C-100", stored);
            JToken dealer = m_fx.Services.Data["dealers"].Single(x => (string)x["customerId"] == "C-100");
            Assert.Equal("Acme Alarms North 555 0199", dealer["name"] + " " + dealer["phone"]);
        }

        [Fact]
        public void PanelIsPublishedToTheDeviceServiceAndItsDeviceIdStored()
        {
            string panel = "{1A2B3C4D-5E6F-4071-8293-A4B5C6D7E8F9}";
            m_fx.Sql("INSERT INTO Panel (GUID, Name, PanelType, ProductID, RomRevision) VALUES (N'" + panel + "', N'Shop', 82, N'PID-9', N'3.10')");
            m_fx.Sql("INSERT INTO DAT (GUID, Data) VALUES (N'" + panel + "', 0x" + BitConverter.ToString(Encoding.ASCII.GetBytes("3 0 63 1234\n8 0 5 Front door\n")).Replace("-", "") + ")");
            string result = null;
            Assert.Empty(Part011Fixture.Run(() =>
            {
                DeviceServiceHandler handler = new DeviceServiceHandler
                {
                    PanelGuid = panel,
                    PanelName = "Shop",
                    PanelPifFile = "solution4000.pif",
                    SelectedPanelInfo = new panelConnector { panelProductId = "PID-9", panelType = "82", firmwareVersion = "3.10" },
                };
                result = handler.PushLimitedInfoToService();
            }));
            Assert.Equal(string.Empty, result);
            JObject device = m_fx.Services.Data["devices"].OfType<JObject>().Single(d => (string)d["panelProductId"] == "PID-9");
            Assert.Equal("Shop", (string)device["panelName"]);
            Assert.Equal("1234", (string)device.SelectToken("passcodes.RemoteApp"));
            Assert.Equal((string)device["deviceId"], m_fx.Sql("SELECT DeviceID FROM Panel WHERE GUID = N'" + panel + "'"));
        }

        [Fact]
        public void WebBridgeGivesThePanelsCloudStatusForTheInstallationsCompany()
        {
            WebbridgeCloudStatus found = null, unknown = null;
            WebBridgeServiceHandler handler = null;
            Assert.Empty(Part011Fixture.Run(() =>
            {
                handler = new WebBridgeServiceHandler();
                Assert.True(handler.PingWebBridgeService());
                unknown = handler.GetPanelCloudRegistrationStatus("CL-404");
                Assert.Equal(WebBridgeServiceHandler.CloudConnectionStatus.PANEL_NOT_FOUND, handler.status);
                found = handler.GetPanelCloudRegistrationStatus("CL-1");
            }));
            Assert.Null(unknown);
            Assert.Equal(WebBridgeServiceHandler.CloudConnectionStatus.Success, handler.status);
            Assert.Equal("Online", found.onlineStatus);
            Assert.Equal("2030-01-01", found.licenseExpDate);
        }

        [Fact]
        public void NetworkTestIsOnLineThroughTheProxyAndOffLineWithoutIt()
        {
            Assert.True(NetworkTest.CheckInternetavailability());
            m_fx.Sql("UPDATE Proxy SET Port = " + (m_fx.ProxyPort == 1 ? 2 : 1));
            try
            {
                Assert.False(NetworkTest.CheckInternetavailability());
            }
            finally
            {
                m_fx.Sql("UPDATE Proxy SET Port = " + m_fx.ProxyPort);
            }
        }

        // Re/Set Password's cellular check for a panel whose stored connection now holds another SIM: the service knows
        // the panel's own SIM under a second connection, the person declines to take the service's data, and the
        // panel keeps its own SIM ID, connection ID, address and phone number. The cellular rows are Re/Set Password's
        // (PANEL_INFO, COMM_PATH_DATA_DEVICE), which the program's database script does not make.
        [Fact]
        public void CellularCheckAnsweredNoKeepsThePanelsOwnData()
        {
            string panel = "{6D7E8F90-A1B2-4C3D-9E4F-5A6B7C8D9E0F}";
            m_fx.Sql("CREATE TABLE PANEL_INFO (GUID nvarchar(38) NOT NULL)");
            m_fx.Sql("CREATE TABLE COMM_PATH_DATA_DEVICE (GUID nvarchar(38) NOT NULL, SIM_ID nvarchar(50) NULL, CELLNO nvarchar(50) NULL, "
                + "DIALER_ID nvarchar(50) NULL, Use_VPN bit NULL, Connection_ID nvarchar(50) NULL, Last_Updated_Date datetime NULL)");
            m_fx.Sql("ALTER PROCEDURE NET_GetPanelCellularData @guid nvarchar(38) AS BEGIN SET NOCOUNT ON; SELECT * FROM COMM_PATH_DATA_DEVICE WHERE GUID = @guid END");
            m_fx.Sql("INSERT INTO PANEL_INFO (GUID) VALUES (N'" + panel + "')");
            m_fx.Sql("INSERT INTO COMM_PATH_DATA_DEVICE (GUID, SIM_ID, CELLNO, DIALER_ID, Use_VPN, Connection_ID) VALUES (N'" + panel + "', N'SIM-OWN', N'5550100', N'192.0.2.1', 0, N'CONN-1')");
            m_fx.Services.Data["connections"] = new JArray(
                new JObject { ["ConnectionID"] = "CONN-1", ["DealerID"] = Part011Fixture.Dealer, ["MEID"] = "SIM-NEW", ["MDN"] = "555 0111", ["DealerPublicIPAddress"] = "192.0.2.9", ["PortNumber"] = "7700" },
                new JObject { ["ConnectionID"] = "CONN-2", ["DealerID"] = Part011Fixture.Dealer, ["MEID"] = "SIM-OWN", ["MDN"] = "555 0122", ["DealerPublicIPAddress"] = "192.0.2.8", ["PortNumber"] = "7701" });
            object dealer = m_fx.Sql("SELECT DealerID FROM RPSManager");
            m_fx.Sql("UPDATE RPSManager SET UseDeviceConnectionService = 1, DealerID = N'" + Part011Fixture.Dealer + "'");
            try
            {
                bool checkedOut = false;
                List<string> said = Part011Fixture.Run(() => checkedOut = new ConnectorServiceHandler().GetCellularData(panel, Guid.Empty.ToString()));
                Assert.True(checkedOut);
                Assert.Contains("Re/Set Password: Yes No", said);
                Assert.Equal("SIM-OWN CONN-1 192.0.2.1 5550100", m_fx.Sql("SELECT SIM_ID + ' ' + Connection_ID + ' ' + DIALER_ID + ' ' + CELLNO FROM COMM_PATH_DATA_DEVICE"));
            }
            finally
            {
                m_fx.Sql("UPDATE RPSManager SET UseDeviceConnectionService = 0, DealerID = " + (dealer is string ? "N'" + dealer + "'" : "NULL"));
            }
        }

        // The panel engine (host) hands its PIF object to the import; the person picks a camera file exported with
        // a password (8 header bytes, the AES IV, then the settings encrypted) and continues.
        static RpsTLB.IPifDef ImportCameras(string xml)
        {
            string file = Path.GetTempFileName();
            byte[] key = new byte[16];
            using (var sha = System.Security.Cryptography.SHA1.Create())
                Array.Copy(sha.ComputeHash(Encoding.UTF8.GetBytes("MSMSaltPad" + "pw")), key, 16);
            using (var aes = new System.Security.Cryptography.AesManaged())
            using (var output = File.Create(file))
            {
                output.Write(new byte[8], 0, 8);
                output.Write(aes.IV, 0, 16);
                using (var crypto = new System.Security.Cryptography.CryptoStream(output, aes.CreateEncryptor(key, aes.IV), System.Security.Cryptography.CryptoStreamMode.Write))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(xml);
                    crypto.Write(bytes, 0, bytes.Length);
                }
            }
            RpsTLB.IPifDef pif = new PDUS1B_V2.clsPif();
            bool imported = false;
            var said = Part011Fixture.Run(() => imported = new clsImportIPCameras().DisplayImportDialog(ref pif, PanelConstants.PNLT_US1B), form =>
            {
                Control Field(string name) => (Control)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                Field("txtCameraSettingsExportedFilepath").Text = file;
                Field("txtPassword").Text = "pw";
                ((Button)Field("btnContinue")).PerformClick();
            });
            Assert.True(imported, string.Join(" | ", said));
            return pif;
        }

        // What the import wrote for the camera (0 the first) into the PIF object.
        static object Camera(RpsTLB.IPifDef pif, short number, RpsTLB.PIFIndex field)
        {
            short camera = (short)RpsTLB.PIF.PIF_IP_CAMERA_SETTINGS, index = (short)field;
            object value = null;
            pif.GetParam(ref camera, ref number, ref index, ref value);
            return value;
        }

        [Fact]
        public void IpCamerasImportIntoThePanelsPif()
        {
            RpsTLB.IPifDef pif = ImportCameras("<Cameras><Camera><CameraName>Gate</CameraName></Camera><Url>rtsp://na:admin@10.0.0.7:554</Url></Cameras>");
            Assert.Equal("Gate", Camera(pif, 0, RpsTLB.PIFIndex.NAME));
            Assert.Equal("10.0.0.7", Camera(pif, 0, RpsTLB.PIFIndex.IP_ADDRESS));
        }

        // A file whose cameras each hold their own URL: each camera takes its own address, and an https URL its port.
        [Fact]
        public void IpCamerasWithTheirOwnUrlsImportEachItsAddressAndPort()
        {
            RpsTLB.IPifDef pif = ImportCameras("<Cameras><Camera><CameraName>Gate</CameraName><Url>rtsp://na:admin@10.0.0.7:554</Url></Camera>"
                + "<Camera><CameraName>Door</CameraName><Url>https://10.0.0.8:8443</Url></Camera></Cameras>");
            Assert.Equal(new object[] { "10.0.0.7", "554", "/" }, new[] { RpsTLB.PIFIndex.IP_ADDRESS, RpsTLB.PIFIndex.PORT, RpsTLB.PIFIndex.PATH }.Select(f => Camera(pif, 0, f)));
            Assert.Equal(new object[] { "10.0.0.8", "8443", "/" }, new[] { RpsTLB.PIFIndex.IP_ADDRESS, RpsTLB.PIFIndex.PORT, RpsTLB.PIFIndex.PATH }.Select(f => Camera(pif, 1, f)));
        }

        // URLs without a port: each camera takes its scheme's own port.
        [Fact]
        public void IpCameraUrlsWithoutAPortTakeTheirSchemesPort()
        {
            RpsTLB.IPifDef pif = ImportCameras("<Cameras><Camera><CameraName>Gate</CameraName><Url>rtsp://10.0.0.7</Url></Camera>"
                + "<Camera><CameraName>Door</CameraName><Url>https://10.0.0.8</Url></Camera><Camera><CameraName>Yard</CameraName><Url>http://10.0.0.9</Url></Camera></Cameras>");
            Assert.Equal(new object[] { "554", "443", "80" }, new short[] { 0, 1, 2 }.Select(n => Camera(pif, n, RpsTLB.PIFIndex.PORT)));
        }
    }
}
