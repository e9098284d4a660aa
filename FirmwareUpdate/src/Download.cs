/*
 * Lays out the sending page: a progress bar and two empty labels, placed at fixed positions.
 * Nothing here sets their values.
 */
using System.Windows.Forms;

namespace FirmwareUpdate
{
    /// <summary>
    /// The wizard's page while the firmware goes to the panel: progress, percentage and packet counter.
    /// </summary>
    public class Download : UserControl
    {
        /// <summary>
        /// The range stays at the default 0 to 100.
        /// </summary>
        internal ProgressBar pbProgress;
        internal Label lblPercentage;
        internal Label lblItemNum;

        public Download()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            pbProgress = new ProgressBar();
            lblPercentage = new Label();
            lblItemNum = new Label();
            SuspendLayout();
            pbProgress.Location = new System.Drawing.Point(0, 30);
            pbProgress.Name = "pbProgress";
            pbProgress.Size = new System.Drawing.Size(375, 23);
            lblPercentage.AutoSize = true;
            lblPercentage.Location = new System.Drawing.Point(0, 60);
            lblPercentage.Name = "lblPercentage";
            lblItemNum.AutoSize = true;
            lblItemNum.Location = new System.Drawing.Point(0, 85);
            lblItemNum.Name = "lblItemNum";
            Controls.Add(pbProgress);
            Controls.Add(lblPercentage);
            Controls.Add(lblItemNum);
            Name = "Download";
            Text = "Sending the firmware";
            Size = new System.Drawing.Size(380, 240);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
