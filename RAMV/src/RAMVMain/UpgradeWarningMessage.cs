using System.Windows.Forms;

namespace RAMVMain
{
    /// <summary>
    /// Warns that the panel type change upgrades the panel: OK goes on, Cancel keeps the account as
    /// it is. The check box tells whether the panel's firmware is to be upgraded too, in which case
    /// the panel view keeps the converted account as a copy beside the original.
    /// </summary>
    public class UpgradeWarningMessage : WarningMessage
    {
        public UpgradeWarningMessage()
            : base("IDS_UPGRADE_WARNING_TITLE", "IDS_UPGRADE_WARNING", "IDS_OK", "IDS_CANCEL", "IDS_UPGRADE_FIRMWARE")
        {
        }

        public DialogResult DisplayDialog(out bool bConfirmFirmwareUpgrade)
        {
            DialogResult eResult = ShowDialog();
            bConfirmFirmwareUpgrade = eResult == DialogResult.OK && chkOption.Checked;
            return eResult;
        }
    }
}
