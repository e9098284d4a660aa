namespace DalleLix
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// TCP to the panel. Open only takes the timeout: the panel's address comes with each Send,
    /// which connects (within the timeout) when there is no connection to that address yet. A
    /// reader thread takes in what the panel sends back.
    /// </summary>
    internal class IxdalinTCP : IxdalinTransport
    {
        private TcpClient m_client;
        private Stream m_stream;
        private string m_host;

        public override void Open(ref string port, ref int timeOut)
        {
            m_timeOut = timeOut;
        }

        public override void Close()
        {
            Stream stream = m_stream;
            m_stream = null;
            if (stream != null)
                stream.Close();
            if (m_client != null)
                m_client.Close();
            m_client = null;
        }

        public override int Send(ref object data, ref string ip, ref string port, Network.IPVersion ipVersion)
        {
            byte[] packet = (byte[])data;
            int remotePort = Int32.Parse(port);
            if (m_stream == null || !m_client.Connected || ip != m_host || remotePort != m_remotePort)
            {
                Connect(ip, remotePort, ipVersion);
            }
            m_stream.Write(packet, 0, packet.Length);
            return packet.Length;
        }

        /// <summary>
        /// The stream the packets go over; TCPSSL puts SSL on it.
        /// </summary>
        protected virtual Stream OpenStream(NetworkStream stream, string host)
        {
            return stream;
        }

        private void Connect(string ip, int port, Network.IPVersion ipVersion)
        {
            Close();
            TcpClient client = new TcpClient(ipVersion == Network.IPVersion.IPV6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork);
            IAsyncResult connecting = client.BeginConnect(ip, port, null, null);
            if (!connecting.AsyncWaitHandle.WaitOne(m_timeOut))
            {
                client.Close();
                throw new SocketException((int)SocketError.TimedOut);
            }
            client.EndConnect(connecting);
            Stream stream = OpenStream(client.GetStream(), ip);
            m_client = client;
            m_host = ip;
            m_remotePort = port;
            m_stream = stream;
            BubbleUp("Connected to " + ip + ":" + port);
            Thread reader = new Thread(() => ReadLoop(stream, ip, port));
            reader.IsBackground = true;
            reader.Start();
        }

        private void ReadLoop(Stream stream, string ip, int port)
        {
            byte[] buffer = new byte[8192];
            try
            {
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    Received(buffer, count, ip, port);
                }
                BubbleUp("Connection closed by " + ip + ":" + port);
            }
            catch (Exception ex)
            {
                // Close ends the read this way too; only a connection still in use is reported.
                if (stream == m_stream)
                    BubbleUp("Receive exception: " + ex.Message);
            }
        }
    }
}
