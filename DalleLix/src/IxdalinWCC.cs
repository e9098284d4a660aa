namespace DalleLix
{
    using System.Net.WebSockets;

    /// <summary>
    /// WebSocket connection to a panel over the cloud: WSUrl, asking for the sub-protocol that
    /// Network's ProtocolWCC names, through the proxy when set.
    /// </summary>
    internal class IxdalinWCC : IxdalinCBS
    {
        public string Protocol { get; set; }

        protected override void SetOptions(ClientWebSocketOptions options)
        {
            base.SetOptions(options);
            if (!string.IsNullOrEmpty(Protocol))
                options.AddSubProtocol(Protocol);
        }
    }
}
