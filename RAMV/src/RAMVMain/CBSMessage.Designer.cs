using f;

namespace RAMVMain
{
    partial class CBSMessage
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
            this.btnEnterCBSDetails = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rtfWebProxyHelpContent_2 = new System.Windows.Forms.RichTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rtfWebProxyHelpContent_1 = new System.Windows.Forms.RichTextBox();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEnterCBSDetails
            // 
            this.btnEnterCBSDetails.Location = new System.Drawing.Point(222, 3);
            this.btnEnterCBSDetails.Name = dp.aei();
            this.btnEnterCBSDetails.Size = new System.Drawing.Size(113, 26);
            this.btnEnterCBSDetails.TabIndex = 5;
            this.btnEnterCBSDetails.Text = dp.aej();
            this.btnEnterCBSDetails.UseVisualStyleBackColor = true;
            this.btnEnterCBSDetails.Click += new System.EventHandler(this.btnEnterCBSDetails_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(351, 3);
            this.btnCancel.Name = dp.aek();
            this.btnCancel.Size = new System.Drawing.Size(86, 26);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = dp.zk();
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // rtfWebProxyHelpContent_2
            // 
            this.rtfWebProxyHelpContent_2.BackColor = System.Drawing.SystemColors.Control;
            this.rtfWebProxyHelpContent_2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfWebProxyHelpContent_2.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfWebProxyHelpContent_2.Location = new System.Drawing.Point(2, 83);
            this.rtfWebProxyHelpContent_2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfWebProxyHelpContent_2.Name = dp.ael();
            this.rtfWebProxyHelpContent_2.ReadOnly = true;
            this.rtfWebProxyHelpContent_2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfWebProxyHelpContent_2.ShowSelectionMargin = true;
            this.rtfWebProxyHelpContent_2.Size = new System.Drawing.Size(437, 41);
            this.rtfWebProxyHelpContent_2.TabIndex = 19;
            this.rtfWebProxyHelpContent_2.Text = dp.aak();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnEnterCBSDetails);
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Location = new System.Drawing.Point(2, 136);
            this.panel3.Name = dp.aem();
            this.panel3.Size = new System.Drawing.Size(471, 33);
            this.panel3.TabIndex = 22;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Name = dp.aen();
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 23;
            this.pictureBox1.TabStop = false;
            // 
            // rtfWebProxyHelpContent_1
            // 
            this.rtfWebProxyHelpContent_1.BackColor = System.Drawing.SystemColors.Control;
            this.rtfWebProxyHelpContent_1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfWebProxyHelpContent_1.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfWebProxyHelpContent_1.Location = new System.Drawing.Point(4, 45);
            this.rtfWebProxyHelpContent_1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfWebProxyHelpContent_1.Name = dp.aeo();
            this.rtfWebProxyHelpContent_1.ReadOnly = true;
            this.rtfWebProxyHelpContent_1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfWebProxyHelpContent_1.ShowSelectionMargin = true;
            this.rtfWebProxyHelpContent_1.Size = new System.Drawing.Size(435, 21);
            this.rtfWebProxyHelpContent_1.TabIndex = 24;
            this.rtfWebProxyHelpContent_1.Text = dp.aak();
            // 
            // CBSMessage
            // 
            this.AcceptButton = this.btnEnterCBSDetails;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(443, 171);
            this.Controls.Add(this.rtfWebProxyHelpContent_1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.rtfWebProxyHelpContent_2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = dp.aep();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = dp.aeq();
            this.Load += new System.EventHandler(this.CBSMessage_Load);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnEnterCBSDetails;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RichTextBox rtfWebProxyHelpContent_2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RichTextBox rtfWebProxyHelpContent_1;
    }
}
