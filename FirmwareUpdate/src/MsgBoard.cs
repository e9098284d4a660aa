/*
 * A one-label page whose text the wizard's Finish step sets to the error or the completion
 * message.
 */
using System.Windows.Forms;

namespace FirmwareUpdate
{
    /// <summary>
    /// The wizard's last page: how the update ended.
    /// </summary>
    public class MsgBoard : UserControl
    {
        internal Label lblMessage;

        public MsgBoard()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblMessage = new Label();
            SuspendLayout();
            lblMessage.Location = new System.Drawing.Point(0, 10);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new System.Drawing.Size(375, 200);
            Controls.Add(lblMessage);
            Name = "MsgBoard";
            Text = "Firmware update";
            Size = new System.Drawing.Size(380, 240);
            ResumeLayout(false);
        }
    }
}
