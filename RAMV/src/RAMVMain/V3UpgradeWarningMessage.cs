namespace RAMVMain
{
    /// <summary>
    /// Warns that changing the panel type converts the account's data to the new type: OK goes on
    /// with the conversion, Cancel keeps the account as it is.
    /// </summary>
    public class V3UpgradeWarningMessage : WarningMessage
    {
        public V3UpgradeWarningMessage()
            : base("IDS_V3_UPGRADE_WARNING_TITLE", "IDS_V3_UPGRADE_WARNING", "IDS_OK", "IDS_CANCEL")
        {
        }
    }
}
