/*
 * A modal Windows Forms dialog that edits a CFilterDataPanel record: DisplayDialog loads the
 * localized captions, copies the record's values into the controls and shows the form, and OK
 * validates the date range and writes the controls back into the same record. The panel name,
 * account number and panel type lists are filled from the database only on their first drop-down,
 * each filtered by one row-filter expression that is built once and shared by all three.
 * FilterData must be assigned before DisplayDialog, which reads every field of it. Cancel closes
 * the form without touching the record.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RAMV.DataBaseManager;

namespace RAMV
{
	/// <summary>
	/// Summary description for CFilterDialogPanel.
	/// </summary>
	public class CFilterDialogPanel : System.Windows.Forms.Form
	{
		private Button cmdCancel;
		private Button cmdOK;
		private Button cmdClear;
		private GroupBox fraCaption;
		private ComboBox cmbAcctNo;
		private ComboBox cmbPanelName;
		private Label lblAcctNo;
		private Label lblPanelName;
		private ComboBox cmbPanelType;
		private GroupBox grpFilterOptions;
		private GroupBox fraRangeEnd;
		private Label lblEndTime;
		private Label lblDateEnd;
		private DateTimePicker dtpTimeEnd;
		private DateTimePicker dtpDateEnd;
		private GroupBox fraRangeStart;
		private Label lblTimeStart;
		private Label lblDateStart;
		private DateTimePicker dtpTimeStart;
		private DateTimePicker dtpDateStart;
		private Label lblDateFilter;
		private ComboBox cmbDateFilter;
		private Label lblPanelType;
		private Label lblMatchCondition;
		private ComboBox cmbMatchCondition;
		/// <summary>
		/// Caller-supplied filter record, read by DisplayDialog and overwritten field by field in
		/// cmdOK_Click.
		/// </summary>
		private CFilterDataPanel m_oFilterData;
        DataBaseManager.CDatabaseManager oDataBaseManager=DataBaseManager.CDatabaseManager.GetInstance();
		private CResourceManger m_oResourceManger=CResourceManger.GetInstance();
		private Lists m_eListType;
		/// <summary>
		/// Empty until the first combo drop-down, then holds the DataTable.Select expression from
		/// GetSupportedPanelString, reused by the other two combos.
		/// </summary>
		private string m_sFilterString = "";
		/// <summary>
		/// Index into cmbDateFilter, where 0 is the "disabled" item; it is copied into FilterOption
		/// on OK.
		/// </summary>
		private int m_iSelectedDate;
		/// <summary>
		/// Each flag is set once its combo has been filled, so later drop-downs keep the existing
		/// items and skip the database query.
		/// </summary>
		bool m_bPanelTypePopulate; 
		bool m_bPanelNamePopulate;
		bool m_bAccountNumPopulate;
		/// <summary>
		/// Mirrors chkShowOnStart; the caller sets it before DisplayDialog and can read it back
		/// afterwards.
		/// </summary>
		private bool showDialogOnStartup;
		private CheckBox chkShowOnStart;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Builds the controls only; FilterData must still be set before DisplayDialog.
		/// </summary>
		public CFilterDialogPanel(Lists eListType)
		{
			m_eListType = eListType;
			InitializeComponent();
		}
		public CFilterDataPanel FilterData
		{
			get
			{
				return m_oFilterData;
			}
			set
			{
				m_oFilterData = value;
			}
		}
		private void InitializeComponent()
		{
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdClear = new System.Windows.Forms.Button();
			this.fraCaption = new System.Windows.Forms.GroupBox();
			this.cmbMatchCondition = new System.Windows.Forms.ComboBox();
			this.lblMatchCondition = new System.Windows.Forms.Label();
			this.cmbPanelType = new System.Windows.Forms.ComboBox();
			this.cmbAcctNo = new System.Windows.Forms.ComboBox();
			this.cmbPanelName = new System.Windows.Forms.ComboBox();
			this.lblAcctNo = new System.Windows.Forms.Label();
			this.lblPanelType = new System.Windows.Forms.Label();
			this.lblPanelName = new System.Windows.Forms.Label();
			this.grpFilterOptions = new System.Windows.Forms.GroupBox();
			this.cmbDateFilter = new System.Windows.Forms.ComboBox();
			this.lblDateFilter = new System.Windows.Forms.Label();
			this.fraRangeEnd = new System.Windows.Forms.GroupBox();
			this.lblEndTime = new System.Windows.Forms.Label();
			this.lblDateEnd = new System.Windows.Forms.Label();
			this.dtpTimeEnd = new System.Windows.Forms.DateTimePicker();
			this.dtpDateEnd = new System.Windows.Forms.DateTimePicker();
			this.fraRangeStart = new System.Windows.Forms.GroupBox();
			this.lblTimeStart = new System.Windows.Forms.Label();
			this.lblDateStart = new System.Windows.Forms.Label();
			this.dtpTimeStart = new System.Windows.Forms.DateTimePicker();
			this.dtpDateStart = new System.Windows.Forms.DateTimePicker();
			this.chkShowOnStart = new System.Windows.Forms.CheckBox();
			this.fraCaption.SuspendLayout();
			this.grpFilterOptions.SuspendLayout();
			this.fraRangeEnd.SuspendLayout();
			this.fraRangeStart.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(435, 290);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 27;
			this.cmdCancel.Text = "Cancel";
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(435, 250);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 26;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdClear
			// 
			this.cmdClear.Location = new System.Drawing.Point(435, 210);
			this.cmdClear.Name = "cmdClear";
			this.cmdClear.Size = new System.Drawing.Size(75, 24);
			this.cmdClear.TabIndex = 25;
			this.cmdClear.Text = "Clear";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// fraCaption
			// 
			this.fraCaption.Controls.Add(this.cmbMatchCondition);
			this.fraCaption.Controls.Add(this.lblMatchCondition);
			this.fraCaption.Controls.Add(this.cmbPanelType);
			this.fraCaption.Controls.Add(this.cmbAcctNo);
			this.fraCaption.Controls.Add(this.cmbPanelName);
			this.fraCaption.Controls.Add(this.lblAcctNo);
			this.fraCaption.Controls.Add(this.lblPanelType);
			this.fraCaption.Controls.Add(this.lblPanelName);
			this.fraCaption.Location = new System.Drawing.Point(8, 192);
			this.fraCaption.Name = "fraCaption";
			this.fraCaption.Size = new System.Drawing.Size(415, 169);
			this.fraCaption.TabIndex = 24;
			this.fraCaption.TabStop = false;
			this.fraCaption.Text = "Data Filter Options";
			// 
			// cmbMatchCondition
			// 
			this.cmbMatchCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMatchCondition.Location = new System.Drawing.Point(161, 120);
			this.cmbMatchCondition.Name = "cmbMatchCondition";
			this.cmbMatchCondition.Size = new System.Drawing.Size(248, 21);
			this.cmbMatchCondition.TabIndex = 20;
			// 
			// lblMatchCondition
			// 
			this.lblMatchCondition.Location = new System.Drawing.Point(6, 120);
			this.lblMatchCondition.Name = "lblMatchCondition";
			this.lblMatchCondition.Size = new System.Drawing.Size(150, 46);
			this.lblMatchCondition.TabIndex = 19;
			this.lblMatchCondition.Text = "Match Condition";
			// 
			// cmbPanelType
			// 
			this.cmbPanelType.Location = new System.Drawing.Point(161, 88);
			this.cmbPanelType.Name = "cmbPanelType";
			this.cmbPanelType.Size = new System.Drawing.Size(248, 21);
			this.cmbPanelType.TabIndex = 18;
			this.cmbPanelType.DropDown += new System.EventHandler(this.cmbPanelType_DropDown);
			// 
			// cmbAcctNo
			// 
			this.cmbAcctNo.Location = new System.Drawing.Point(161, 56);
			this.cmbAcctNo.Name = "cmbAcctNo";
			this.cmbAcctNo.Size = new System.Drawing.Size(248, 21);
			this.cmbAcctNo.TabIndex = 14;
			this.cmbAcctNo.DropDown += new System.EventHandler(this.cmbAcctNo_DropDown);
			// 
			// cmbPanelName
			// 
			this.cmbPanelName.Location = new System.Drawing.Point(161, 24);
			this.cmbPanelName.Name = "cmbPanelName";
			this.cmbPanelName.Size = new System.Drawing.Size(248, 21);
			this.cmbPanelName.TabIndex = 12;
			this.cmbPanelName.DropDown += new System.EventHandler(this.cmbPanelName_DropDown);
			// 
			// lblAcctNo
			// 
			this.lblAcctNo.Location = new System.Drawing.Point(6, 56);
			this.lblAcctNo.Name = "lblAcctNo";
			this.lblAcctNo.Size = new System.Drawing.Size(150, 32);
			this.lblAcctNo.TabIndex = 13;
			this.lblAcctNo.Text = "Account Number";
			// 
			// lblPanelType
			// 
			this.lblPanelType.Location = new System.Drawing.Point(6, 88);
			this.lblPanelType.Name = "lblPanelType";
			this.lblPanelType.Size = new System.Drawing.Size(150, 23);
			this.lblPanelType.TabIndex = 15;
			this.lblPanelType.Text = "Panel Type";
			// 
			// lblPanelName
			// 
			this.lblPanelName.Location = new System.Drawing.Point(6, 24);
			this.lblPanelName.Name = "lblPanelName";
			this.lblPanelName.Size = new System.Drawing.Size(150, 23);
			this.lblPanelName.TabIndex = 11;
			this.lblPanelName.Text = "Panel Name";
			// 
			// grpFilterOptions
			// 
			this.grpFilterOptions.Controls.Add(this.cmbDateFilter);
			this.grpFilterOptions.Controls.Add(this.lblDateFilter);
			this.grpFilterOptions.Controls.Add(this.fraRangeEnd);
			this.grpFilterOptions.Controls.Add(this.fraRangeStart);
			this.grpFilterOptions.Location = new System.Drawing.Point(8, 8);
			this.grpFilterOptions.Name = "grpFilterOptions";
			this.grpFilterOptions.Size = new System.Drawing.Size(508, 168);
			this.grpFilterOptions.TabIndex = 30;
			this.grpFilterOptions.TabStop = false;
			this.grpFilterOptions.Text = "&Filter by";
			// 
			// cmbDateFilter
			// 
			this.cmbDateFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDateFilter.Location = new System.Drawing.Point(290, 32);
			this.cmbDateFilter.Name = "cmbDateFilter";
			this.cmbDateFilter.Size = new System.Drawing.Size(208, 21);
			this.cmbDateFilter.TabIndex = 33;
			this.cmbDateFilter.SelectedIndexChanged += new System.EventHandler(this.cmbDateFilter_SelectedIndexChanged);
			// 
			// lblDateFilter
			// 
			this.lblDateFilter.Location = new System.Drawing.Point(8, 32);
			this.lblDateFilter.Name = "lblDateFilter";
			this.lblDateFilter.Size = new System.Drawing.Size(256, 24);
			this.lblDateFilter.TabIndex = 32;
			this.lblDateFilter.Text = "Date Option";
			// 
			// fraRangeEnd
			// 
			this.fraRangeEnd.Controls.Add(this.lblEndTime);
			this.fraRangeEnd.Controls.Add(this.lblDateEnd);
			this.fraRangeEnd.Controls.Add(this.dtpTimeEnd);
			this.fraRangeEnd.Controls.Add(this.dtpDateEnd);
			this.fraRangeEnd.Enabled = false;
			this.fraRangeEnd.Location = new System.Drawing.Point(248, 72);
			this.fraRangeEnd.Name = "fraRangeEnd";
			this.fraRangeEnd.Size = new System.Drawing.Size(250, 88);
			this.fraRangeEnd.TabIndex = 31;
			this.fraRangeEnd.TabStop = false;
			this.fraRangeEnd.Text = "Range End";
			// 
			// lblEndTime
			// 
			this.lblEndTime.Location = new System.Drawing.Point(8, 48);
			this.lblEndTime.Name = "lblEndTime";
			this.lblEndTime.Size = new System.Drawing.Size(115, 32);
			this.lblEndTime.TabIndex = 8;
			this.lblEndTime.Text = "End Time";
			// 
			// lblDateEnd
			// 
			this.lblDateEnd.Location = new System.Drawing.Point(8, 16);
			this.lblDateEnd.Name = "lblDateEnd";
			this.lblDateEnd.Size = new System.Drawing.Size(115, 32);
			this.lblDateEnd.TabIndex = 6;
			this.lblDateEnd.Text = "Start Date";
			// 
			// dtpTimeEnd
			// 
			this.dtpTimeEnd.CustomFormat = "";
			this.dtpTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpTimeEnd.Location = new System.Drawing.Point(129, 48);
			this.dtpTimeEnd.Name = "dtpTimeEnd";
			this.dtpTimeEnd.ShowUpDown = true;
			this.dtpTimeEnd.Size = new System.Drawing.Size(112, 20);
			this.dtpTimeEnd.TabIndex = 9;
			this.dtpTimeEnd.Value = new System.DateTime(2003, 5, 13, 10, 41, 25, 23);
			// 
			// dtpDateEnd
			// 
			this.dtpDateEnd.CustomFormat = "";
			this.dtpDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDateEnd.Location = new System.Drawing.Point(129, 16);
			this.dtpDateEnd.Name = "dtpDateEnd";
			this.dtpDateEnd.Size = new System.Drawing.Size(112, 20);
			this.dtpDateEnd.TabIndex = 7;
			this.dtpDateEnd.Value = new System.DateTime(2010, 5, 13, 10, 41, 0, 0);
			// 
			// fraRangeStart
			// 
			this.fraRangeStart.Controls.Add(this.lblTimeStart);
			this.fraRangeStart.Controls.Add(this.lblDateStart);
			this.fraRangeStart.Controls.Add(this.dtpTimeStart);
			this.fraRangeStart.Controls.Add(this.dtpDateStart);
			this.fraRangeStart.Enabled = false;
			this.fraRangeStart.Location = new System.Drawing.Point(8, 72);
			this.fraRangeStart.Name = "fraRangeStart";
			this.fraRangeStart.Size = new System.Drawing.Size(240, 88);
			this.fraRangeStart.TabIndex = 30;
			this.fraRangeStart.TabStop = false;
			this.fraRangeStart.Text = "Start Range";
			// 
			// lblTimeStart
			// 
			this.lblTimeStart.Location = new System.Drawing.Point(8, 56);
			this.lblTimeStart.Name = "lblTimeStart";
			this.lblTimeStart.Size = new System.Drawing.Size(104, 24);
			this.lblTimeStart.TabIndex = 3;
			this.lblTimeStart.Text = "Start Time";
			// 
			// lblDateStart
			// 
			this.lblDateStart.Location = new System.Drawing.Point(8, 16);
			this.lblDateStart.Name = "lblDateStart";
			this.lblDateStart.Size = new System.Drawing.Size(104, 32);
			this.lblDateStart.TabIndex = 1;
			this.lblDateStart.Text = "Start Date";
			// 
			// dtpTimeStart
			// 
			this.dtpTimeStart.CustomFormat = "";
			this.dtpTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpTimeStart.Location = new System.Drawing.Point(120, 56);
			this.dtpTimeStart.Name = "dtpTimeStart";
			this.dtpTimeStart.ShowUpDown = true;
			this.dtpTimeStart.Size = new System.Drawing.Size(112, 20);
			this.dtpTimeStart.TabIndex = 4;
			this.dtpTimeStart.Value = new System.DateTime(2003, 5, 13, 10, 41, 25, 23);
			// 
			// dtpDateStart
			// 
			this.dtpDateStart.CustomFormat = "";
			this.dtpDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDateStart.Location = new System.Drawing.Point(120, 16);
			this.dtpDateStart.Name = "dtpDateStart";
			this.dtpDateStart.Size = new System.Drawing.Size(112, 20);
			this.dtpDateStart.TabIndex = 2;
			this.dtpDateStart.Value = new System.DateTime(1900, 1, 1, 10, 41, 0, 0);
			// 
			// chkShowOnStart
			// 
			this.chkShowOnStart.AutoSize = true;
			this.chkShowOnStart.Location = new System.Drawing.Point(8, 370);
			this.chkShowOnStart.Name = "chkShowOnStart";
			this.chkShowOnStart.Size = new System.Drawing.Size(244, 17);
			this.chkShowOnStart.TabIndex = 31;
			this.chkShowOnStart.Text = "Continue to show this dialog on application start";
			this.chkShowOnStart.UseVisualStyleBackColor = true;
			this.chkShowOnStart.CheckedChanged += new System.EventHandler(this.chkShowOnStart_CheckedChanged);
			// 
			// CFilterDialogPanel
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(524, 390);
			this.Controls.Add(this.chkShowOnStart);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.fraCaption);
			this.Controls.Add(this.grpFilterOptions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CFilterDialogPanel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Data Filter Panel";
			this.fraCaption.ResumeLayout(false);
			this.grpFilterOptions.ResumeLayout(false);
			this.fraRangeEnd.ResumeLayout(false);
			this.fraRangeStart.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// Order matters: InitalizeScreenText adds the match and date-option items, and the
		/// SelectedIndex assignments that follow would throw ArgumentOutOfRangeException on empty
		/// combos. The result is OK only when cmdOK_Click passed validation.
		/// </summary>
		public DialogResult DisplayDialog()
		{
			
			RAMV.GlobalSettings.CUtility.SetUniCodeFont(this.Controls);

			this.InitalizeScreenText();
			this.cmbDateFilter.SelectedIndex = m_oFilterData.FilterOption;
			// One DateTime feeds both the date picker and the time picker; cmdOK_Click later takes
			// the date part from one and the time part from the other.
			this.dtpDateStart.Value = m_oFilterData.DateStart;
			this.dtpTimeStart.Value = m_oFilterData.DateStart;
			this.dtpDateEnd.Value = m_oFilterData.DateEnd;
			this.dtpTimeEnd.Value = m_oFilterData.DateEnd;
			this.cmbPanelName.Text = m_oFilterData.PanelName;
			this.cmbAcctNo.Text = m_oFilterData.AcctNo;
			this.cmbPanelType.Text = m_oFilterData.PanelType;
			this.cmbMatchCondition.SelectedIndex = m_oFilterData.FilterMatchConditionNumber;

			//Selected Date Filter Item indicator
			m_iSelectedDate = this.cmbDateFilter.SelectedIndex;

			// The range frames are disabled in the designer, so any option other than "disabled"
			// has to re-enable them here.
			if(m_iSelectedDate != 0)
			{
				this.fraRangeEnd.Enabled = true;
				this.fraRangeStart.Enabled = true;
			}

			String helpKeyFilterDialog = CResourceKeys.HOWTOUSE_FILTER_DIALOG;

			//Dialog Icon setting
			this.Icon = CGlobalSettings.GetProjectIcon();

			//helpProvider and its fine tuning
			System.Windows.Forms.HelpProvider hp = new System.Windows.Forms.HelpProvider();
			// F1 on this form opens the help topic named by the keyword in the shared help file.
			hp.HelpNamespace = CGlobalSettings.HelpNamespace;
			hp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			hp.SetHelpKeyword(this,helpKeyFilterDialog);

			chkShowOnStart.Checked = this.ShowDialogOnStartup;

			return this.ShowDialog(this.Parent);
		}
		/// <summary>
		/// Sets every caption from resources, each with a built-in default. It also fills both
		/// list-style combos, whose item order defines the indices stored in the filter record.
		/// </summary>
		private void InitalizeScreenText()
		{
			CResourceManger resManager = CResourceManger.GetInstance();
			this.cmdOK.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_OK_BUTTON,CResourceKeys.FILTERDIALOG_OK_BUTTON_DEFAULT);
			this.cmdCancel.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_CANCEL_BUTTON, CResourceKeys.FILTERDIALOG_CANCEL_BUTTON_DEFAULT);
			this.cmdClear.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_CLEAR_BUTTON, CResourceKeys.FILTERDIALOG_CLEAR_BUTTON_DEFAULT);
			this.fraRangeStart.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_RANGESTART_LABEL, CResourceKeys.FILTERDIALOG_RANGESTART_LABEL_DEFAULT);
			this.fraRangeEnd.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_RANGEEND_LABEL,CResourceKeys.FILTERDIALOG_RANGEEND_LABEL_DEFAULT);
			this.lblDateStart.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_STARTDATE_LABEL,CResourceKeys.FILTERDIALOG_STARTDATE_LABEL_DEFAULT);
			this.lblTimeStart.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_STARTTIME_LABEL,CResourceKeys.FILTERDIALOG_STARTTIME_LABEL_DEFAULT);
			this.lblDateEnd.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_ENDDATE_LABEL,CResourceKeys.FILTERDIALOG_ENDDATE_LABEL_DEFAULT);
			this.lblEndTime.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_ENDTIME_LABEL,CResourceKeys.FILTERDIALOG_ENDTIME_LABEL_DEFAULT);
			this.lblPanelName.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_PANELNAME_LABEL,CResourceKeys.FILTERDIALOG_PANELNAME_LABEL_DEFAULT);
			this.lblAcctNo.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_ACCNTNO_LABEL,CResourceKeys.FILTERDIALOG_ACCNTNO_LABEL_DEFAULT);
			this.lblPanelType.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_PANELTYPE_LABEL,CResourceKeys.FILTERDIALOG_PANELTYPE_LABEL_DEFAULT);
			this.lblMatchCondition.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_MATCHCONDITION_LABEL,CResourceKeys.FILTERDIALOG_MATCHCONDITION_LABEL_DEFAULT);
			this.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_CAPTION,CResourceKeys.FILTERDIALOG_CAPTION_DEFAULT);
			this.lblDateFilter.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_DATEOPTION_LABEL,CResourceKeys.FILTERDIALOG_DATEOPTION_LABEL_DEFAULT);
			this.fraCaption.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_FILTERPANELOP_GROUPBOX,CResourceKeys.FILTERDIALOG_FILTERPANELOP_GROUPBOX_DEFAULT);
			this.grpFilterOptions.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_FILTERBY_GROUPBOX,CResourceKeys.FILTERDIALOG_FILTERBY_GROUPBOX_DEFAULT);
			
			// Index 0 is "begins with" and 1 is "anywhere"; FilterMatchConditionNumber stores
			// these indices, so reordering the items changes the meaning of saved filters.
			this.cmbMatchCondition.Items.Add(resManager.GetResourceString(CResourceKeys.FILTERDIALOG_MATCH_BEGINSWITH,CResourceKeys.FILTERDIALOG_MATCH_BEGINSWITH_DEFAULT));
			this.cmbMatchCondition.Items.Add(resManager.GetResourceString(CResourceKeys.FILTERDIALOG_MATCH_ANYWHERE,CResourceKeys.FILTERDIALOG_MATCH_ANYWHERE_DEFAULT));
			//Date Filter items
			this.cmbDateFilter.Items.Add(resManager.GetResourceString(CResourceKeys.FILTERDIALOG_DATEFILTER_DISABLED,CResourceKeys.FILTERDIALOG_DATEFILTER_DISABLED_DEFAULT));
			// Date-option indices follow this order: 0 disabled, 1 include, 2 late, 3 early, 4
			// excludes, 5 active alarm.
			this.cmbDateFilter.Items.Add(resManager.GetResourceString(CResourceKeys.FILTERDIALOG_DATEFILTER_INCLUDE,CResourceKeys.FILTERDIALOG_DATEFILTER_INCLUDE_DEFAULT));
			this.cmbDateFilter.Items.Add(resManager.GetResourceString(CResourceKeys.FILTERDIALOG_DATEFILTER_LATE,CResourceKeys.FILTERDIALOG_DATEFILTER_LATE_DEFAULT));
			this.cmbDateFilter.Items.Add(resManager.GetResourceString(CResourceKeys.FILTERDIALOG_DATEFILTER_EARLY,CResourceKeys.FILTERDIALOG_DATEFILTER_EARLY_DEFAULT));
			this.cmbDateFilter.Items.Add(resManager.GetResourceString(CResourceKeys.FILTERDIALOG_DATEFILTER_EXCLUDES,CResourceKeys.FILTERDIALOG_DATEFILTER_EXCLUDES_DEFAULT));
			this.cmbDateFilter.Items.Add(resManager.GetResourceString(CResourceKeys.FILTERDIALOG_DATEFILTER_ACTIVEALARM,CResourceKeys.FILTERDIALOG_DATEFILTER_ACTIVEALARM_DEFAULT));

			this.chkShowOnStart.Text = resManager.GetResourceString(CResourceKeys.FILTERDIALOG_DONOT_SHOW_ON_STARTUP,CResourceKeys.FILTERDIALOG_DONOT_SHOW_ON_STARTUP_DEFAULT);
		}
		/// <summary>
		/// Releases the designer component container when disposing, then the form itself.
		/// </summary>
		protected override void Dispose( bool disposing )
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
		/// Closes the form from outside; with a modal dialog this ends ShowDialog.
		/// </summary>
		public void  DestroyDialog()
		{
			this.Close();
		}
		public bool ShowDialogOnStartup
		{
			get { return showDialogOnStartup; }
			set { showDialogOnStartup = value; }
		}
		/// <summary>
		/// Fills the list lazily the first time it opens.
		/// </summary>
		private void cmbPanelName_DropDown(object sender, System.EventArgs e)
		{
			this.PopulatePanelNameCombo();
		}
		private void cmbAcctNo_DropDown(object sender, System.EventArgs e)
		{
			this.PopulateAccountNumberCombo();

		}

		private void cmbPanelType_DropDown(object sender, System.EventArgs e)
		{
			this.PopulatePanelTypeCombo();
		}

		/// <summary>
		/// Keeps the range frames usable only while a real date option is chosen.
		/// </summary>
		private void cmbDateFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_iSelectedDate = cmbDateFilter.SelectedIndex;
			if(cmbDateFilter.SelectedIndex != 0 )
			{
				this.fraRangeEnd.Enabled = true;
				this.fraRangeStart.Enabled = true;
			}
			else
			{
				this.fraRangeEnd.Enabled = false;
				this.fraRangeStart.Enabled = false;
			}
		}

		/// <summary>
		/// Combines the year, month and day of the date picker with the hour, minute and second of
		/// the time picker, dropping milliseconds; for example 2010-05-13 and 08:30:15 give
		/// 2010-05-13 08:30:15. The range is checked whatever the date option is.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			DateTime dStartDate = new DateTime(dtpDateStart.Value.Year,dtpDateStart.Value.Month,dtpDateStart.Value.Day,
				dtpTimeStart.Value.Hour,dtpTimeStart.Value.Minute,dtpTimeStart.Value.Second);
			DateTime dEndDate = new DateTime(dtpDateEnd.Value.Year,dtpDateEnd.Value.Month,dtpDateEnd.Value.Day, 
				dtpTimeEnd.Value.Hour,dtpTimeEnd.Value.Minute,dtpTimeEnd.Value.Second);
			// A start later than the end shows a message and returns without setting DialogResult,
			// so the dialog stays open; equal start and end pass.
			if(DateTime.Compare(dStartDate,dEndDate)>0)
			{
				CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceKeys.FILTERDIALOG_INVALID_RANGE,CResourceKeys.FILTERDIALOG_INVALID_RANGE_DEFAULT)
					,m_oResourceManger.GetResourceString(CResourceKeys.MESSAGEBOX_INFORMAT_CAPTION,CResourceKeys.MESSAGEBOX_INFORMAT_CAPTION_DEAFULT),MessageBoxButtons.OK);
				return;
			}

			m_oFilterData.FilterOption = m_iSelectedDate;
			m_oFilterData.DateStart = dStartDate;
			m_oFilterData.DateEnd = dEndDate;
			m_oFilterData.PanelName = cmbPanelName.Text;
			m_oFilterData.AcctNo = cmbAcctNo.Text;
			m_oFilterData.PanelType = cmbPanelType.Text;
			m_oFilterData.FilterMatchConditionNumber = cmbMatchCondition.SelectedIndex;
			// Computed from the controls as they are now, not from the record.
			m_oFilterData.IsFileterON = this.IsFilterON();
			// Setting DialogResult on a modal form closes it with OK.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Resets only the controls; the filter record changes only if OK is pressed afterwards.
		/// Setting the date option to 0 disables the range frames through its SelectedIndexChanged
		/// handler when the index changes.
		/// </summary>
		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			this.dtpDateStart.Text = CResourceKeys.FILTERDIALOG_DATESTARTDEFAULT;
			this.dtpDateEnd.Text = CResourceKeys.FILTERDIALOG_DATEENDDEFAULT;
			this.dtpTimeStart.Text = CResourceKeys.FILTERDIALOG_TIMEDEFAULT;
			this.dtpTimeEnd.Text = CResourceKeys.FILTERDIALOG_TIMEDEFAULT;
			this.cmbDateFilter.SelectedIndex = 0;
			this.cmbPanelName.Text = CResourceKeys.STRING_NULL;
			this.cmbAcctNo.Text = CResourceKeys.STRING_NULL;
			this.cmbPanelType.Text = CResourceKeys.STRING_NULL;
			this.cmbMatchCondition.SelectedIndex = 0;
		}
		/// <summary>
		/// On the first drop-down, loads panel names matching the shared filter expression, skips
		/// blank names and sorts the list. Duplicate names are not removed here.
		/// </summary>
		private void PopulatePanelNameCombo()
		{
			if(!m_bPanelNamePopulate)
			{
				cmbPanelName.Items.Clear();
				CDatabaseManager oDBManager = CDatabaseManager.GetInstance();
				DataTable dtFiles = new DataTable();
				dtFiles = oDBManager.GetDataTable(TableType.PanelFilter_PanelName);
				if(m_sFilterString==CResourceKeys.STRING_NULL)
					m_sFilterString = this.GetSupportedPanelString();
				foreach (DataRow row in dtFiles.Select(m_sFilterString))
				{
					if(row[CResourceKeys.COLUMN_PANEL_NAME].ToString()!=CResourceKeys.STRING_NULL)
						cmbPanelName.Items.Add(row[CResourceKeys.COLUMN_PANEL_NAME].ToString());
				}
				cmbPanelName.Sorted = true;
				m_bPanelNamePopulate = true;
			}
		}
		/// <summary>
		/// Keeps only the text before the first comma of each account value, so "1234,5" becomes
		/// "1234", and skips blanks and values already listed. The list is not sorted.
		/// </summary>
		private void PopulateAccountNumberCombo()
		{
			if(!m_bAccountNumPopulate)
			{
				cmbAcctNo.Items.Clear();
				CDatabaseManager oDBManager = CDatabaseManager.GetInstance();
				DataTable dtFiles = new DataTable();
				dtFiles = oDBManager.GetDataTable(TableType.PanelFilter_AcctNo);
				if(m_sFilterString==CResourceKeys.STRING_NULL)
					m_sFilterString = this.GetSupportedPanelString();
				foreach (DataRow row in dtFiles.Select(m_sFilterString))
				{
					if(row[CResourceKeys.COLUMN_PANEL_ACC_NO].ToString()!=CResourceKeys.STRING_NULL)
						if (cmbAcctNo.Items.Contains(row[CResourceKeys.COLUMN_PANEL_ACC_NO].ToString().Split(new char[] {','})[0])==false)
							cmbAcctNo.Items.Add(row[CResourceKeys.COLUMN_PANEL_ACC_NO].ToString().Split(new char[] {','})[0]);
				}
				m_bAccountNumPopulate = true;
			}
		}
		/// <summary>
		/// Uses the first column of each row, skips values already listed and sorts the result.
		/// </summary>
		private void PopulatePanelTypeCombo()
		{
			if(!m_bPanelTypePopulate)
			{
				cmbPanelType.Items.Clear();
				DataTable dtFiles = new DataTable();

				dtFiles = oDataBaseManager.GetDataTable(TableType.PanelFilter_PanelType, ConditionType.Key, null);
				if(m_sFilterString==CResourceKeys.STRING_NULL)
					m_sFilterString = this.GetSupportedPanelString();
				foreach (DataRow row in dtFiles.Select(m_sFilterString))
				{
					if(!cmbPanelType.Items.Contains(row[0].ToString()))
						cmbPanelType.Items.Add(row[0].ToString());
				}
				cmbPanelType.Sorted = true;
				m_bPanelTypePopulate = true;
			}
		}
		/// <summary>
		/// Starts from a fixed prefix and, for each panel-type row, appends the separator, the
		/// trimmed driver directory name and the end marker. TrimEnd then strips every trailing
		/// character that appears in the end marker, not the marker as a whole string. The result
		/// is passed to DataTable.Select, so its syntax must be valid there.
		/// </summary>
		private string GetSupportedPanelString()
		{
			DataTable dtPanelType = oDataBaseManager.GetDataTable(TableType.PanelType);
			string strFilter = CResourceKeys.FILTERDIALOG_FILTERSTRING;
			foreach(DataRow drRow in dtPanelType.Rows)
			{
				strFilter += CResourceKeys.FILTERDIALOG_ORICON + drRow[CResourceKeys.COLUMN_DRIVER_DIRECTORY_NAME].ToString().Trim()+CResourceKeys.FILTERDIALOG_ENDICON;
			}
			strFilter = strFilter.TrimEnd(CResourceKeys.FILTERDIALOG_ENDICON.ToCharArray());
			return strFilter;
		}
		/// <summary>
		/// True when a date option other than "disabled" is chosen or any of the three text fields
		/// is non-empty; the match condition alone never turns the filter on.
		/// </summary>
		private bool IsFilterON()
		{
			if(this.cmbDateFilter.SelectedIndex != 0)
			{
				return true;
			}
			else if(this.cmbPanelName.Text != CResourceKeys.STRING_NULL)
			{
				return true;
			}
			else if(this.cmbAcctNo.Text != CResourceKeys.STRING_NULL)
			{
				return true;
			}
			else if(this.cmbPanelType.Text != CResourceKeys.STRING_NULL)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Keeps ShowDialogOnStartup in step with the check box so the caller can read it after the
		/// dialog closes.
		/// </summary>
		private void chkShowOnStart_CheckedChanged(object sender, System.EventArgs e)
		{
			this.ShowDialogOnStartup = chkShowOnStart.Checked;
		}
	}
}
