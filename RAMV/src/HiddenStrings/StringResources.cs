// Hidden-string accessor (the strings stay hidden): each member WebProxyTestOnline.cs calls returns an empty
// string. See README, "Hidden strings".
namespace RalsaRa
{
    public static class StringResources
    {
        public static string TestSiteUrl() { return string.Empty; }
        public static string BadStatusResourceKey() { return string.Empty; }
        public static string BadStatusDefaultText() { return string.Empty; }
        public static string ConnectionErrorResourceKey() { return string.Empty; }
        public static string ConnectionErrorDefaultText() { return string.Empty; }
        public static string ErrorDetailSuffix() { return string.Empty; }
    }
}
