using RAMV.UTIL;

namespace RAMVMain
{
    partial class AdvancedSettingsMain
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
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpAdvSettings = new System.Windows.Forms.GroupBox();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlRSC = new System.Windows.Forms.Panel();
            this.pnl = new System.Windows.Forms.Panel();
            this.grpAdvSettings.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(260, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = Constants.Btn_OkText;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(356, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = Constants.RId_LblNoMtg;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpAdvSettings
            // 
            this.grpAdvSettings.AutoSize = true;
            this.grpAdvSettings.Controls.Add(this.pnl);
            this.grpAdvSettings.Controls.Add(this.pnlButton);
            this.grpAdvSettings.Controls.Add(this.pnlContent);
            this.grpAdvSettings.Location = new System.Drawing.Point(3, 2);
            this.grpAdvSettings.Name = "grpAdvSettings";
            this.grpAdvSettings.Size = new System.Drawing.Size(656, 380);
            this.grpAdvSettings.TabIndex = 0;
            this.grpAdvSettings.TabStop = false;
            this.grpAdvSettings.Text = Constants.RId_LblAdvSettingsGroupTitle;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Controls.Add(this.btnOk);
            this.pnlButton.Location = new System.Drawing.Point(20, 300);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(609, 35);
            this.pnlButton.TabIndex = 5;
            // 
            // pnlContent
            // 
            this.pnlContent.Location = new System.Drawing.Point(31, 36);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(609, 120);
            this.pnlContent.TabIndex = 4;
            // 
            // pnl
            // 
            this.pnl.Location = new System.Drawing.Point(31, 166);
            this.pnl.Name = "pnl";
            this.pnl.Size = new System.Drawing.Size(609, 120);
            this.pnl.TabIndex = 6;
            // 
            // pnlRSC
            // 
            this.pnlRSC.Location = new System.Drawing.Point(31, 296);
            this.pnlRSC.Name = "pnlRSC";
            this.pnlRSC.Size = new System.Drawing.Size(0, 0);
            this.pnlRSC.TabIndex = 7;
            // 
            // AdvancedSettingsMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(660, 360);
            this.Controls.Add(this.grpAdvSettings);
            this.Name = "AdvancedSettingsMain";
            this.Text = Constants.RId_LblAdvSettingsGroupTitle;
            this.grpAdvSettings.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
            this.CancelButton = this.btnCancel;
            this.AcceptButton = this.btnOk;
        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpAdvSettings;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnl;
        private System.Windows.Forms.Panel pnlRSC;
    }
}
