namespace RAMV
{
    partial class CustomTextDetails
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
            this.lblCustomTextDetails = new System.Windows.Forms.Label();
            this.lblCustomText1 = new System.Windows.Forms.Label();
            this.lblCustomText2 = new System.Windows.Forms.Label();
            this.lblCustomText3 = new System.Windows.Forms.Label();
            this.txtCustomText1 = new System.Windows.Forms.TextBox();
            this.txtCustomText2 = new System.Windows.Forms.TextBox();
            this.txtCustomText3 = new System.Windows.Forms.TextBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCustomTextDetails
            // 
            this.lblCustomTextDetails.AutoSize = true;
            this.lblCustomTextDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomTextDetails.Location = new System.Drawing.Point(12, 19);
            this.lblCustomTextDetails.Name = "lblCustomTextDetails";
            this.lblCustomTextDetails.Size = new System.Drawing.Size(128, 13);
            this.lblCustomTextDetails.TabIndex = 0;
            this.lblCustomTextDetails.Text = "Custom Text Details";
            // 
            // lblCustomText1
            // 
            this.lblCustomText1.AutoSize = true;
            this.lblCustomText1.Location = new System.Drawing.Point(12, 69);
            this.lblCustomText1.Name = "lblCustomText1";
            this.lblCustomText1.Size = new System.Drawing.Size(75, 13);
            this.lblCustomText1.TabIndex = 1;
            this.lblCustomText1.Text = "Custom Text 1";
            // 
            // lblCustomText2
            // 
            this.lblCustomText2.AutoSize = true;
            this.lblCustomText2.Location = new System.Drawing.Point(12, 105);
            this.lblCustomText2.Name = "lblCustomText2";
            this.lblCustomText2.Size = new System.Drawing.Size(75, 13);
            this.lblCustomText2.TabIndex = 2;
            this.lblCustomText2.Text = "Custom Text 2";
            // 
            // lblCustomText3
            // 
            this.lblCustomText3.AutoSize = true;
            this.lblCustomText3.Location = new System.Drawing.Point(12, 137);
            this.lblCustomText3.Name = "lblCustomText3";
            this.lblCustomText3.Size = new System.Drawing.Size(75, 13);
            this.lblCustomText3.TabIndex = 3;
            this.lblCustomText3.Text = "Custom Text 3";
            // 
            // txtCustomText1
            // 
            this.txtCustomText1.Location = new System.Drawing.Point(93, 62);
            this.txtCustomText1.MaxLength = 100;
            this.txtCustomText1.Name = "txtCustomText1";
            this.txtCustomText1.Size = new System.Drawing.Size(325, 20);
            this.txtCustomText1.TabIndex = 4;
            // 
            // txtCustomText2
            // 
            this.txtCustomText2.Location = new System.Drawing.Point(93, 98);
            this.txtCustomText2.MaxLength = 100;
            this.txtCustomText2.Name = "txtCustomText2";
            this.txtCustomText2.Size = new System.Drawing.Size(325, 20);
            this.txtCustomText2.TabIndex = 5;
            // 
            // txtCustomText3
            // 
            this.txtCustomText3.Location = new System.Drawing.Point(93, 130);
            this.txtCustomText3.MaxLength = 100;
            this.txtCustomText3.Name = "txtCustomText3";
            this.txtCustomText3.Size = new System.Drawing.Size(325, 20);
            this.txtCustomText3.TabIndex = 6;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(245, 183);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 7;
            this.btnUpdate.Text = "&Submit";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.OnUpdateClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(343, 183);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // CustomTextDetails
            // 
            this.AcceptButton = this.btnUpdate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(448, 233);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.txtCustomText3);
            this.Controls.Add(this.txtCustomText2);
            this.Controls.Add(this.txtCustomText1);
            this.Controls.Add(this.lblCustomText3);
            this.Controls.Add(this.lblCustomText2);
            this.Controls.Add(this.lblCustomText1);
            this.Controls.Add(this.lblCustomTextDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomTextDetails";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Text Details";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblCustomTextDetails;
        private System.Windows.Forms.Label lblCustomText1;
        private System.Windows.Forms.Label lblCustomText2;
        private System.Windows.Forms.Label lblCustomText3;
        private System.Windows.Forms.TextBox txtCustomText1;
        private System.Windows.Forms.TextBox txtCustomText2;
        private System.Windows.Forms.TextBox txtCustomText3;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnCancel;
    }
}
