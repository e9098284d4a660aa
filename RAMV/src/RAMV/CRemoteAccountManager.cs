namespace RAMV
{
    /// <summary>
    /// The protocol version and client id the template view's cloud requests carry (the same the panel view
    /// sends: version 1, client RAMV).
    /// </summary>
    internal static class CRemoteAccountManager
    {
        public const string ProtocolVersion = "1";
        public const string RPSClientID = "RAMV";
    }
}
