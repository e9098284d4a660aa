/*
 * A modal dialog for editing an automatic call-in schedule: start and stop times, a frequency, a
 * day of the week, a day of the month and a minute spacing. Callers set the public properties,
 * then call DisplayDialog, which localizes the text, fills the combo boxes and applies the pending
 * combo indexes before showing the form; afterwards they read the same properties back. Frequency
 * and DayOfTheWeek are split between a stored field, written by the setter, and the combo's
 * SelectedIndex, read by the getter, so they must be set before DisplayDialog and read after it.
 * The time, day-of-month and spacing properties talk to their controls directly and work at any
 * time after construction.
 */
using RAMV.GlobalSettings;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RAMV
{
	/// <summary>
	/// Summary description for CEzAutomaticCallinSettings.
	/// </summary>	
	public partial class CEzAutomaticCallInSettings : Form
	{
		#region Private Members

		/// <summary>
		/// Assigned in InitalizeScreenText and reused by the three Load methods it calls, which
		/// need it to be set first.
		/// </summary>
		private CResourceManger		m_oResourceManger;
		/// <summary>
		/// Pending combo index for the frequency list: 0 to 3 map to daily, weekly, monthly and
		/// custom, in the order LoadCallInFrequency adds them. It reaches cmbFrequency only inside
		/// DisplayDialog.
		/// </summary>
		private int				m_nFrequency;
		/// <summary>
		/// Pending index for cmbMethod, 0 for modem and 1 for phone/IP address, applied in
		/// DisplayDialog even though the method combo and its label start hidden.
		/// </summary>
		private int				m_nMethod;
		/// <summary>
		/// Pending index into cmbDayOfTheWeek, 0 for Sunday through 6 for Saturday.
		/// </summary>
		private int				m_nDayOfTheWeek;
		#endregion
		#region Private Controls

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.NumericUpDown udMinuteSpacing;
		private System.Windows.Forms.Label lblMinuteSpacing;
		private System.Windows.Forms.Label lblDayOfTheWeek;
		private System.Windows.Forms.DateTimePicker dTPStopTime;
		private System.Windows.Forms.DateTimePicker dTPStartTime;
		private System.Windows.Forms.Label lblStopTime;
		private System.Windows.Forms.Label lblStartTime;
		private System.Windows.Forms.ComboBox cmbDayOfTheWeek;
		private System.Windows.Forms.Label lblDayOfTheMonth;
		private System.Windows.Forms.ComboBox cmbMethod;
		private System.Windows.Forms.Label lblMethod;
		private System.Windows.Forms.GroupBox grpAutomaticCallIn;
		private System.Windows.Forms.Label lblPhoneIPAddress;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.ComboBox cmbFrequency;
		private System.Windows.Forms.Label lblFrequency;
		private System.Windows.Forms.NumericUpDown udDayOfTheMonth;
		private System.Windows.Forms.Label lblHour1;
		private System.Windows.Forms.Label lblHour;
		#endregion
		#region CTOR DTOR

		/// <summary>
		/// Creates the call-out settings dialog.
		/// </summary>
		public CEzAutomaticCallInSettings()
		{		
			InitializeComponent();			
		}
		
		#endregion

		private void lblDialOutWeek_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Handles the auto scheduler for the client.
		/// </summary>
		public DialogResult DisplayDialog()
		{
			CUtility.SetUniCodeFont(this.Controls);
			CResourceManger oResourceManger = CResourceManger.GetInstance();
			// Must run before the SelectedIndex assignments below, because the combos start empty
			// and setting SelectedIndex to 0 or more on an empty ComboBox throws
			// ArgumentOutOfRangeException. Each call appends the items again without clearing
			// them.
			InitalizeScreenText();
			this.Icon = CGlobalSettings.GetProjectIcon();

            HelpProvider helpProvider = new HelpProvider();
            helpProvider.HelpNamespace = CGlobalSettings.HelpNamespace;
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			// The help keyword is itself looked up through the resource manager, so F1 opens a
			// localized topic in the help file named by HelpNamespace.
			helpProvider.SetHelpKeyword(this, oResourceManger.GetResourceString((string)ReleaseTimeCalinSettings.FunctionLookUp, (string)ReleaseTimeCalinSettings.TopicLookUp));

			// A field left at its default of 0 selects the first entry, and -1 leaves the combo
			// with no selection.
			this.cmbFrequency.SelectedIndex = m_nFrequency;
			// The handler is detached while the stored method index is applied, so this
			// programmatic selection does not raise cmbMethod_SelectedIndexChanged; it is then
			// reattached for changes the user makes.
			this.cmbMethod.SelectedIndexChanged -= new EventHandler(this.cmbMethod_SelectedIndexChanged);
			this.cmbMethod.SelectedIndex = m_nMethod;
			this.cmbMethod.SelectedIndexChanged += new EventHandler(this.cmbMethod_SelectedIndexChanged);
			this.cmbDayOfTheWeek.SelectedIndex = m_nDayOfTheWeek;

			// Blocks until btnOk_Click sets DialogResult.OK, or until the Cancel button or Esc
			// produces DialogResult.Cancel.
			return this.ShowDialog(this.Parent);
		}

		/// <summary>
		/// Sets the screen text for this dialog
		/// </summary>
		/// <returns></returns>
		private void InitalizeScreenText()
		{
			m_oResourceManger = CResourceManger.GetInstance();			
			this.grpAutomaticCallIn.Text = m_oResourceManger.GetResourceString(ControlText.GROUP_AUTOMATIC_CALLOUT, ControlText.GROUP_AUTOMATIC_CALLOUT_DEF);
			this.Text = m_oResourceManger.GetResourceString(DialogText.AUTO_CALLOUT_CONFIG_CAPTION, DialogText.AUTO_CALLOUT_CONFIG_CAPTION_DEF);			
			this.lblStartTime.Text = m_oResourceManger.GetResourceString(ControlText.LABEL_START_TIME, ControlText.LABEL_START_TIME_DEF);
			this.lblStopTime.Text = m_oResourceManger.GetResourceString(ControlText.LABEL_STOP_TIME, ControlText.LABEL_STOP_TIME_DEF);
			this.lblFrequency.Text = m_oResourceManger.GetResourceString(ControlText.LBL_FREQUENCY, ControlText.LBL_FREQUENCY_DEF);
			this.lblDayOfTheWeek.Text = m_oResourceManger.GetResourceString(ControlText.LABEL_DAY_OF_THE_WEEK, ControlText.LABEL_DAY_OF_THE_WEEK_DEF);
			this.lblDayOfTheMonth.Text = m_oResourceManger.GetResourceString(ControlText.LABEL_DAY_OF_THE_MONTH, ControlText.LABEL_DAY_OF_THE_MONTH_DEF);
			this.lblMethod.Text = m_oResourceManger.GetResourceString(ControlText.LABEL_CALLOUT_METHOD, ControlText.LABEL_CALLOUT_METHOD_DEF);
			this.lblPhoneIPAddress.Text = m_oResourceManger.GetResourceString(ControlText.LABEL_PHONE_IP_ADDRESS, ControlText.LABEL_PHONE_IP_ADDRESS_DEF);
			this.lblMinuteSpacing.Text = m_oResourceManger.GetResourceString(ControlText.LABEL_MINUTE_SPACING, ControlText.LABEL_MINUTE_SPACING_DEF);
			this.btnOk.Text = m_oResourceManger.GetResourceString(ControlText.BUTTON_OK, ControlText.BUTTON_OK_DEF);
			this.btnCancel.Text = m_oResourceManger.GetResourceString(ControlText.BUTTON_CANCEL, ControlText.BUTTON_CANCEL_DEF);
			LoadCallInFrequency();
			LoadDayOfTheWeek();
			LoadCallInMethod();
		}
		/// <summary>
		/// Loads the call-in frequency options into this combo box.
		/// </summary>
		private void LoadCallInFrequency()
		{			
			cmbFrequency.Items.Add(m_oResourceManger.GetResourceString(ControlText.COMBOBOX_DAILY,ControlText.COMBOBOX_DAILY_DEF));
			cmbFrequency.Items.Add(m_oResourceManger.GetResourceString(ControlText.COMBOBOX_WEEKLY,ControlText.COMBOBOX_WEEKLY_DEF));
			cmbFrequency.Items.Add(m_oResourceManger.GetResourceString(ControlText.COMBOBOX_MONTHLY,ControlText.COMBOBOX_MONTHLY_DEF));
			cmbFrequency.Items.Add(m_oResourceManger.GetResourceString(ControlText.COMBOBOX_CUSTOM,ControlText.COMBOBOX_CUSTOM_DEF));
		}
		/// <summary>
		/// Loads the day of the week options for this client if the call-in frequency is weekly.
		/// </summary>
		private void LoadDayOfTheWeek()
		{
			cmbDayOfTheWeek.Items.Add(m_oResourceManger.GetResourceString(ControlText.COMBOBOX_SUNDAY,ControlText.COMBOBOX_SUNDAY_DEF));
			cmbDayOfTheWeek.Items.Add(m_oResourceManger.GetResourceString(ControlText.COMBOBOX_MONDAY,ControlText.COMBOBOX_MONDAY_DEF));
			cmbDayOfTheWeek.Items.Add(m_oResourceManger.GetResourceString(ControlText.COMBOBOX_TUESDAY,ControlText.COMBOBOX_TUESDAY_DEF));
			cmbDayOfTheWeek.Items.Add(m_oResourceManger.GetResourceString(ControlText.COMBOBOX_WEDNESDAY,ControlText.COMBOBOX_WEDNESDAY_DEF));
			cmbDayOfTheWeek.Items.Add(m_oResourceManger.GetResourceString(ControlText.COMBOBOX_THURSDAY,ControlText.COMBOBOX_THURSDAY_DEF));
			cmbDayOfTheWeek.Items.Add(m_oResourceManger.GetResourceString(ControlText.COMBOBOX_FRIDAY,ControlText.COMBOBOX_FRIDAY_DEF));
			cmbDayOfTheWeek.Items.Add(m_oResourceManger.GetResourceString(ControlText.COMBOBOX_SATURDAY,ControlText.COMBOBOX_SATURDAY_DEF));
		}
		/// <summary>
		/// Loads the call-in method options into this combo box.
		/// </summary>
		private void LoadCallInMethod()
		{
			cmbMethod.Items.Add(m_oResourceManger.GetResourceString(ControlText.COMBOBOX_MODEM,ControlText.COMBOBOX_MODEM_DEF));
			cmbMethod.Items.Add(m_oResourceManger.GetResourceString(ControlText.COMBOBOX_PHONE_IP_ADDRESS,ControlText.COMBOBOX_PHONE_IP_ADDRESS_DEF));
		}


		private void lblDayOfTheWeek_Click(object sender, System.EventArgs e)
		{
		
		}

		private void cmbDayOfTheWeek_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		#region Public Properties

		/// <summary>
		/// Gets/Sets the frequency at which this client calls into the server.
		/// </summary>
		public int Frequency
		{
			get
			{
				// Reads the combo rather than m_nFrequency, so it returns -1 before DisplayDialog
				// has filled and selected the list, and returns the user's choice after the dialog
				// closes.
				return cmbFrequency.SelectedIndex;
			}
			set
			{
				// Only stored here, and DisplayDialog copies it into the combo.
				m_nFrequency = value;
			}
		}

		/// <summary>
		/// Gets/Sets the start time at which this client calls into the server.
		/// </summary>
		public string StartTime
		{
			get
			{
				// The "0" format does not pad, so 09:05 comes back as "9:5" and 14:30 as "14:30".
				return (dTPStartTime.Value.Hour.ToString("0") + ":" + dTPStartTime.Value.Minute.ToString("0"));
			}
			set
			{
				// DateTime.Parse throws FormatException on text it cannot read. Only the hour and
				// minute show, because the picker's custom format is HH:mm.
				dTPStartTime.Value = DateTime.Parse(value);
			}
		}

		/// <summary>
		/// Gets/Sets the stop time at which which this client last calls into the server for the day.
		/// </summary>
		public string StopTime
		{
			get
			{
				return (dTPStopTime.Value.Hour.ToString("0") + ":" + dTPStopTime.Value.Minute.ToString("0"));
			}
			set
			{
				dTPStopTime.Value = DateTime.Parse(value);
			}
		}

		/// <summary>
		/// Gets/Sets the day of the week at which this client called into the server if it is set to call weekly.
		/// </summary>
		public int DayOfTheWeek
		{
			get
			{
				// Returns -1 until DisplayDialog has run, for the same reason as Frequency.
				return cmbDayOfTheWeek.SelectedIndex;
			}
			set
			{
				m_nDayOfTheWeek = value;
			}
		}

		/// <summary>
		/// Gets/Sets the day of the month at which this client called into the server if it is set to call monthly. 
		/// </summary>
		public int DayOfTheMonth
		{
			get
			{
				// InitializeComponent limits the control to 1 through 28, so the chosen day exists
				// in every month.
				return Convert.ToInt32(udDayOfTheMonth.Value);
			}
			set
			{
				// NumericUpDown throws ArgumentOutOfRangeException for values outside 1 to 28.
				udDayOfTheMonth.Value = value;
			}
		}

		/// <summary>
		/// Gets/Sets the amount of time in between call-ins for this client if it is set to call at a custom frequency.
		/// </summary>
		public int MinuteSpacing
		{
			get
			{
				// Minimum is set to 1 and the NumericUpDown default Maximum of 100 applies, so
				// results range from 1 to 100.
				return Convert.ToInt32(this.udMinuteSpacing.Value);
			}
			set
			{
				// A value outside that range throws ArgumentOutOfRangeException.
				this.udMinuteSpacing.Value = value;
			}
		}

		#endregion

		#region Button Handlers

		/// <summary>
		/// Validates the entered data and closes the dialog when it is valid.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// btnOk has no DialogResult of its own, so the form closes only through the
			// assignments here.
			if(ValidateData())
			{
				DialogResult = DialogResult.OK;
				return;
			}
			// None keeps the modal dialog open so the user can change the input.
			DialogResult = DialogResult.None;
			return;
		}
		
		#endregion

		#region Validation

		/// <summary>
		/// This method validates the data before it is passed to the widget
		/// implementation.
		/// </summary>
		private bool ValidateData()
		{
			// Returns true for every input, so OK always closes the dialog.
			return true;
		}
		
		#endregion

		private void cmbMethod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Returns true when sPattern matches nowhere in strTextEntry, so the pattern describes
		/// text that is not allowed: with "[^0-9]", "123" gives true and "12a" gives false.
		/// </summary>
		private bool IsTextValidated(string strTextEntry, string sPattern)
		{
			//validate against pattern			
			System.Text.RegularExpressions.Regex oReg = new System.Text.RegularExpressions.Regex(sPattern);
			return (!oReg.IsMatch(strTextEntry));
		}		
		#region Designer

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not when called from the
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}				
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.udMinuteSpacing = new System.Windows.Forms.NumericUpDown();
			this.lblMinuteSpacing = new System.Windows.Forms.Label();
			this.lblDayOfTheWeek = new System.Windows.Forms.Label();
			this.dTPStopTime = new System.Windows.Forms.DateTimePicker();
			this.dTPStartTime = new System.Windows.Forms.DateTimePicker();
			this.lblStopTime = new System.Windows.Forms.Label();
			this.lblStartTime = new System.Windows.Forms.Label();
			this.cmbDayOfTheWeek = new System.Windows.Forms.ComboBox();
			this.lblDayOfTheMonth = new System.Windows.Forms.Label();
			this.cmbMethod = new System.Windows.Forms.ComboBox();
			this.lblMethod = new System.Windows.Forms.Label();
			this.grpAutomaticCallIn = new System.Windows.Forms.GroupBox();
			this.lblHour1 = new System.Windows.Forms.Label();
			this.lblHour = new System.Windows.Forms.Label();
			this.cmbFrequency = new System.Windows.Forms.ComboBox();
			this.udDayOfTheMonth = new System.Windows.Forms.NumericUpDown();
			this.lblFrequency = new System.Windows.Forms.Label();
			this.lblPhoneIPAddress = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.udMinuteSpacing)).BeginInit();
			this.grpAutomaticCallIn.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udDayOfTheMonth)).BeginInit();
			this.SuspendLayout();
			// 
			// udMinuteSpacing
			// 
			this.udMinuteSpacing.BackColor = System.Drawing.SystemColors.Window;
			this.udMinuteSpacing.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.udMinuteSpacing.Location = new System.Drawing.Point(216, 177);
			this.udMinuteSpacing.Minimum = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.udMinuteSpacing.Name = "udMinuteSpacing";
			this.udMinuteSpacing.Size = new System.Drawing.Size(71, 20);
			this.udMinuteSpacing.TabIndex = 2;
			this.udMinuteSpacing.Value = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			// 
			// lblMinuteSpacing
			// 
			this.lblMinuteSpacing.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMinuteSpacing.Location = new System.Drawing.Point(20, 177);
			this.lblMinuteSpacing.Name = "lblMinuteSpacing";
			this.lblMinuteSpacing.Size = new System.Drawing.Size(192, 24);
			this.lblMinuteSpacing.TabIndex = 1;
			this.lblMinuteSpacing.Text = "Minute spacing";
			this.lblMinuteSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDayOfTheWeek
			// 
			this.lblDayOfTheWeek.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDayOfTheWeek.Location = new System.Drawing.Point(12, 97);
			this.lblDayOfTheWeek.Name = "lblDayOfTheWeek";
			this.lblDayOfTheWeek.Size = new System.Drawing.Size(192, 24);
			this.lblDayOfTheWeek.TabIndex = 8;
			this.lblDayOfTheWeek.Text = "Day of the week";
			this.lblDayOfTheWeek.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDayOfTheWeek.Click += new System.EventHandler(this.lblDayOfTheWeek_Click);
			// 
			// dTPStopTime
			// 
			this.dTPStopTime.CustomFormat = "HH:mm  ";
			this.dTPStopTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dTPStopTime.Location = new System.Drawing.Point(210, 44);
			this.dTPStopTime.Name = "dTPStopTime";
			this.dTPStopTime.ShowUpDown = true;
			this.dTPStopTime.Size = new System.Drawing.Size(71, 20);
			this.dTPStopTime.TabIndex = 4;
			this.dTPStopTime.Value = new System.DateTime(2006, 8, 25, 12, 0, 0, 0);
			// 
			// dTPStartTime
			// 
			this.dTPStartTime.CustomFormat = "HH:mm  ";
			this.dTPStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dTPStartTime.Location = new System.Drawing.Point(210, 18);
			this.dTPStartTime.Name = "dTPStartTime";
			this.dTPStartTime.ShowUpDown = true;
			this.dTPStartTime.Size = new System.Drawing.Size(70, 20);
			this.dTPStartTime.TabIndex = 1;
			this.dTPStartTime.Value = new System.DateTime(2006, 8, 25, 12, 0, 0, 0);
			// 
			// lblStopTime
			// 
			this.lblStopTime.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStopTime.Location = new System.Drawing.Point(12, 40);
			this.lblStopTime.Name = "lblStopTime";
			this.lblStopTime.Size = new System.Drawing.Size(192, 24);
			this.lblStopTime.TabIndex = 3;
			this.lblStopTime.Text = "Stop time";
			this.lblStopTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblStartTime
			// 
			this.lblStartTime.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStartTime.Location = new System.Drawing.Point(12, 16);
			this.lblStartTime.Name = "lblStartTime";
			this.lblStartTime.Size = new System.Drawing.Size(192, 24);
			this.lblStartTime.TabIndex = 0;
			this.lblStartTime.Text = "Start time";
			this.lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbDayOfTheWeek
			// 
			this.cmbDayOfTheWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDayOfTheWeek.Location = new System.Drawing.Point(210, 97);
			this.cmbDayOfTheWeek.Name = "cmbDayOfTheWeek";
			this.cmbDayOfTheWeek.Size = new System.Drawing.Size(234, 21);
			this.cmbDayOfTheWeek.TabIndex = 9;
			this.cmbDayOfTheWeek.SelectedIndexChanged += new System.EventHandler(this.cmbDayOfTheWeek_SelectedIndexChanged);
			// 
			// lblDayOfTheMonth
			// 
			this.lblDayOfTheMonth.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDayOfTheMonth.Location = new System.Drawing.Point(12, 124);
			this.lblDayOfTheMonth.Name = "lblDayOfTheMonth";
			this.lblDayOfTheMonth.Size = new System.Drawing.Size(192, 24);
			this.lblDayOfTheMonth.TabIndex = 10;
			this.lblDayOfTheMonth.Text = "Day of the month";
			this.lblDayOfTheMonth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDayOfTheMonth.Click += new System.EventHandler(this.lblDialOutWeek_Click);
			// 
			// cmbMethod
			// 
			this.cmbMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMethod.Location = new System.Drawing.Point(209, 177);
			this.cmbMethod.Name = "cmbMethod";
			this.cmbMethod.Size = new System.Drawing.Size(234, 21);
			this.cmbMethod.TabIndex = 13;
			this.cmbMethod.Visible = false;
			this.cmbMethod.SelectedIndexChanged += new System.EventHandler(this.cmbMethod_SelectedIndexChanged);
			// 
			// lblMethod
			// 
			this.lblMethod.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMethod.Location = new System.Drawing.Point(12, 151);
			this.lblMethod.Name = "lblMethod";
			this.lblMethod.Size = new System.Drawing.Size(192, 24);
			this.lblMethod.TabIndex = 12;
			this.lblMethod.Text = "Callout method";
			this.lblMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblMethod.Visible = false;
			this.lblMethod.Click += new System.EventHandler(this.lblDialOutWeek_Click);
			// 
			// grpAutomaticCallIn
			// 
			this.grpAutomaticCallIn.Controls.Add(this.lblHour1);
			this.grpAutomaticCallIn.Controls.Add(this.lblHour);
			this.grpAutomaticCallIn.Controls.Add(this.cmbFrequency);
			this.grpAutomaticCallIn.Controls.Add(this.udDayOfTheMonth);
			this.grpAutomaticCallIn.Controls.Add(this.cmbDayOfTheWeek);
			this.grpAutomaticCallIn.Controls.Add(this.lblFrequency);
			this.grpAutomaticCallIn.Controls.Add(this.lblDayOfTheMonth);
			this.grpAutomaticCallIn.Controls.Add(this.lblDayOfTheWeek);
			this.grpAutomaticCallIn.Controls.Add(this.dTPStopTime);
			this.grpAutomaticCallIn.Controls.Add(this.dTPStartTime);
			this.grpAutomaticCallIn.Controls.Add(this.lblStopTime);
			this.grpAutomaticCallIn.Controls.Add(this.lblStartTime);
			this.grpAutomaticCallIn.Controls.Add(this.cmbMethod);
			this.grpAutomaticCallIn.Controls.Add(this.lblPhoneIPAddress);
			this.grpAutomaticCallIn.Controls.Add(this.lblMethod);
			this.grpAutomaticCallIn.Location = new System.Drawing.Point(9, 12);
			this.grpAutomaticCallIn.Name = "grpAutomaticCallIn";
			this.grpAutomaticCallIn.Size = new System.Drawing.Size(450, 159);
			this.grpAutomaticCallIn.TabIndex = 0;
			this.grpAutomaticCallIn.TabStop = false;
			this.grpAutomaticCallIn.Text = "Automatic Callout";
			// 
			// lblHour1
			// 
			this.lblHour1.BackColor = System.Drawing.SystemColors.Control;
			this.lblHour1.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHour1.ForeColor = System.Drawing.SystemColors.InactiveCaption;
			this.lblHour1.Location = new System.Drawing.Point(286, 38);
			this.lblHour1.Name = "lblHour1";
			this.lblHour1.Size = new System.Drawing.Size(75, 24);
			this.lblHour1.TabIndex = 5;
			this.lblHour1.Text = "24hr. clock";
			// 
			// lblHour
			// 
			this.lblHour.BackColor = System.Drawing.SystemColors.Control;
			this.lblHour.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHour.ForeColor = System.Drawing.SystemColors.InactiveCaption;
			this.lblHour.Location = new System.Drawing.Point(286, 14);
			this.lblHour.Name = "lblHour";
			this.lblHour.Size = new System.Drawing.Size(75, 24);
			this.lblHour.TabIndex = 2;
			this.lblHour.Text = "24hr. clock";
			// 
			// cmbFrequency
			// 
			this.cmbFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFrequency.Location = new System.Drawing.Point(210, 70);
			this.cmbFrequency.Name = "cmbFrequency";
			this.cmbFrequency.Size = new System.Drawing.Size(234, 21);
			this.cmbFrequency.TabIndex = 7;
			// 
			// udDayOfTheMonth
			// 
			this.udDayOfTheMonth.BackColor = System.Drawing.SystemColors.Window;
			this.udDayOfTheMonth.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.udDayOfTheMonth.Location = new System.Drawing.Point(209, 124);
			this.udDayOfTheMonth.Maximum = new System.Decimal(new int[] {
																			28,
																			0,
																			0,
																			0});
			this.udDayOfTheMonth.Minimum = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.udDayOfTheMonth.Name = "udDayOfTheMonth";
			this.udDayOfTheMonth.Size = new System.Drawing.Size(71, 20);
			this.udDayOfTheMonth.TabIndex = 11;
			this.udDayOfTheMonth.Value = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			// 
			// lblFrequency
			// 
			this.lblFrequency.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFrequency.Location = new System.Drawing.Point(12, 70);
			this.lblFrequency.Name = "lblFrequency";
			this.lblFrequency.Size = new System.Drawing.Size(192, 24);
			this.lblFrequency.TabIndex = 6;
			this.lblFrequency.Text = "Frequency";
			this.lblFrequency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPhoneIPAddress
			// 
			this.lblPhoneIPAddress.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPhoneIPAddress.Location = new System.Drawing.Point(12, 178);
			this.lblPhoneIPAddress.Name = "lblPhoneIPAddress";
			this.lblPhoneIPAddress.Size = new System.Drawing.Size(192, 24);
			this.lblPhoneIPAddress.TabIndex = 14;
			this.lblPhoneIPAddress.Text = "Phone IP Address";
			this.lblPhoneIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPhoneIPAddress.Visible = false;
			this.lblPhoneIPAddress.Click += new System.EventHandler(this.lblDialOutWeek_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(378, 206);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOk.Location = new System.Drawing.Point(292, 206);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// CEzAutomaticCallInSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(461, 236);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.grpAutomaticCallIn);
			this.Controls.Add(this.udMinuteSpacing);
			this.Controls.Add(this.lblMinuteSpacing);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CEzAutomaticCallInSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Callout Configuration";
			((System.ComponentModel.ISupportInitialize)(this.udMinuteSpacing)).EndInit();
			this.grpAutomaticCallIn.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udDayOfTheMonth)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		#endregion
	}
}
