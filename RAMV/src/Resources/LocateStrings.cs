namespace RAMV.Resources
{
    /// <summary>
    /// The lists' locate match conditions, in the order of the cases of CBaseList.Locate. Their
    /// texts are missing, so each is its id.
    /// </summary>
    public static class LocateMatchContitionStrings
    {
        public const string BeginsWith = "BeginsWith";
        public const string EndsWith = "EndsWith";
        public const string Equals = "Equals";
        public const string GreaterThan = "GreaterThan";
        public const string GreaterThanOrEqual = "GreaterThanOrEqual";
        public const string LesserThan = "LesserThan";
    }

    /// <summary>
    /// The field name that makes CBaseList.Locate search every locate field of a list.
    /// </summary>
    public static class LocateDisplayFieldStrings
    {
        public const string ALL = "ALL";
    }

    /// <summary>
    /// The key of the user settings under which the lists keep their sort field and order.
    /// </summary>
    public static class HardKeys
    {
        public const string HARDWARE_APPPATH = "Lists";
    }
}
