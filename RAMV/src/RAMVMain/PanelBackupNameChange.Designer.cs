using RAMV.UTIL;

namespace RAMVMain
{
    partial class PanelBackupNameChange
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.txtbackUpAccountName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblWarningMessage = new System.Windows.Forms.Label();
            this.lblPanelAccountNameBackupText = new System.Windows.Forms.Label();
            this.lblBackupAccountNameDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtbackUpAccountName
            // 
            this.txtbackUpAccountName.Location = new System.Drawing.Point(90, 45);
            this.txtbackUpAccountName.MaxLength = 32;
            this.txtbackUpAccountName.Name = "txtbackUpAccountName";
            this.txtbackUpAccountName.Size = new System.Drawing.Size(240, 20);
            this.txtbackUpAccountName.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(343, 43);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = Constants.RId_BtnOk;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnContinueClick);
            // 
            // lblWarningMessage
            // 
            this.lblWarningMessage.AutoEllipsis = true;
            this.lblWarningMessage.AutoSize = true;
            this.lblWarningMessage.ForeColor = System.Drawing.Color.Red;
            this.lblWarningMessage.Location = new System.Drawing.Point(2, 84);
            this.lblWarningMessage.MaximumSize = new System.Drawing.Size(440, 42);
            this.lblWarningMessage.Name = "lblWarningMessage";
            this.lblWarningMessage.Padding = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.lblWarningMessage.Size = new System.Drawing.Size(0, 20);
            this.lblWarningMessage.TabIndex = 2;
            // 
            // lblPanelAccountNameBackupText
            // 
            this.lblPanelAccountNameBackupText.AutoSize = true;
            this.lblPanelAccountNameBackupText.Location = new System.Drawing.Point(12, 48);
            this.lblPanelAccountNameBackupText.MaximumSize = new System.Drawing.Size(350, 40);
            this.lblPanelAccountNameBackupText.Name = "lblPanelAccountNameBackupText";
            this.lblPanelAccountNameBackupText.Size = new System.Drawing.Size(69, 13);
            this.lblPanelAccountNameBackupText.TabIndex = 3;
            this.lblPanelAccountNameBackupText.Text = Constants.PanelLbl_BackupAccountName;
            // 
            // lblBackupAccountNameDescription
            // 
            this.lblBackupAccountNameDescription.AutoSize = true;
            this.lblBackupAccountNameDescription.Location = new System.Drawing.Point(12, 21);
            this.lblBackupAccountNameDescription.Name = "lblBackupAccountNameDescription";
            this.lblBackupAccountNameDescription.Size = new System.Drawing.Size(0, 13);
            this.lblBackupAccountNameDescription.TabIndex = 4;
            // 
            // PanelBackupNameChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 112);
            this.Controls.Add(this.lblBackupAccountNameDescription);
            this.Controls.Add(this.lblPanelAccountNameBackupText);
            this.Controls.Add(this.lblWarningMessage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtbackUpAccountName);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 180);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 150);
            this.Name = "PanelBackupNameChange";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnCancelClick);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.TextBox txtbackUpAccountName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblWarningMessage;
        private System.Windows.Forms.Label lblPanelAccountNameBackupText;
        private System.Windows.Forms.Label lblBackupAccountNameDescription;
    }
}
