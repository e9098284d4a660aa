namespace DalleLix
{
    using System.IO;
    using System.Net.Security;
    using System.Net.Sockets;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// TCP with SSL: the same connection as IxdalinTCP, with an SslStream on top.
    /// </summary>
    internal class IxdalinTCPSSL : IxdalinTCP
    {
        protected override Stream OpenStream(NetworkStream stream, string host)
        {
            SslStream ssl = new SslStream(stream, false, AcceptPanelCertificate);
            ssl.AuthenticateAsClient(host);
            BubbleUp("SSL " + ssl.SslProtocol + " with " + host);
            return ssl;
        }

        /// <summary>
        /// A panel shows a certificate it made itself, which no authority has signed: the
        /// connection takes it and reports what the check found.
        /// </summary>
        private bool AcceptPanelCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            if (errors != SslPolicyErrors.None)
                BubbleUp("Panel certificate: " + errors);
            return true;
        }
    }
}
