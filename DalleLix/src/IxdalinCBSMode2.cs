namespace DalleLix
{
    /// <summary>
    /// Mode2 connection through the cloud relay. Network hands it the same settings as
    /// IxdalinCBS, and it connects and carries packets the same way.
    /// </summary>
    internal class IxdalinCBSMode2 : IxdalinCBS
    {
    }
}
