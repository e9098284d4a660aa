namespace RPSServicePack
{
    partial class ServicePack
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServicePack));
            this.lblrpsversionheading = new System.Windows.Forms.Label();
            this.lblRPSVER = new System.Windows.Forms.Label();
            this.btnservicepack = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnrevertservicepack = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btncancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblrpsversionheading
            // 
            this.lblrpsversionheading.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblrpsversionheading.Location = new System.Drawing.Point(16, 90);
            this.lblrpsversionheading.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblrpsversionheading.Name = "lblrpsversionheading";
            this.lblrpsversionheading.Size = new System.Drawing.Size(237, 32);
            this.lblrpsversionheading.TabIndex = 0;
            this.lblrpsversionheading.Text = "Current RPS version installed:";
            // 
            // lblRPSVER
            // 
            this.lblRPSVER.AutoSize = true;
            this.lblRPSVER.Location = new System.Drawing.Point(247, 90);
            this.lblRPSVER.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRPSVER.Name = "lblRPSVER";
            this.lblRPSVER.Size = new System.Drawing.Size(199, 17);
            this.lblRPSVER.TabIndex = 1;
            this.lblRPSVER.Text = "RPS or RPS-LITE not installed";
            // 
            // btnservicepack
            // 
            this.btnservicepack.Location = new System.Drawing.Point(12, 126);
            this.btnservicepack.Margin = new System.Windows.Forms.Padding(4);
            this.btnservicepack.Name = "btnservicepack";
            this.btnservicepack.Size = new System.Drawing.Size(179, 32);
            this.btnservicepack.TabIndex = 2;
            this.btnservicepack.Text = "Install RPS 6.11SP1";
            this.btnservicepack.UseVisualStyleBackColor = true;
            this.btnservicepack.Click += new System.EventHandler(this.btnservicepack_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(16, 31);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(513, 23);
            this.label2.TabIndex = 5;
            this.label2.Text = "This Service Pack applies only to RPS and RPS-LITE 6.11.001 and addresses:";
            // 
            // btnrevertservicepack
            // 
            this.btnrevertservicepack.Location = new System.Drawing.Point(13, 126);
            this.btnrevertservicepack.Margin = new System.Windows.Forms.Padding(4);
            this.btnrevertservicepack.Name = "btnrevertservicepack";
            this.btnrevertservicepack.Size = new System.Drawing.Size(177, 32);
            this.btnrevertservicepack.TabIndex = 11;
            this.btnrevertservicepack.Text = "Uninstall RPS 6.11SP1";
            this.btnrevertservicepack.UseVisualStyleBackColor = true;
            this.btnrevertservicepack.Visible = false;
            this.btnrevertservicepack.Click += new System.EventHandler(this.btnrevertservicepack_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.Control;
            this.label3.Location = new System.Drawing.Point(27, 58);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(658, 26);
            this.label3.TabIndex = 12;
            this.label3.Text = "-\tSupport TCP connection for B Series and G Series control panels with firmware v3.11.522 and higher.";
            // 
            // btncancel
            // 
            this.btncancel.Location = new System.Drawing.Point(543, 126);
            this.btncancel.Margin = new System.Windows.Forms.Padding(4);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(129, 32);
            this.btncancel.TabIndex = 14;
            this.btncancel.Text = "Cancel";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(15, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(547, 23);
            this.label1.TabIndex = 15;
            this.label1.Text = "RPS 6.11 Service Pack 1 is already installed. Do you want to uninstall or Cancel?";
            this.label1.Visible = false;
            // 
            // ServicePack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 175);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnrevertservicepack);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnservicepack);
            this.Controls.Add(this.lblRPSVER);
            this.Controls.Add(this.lblrpsversionheading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServicePack";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RPS 6.11 Service Pack 1";
            this.Load += new System.EventHandler(this.ServicePack_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblrpsversionheading;
        private System.Windows.Forms.Label lblRPSVER;
        private System.Windows.Forms.Button btnservicepack;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnrevertservicepack;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Label label1;
    }
}
