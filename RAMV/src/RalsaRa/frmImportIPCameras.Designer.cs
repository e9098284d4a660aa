using Localization;

namespace RalsaRa
{
    partial class frmImportIPCameras
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtCameraSettingsExportedFilepath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblImportStartNum = new System.Windows.Forms.Label();
            this.cmbImportStartNum = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 92);
            this.lblPassword.Name = StringTable.LookupText893();
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 8;
            this.lblPassword.Text = StringTable.LookupText894();
            this.lblPassword.Visible = false;
            // 
            // txtCameraSettingsExportedFilepath
            // 
            this.txtCameraSettingsExportedFilepath.Location = new System.Drawing.Point(12, 50);
            this.txtCameraSettingsExportedFilepath.Name = StringTable.LookupText895();
            this.txtCameraSettingsExportedFilepath.ReadOnly = true;
            this.txtCameraSettingsExportedFilepath.Size = new System.Drawing.Size(312, 20);
            this.txtCameraSettingsExportedFilepath.TabIndex = 7;
            this.txtCameraSettingsExportedFilepath.TextChanged += new System.EventHandler(this.txtCameraSettingsExportedFilepath_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(333, 48);
            this.btnBrowse.Name = StringTable.LookupText896();
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 0;
            this.btnBrowse.Text = StringTable.LookupText897();
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(249, 89);
            this.txtPassword.Name = StringTable.LookupText898();
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(159, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.Visible = false;
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnContinue.Location = new System.Drawing.Point(249, 160);
            this.btnContinue.Name = StringTable.LookupText899();
            this.btnContinue.Size = new System.Drawing.Size(75, 23);
            this.btnContinue.TabIndex = 3;
            this.btnContinue.Text = StringTable.LookupText900();
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(333, 160);
            this.btnCancel.Name = StringTable.LookupText901();
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = StringTable.LookupText902();
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font(StringTable.LookupText903(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(12, 19);
            this.lblInfo.Name = StringTable.LookupText904();
            this.lblInfo.Size = new System.Drawing.Size(410, 26);
            this.lblInfo.TabIndex = 6;
            this.lblInfo.Text = StringTable.LookupText842();
            // 
            // lblImportStartNum
            // 
            this.lblImportStartNum.AutoSize = true;
            this.lblImportStartNum.Location = new System.Drawing.Point(12, 125);
            this.lblImportStartNum.Name = StringTable.LookupText905();
            this.lblImportStartNum.Size = new System.Drawing.Size(224, 13);
            this.lblImportStartNum.TabIndex = 9;
            this.lblImportStartNum.Text = StringTable.LookupText906();
            // 
            // cmbImportStartNum
            // 
            this.cmbImportStartNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImportStartNum.FormattingEnabled = true;
            this.cmbImportStartNum.Location = new System.Drawing.Point(249, 122);
            this.cmbImportStartNum.Name = StringTable.LookupText907();
            this.cmbImportStartNum.Size = new System.Drawing.Size(159, 21);
            this.cmbImportStartNum.TabIndex = 2;
            // 
            // frmImportIPCameras
            // 
            this.AcceptButton = this.btnContinue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 195);
            this.Controls.Add(this.cmbImportStartNum);
            this.Controls.Add(this.lblImportStartNum);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtCameraSettingsExportedFilepath);
            this.Controls.Add(this.lblPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.LookupText908();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.LookupText909();
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmImportIPCameras_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtCameraSettingsExportedFilepath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblImportStartNum;
        private System.Windows.Forms.ComboBox cmbImportStartNum;
    }
}
