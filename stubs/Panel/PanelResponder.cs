// Stand-in for the alarm panel, which is a device: a small responder on 127.0.0.1 that lets each
// DalleLix transport be opened, written, read and closed. On one port number it answers
//   UDP        each datagram goes back to its sender;
//   TCP        what comes in goes back on the same connection;
//   TLS        the same, over SSL with a certificate it makes itself at start;
//   WebSocket  (the cloud relay and WCS/WCC) each frame goes back, unmasked, with the
//              sub-protocol the client asked for.
// It tells TLS (first byte 0x16) and WebSocket (an HTTP GET) from plain TCP by the first byte a
// connection sends. It knows nothing of the panel's own protocol: it only echoes.
// Received tells what came in over UDP, TCP and TLS (a copy of each read), so a test can check what arrived;
// given a file as its second argument, the program appends it there.
// Run: mono stubs/Panel/bin/Debug/Panel.exe [port] [file]   (port 7700 when none is given)
namespace Panel
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Security;
    using System.Net.Sockets;
    using System.Security.Authentication;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Threading;
    using Org.BouncyCastle.Asn1.X509;
    using Org.BouncyCastle.Crypto;
    using Org.BouncyCastle.Crypto.Generators;
    using Org.BouncyCastle.Crypto.Operators;
    using Org.BouncyCastle.Pkcs;
    using Org.BouncyCastle.Security;
    using Org.BouncyCastle.X509;

    public class PanelResponder
    {
        private TcpListener m_tcp;
        private UdpClient m_udp;
        private X509Certificate2 m_certificate;

        public int Port { get; private set; }

        public event Action<byte[]> Received;

        public static void Main(string[] args)
        {
            PanelResponder panel = new PanelResponder();
            if (args.Length > 1)
                panel.Received += data => { using (FileStream file = new FileStream(args[1], FileMode.Append)) file.Write(data, 0, data.Length); };
            panel.Start(args.Length > 0 ? Int32.Parse(args[0]) : 7700);
            Console.WriteLine("Panel stand-in on 127.0.0.1:" + panel.Port + " (UDP, TCP, TLS, WebSocket); Ctrl+C ends it");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens on the port (a free one when 0) for TCP and UDP alike.
        /// </summary>
        public void Start(int port)
        {
            m_certificate = MakeCertificate();
            m_tcp = new TcpListener(IPAddress.Loopback, port);
            m_tcp.Start();
            Port = ((IPEndPoint)m_tcp.LocalEndpoint).Port;
            m_udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, Port));
            Run(AnswerUdp);
            Run(AcceptTcp);
        }

        public void Stop()
        {
            m_tcp.Stop();
            m_udp.Close();
        }

        private static void Run(ThreadStart work)
        {
            Thread thread = new Thread(work);
            thread.IsBackground = true;
            thread.Start();
        }

        private void AnswerUdp()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] packet = m_udp.Receive(ref from);
                    Console.WriteLine("UDP from " + from + ": " + packet.Length + " bytes");
                    Tell(packet, packet.Length);
                    m_udp.Send(packet, packet.Length, from);
                }
            }
            catch (Exception)
            {
                // Stop closed the socket
            }
        }

        private void AcceptTcp()
        {
            try
            {
                while (true)
                {
                    TcpClient client = m_tcp.AcceptTcpClient();
                    Run(() => Answer(client));
                }
            }
            catch (Exception)
            {
                // Stop closed the listener
            }
        }

        private void Answer(TcpClient client)
        {
            string from = client.Client.RemoteEndPoint.ToString();
            try
            {
                using (client)
                {
                    byte[] first = new byte[1];
                    if (client.Client.Receive(first, 1, SocketFlags.Peek) == 0)
                        return;
                    Stream stream = client.GetStream();
                    if (first[0] == 0x16)
                    {
                        SslStream ssl = new SslStream(stream);
                        ssl.AuthenticateAsServer(m_certificate, false, SslProtocols.Tls12, false);
                        Echo(ssl, "TLS from " + from);
                    }
                    else if (first[0] == 'G')
                    {
                        AnswerWebSocket(stream, from);
                    }
                    else
                    {
                        Echo(stream, "TCP from " + from);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(from + ": " + ex.Message);
            }
        }

        private void Tell(byte[] data, int count)
        {
            Action<byte[]> received = Received;
            if (received != null)
            {
                byte[] copy = new byte[count];
                Array.Copy(data, copy, count);
                received(copy);
            }
        }

        private void Echo(Stream stream, string what)
        {
            byte[] buffer = new byte[8192];
            int count;
            while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                Console.WriteLine(what + ": " + count + " bytes");
                Tell(buffer, count);
                stream.Write(buffer, 0, count);
            }
        }

        /// <summary>
        /// Accepts the upgrade (RFC 6455), then sends each frame back until the client closes.
        /// </summary>
        private static void AnswerWebSocket(Stream stream, string from)
        {
            string request = string.Empty;
            while (!request.EndsWith("\r\n\r\n"))
            {
                int b = stream.ReadByte();
                if (b < 0)
                    return;
                request += (char)b;
            }
            string key = Header(request, "Sec-WebSocket-Key");
            string protocol = Header(request, "Sec-WebSocket-Protocol");
            string accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            string answer = "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n"
                + (protocol != null ? "Sec-WebSocket-Protocol: " + protocol.Split(',')[0].Trim() + "\r\n" : string.Empty) + "\r\n";
            byte[] head = Encoding.ASCII.GetBytes(answer);
            stream.Write(head, 0, head.Length);
            Console.WriteLine("WebSocket from " + from + ": " + request.Substring(0, request.IndexOf('\r')));
            while (true)
            {
                int b0 = stream.ReadByte();
                int b1 = stream.ReadByte();
                if (b1 < 0)
                    return;
                long length = b1 & 127;
                if (length >= 126)
                {
                    byte[] extended = Read(stream, length == 126 ? 2 : 8);
                    length = 0;
                    foreach (byte b in extended)
                        length = (length << 8) | b;
                }
                byte[] mask = (b1 & 128) != 0 ? Read(stream, 4) : new byte[4];
                byte[] payload = Read(stream, (int)length);
                for (int i = 0; i < payload.Length; i++)
                    payload[i] ^= mask[i % 4];
                MemoryStream frame = new MemoryStream();
                frame.WriteByte((byte)b0);
                int lengthBytes = payload.Length < 126 ? 0 : payload.Length < 65536 ? 2 : 8;
                frame.WriteByte((byte)(lengthBytes == 0 ? payload.Length : lengthBytes == 2 ? 126 : 127));
                for (int i = lengthBytes - 1; i >= 0; i--)
                    frame.WriteByte((byte)((long)payload.Length >> (8 * i)));
                frame.Write(payload, 0, payload.Length);
                stream.Write(frame.ToArray(), 0, (int)frame.Length);
                Console.WriteLine("WebSocket from " + from + ": opcode " + (b0 & 15) + ", " + payload.Length + " bytes");
                if ((b0 & 15) == 8)
                    return;
            }
        }

        private static string Header(string request, string name)
        {
            foreach (string line in request.Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                if (line.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase))
                    return line.Substring(name.Length + 1).Trim();
            }
            return null;
        }

        private static byte[] Read(Stream stream, int count)
        {
            byte[] data = new byte[count];
            for (int done = 0, n; done < count; done += n)
            {
                n = stream.Read(data, done, count - done);
                if (n == 0)
                    throw new EndOfStreamException();
            }
            return data;
        }

        /// <summary>
        /// A self-signed certificate for CN=127.0.0.1 with its private key, made afresh at each start.
        /// </summary>
        private static X509Certificate2 MakeCertificate()
        {
            RsaKeyPairGenerator keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
            X509Name name = new X509Name("CN=127.0.0.1");
            X509V3CertificateGenerator maker = new X509V3CertificateGenerator();
            maker.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.One);
            maker.SetIssuerDN(name);
            maker.SetSubjectDN(name);
            maker.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            maker.SetNotAfter(DateTime.UtcNow.AddYears(1));
            maker.SetPublicKey(pair.Public);
            Org.BouncyCastle.X509.X509Certificate certificate = maker.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private));
            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("panel", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(certificate) });
            MemoryStream pfx = new MemoryStream();
            store.Save(pfx, "panel".ToCharArray(), new SecureRandom());
            return new X509Certificate2(pfx.ToArray(), "panel", X509KeyStorageFlags.Exportable);
        }
    }
}
