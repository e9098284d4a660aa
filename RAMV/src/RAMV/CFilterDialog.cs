/*
 * Shows a modal form for editing the filter used by either the event history list or the activity
 * list, working on a CFilterData object the caller assigns through FilterData. DisplayDialog loads
 * the controls from that object, picks captions, help topic and the event-group table by list
 * type, fills the checked list from the database, localizes the text and shows the form. OK
 * validates the start and end range and writes every control back into the same CFilterData. Clear
 * resets the controls to the values IsFilterON treats as defaults. The panel-name and
 * account-number combos are refilled from the database each time they drop down.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Windows.Forms ;
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;
using RAMV.UTIL;

namespace RAMV
{
    /// <summary>
    /// Summary description for CFilterDialog.
    /// </summary>
    public partial class CFilterDialog : System.Windows.Forms.Form
    {
		/// <summary>
		/// Shared resource manager, used for localized strings and for the captions of items in the
		/// event-group list.
		/// </summary>
		CResourceManger m_oResourceManger = CResourceManger.GetInstance();

        private System.Windows.Forms.GroupBox fraRangeStart;
        private System.Windows.Forms.GroupBox fraCaption;
        private System.Windows.Forms.Button cmdClear;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label lblDateStart;
        private System.Windows.Forms.Label lblTimeStart;
        private System.Windows.Forms.GroupBox fraRangeEnd;
        private System.Windows.Forms.Label lblDateEnd;
        private System.Windows.Forms.Label lblPanelName;
        private System.Windows.Forms.Label lblPanelType;
        private System.Windows.Forms.Label lblAreaNo;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.TextBox txtAreaNo;
        private System.Windows.Forms.TextBox txtDetails;
        private System.Windows.Forms.TextBox txtPanelType;
        private System.Windows.Forms.CheckedListBox lstEventGroups;
        /// <summary>
        /// One entry per event-group item, aligned by index with lstEventGroups: a value above zero
        /// means checked, and zero means unchecked.
        /// </summary>
        private ArrayList oEventGroups ;
        /// <summary>
        /// Chooses between history and activity tables for the event groups, panel names and
        /// account numbers.
        /// </summary>
        private Lists m_eListType;

        private System.Windows.Forms.Label lblGroups;
        private System.Windows.Forms.Label lblAcctNo;
        /// <summary>
        /// Values read from the database for each listed group, in list order, so index i matches
        /// lstEventGroups item i and oEventGroups entry i.
        /// </summary>
        private ArrayList oEventGroupsTemp;

        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.DateTimePicker dtpTimeStart;
        private System.Windows.Forms.DateTimePicker dtpDateStart;
        private System.Windows.Forms.DateTimePicker dtpTimeEnd;
        private System.Windows.Forms.DateTimePicker dtpDateEnd;
        private CFilterData m_oFilterData;
        private System.Windows.Forms.ComboBox cmbPanelName;
        private System.Windows.Forms.ComboBox cmbAcctNo;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Starts on the history table and is reassigned in DisplayDialog before FillEventGroups
        /// reads it.
        /// </summary>
        private TableType eEventGroupsTableName = TableType.HistoryGroupsEvent;

        /// <summary>
        /// Only stores the list type; the caller must still assign FilterData before DisplayDialog,
        /// which reads m_oFilterData straight away.
        /// </summary>
        public CFilterDialog(Lists eListType)
        {
            m_eListType = eListType ;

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
            if (disposing)
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Both pickers of each pair get the same stored DateTime: the date picker shows only its
        /// date part and the time picker only its time part.
        /// </summary>
        public DialogResult DisplayDialog()
        {
            dtpDateStart.Value = m_oFilterData.DateStart;
            dtpTimeStart.Value = m_oFilterData.DateStart;
            dtpDateEnd.Value = m_oFilterData.DateEnd;
            dtpTimeEnd.Value = m_oFilterData.DateEnd;
            
            cmbAcctNo.Text = m_oFilterData.AcctNo ;
            txtAreaNo.Text = m_oFilterData.AreaNo ;
            txtDetails.Text = m_oFilterData.Details ;
            
            // This keeps a reference to the filter data's own group list. FillEventGroups edits
            // that same list in place, and OK works on a copy of it.
            oEventGroups = m_oFilterData.EventGroups;
            cmbPanelName.Text = m_oFilterData.PanelName ;
            txtPanelType.Text = m_oFilterData.PanelType ;
			// Defaults to the history help folder, so a list type other than the two handled below
			// keeps the history topic.
			string sHelpNameSpace=RPSConstants.HELP_ROLLUP_HISTORY_FOLDER;

			// These assignments must come before InitalizeScreenText, which passes the current
			// form, caption, groups-label and area-label text as the first argument of its
			// lookups.
			if(m_eListType == Lists.HistoryList)
			{
                this.Text           = RAMV.ApplicationMessages.RTITLE_EVENT_HISTORY;
				eEventGroupsTableName = TableType.HistoryGroupsEvent ;
                lblAreaNo.Text      = RAMV.ApplicationMessages.HISTORYCOLUMN_AREA_NO;
                lblGroups.Text      = RAMV.ApplicationMessages.ALARM_TYPE;
				fraCaption.Text     = RAMV.ApplicationMessages.FIELD_GROUP;
				sHelpNameSpace = RPSConstants.HELP_ROLLUP_HISTORY_FOLDER;
			}
			else if(m_eListType == Lists.ActivityList)
			{
				this.Text = RAMV.ApplicationMessages.RTITLE_EVENT_ACTIVITY;
				eEventGroupsTableName = TableType.ActivityTypes;
				lblAreaNo.Text = RAMV.ApplicationMessages.ACTIVITYCOLUMN_AREA_NO;
				lblGroups.Text = RAMV.ApplicationMessages.EVENT_NAME;
				fraCaption.Text = RAMV.ApplicationMessages.EVENT_NAME_PORP_TITLE;
				sHelpNameSpace = RPSConstants.HELP_ROLLUP_ACTIVITY_FOLDER;
			}

            // Runs after eEventGroupsTableName is chosen above and after oEventGroups is taken
            // from the filter data, since it relies on both.
            FillEventGroups();
            
            //Assigning The Screen With Unicode Font.
            CUtility.SetUniCodeFont(this.Controls);

            InitalizeScreenText();
            Icon = CGlobalSettings.GetProjectIcon();
            // Binds F1 on this form to a topic in the help file; the keyword itself is fetched as
            // a resource string under the chosen history or activity folder.
            HelpProvider objHelpProvider = new HelpProvider();
            
            objHelpProvider.HelpNamespace = CGlobalSettings.HelpNamespace;
            objHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            objHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(sHelpNameSpace, RPSConstants.HELP_CONFIGURATION_FILTER));

            return ShowDialog(this.Parent);
        }

        /// <summary>
        /// Closes the form; when it was shown modally, ShowDialog then returns.
        /// </summary>
        public void DestroyDialog()
        {
            Close () ;
        }


        /// <summary>
        /// Method for initalizing the screen.
        /// </summary>
        private void InitalizeScreenText()
        {
          CResourceManger m_oResoucreManager = CResourceManger.GetInstance( );

          // For the title and for fraCaption, lblGroups and lblAreaNo, the current text set in
          // DisplayDialog is passed as the first argument. The other controls use fixed message
          // constants.
          this.Text = m_oResoucreManager.GetResourceString(this.Text, ApplicationMessages.MTITLE_FILTER_CONFIG);

          cmdOK.Text = m_oResoucreManager.GetResourceString(ApplicationMessages.BTN_OK_TEXT, RPSConstants.OK);
          cmdCancel.Text = m_oResoucreManager.GetResourceString(ApplicationMessages.BTN_CANCEL_TEXT, RPSConstants.CANCEL);
          cmdClear.Text =  m_oResoucreManager.GetResourceString(ApplicationMessages.MTITLE_CLEAR, ApplicationMessages.MTITLE_CLEAR_DEF) ;

          fraRangeStart.Text = m_oResoucreManager.GetResourceString(ApplicationMessages.FILTER_START_RANGE, ApplicationMessages.FILTER_START_RANGE_DEF );
          fraRangeEnd.Text = m_oResoucreManager.GetResourceString(ApplicationMessages.FILTER_END_RANGE, ApplicationMessages.FILTER_END_RANGE_DEF );
          fraCaption.Text = m_oResoucreManager.GetResourceString(fraCaption.Text, ApplicationMessages.FILTER_CAPTION);


          lblGroups.Text = m_oResoucreManager.GetResourceString(lblGroups.Text, ApplicationMessages.FILTER_EVENT_GROUPS);
          lblDateStart.Text = m_oResoucreManager.GetResourceString(ApplicationMessages.FILTER_DATE, ApplicationMessages.FILTER_DATE_DEF);
          lblTimeStart.Text = m_oResoucreManager.GetResourceString(ApplicationMessages.FILTER_TIME, ApplicationMessages.FILTER_TIME_DEF );
          lblDateEnd.Text = m_oResoucreManager.GetResourceString(ApplicationMessages.FILTER_END_DATE, ApplicationMessages.FILTER_END_DATE_DEF );
          lblEndTime.Text = m_oResoucreManager.GetResourceString(ApplicationMessages.FILTER_END_TIME, ApplicationMessages.FILTER_END_TIME_DEF );
          lblPanelName.Text = m_oResoucreManager.GetResourceString(ApplicationMessages.FILTER_PANEL_NAME, ApplicationMessages.FILTER_PANEL_NAME_DEF );
          lblAcctNo.Text = m_oResoucreManager.GetResourceString(ApplicationMessages.FILTER_ACCT_NO, ApplicationMessages.FILTER_ACCT_NO_DEF);
          lblAreaNo.Text = m_oResoucreManager.GetResourceString(lblAreaNo.Text, ApplicationMessages.FILTER_AREA_NO );
          lblDetails.Text = m_oResoucreManager.GetResourceString(ApplicationMessages.FILTER_DETAILS, ApplicationMessages.FILTER_DETAILS_DEF);
          lblPanelType.Text = m_oResoucreManager.GetResourceString(ApplicationMessages.FILTER_PANEL_TYPE, ApplicationMessages.FILTER_PANEL_TYPE_DEF );
        }

		#region "Component Designer Generated Code "
		private void InitializeComponent()
        {
            fraRangeStart = new System.Windows.Forms.GroupBox();
            lblTimeStart = new System.Windows.Forms.Label();
            lblDateStart = new System.Windows.Forms.Label();
            dtpTimeStart = new System.Windows.Forms.DateTimePicker();
            dtpDateStart = new System.Windows.Forms.DateTimePicker();

            fraCaption = new System.Windows.Forms.GroupBox();
            cmbAcctNo = new System.Windows.Forms.ComboBox();
            cmbPanelName = new System.Windows.Forms.ComboBox();
            lblAcctNo = new System.Windows.Forms.Label();
            txtPanelType = new System.Windows.Forms.TextBox();
            txtDetails = new System.Windows.Forms.TextBox();
            txtAreaNo = new System.Windows.Forms.TextBox();
            lblDetails = new System.Windows.Forms.Label();
            lblAreaNo = new System.Windows.Forms.Label();
            lblPanelType = new System.Windows.Forms.Label();
            lblPanelName = new System.Windows.Forms.Label();
            cmdClear = new System.Windows.Forms.Button();
            cmdOK = new System.Windows.Forms.Button();
            cmdCancel = new System.Windows.Forms.Button();
            fraRangeEnd = new System.Windows.Forms.GroupBox();
            lblEndTime = new System.Windows.Forms.Label();
            lblDateEnd = new System.Windows.Forms.Label();
            dtpTimeEnd = new System.Windows.Forms.DateTimePicker();
            dtpDateEnd = new System.Windows.Forms.DateTimePicker();

            lstEventGroups = new System.Windows.Forms.CheckedListBox();
            lblGroups = new System.Windows.Forms.Label();
            fraRangeStart.SuspendLayout();
            fraCaption.SuspendLayout();
            fraRangeEnd.SuspendLayout();
            this.SuspendLayout();
            // 
            // fraRangeStart
            // 
            fraRangeStart.Controls.Add(this.lblTimeStart);
            fraRangeStart.Controls.Add(this.lblDateStart);
            fraRangeStart.Controls.Add(this.dtpTimeStart);
            fraRangeStart.Controls.Add(this.dtpDateStart);

            fraRangeStart.Location = new System.Drawing.Point(8, 8);
            fraRangeStart.Name = RPSConstants.FILTER_FRANGE_START;
            fraRangeStart.Size = new System.Drawing.Size(240, 88);
            fraRangeStart.TabIndex = 0;
            fraRangeStart.TabStop = false;
            fraRangeStart.Text = "Start Range";
            // 
            // lblTimeStart
            // 
            lblTimeStart.Location = new System.Drawing.Point(8, 56);
            lblTimeStart.Name = RPSConstants.FILTER_LBL_TIME_START;
            lblTimeStart.Size = new System.Drawing.Size(104, 24);
            lblTimeStart.TabIndex = 3;
            lblTimeStart.Text = "Time:";
            // 
            // lblDateStart
            // 
            lblDateStart.Location = new System.Drawing.Point(8, 16);
            lblDateStart.Name = RPSConstants.FILTER_LBL_DATE_START;
            lblDateStart.Size = new System.Drawing.Size(104, 32);
            lblDateStart.TabIndex = 1;
            lblDateStart.Text = "Date:";
            // 
            // dtpTimeStart
            // 
            dtpTimeStart.CustomFormat = RPSConstants.INTENDED_NO_STRING;
            dtpTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            dtpTimeStart.Location = new System.Drawing.Point(120, 56);
            dtpTimeStart.Name = RPSConstants.FILTER_DTP_TIME_START;
            dtpTimeStart.ShowUpDown = true;
            dtpTimeStart.Size = new System.Drawing.Size(112, 20);
            dtpTimeStart.TabIndex = 4;
            dtpTimeStart.Value = new System.DateTime(2003, 5, 13, 10, 41, 25, 23);
            // 
            // dtpDateStart
            // 
            dtpDateStart.CustomFormat = RPSConstants.INTENDED_NO_STRING;
            dtpDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpDateStart.Location = new System.Drawing.Point(120, 16);
            dtpDateStart.Name = RPSConstants.FILTER_DTP_DATE_START;
            dtpDateStart.Size = new System.Drawing.Size(112, 20);
            dtpDateStart.TabIndex = 2;
            dtpDateStart.Value = new System.DateTime(1900, 1, 1, 10, 41, 0, 0);

            // 
            // fraCaption
            // 
            fraCaption.Controls.Add(this.cmbAcctNo);
            fraCaption.Controls.Add(this.cmbPanelName);
            fraCaption.Controls.Add(this.lblAcctNo);
            fraCaption.Controls.Add(this.txtPanelType);
            fraCaption.Controls.Add(this.txtDetails);
            fraCaption.Controls.Add(this.txtAreaNo);
            fraCaption.Controls.Add(this.lblDetails);
            fraCaption.Controls.Add(this.lblAreaNo);
            fraCaption.Controls.Add(this.lblPanelType);
            fraCaption.Controls.Add(this.lblPanelName);

            fraCaption.Location = new System.Drawing.Point(8, 200);
            fraCaption.Name = RPSConstants.FILTER_FRAME_CAPTION;
            fraCaption.Size = new System.Drawing.Size(392, 160);
            fraCaption.TabIndex = 10;
            fraCaption.TabStop = false;
            fraCaption.Text = "Panel Name and Details";
            // 
            // cmbAcctNo
            // 
            cmbAcctNo.Location = new System.Drawing.Point(128, 56);
            cmbAcctNo.Name = RPSConstants.FILTER_CMD_ACCTNO;
            cmbAcctNo.Size = new System.Drawing.Size(248, 21);
            cmbAcctNo.TabIndex = 14;
            cmbAcctNo.DropDown += new System.EventHandler(this.cmbAcctNo_DropDown);
            // 
            // cmbPanelName
            // 
            cmbPanelName.Location = new System.Drawing.Point(128, 24);
            cmbPanelName.Name = RPSConstants.FILTER_CMB_PANELNAME;
            cmbPanelName.Size = new System.Drawing.Size(248, 21);
            cmbPanelName.TabIndex = 12;
            cmbPanelName.DropDown += new System.EventHandler(this.cmbPanelName_DropDown);
            // 
            // lblAcctNo
            // 
            lblAcctNo.Location = new System.Drawing.Point(8, 56);
            lblAcctNo.Name = RPSConstants.FILTER_LBL_ACCTNO;
            lblAcctNo.Size = new System.Drawing.Size(112, 32);
            lblAcctNo.TabIndex = 13;
            lblAcctNo.Text = "Acct No:";
            // 
            // txtPanelType
            // 
            txtPanelType.Location = new System.Drawing.Point(128, 56);
            txtPanelType.MaxLength = 25;
            txtPanelType.Name = RPSConstants.FILTER_TXT_PANEL_TYPE;
            txtPanelType.Size = new System.Drawing.Size(248, 20);
            txtPanelType.TabIndex = 14;
            txtPanelType.Text = RPSConstants.INTENDED_NO_STRING;
            txtPanelType.Visible = false;
            // 
            // txtDetails
            // 
            txtDetails.Location = new System.Drawing.Point(128, 128);
            txtDetails.Name = RPSConstants.FILTER_TXT_DETAILS;
            txtDetails.Size = new System.Drawing.Size(248, 20);
            txtDetails.TabIndex = 18;
            txtDetails.Text = RPSConstants.INTENDED_NO_STRING;
            // 
            // txtAreaNo
            // 
            txtAreaNo.Location = new System.Drawing.Point(128, 96);
            txtAreaNo.MaxLength = 32;
            txtAreaNo.Name = RPSConstants.FILTER_TXT_AREA_NO;
            txtAreaNo.Size = new System.Drawing.Size(248, 20);
            txtAreaNo.TabIndex = 16;
            txtAreaNo.Text = RPSConstants.INTENDED_NO_STRING;
            // 
            // lblDetails
            // 
            lblDetails.Location = new System.Drawing.Point(8, 128);
            lblDetails.Name = RPSConstants.FILTER_LBL_DETAILS;
            lblDetails.Size = new System.Drawing.Size(112, 23);
            lblDetails.TabIndex = 17;
            lblDetails.Text = "Details:";
            // 
            // lblAreaNo
            // 
            lblAreaNo.Location = new System.Drawing.Point(8, 96);
            lblAreaNo.Name = RPSConstants.FILTER_LBL_AREA_NO;
            lblAreaNo.Size = new System.Drawing.Size(112, 23);
            lblAreaNo.TabIndex = 15;
            lblAreaNo.Text = "Area No:";
            // 
            // lblPanelType
            // 
            lblPanelType.Location = new System.Drawing.Point(8, 56);
            lblPanelType.Name = RPSConstants.FILTER_LBL_PANEL_TYPE;
            lblPanelType.Size = new System.Drawing.Size(112, 23);
            lblPanelType.TabIndex = 13;
            lblPanelType.Text = "Panel Type:";
            lblPanelType.Visible = false;
            // 
            // lblPanelName
            // 
            lblPanelName.Location = new System.Drawing.Point(8, 24);
            lblPanelName.Name = RPSConstants.LABEL_PANEL_NAME;
            lblPanelName.Size = new System.Drawing.Size(112, 23);
            lblPanelName.TabIndex = 11;
            lblPanelName.Text = "Panel Name:";
            // 
            // cmdClear
            // 
            cmdClear.Location = new System.Drawing.Point(408, 192);
            cmdClear.Name = RPSConstants.FILTER_CMD_CLEAR;
            cmdClear.TabIndex = 21;
            cmdClear.Text = "Clear";
            cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // cmdOK
            // 
            cmdOK.Location = new System.Drawing.Point(408, 296);
            cmdOK.Name = RPSConstants.FILTER_CMD_OK;
            cmdOK.TabIndex = 22;
            cmdOK.Text = "&OK";
            cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(408, 328);
            cmdCancel.Name = RPSConstants.BUTTON_CMD_CANCEL ;
            cmdCancel.TabIndex = 23;
            cmdCancel.Text = "Cancel";
            // 
            // fraRangeEnd
            // 
            fraRangeEnd.Controls.Add(this.lblEndTime);
            fraRangeEnd.Controls.Add(this.lblDateEnd);
            fraRangeEnd.Controls.Add(this.dtpTimeEnd);
            fraRangeEnd.Controls.Add(this.dtpDateEnd);

            fraRangeEnd.Location = new System.Drawing.Point(8, 104);
            fraRangeEnd.Name = RPSConstants.FILTER_FRANGE_END;
            fraRangeEnd.Size = new System.Drawing.Size(240, 88);
            fraRangeEnd.TabIndex = 5;
            fraRangeEnd.TabStop = false;
            fraRangeEnd.Text = "End Range";
            // 
            // lblEndTime
            // 
            lblEndTime.Location = new System.Drawing.Point(8, 48);
            lblEndTime.Name = RPSConstants.FILTER_LBL_END_TIME;
            lblEndTime.Size = new System.Drawing.Size(96, 32);
            lblEndTime.TabIndex = 8;
            lblEndTime.Text = "Time:";
            // 
            // lblDateEnd
            // 
            lblDateEnd.Location = new System.Drawing.Point(8, 16);
            lblDateEnd.Name = RPSConstants.FILTER_LBL_DATE_END;
            lblDateEnd.Size = new System.Drawing.Size(96, 32);
            lblDateEnd.TabIndex = 6;
            lblDateEnd.Text = "Date:";
            // 
            // dtpTimeEnd
            // 
            dtpTimeEnd.CustomFormat = RPSConstants.INTENDED_NO_STRING;
            dtpTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            dtpTimeEnd.Location = new System.Drawing.Point(120, 48);
            dtpTimeEnd.Name = RPSConstants.FILTER_DTP_TIME_END;
            dtpTimeEnd.ShowUpDown = true;
            dtpTimeEnd.Size = new System.Drawing.Size(112, 20);
            dtpTimeEnd.TabIndex = 9;
            dtpTimeEnd.Value = new System.DateTime(2003, 5, 13, 10, 41, 25, 23);
            // 
            // dtpDateEnd
            // 
            dtpDateEnd.CustomFormat = RPSConstants.INTENDED_NO_STRING;
            dtpDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpDateEnd.Location = new System.Drawing.Point(120, 16);
            dtpDateEnd.Name = RPSConstants.FILTER_DTP_DATE_END;
            dtpDateEnd.Size = new System.Drawing.Size(112, 20);
            dtpDateEnd.TabIndex = 7;
            dtpDateEnd.Value = new System.DateTime(2003, 5, 13, 10, 41, 25, 38);

            // 
            // lstEventGroups
            // 
            lstEventGroups.BackColor = System.Drawing.SystemColors.ActiveBorder;
            lstEventGroups.CheckOnClick = true;
            lstEventGroups.Items.AddRange(new object[] {
                      "System Initiated",
                      "Trouble",
                      "Alarm Initiated",
                      "Auto Arm-Disarm",
                      "Open-Close",
                      "Test Report"});
            lstEventGroups.Location = new System.Drawing.Point(272, 40);
            lstEventGroups.Name = RPSConstants.FILTER_LST_EVENTGROUPS;
            lstEventGroups.Size = new System.Drawing.Size(216, 124);
            lstEventGroups.TabIndex = 20;
            // 
            // lblGroups
            // 
            lblGroups.Location = new System.Drawing.Point(272, 8);
            lblGroups.Name = RPSConstants.FILTER_LBL_GROUPS;
            lblGroups.Size = new System.Drawing.Size(208, 23);
            lblGroups.TabIndex = 19;
            lblGroups.Text = "Groups:";
            // 
            // CFilterDialog
            // 
            AcceptButton = cmdOK;
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            CancelButton = cmdCancel;
            ClientSize = new System.Drawing.Size(490, 367);
            this.Controls.Add(this.lblGroups);
            this.Controls.Add(this.lstEventGroups);
            this.Controls.Add(this.fraRangeEnd);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.fraCaption);
            this.Controls.Add(this.fraRangeStart);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = RPSConstants.FILTER_C_FILTER_DIALOG;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Filter Configuration";
            fraRangeStart.ResumeLayout(false);
            fraCaption.ResumeLayout(false);
            fraRangeEnd.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // Works on a copy, so the list inside m_oFilterData stays unchanged if validation
            // below fails and the dialog stays open. FillEventGroups has already made the list at
            // least as long as the item count, so indexing by i is in range.
            oEventGroups = new ArrayList(oEventGroups);
            // Checked items take their database value back and unchecked ones become 0. For
            // example, with values [5,7,9] and items 0 and 2 checked, the result is [5,0,9].
            for(int i=0;i<lstEventGroups.Items.Count;i++)
            {
                if(lstEventGroups.GetItemChecked(i))
                {
                    oEventGroups[i] = oEventGroupsTemp[i] ;
                }
                else 
                {
                    oEventGroups[i] = 0 ;
                }
            }

            // Joins the date from the date picker with the hour, minute and second from the time
            // picker. For example, the picked day with 14:30:05 becomes that day at 14:30:05, and
            // milliseconds are dropped.
            System.DateTime dtDateStart = new System.DateTime(dtpDateStart.Value.Year, dtpDateStart.Value.Month,
                dtpDateStart.Value.Day, dtpTimeStart.Value.Hour, dtpTimeStart.Value.Minute, dtpTimeStart.Value.Second);
            System.DateTime dtDateEnd = new System.DateTime(dtpDateEnd.Value.Year, dtpDateEnd.Value.Month,
                                      dtpDateEnd.Value.Day, dtpTimeEnd.Value.Hour, dtpTimeEnd.Value.Minute, dtpTimeEnd.Value.Second);

            // A start after the end only shows a message, and DialogResult is not set, so the
            // modal dialog stays open for correction.
            if(DateTime.Compare(dtDateStart, dtDateEnd) > 0)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(ApplicationMessages.INVALID_DATE_RANGE, ApplicationMessages.INVALID_DATE_RANGE_DEF),
                    m_oResourceManger.GetResourceString(RPSConstants.VALID_AND_INVALID, RPSConstants.INVALID),
					MessageBoxButtons.OK);
            }
            else if (DateTime.Compare(dtpDateStart.Value, dtpDateEnd.Value) == 0)
            {
                //Validate if the dates are equal
                if(DateTime.Compare(dtpTimeStart.Value, dtpTimeEnd.Value) > 0)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ApplicationMessages.INVALID_DATE_RANGE, ApplicationMessages.INVALID_DATE_RANGE_DEF),
						m_oResourceManger.GetResourceString(RPSConstants.VALID_AND_INVALID, RPSConstants.INVALID),
						MessageBoxButtons.OK);
                }
                else
                {
                    // Setting DialogResult to OK closes the modal dialog. The caller sees the new
                    // values through its own reference to the same CFilterData object.
                    m_oFilterData.DateStart = dtDateStart  ;
                    m_oFilterData.DateEnd =  dtDateEnd;
                    m_oFilterData.AcctNo = cmbAcctNo.Text  ;
                    m_oFilterData.AreaNo =  txtAreaNo.Text  ;
                    m_oFilterData.Details = txtDetails.Text ;
                    m_oFilterData.PanelName = cmbPanelName.Text ;
                    m_oFilterData.PanelType = txtPanelType.Text ;
                    m_oFilterData.EventGroups = oEventGroups ;
                    // Worked out from the controls' current state, so it reflects the values just
                    // saved.
                    m_oFilterData.IsFileterON = IsFilterON();
                    DialogResult = DialogResult.OK;
                }                
            }
            else
            {
                // Same write-back as the equal-dates branch, used whenever the picker values
                // differ and the combined start is not after the combined end.
                m_oFilterData.DateStart = dtDateStart  ;
                m_oFilterData.DateEnd =  dtDateEnd;
                m_oFilterData.AcctNo = cmbAcctNo.Text  ;
                m_oFilterData.AreaNo =  txtAreaNo.Text  ;
                m_oFilterData.Details = txtDetails.Text ;
                m_oFilterData.PanelName = cmbPanelName.Text ;
                m_oFilterData.PanelType = txtPanelType.Text ;
                m_oFilterData.EventGroups = oEventGroups ;
                m_oFilterData.IsFileterON = IsFilterON();
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Unlike OK, this changes only the controls. Nothing reaches m_oFilterData until OK is
        /// pressed and accepted.
        /// </summary>
        private void cmdClear_Click(object sender, System.EventArgs e)
        {
            int i = 0;
            for(i=0; i < lstEventGroups.Items.Count;i++)
            {
                // Checking every item is the default state; IsFilterON reports the filter as on as
                // soon as any item is unchecked.
                lstEventGroups.SetItemChecked(i, true);
            }

            // The pickers parse these texts. They are the same constants IsFilterON compares
            // against, so a cleared form counts as the default. Both time pickers get the
            // first-time caption.
            string sCaptionFirstDate = RPSConstants.CAPTION_FIRST_DATE;
			dtpDateStart.Text = sCaptionFirstDate;
            dtpDateEnd.Text = RPSConstants.CAPTION_LAST_DATE;
            dtpTimeStart.Text = ApplicationMessages.CAPTION_FIRST_TIME;
            dtpTimeEnd.Text = ApplicationMessages.CAPTION_FIRST_TIME;
            
            txtAreaNo.Text = String.Empty;
            txtDetails.Text = String.Empty;
            cmbPanelName.Text = String.Empty;
            cmbAcctNo.Text = String.Empty ;
        }

        /// <summary>
        /// Rebuilds the checked list from the chosen table and then checks each item from the
        /// stored list. For example, with stored [5,0] and three rows, item 0 is checked, item 1 is
        /// unchecked, and item 2 is checked with its value appended.
        /// </summary>
        private void FillEventGroups()
        {
                lstEventGroups.Items.Clear();
                
                DataTable dtTemp = CDatabaseManager.GetInstance().GetDataTable(eEventGroupsTableName);
                // Put the respective table name as the parameters have names conflicting with the key words.
                dtTemp.TableName = "EventGroups" ;

                lstEventGroups.Items.Clear();

                oEventGroupsTemp = new ArrayList() ;
                foreach(DataRow dr in dtTemp.Rows)
                {
                    // Only rows whose groupid is 0 are listed. The unboxing cast requires the
                    // column to hold a boxed int.
                    if(((int)dr["groupid"])==0)
                    {
                        int TempS= 0 ;
                        if(eEventGroupsTableName==TableType.ActivityTypes)
                        {
                            // The group text is passed as both arguments to GetResourceString.
                            // Activity types store their state column, and history groups store
                            // detailid.
                            lstEventGroups.Items.Add(m_oResourceManger.GetResourceString(dr["groups"].ToString(), dr["groups"].ToString()));
                            TempS = (int)dr["state"] ;
                        }
                        else
                        {
                            lstEventGroups.Items.Add(m_oResourceManger.GetResourceString(dr["groups"].ToString(), dr["groups"].ToString()));
                            TempS = (int)dr["detailid"] ;
                        }
                        oEventGroupsTemp.Add(TempS);
                    }
                }

                // With no stored list, an empty one is made; the loop below then checks every item
                // and appends each database value.
                if(oEventGroups == null)
                {
                    oEventGroups = new ArrayList(lstEventGroups.Items.Count);
                }

                for(int i=0;i<lstEventGroups.Items.Count;i++)
                {
                    // A stored value of 0 or less unchecks the item. Items past the end of the
                    // stored list are checked and their database value appended, which keeps the
                    // list at least as long as the items.
                    if(oEventGroups.Count > i)
                    {
                        lstEventGroups.SetItemChecked(i, ((int)oEventGroups[i] > 0));    
                    }
                    else
                    {
                        lstEventGroups.SetItemChecked(i, true) ;
                        oEventGroups.Add(oEventGroupsTemp[i]);
                    }
                }     
        }

        /// <summary>
        /// Must be set before DisplayDialog. OK writes into this same object rather than replacing
        /// it.
        /// </summary>
        public CFilterData FilterData
        {
            set
            {
                m_oFilterData = value ;
            }
            get
            {
                return(m_oFilterData);
            }
        }

        /// <summary>
        /// Runs on every drop-down, so the choices come fresh from the database each time. Empty
        /// names are skipped, but repeated names are not removed.
        /// </summary>
        private void PopulatePanelNameCombo()
        {
            cmbPanelName.Items.Clear();
            CDatabaseManager objDatabaseManager = CDatabaseManager.GetInstance();
            DataTable dtbTemp = new DataTable();
            // For a list type other than these two, the empty DataTable made above remains and the
            // combo ends up with no items.
            switch (m_eListType)
            {
                case Lists.HistoryList:
                    dtbTemp = objDatabaseManager.GetDataTable(TableType.HistoryFilter_PanelName);
                    break;
                case Lists.ActivityList:
                    dtbTemp = objDatabaseManager.GetDataTable(TableType.ActivityFilter_PanelName);
                    break;
            }
            foreach (DataRow drow in dtbTemp.Rows)
            {
                if (!drow[RPSConstants.PANEL_DATABASE_NAME].ToString().Equals(String.Empty))
                {
                    cmbPanelName.Items.Add(drow[RPSConstants.PANEL_DATABASE_NAME].ToString());
                }
            }
        }

        private void PopulateAccountNumberCombo()
        {
            cmbAcctNo.Items.Clear();
            CDatabaseManager objDatabaseManager = CDatabaseManager.GetInstance();
            DataTable dtbTemp = new DataTable();
            switch (m_eListType)
            {
                case Lists.HistoryList:
                    dtbTemp = objDatabaseManager.GetDataTable(TableType.HistoryFilter_AcctNo);
                    break;
                case Lists.ActivityList:
                    dtbTemp = objDatabaseManager.GetDataTable(TableType.ActivityFilter_AcctNo);
                    break;
            }
            foreach (DataRow drow in dtbTemp.Rows)
            {
                if (!drow[RPSConstants.ALIAS].ToString().Equals(String.Empty))
                {
                    // Only the text before the first comma is offered; for example, "A,B" becomes
                    // "A". The Contains check keeps each such value once.
                    string[] aAcctNoSplit = drow[RPSConstants.ALIAS].ToString().Split(',');
                    if (!cmbAcctNo.Items.Contains(aAcctNoSplit[0]))
                    {
                        cmbAcctNo.Items.Add(aAcctNoSplit[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Typed text in the combo is kept, because only Items is cleared and refilled.
        /// </summary>
        private void cmbPanelName_DropDown(object sender, EventArgs e)
        {
            PopulatePanelNameCombo();
        }

        private void cmbAcctNo_DropDown(object sender, EventArgs e)
        {
            PopulateAccountNumberCombo();
        }

        /// <summary>
        /// Method for checking filter state - IF default or not.
        /// </summary>
        /// <returns>true if the Settings are different, false if Default Settings.</returns>
        private bool IsFilterON()
        {
            int i = 0;
            //Check in the list box if any items are unchecked.
            //If the user can uncheck the item, the ON state of Filter is set.
            for (i = 0; i < lstEventGroups.Items.Count; i++)
            {
                if (!lstEventGroups.GetItemChecked(i))
                {
                    return true;
                }
            }
            
            //Default value for this field is CAPTION_FIRST_DATE
            if (dtpDateStart.Text != Convert.ToDateTime(RPSConstants.CAPTION_FIRST_DATE).ToShortDateString())
            {
                return true;
            }

            //Default value for this field is CAPTION_LAST_DATE
            if (dtpDateEnd.Text != Convert.ToDateTime(RPSConstants.CAPTION_LAST_DATE).ToShortDateString())
            {
                return true;
            }

            //Default value for this field is CAPTION_FIRST_TIME
            if (dtpTimeStart.Text != Convert.ToDateTime(ApplicationMessages.CAPTION_FIRST_TIME).ToLongTimeString())
            {
                return true;
            }

            //Default value for this field is CAPTION_FIRST_TIME
            if (dtpTimeEnd.Text != Convert.ToDateTime(ApplicationMessages.CAPTION_FIRST_TIME).ToLongTimeString())
            {
                return true;
            }

            //Default value for this field is String.Empty
            if (txtAreaNo.Text != String.Empty)
            {
                return true;
            }

            //Default value for this field is String.Empty
            if (txtDetails.Text != String.Empty)
            {
                return true;
            }
            
            //Default value for this field is String.Empty
            if (cmbPanelName.Text != String.Empty)
            {
                return true;
            }
            
            //Default value for this field is String.Empty
            if (cmbAcctNo.Text != String.Empty)
            {
                return true;
            }

            return false;
        }
	}
}
