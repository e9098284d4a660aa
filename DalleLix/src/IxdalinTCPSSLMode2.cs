namespace DalleLix
{
    /// <summary>
    /// Mode2 connection over TCP. Network takes it for Mode2 panels whether UseSSL is set or not,
    /// so it always goes over SSL, as IxdalinTCPSSL does.
    /// </summary>
    internal class IxdalinTCPSSLMode2 : IxdalinTCPSSL
    {
    }
}
