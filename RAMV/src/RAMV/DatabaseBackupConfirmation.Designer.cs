namespace RAMV
{
    partial class DatabaseBackupConfirmation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.chkDatabaseBackup = new System.Windows.Forms.CheckBox();
            this.lblUpgradeMessage = new System.Windows.Forms.Label();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.chkDatabaseBackup);
            this.groupBox.Controls.Add(this.lblUpgradeMessage);
            this.groupBox.Location = new System.Drawing.Point(63, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(578, 168);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            // 
            // chkDatabaseBackup
            // 
            this.chkDatabaseBackup.AutoSize = true;
            this.chkDatabaseBackup.Location = new System.Drawing.Point(9, 132);
            this.chkDatabaseBackup.Name = "chkDatabaseBackup";
            this.chkDatabaseBackup.Size = new System.Drawing.Size(364, 21);
            this.chkDatabaseBackup.TabIndex = 1;
            this.chkDatabaseBackup.Text = "Back up the database before upgrading";
            this.chkDatabaseBackup.UseVisualStyleBackColor = true;
            // 
            // lblUpgradeMessage
            // 
            this.lblUpgradeMessage.Location = new System.Drawing.Point(6, 9);
            this.lblUpgradeMessage.Name = "lblUpgradeMessage";
            this.lblUpgradeMessage.Size = new System.Drawing.Size(566, 120);
            this.lblUpgradeMessage.TabIndex = 0;
            // 
            // btnContinue
            // 
            this.btnContinue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnContinue.Location = new System.Drawing.Point(432, 197);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(90, 26);
            this.btnContinue.TabIndex = 3;
            this.btnContinue.Text = "&Continue";
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(549, 197);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Ca&ncel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new System.Drawing.Point(16, 16);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(32, 32);
            this.pbIcon.TabIndex = 5;
            this.pbIcon.TabStop = false;
            // 
            // DatabaseBackupConfirmation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 245);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseBackupConfirmation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Database Backup";
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox;
        internal System.Windows.Forms.Button btnContinue;
        internal System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblUpgradeMessage;
        private System.Windows.Forms.CheckBox chkDatabaseBackup;
        private System.Windows.Forms.PictureBox pbIcon;
    }
}
