/*
 * Builds the reconnect page. The checkbox starts checked, the minutes spinner starts at 1 with an
 * upper limit of 60, and the status label starts empty.
 */
using System.Windows.Forms;

namespace FirmwareUpdate
{
    /// <summary>
    /// The wizard's page for reconnecting to the panel once it has restarted with the new firmware: whether
    /// to reconnect by itself, and after how many minutes.
    /// </summary>
    public class AutomaticReconnect : UserControl
    {
        internal CheckBox chkAutoReconnect;
        internal Label lblMinutes;
        /// <summary>
        /// Minimum is left at the default 0.
        /// </summary>
        internal NumericUpDown nudMinutes;
        internal Label lblStatus;

        public AutomaticReconnect()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            chkAutoReconnect = new CheckBox();
            lblMinutes = new Label();
            nudMinutes = new NumericUpDown();
            lblStatus = new Label();
            ((System.ComponentModel.ISupportInitialize)nudMinutes).BeginInit();
            SuspendLayout();
            chkAutoReconnect.AutoSize = true;
            chkAutoReconnect.Checked = true;
            chkAutoReconnect.Location = new System.Drawing.Point(0, 10);
            chkAutoReconnect.Name = "chkAutoReconnect";
            chkAutoReconnect.Text = "Reconnect automatically";
            lblMinutes.AutoSize = true;
            lblMinutes.Location = new System.Drawing.Point(0, 42);
            lblMinutes.Name = "lblMinutes";
            lblMinutes.Text = "Minutes:";
            nudMinutes.Location = new System.Drawing.Point(70, 40);
            nudMinutes.Maximum = 60;
            nudMinutes.Name = "nudMinutes";
            nudMinutes.Size = new System.Drawing.Size(60, 20);
            nudMinutes.Value = 1;
            lblStatus.AutoSize = true;
            lblStatus.Location = new System.Drawing.Point(0, 75);
            lblStatus.Name = "lblStatus";
            Controls.Add(chkAutoReconnect);
            Controls.Add(lblMinutes);
            Controls.Add(nudMinutes);
            Controls.Add(lblStatus);
            Name = "AutomaticReconnect";
            Text = "Reconnect";
            Size = new System.Drawing.Size(380, 240);
            ((System.ComponentModel.ISupportInitialize)nudMinutes).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
