/*
 * Shows one history event record in a read-only modal dialog. Assigning Data stores the record and
 * at once copies its fields into the text boxes, so Data can be set before the dialog is shown.
 * DisplayDialog then sets the icon, the help topic, the Unicode font and the localized captions,
 * and blocks in ShowDialog until the user closes it. The time box's format depends on the event
 * date and on the record's panel type.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RAMV.GlobalSettings;
using RAMV.DataStorage;

namespace RAMV
{
	public class CHistoryDataView : CBaseDataViewDialog
	{
        private System.Windows.Forms.Label lblDateTime;
        private System.Windows.Forms.Label lblEventType;
        private System.Windows.Forms.Label lblPanelName;
        private System.Windows.Forms.Label lblAcctNo;
        private System.Windows.Forms.Label lblAreaNo;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.TextBox txtDetails;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.TextBox txtDateTime;
        private System.Windows.Forms.TextBox txtEventType;
        private System.Windows.Forms.TextBox txtPanelName;
        private System.Windows.Forms.TextBox txtAcctNo;
        private System.Windows.Forms.TextBox txtAreaNo;
        private System.Windows.Forms.GroupBox fraHistoryInfo;

        /// <summary>
        /// Stays null until Data is set. While it is null, PopulateScreenWithData leaves every text
        /// box empty.
        /// </summary>
        private CHistoryData m_oHistoryData = null;
        /// <summary>
        /// Fetched when the dialog is built and used only for the help keyword in DisplayDialog.
        /// </summary>
        CResourceManger m_oResourceManger = CResourceManger.GetInstance();
		public CHistoryDataView()
		{
			InitializeComponent();
        }

        /// <summary>
        /// Copies the stored record into the read-only boxes. The date branch is picked in order:
        /// an unset date, then year 1899 or 99, then the listed panel types, then everything else.
        /// </summary>
        protected override void PopulateScreenWithData()
        {
            // Has at History data been loaded into the dialog?
            if (m_oHistoryData != null)
            {
                this.txtAreaNo.Text = m_oHistoryData.AreaNum;
                this.txtAcctNo.Text = m_oHistoryData.AccountNum;
                this.txtPanelName.Text = m_oHistoryData.PanelName;
                this.txtEventType.Text = m_oHistoryData.EventName;
                // A default DateTime has both strings in the same culture, so an unset date shows
                // the not-available text instead of a year-1 date.
                if (m_oHistoryData.EventDate.ToString() == (new System.DateTime()).ToString())
                {
                    this.txtDateTime.Text = StringId.NotAvailable;
                }
                else if (m_oHistoryData.EventDate.Year == 1899 || m_oHistoryData.EventDate.Year == 99)
                {
                    // Dates in year 1899 or 99 show only the time, without seconds.
                    this.txtDateTime.Text = m_oHistoryData.EventDate.ToString(CUtility.GetTimeFormatWithoutSec());
                }
                else if (m_oHistoryData.PanelType == 1 ||
                    m_oHistoryData.PanelType == 2 ||
                    m_oHistoryData.PanelType == 3 ||
                    m_oHistoryData.PanelType == 4 ||
                    m_oHistoryData.PanelType == 5 ||
                    m_oHistoryData.PanelType == 6 ||
                    m_oHistoryData.PanelType == 37 ||
                    m_oHistoryData.PanelType == 38 ||
                    m_oHistoryData.PanelType == 39 ||
                    m_oHistoryData.PanelType == 49 ||
                    m_oHistoryData.PanelType == 63 ||
                    m_oHistoryData.PanelType == 50 ||
                    m_oHistoryData.PanelType == 64 ||
                    m_oHistoryData.PanelType == 51 ||
                    m_oHistoryData.PanelType == 65 ||
                    m_oHistoryData.PanelType == 17 ||
                    m_oHistoryData.PanelType == 18)
                {
                    // For these panel type codes the date is shown without year or seconds.
                    this.txtDateTime.Text = m_oHistoryData.EventDate.ToString(CUtility.GetDateTimeFormatWithoutYearAndSec());

                }
                else
                {
                    // Any other panel type gets the full date and time without seconds.
                    this.txtDateTime.Text = m_oHistoryData.EventDate.ToString(CUtility.GetDateTimeFormatWithoutSec());
                }
                this.txtDetails.Text = m_oHistoryData.Details;
            }
        }

        /// <summary>
        /// The setter casts, so a value that is not a CHistoryData throws. A null value is stored,
        /// but the boxes keep their old text.
        /// </summary>
        public override Object Data
        {
            get
            {
                return m_oHistoryData;
            }
            set
            {
                m_oHistoryData = (CHistoryData)value;
                PopulateScreenWithData();
            }
        }

        /// <summary>
        /// Pressing F1 opens the help topic named by the keyword. If the resource is missing, the
        /// string id itself is passed as the fallback.
        /// </summary>
        public override void DisplayDialog()
        {
            this.Icon = CGlobalSettings.GetProjectIcon();
            HelpProvider oHelpProvider = new HelpProvider();
            oHelpProvider.HelpNamespace = CGlobalSettings.HelpNamespace;
            oHelpProvider.SetHelpNavigator(this, //control
                                              HelpNavigator.Topic);		//associated with help

            // Set the HelpKeyword property.
            oHelpProvider.SetHelpKeyword(this,	//control
                m_oResourceManger.GetResourceString(StringId.IDH_HistoryDataview,
                                                    StringId.IDH_HistoryDataview));
            //set unicode compatible font
            CUtility.SetUniCodeFont(Controls);

            // Captions must be set before ShowDialog, because ShowDialog does not return until the
            // dialog closes.
            this.InitalizeScreenText();
            this.ShowDialog();
        }

        /// <summary>
        /// The dialog holds no resources of its own to release here.
        /// </summary>
        public override void DestroyDialog()
        {
        }

		/// <summary>
		/// Replaces the designer's English captions with resource strings. Each one falls back to
		/// its default text.
		/// </summary>
		protected override void InitalizeScreenText()
		{
            CResourceManger oResourceManger = CResourceManger.GetInstance();
			this.Text =  oResourceManger.GetResourceString(StringId.IDS_EVENT_TITLETEXT,StringId.DefaultHistoryEventTitle);
			this.cmdClose.Text =  oResourceManger.GetResourceString(StringId.IDS_CLEAR_CLOSE,StringId.DefaultCloseLabelText);
			this.fraHistoryInfo.Text =  oResourceManger.GetResourceString(StringId.IDS_EVENT_GROUPBOXTEXT,StringId.DefaultEventInformationGroupboxText);
			this.lblDateTime.Text =  oResourceManger.GetResourceString(StringId.IDS_EVENT_LBL_TIME,StringId.DefaultTime);
			this.lblEventType.Text =  oResourceManger.GetResourceString(StringId.IDS_EVENT_LBL_NAME,StringId.DefaultNameText);
			this.lblPanelName.Text =  oResourceManger.GetResourceString(StringId.IDS_EVENT_LBL_DEVICENAME,StringId.DefaultPanelNameText);
			this.lblAcctNo.Text =  oResourceManger.GetResourceString(StringId.IDS_EVENT_LBL_ACNO,StringId.DefaultAccountNoText);
			this.lblAreaNo.Text =  oResourceManger.GetResourceString(StringId.IDS_EVENT_LBL_SYS,StringId.DefaultSYSText);
			this.lblDetails.Text =  oResourceManger.GetResourceString(StringId.IDS_EVENT_LBL_DETAIL,StringId.DefaultDetailSLabelText);
		}

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out the controls. The OK button is both the accept and the cancel button with
        /// result OK, so Enter or Esc closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.fraHistoryInfo = new System.Windows.Forms.GroupBox();
            this.txtAreaNo = new System.Windows.Forms.TextBox();
            this.txtAcctNo = new System.Windows.Forms.TextBox();
            this.txtPanelName = new System.Windows.Forms.TextBox();
            this.txtEventType = new System.Windows.Forms.TextBox();
            this.txtDateTime = new System.Windows.Forms.TextBox();
            this.txtDetails = new System.Windows.Forms.TextBox();
            this.lblDetails = new System.Windows.Forms.Label();
            this.lblAreaNo = new System.Windows.Forms.Label();
            this.lblAcctNo = new System.Windows.Forms.Label();
            this.lblPanelName = new System.Windows.Forms.Label();
            this.lblEventType = new System.Windows.Forms.Label();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.fraHistoryInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // fraHistoryInfo
            // 
            this.fraHistoryInfo.Controls.Add(this.txtAreaNo);
            this.fraHistoryInfo.Controls.Add(this.txtAcctNo);
            this.fraHistoryInfo.Controls.Add(this.txtPanelName);
            this.fraHistoryInfo.Controls.Add(this.txtEventType);
            this.fraHistoryInfo.Controls.Add(this.txtDateTime);
            this.fraHistoryInfo.Controls.Add(this.txtDetails);
            this.fraHistoryInfo.Controls.Add(this.lblDetails);
            this.fraHistoryInfo.Controls.Add(this.lblAreaNo);
            this.fraHistoryInfo.Controls.Add(this.lblAcctNo);
            this.fraHistoryInfo.Controls.Add(this.lblPanelName);
            this.fraHistoryInfo.Controls.Add(this.lblEventType);
            this.fraHistoryInfo.Controls.Add(this.lblDateTime);
            this.fraHistoryInfo.Location = new System.Drawing.Point(8, 8);
            this.fraHistoryInfo.Name = "fraHistoryInfo";
            this.fraHistoryInfo.Size = new System.Drawing.Size(384, 392);
            this.fraHistoryInfo.TabIndex = 0;
            this.fraHistoryInfo.TabStop = false;
            this.fraHistoryInfo.Text = "Event Information";
            // 
            // txtAreaNo
            // 
            this.txtAreaNo.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtAreaNo.Location = new System.Drawing.Point(160, 191);
            this.txtAreaNo.Name = "txtAreaNo";
            this.txtAreaNo.ReadOnly = true;
            this.txtAreaNo.Size = new System.Drawing.Size(88, 20);
            this.txtAreaNo.TabIndex = 9;
            this.txtAreaNo.Text = "";
            // 
            // txtAcctNo
            // 
            this.txtAcctNo.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtAcctNo.Location = new System.Drawing.Point(160, 147);
            this.txtAcctNo.Name = "txtAcctNo";
            this.txtAcctNo.ReadOnly = true;
            this.txtAcctNo.Size = new System.Drawing.Size(88, 20);
            this.txtAcctNo.TabIndex = 7;
            this.txtAcctNo.Text = "";
            // 
            // txtPanelName
            // 
            this.txtPanelName.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPanelName.Location = new System.Drawing.Point(160, 106);
            this.txtPanelName.Name = "txtPanelName";
            this.txtPanelName.ReadOnly = true;
            this.txtPanelName.Size = new System.Drawing.Size(216, 20);
            this.txtPanelName.TabIndex = 5;
            this.txtPanelName.Text = "";
            // 
            // txtEventType
            // 
            this.txtEventType.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtEventType.Location = new System.Drawing.Point(160, 65);
            this.txtEventType.Name = "txtEventType";
            this.txtEventType.ReadOnly = true;
            this.txtEventType.Size = new System.Drawing.Size(216, 20);
            this.txtEventType.TabIndex = 3;
            this.txtEventType.Text = "";
            // 
            // txtDateTime
            // 
            this.txtDateTime.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtDateTime.Location = new System.Drawing.Point(160, 24);
            this.txtDateTime.Name = "txtDateTime";
            this.txtDateTime.ReadOnly = true;
            this.txtDateTime.Size = new System.Drawing.Size(216, 20);
            this.txtDateTime.TabIndex = 1;
            this.txtDateTime.Text = "";
            // 
            // txtDetails
            // 
            this.txtDetails.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtDetails.Location = new System.Drawing.Point(8, 264);
            this.txtDetails.Multiline = true;
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.ReadOnly = true;
            this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDetails.Size = new System.Drawing.Size(360, 120);
            this.txtDetails.TabIndex = 11;
            this.txtDetails.Text = "";
            // 
            // lblDetails
            // 
            this.lblDetails.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetails.Location = new System.Drawing.Point(16, 232);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(104, 23);
            this.lblDetails.TabIndex = 10;
            this.lblDetails.Text = "Details:";
            // 
            // lblAreaNo
            // 
            this.lblAreaNo.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAreaNo.Location = new System.Drawing.Point(16, 191);
            this.lblAreaNo.Name = "lblAreaNo";
            this.lblAreaNo.Size = new System.Drawing.Size(104, 23);
            this.lblAreaNo.TabIndex = 8;
            this.lblAreaNo.Text = "SYS:";
            // 
            // lblAcctNo
            // 
            this.lblAcctNo.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAcctNo.Location = new System.Drawing.Point(16, 147);
            this.lblAcctNo.Name = "lblAcctNo";
            this.lblAcctNo.Size = new System.Drawing.Size(136, 37);
            this.lblAcctNo.TabIndex = 6;
            this.lblAcctNo.Text = "Account Number:";
            // 
            // lblPanelName
            // 
            this.lblPanelName.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPanelName.Location = new System.Drawing.Point(16, 106);
            this.lblPanelName.Name = "lblPanelName";
            this.lblPanelName.Size = new System.Drawing.Size(136, 23);
            this.lblPanelName.TabIndex = 4;
            this.lblPanelName.Text = "Panel Name:";
            // 
            // lblEventType
            // 
            this.lblEventType.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEventType.Location = new System.Drawing.Point(16, 65);
            this.lblEventType.Name = "lblEventType";
            this.lblEventType.Size = new System.Drawing.Size(136, 23);
            this.lblEventType.TabIndex = 2;
            this.lblEventType.Text = "Name:";
            // 
            // lblDateTime
            // 
            this.lblDateTime.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateTime.Location = new System.Drawing.Point(16, 24);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(136, 23);
            this.lblDateTime.TabIndex = 0;
            this.lblDateTime.Text = "Time:";
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdClose.Location = new System.Drawing.Point(320, 408);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.TabIndex = 12;
            this.cmdClose.Text = "OK";
            // 
            // CHistoryDataView
            // 
            this.AcceptButton = this.cmdClose;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(402, 439);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.fraHistoryInfo);
            this.Name = "CHistoryDataView";
            this.ShowInTaskbar = false;
            this.Text = "Event Details";
            this.fraHistoryInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The getter reports true whatever is assigned, and the setter discards the value.
        /// </summary>
        public override bool AllowDataEdit
        {
            get
            {
                return true;
            }
            set
            {
                ;
            }
        }
    }
}
