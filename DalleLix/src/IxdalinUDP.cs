namespace DalleLix
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// UDP to the panel: one socket bound to the local port given to Open (any port when none is
    /// given), a second one for IPv6 targets made on the first send to one. A reader thread on
    /// each socket takes in what the panels send.
    /// </summary>
    internal class IxdalinUDP : IxdalinTransport
    {
        private UdpClient m_udpV4;
        private UdpClient m_udpV6;
        private int m_localPort;
        private volatile bool m_closed;

        public override void Open(ref string port, ref int timeOut)
        {
            Int32.TryParse(port, out m_localPort);
            m_timeOut = timeOut;
            m_udpV4 = Listen(new UdpClient(new IPEndPoint(IPAddress.Any, m_localPort)));
            BubbleUp("UDP open on local port " + ((IPEndPoint)m_udpV4.Client.LocalEndPoint).Port);
        }

        public override void Close()
        {
            m_closed = true;
            if (m_udpV4 != null)
                m_udpV4.Close();
            if (m_udpV6 != null)
                m_udpV6.Close();
        }

        public override int Send(ref object data, ref string ip, ref string port, Network.IPVersion ipVersion)
        {
            byte[] packet = (byte[])data;
            IPEndPoint target = new IPEndPoint(IPAddress.Parse(ip), Int32.Parse(port));
            if (ipVersion == Network.IPVersion.IPV6)
            {
                if (m_udpV6 == null)
                    m_udpV6 = Listen(new UdpClient(new IPEndPoint(IPAddress.IPv6Any, m_localPort)));
                return m_udpV6.Send(packet, packet.Length, target);
            }
            return m_udpV4.Send(packet, packet.Length, target);
        }

        private UdpClient Listen(UdpClient client)
        {
            Thread reader = new Thread(() => ReadLoop(client));
            reader.IsBackground = true;
            reader.Start();
            return client;
        }

        private void ReadLoop(UdpClient client)
        {
            while (!m_closed)
            {
                try
                {
                    IPEndPoint from = null;
                    byte[] packet = client.Receive(ref from);
                    Received(packet, packet.Length, from.Address.ToString(), from.Port);
                }
                catch (SocketException ex)
                {
                    // An ICMP "port unreachable" for an earlier send ends up here too; the
                    // socket stays usable, so only Close ends the loop.
                    if (!m_closed)
                        BubbleUp("UDP receive: " + ex.Message);
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
            }
        }
    }
}
