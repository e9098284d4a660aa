// Hidden-string accessor (the strings stay hidden): each member DeviceServiceHandler.PublishAndInvite.cs calls returns an
// empty string. See README, "Hidden strings".
namespace RalsaRa
{
    /// <summary>
    /// A static class that holds no fields or state: each member takes no arguments and reads
    /// nothing, so every call gives the same result, needs no setup or call order, and may come
    /// from any thread.
    /// </summary>
    public static class RDLC_Constants
    {
        /// <summary>
        /// No member here can throw or give back null, so callers need no null check or exception
        /// handling around these calls.
        /// </summary>
        public static string QuickLogo() { return string.Empty; }
        public static string aaf() { return string.Empty; }
        public static string aag() { return string.Empty; }
        public static string aah() { return string.Empty; }
        public static string Stringempty() { return string.Empty; }
        public static string ui() { return string.Empty; }
        public static string sl() { return string.Empty; }
        public static string sm() { return string.Empty; }
        public static string sn() { return string.Empty; }
        public static string aai() { return string.Empty; }
        public static string sp() { return string.Empty; }
        public static string sq() { return string.Empty; }
        public static string sr() { return string.Empty; }
        public static string aab() { return string.Empty; }
        public static string aaj() { return string.Empty; }
        public static string zt() { return string.Empty; }
        public static string aak() { return string.Empty; }
        public static string aal() { return string.Empty; }
        public static string aam() { return string.Empty; }
        public static string zy() { return string.Empty; }
        public static string tk() { return string.Empty; }
        public static string aan() { return string.Empty; }
        public static string aao() { return string.Empty; }
        public static string aap() { return string.Empty; }
        public static string aaq() { return string.Empty; }
        public static string aar() { return string.Empty; }
        public static string aas() { return string.Empty; }
        public static string aat() { return string.Empty; }
        public static string aau() { return string.Empty; }
        public static string aav() { return string.Empty; }
        public static string aaw() { return string.Empty; }
        public static string aax() { return string.Empty; }
        public static string aay() { return string.Empty; }
        public static string aaz() { return string.Empty; }
        public static string aba() { return string.Empty; }
        public static string abb() { return string.Empty; }
        public static string abc() { return string.Empty; }
        public static string abd() { return string.Empty; }
        public static string abe() { return string.Empty; }
        public static string abf() { return string.Empty; }
        public static string va() { return string.Empty; }
        public static string abg() { return string.Empty; }
        public static string yo() { return string.Empty; }
        public static string abh() { return string.Empty; }
        public static string abi() { return string.Empty; }
        public static string abj() { return string.Empty; }
        public static string abk() { return string.Empty; }
        public static string abl() { return string.Empty; }
        public static string abm() { return string.Empty; }
        public static string abn() { return string.Empty; }
        public static string abo() { return string.Empty; }
        public static string abp() { return string.Empty; }
        public static string abq() { return string.Empty; }
        public static string abr() { return string.Empty; }
        public static string abs() { return string.Empty; }
        public static string vg() { return string.Empty; }
        public static string abt() { return string.Empty; }
        public static string abu() { return string.Empty; }
        public static string abv() { return string.Empty; }
        public static string abw() { return string.Empty; }
        public static string wi() { return string.Empty; }
        public static string abx() { return string.Empty; }
    }
}
