using System.Drawing;
using System.Windows.Forms;

namespace RAMVMain
{
    /// <summary>
    /// Warns that the panel type change upgrades the panel: OK goes on, Cancel keeps the account as
    /// it is. The check box tells whether the panel's firmware is to be upgraded too, in which case
    /// the panel view keeps the converted account as a copy beside the original.
    /// </summary>
    public class UpgradeWarningMessage : Form
    {
        private readonly CheckBox chkUpgradeFirmware;

        public UpgradeWarningMessage()
        {
            RAMV.CResourceManger oResource = RAMV.CResourceManger.GetInstance();
            Text = oResource.GetResourceString("IDS_UPGRADE_WARNING_TITLE");
            Icon = RAMV.GlobalSettings.CGlobalSettings.GetProjectIcon();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 135);
            Controls.Add(new Label { Text = oResource.GetResourceString("IDS_UPGRADE_WARNING"), Location = new Point(12, 12), Size = new Size(336, 50) });
            chkUpgradeFirmware = new CheckBox { Text = oResource.GetResourceString("IDS_UPGRADE_FIRMWARE"), Location = new Point(12, 68), Size = new Size(336, 20) };
            Controls.Add(chkUpgradeFirmware);
            Button btnOK = new Button { Text = oResource.GetResourceString("IDS_OK"), DialogResult = DialogResult.OK, Location = new Point(172, 99), Size = new Size(85, 25) };
            Button btnCancel = new Button { Text = oResource.GetResourceString("IDS_CANCEL"), DialogResult = DialogResult.Cancel, Location = new Point(263, 99), Size = new Size(85, 25) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public DialogResult DisplayDialog(out bool bConfirmFirmwareUpgrade)
        {
            DialogResult eResult = ShowDialog();
            bConfirmFirmwareUpgrade = eResult == DialogResult.OK && chkUpgradeFirmware.Checked;
            return eResult;
        }
    }
}
