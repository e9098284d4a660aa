/*
 * A dialog for editing three web-service center URLs (cloud, cellular and RSC admin) that are
 * stored in the WebServices table. The constructor first calls DisplaySettings, which creates
 * three AdvancedSettings child controls. It then loads the table once into dt, and GetData fills
 * each text box from it. Because the controls must exist before GetData runs and before the
 * restore buttons are wired, that order cannot change. The loaded URLs are remembered in string
 * fields, and btnOk_Click writes a record only for a center whose resulting URL differs from what
 * was loaded.
 */
namespace RAMVMain {
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using RAMV.DataBaseManager;
	using RAMV.UTIL;
	using RAMV.DataStorage;
	using System.Data;
	using System.Linq;
	using RAMV.GlobalSettings;
	using RAMV;


	public class AdvancedSettingsMain : CBaseDataViewDialog {

		#region "member variables"

		private System.ComponentModel.IContainer components;
		private Button btnOk;
		private Button btnCancel;
		private GroupBox grpAdvSettings;		
		/// <summary>
		/// Three editors of the same control type, distinguished only by which panel hosts them and
		/// which center row they map to: advsettings for cloud, advsettingcellular for cellular,
		/// advsettingsRSC for RSC.
		/// </summary>
		private AdvancedSettings advsettings;
		private AdvancedSettings advsettingcellular;
		private AdvancedSettings advsettingsRSC;
		private DataTable dt;
		private string strPagename;
		private Panel pnlContent;
		private Panel pnlButton;
		private CResourceManger m_oResourceManger;
		private Panel pnl;
		/// <summary>
		/// Placeholder text shown in the cloud and cellular boxes when the stored URL equals the
		/// row's default URL; on OK it is translated back into that row's CenterDefaultURL.
		/// </summary>
		string m_DefaultURLValue = "https://api.service.example";
		/// <summary>
		/// URLs as loaded by GetData; they stay null if no matching row exists. They are the
		/// baseline that decides whether OK writes a record.
		/// </summary>
		string strCloudDbVal;
		string strCellDbVal;
		string strRSCDbVal;
		private Panel pnlRSC;

		#endregion

		public AdvancedSettingsMain( string PageName) {
			InitializeComponent();
			this.m_oResourceManger = CResourceManger.GetInstance();
			this.grpAdvSettings.Text = this.m_oResourceManger.GetResourceString("IDS_GRP_ADVSETTING", "&Advanced Settings");
			this.btnOk.Text = this.m_oResourceManger.GetResourceString("IDS_BUTTON_OK", "&OK");
			this.btnCancel.Text = this.m_oResourceManger.GetResourceString("IDS_BUTTON_CANCEL", "Cancel");
			this.Icon = CGlobalSettings.GetProjectIcon();
			//recalculating the dialog size based on application display setting..
			DisplaySettings(PageName);
			strPagename = PageName;
            // Loaded once and shared by GetData, btnOk_Click and the restore handlers, so later
            // edits to the database are not seen while the dialog is open.
            dt = CDatabaseManager.GetInstance().GetDataTable(TableType.WebServices);
			GetData();
			advsettingcellular.btnrestore.Click += new EventHandler(btnrestorecellular_Click);
			advsettingcellular.btnrestore.Text= this.m_oResourceManger.GetResourceString("IDS_BTN_RESTORE_DEFAULT", "Restore Defaults");
			advsettings.btnrestore.Click += new EventHandler(btnrestoreCloud_Click);
			advsettings.btnrestore.Text = this.m_oResourceManger.GetResourceString("IDS_BTN_RESTORE_DEFAULT", "Restore Defaults");
			advsettingsRSC.btnrestore.Click += new EventHandler(btnrestorersc_Click);
			advsettingsRSC.btnrestore.Text = this.m_oResourceManger.GetResourceString("IDS_BTN_RESTORE_DEFAULT", "Restore Defaults");
		}
		/// <summary>
		/// Matches each row by comparing the CenterIndex value, rendered as a string, against each
		/// center constant. The three checks are independent, so if several rows share an index the
		/// last one wins. If dt is null, the boxes stay empty.
		/// </summary>
		private void GetData()
		{
			if (dt != null)
			{
				foreach (DataRow dr in dt.Rows)
				{
					if (dr[CDBTags.ekwCenterDefaultMapping.CenterIndex].ToString() ==CDBTags.ekwCenterDefaultMapping.CenterIDForCellular)
					{
						 strCellDbVal= dr[CDBTags.ekwCenterDefaultMapping.CenterURL].ToString();
				         // Example: when a row's CenterURL equals its CenterDefaultURL, the box
				         // shows the placeholder text instead of the raw URL; otherwise it shows
				         // CenterURL itself.
				         if (strCellDbVal == dr[CDBTags.ekwCenterDefaultMapping.CenterDefaultURL].ToString())
						 {
							 advsettingcellular.txtCloudUrl.Text = m_DefaultURLValue;
					     }
						 else
						 {
							 advsettingcellular.txtCloudUrl.Text = dr[CDBTags.ekwCenterDefaultMapping.CenterURL].ToString();
						 }
					}
					if (dr[CDBTags.ekwCenterDefaultMapping.CenterIndex].ToString() == CDBTags.ekwCenterDefaultMapping.CenterIDForCloud)
					{
						 strCloudDbVal = dr[CDBTags.ekwCenterDefaultMapping.CenterURL].ToString();
						if (strCloudDbVal == dr[CDBTags.ekwCenterDefaultMapping.CenterDefaultURL].ToString())
						{
							advsettings.txtCloudUrl.Text = m_DefaultURLValue;
					    }
						else
						{
							advsettings.txtCloudUrl.Text = dr[CDBTags.ekwCenterDefaultMapping.CenterURL].ToString();
						}
					}
					// The RSC center has no placeholder mapping, so its raw stored URL is always
					// shown.
					if (dr[CDBTags.ekwCenterDefaultMapping.CenterIndex].ToString() == CDBTags.ekwCenterDefaultMapping.CenterIDForRscAdmin)
					{
						strRSCDbVal = dr[CDBTags.ekwCenterDefaultMapping.CenterURL].ToString();
						advsettingsRSC.txtCloudUrl.Text = dr[CDBTags.ekwCenterDefaultMapping.CenterURL].ToString();
					}
				}
			}
		}

