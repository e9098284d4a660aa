namespace RAMVMain
{
    /// <summary>
    /// Asks whether a new account whose cloud ID is already registered is to be discarded: OK keeps
    /// the account, Cancel discards it (the panel view's Cancel button reads the answer so).
    /// </summary>
    public class DiscardAccountWarning : WarningMessage
    {
        public DiscardAccountWarning()
            : base("IDS_DISCARD_ACCOUNT_WARNING_TITLE", "IDS_DISCARD_ACCOUNT_WARNING", "IDS_KEEP_ACCOUNT", "IDS_DISCARD_ACCOUNT")
        {
        }
    }
}
