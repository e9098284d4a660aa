/*
 * Shows a single time-window record in a modal Windows Forms dialog and, once the Edit button is
 * pressed, lets the user change it. Setting Data stores the record and fills the controls. Setting
 * AllowDataEdit sets the caption and locks or unlocks the controls. DisplayDialog then shows the
 * form with a help keyword for the current mode. The status and type drop-downs decide which time
 * and weekday controls are enabled or visible. OK writes the controls back into the same record
 * object only in edit mode, packing seven weekday check boxes into one byte, while Cancel clears
 * the record's Dirty flag.
 */
#region Using Directives
using System;
using System.Windows;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using RAMV.ExceptionHandler;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
#endregion


namespace RAMV
{
	/// <summary>
	/// Summary description for CTimeWindowDataViewDialog.
	/// </summary>
	public class CTimeWindowDataViewDialog : CBaseDataViewDialog
    {
        #region Private Members
        private GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Button cmdEdit;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.CheckBox chkDayOfWeek2;
        private System.Windows.Forms.CheckBox chkDayOfWeek3;
        private System.Windows.Forms.CheckBox chkDayOfWeek4;
        private System.Windows.Forms.CheckBox chkDayOfWeek5;
        private System.Windows.Forms.CheckBox chkDayOfWeek6;
        private System.Windows.Forms.CheckBox chkDayOfWeek7;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Edit-mode flag; it changes only through the AllowDataEdit setter, which also refreshes
        /// control access.
        /// </summary>
        private bool m_bAllowDataEdit = false;
        /// <summary>
        /// Record shown and edited in place; cmdCancel_Click and, in edit mode, cmdOk_Click and
        /// ValidateData dereference it without a null check, so Data must be set before the dialog
        /// is shown.
        /// </summary>
        private CTimeWindowData m_oTimeWindowData = null;
        /// <summary>
        /// Weekday bit mask: bit 0 is chkDayOfWeek7 (Sunday), bit 1 is chkDayOfWeek1 (Saturday),
        /// bits 2 to 6 are chkDayOfWeek2 to chkDayOfWeek6 (Monday to Friday); it is 0 when the type
        /// is All Days.
        /// </summary>
        private byte bytTypeData;
        private System.Windows.Forms.DateTimePicker ticStartTime;
        private System.Windows.Forms.DateTimePicker ticEndTime;
        private System.Windows.Forms.CheckBox chkDayOfWeek1;
        /// <summary>
        /// Null until InitalizeScreenText runs; the AllowDataEdit setter, DisplayDialog and
        /// ValidateData all read it.
        /// </summary>
        private RAMV.CResourceManger m_oResourceManger = null;
        private System.Windows.Forms.Label lblLegend;
        private System.Windows.Forms.Label lblHour;
        private System.Windows.Forms.Label lblHour1;
        private string m_sDialogHelpString = null;

        #endregion
        /************************************* Public Methods ***************************************/
        #region Constructors
        public CTimeWindowDataViewDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            //Set the forms font
            RAMV.GlobalSettings.CUtility.SetUniCodeFont(this.Controls);

           // Must run before the AllowDataEdit or Data setters, which use m_oResourceManger; it
           // also fills the combo boxes whose indexes PopulateScreenWithData relies on.
           InitalizeScreenText();
		}
        #endregion

		 #region Dispose

