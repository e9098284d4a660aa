namespace DkLocalTables
{
    /// <summary>
    /// Accessor for strings the program keeps hidden (the installation log's messages). Nothing is decoded
    /// here: each member the built files call gives back an empty string (see the README).
    /// </summary>
    public static class dk
    {
        public static string aas() { return string.Empty; }
        public static string ask() { return string.Empty; }
        public static string asl() { return string.Empty; }
        public static string asm() { return string.Empty; }
        public static string asn() { return string.Empty; }
        public static string aso() { return string.Empty; }
        public static string asp() { return string.Empty; }
        public static string asq() { return string.Empty; }
    }
}
