namespace RAMVMain
{
    partial class frmBulkPanelConfigFWSend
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
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtPanelName = new System.Windows.Forms.TextBox();
            this.lblPanelName = new System.Windows.Forms.Label();
            this.lblPanelType = new System.Windows.Forms.Label();
            this.cmbPanelType = new System.Windows.Forms.ComboBox();
            this.lblFirmware = new System.Windows.Forms.Label();
            this.txtCurrentFirmware = new System.Windows.Forms.TextBox();
            this.dgvBulkPanelconfigureForFWSend = new System.Windows.Forms.DataGridView();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.gpBulPanelConfig = new System.Windows.Forms.GroupBox();
            this.lblPanelSelectedCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBulkPanelconfigureForFWSend)).BeginInit();
            this.gpBulPanelConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.Enabled = false;
            this.btnSearch.Location = new System.Drawing.Point(756, 18);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(74, 23);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(646, 720);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(112, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(793, 720);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(106, 23);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtPanelName
            // 
            this.txtPanelName.Location = new System.Drawing.Point(81, 20);
            this.txtPanelName.MaxLength = 32;
            this.txtPanelName.Name = "txtPanelName";
            this.txtPanelName.Size = new System.Drawing.Size(213, 20);
            this.txtPanelName.TabIndex = 1;
            this.txtPanelName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPanelName_KeyPress);
            this.txtPanelName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtPanelName_MouseDown);
            // 
            // lblPanelName
            // 
            this.lblPanelName.AutoSize = true;
            this.lblPanelName.Location = new System.Drawing.Point(15, 23);
            this.lblPanelName.Name = "lblPanelName";
            this.lblPanelName.Size = new System.Drawing.Size(65, 13);
            this.lblPanelName.TabIndex = 0;
            this.lblPanelName.Text = "Panel Name";
            // 
            // lblPanelType
            // 
            this.lblPanelType.AutoSize = true;
            this.lblPanelType.Location = new System.Drawing.Point(315, 23);
            this.lblPanelType.Name = "lblPanelType";
            this.lblPanelType.Size = new System.Drawing.Size(61, 13);
            this.lblPanelType.TabIndex = 2;
            this.lblPanelType.Text = "Panel Type";
            // 
            // cmbPanelType
            // 
            this.cmbPanelType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPanelType.FormattingEnabled = true;
            this.cmbPanelType.Location = new System.Drawing.Point(381, 19);
            this.cmbPanelType.Name = "cmbPanelType";
            this.cmbPanelType.Size = new System.Drawing.Size(113, 21);
            this.cmbPanelType.TabIndex = 3;
            this.cmbPanelType.SelectedIndexChanged += new System.EventHandler(this.cmbPanelType_SelectedIndexChanged);
            // 
            // lblFirmware
            // 
            this.lblFirmware.AutoSize = true;
            this.lblFirmware.Location = new System.Drawing.Point(521, 22);
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Size = new System.Drawing.Size(49, 13);
            this.lblFirmware.TabIndex = 4;
            this.lblFirmware.Text = "Firmware";
            // 
            // txtCurrentFirmware
            // 
            this.txtCurrentFirmware.Location = new System.Drawing.Point(573, 20);
            this.txtCurrentFirmware.MaxLength = 10;
            this.txtCurrentFirmware.Name = "txtCurrentFirmware";
            this.txtCurrentFirmware.Size = new System.Drawing.Size(152, 20);
            this.txtCurrentFirmware.TabIndex = 5;
            this.txtCurrentFirmware.TextChanged += new System.EventHandler(this.txtCurrentFirmware_TextChanged);
            this.txtCurrentFirmware.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCurrentFirmware_KeyPress);
            this.txtCurrentFirmware.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtCurrentFirmware_MouseDown);
            // 
            // dgvBulkPanelconfigureForFWSend
            // 
            this.dgvBulkPanelconfigureForFWSend.AllowUserToAddRows = false;
            this.dgvBulkPanelconfigureForFWSend.AllowUserToDeleteRows = false;
            this.dgvBulkPanelconfigureForFWSend.AllowUserToResizeColumns = false;
            this.dgvBulkPanelconfigureForFWSend.AllowUserToResizeRows = false;
            this.dgvBulkPanelconfigureForFWSend.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBulkPanelconfigureForFWSend.Location = new System.Drawing.Point(17, 19);
            this.dgvBulkPanelconfigureForFWSend.Name = "dgvBulkPanelconfigureForFWSend";
            this.dgvBulkPanelconfigureForFWSend.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvBulkPanelconfigureForFWSend.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvBulkPanelconfigureForFWSend.Size = new System.Drawing.Size(870, 606);
            this.dgvBulkPanelconfigureForFWSend.TabIndex = 8;
            this.dgvBulkPanelconfigureForFWSend.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBulkPanelconfigureForFWSend_CellEnter);
            this.dgvBulkPanelconfigureForFWSend.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBulkPanelconfigureForFWSend_CellValueChanged);
            this.dgvBulkPanelconfigureForFWSend.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvBulkPanelconfigureForFWSend_CurrentCellDirtyStateChanged);
            this.dgvBulkPanelconfigureForFWSend.Enter += new System.EventHandler(this.dgvBulkPanelconfigureForFWSend_Enter);
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(9, 725);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(267, 13);
            this.lblNote.TabIndex = 12;
            this.lblNote.Text = "Note";
            // 
            // btnClear
            // 
            this.btnClear.Enabled = false;
            this.btnClear.Location = new System.Drawing.Point(848, 18);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(62, 23);
            this.btnClear.TabIndex = 7;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // gpBulPanelConfig
            // 
            this.gpBulPanelConfig.Controls.Add(this.lblPanelSelectedCount);
            this.gpBulPanelConfig.Controls.Add(this.dgvBulkPanelconfigureForFWSend);
            this.gpBulPanelConfig.Location = new System.Drawing.Point(12, 57);
            this.gpBulPanelConfig.Name = "gpBulPanelConfig";
            this.gpBulPanelConfig.Size = new System.Drawing.Size(898, 657);
            this.gpBulPanelConfig.TabIndex = 6;
            this.gpBulPanelConfig.TabStop = false;
            this.gpBulPanelConfig.Text = "Panels";
            // 
            // lblPanelSelectedCount
            // 
            this.lblPanelSelectedCount.AutoSize = true;
            this.lblPanelSelectedCount.Location = new System.Drawing.Point(746, 632);
            this.lblPanelSelectedCount.Name = "lblPanelSelectedCount";
            this.lblPanelSelectedCount.Size = new System.Drawing.Size(124, 13);
            this.lblPanelSelectedCount.TabIndex = 11;
            this.lblPanelSelectedCount.Text = ResourceIDs.SELECTED_PANELCOUNT;
            // 
            // frmBulkPanelConfigFWSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(922, 753);
            this.Controls.Add(this.gpBulPanelConfig);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.txtCurrentFirmware);
            this.Controls.Add(this.lblFirmware);
            this.Controls.Add(this.cmbPanelType);
            this.Controls.Add(this.lblPanelType);
            this.Controls.Add(this.lblPanelName);
            this.Controls.Add(this.txtPanelName);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ResourceIDs.EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bulk Panel Configuration for Firmware Update";
            this.Load += new System.EventHandler(this.frmBulkPanelConfigFWSend_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBulkPanelconfigureForFWSend)).EndInit();
            this.gpBulPanelConfig.ResumeLayout(false);
            this.gpBulPanelConfig.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox txtPanelName;
        private System.Windows.Forms.Label lblPanelName;
        private System.Windows.Forms.Label lblPanelType;
        private System.Windows.Forms.ComboBox cmbPanelType;
        private System.Windows.Forms.Label lblFirmware;
        private System.Windows.Forms.TextBox txtCurrentFirmware;
        private System.Windows.Forms.DataGridView dgvBulkPanelconfigureForFWSend;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.GroupBox gpBulPanelConfig;
        private System.Windows.Forms.Label lblPanelSelectedCount;
    }
}
