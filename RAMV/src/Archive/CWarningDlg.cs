/*
 * Shows a fixed-size, screen-centred confirmation dialog before a restore from backup, and returns
 * the user's choice as a DialogResult. ShowWarningDialog first replaces the button and warning
 * texts with resource strings and sets the icon, then shows the form modally. OK starts disabled,
 * and txtField_TextChanged enables it only while the text box holds a single Y in either case.
 * Cancel, the Escape key through CancelButton, or closing the window all give Cancel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace RAMV.Archive
{
    public class CWarningDlg : System.Windows.Forms.Form
    {
        #region Data Members

        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.TextBox txtField;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private System.ComponentModel.Container components = null;
        #endregion

        #region window init/resource functions

        /* The default constructor */
        public CWarningDlg()
        {
            InitializeComponent();
        }

        /* clean up any resources being used. */
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /* This method is called from the constructor to initialize the form */
        private void InitializeComponent()
        {
            this.lblWarning = new System.Windows.Forms.Label();
            this.txtField = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblWarning
            // 
            this.lblWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarning.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.Location = new System.Drawing.Point(16, 16);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(368, 48);
            this.lblWarning.TabIndex = 0;
            this.lblWarning.Text = "You are about to restore this installation from a backup. This will overwrite all" +
                " your data. Are you sure you want to proceed? Type Y and click OK to proceed or " +
                "click Cancel.";
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtField
            // 
            this.txtField.Location = new System.Drawing.Point(120, 80);
            this.txtField.Name = "txtField";
            this.txtField.Size = new System.Drawing.Size(128, 20);
            this.txtField.TabIndex = 1;
            this.txtField.Text = "";
            this.txtField.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(80, 128);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(216, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CWarningDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 165);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtField);
            this.Controls.Add(this.lblWarning);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CWarningDlg";
            this.Text = "Warning";
            this.Load += new System.EventHandler(this.CWarningDlg_Load);
            this.ResumeLayout(false);

        }

        /* Event Handlers */
        private void txtField_TextChanged(object sender, EventArgs e)
        {
            // Disabling first on every change turns OK off again as soon as the text stops
            // matching, for example when y becomes yes.
            this.btnOK.Enabled = false;
            if (this.txtField.Text.ToUpper() == "Y")
            {
                this.btnOK.Enabled = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, so the ShowDialog call in
            // ShowWarningDialog returns OK.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void CWarningDlg_Load(object sender, EventArgs e)
        {
            this.CenterToScreen();
        }

        /* Localizing Text */
        public void InitalizeScreenText()
        {
            CResourceManger oResourceMgr = CResourceManger.GetInstance();

            this.btnOK.Text = oResourceMgr.GetResourceString("R5M_COMMON_1", "&Ok");
            this.btnCancel.Text = oResourceMgr.GetResourceString("R5M_COMMON_2", "&Cancel");
            this.lblWarning.Text = oResourceMgr.GetResourceString("R5M_WARNING_1",  "You are about to restore this installation from a backup. This will overwrite all your data. Are you sure you want to proceed? Type Y and click OK to proceed or click Cancel");

            this.Icon = RAMV.GlobalSettings.CGlobalSettings.GetProjectIcon();
        }
        #endregion

        public DialogResult ShowWarningDialog()
        {
            // The texts and icon are set before ShowDialog so the dialog never appears with the
            // designer strings.
            this.InitalizeScreenText();
            return this.ShowDialog();
            
        }

    } // end of class CWarningDlg
}
