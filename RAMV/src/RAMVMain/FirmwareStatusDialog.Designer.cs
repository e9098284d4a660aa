namespace RAMVMain
{
    partial class FirmwareStatusDialog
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareStatusDialog));
            this.bottompanel = new System.Windows.Forms.Panel();
            this.grdViewpanel = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grdViewFirmwareUpdate = new System.Windows.Forms.DataGridView();
            this.PanelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PanelType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurrentPanelFirmware = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TargetPanelFirmware = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirmwareStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.topPanel = new System.Windows.Forms.Panel();
            this.btnClear = new System.Windows.Forms.Button();
            this.txtPanelName = new System.Windows.Forms.TextBox();
            this.btnUnattenStausSearch = new System.Windows.Forms.Button();
            this.cmbFirmwareStatus = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbPanelType = new System.Windows.Forms.ComboBox();
            this.lblPanelType = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.grdViewpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewFirmwareUpdate)).BeginInit();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottompanel
            // 
            this.bottompanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.bottompanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottompanel.Location = new System.Drawing.Point(0, 729);
            this.bottompanel.Margin = new System.Windows.Forms.Padding(2);
            this.bottompanel.Name = "bottompanel";
            this.bottompanel.Size = new System.Drawing.Size(922, 24);
            this.bottompanel.TabIndex = 33;
            // 
            // grdViewpanel
            // 
            this.grdViewpanel.Controls.Add(this.panel3);
            this.grdViewpanel.Controls.Add(this.grdViewFirmwareUpdate);
            this.grdViewpanel.Location = new System.Drawing.Point(45, 54);
            this.grdViewpanel.Margin = new System.Windows.Forms.Padding(2);
            this.grdViewpanel.Name = "grdViewpanel";
            this.grdViewpanel.Size = new System.Drawing.Size(893, 652);
            this.grdViewpanel.TabIndex = 32;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1, 652);
            this.panel3.TabIndex = 37;
            // 
            // grdViewFirmwareUpdate
            // 
            this.grdViewFirmwareUpdate.AllowUserToResizeColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdViewFirmwareUpdate.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdViewFirmwareUpdate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdViewFirmwareUpdate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PanelName,
            this.PanelType,
            this.CurrentPanelFirmware,
            this.TargetPanelFirmware,
            this.FirmwareStatus});
            this.grdViewFirmwareUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdViewFirmwareUpdate.Location = new System.Drawing.Point(0, 0);
            this.grdViewFirmwareUpdate.Margin = new System.Windows.Forms.Padding(2);
            this.grdViewFirmwareUpdate.Name = "grdViewFirmwareUpdate";
            this.grdViewFirmwareUpdate.ReadOnly = true;
            this.grdViewFirmwareUpdate.RowHeadersVisible = false;
            this.grdViewFirmwareUpdate.RowHeadersWidth = 20;
            this.grdViewFirmwareUpdate.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
            this.grdViewFirmwareUpdate.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.grdViewFirmwareUpdate.RowTemplate.Height = 24;
            this.grdViewFirmwareUpdate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdViewFirmwareUpdate.Size = new System.Drawing.Size(893, 652);
            this.grdViewFirmwareUpdate.TabIndex = 6;
            // 
            // PanelName
            // 
            this.PanelName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PanelName.DataPropertyName = "PanelName";
            this.PanelName.HeaderText = "Panel Name";
            this.PanelName.MinimumWidth = 6;
            this.PanelName.Name = "PanelName";
            this.PanelName.ReadOnly = true;
            // 
            // PanelType
            // 
            this.PanelType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PanelType.DataPropertyName = "PanelType";
            this.PanelType.HeaderText = "Panel Type";
            this.PanelType.MinimumWidth = 6;
            this.PanelType.Name = "PanelType";
            this.PanelType.ReadOnly = true;
            // 
            // CurrentPanelFirmware
            // 
            this.CurrentPanelFirmware.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CurrentPanelFirmware.DataPropertyName = "CurrentPanelFirmware";
            this.CurrentPanelFirmware.HeaderText = "Current Panel Firmware";
            this.CurrentPanelFirmware.MinimumWidth = 6;
            this.CurrentPanelFirmware.Name = "CurrentPanelFirmware";
            this.CurrentPanelFirmware.ReadOnly = true;
            // 
            // TargetPanelFirmware
            // 
            this.TargetPanelFirmware.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.TargetPanelFirmware.DataPropertyName = "TargetPanelFirmware";
            this.TargetPanelFirmware.HeaderText = "Target Panel Firmware";
            this.TargetPanelFirmware.MinimumWidth = 6;
            this.TargetPanelFirmware.Name = "TargetPanelFirmware";
            this.TargetPanelFirmware.ReadOnly = true;
            // 
            // FirmwareStatus
            // 
            this.FirmwareStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FirmwareStatus.DataPropertyName = "FirmwareStatus";
            this.FirmwareStatus.HeaderText = "Firmware Status";
            this.FirmwareStatus.MinimumWidth = 6;
            this.FirmwareStatus.Name = "FirmwareStatus";
            this.FirmwareStatus.ReadOnly = true;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.btnClear);
            this.topPanel.Controls.Add(this.txtPanelName);
            this.topPanel.Controls.Add(this.btnUnattenStausSearch);
            this.topPanel.Controls.Add(this.cmbFirmwareStatus);
            this.topPanel.Controls.Add(this.label4);
            this.topPanel.Controls.Add(this.cmbPanelType);
            this.topPanel.Controls.Add(this.lblPanelType);
            this.topPanel.Controls.Add(this.label3);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Margin = new System.Windows.Forms.Padding(2);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(922, 49);
            this.topPanel.TabIndex = 37;
            // 
            // btnClear
            // 
            this.btnClear.Enabled = false;
            this.btnClear.Location = new System.Drawing.Point(826, 10);
            this.btnClear.Margin = new System.Windows.Forms.Padding(2);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 21);
            this.btnClear.TabIndex = 7;
            this.btnClear.Text = RAMV.CResourceManger.GetSpecialString( MfcStringIds.Clear_Search, false ,ResourceType.AllResources)+"";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // txtPanelName
            // 
            this.txtPanelName.Location = new System.Drawing.Point(90, 10);
            this.txtPanelName.Margin = new System.Windows.Forms.Padding(2);
            this.txtPanelName.MaxLength = 32;
            this.txtPanelName.Name = "txtPanelName";
            this.txtPanelName.Size = new System.Drawing.Size(162, 20);
            this.txtPanelName.TabIndex = 1;
            this.txtPanelName.TextChanged += new System.EventHandler(this.txtPanelName_TextChanged);
            // 
            // btnUnattenStausSearch
            // 
            this.btnUnattenStausSearch.Enabled = false;
            this.btnUnattenStausSearch.Location = new System.Drawing.Point(742, 10);
            this.btnUnattenStausSearch.Margin = new System.Windows.Forms.Padding(2);
            this.btnUnattenStausSearch.Name = "btnUnattenStausSearch";
            this.btnUnattenStausSearch.Size = new System.Drawing.Size(75, 21);
            this.btnUnattenStausSearch.TabIndex = 6;
            this.btnUnattenStausSearch.Text = RAMV.CResourceManger.GetSpecialString( MfcStringIds.Search, false ,ResourceType.AllResources)+"";
            this.btnUnattenStausSearch.UseVisualStyleBackColor = true;
            this.btnUnattenStausSearch.Click += new System.EventHandler(this.btnUnattenStausSearch_Click);
            // 
            // cmbFirmwareStatus
            // 
            this.cmbFirmwareStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirmwareStatus.Location = new System.Drawing.Point(532, 10);
            this.cmbFirmwareStatus.Margin = new System.Windows.Forms.Padding(2);
            this.cmbFirmwareStatus.Name = "cmbFirmwareStatus";
            this.cmbFirmwareStatus.Size = new System.Drawing.Size(160, 21);
            this.cmbFirmwareStatus.TabIndex = 5;
            this.cmbFirmwareStatus.SelectedIndexChanged += new System.EventHandler(this.cmbFirmwareStatus_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(487, 10);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 21);
            this.label4.TabIndex = 4;
            this.label4.Text = RAMV.CResourceManger.GetString(StringIds.StatusText);
            // 
            // cmbPanelType
            // 
            this.cmbPanelType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPanelType.Location = new System.Drawing.Point(339, 10);
            this.cmbPanelType.Margin = new System.Windows.Forms.Padding(2);
            this.cmbPanelType.Name = "cmbPanelType";
            this.cmbPanelType.Size = new System.Drawing.Size(130, 21);
            this.cmbPanelType.TabIndex = 3;
            this.cmbPanelType.SelectedIndexChanged += new System.EventHandler(this.cmbPanelType_SelectedIndexChanged);
            // 
            // lblPanelType
            // 
            this.lblPanelType.Location = new System.Drawing.Point(271, 10);
            this.lblPanelType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPanelType.Name = "lblPanelType";
            this.lblPanelType.Size = new System.Drawing.Size(68, 23);
            this.lblPanelType.TabIndex = 2;
            this.lblPanelType.Text = RAMV.CResourceManger.GetString(StringIds.PaneltypeText);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(17, 10);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 22);
            this.label3.TabIndex = 0;
            this.label3.Text = RAMV.CResourceManger.GetString(StringIds.PanelNameText);
            // 
            // leftPanel
            // 
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Location = new System.Drawing.Point(0, 49);
            this.leftPanel.Margin = new System.Windows.Forms.Padding(2);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(14, 680);
            this.leftPanel.TabIndex = 38;
            // 
            // rightPanel
            // 
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(887, 49);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(35, 680);
            this.rightPanel.TabIndex = 39;
            // 
            // FirmwareStatusDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(922, 753);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottompanel);
            this.Controls.Add(this.grdViewpanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmwareStatusDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Status";
            this.grdViewpanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdViewFirmwareUpdate)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Data.DataTable oFirmwareStatusTable = new System.Data.DataTable();
        private System.Windows.Forms.Panel grdViewpanel;
        private System.Windows.Forms.DataGridView grdViewFirmwareUpdate;
        private System.Windows.Forms.Panel bottompanel;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.TextBox txtPanelName;
        private System.Windows.Forms.Button btnUnattenStausSearch;
        private System.Windows.Forms.ComboBox cmbFirmwareStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbPanelType;
        private System.Windows.Forms.Label lblPanelType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn PanelName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PanelType;
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrentPanelFirmware;
        private System.Windows.Forms.DataGridViewTextBoxColumn TargetPanelFirmware;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirmwareStatus;
        
        private System.Windows.Forms.HelpProvider oHelp = new System.Windows.Forms.HelpProvider();
    }
}
