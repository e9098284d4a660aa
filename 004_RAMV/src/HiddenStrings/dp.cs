namespace f
{
    /// <summary>
    /// Accessor for strings the program keeps hidden. Nothing is decoded here: each member the built files
    /// call gives back an empty string (see the README for what the panel view lacks for it).
    /// </summary>
    public static class dp
    {
        public static string aak() { return string.Empty; }
        public static string air() { return string.Empty; }
        public static string akl() { return string.Empty; }
        public static string aph() { return string.Empty; }
        public static string bqq() { return string.Empty; }
        public static string cmf() { return string.Empty; }
        public static string cmg() { return string.Empty; }
        public static string cmh() { return string.Empty; }
        public static string cmi() { return string.Empty; }
        public static string cmj() { return string.Empty; }
        public static string cmk() { return string.Empty; }
        public static string cml() { return string.Empty; }
        public static string cmm() { return string.Empty; }
        public static string cmn() { return string.Empty; }
        public static string cmo() { return string.Empty; }
        public static string cmp() { return string.Empty; }
        public static string cmq() { return string.Empty; }
        public static string crt() { return string.Empty; }
        public static string cru() { return string.Empty; }
        public static string cth() { return string.Empty; }
        public static string cud() { return string.Empty; }
        public static string cuq() { return string.Empty; }
        public static string cuv() { return string.Empty; }
        public static string cxu() { return string.Empty; }
        public static string cxx() { return string.Empty; }
        public static string drd() { return string.Empty; }
        public static string dvg() { return string.Empty; }
        public static string fkv() { return string.Empty; }
        public static string gdb() { return string.Empty; }
        public static string gei() { return string.Empty; }
        public static string gej() { return string.Empty; }
        public static string gia() { return string.Empty; }
        public static string goa() { return string.Empty; }
        public static string gob() { return string.Empty; }
        public static string goc() { return string.Empty; }
        public static string god() { return string.Empty; }
        public static string goe() { return string.Empty; }
        public static string gof() { return string.Empty; }
        public static string gog() { return string.Empty; }
        public static string goh() { return string.Empty; }
        public static string goi() { return string.Empty; }
        public static string gov() { return string.Empty; }
        public static string gow() { return string.Empty; }
        public static string gqb() { return string.Empty; }
        public static string gqc() { return string.Empty; }
        public static string gyz() { return string.Empty; }
        public static string gza() { return string.Empty; }
        public static string gzb() { return string.Empty; }
        public static string gzc() { return string.Empty; }
        public static string gzd() { return string.Empty; }
        public static string gze() { return string.Empty; }
        public static string gzf() { return string.Empty; }
        public static string gzg() { return string.Empty; }
        public static string gzh() { return string.Empty; }
        public static string gzi() { return string.Empty; }
        public static string gzj() { return string.Empty; }
        public static string gzk() { return string.Empty; }
        public static string gzl() { return string.Empty; }
        public static string gzm() { return string.Empty; }
        public static string gzn() { return string.Empty; }
        public static string gzo() { return string.Empty; }
        public static string gzp() { return string.Empty; }
        public static string gzq() { return string.Empty; }
        public static string xo() { return string.Empty; }
        public static string yi() { return string.Empty; }
        public static string yj() { return string.Empty; }
        public static string yk() { return string.Empty; }
        public static string yl() { return string.Empty; }
        public static string ym() { return string.Empty; }
        public static string yn() { return string.Empty; }
        public static string yo() { return string.Empty; }
        public static string yp() { return string.Empty; }
        public static string yq() { return string.Empty; }
        public static string yr() { return string.Empty; }
        public static string ys() { return string.Empty; }
        public static string yt() { return string.Empty; }
        public static string yu() { return string.Empty; }
        public static string yv() { return string.Empty; }
        public static string yw() { return string.Empty; }
        public static string yx() { return string.Empty; }
        public static string yy() { return string.Empty; }
        public static string yz() { return string.Empty; }
        public static string za() { return string.Empty; }
        public static string zb() { return string.Empty; }
        public static string zc() { return string.Empty; }
        public static string zd() { return string.Empty; }
        public static string ze() { return string.Empty; }
    }
}