		/// <summary>
		/// Places one editor in each of pnlContent, pnl and pnlRSC, and fixes the dialog height at
		/// 430 and the group height at 390.
		/// </summary>
		private void DisplaySettings( string Pgname) {
             advsettings = new AdvancedSettings();
			advsettings.lblUrl.Text = this.m_oResourceManger.GetResourceString("IDS_LBL_URL", "URL Address:");
			advsettings.grpCloud.Text = this.m_oResourceManger.GetResourceString("IDS_GRP_CLOUD_CONNECT", "Cloud Connection");
			pnlContent.Controls.Add(advsettings);
			pnl.Visible = true;
			this.Height = 430;
			grpAdvSettings.Height = 390;
			advsettingcellular = new AdvancedSettings();
			advsettingcellular.lblUrl.Text = this.m_oResourceManger.GetResourceString("IDS_LBL_URL", "URL Address:");
			advsettingcellular.grpCloud.Text = this.m_oResourceManger.GetResourceString("IDS_GRP_CELLULAR", "Cellular Settings");
			pnl.Controls.Add(advsettingcellular);
			// The RSC panel is hidden, but its editor is still created because the constructor,
			// GetData and btnOk_Click all reference it.
			pnlRSC.Visible = false;
			advsettingsRSC = new AdvancedSettings();
			advsettingsRSC.lblUrl.Text = this.m_oResourceManger.GetResourceString("IDS_LBL_URL", "URL Address:");
			advsettingsRSC.grpCloud.Text = this.m_oResourceManger.GetResourceString("IDS_GRP_IXDALIN", "Ixdalin Remote Portal - RSC Admin");
			pnlRSC.Controls.Add(advsettingsRSC);
		}
		/// <summary>
		/// Processes cloud, then cellular, then RSC. An empty cloud box stops the method before
		/// anything is written. An empty cellular box returns after the cloud record may already
		/// have been saved, and the dialog stays open.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e) {
			CDatabaseManager _dbMngr = CDatabaseManager.GetInstance();
			CWebServicesData  wumData = CWebServicesData.Create();
            wumData.ID = (short)eWebCenters.CloudCenterId;
			if (advsettings.txtCloudUrl.Text.ToString() == string.Empty)
			{
				CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_MESSAGE_ENTER_URL", "Please enter the URL address."),
                                    m_oResourceManger.GetResourceString("IDS_GRP_ADVSETTING", "&Advanced Settings"),
								MessageBoxButtons.OK);
				return;
			}
			if (advsettings.txtCloudUrl.Text.ToString() == m_DefaultURLValue)
			{
				// The placeholder text resolves to the cloud row's CenterDefaultURL, so the
				// database receives the real default rather than the display text.
				DataRow drIxdalinClud = dt.AsEnumerable()
					.Where(r => r.Field<int>(CDBTags.ekwCenterDefaultMapping.CenterIndex) == (int)eWebCenters.CloudCenterId)
					.FirstOrDefault();
				wumData.URL = drIxdalinClud[CDBTags.ekwCenterDefaultMapping.CenterDefaultURL].ToString(); ;
			}
			else
			{
				wumData.URL = advsettings.txtCloudUrl.Text.ToString();
			}
			// Example: if the loaded URL was the default D, the box shows the placeholder, which
			// maps back to D; the values are equal, so no record is written.
			if (strCloudDbVal != wumData.URL)
			{
				_dbMngr.SetRecord(DataType.Webservice, wumData);
			}
			
