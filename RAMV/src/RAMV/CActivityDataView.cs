/*
 * A read-only Windows Forms dialog that shows one activity record. Setting Data stores the record
 * and fills the text boxes at once, which works before display because the constructor has already
 * built the controls. DisplayDialog then applies the icon, font, localized captions and help
 * topic, and shows the form modally. Captions come from the resource manager and replace the
 * English defaults set in InitializeComponent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using RAMV.GlobalSettings;
using RAMV.DataStorage;

namespace RAMV
{
	/// <summary>
	/// Summary description for CActivityDataView.
	/// </summary>
	public class CActivityDataView : CBaseDataViewDialog
	{	
		private System.Windows.Forms.Label lblDateTime;
		private System.Windows.Forms.Label lblPanelName;
		private System.Windows.Forms.Label lblAcctNo;
		private System.Windows.Forms.Label lblDetails;
		private System.Windows.Forms.TextBox txtDetails;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.TextBox txtDateTime;
		private System.Windows.Forms.TextBox txtPanelName;
		private System.Windows.Forms.TextBox txtAcctNo;
		private System.Windows.Forms.TextBox txtGroup;
		private System.Windows.Forms.TextBox txtCategory;
		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.Label lblPanelType;
		private System.Windows.Forms.TextBox txtPanelType;
		private System.Windows.Forms.GroupBox fraActivityInfo;
		private System.Windows.Forms.Label lblUser;

		/// <summary>
		/// Null until Data is assigned; PopulateScreenWithData leaves the controls untouched while
		/// it stays null.
		/// </summary>
		private CActivityData m_oActivityData = null;
		private CResourceManger m_oResourceManger = CResourceManger.GetInstance();

		//******************************************************************************************
		//   CActivityDataView Constructor
		//******************************************************************************************
		public CActivityDataView()
		{
			InitializeComponent();
		}

		//******************************************************************************************
		//   PopulateScreenWithData
		//******************************************************************************************
		protected override void PopulateScreenWithData()
		{	
			if (m_oActivityData != null)
			{				
				// The date text comes from CUtility.ValidateDateTime, passed the same resource
				// string that captions the group box.
				txtDateTime.Text = CUtility.ValidateDateTime(m_oActivityData.CreateDate, m_oResourceManger.GetResourceString(CData.R_000091, CData.T_000000));
				txtCategory.Text = m_oActivityData.Category;
				txtPanelName.Text = m_oActivityData.PanelName;
				txtPanelType.Text = m_oActivityData.PanelType;
				// The full account number is written first, so it remains shown when there is no
				// slash or the trim below throws.
				txtAcctNo.Text = m_oActivityData.AccountNum;

				try
				{
					// Only the part before the first slash is kept: "1234/56" gives index 4 and
					// shows "1234"; "/56" gives index 0 and shows an empty box. A null AccountNum
					// makes IndexOf throw, which the empty catch absorbs, leaving the box as set
					// above.
					int irealAccount = m_oActivityData.AccountNum.IndexOf("/");
					if (irealAccount >= 0)
					{
						txtAcctNo.Text = m_oActivityData.AccountNum.Substring(0, irealAccount);
					}
				}
				catch
				{

				}

				txtGroup.Text = m_oActivityData.Group;
				txtDetails.Text = m_oActivityData.Details;
			}
		}

		//******************************************************************************************
		//   DisplayDialog
		//******************************************************************************************
		public override void DisplayDialog()
		{
			this.Icon = CGlobalSettings.GetProjectIcon();
			CUtility.SetUniCodeFont(this.Controls);
			// Captions are reapplied on every display, overwriting the designer's default texts.
			this.InitalizeScreenText();

			HelpProvider oHelpProv = new HelpProvider();
			oHelpProv.HelpNamespace = CGlobalSettings.HelpNamespace;
			oHelpProv.SetHelpNavigator(this, HelpNavigator.Topic);
			// Pressing F1 on the form opens the topic named by this resource string within the
			// HelpNamespace file.
			oHelpProv.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CData.R_002868, CData.T_000007));

			// Blocks until the form closes. cmdClose is both AcceptButton and CancelButton with
			// DialogResult OK, so Enter, Esc and the button all close it.
			this.ShowDialog();
		}

		//******************************************************************************************
		//   DestroyDialog
		//******************************************************************************************
		public override void DestroyDialog()
		{
		}
		
		//******************************************************************************************
		//   InitalizeScreenText
		//******************************************************************************************
		protected override void InitalizeScreenText()
		{
			this.fraActivityInfo.Text		= m_oResourceManger.GetResourceString(CData.R_000091, CData.T_000000);
			this.lblDateTime.Text			= m_oResourceManger.GetResourceString(CData.R_000092, CData.T_000001);
			this.lblCategory.Text			= m_oResourceManger.GetResourceString(CData.R_000118, CData.T_000000);
			this.lblPanelName.Text			= m_oResourceManger.GetResourceString(CData.R_000202, CData.T_000000);
			this.lblPanelType.Text			= m_oResourceManger.GetResourceString(CData.R_000203, CData.T_000000);
			this.lblAcctNo.Text				= m_oResourceManger.GetResourceString(CData.R_000094, CData.T_000000);
			
			this.lblUser.Text				= m_oResourceManger.GetResourceString(CData.R_000093, CData.T_000000);
			this.lblDetails.Text			= m_oResourceManger.GetResourceString(CData.R_000116, CData.T_000000);
			this.cmdClose.Text				= m_oResourceManger.GetResourceString(CData.R_000018, CData.T_000000);			

			this.Text						= m_oResourceManger.GetResourceString(CData.R_000090, CData.T_000000);

		}

		#region Windows Form Designer generated code
		//******************************************************************************************
		//   InitializeComponent
		//******************************************************************************************
		private void InitializeComponent()
		{
			this.fraActivityInfo = new System.Windows.Forms.GroupBox();
			this.txtPanelType = new System.Windows.Forms.TextBox();
			this.lblPanelType = new System.Windows.Forms.Label();
			this.txtGroup = new System.Windows.Forms.TextBox();
			this.txtAcctNo = new System.Windows.Forms.TextBox();
			this.txtPanelName = new System.Windows.Forms.TextBox();
			this.txtCategory = new System.Windows.Forms.TextBox();
			this.txtDateTime = new System.Windows.Forms.TextBox();
			this.txtDetails = new System.Windows.Forms.TextBox();
			this.lblDetails = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblAcctNo = new System.Windows.Forms.Label();
			this.lblPanelName = new System.Windows.Forms.Label();
			this.lblCategory = new System.Windows.Forms.Label();
			this.lblDateTime = new System.Windows.Forms.Label();
			this.cmdClose = new System.Windows.Forms.Button();
			this.fraActivityInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// fraActivityInfo
			// 
			this.fraActivityInfo.Controls.Add(this.txtPanelType);
			this.fraActivityInfo.Controls.Add(this.lblPanelType);
			this.fraActivityInfo.Controls.Add(this.txtGroup);
			this.fraActivityInfo.Controls.Add(this.txtAcctNo);
			this.fraActivityInfo.Controls.Add(this.txtPanelName);
			this.fraActivityInfo.Controls.Add(this.txtCategory);
			this.fraActivityInfo.Controls.Add(this.txtDateTime);
			this.fraActivityInfo.Controls.Add(this.txtDetails);
			this.fraActivityInfo.Controls.Add(this.lblDetails);
			this.fraActivityInfo.Controls.Add(this.lblUser);
			this.fraActivityInfo.Controls.Add(this.lblAcctNo);
			this.fraActivityInfo.Controls.Add(this.lblPanelName);
			this.fraActivityInfo.Controls.Add(this.lblCategory);
			this.fraActivityInfo.Controls.Add(this.lblDateTime);
			this.fraActivityInfo.Controls.Add(this.cmdClose);
			this.fraActivityInfo.Location = new System.Drawing.Point(8, 8);
			this.fraActivityInfo.Name = "fraActivityInfo";
			this.fraActivityInfo.Size = new System.Drawing.Size(352, 400);
			this.fraActivityInfo.TabIndex = 0;
			this.fraActivityInfo.TabStop = false;
			this.fraActivityInfo.Text = "Activity Information";
			// 
			// txtPanelType
			// 
			this.txtPanelType.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtPanelType.Location = new System.Drawing.Point(128, 114);
			this.txtPanelType.Name = "txtPanelType";
			this.txtPanelType.ReadOnly = true;
			this.txtPanelType.Size = new System.Drawing.Size(216, 20);
			this.txtPanelType.TabIndex = 7;
			this.txtPanelType.Text = "";
			// 
			// lblPanelType
			// 
			this.lblPanelType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPanelType.Location = new System.Drawing.Point(8, 114);
			this.lblPanelType.Name = "lblPanelType";
			this.lblPanelType.Size = new System.Drawing.Size(112, 24);
			this.lblPanelType.TabIndex = 6;
			this.lblPanelType.Text = "Panel Type:";
			// 
			// txtGroup
			// 
			this.txtGroup.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtGroup.Location = new System.Drawing.Point(128, 184);
			this.txtGroup.Name = "txtGroup";
			this.txtGroup.ReadOnly = true;
			this.txtGroup.Size = new System.Drawing.Size(216, 20);
			this.txtGroup.TabIndex = 11;
			this.txtGroup.Text = "";
			// 
			// txtAcctNo
			// 
			this.txtAcctNo.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtAcctNo.Location = new System.Drawing.Point(128, 145);
			this.txtAcctNo.Name = "txtAcctNo";
			this.txtAcctNo.ReadOnly = true;
			this.txtAcctNo.Size = new System.Drawing.Size(216, 20);
			this.txtAcctNo.TabIndex = 9;
			this.txtAcctNo.Text = "";
			// 
			// txtPanelName
			// 
			this.txtPanelName.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtPanelName.Location = new System.Drawing.Point(128, 84);
			this.txtPanelName.Name = "txtPanelName";
			this.txtPanelName.ReadOnly = true;
			this.txtPanelName.Size = new System.Drawing.Size(216, 20);
			this.txtPanelName.TabIndex = 5;
			this.txtPanelName.Text = "";
			// 
			// txtCategory
			// 
			this.txtCategory.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtCategory.Location = new System.Drawing.Point(128, 54);
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.ReadOnly = true;
			this.txtCategory.Size = new System.Drawing.Size(216, 20);
			this.txtCategory.TabIndex = 3;
			this.txtCategory.Text = "";
			// 
			// txtDateTime
			// 
			this.txtDateTime.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtDateTime.Location = new System.Drawing.Point(128, 24);
			this.txtDateTime.Name = "txtDateTime";
			this.txtDateTime.ReadOnly = true;
			this.txtDateTime.Size = new System.Drawing.Size(216, 20);
			this.txtDateTime.TabIndex = 1;
			this.txtDateTime.Text = "";
			// 
			// txtDetails
			// 
			this.txtDetails.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtDetails.Location = new System.Drawing.Point(8, 240);
			this.txtDetails.Multiline = true;
			this.txtDetails.Name = "txtDetails";
			this.txtDetails.ReadOnly = true;
			this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDetails.Size = new System.Drawing.Size(336, 120);
			this.txtDetails.TabIndex = 13;
			this.txtDetails.Text = "";          
			// 
			// lblDetails
			// 
			this.lblDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDetails.Location = new System.Drawing.Point(8, 214);
			this.lblDetails.Name = "lblDetails";
			this.lblDetails.Size = new System.Drawing.Size(112, 23);
			this.lblDetails.TabIndex = 12;
			this.lblDetails.Text = "Details:";
			// 
			// lblUser
			// 
			this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUser.Location = new System.Drawing.Point(8, 184);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(112, 23);
			this.lblUser.TabIndex = 10;
			this.lblUser.Text = "Group:";
			// 
			// lblAcctNo
			// 
			this.lblAcctNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAcctNo.Location = new System.Drawing.Point(8, 145);
			this.lblAcctNo.Name = "lblAcctNo";
			this.lblAcctNo.Size = new System.Drawing.Size(112, 32);
			this.lblAcctNo.TabIndex = 8;
			this.lblAcctNo.Text = "Account Number:";
			// 
			// lblPanelName
			// 
			this.lblPanelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPanelName.Location = new System.Drawing.Point(8, 84);
			this.lblPanelName.Name = "lblPanelName";
			this.lblPanelName.Size = new System.Drawing.Size(112, 23);
			this.lblPanelName.TabIndex = 4;
			this.lblPanelName.Text = "Panel Name:";
			// 
			// lblCategory
			// 
			this.lblCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCategory.Location = new System.Drawing.Point(8, 54);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(112, 23);
			this.lblCategory.TabIndex = 2;
			this.lblCategory.Text = "Category:";
			// 
			// lblDateTime
			// 
			this.lblDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDateTime.Location = new System.Drawing.Point(8, 24);
			this.lblDateTime.Name = "lblDateTime";
			this.lblDateTime.Size = new System.Drawing.Size(112, 23);
			this.lblDateTime.TabIndex = 0;
			this.lblDateTime.Text = "Date Time:";
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdClose.Location = new System.Drawing.Point(248, 368);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.TabIndex = 14;
			this.cmdClose.Text = "Close";
			// 
			// CActivityDataView
			// 
			this.AcceptButton = this.cmdClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(370, 423);
			this.Controls.Add(this.fraActivityInfo);
			this.Name = "CActivityDataView";
			this.Text = "Activity Data";
			this.fraActivityInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//******************************************************************************************
		//   UpdateScreenAccess
		//******************************************************************************************
		protected override void UpdateScreenAccess()
		{
			// Nothing to enable or disable, since every text box is read-only.
			return;
		}

		//******************************************************************************************
		//   Property:  Data
		//******************************************************************************************
		public override object Data
		{
			get
			{
				return m_oActivityData;
			}
			set
			{
				// A non-CActivityData value throws InvalidCastException here. Null is accepted,
				// but the populate step then skips, so the previous record's values stay on
				// screen.
				m_oActivityData  = (CActivityData)value;
				PopulateScreenWithData();
			}
		}
	}
}
