namespace RAMV
{
    /// <summary>
    /// Accessor for strings the program keeps hidden, by table and index. Nothing is decoded here: buildstr
    /// gives back an empty string (see the README).
    /// </summary>
    public static class build2
    {
        public static string buildstr(int iTable, int iIndex) { return string.Empty; }
    }
}
