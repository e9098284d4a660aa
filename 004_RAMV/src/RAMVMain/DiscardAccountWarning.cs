using System.Drawing;
using System.Windows.Forms;

namespace RAMVMain
{
    /// <summary>
    /// Asks whether a new account whose cloud ID is already registered is to be discarded: OK keeps
    /// the account, Cancel discards it (the panel view's Cancel button reads the answer so).
    /// </summary>
    public class DiscardAccountWarning : Form
    {
        public DiscardAccountWarning()
        {
            RAMV.CResourceManger oResource = RAMV.CResourceManger.GetInstance();
            Text = oResource.GetResourceString("IDS_DISCARD_ACCOUNT_WARNING_TITLE");
            Icon = RAMV.GlobalSettings.CGlobalSettings.GetProjectIcon();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 110);
            Controls.Add(new Label { Text = oResource.GetResourceString("IDS_DISCARD_ACCOUNT_WARNING"), Location = new Point(12, 12), Size = new Size(336, 50) });
            Button btnKeep = new Button { Text = oResource.GetResourceString("IDS_KEEP_ACCOUNT"), DialogResult = DialogResult.OK, Location = new Point(172, 74), Size = new Size(85, 25) };
            Button btnDiscard = new Button { Text = oResource.GetResourceString("IDS_DISCARD_ACCOUNT"), DialogResult = DialogResult.Cancel, Location = new Point(263, 74), Size = new Size(85, 25) };
            Controls.Add(btnKeep);
            Controls.Add(btnDiscard);
            AcceptButton = btnKeep;
            CancelButton = btnDiscard;
        }

        public DialogResult DisplayDialog()
        {
            return ShowDialog();
        }
    }
}
