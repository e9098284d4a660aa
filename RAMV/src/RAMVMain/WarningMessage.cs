/*
 * Builds a fixed-size modal warning from resource ids. The protected constructor looks up each id
 * through the resource manager and lays out the text, an optional check box and the two buttons.
 * It then sizes the window to fit them. Subclasses only pass their ids, and callers show the box
 * with DisplayDialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RAMVMain
{
    /// <summary>
    /// A warning the panel and template views ask: its text, an optional check box under it, and two buttons (the
    /// first answers OK, the second Cancel). Its texts are resource ids.
    /// </summary>
    public class WarningMessage : Form
    {
        /// <summary>
        /// Null unless the constructor got an option id, so a subclass may read it only if it
        /// passed one.
        /// </summary>
        protected readonly CheckBox chkOption;

        protected WarningMessage(string sTitleID, string sTextID, string sOKID, string sCancelID, string sOptionID = null)
        {
            RAMV.CResourceManger oResource = RAMV.CResourceManger.GetInstance();
            Text = oResource.GetResourceString(sTitleID);
            Icon = RAMV.GlobalSettings.CGlobalSettings.GetProjectIcon();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(new Label { Text = oResource.GetResourceString(sTextID), Location = new Point(12, 12), Size = new Size(336, 50) });
            int iButtonsTop = 74;
            // The check box sits at top 68 and is 20 high, so the buttons move down from 74 to 99.
            if (sOptionID != null)
            {
                chkOption = new CheckBox { Text = oResource.GetResourceString(sOptionID), Location = new Point(12, 68), Size = new Size(336, 20) };
                Controls.Add(chkOption);
                iButtonsTop = 99;
            }
            // The height is the buttons' top plus 25 for a button and an 11 margin: 110 without
            // the check box, 135 with it.
            ClientSize = new Size(360, iButtonsTop + 36);
            Button btnOK = new Button { Text = oResource.GetResourceString(sOKID), DialogResult = DialogResult.OK, Location = new Point(172, iButtonsTop), Size = new Size(85, 25) };
            Button btnCancel = new Button { Text = oResource.GetResourceString(sCancelID), DialogResult = DialogResult.Cancel, Location = new Point(263, iButtonsTop), Size = new Size(85, 25) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            // Enter answers OK and Esc answers Cancel, the same results the buttons' own
            // DialogResult closes the form with.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public DialogResult DisplayDialog()
        {
            return ShowDialog();
        }
    }
}
