namespace Being.ValueDependency
{
    /// <summary>
    /// Accessor for strings the program keeps hidden. Nothing is decoded here: each member the built files
    /// call gives back an empty string (see the README for what the panel view lacks for it).
    /// </summary>
    public static class dp
    {
        public static string bao() { return string.Empty; }
        public static string cjs() { return string.Empty; }
        public static string gpb() { return string.Empty; }
        public static string gpc() { return string.Empty; }
        public static string gpd() { return string.Empty; }
        public static string gpe() { return string.Empty; }
        public static string gpf() { return string.Empty; }
        public static string gpg() { return string.Empty; }
        public static string gph() { return string.Empty; }
        public static string gpi() { return string.Empty; }
        public static string gpj() { return string.Empty; }
        public static string gpk() { return string.Empty; }
        public static string gpl() { return string.Empty; }
        public static string gpm() { return string.Empty; }
        public static string gpn() { return string.Empty; }
        public static string gpo() { return string.Empty; }
        public static string gpp() { return string.Empty; }
        public static string xo() { return string.Empty; }
        public static string yk() { return string.Empty; }
        public static string ym() { return string.Empty; }
        public static string yp() { return string.Empty; }
        public static string ys() { return string.Empty; }
        public static string yv() { return string.Empty; }
        public static string yy() { return string.Empty; }
        public static string zb() { return string.Empty; }
        public static string ze() { return string.Empty; }
        public static string zp() { return string.Empty; }
    }
}
