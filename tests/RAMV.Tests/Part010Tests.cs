using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using OnlineServices;
using RPSCloud;
using RPSCloud.Enums;
using RPSCloud.Exceptions;
using Xunit;

namespace RAMV.Tests
{
    // Inside the namespace, so that it is found before the enum RAMV.Status.
    using Status = RPSCloud.CloudRestfulService.CloudConnectionStatus;

    // Part 010, the cloud client, against the cloud stand-in (stubs/OnlineServices) started here on a free port.
    public class Part010Tests
    {
        internal const string User = "dealer@example.com", Password = "s3cret", Panel = "PX-1";

        internal static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // The stand-in knows one connected panel and has the given number of licences.
        internal static OnlineServer StartCloud(int licences, out CloudService cloud)
        {
            string data = Path.GetTempFileName();
            File.WriteAllText(data, "{\"panels\":[{\"cloudId\":\"" + Panel + "\",\"friendlyName\":\"Shop\",\"connected\":true}]}");
            cloud = new CloudService(new Dictionary<string, string> {
                { "user", User }, { "password", Password }, { "licences", licences.ToString() }, { "data", data } });
            OnlineServer server = new OnlineServer(FreePort());
            cloud.Register(server);
            server.Start();
            return server;
        }

        // The setting that lets the client sign in with the dealer's e-mail and password.
        internal static void AllowDealerSignIn()
        {
            using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Ixdalin\\RPS\\Setup"))
                key.SetValue("AllowCBSAuthCloudPanelConnections", true);
        }

        static CloudRestfulService Connect(OnlineServer server, string password)
        {
            AllowDealerSignIn();
            CloudRestfulService service = new CloudRestfulService();
            service.GetOnlyCBSDetails(new WSStateInfo { WebServiceURL = server.BaseUrl, WSDealerID = User, WSPassword = password });
            return service;
        }

        [Fact]
        public void PanelIsReadUpdatedAndActivated()
        {
            CloudService cloud;
            using (OnlineServer server = StartCloud(1, out cloud))
            {
                CloudRestfulService service = Connect(server, Password);
                string message = "";
                Status status = Status.UN_KNOWN;
                service.TestCloudConnection(ref message, ref status);
                Assert.Equal(Status.OK, status);
                Assert.Equal("Shop", service.GetCloudPanelDetails(Panel).friendlyName);

                var panel = service.RegisterCloudService(Panel, "Shop 2", "1234", "Main", true);
                Assert.Equal("Shop 2", panel.friendlyName);
                Assert.Equal("1234", panel.accountNumber);
                Assert.Equal(Status.OK, service.HasValidLicense(Panel, ref message));
            }
        }

        [Fact]
        public void PanelTokenIsGivenOnceAndRevoked()
        {
            CloudService cloud;
            using (OnlineServer server = StartCloud(1, out cloud))
            {
                CloudRestfulService service = Connect(server, Password);
                service.RegisterCloudService(Panel, "Shop", "1234", "Main", true);
                Assert.False(string.IsNullOrEmpty(service.GetAuthenticationToken(Panel).token));
                var e = Assert.Throws<CBSRestException>(() => service.GetAuthenticationToken(Panel));
                Assert.Equal(CBSEnums.ConnectionStatus.TokenAlreadyAssigned, e.ConnectionStatus);
                Assert.Equal(HttpStatusCode.NoContent, service.RevokeAuthenticationToken(Panel));
            }
        }

        [Fact]
        public void PanelsAreListedAndAskedToCallBack()
        {
            CloudService cloud;
            using (OnlineServer server = StartCloud(1, out cloud))
            {
                AllowDealerSignIn();
                CBSRESTful rest = new CBSRESTful { Version = "v1" };
                rest.SetupWebServiceOnlyCBS(server.BaseUrl, User, Password, true);
                int last;
                Assert.Equal(Panel, Assert.Single(rest.GetAllPanels(0, 10, out last).panels).cloudId);

                rest.SetPanelDetail(Panel, "Shop", "1234", "Main", true);
                rest.SendCallBackRequest(CBSEnums.RelayProtocolRPS, Panel, false, "", "127.0.0.1", 7700);
                Assert.Equal("127.0.0.1", cloud.Data.panels[0].callbackIp);
                Assert.Equal(7700, cloud.Data.panels[0].callbackPort);

                // A panel that is not connected cannot call back: the service refuses (403), and so does the request.
                cloud.Data.panels[0].connected = false;
                var e = Assert.Throws<CBSRestException>(() => rest.SendCallBackRequest(CBSEnums.RelayProtocolRPS, Panel, false, "", "127.0.0.1", 7701));
                Assert.Equal(CBSEnums.ConnectionStatus.PanelNotConnected, e.ConnectionStatus);
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            CloudService cloud;
            using (OnlineServer server = StartCloud(1, out cloud))
            {
                string message = "";
                Status status = Status.OK;
                Connect(server, "wrong").TestCloudConnection(ref message, ref status);
                Assert.Equal(Status.INVALID_CREDENTIALS, status);
            }
        }

        [Fact]
        public void NoFreeLicenceIsReported()
        {
            CloudService cloud;
            using (OnlineServer server = StartCloud(0, out cloud))
            {
                var e = Assert.Throws<CBSRestException>(() => Connect(server, Password).RegisterCloudService(Panel, "Shop", "1234", "Main", true));
                Assert.Equal(CBSEnums.ConnectionStatus.NoFreeLicenseAvailable, e.ConnectionStatus);
            }
        }

        [Fact]
        public void ProxyTestGoesThroughTheProxyGiven()
        {
            // Nothing listens on the proxy's port: the test must report that, not try the web directly.
            var status = new CloudRestfulService().TestProxyConnection(true, "127.0.0.1", FreePort().ToString(), false, "user", "pw", "");
            Assert.Equal(WebProxyTest.ProxyConnectionStatus.BAD_PROXY_PORT, status);
        }
    }
}
