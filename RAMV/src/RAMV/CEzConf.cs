/*
 * A Yes/No confirmation dialog with a check box labelled "Do not ask me this question again."
 * DisplayDialog localizes the texts and shows the form modally. Yes, or Enter, returns
 * DialogResult.OK and copies the check box into Checked. No, or Esc, first shows an information
 * message and then returns DialogResult.Cancel. The caller reads Checked after DisplayDialog
 * returns.
 */
using RAMV.GlobalSettings;
using RAMV.UTIL;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RAMV
{
	/// <summary>
	/// Summary description for CEzConf.
	/// </summary>
	public class CEzConf : System.Windows.Forms.Form
	{
		#region Attributes
		/// <summary>
		/// Represents the "do not ask again" choice.
		/// True indicates the user does not want to be asked again.
		/// </summary>
		private bool m_bCheck;
		private System.Windows.Forms.CheckBox chkConf;
		/// <summary>
		/// Assigned in InitalizeScreenText, and No_Click depends on it, so the dialog has to be
		/// shown through DisplayDialog.
		/// </summary>
		private CResourceManger m_oResourceManger;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Button btnNo;
		private System.Windows.Forms.Label lblConf;
		#endregion //Attributes
		#region Controls

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion //Controls
		#region CTOR DTOR
		public CEzConf()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion //CTOR DTOR
		/// <summary>
		/// UI to get confirmation dialog
		/// </summary>
		public DialogResult DisplayDialog()
		{
			CUtility.SetUniCodeFont(this.Controls);
			InitalizeScreenText();
			DialogResult oRes = this.ShowDialog(this.Parent);
			return oRes;				
		}
		/// <summary>
		/// To initialize the control text.
		/// </summary>
		private void InitalizeScreenText()
		{
			m_oResourceManger = CResourceManger.GetInstance();
			this.btnYes.Text = m_oResourceManger.GetResourceString(ControlText.BUTTON_YES, ControlText.BUTTON_YES_DEF);
			this.chkConf.Text = m_oResourceManger.GetResourceString(ControlText.CHECKBOX_DONOT_SHOW, ControlText.CHECKBOX_DONOT_SHOW_DEF);
			this.lblConf.Text = m_oResourceManger.GetResourceString(ControlText.LABEL_CONFIRMATION, ControlText.LABEL_CONFIRMATION_DEF);
			this.btnNo.Text = m_oResourceManger.GetResourceString(ControlText.BUTTON_NO, ControlText.BUTTON_NO_DEF);
			this.Text = m_oResourceManger.GetResourceString(DialogText.CONF_CAPTION, DialogText.CONF_CAPTION_DEF);

		}

		/// <summary>
		/// Destroys the modal dialog.
		/// </summary>
		public void DestroyDialog()
		{
			this.Close();
		}

		#region From Public Properties
		/// <summary>
		/// The setter changes only the field, not chkConf, so it does not tick the box in advance.
		/// After No, the value stays as it was before the dialog.
		/// </summary>
		public bool Checked
		{
			get
			{
				return m_bCheck;
			}
			set
			{
				m_bCheck = value;
			}
		}
		#endregion //From Public Properties
		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnYes = new System.Windows.Forms.Button();
			this.chkConf = new System.Windows.Forms.CheckBox();
			this.lblConf = new System.Windows.Forms.Label();
			this.btnNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnYes
			// 
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnYes.Location = new System.Drawing.Point(72, 64);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(75, 23);
			this.btnYes.TabIndex = 0;
			this.btnYes.Text = "Yes";
			this.btnYes.Click += new System.EventHandler(this.Ok_Click);
			// 
			// chkConf
			// 
			this.chkConf.Location = new System.Drawing.Point(8, 96);
			this.chkConf.Name = "chkConf";
			this.chkConf.Size = new System.Drawing.Size(326, 24);
			this.chkConf.TabIndex = 1;
			this.chkConf.Text = "Do not ask me this question again.";
			// 
			// lblConf
			// 
			this.lblConf.Location = new System.Drawing.Point(8, 16);
			this.lblConf.Name = "lblConf";
			this.lblConf.Size = new System.Drawing.Size(326, 32);
			this.lblConf.TabIndex = 2;
			this.lblConf.Text = "Load Archive";
			// 
			// btnNo
			// 
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnNo.Location = new System.Drawing.Point(200, 64);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(75, 23);
			this.btnNo.TabIndex = 3;
			this.btnNo.Text = "No";
			this.btnNo.Click += new System.EventHandler(this.No_Click);
			// 
			// CEzConf
			// 
			this.AcceptButton = this.btnYes;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnNo;
			this.ClientSize = new System.Drawing.Size(346, 127);
			this.ControlBox = false;
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.lblConf);
			this.Controls.Add(this.chkConf);
			this.Controls.Add(this.btnYes);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CEzConf";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Remote Archive Manager";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		private void Ok_Click(object sender, System.EventArgs e)
		{
			// The Yes button has already set the form's DialogResult to OK, so the form closes
			// when this handler returns.
			m_bCheck = chkConf.Checked;
			
		}
		private void No_Click(object sender, System.EventArgs e)
		{
			// The message box appears before the dialog closes with the Cancel result that the No
			// button's DialogResult sets.
			CMessageBox.Show(m_oResourceManger.GetResourceString(MessageText.MSG_DONOT_SHOW_CONFIRM, MessageText.MSG_DONOT_SHOW_CONFIRM_DEF),
							 m_oResourceManger.GetResourceString(TextNRCaptionText.INFORMATION,TextNRCaptionText.INFORMATION_DEF),				
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Asterisk);					
														
			return;
		}
	}
}
