// Stand-in for the PIF converters (vendor COM library that cannot be had): the objects the XML import
// calls to bring a panel's data file from an older export's layout to the one the panel type has now
// (arguments: the panel type's template data file, the account's data file, the panel type). The layouts
// and their conversions are the library's; the stand-in keeps the account's data file as it was exported.
// Only exports older than 6.11.500 reach them. The program names the library "Convert"; here it is PIFConvert,
// as a namespace Convert would hide System.Convert from the program's code.
namespace PIFConvert
{
    public interface UpgradeUS1B_2_0_To_2_01
    {
        void UpgradeUS1BAccounts(string sTemplatePath, string sPIFPath, short nPanelType);
        void UpgradeGV4V2_US1B_517_Accounts(string sTemplatePath, string sPIFPath, short nPanelType);
        void UpgradeGV4V2_US1B_518_Accounts(string sTemplatePath, string sPIFPath, short nPanelType);
        void UpgradeGV4V2Accounts(string sTemplatePath, string sPIFPath, short nPanelType);
        void UpgradeGV4V1Accounts(string sTemplatePath, string sPIFPath, short nPanelType);
        void UpgradeGV3V1Accounts(string sTemplatePath, string sPIFPath, short nPanelType);
        void UpgradeGV3V2Accounts(string sTemplatePath, string sPIFPath, short nPanelType);
    }

    public class UpgradeUS1B_2_0_To_2_01Class : UpgradeUS1B_2_0_To_2_01
    {
        public void UpgradeUS1BAccounts(string sTemplatePath, string sPIFPath, short nPanelType) { }
        public void UpgradeGV4V2_US1B_517_Accounts(string sTemplatePath, string sPIFPath, short nPanelType) { }
        public void UpgradeGV4V2_US1B_518_Accounts(string sTemplatePath, string sPIFPath, short nPanelType) { }
        public void UpgradeGV4V2Accounts(string sTemplatePath, string sPIFPath, short nPanelType) { }
        public void UpgradeGV4V1Accounts(string sTemplatePath, string sPIFPath, short nPanelType) { }
        public void UpgradeGV3V1Accounts(string sTemplatePath, string sPIFPath, short nPanelType) { }
        public void UpgradeGV3V2Accounts(string sTemplatePath, string sPIFPath, short nPanelType) { }
    }

    public interface US1B_V2_To_US1B_V3
    {
        void Upgrade3_XXto3_02(string sTemplatePath, string sPIFPath, short nPanelType);
        void Upgrade3_02to3_03(string sTemplatePath, string sPIFPath, short nPanelType);
        void UpgradeTo_3_06(string sPIFPath, short nPanelType);
        bool UpgradeToLatestPIFDefault(string sPIFPath, short nPanelType, short nMajor, short nMinor, short nBuild);
    }

    public class US1B_V2_To_US1B_V3Class : US1B_V2_To_US1B_V3
    {
        public void Upgrade3_XXto3_02(string sTemplatePath, string sPIFPath, short nPanelType) { }
        public void Upgrade3_02to3_03(string sTemplatePath, string sPIFPath, short nPanelType) { }
        public void UpgradeTo_3_06(string sPIFPath, short nPanelType) { }
        // Done when the account's data file is there (it keeps its layout).
        public bool UpgradeToLatestPIFDefault(string sPIFPath, short nPanelType, short nMajor, short nMinor, short nBuild) { return System.IO.File.Exists(sPIFPath); }
    }

    public interface clsFPD7024_Upgrade
    {
        void UpgradeFPD7024Accounts(string sTemplatePath, string sPIFPath, short nPanelType);
        void UpdateHigherOrderAccountNumber(string sTemplatePath, string sPIFPath, short nPanelType);
    }

    public class clsFPD7024_UpgradeClass : clsFPD7024_Upgrade
    {
        public void UpgradeFPD7024Accounts(string sTemplatePath, string sPIFPath, short nPanelType) { }
        public void UpdateHigherOrderAccountNumber(string sTemplatePath, string sPIFPath, short nPanelType) { }
    }
}
