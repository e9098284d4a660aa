/*
 * Carries packets over one WebSocket. Open takes the timeout, builds the address through Target
 * and the handshake settings through SetOptions, connects, and starts a background reader.
 * Subclasses change only those two steps. The reader joins message fragments into whole packets
 * and passes them to the base Received, which queues them for Receive. Send writes each packet as
 * one binary message. Open must come before Send. Close clears m_socket before it ends the socket,
 * so the reader can tell a deliberate close from a failure.
 */
namespace DalleLix
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.WebSockets;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Connection through the cloud relay: a WebSocket to WSUrl, signed in with UserName and
    /// Password, through the proxy when UseProxy is set. Each packet goes as one binary message
    /// and each message that comes back is one packet.
    /// </summary>
    internal class IxdalinCBS : IxdalinTransport
    {
        /// <summary>
        /// The socket in use. The reader holds its own reference, so comparing the two shows
        /// whether Close has replaced it.
        /// </summary>
        private ClientWebSocket m_socket;

        public string WSUrl { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ProxyUrl { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUserName { get; set; }
        public string ProxyPassword { get; set; }
        public string ProxyDomain { get; set; }
        public bool UseProxy { get; set; }
        public bool UseDefaultProxyCredentials { get; set; }

        public override void Open(ref string port, ref int timeOut)
        {
            // Stored in the base field because the connect timer here, Close's wait and the base
            // Receive all use it.
            m_timeOut = timeOut;
            Uri target = Target();
            ClientWebSocket socket = new ClientWebSocket();
            // Options must be set before ConnectAsync, because a ClientWebSocket rejects option
            // changes once it has connected.
            SetOptions(socket.Options);
            // Stored before the connect attempt, so a Close after a failed Open still disposes
            // this socket.
            m_socket = socket;
            try
            {
                // The source cancels itself after m_timeOut milliseconds. With 3000, a handshake
                // that has not finished after 3 s ends in an exception.
                using (CancellationTokenSource timer = new CancellationTokenSource(m_timeOut))
                {
                    socket.ConnectAsync(target, timer.Token).GetAwaiter().GetResult();
                }
            }
            catch (Exception ex)
            {
                BubbleUp("Connect to " + target + " failed: " + ex.Message);
                // Rethrown after the status message, so the caller of Open still gets the original
                // exception.
                throw;
            }
            BubbleUp("Connected to " + target);
            Thread reader = new Thread(() => ReadLoop(socket, target.Host, target.Port));
            reader.IsBackground = true;
            reader.Start();
        }

        public override void Close()
        {
            ClientWebSocket socket = m_socket;
            m_socket = null;
            if (socket == null)
                return;
            // A close frame is sent only while the socket is open. The wait is capped at
            // m_timeOut, and Dispose follows either way.
            if (socket.State == WebSocketState.Open)
                socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).Wait(m_timeOut);
            socket.Dispose();
        }

        /// <summary>
        /// The address arguments are ignored because the peer was fixed at Open. The packet goes as
        /// one complete message, and its length is returned.
        /// </summary>
        public override int Send(ref object data, ref string ip, ref string port, Network.IPVersion ipVersion)
        {
            byte[] packet = (byte[])data;
            m_socket.SendAsync(new ArraySegment<byte>(packet), WebSocketMessageType.Binary, true, CancellationToken.None).GetAwaiter().GetResult();
            return packet.Length;
        }

        /// <summary>
        /// The address the WebSocket connects to
        /// </summary>
        protected virtual Uri Target()
        {
            return new Uri(WSUrl);
        }

        protected virtual void SetOptions(ClientWebSocketOptions options)
        {
            if (!string.IsNullOrEmpty(UserName))
            {
                // The credentials answer a server challenge. The header sends Basic authentication
                // up front; "user" and "password" become "dXOdmcazLCVlf29zKA==".
                options.Credentials = new NetworkCredential(UserName, Password);
                options.SetRequestHeader("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(UserName + ":" + Password)));
            }
            if (UseProxy)
            {
                WebProxy proxy = new WebProxy(new UriBuilder(ProxyUrl) { Port = ProxyPort }.Uri);
                if (UseDefaultProxyCredentials)
                    proxy.UseDefaultCredentials = true;
                else
                    proxy.Credentials = new NetworkCredential(ProxyUserName, ProxyPassword, ProxyDomain);
                options.Proxy = proxy;
            }
        }

        private void ReadLoop(ClientWebSocket socket, string host, int port)
        {
            // A message longer than the buffer arrives over several reads.
            byte[] buffer = new byte[8192];
            MemoryStream message = new MemoryStream();
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult result = socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).GetAwaiter().GetResult();
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        BubbleUp("Connection closed by " + host + ":" + port);
                        return;
                    }
                    // Fragments are collected here. A 20000-byte message arrives as 8192, 8192 and
                    // 3616 bytes and becomes one 20000-byte packet.
                    message.Write(buffer, 0, result.Count);
                    if (result.EndOfMessage)
                    {
                        Received(message.ToArray(), (int)message.Length, host, port);
                        // The stream is emptied after each message; otherwise the next packet
                        // would start with the previous one.
                        message.SetLength(0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Close ends the read this way too; only a connection still in use is reported.
                if (socket == m_socket)
                    BubbleUp("Receive exception: " + ex.Message);
            }
        }
    }
}
