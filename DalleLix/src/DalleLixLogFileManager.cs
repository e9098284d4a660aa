namespace DalleLix
{
    /// <summary>
    /// Type of Network's log field. Network calls nothing on it, so it has no members.
    /// </summary>
    internal class DalleLixLogFileManager
    {
    }
}
