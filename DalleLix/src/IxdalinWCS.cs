namespace DalleLix
{
    using System;

    /// <summary>
    /// WebSocket connection to a panel over the cellular service: WSUrl at the CellPort that
    /// SetWebSocketCredentials gives (in place of a password), through the proxy when set.
    /// </summary>
    internal class IxdalinWCS : IxdalinCBS
    {
        public int CellPort { get; set; }

        protected override Uri Target()
        {
            return new UriBuilder(WSUrl) { Port = CellPort }.Uri;
        }
    }
}
