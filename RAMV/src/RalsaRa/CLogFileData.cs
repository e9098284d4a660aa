namespace RalsaRa
{
    /// <summary>
    /// What a log line is about, for the lines CLogFileManager writes with a time and a kind.
    /// </summary>
    public class CLogFileData
    {
        public enum MessageLogIdEnum
        {
            SelfService
        }
    }
}
