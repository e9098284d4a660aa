// Hidden-string accessor (the strings stay hidden): the string ids WebConnectServiceHandler.cs names and the
// accessor that gives each one back, as an empty string. See README, "Hidden strings".
namespace RalsaRa
{
    public enum StringId
    {
        RACMGRERROR1,
    }

    public static class GlobalStrings
    {
        public static string GetString(StringId eId) { return string.Empty; }
    }
}
