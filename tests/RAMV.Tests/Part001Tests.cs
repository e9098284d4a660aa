/*
 * Exercises the Network class from DalleLix against a panel responder that every test of the class
 * shares: data sent through each transport must come back as the panel's answer. Each test first
 * calls Open, which sets the transport and credentials, hooks StatusCallback and opens the
 * connection; Send, Receive and Close follow in that order. Failures surface as the last message
 * in m_status, not as exceptions, so the error tests read that list. Name lookup and ping for this
 * machine are checked without the panel.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DalleLix;
using Xunit;

namespace RAMV.Tests
{
    /// <summary>
    /// The panel stand-in, started once on a free port for all Part001 tests.
    /// </summary>
    public class PanelFixture : System.IDisposable
    {
        public readonly Panel.PanelResponder Panel = new Panel.PanelResponder();
        /// <summary>
        /// Tests never hard-code the port; the test class constructor reads it back from Panel.Port
        /// once Start has run.
        /// </summary>
        public PanelFixture() { Panel.Start(0); }
        public void Dispose() { Panel.Stop(); }
    }

    public class Part001Tests : IClassFixture<PanelFixture>
    {
        private readonly string m_port;
        /// <summary>
        /// xUnit builds a new test class instance for each test, so this list starts empty in every
        /// test and only holds the messages of that test's own Network.
        /// </summary>
        private readonly List<string> m_status = new List<string>();

        public Part001Tests(PanelFixture fixture) { m_port = fixture.Panel.Port.ToString(); }

        private Network Open(Network.Protocol transport, bool useSSL, bool mode2, string port)
        {
            Network network = new Network { Transport = transport, UseSSL = useSSL, IsMode2Connection = mode2 };
            network.StatusCallback += message => { lock (m_status) m_status.Add(message); };
            string url = "ws://127.0.0.1:" + port + "/";
            // WCS takes an address without the port and gets the port as its third argument; every
            // other transport gets the full URL with user name and password.
            if (transport == Network.Protocol.WCS)
                network.SetWebSocketCredentials("ws://127.0.0.1/", "", port, "", 0, "", "", false, false);
            else
                network.SetWebSocketCredentials(url, "installer", "secret", "", 0, "", "", false, false);
            network.ProtocolWCC = "panel";
            string localPort = "";
            int timeOut = 3000;
            network.Open(ref localPort, ref timeOut);
            return network;
        }

        [Theory]
        [InlineData(Network.Protocol.UDP, false, false)]
        [InlineData(Network.Protocol.TCP, false, false)]
        [InlineData(Network.Protocol.TCP, true, false)]
        [InlineData(Network.Protocol.TCP, false, true)]
        [InlineData(Network.Protocol.CBS, true, false)]
        [InlineData(Network.Protocol.CBS, true, true)]
        [InlineData(Network.Protocol.WCS, true, false)]
        [InlineData(Network.Protocol.WCC, true, false)]
        public void EachTransportSendsToThePanelAndReadsItsAnswer(Network.Protocol transport, bool useSSL, bool mode2)
        {
            Network network = Open(transport, useSSL, mode2, m_port);
            int events = 0;
            network.OnReceive += () => Interlocked.Increment(ref events);
            object data = Encoding.ASCII.GetBytes("hello panel");
            string ip = "127.0.0.1", port = m_port;

            // "hello panel" is 11 ASCII bytes, so Send returns 11. Receive also returns 11 because
            // the panel echoes the same bytes, as the next asserts confirm.
            Assert.Equal(11, network.Send(ref data, ref ip, ref port));
            object answer = null;
            string from = null;
            Assert.Equal(11, network.Receive(ref answer, ref from));
            Assert.Equal("hello panel", Encoding.ASCII.GetString((byte[])answer));
            Assert.Equal("127.0.0.1", from);
            Assert.Equal(m_port, network.RemotePort.ToString());
            // The handler counts receive events with Interlocked; SpinUntil waits up to 1000 ms
            // for exactly one.
            Assert.True(SpinWait.SpinUntil(() => events == 1, 1000));
            // Only TCP with SSL or mode 2 should report a message starting "SSL "; CBS with SSL is
            // expected to report none.
            Assert.Equal(transport == Network.Protocol.TCP && (useSSL || mode2), m_status.Exists(s => s.StartsWith("SSL ")));
            network.Close();
            // Once closed, Send returns 0 instead of a byte count.
            Assert.Equal(0, network.Send(ref data, ref ip, ref port));
        }

        [Theory]
        [InlineData(Network.Protocol.TCP, "127.0.0.1")]
        [InlineData(Network.Protocol.TCP, "no.such.host.invalid")]
        [InlineData(Network.Protocol.CBS, "127.0.0.1")]
        public void AClosedPortOrUnknownHostReportsTheSendException(Network.Protocol transport, string host)
        {
            // The free port has no listener, so the send fails; the host under the reserved
            // .invalid name cannot be resolved.
            string port = Part010Tests.FreePort().ToString();
            Network network = Open(transport, false, false, port);
            object data = new byte[] { 1, 2, 3 };

            Assert.Equal(0, network.Send(ref data, ref host, ref port));
            Assert.StartsWith("Send exception: ", m_status[m_status.Count - 1]);
        }

        [Fact]
        public void UdpOpenOnALocalPortInUseReportsTheOpenException()
        {
            // The holder binds a UDP port exclusively and keeps it until Open has run, so Open on
            // the same port fails; the assert runs after the socket is released.
            using (Socket holder = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp) { ExclusiveAddressUse = true })
            {
                holder.Bind(new IPEndPoint(IPAddress.Any, 0));
                Network network = new Network { Transport = Network.Protocol.UDP };
                network.StatusCallback += message => m_status.Add(message);
                string localPort = ((IPEndPoint)holder.LocalEndPoint).Port.ToString();
                int timeOut = 3000;
                network.Open(ref localPort, ref timeOut);
            }
            Assert.StartsWith("Open exception: ", m_status[m_status.Count - 1]);
        }

        [Fact]
        public void UdpReceiveGivesNothingWhenThePanelDoesNotAnswer()
        {
            Network network = Open(Network.Protocol.UDP, false, false, "");
            object data = new byte[] { 1 }, answer = null;
            string ip = "127.0.0.1", port = "9", from = null;

            // Send still counts the 1 byte it sent, even though no answer comes, and Receive then
            // gives 0.
            Assert.Equal(1, network.Send(ref data, ref ip, ref port));
            Assert.Equal(0, network.Receive(ref answer, ref from));
            network.Close();
        }

        [Theory]
        [InlineData("127.0.0.1")]
        [InlineData("localhost")]
        public void PingPanelAndGetIPAddressAnswerForThisMachine(string host)
        {
            Network network = new Network();
            string hostIP = null, status = null;
            // roundTrip starts at -1, so the check below shows that PingPanel set it.
            int roundTrip = -1;

            Assert.True(network.GetIPAddress(ref host, ref hostIP));
            Assert.True(IPAddress.IsLoopback(IPAddress.Parse(hostIP)));
            Assert.True(network.PingPanel(host, 64, 2, ref roundTrip, ref status), status);
            Assert.Equal("Success", status);
            Assert.True(roundTrip >= 0);
        }
    }
}
