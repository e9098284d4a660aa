/*
 * Shows the module name the wizard sets, over a marquee bar that moves without counting progress
 * while the panel updates.
 */
using System.Windows.Forms;

namespace FirmwareUpdate
{
    /// <summary>
    /// The wizard's page while the panel updates its modules.
    /// </summary>
    public class Processor : UserControl
    {
        internal Label lblModule;
        internal ProgressBar pbProcessing;

        public Processor()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblModule = new Label();
            pbProcessing = new ProgressBar();
            SuspendLayout();
            lblModule.AutoSize = true;
            lblModule.Location = new System.Drawing.Point(0, 10);
            lblModule.Name = "lblModule";
            pbProcessing.Location = new System.Drawing.Point(0, 35);
            pbProcessing.Name = "pbProcessing";
            pbProcessing.Size = new System.Drawing.Size(375, 23);
            pbProcessing.Style = ProgressBarStyle.Marquee;
            Controls.Add(lblModule);
            Controls.Add(pbProcessing);
            Name = "Processor";
            Text = "Updating modules";
            Size = new System.Drawing.Size(380, 240);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
