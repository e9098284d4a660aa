namespace RAMV
{
    partial class MigrateDBForm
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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpODBC = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.pbMigation = new System.Windows.Forms.PictureBox();
            this.chkEncrypted = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboAuthentication = new System.Windows.Forms.ComboBox();
            this.lblSQLMode = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblEnterPassword = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblEnterUserName = new System.Windows.Forms.Label();
            this.txtDatabaseName = new System.Windows.Forms.TextBox();
            this.lblEnterDatabaseName = new System.Windows.Forms.Label();
            this.cboSQLServerName = new System.Windows.Forms.ComboBox();
            this.lblSelectSQLServer = new System.Windows.Forms.Label();
            this.btnMigrate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpODBC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMigation)).BeginInit();
            this.SuspendLayout();
            // 
            // grpODBC
            // 
            this.grpODBC.Controls.Add(this.lblNote);
            this.grpODBC.Controls.Add(this.pbMigation);
            this.grpODBC.Controls.Add(this.chkEncrypted);
            this.grpODBC.Controls.Add(this.label1);
            this.grpODBC.Controls.Add(this.cboAuthentication);
            this.grpODBC.Controls.Add(this.lblSQLMode);
            this.grpODBC.Controls.Add(this.txtPassword);
            this.grpODBC.Controls.Add(this.lblEnterPassword);
            this.grpODBC.Controls.Add(this.txtUserName);
            this.grpODBC.Controls.Add(this.lblEnterUserName);
            this.grpODBC.Controls.Add(this.txtDatabaseName);
            this.grpODBC.Controls.Add(this.lblEnterDatabaseName);
            this.grpODBC.Controls.Add(this.cboSQLServerName);
            this.grpODBC.Controls.Add(this.lblSelectSQLServer);
            this.grpODBC.Location = new System.Drawing.Point(26, 19);
            this.grpODBC.Margin = new System.Windows.Forms.Padding(2);
            this.grpODBC.Name = "grpODBC";
            this.grpODBC.Padding = new System.Windows.Forms.Padding(2);
            this.grpODBC.Size = new System.Drawing.Size(482, 228);
            this.grpODBC.TabIndex = 1;
            this.grpODBC.TabStop = false;
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(3, 202);
            this.lblNote.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(473, 15);
            this.lblNote.TabIndex = 15;
            // 
            // pbMigation
            // 
            this.pbMigation.Location = new System.Drawing.Point(164, 69);
            this.pbMigation.Name = "pbMigation";
            this.pbMigation.Size = new System.Drawing.Size(100, 50);
            this.pbMigation.TabIndex = 14;
            this.pbMigation.TabStop = false;
            this.pbMigation.Visible = false;
            // 
            // chkEncrypted
            // 
            this.chkEncrypted.AutoSize = true;
            this.chkEncrypted.Location = new System.Drawing.Point(192, 163);
            this.chkEncrypted.Margin = new System.Windows.Forms.Padding(2);
            this.chkEncrypted.Name = "chkEncrypted";
            this.chkEncrypted.Size = new System.Drawing.Size(15, 14);
            this.chkEncrypted.TabIndex = 5;
            this.chkEncrypted.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(211, 163);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 31);
            this.label1.TabIndex = 11;
            this.label1.Text = "Encrypted";
            // 
            // cboAuthentication
            // 
            this.cboAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAuthentication.Location = new System.Drawing.Point(288, 98);
            this.cboAuthentication.Margin = new System.Windows.Forms.Padding(2);
            this.cboAuthentication.Name = "cboAuthentication";
            this.cboAuthentication.Size = new System.Drawing.Size(190, 21);
            this.cboAuthentication.TabIndex = 3;
            this.cboAuthentication.SelectedIndexChanged += new System.EventHandler(this.UpdateSQLAuthentication);
            // 
            // lblSQLMode
            // 
            this.lblSQLMode.Location = new System.Drawing.Point(3, 98);
            this.lblSQLMode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSQLMode.Name = "lblSQLMode";
            this.lblSQLMode.Size = new System.Drawing.Size(261, 31);
            this.lblSQLMode.TabIndex = 5;
            this.lblSQLMode.Text = "Authentication mode";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(288, 165);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(2);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(188, 20);
            this.txtPassword.TabIndex = 6;
            // 
            // lblEnterPassword
            // 
            this.lblEnterPassword.Location = new System.Drawing.Point(3, 165);
            this.lblEnterPassword.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEnterPassword.Name = "lblEnterPassword";
            this.lblEnterPassword.Size = new System.Drawing.Size(144, 31);
            this.lblEnterPassword.TabIndex = 9;
            this.lblEnterPassword.Text = "Password";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(288, 132);
            this.txtUserName.Margin = new System.Windows.Forms.Padding(2);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(188, 20);
            this.txtUserName.TabIndex = 4;
            // 
            // lblEnterUserName
            // 
            this.lblEnterUserName.Location = new System.Drawing.Point(3, 132);
            this.lblEnterUserName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEnterUserName.Name = "lblEnterUserName";
            this.lblEnterUserName.Size = new System.Drawing.Size(261, 31);
            this.lblEnterUserName.TabIndex = 12;
            this.lblEnterUserName.Text = "User name";
            // 
            // txtDatabaseName
            // 
            this.txtDatabaseName.Location = new System.Drawing.Point(288, 63);
            this.txtDatabaseName.Margin = new System.Windows.Forms.Padding(2);
            this.txtDatabaseName.Name = "txtDatabaseName";
            this.txtDatabaseName.Size = new System.Drawing.Size(188, 20);
            this.txtDatabaseName.TabIndex = 2;
            // 
            // lblEnterDatabaseName
            // 
            this.lblEnterDatabaseName.Location = new System.Drawing.Point(3, 63);
            this.lblEnterDatabaseName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEnterDatabaseName.Name = "lblEnterDatabaseName";
            this.lblEnterDatabaseName.Size = new System.Drawing.Size(261, 32);
            this.lblEnterDatabaseName.TabIndex = 13;
            this.lblEnterDatabaseName.Text = "Database name";
            // 
            // cboSQLServerName
            // 
            this.cboSQLServerName.Location = new System.Drawing.Point(288, 30);
            this.cboSQLServerName.Margin = new System.Windows.Forms.Padding(2);
            this.cboSQLServerName.Name = "cboSQLServerName";
            this.cboSQLServerName.Size = new System.Drawing.Size(188, 21);
            this.cboSQLServerName.TabIndex = 1;
            // 
            // lblSelectSQLServer
            // 
            this.lblSelectSQLServer.Location = new System.Drawing.Point(3, 30);
            this.lblSelectSQLServer.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSelectSQLServer.Name = "lblSelectSQLServer";
            this.lblSelectSQLServer.Size = new System.Drawing.Size(261, 31);
            this.lblSelectSQLServer.TabIndex = 0;
            this.lblSelectSQLServer.Text = "SQL Server";
            // 
            // btnMigrate
            // 
            this.btnMigrate.Location = new System.Drawing.Point(314, 265);
            this.btnMigrate.Margin = new System.Windows.Forms.Padding(2);
            this.btnMigrate.Name = "btnMigrate";
            this.btnMigrate.Size = new System.Drawing.Size(78, 21);
            this.btnMigrate.TabIndex = 7;
            this.btnMigrate.Text = "Migrate";
            this.btnMigrate.Click += new System.EventHandler(this.btnMigrate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(426, 265);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 21);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MigrateDBForm
            // 
            this.AcceptButton = this.btnMigrate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(542, 297);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnMigrate);
            this.Controls.Add(this.grpODBC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ResourceMessageKey.MigrateDBForm;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Migrate Database";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MigrateDBForm_FormClosing);
            this.grpODBC.ResumeLayout(false);
            this.grpODBC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMigation)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpODBC;
        private System.Windows.Forms.ComboBox cboAuthentication;
        private System.Windows.Forms.Label lblSQLMode;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblEnterPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblEnterUserName;
        private System.Windows.Forms.TextBox txtDatabaseName;
        private System.Windows.Forms.Label lblEnterDatabaseName;
        private System.Windows.Forms.ComboBox cboSQLServerName;
        private System.Windows.Forms.Label lblSelectSQLServer;
        private System.Windows.Forms.Button btnMigrate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkEncrypted;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pbMigation;
        private System.Windows.Forms.Label lblNote;
    }
}
