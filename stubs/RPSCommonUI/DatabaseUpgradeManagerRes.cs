// Stand-in for the RPSCommonUI library (vendor): the resource texts of its database-upgrade pages that the
// program shows. The texts are not to be had: each gives back its own resource name, as the program's
// resource manager gives back an id whose text is missing.
namespace Ixdalin.RPSCommonUI.Resources
{
    public static class DatabaseUpgradeManagerRes
    {
        public static string ResourceNoPIFUpgradeFailedPanel { get { return "ResourceNoPIFUpgradeFailedPanel"; } }
        public static string ResourcePIFUpgradeDoneMsg { get { return "ResourcePIFUpgradeDoneMsg"; } }
        public static string ResourcePIFUpgradeFailedInfo { get { return "ResourcePIFUpgradeFailedInfo"; } }
        public static string ResourcePIFUpgradeFailedTryMsg { get { return "ResourcePIFUpgradeFailedTryMsg"; } }
        public static string ResourcePIFUpgradeInProcess { get { return "ResourcePIFUpgradeInProcess"; } }
        public static string ResourcePIFUpgradeProgress { get { return "ResourcePIFUpgradeProgress"; } }
        public static string ResourcePagingTotalString { get { return "ResourcePagingTotalString"; } }
        public static string ResourceRpsCaption { get { return "ResourceRpsCaption"; } }
        public static string ResourceSuccessFully { get { return "ResourceSuccessFully"; } }
    }
}
