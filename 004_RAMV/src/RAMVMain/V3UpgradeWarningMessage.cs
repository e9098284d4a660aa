using System.Drawing;
using System.Windows.Forms;

namespace RAMVMain
{
    /// <summary>
    /// Warns that changing the panel type converts the account's data to the new type: OK goes on
    /// with the conversion, Cancel keeps the account as it is.
    /// </summary>
    public class V3UpgradeWarningMessage : Form
    {
        public V3UpgradeWarningMessage()
        {
            RAMV.CResourceManger oResource = RAMV.CResourceManger.GetInstance();
            Text = oResource.GetResourceString("IDS_V3_UPGRADE_WARNING_TITLE");
            Icon = RAMV.GlobalSettings.CGlobalSettings.GetProjectIcon();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 110);
            Controls.Add(new Label { Text = oResource.GetResourceString("IDS_V3_UPGRADE_WARNING"), Location = new Point(12, 12), Size = new Size(336, 50) });
            Button btnOK = new Button { Text = oResource.GetResourceString("IDS_OK"), DialogResult = DialogResult.OK, Location = new Point(172, 74), Size = new Size(85, 25) };
            Button btnCancel = new Button { Text = oResource.GetResourceString("IDS_CANCEL"), DialogResult = DialogResult.Cancel, Location = new Point(263, 74), Size = new Size(85, 25) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public DialogResult DisplayDialog()
        {
            return ShowDialog();
        }
    }
}