			// A fresh data object is created for each center so that the ID and URL from the
			// previous center do not carry over.
			wumData = CWebServicesData.Create();
			wumData.ID = (short)eWebCenters.CellularCenterId;
			if (advsettingcellular.txtCloudUrl.Text.ToString() == string.Empty)
			{
				CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_MESSAGE_ENTER_URL", "Please enter the URL address."),
									m_oResourceManger.GetResourceString("IDS_GRP_ADVSETTING", "&Advanced Settings"),
								MessageBoxButtons.OK);
				return;
			}
			if (advsettingcellular.txtCloudUrl.Text.ToString()== m_DefaultURLValue)
			{
				DataRow drIxdalinClud = dt.AsEnumerable().Where(r => r.Field<int>(CDBTags.ekwCenterDefaultMapping.CenterIndex) == (int)eWebCenters.CellularCenterId).FirstOrDefault();
				wumData.URL = drIxdalinClud[CDBTags.ekwCenterDefaultMapping.CenterDefaultURL].ToString(); ;
			}
			else
			{
				wumData.URL = advsettingcellular.txtCloudUrl.Text.ToString();
			}
			if (strCellDbVal != wumData.URL)
			{
				_dbMngr.SetRecord(DataType.Webservice, wumData);
			}


			wumData = CWebServicesData.Create();
			wumData.ID = (short)eWebCenters.RSCAdminCenterID;
			// The RSC URL has neither an empty check nor placeholder mapping; whatever text is in
			// the box is written whenever it differs from the loaded value.
			wumData.URL = this.advsettingsRSC.txtCloudUrl.Text.ToString();
			if (strRSCDbVal != advsettingsRSC.txtCloudUrl.Text.ToString())
			{
				_dbMngr.SetRecord(DataType.Webservice, wumData);
			}
			// Setting DialogResult closes a modal dialog and reports success to the caller.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Only resets the cloud text box to the placeholder; the database is updated only when OK
		/// later sees the change.
		/// </summary>
		private void btnrestoreCloud_Click(object sender, EventArgs e)
		{
			 CDatabaseManager _dbMngr = CDatabaseManager.GetInstance();
			 CWebServicesData wumData = CWebServicesData.Create();
			wumData.ID = (short)eWebCenters.CloudCenterId;
			foreach (DataRow dr in dt.Rows)
			{
				if (dr[CDBTags.ekwCenterDefaultMapping.CenterIndex].ToString() == CDBTags.ekwCenterDefaultMapping.CenterIDForCloud)
				{
					wumData.URL = dr[CDBTags.ekwCenterDefaultMapping.CenterDefaultURL].ToString();
					advsettings.txtCloudUrl.Text=m_DefaultURLValue;
				}
			}
		}
		private void btnrestorecellular_Click(object sender, EventArgs e)
		{
			CDatabaseManager _dbMngr = CDatabaseManager.GetInstance();
			CWebServicesData wumData = CWebServicesData.Create();
			wumData.ID = (short)eWebCenters.CellularCenterId;
			foreach (DataRow dr in dt.Rows)
			{
				if (dr[CDBTags.ekwCenterDefaultMapping.CenterIndex].ToString() == CDBTags.ekwCenterDefaultMapping.CenterIDForCellular)
				{
					wumData.URL = dr[CDBTags.ekwCenterDefaultMapping.CenterDefaultURL].ToString();
					advsettingcellular.txtCloudUrl.Text = m_DefaultURLValue;
				}
			}
		}

		/// <summary>
		/// Because the RSC center has no placeholder, the restore puts the row's actual
		/// CenterDefaultURL into the box.
		/// </summary>
		private void btnrestorersc_Click(object sender, EventArgs e)
		{
			CDatabaseManager _dbMngr = CDatabaseManager.GetInstance();
			CWebServicesData wumData = CWebServicesData.Create();
			wumData.ID = (short)eWebCenters.RSCAdminCenterID;
			foreach (DataRow dr in dt.Rows)
			{
				if (dr[CDBTags.ekwCenterDefaultMapping.CenterIndex].ToString() == CDBTags.ekwCenterDefaultMapping.CenterIDForRscAdmin)
				{
					wumData.URL = dr[CDBTags.ekwCenterDefaultMapping.CenterDefaultURL].ToString();
					advsettingsRSC.txtCloudUrl.Text = dr[CDBTags.ekwCenterDefaultMapping.CenterDefaultURL].ToString();
				}
			}
		}

		/// <summary>
		/// Closes the dialog without writing anything, which discards any edits or restores.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// The three panels stack vertically at y 36, 166 and 296 inside the group. AcceptButton
		/// and CancelButton make Enter trigger OK and Esc trigger Cancel.
		/// </summary>
		private void InitializeComponent() {
			btnOk = new Button();
			btnCancel = new Button();
			grpAdvSettings = new GroupBox();
			pnlButton = new Panel();
			pnlContent = new Panel();
			pnlRSC = new Panel();
			pnl = new Panel();			
			grpAdvSettings.SuspendLayout();
			pnlButton.SuspendLayout();
			SuspendLayout();
			// btnOk
			// 
			btnOk.Location = new System.Drawing.Point(260, 8);
			btnOk.Name = "btnOk";
			btnOk.Size = new System.Drawing.Size(75, 23);
			btnOk.TabIndex = 2;
			btnOk.Text = "&Ok";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += new EventHandler(btnOk_Click);
			// 
			// btnCancel
			// 
			btnCancel.Location = new System.Drawing.Point(356, 8);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new EventHandler(btnCancel_Click);
			// 
			// grpAdvSettings
			// 
			grpAdvSettings.AutoSize = true;
			grpAdvSettings.Controls.Add(pnl);
			grpAdvSettings.Controls.Add(pnlButton);
			grpAdvSettings.Controls.Add(pnlContent);
			grpAdvSettings.Location = new System.Drawing.Point(3, 2);
			grpAdvSettings.Name = "grpAdvSettings";
			grpAdvSettings.Size = new System.Drawing.Size(656, 380);
			grpAdvSettings.TabIndex = 0;
			grpAdvSettings.TabStop = false;
			grpAdvSettings.Text = "&Advanced Settings";
			// 
			// pnlButton
			// 
			pnlButton.Controls.Add(btnCancel);
			pnlButton.Controls.Add(btnOk);
			pnlButton.Location = new System.Drawing.Point(20, 300);
			pnlButton.Name = "pnlButton";
			pnlButton.Size = new System.Drawing.Size(609, 35);
			pnlButton.TabIndex = 5;
			 pnlContent.Location = new System.Drawing.Point(31, 36);
			pnlContent.Name = "pnlContent";
			pnlContent.Size = new System.Drawing.Size(609, 120);
			pnlContent.TabIndex = 4;
			// pnl
			pnl.Location = new System.Drawing.Point(31, 166);
			pnl.Name = "pnlContent";
			pnl.Size = new System.Drawing.Size(609, 120);
			pnl.TabIndex = 6;
			// pnl RSC
			pnlRSC.Location = new System.Drawing.Point(31, 296);
			pnlRSC.Name = "pnlRSC";
			pnlRSC.Size = new System.Drawing.Size(0, 0);
			pnlRSC.TabIndex = 7;		

			// 
			// AdvancedSettingsMain
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(660,360);
			Controls.Add(grpAdvSettings);
			Name = "AdvancedSettingsMain";
			Text = "&Advanced Settings";
			grpAdvSettings.ResumeLayout(false);
			pnlButton.ResumeLayout(false);
			ResumeLayout(false);
			CancelButton =  btnCancel;
			AcceptButton = btnOk;
		}
	}
}
