namespace RAMV.DataBaseManager
{
    /// <summary>
    /// Names of the program's lists' tables, as the lists name them.
    /// </summary>
    public static class TableNames
    {
        /// <summary>The operator list's table.</summary>
        public const string SEC_OPERATORS = "Operator";
    }
}
