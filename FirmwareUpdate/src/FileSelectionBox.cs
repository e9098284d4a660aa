/*
 * A wizard page where Browse fills the file-name box from a file dialog, and the wizard reads that
 * box when Next is pressed.
 */
using System;
using System.Windows.Forms;

namespace FirmwareUpdate
{
    /// <summary>
    /// The wizard's page for picking the firmware file; it also shows the panel's ROM revision.
    /// </summary>
    public class FileSelectionBox : UserControl
    {
        internal Label lblFile;
        internal TextBox txtFileName;
        internal Button btnBrowse;
        /// <summary>
        /// Empty until the wizard fills it with the panel's ROM revision from the database.
        /// </summary>
        internal Label lblPanelRevision;

        public FileSelectionBox()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblFile = new Label();
            txtFileName = new TextBox();
            btnBrowse = new Button();
            lblPanelRevision = new Label();
            SuspendLayout();
            lblFile.AutoSize = true;
            lblFile.Location = new System.Drawing.Point(0, 10);
            lblFile.Name = "lblFile";
            lblFile.Text = "Firmware file:";
            txtFileName.Location = new System.Drawing.Point(0, 30);
            txtFileName.Name = "txtFileName";
            txtFileName.Size = new System.Drawing.Size(290, 20);
            btnBrowse.Location = new System.Drawing.Point(300, 28);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new System.Drawing.Size(75, 23);
            btnBrowse.Text = "Browse...";
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            lblPanelRevision.AutoSize = true;
            lblPanelRevision.Location = new System.Drawing.Point(0, 65);
            lblPanelRevision.Name = "lblPanelRevision";
            Controls.Add(lblFile);
            Controls.Add(txtFileName);
            Controls.Add(btnBrowse);
            Controls.Add(lblPanelRevision);
            Name = "FileSelectionBox";
            Text = "Firmware file";
            Size = new System.Drawing.Size(380, 240);
            ResumeLayout(false);
            PerformLayout();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog oDialog = new OpenFileDialog())
            {
                // Cancel keeps any path already typed.
                if (oDialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtFileName.Text = oDialog.FileName;
                }
            }
        }
    }
}
