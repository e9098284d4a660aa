namespace RAMVMain
{
    partial class MobileUserManagement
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
            this.gpPanelAccounts = new System.Windows.Forms.GroupBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lblPanelCount = new System.Windows.Forms.Label();
            this.gvPanelAccounts = new System.Windows.Forms.DataGridView();
            this.gpManageUsers = new System.Windows.Forms.GroupBox();
            this.lblPanelName = new System.Windows.Forms.Label();
            this.lblUsersCount = new System.Windows.Forms.Label();
            this.gvManageUsersGridView = new System.Windows.Forms.DataGridView();
            this.btnShowUsers = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.gpPanelAccounts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvPanelAccounts)).BeginInit();
            this.gpManageUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvManageUsersGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gpPanelAccounts
            // 
            this.gpPanelAccounts.Controls.Add(this.btnRefresh);
            this.gpPanelAccounts.Controls.Add(this.lblPanelCount);
            this.gpPanelAccounts.Controls.Add(this.gvPanelAccounts);
            this.gpPanelAccounts.Location = new System.Drawing.Point(24, 21);
            this.gpPanelAccounts.Name = "gpPanelAccounts";
            this.gpPanelAccounts.Size = new System.Drawing.Size(716, 320);
            this.gpPanelAccounts.TabIndex = 0;
            this.gpPanelAccounts.TabStop = false;
            this.gpPanelAccounts.Text = "Panel Accounts";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(22, 22);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblPanelCount
            // 
            this.lblPanelCount.AutoSize = true;
            this.lblPanelCount.Location = new System.Drawing.Point(542, 293);
            this.lblPanelCount.Name = "lblPanelCount";
            this.lblPanelCount.Size = new System.Drawing.Size(0, 13);
            this.lblPanelCount.TabIndex = 1;
            // 
            // gvPanelAccounts
            // 
            this.gvPanelAccounts.AllowDrop = true;
            this.gvPanelAccounts.AllowUserToAddRows = false;
            this.gvPanelAccounts.AllowUserToDeleteRows = false;
            this.gvPanelAccounts.AllowUserToOrderColumns = true;
            this.gvPanelAccounts.AllowUserToResizeColumns = false;
            this.gvPanelAccounts.AllowUserToResizeRows = false;
            this.gvPanelAccounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvPanelAccounts.Location = new System.Drawing.Point(22, 55);
            this.gvPanelAccounts.MultiSelect = false;
            this.gvPanelAccounts.Name = "gvPanelAccounts";
            this.gvPanelAccounts.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvPanelAccounts.Size = new System.Drawing.Size(667, 229);
            this.gvPanelAccounts.TabIndex = 0;
            this.gvPanelAccounts.SelectionChanged += new System.EventHandler(this.gvPanelAccounts_SelectionChanged);
            // 
            // gpManageUsers
            // 
            this.gpManageUsers.Controls.Add(this.lblPanelName);
            this.gpManageUsers.Controls.Add(this.lblUsersCount);
            this.gpManageUsers.Controls.Add(this.gvManageUsersGridView);
            this.gpManageUsers.Location = new System.Drawing.Point(24, 363);
            this.gpManageUsers.Name = "gpManageUsers";
            this.gpManageUsers.Size = new System.Drawing.Size(716, 227);
            this.gpManageUsers.TabIndex = 1;
            this.gpManageUsers.TabStop = false;
            // 
            // lblPanelName
            // 
            this.lblPanelName.AutoSize = true;
            this.lblPanelName.Location = new System.Drawing.Point(19, 27);
            this.lblPanelName.Name = "lblPanelName";
            this.lblPanelName.Size = new System.Drawing.Size(71, 13);
            this.lblPanelName.TabIndex = 2;
            this.lblPanelName.Text = "Panel Name:";
            // 
            // lblUsersCount
            // 
            this.lblUsersCount.AutoSize = true;
            this.lblUsersCount.Location = new System.Drawing.Point(542, 217);
            this.lblUsersCount.Name = "lblUsersCount";
            this.lblUsersCount.Size = new System.Drawing.Size(0, 13);
            this.lblUsersCount.TabIndex = 1;
            // 
            // gvManageUsersGridView
            // 
            this.gvManageUsersGridView.AllowDrop = true;
            this.gvManageUsersGridView.AllowUserToAddRows = false;
            this.gvManageUsersGridView.AllowUserToDeleteRows = false;
            this.gvManageUsersGridView.AllowUserToOrderColumns = true;
            this.gvManageUsersGridView.AllowUserToResizeColumns = false;
            this.gvManageUsersGridView.AllowUserToResizeRows = false;
            this.gvManageUsersGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvManageUsersGridView.Location = new System.Drawing.Point(22, 55);
            this.gvManageUsersGridView.Name = "gvManageUsersGridView";
            this.gvManageUsersGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvManageUsersGridView.Size = new System.Drawing.Size(667, 140);
            this.gvManageUsersGridView.TabIndex = 0;
            // 
            // btnShowUsers
            // 
            this.btnShowUsers.Location = new System.Drawing.Point(30, 354);
            this.btnShowUsers.Name = "btnShowUsers";
            this.btnShowUsers.Size = new System.Drawing.Size(142, 23);
            this.btnShowUsers.TabIndex = 3;
            this.btnShowUsers.Text = "Show Mobile Users";
            this.btnShowUsers.UseVisualStyleBackColor = true;
            this.btnShowUsers.Click += new System.EventHandler(this.btnShowUsers_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(664, 625);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // MobileUserManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(765, 660);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnShowUsers);
            this.Controls.Add(this.gpManageUsers);
            this.Controls.Add(this.gpPanelAccounts);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MobileUserManagement";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mobile Users";
            this.gpPanelAccounts.ResumeLayout(false);
            this.gpPanelAccounts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvPanelAccounts)).EndInit();
            this.gpManageUsers.ResumeLayout(false);
            this.gpManageUsers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvManageUsersGridView)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gpPanelAccounts;
        private System.Windows.Forms.DataGridView gvPanelAccounts;
        private System.Windows.Forms.Label lblPanelCount;
        private System.Windows.Forms.GroupBox gpManageUsers;
        private System.Windows.Forms.DataGridView gvManageUsersGridView;
        private System.Windows.Forms.Label lblUsersCount;
        private System.Windows.Forms.Label lblPanelName;
        private System.Windows.Forms.Button btnShowUsers;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnClose;
    }
}