		/// <summary>
		/// Clean up any resources being used.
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

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblHour = new System.Windows.Forms.Label();
            this.ticStartTime = new System.Windows.Forms.DateTimePicker();
            this.chkDayOfWeek7 = new System.Windows.Forms.CheckBox();
            this.chkDayOfWeek6 = new System.Windows.Forms.CheckBox();
            this.chkDayOfWeek5 = new System.Windows.Forms.CheckBox();
            this.chkDayOfWeek4 = new System.Windows.Forms.CheckBox();
            this.chkDayOfWeek3 = new System.Windows.Forms.CheckBox();
            this.chkDayOfWeek2 = new System.Windows.Forms.CheckBox();
            this.chkDayOfWeek1 = new System.Windows.Forms.CheckBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ticEndTime = new System.Windows.Forms.DateTimePicker();
            this.lblHour1 = new System.Windows.Forms.Label();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblLegend = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblHour);
            this.groupBox1.Controls.Add(this.ticStartTime);
            this.groupBox1.Controls.Add(this.chkDayOfWeek7);
            this.groupBox1.Controls.Add(this.chkDayOfWeek6);
            this.groupBox1.Controls.Add(this.chkDayOfWeek5);
            this.groupBox1.Controls.Add(this.chkDayOfWeek4);
            this.groupBox1.Controls.Add(this.chkDayOfWeek3);
            this.groupBox1.Controls.Add(this.chkDayOfWeek2);
            this.groupBox1.Controls.Add(this.chkDayOfWeek1);
            this.groupBox1.Controls.Add(this.cmbType);
            this.groupBox1.Controls.Add(this.cmbStatus);
            this.groupBox1.Controls.Add(this.txtDescription);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ticEndTime);
            this.groupBox1.Controls.Add(this.lblHour1);
            this.groupBox1.Location = new System.Drawing.Point(10, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(403, 360);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Time Window";
            // 
            // lblHour
            // 
            this.lblHour.BackColor = System.Drawing.SystemColors.Control;
            this.lblHour.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHour.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.lblHour.Location = new System.Drawing.Point(211, 185);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(33, 18);
            this.lblHour.TabIndex = 27;
            this.lblHour.Text = "(hh:mm)";
            // 
            // ticStartTime
            // 
            this.ticStartTime.CustomFormat = "HH:mm";
            this.ticStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ticStartTime.Location = new System.Drawing.Point(134, 185);
            this.ticStartTime.Name = "ticStartTime";
            this.ticStartTime.ShowUpDown = true;
            this.ticStartTime.Size = new System.Drawing.Size(77, 22);
            this.ticStartTime.TabIndex = 8;
            this.ticStartTime.Value = new System.DateTime(2003, 7, 1, 12, 0, 0, 0);
            // 
            // chkDayOfWeek7
            // 
            this.chkDayOfWeek7.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkDayOfWeek7.Checked = true;
            this.chkDayOfWeek7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDayOfWeek7.Location = new System.Drawing.Point(67, 305);
            this.chkDayOfWeek7.Name = "chkDayOfWeek7";
            this.chkDayOfWeek7.Size = new System.Drawing.Size(39, 37);
            this.chkDayOfWeek7.TabIndex = 26;
            this.chkDayOfWeek7.Text = "Sunday";
            this.chkDayOfWeek7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDayOfWeek7.Visible = false;
            // 
            // chkDayOfWeek6
            // 
            this.chkDayOfWeek6.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkDayOfWeek6.Checked = true;
            this.chkDayOfWeek6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDayOfWeek6.Location = new System.Drawing.Point(312, 305);
            this.chkDayOfWeek6.Name = "chkDayOfWeek6";
            this.chkDayOfWeek6.Size = new System.Drawing.Size(38, 37);
            this.chkDayOfWeek6.TabIndex = 24;
            this.chkDayOfWeek6.Text = "Friday";
            this.chkDayOfWeek6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDayOfWeek6.Visible = false;
            // 
            // chkDayOfWeek5
            // 
            this.chkDayOfWeek5.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkDayOfWeek5.Checked = true;
            this.chkDayOfWeek5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDayOfWeek5.Location = new System.Drawing.Point(271, 305);
            this.chkDayOfWeek5.Name = "chkDayOfWeek5";
            this.chkDayOfWeek5.Size = new System.Drawing.Size(39, 37);
            this.chkDayOfWeek5.TabIndex = 22;
            this.chkDayOfWeek5.Text = "Thursday";
            this.chkDayOfWeek5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDayOfWeek5.Visible = false;
            // 
            // chkDayOfWeek4
            // 
            this.chkDayOfWeek4.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkDayOfWeek4.Checked = true;
            this.chkDayOfWeek4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDayOfWeek4.Location = new System.Drawing.Point(230, 305);
            this.chkDayOfWeek4.Name = "chkDayOfWeek4";
            this.chkDayOfWeek4.Size = new System.Drawing.Size(39, 37);
            this.chkDayOfWeek4.TabIndex = 20;
            this.chkDayOfWeek4.Text = "Wednesday";
            this.chkDayOfWeek4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDayOfWeek4.Visible = false;
            // 
            // chkDayOfWeek3
            // 
            this.chkDayOfWeek3.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkDayOfWeek3.Checked = true;
            this.chkDayOfWeek3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDayOfWeek3.Location = new System.Drawing.Point(190, 305);
            this.chkDayOfWeek3.Name = "chkDayOfWeek3";
            this.chkDayOfWeek3.Size = new System.Drawing.Size(38, 37);
            this.chkDayOfWeek3.TabIndex = 18;
            this.chkDayOfWeek3.Text = "Tuesday";
            this.chkDayOfWeek3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDayOfWeek3.Visible = false;
            // 
            // chkDayOfWeek2
            // 
            this.chkDayOfWeek2.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkDayOfWeek2.Checked = true;
            this.chkDayOfWeek2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDayOfWeek2.Location = new System.Drawing.Point(149, 305);
            this.chkDayOfWeek2.Name = "chkDayOfWeek2";
            this.chkDayOfWeek2.Size = new System.Drawing.Size(38, 37);
            this.chkDayOfWeek2.TabIndex = 16;
            this.chkDayOfWeek2.Text = "Monday";
            this.chkDayOfWeek2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDayOfWeek2.Visible = false;
            // 
            // chkDayOfWeek1
            // 
            this.chkDayOfWeek1.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkDayOfWeek1.Checked = true;
            this.chkDayOfWeek1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDayOfWeek1.Location = new System.Drawing.Point(108, 305);
            this.chkDayOfWeek1.Name = "chkDayOfWeek1";
            this.chkDayOfWeek1.Size = new System.Drawing.Size(38, 37);
            this.chkDayOfWeek1.TabIndex = 14;
            this.chkDayOfWeek1.Text = "Saturday";
            this.chkDayOfWeek1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDayOfWeek1.Visible = false;
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Location = new System.Drawing.Point(134, 258);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(240, 24);
            this.cmbType.TabIndex = 12;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.Location = new System.Drawing.Point(134, 148);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(240, 24);
            this.cmbStatus.TabIndex = 6;
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.Location = new System.Drawing.Point(134, 55);
            this.txtDescription.MaxLength = 7500;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(240, 83);
            this.txtDescription.TabIndex = 4;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(134, 28);
            this.txtName.MaxLength = 32;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(240, 22);
            this.txtName.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(10, 258);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(115, 19);
            this.label6.TabIndex = 11;
            this.label6.Text = "Type:";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(10, 222);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(115, 18);
            this.label5.TabIndex = 9;
            this.label5.Text = "End Time:";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.Control;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(10, 185);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(115, 18);
            this.label4.TabIndex = 7;
            this.label4.Text = "Start Time:";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(10, 148);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 18);
            this.label3.TabIndex = 5;
            this.label3.Text = "Status:";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(10, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(115, 19);
            this.label2.TabIndex = 3;
            this.label2.Text = "Description:";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Name:";
            // 
            // ticEndTime
            // 
            this.ticEndTime.CustomFormat = "HH:mm";
            this.ticEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ticEndTime.Location = new System.Drawing.Point(134, 222);
            this.ticEndTime.Name = "ticEndTime";
            this.ticEndTime.ShowUpDown = true;
            this.ticEndTime.Size = new System.Drawing.Size(77, 22);
            this.ticEndTime.TabIndex = 10;
            this.ticEndTime.Value = new System.DateTime(2003, 7, 1, 12, 0, 0, 0);
            // 
            // lblHour1
            // 
            this.lblHour1.BackColor = System.Drawing.SystemColors.Control;
            this.lblHour1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHour1.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.lblHour1.Location = new System.Drawing.Point(211, 222);
            this.lblHour1.Name = "lblHour1";
            this.lblHour1.Size = new System.Drawing.Size(33, 18);
            this.lblHour1.TabIndex = 27;
            this.lblHour1.Text = "(hh:mm)";
            // 
            // cmdEdit
            // 
            this.cmdEdit.AutoSize = true;
            this.cmdEdit.Location = new System.Drawing.Point(10, 376);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(90, 31);
            this.cmdEdit.TabIndex = 27;
            this.cmdEdit.Text = "&Edit ...";
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(223, 376);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(90, 27);
            this.cmdOk.TabIndex = 28;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(320, 376);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(90, 27);
            this.cmdCancel.TabIndex = 29;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblLegend
            // 
            this.lblLegend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLegend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLegend.Location = new System.Drawing.Point(84, 408);
            this.lblLegend.Name = "lblLegend";
            this.lblLegend.Size = new System.Drawing.Size(182, 27);
            this.lblLegend.TabIndex = 40;
            this.lblLegend.Text = "End Time Is Not Inclusive:";
            this.lblLegend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CTimeWindowDataViewDialog
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(423, 429);
            this.Controls.Add(this.lblLegend);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.groupBox1);
            this.Name = "CTimeWindowDataViewDialog";
            this.ShowInTaskbar = false;
            this.Text = "Time Window";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region Protected Methods
		/// <summary>
		/// Switches from view to edit mode. cmdEdit.Enabled is set to false, and cmdOk_Click reads
		/// that as the edit-mode marker. AllowDataEdit = true enables every input, and
		/// EnableControlsOnStatus must come after it to disable the time and type controls again
		/// when the status is Inactive.
		/// </summary>
		private void cmdEdit_Click(object sender, System.EventArgs e)
        {
            m_sDialogHelpString = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_cmdEdit_Click_Msg_81",
                "contoltrol panel > time windows > edit time window");
            HelpProvider helpProvider = new HelpProvider();
            helpProvider.HelpNamespace = CGlobalSettings.HelpNamespace;
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(this, m_sDialogHelpString);
            this.cmdEdit.Enabled = false;
            this.AllowDataEdit = true;
            // Overwrites the caption that the AllowDataEdit setter has just written.
            this.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_cmdEdit_Click_Msg_104", "Time Window") + " - " + m_oResourceManger.GetResourceString("L_LID_CANVAS_FORM_EDIT_1047","&Edit ...");
            EnableControlsOnStatus();
            this.txtName.Select();
		}

		private void cmbType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Boolean bEnableWeekDays = false;
			// Index 1 is "Weekday", the second item added in InitalizeScreenText; only then are
			// the day boxes shown. Hiding them keeps their Checked state.
			if (cmbType.SelectedIndex == 1)
			{
				bEnableWeekDays = true;
			}
			this.chkDayOfWeek1.Visible = bEnableWeekDays;
			this.chkDayOfWeek2.Visible = bEnableWeekDays;
			this.chkDayOfWeek3.Visible = bEnableWeekDays;
			this.chkDayOfWeek4.Visible = bEnableWeekDays;
			this.chkDayOfWeek5.Visible = bEnableWeekDays;
			this.chkDayOfWeek6.Visible = bEnableWeekDays;
			this.chkDayOfWeek7.Visible = bEnableWeekDays;
		}

		private void cmbStatus_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            EnableControlsOnStatus();
		}

		/// <summary>
		/// Index 1 of cmbStatus is "Active"; Inactive disables the times, the type and the visible
		/// day boxes. It ignores the edit-mode flag, so a later UpdateScreenAccess call overrides
		/// whatever it sets.
		/// </summary>
		private void EnableControlsOnStatus()
		{
			Boolean bEnable = false;
			if (cmbStatus.SelectedIndex == 1)
			{
				bEnable = true;
			}
			this.ticStartTime.Enabled = bEnable;
			this.ticEndTime.Enabled = bEnable;
			this.cmbType.Enabled = bEnable;
			// Hidden day boxes keep whatever enabled state UpdateScreenAccess gave them.
			if (this.chkDayOfWeek1.Visible == true)
			{
				this.chkDayOfWeek1.Enabled = bEnable;
				this.chkDayOfWeek2.Enabled = bEnable;
				this.chkDayOfWeek3.Enabled = bEnable;
				this.chkDayOfWeek4.Enabled = bEnable;
				this.chkDayOfWeek5.Enabled = bEnable;
				this.chkDayOfWeek6.Enabled = bEnable;
				this.chkDayOfWeek7.Enabled = bEnable;
			}
		}
        /// <summary>
        /// Item order fixes the stored values, because the selected indexes are written directly to
        /// Status and Type: status 0 is Inactive and 1 is Active; type 0 is All Days and 1 is
        /// Weekday. Reordering items changes what is saved.
        /// </summary>
        protected override void InitalizeScreenText()
        {
            m_oResourceManger = CResourceManger.GetInstance();

            this.cmbStatus.Items.Add(m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_157", "Inactive"));
            this.cmbStatus.Items.Add(m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_161", "Active"));

            // Assigning SelectedIndex raises SelectedIndexChanged, so EnableControlsOnStatus
            // already runs here and enables the time and type controls.
            this.cmbStatus.SelectedIndex = 1; //By default select active

            this.cmbType.Items.Add(m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_168", "All Days"));
            this.cmbType.Items.Add(m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_172", "Weekday"));

            this.cmbType.SelectedIndex = 0; //By default select "ALL_DAYS"


            this.cmdOk.Text = m_oResourceManger.GetResourceString("L_LID_CANVAS_FORM_OK_1033", "OK");
            this.cmdCancel.Text = m_oResourceManger.GetResourceString("LID_RESOURCE_CRESOURCEMANGER_CANCEL_4020", "&Cancel");
            this.cmdEdit.Text = m_oResourceManger.GetResourceString("LID_CDESIGNCONFIGURATIONGUIDEDIALOG_CMDEDIT_TEXT_214", "&Edit ...");


            this.groupBox1.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_182", "Time Window");
            this.label1.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_186", "Name:");
            this.label2.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_190", "Description:");
            this.label3.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_194", "Status:");
            this.label4.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_198", "Start Time:");
            this.label5.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_202", "End Time:");
            this.label6.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_206", "Type:");

            // Box numbering does not follow weekday order: box 1 is Saturday and box 7 is Sunday,
            // matching the bit layout in FormWeekDayByte and CheckWeekDay.
            this.chkDayOfWeek1.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_211", "Saturday");
            this.chkDayOfWeek2.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_215", "Monday");
            this.chkDayOfWeek3.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_219", "Tuesday");
            this.chkDayOfWeek4.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_223", "Wednesday");
            this.chkDayOfWeek5.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_227", "Thursday");
            this.chkDayOfWeek6.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_231", "Friday");
            this.chkDayOfWeek7.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_InitalizeScreenText_Msg_235", "Sunday");


            this.lblLegend.Text = m_oResourceManger.GetResourceString("LID_CTimeEventDataViewDialog_InitalizeScreenText_Msg_333", "End Time Is Not Inclusive:");
        }

        /// <summary>
        /// Chooses the F1 help keyword for the current mode, then shows the form modally centred on
        /// its parent; the call returns only after the dialog closes.
        /// </summary>
        public override void DisplayDialog()
        {
            if (this.m_bAllowDataEdit)
            {
                m_sDialogHelpString = m_oResourceManger.GetResourceString("LID_CBaseDataViewDialog_DisplayDialog_Msg_51", "control panel > time windows > edit time window");
            }
            else
            {
                m_sDialogHelpString = m_oResourceManger.GetResourceString("LID_CBaseDataViewDialog_DisplayDialog_Msg_55", "control panel > time windows > view time window");
            }

            HelpProvider helpProvider = new HelpProvider();
            helpProvider.HelpNamespace = CGlobalSettings.HelpNamespace;
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			helpProvider.SetHelpKeyword(this, m_sDialogHelpString);

            this.Icon = CGlobalSettings.GetProjectIcon();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ShowDialog(this.Parent);
        }

		public override void DestroyDialog()
		{
			this.Close();
		}
		
		#region Display data on screen
		/// <summary>
		/// A null record leaves the controls at their defaults.
		/// </summary>
		protected override void PopulateScreenWithData()
		{
			//Populate data on screen
			if (m_oTimeWindowData != null)
			{
				this.txtName.Text = m_oTimeWindowData.WindowName;
				this.txtDescription.Text = m_oTimeWindowData.Description;
                // Status and Type are used directly as combo indexes; a value outside 0..1 makes
                // ComboBox.SelectedIndex throw ArgumentOutOfRangeException.
                this.cmbStatus.SelectedIndex = m_oTimeWindowData.Status;
				this.ticStartTime.Value = m_oTimeWindowData.StartTime;
				this.ticEndTime.Value = m_oTimeWindowData.EndTime;
                // Setting this raises cmbType_SelectedIndexChanged, which shows or hides the day
                // boxes.
                this.cmbType.SelectedIndex = m_oTimeWindowData.Type;
				bytTypeData = m_oTimeWindowData.DayOfWeek;
				// The mask is decoded only for Weekday; for All Days the boxes keep their designer
				// default of all checked.
				if (cmbType.SelectedIndex == 1)
				{
					CheckWeekDay();
				}
			}
		}

		/// <summary>
		/// View mode makes the text boxes read-only, disables every other input and enables Edit;
		/// edit mode does the opposite. It enables the time controls regardless of status.
		/// </summary>
		protected override void UpdateScreenAccess()
		{
			//Update screen on basis of the screen mode
			txtName.ReadOnly = !this.m_bAllowDataEdit;
			txtDescription.ReadOnly = !this.m_bAllowDataEdit;
			cmbStatus.Enabled = this.m_bAllowDataEdit;
			ticStartTime.Enabled = this.m_bAllowDataEdit;
			ticEndTime.Enabled = this.m_bAllowDataEdit;
			cmbType.Enabled = this.m_bAllowDataEdit;
			chkDayOfWeek1.Enabled = this.m_bAllowDataEdit;
			chkDayOfWeek2.Enabled = this.m_bAllowDataEdit;
			chkDayOfWeek3.Enabled = this.m_bAllowDataEdit;
			chkDayOfWeek4.Enabled = this.m_bAllowDataEdit;
			chkDayOfWeek5.Enabled = this.m_bAllowDataEdit;
			chkDayOfWeek6.Enabled = this.m_bAllowDataEdit;
			chkDayOfWeek7.Enabled = this.m_bAllowDataEdit;
			cmdEdit.Enabled = !this.m_bAllowDataEdit;
		}
		#endregion

		#region Ok/Cancel buttons behaviour
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // A disabled Edit button means edit mode. In view mode OK only closes the dialog and
            // leaves the record unchanged.
            if (!this.cmdEdit.Enabled)
            {
                //Validate data
                if (this.ValidateData() == false)
                {
                    // DialogResult is not set, so the dialog stays open after a failed validation.
                    return;
                }

                // The name is trimmed but the description is stored as typed.
                m_oTimeWindowData.WindowName = txtName.Text.Trim();
                m_oTimeWindowData.Description = txtDescription.Text;
                m_oTimeWindowData.Status = (short)cmbStatus.SelectedIndex;
                m_oTimeWindowData.StartTime = ticStartTime.Value;
                m_oTimeWindowData.EndTime = ticEndTime.Value;
                m_oTimeWindowData.Type = (short)cmbType.SelectedIndex;

                // Must follow the Status assignment, because CalculateWeekDayValue may force
                // Status back to 0.
                this.CalculateWeekDayValue();
                m_oTimeWindowData.DayOfWeek = bytTypeData;
            }
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.OK;
        }

		/// <summary>
		/// For Weekday with no boxes checked the mask is 0, and the record is saved as Inactive
		/// even if Active was chosen. For All Days the mask is always 0.
		/// </summary>
		private void CalculateWeekDayValue()
		{
			//Set status to inactive if non of the week days are selected.
			if (cmbType.SelectedIndex == 1)
			{
				bytTypeData = FormWeekDayByte();
				if (bytTypeData == 0)
				{
					m_oTimeWindowData.Status = 0;	
				}
			}
			else
			{
				bytTypeData = 0;
			}
		}

		/// <summary>
		/// Builds the mask from seven independent checks. Example: Sunday (chkDayOfWeek7) and
		/// Monday (chkDayOfWeek2) checked give 0x01 | 0x04 = 0x05. All seven checked give 0x7F; bit
		/// 7 is never set.
		/// </summary>
		private byte FormWeekDayByte()
		{
			byte bWeekDay = 0;
			for (byte bCount = 0; bCount <= 6; bCount++)
			{
				switch (bCount)
				{
					case 0:
						if (chkDayOfWeek7.Checked)
						{
							bWeekDay = (byte)(bWeekDay | 0x01);
						}
						break;
					case 1:
						if (chkDayOfWeek1.Checked)
						{
							bWeekDay = (byte)(bWeekDay | 0x02);
						}
						break;
					case 2:
						if (chkDayOfWeek2.Checked)
						{
							bWeekDay = (byte)(bWeekDay | 0x04);
						}
						break;
					case 3:
						if (chkDayOfWeek3.Checked)
						{
							bWeekDay = (byte)(bWeekDay | 0x08);
						}
						break;
					case 4:
						if (chkDayOfWeek4.Checked)
						{
							bWeekDay = (byte)(bWeekDay | 0x10);
						}
						break;
					case 5:
						if (chkDayOfWeek5.Checked)
						{
							bWeekDay = (byte)(bWeekDay | 0x20);
						}
						break;
					case 6:
						if (chkDayOfWeek6.Checked)
						{
							bWeekDay = (byte)(bWeekDay | 0x40);
						}
						break;
				}
			}
			return bWeekDay;
		}

		/// <summary>
		/// Only the Dirty flag is touched, because record fields are written only by cmdOk_Click.
		/// The button's DialogResult.Cancel closes the form.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
            m_oTimeWindowData.Dirty = false;
		}

		/// <summary>
		/// Inverse of FormWeekDayByte. It clears every box, then tests bits 0 to 6 with a doubling
		/// mask: pass 1 tests 0x01 for Sunday, pass 2 tests 0x02 for Saturday, and pass 7 tests
		/// 0x40 for Friday. Example: 0x05 checks Sunday and Monday. Bit 7 is ignored.
		/// </summary>
		private void CheckWeekDay()
		{
			int iWeekDayCheck = 0x01;
			chkDayOfWeek1.Checked = false;
			chkDayOfWeek2.Checked = false;
			chkDayOfWeek3.Checked = false;
			chkDayOfWeek4.Checked = false;
			chkDayOfWeek5.Checked = false;
			chkDayOfWeek6.Checked = false;
			chkDayOfWeek7.Checked = false;
			for (byte bCount = 1; bCount <= 7; bCount++)
			{
				byte temp = (byte)(bytTypeData & iWeekDayCheck);
				// temp is already computed, so doubling here prepares the mask for the next pass.
				iWeekDayCheck = iWeekDayCheck * 2;
				if (temp != 0)
				{
					switch (bCount)
					{
						case 1:
							chkDayOfWeek7.Checked = true;
							break;
						case 2:
							chkDayOfWeek1.Checked = true;
							break;
						case 3:
							chkDayOfWeek2.Checked = true;
							break;
						case 4:
							chkDayOfWeek3.Checked = true;
							break;
						case 5:
							chkDayOfWeek4.Checked = true;
							break;
						case 6:
							chkDayOfWeek5.Checked = true;
							break;
						case 7:
							chkDayOfWeek6.Checked = true;
							break;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Shows any failure through CErrorLog and returns false. Only RAMVGeneralException is
		/// caught; other exceptions propagate to the caller.
		/// </summary>
		private Boolean ValidateData()
		{
            try
            {
                // Writes the converted name back into the text box, so the user sees the converted
                // text.
                txtName.Text = CUtility.ConvertSpecialChars(txtName.Text);
                //Validate Name
                if (txtName.Text.Trim() == "")
                {
                    throw new RAMVGeneralException(m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_ValidateData_Msg_510", "Name cannot be empty."));
                }
                //Validate Name does not exist
                if ((txtName.Text.Trim().ToUpper() != m_oTimeWindowData.WindowName.ToUpper()) && (!(CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.TimeWindow, txtName.Text.Trim()))))
                {
                    throw new RAMVGeneralException(m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_ValidateData_Msg_515", "Name already exists in database."));
                }

                return true;
            }
            catch (RAMVGeneralException ex)
            {
                CErrorLog.GetInstance().ShowMessage(ex);
                return false;
            }
		}
		#endregion

        #region Public Properties
        /// <summary>
        /// The setter updates the caption and calls UpdateScreenAccess; it needs m_oResourceManger,
        /// which the constructor loads.
        /// </summary>
        public override Boolean AllowDataEdit
        {
            get
            {
                return m_bAllowDataEdit;
            }
            set
            {
                m_bAllowDataEdit = value;
                if (this.m_bAllowDataEdit == true)
                {
                    this.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_cmdEdit_Click_Msg_104", "Time Window") + " - " + m_oResourceManger.GetResourceString("L_LID_EDITFORM_CAPTION_1054","Edit");
                }
                else
                {
                    this.Text = m_oResourceManger.GetResourceString("LID_CTimeWindowDataViewDialog_cmdEdit_Click_Msg_104", "Time Window") + " - " + m_oResourceManger.GetResourceString("L_LID_VIEWFORM_CAPTION_1055","View");
                }
                UpdateScreenAccess();
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other type. Null is accepted and leaves the
        /// controls unchanged. The getter returns the same object that cmdOk_Click edits in place.
        /// </summary>
        public override object Data
        {
            set
            {
                m_oTimeWindowData = (CTimeWindowData)value;
                PopulateScreenWithData();
            }
            get
            {
                return m_oTimeWindowData;
            }
        }
        #endregion

    }
}
