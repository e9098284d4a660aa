namespace RAMV
{
    /// <summary>
    /// Columns of the panel list that the advanced locate dialog reads from the list's rows.
    /// </summary>
    public static class PANEL_LIST
    {
        public const string PANEL_NAME = "Name";
        public const string ACCOUNT_NUMBER = "AccountID";
        public const string PANEL_TYPE = "PanelType";
    }
}
