/*
 * Shows a modal Locate form where the user picks a field, a match condition, a search scope and a
 * value to look for in grid data. The caller sets TableName first, because FieldLists and
 * SearchCriteria read it. It then fills FieldLists, LocateActualFields, MatchConditions,
 * SearchCriteria and GridData, and calls DisplayDialog, which restores the last selections for
 * that table, shows the form and stores the selections again. Choosing a search field builds an
 * autocomplete list from the grid rows. Opening the value drop-down fills its items from the grid,
 * or for a set of special fields from tables fetched through CDatabaseManager. The Advance button
 * opens an AdvanceLocate dialog and copies its choices into public fields that the caller reads
 * after the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using RAMV.DataBaseManager;

namespace RAMV
{
	public class CLocateDialog :  Form
	{
		private System.Windows.Forms.Button		btnLocate;
		private System.Windows.Forms.Button		btnClose;
		private System.Windows.Forms.Label		lblLocateWhat;
		private System.Windows.Forms.ComboBox	cboLocateWhat;
		private System.Windows.Forms.Label		lblSearchIn;
		private System.Windows.Forms.ComboBox	cmbSearchIn;
		private System.Windows.Forms.Label		lblMatchIf;
		private System.Windows.Forms.ComboBox	cmbMatchIf;
		private System.ComponentModel.Container	components;

		#region<Member Variables

		/// <summary>
		/// Shared resource manager, used for captions and for the display strings that some
		/// handlers compare against the selected field.
		/// </summary>
		CResourceManger	m_oResourceManger=CResourceManger.GetInstance();
		/// <summary>
		/// Full field list set through LocateActualFields, including entries whose LocateDisplay is
		/// false; cmbSearchIn holds only the displayable ones plus any extra entries.
		/// </summary>
		ArrayList		m_oActualFields;
		/// <summary>
		/// Rows whose column values become drop-down items and autocomplete suggestions for
		/// ordinary fields; replaced through GridData.
		/// </summary>
		System.Data.DataTable m_oGridData = new System.Data.DataTable();
		/// <summary>
		/// Data handed to the AdvanceLocate dialog; set through Locate_GridData and kept separate
		/// from m_oGridData.
		/// </summary>
		System.Data.DataTable LocteGridData = new System.Data.DataTable();
		/// <summary>
		/// Table name with its last five characters removed by the TableName setter; also the key
		/// prefix under which the selections are saved.
		/// </summary>
		string m_sTableName                 = string.Empty;
		private System.Windows.Forms.ComboBox cmbSearchFrom;
		private System.Windows.Forms.Label lblSearchFrom;
		public System.Windows.Forms.Button cmdAdvance;
		/// <summary>
		/// Set to false when Advance is clicked and to true only when the advanced dialog returns
		/// OK.
		/// </summary>
		public bool m_bAdvancedSearch;
		/// <summary>
		/// Set to true after the advanced dialog closes and to false by the Close button, so the
		/// caller can tell how the form was left.
		/// </summary>
		public bool m_bShowLocate;
		/// <summary>
		/// Copied from the advanced dialog's m_bLocateButtonOfAdvanced after it returns either OK
		/// or Cancel.
		/// </summary>
		public bool m_bLocateOfAdvceCliked;

		#endregion

		/// <summary>
		/// Copy of the advanced dialog's selections, filled field by field in cmdAdvance_Click when
		/// that dialog returns OK.
		/// </summary>
		public struct AdvanceOptions
		{

			public string A_LocateWhat;
			public string A_PanelName;
			public string A_AccountNo;
			public string A_PanelType;
			public string A_MatchIf;
			public string A_SearchFrom;
			public int    A_SearchCriterio;
			public short  A_MatchIfIndex;
			public short  A_LocateWhatLength ;

		}

		/// <summary>
		/// A value-type field, so cmdAdvance_Click writes into it in place; its contents stay as
		/// they were when the advanced dialog is cancelled.
		/// </summary>
		public AdvanceOptions m_sAdvanceOptions;
		public AdvanceLocate m_oAdvanceLocate;

		/// <summary>
		/// Suggestion source attached to cboLocateWhat on Load and refilled whenever the search
		/// field changes; the same instance is kept for the life of the form.
		/// </summary>
		System.Windows.Forms.AutoCompleteStringCollection autoCompleteCol = new System.Windows.Forms.AutoCompleteStringCollection();

		public CLocateDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container when disposing is true and then lets the base Form
		/// release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds and lays out the controls. btnLocate and btnClose carry DialogResult OK and
		/// Cancel, so either one closes the modal form with that result, and AcceptButton and
		/// CancelButton map Enter and Escape to them. cboLocateWhat is sorted, so its items appear
		/// in alphabetical order whatever order they are added in.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblLocateWhat = new System.Windows.Forms.Label();
            this.lblSearchIn = new System.Windows.Forms.Label();
            this.lblMatchIf = new System.Windows.Forms.Label();
            this.btnLocate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.cboLocateWhat = new System.Windows.Forms.ComboBox();
            this.cmbSearchIn = new System.Windows.Forms.ComboBox();
            this.cmbMatchIf = new System.Windows.Forms.ComboBox();
            this.cmbSearchFrom = new System.Windows.Forms.ComboBox();
            this.lblSearchFrom = new System.Windows.Forms.Label();
            this.cmdAdvance = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLocateWhat
            // 
            this.lblLocateWhat.Location = new System.Drawing.Point(12, 48);
            this.lblLocateWhat.Name = "lblLocateWhat";
            this.lblLocateWhat.Size = new System.Drawing.Size(160, 23);
            this.lblLocateWhat.TabIndex = 0;
            this.lblLocateWhat.Text = "&Locate:";
            // 
            // lblSearchIn
            // 
            this.lblSearchIn.Location = new System.Drawing.Point(12, 16);
            this.lblSearchIn.Name = "lblSearchIn";
            this.lblSearchIn.Size = new System.Drawing.Size(160, 23);
            this.lblSearchIn.TabIndex = 9;
            this.lblSearchIn.Text = "Search &in field:";
            // 
            // lblMatchIf
            // 
            this.lblMatchIf.Location = new System.Drawing.Point(12, 80);
            this.lblMatchIf.Name = "lblMatchIf";
            this.lblMatchIf.Size = new System.Drawing.Size(160, 24);
            this.lblMatchIf.TabIndex = 2;
            this.lblMatchIf.Text = "Match if:";
            // 
            // btnLocate
            // 
            this.btnLocate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnLocate.Location = new System.Drawing.Point(461, 16);
            this.btnLocate.Name = "btnLocate";
            this.btnLocate.Size = new System.Drawing.Size(75, 23);
            this.btnLocate.TabIndex = 6;
            this.btnLocate.Text = "Locate";
            this.btnLocate.Click += new System.EventHandler(this.btnLocate_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(458, 60);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cboLocateWhat
            // 
            this.cboLocateWhat.Location = new System.Drawing.Point(178, 48);
            this.cboLocateWhat.Name = "cboLocateWhat";
            this.cboLocateWhat.Size = new System.Drawing.Size(265, 21);
            this.cboLocateWhat.Sorted = true;
            this.cboLocateWhat.TabIndex = 1;
            this.cboLocateWhat.DropDown += new System.EventHandler(this.cboLocateWhat_DropDown);
            // 
            // cmbSearchIn
            // 
            this.cmbSearchIn.DropDownHeight = 160;
            this.cmbSearchIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchIn.IntegralHeight = false;
            this.cmbSearchIn.Location = new System.Drawing.Point(178, 16);
            this.cmbSearchIn.MaxDropDownItems = 9;
            this.cmbSearchIn.Name = "cmbSearchIn";
            this.cmbSearchIn.Size = new System.Drawing.Size(265, 21);
            this.cmbSearchIn.TabIndex = 10;
            this.cmbSearchIn.SelectedIndexChanged += new System.EventHandler(this.cmbSearchIn_SelectedIndexChanged);
            // 
            // cmbMatchIf
            // 
            this.cmbMatchIf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMatchIf.Location = new System.Drawing.Point(178, 80);
            this.cmbMatchIf.Name = "cmbMatchIf";
            this.cmbMatchIf.Size = new System.Drawing.Size(265, 21);
            this.cmbMatchIf.TabIndex = 3;
            // 
            // cmbSearchFrom
            // 
            this.cmbSearchFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchFrom.Location = new System.Drawing.Point(178, 112);
            this.cmbSearchFrom.Name = "cmbSearchFrom";
            this.cmbSearchFrom.Size = new System.Drawing.Size(265, 21);
            this.cmbSearchFrom.TabIndex = 5;
            // 
            // lblSearchFrom
            // 
            this.lblSearchFrom.Location = new System.Drawing.Point(12, 112);
            this.lblSearchFrom.Name = "lblSearchFrom";
            this.lblSearchFrom.Size = new System.Drawing.Size(160, 24);
            this.lblSearchFrom.TabIndex = 4;
            this.lblSearchFrom.Text = "Search from:";
            // 
            // cmdAdvance
            // 
            this.cmdAdvance.Location = new System.Drawing.Point(461, 107);
            this.cmdAdvance.Name = "cmdAdvance";
            this.cmdAdvance.Size = new System.Drawing.Size(78, 23);
            this.cmdAdvance.TabIndex = 8;
            this.cmdAdvance.Text = "Advance >>";
            this.cmdAdvance.UseVisualStyleBackColor = true;
            this.cmdAdvance.Click += new System.EventHandler(this.cmdAdvance_Click);
            // 
            // CLocateDialog
            // 
            this.AcceptButton = this.btnLocate;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(547, 143);
            this.Controls.Add(this.cmdAdvance);
            this.Controls.Add(this.cmbSearchFrom);
            this.Controls.Add(this.lblSearchFrom);
            this.Controls.Add(this.cmbMatchIf);
            this.Controls.Add(this.cmbSearchIn);
            this.Controls.Add(this.cboLocateWhat);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnLocate);
            this.Controls.Add(this.lblMatchIf);
            this.Controls.Add(this.lblSearchIn);
            this.Controls.Add(this.lblLocateWhat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CLocateDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Locate";
            this.Load += new System.EventHandler(this.CLocateDialog_Load);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Replaces the designer captions with strings looked up through the resource manager, and
		/// empties the value list so no items from an earlier use remain.
		/// </summary>
		public void InitalizeScreenText()
		{
			CResourceManger oResourceManger=CResourceManger.GetInstance();

			this.Text						=	oResourceManger.GetResourceString	(CResourceDefine.STR_LOCATE_DIALOG			,	CResourceDefine.STR_LOCATE);
			btnClose.Text					=	oResourceManger.GetResourceString	(CResourceDefine.STR_CLOSE_BUTTON_TEXT		,	CResourceDefine.STR_CLOSE_TEXT);
			lblLocateWhat.Text				=	oResourceManger.GetResourceString	(CResourceDefine.STR_LOCATE_FILTER_TEXT		,	CResourceDefine.STR_LOCATE_BUTTON_TEXT);
			lblSearchIn.Text				=	oResourceManger.GetResourceString	(CResourceDefine.STR_SEARCH_FIELD_TEXT		,	CResourceDefine.STR_SERACH_IN_TEXT);
			lblMatchIf.Text					=	oResourceManger.GetResourceString	(CResourceDefine.STR_MATCH_IF_TEXT			,	CResourceDefine.STR_MATCH_IF_TEXT_LABEL);
			btnLocate.Text					=	oResourceManger.GetResourceString	(CResourceDefine.STR_LOCATE_HOTLIST_TEXT	,	CResourceDefine.STR_LOCATE_HOTLIST_LABEL);
			lblSearchFrom.Text              =   oResourceManger.GetResourceString   (CResourceDefine.STR_SEARCH_FROM,CResourceDefine.STR_SEARCH_FROM_TEXT);
            cmdAdvance.Text                 =   oResourceManger.GetResourceString   (CResourceDefine.STR_RAMV_ACCOUNT_ADVANCE, CResourceDefine.STR_RAMV_ACCOUNT_ADVANCE_TXT);

			cboLocateWhat.Items.Clear();			
		}

		/// <summary>
		/// The font is applied to the controls before the captions are set, and the captions before
		/// the form is shown.
		/// </summary>
		public DialogResult DisplayDialog()
		{
			RAMV.GlobalSettings.CUtility.SetUniCodeFont(this.Controls);
			InitalizeScreenText();

			this.Icon = RAMV.GlobalSettings.CGlobalSettings.GetProjectIcon();

			System.Windows.Forms.HelpProvider	oHelpProvider		=	new HelpProvider();
			oHelpProvider.HelpNamespace = RAMV.GlobalSettings.CGlobalSettings.HelpNamespace;
			oHelpProvider.SetHelpNavigator(this,System.Windows.Forms.HelpNavigator.Topic);
			oHelpProvider.SetHelpKeyword(this,m_oResourceManger.GetResourceString(CResourceDefine.STR_LOCATE_HELP_TAG,CResourceDefine.STR_LOCATE_HELP_TXT));

			// Each saved index is read under the "Locate" section with a key built from TableName,
			// and falls back to TYPE_ZERO. For example, a table name "Area" (an illustrative
			// value) uses the keys "Area", "AreaMatch" and "AreaSearch". int.Parse throws on a
			// stored value that is not a number. Setting an index outside the items already loaded
			// throws, so FieldLists, MatchConditions and SearchCriteria must have filled the
			// combos before this call. Setting cmbSearchIn here also raises SelectedIndexChanged,
			// which builds the autocomplete list before the form is shown.
			cmbSearchIn.SelectedIndex  = int.Parse(RAMV.GlobalSettings.CGlobalSettings.ReadUserConfigRegKey("Locate",TableName.ToString(),RAMV.GlobalSettings.CGlobalSettings.TYPE_ZERO));
			cmbMatchIf.SelectedIndex   = int.Parse(RAMV.GlobalSettings.CGlobalSettings.ReadUserConfigRegKey("Locate",TableName.ToString()+"Match",RAMV.GlobalSettings.CGlobalSettings.TYPE_ZERO));
			cmbSearchFrom.SelectedIndex= int.Parse(RAMV.GlobalSettings.CGlobalSettings.ReadUserConfigRegKey("Locate",TableName.ToString()+"Search",RAMV.GlobalSettings.CGlobalSettings.TYPE_ZERO));
			// Blocks until the form closes; the three selections below are saved whatever result
			// is returned, so Close also keeps the last choices.
			DialogResult dr=	this.ShowDialog(this.Parent);
			RAMV.GlobalSettings.CGlobalSettings.WriteUserConfigRegKey("Locate",TableName.ToString(),cmbSearchIn.SelectedIndex.ToString());
			RAMV.GlobalSettings.CGlobalSettings.WriteUserConfigRegKey("Locate",TableName.ToString()+"Match",cmbMatchIf.SelectedIndex.ToString());
			RAMV.GlobalSettings.CGlobalSettings.WriteUserConfigRegKey("Locate",TableName.ToString()+"Search",cmbSearchFrom.SelectedIndex.ToString());
			return dr;
		}

		public void DestroyDialog()
		{			
			this.Close();
		}

		private void SetBusyStatus()
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
		}

		private void SetNormalStatus()
		{
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Left empty; the DialogResult of OK set on the button is what closes the form and reports
		/// Locate to the caller.
		/// </summary>
		private void btnLocate_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Rebuilds the value drop-down each time it opens, clearing any typed text first. The
		/// first search field (index 0) gets no items. The long condition selects the special
		/// fields whose values come from other tables; every other field takes its values from the
		/// chosen column of m_oGridData.
		/// </summary>
		private void cboLocateWhat_DropDown(object sender,System.EventArgs e)
		{
		   cboLocateWhat.Items.Clear();
		   cboLocateWhat.Text=string.Empty;
		   
			if(cmbSearchIn.SelectedIndex==0)
			   return;

		   int           iIndex; 	   
		   // The first test compares the item's ToString text with a resource string; the
		   // remaining tests compare the field's DatabaseFieldName.
		   if(cmbSearchIn.SelectedItem.ToString()==m_oResourceManger.GetResourceString(CResourceDefine.STR_LDGROUP_COMBO,CResourceDefine.STR_LDGROUP_COMBO_TEXT)||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.LDGROUP_TABLE_FLD_LDGROUPNAME ||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.AREA_TABLE_FLD_AREANNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.PANELGROUP_TABLE_FLD_GROUPNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.REMOTEACCT_TABLE_FLD_PANELNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.ACCOUNTINFO_TABLE_FLD_PANELNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.VERIFICATION_TABLE_FLD_CAPACCTNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.CLOSINGSCHEDULE_FLD_PANELNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.CALENDARSCHEDULE_FLD_PANELNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.TRIGGERIP_FLD_PANELNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.HOLIDAYSCHEDULE_FLD_HOLIDAYNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.COMMUNICATION_FLD_PANELNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.PROTOCOL_FLD_LINENAME)
			{
							
	            // Both tables are fetched before any branch, whichever special field is selected.
	            DataTable oPanelGroupTable=CDatabaseManager.GetInstance().GetDataTable(TableType.Enterprise);     
				DataTable oLDGropTable=CDatabaseManager.GetInstance().GetDataTable(TableType.UserGroup);
				
				// The user-group list is filled only when the selected item's text matches the
				// group resource string. It returns at once, so the Enterprise-table branch below
				// is skipped.
				if(oLDGropTable!=null)
				{
					ArrayList oTempArrayList=new ArrayList();
					int iIndex1=0;
					if(cmbSearchIn.SelectedItem.ToString()==m_oResourceManger.GetResourceString(CResourceDefine.STR_LDGROUP_COMBO,CResourceDefine.STR_LDGROUP_COMBO_TEXT))
					{
						foreach(System.Data.DataRow row in oLDGropTable.Rows)
						{
							 oTempArrayList.Add(row[CDataBaseConstants.GROUP_TABLE_FLD_GROUPNAME].ToString().Trim());
						}
						oTempArrayList=RemoveDuplicateRecords(oTempArrayList);
						
						iIndex1=0; 
						while(iIndex1<oTempArrayList.Count)
						{
							cboLocateWhat.Items.Add(oTempArrayList[iIndex1]);
							iIndex1++;
						}
						
						return;
					}
				}
				
				// If the Enterprise table is null, none of the special lookups run and control
				// falls through to the grid-based path after this block.
				if(oPanelGroupTable != null)
				{
					ArrayList oTempArrayList = new ArrayList();
					int iIndex1 = 0;

					// Matched by display text rather than by field name; it reads the group-name
					// column of the Enterprise table.
					if(cmbSearchIn.SelectedItem.ToString() == m_oResourceManger.GetResourceString(CResourceDefine.STR_RECRPT_GROUPNAME,CResourceDefine.STR_RECRPT_GROUPNAME_TEXT))
					{
						foreach(System.Data.DataRow row in oPanelGroupTable.Rows)
						{
							oTempArrayList.Add(row[CDataBaseConstants.GROUP_TABLE_FLD_GROUPNAME].ToString().Trim());
						}
					}
					else if(((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.LDGROUP_TABLE_FLD_LDGROUPNAME)
					{
						foreach(System.Data.DataRow row in oPanelGroupTable.Rows)
						{
							oTempArrayList.Add(row[CDataBaseConstants.PANELGROUP_TABLE_FLD_LDGROUPNAME].ToString().Trim());
						}
					}
					else if(((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.AREA_TABLE_FLD_AREANNAME)
					{
						foreach(System.Data.DataRow row in oPanelGroupTable.Rows)
						{
							oTempArrayList.Add(row[CDataBaseConstants.PANELGROUP_TABLE_FLD_AREANAME].ToString().Trim());
						}
					}
					else if(((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.PANELGROUP_TABLE_FLD_GROUPNAME)
					{
						foreach(System.Data.DataRow row in oPanelGroupTable.Rows)
						{
							oTempArrayList.Add(row[CDataBaseConstants.PANELGROUP_TABLE_FLD_PANELGROUPNAME].ToString().Trim());
						}
					}

                    // The tables below are each fetched and checked for null on their own, and
                    // each adds values only when its own field is selected, so at most one source
                    // feeds the list.
                    DataTable oRemoteAccount=CDatabaseManager.GetInstance().GetDataTable(TableType.PanelAccount);
					if (oRemoteAccount != null && ((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName == CDataBaseConstants.REMOTEACCT_TABLE_FLD_PANELNAME)
					{
						foreach(System.Data.DataRow row in oRemoteAccount.Rows)
						{
							oTempArrayList.Add(row[CDataBaseConstants.REMOTEACCT_TABLE_FLD_PANELNAME].ToString().Trim());
						}
					}

                    DataTable oAccountInfo = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelAccounts);
					// When the account-info panel field is selected, the values come from the
					// account-name column rather than from the panel-name column.
					if (oAccountInfo != null && ((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName == CDataBaseConstants.ACCOUNTINFO_TABLE_FLD_PANELNAME)
					{
						foreach(System.Data.DataRow row in oAccountInfo.Rows)
						{
							oTempArrayList.Add(row[CDataBaseConstants.ACCOUNTINFO_TABLE_FLD_ACCOUNTNAME].ToString().Trim());
						}
					}

                    // The four fields in this block all read the remarks column of the Schedule
                    // table. It is split on '½' or newline into at most four parts, and each field
                    // takes one part by position. For example, "a½b½c½d½e" gives
                    // ["a","b","c","d½e"]: the fourth part keeps any further separators.
                    DataTable oClosingSchedule=CDatabaseManager.GetInstance().GetDataTable(TableType.Schedule);
					if (oClosingSchedule != null)
					{
						if(((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName == CDataBaseConstants.VERIFICATION_TABLE_FLD_CAPACCTNAME)
						{
							foreach(System.Data.DataRow row in oClosingSchedule.Rows)
							{
								char[] TempCharArray;
								TempCharArray=new char[2]{'½','\n'};
								string[] TempStringArray=row[CDataBaseConstants.CLOSINGSCHEDULE_FLD_REMARKS].ToString().Trim().Split(TempCharArray,4);
								// Part 0 always exists, because Split returns at least one element
								// even for an empty remarks value.
								oTempArrayList.Add(TempStringArray[0].Trim());
							}
						}
						else if(((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName == CDataBaseConstants.CLOSINGSCHEDULE_FLD_PANELNAME)
						{
							foreach(System.Data.DataRow row in oClosingSchedule.Rows)
							{
								char[] TempCharArray;
								TempCharArray=new char[2]{'½','\n'};
								string[] TempStringArray=row[CDataBaseConstants.CLOSINGSCHEDULE_FLD_REMARKS].ToString().Trim().Split(TempCharArray,4);
								// Rows with fewer parts are skipped, so a remarks value with no
								// separator adds nothing here.
								if(TempStringArray.Length>1)
									oTempArrayList.Add(TempStringArray[1].Trim());
							}
						}
						else if(((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName == CDataBaseConstants.CALENDARSCHEDULE_FLD_PANELNAME)
						{
							foreach(System.Data.DataRow row in oClosingSchedule.Rows)
							{
								char[] TempCharArray;
								TempCharArray=new char[2]{'½','\n'};
								string[] TempStringArray=row[CDataBaseConstants.CLOSINGSCHEDULE_FLD_REMARKS].ToString().Trim().Split(TempCharArray,4);
								if(TempStringArray.Length>2)
									oTempArrayList.Add(TempStringArray[2].Trim());
							}
						}
						else if(((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName == CDataBaseConstants.TRIGGERIP_FLD_PANELNAME)
						{
							foreach(System.Data.DataRow row in oClosingSchedule.Rows)
							{
								char[] TempCharArray;
								TempCharArray=new char[2]{'½','\n'};
								string[] TempStringArray=row[CDataBaseConstants.CLOSINGSCHEDULE_FLD_REMARKS].ToString().Trim().Split(TempCharArray,4);
								if(TempStringArray.Length>3)
									oTempArrayList.Add(TempStringArray[3].Trim());
							}
						}
					}

                    DataTable oCalendarSchedule=CDatabaseManager.GetInstance().GetDataTable(TableType.Holiday);
					// Maps each Holiday row's schedule name to one of four fixed labels. Rows
					// whose name matches none of the listed constants add nothing, and repeated
					// labels are merged by RemoveDuplicateRecords below.
					if (oCalendarSchedule != null)
					{
						if(((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName == CDataBaseConstants.HOLIDAYSCHEDULE_FLD_HOLIDAYNAME)
						{
							foreach(System.Data.DataRow row in oCalendarSchedule.Rows)
							{

								if(row[CDataBaseConstants.SCHEDULE_NAME].ToString().Trim()==CResourceDefine.STR_DAILYOPENCLOSE_CAL  ||
									row[CDataBaseConstants.SCHEDULE_NAME].ToString().Trim()==CResourceDefine.STR_DAILYOPENCLOSE_CALW)
									oTempArrayList.Add("Daily Open/Close");
								else if(row[CDataBaseConstants.SCHEDULE_NAME].ToString().Trim()==CResourceDefine.STR_DAILYTEST_CAL  ||
									row[CDataBaseConstants.SCHEDULE_NAME].ToString().Trim()==CResourceDefine.STR_DAILYTEST_CALW)
									oTempArrayList.Add("Daily Test");
								else if(row[CDataBaseConstants.SCHEDULE_NAME].ToString().Trim()==CResourceDefine.STR_TIME_DELAY_CLOSURE_CAL  ||
									row[CDataBaseConstants.SCHEDULE_NAME].ToString().Trim()==CResourceDefine.STR_TIME_DELAY_CLOSURE_CALW ||
									row[CDataBaseConstants.SCHEDULE_NAME].ToString().Trim()==CResourceDefine.STR_TIME_DELAY_CLOSURE_CAL_PILOT)
									oTempArrayList.Add("Timed Delay Closure");
								else if(row[CDataBaseConstants.SCHEDULE_NAME].ToString().Trim()==CResourceDefine.STR_RANDOMINTERVAL1_CAL  ||
									row[CDataBaseConstants.SCHEDULE_NAME].ToString().Trim()==CResourceDefine.STR_RANDOMINTERVAL1_CALW ||
									row[CDataBaseConstants.SCHEDULE_NAME].ToString().Trim()==CResourceDefine.STR_RANDOMINTERVAL2_CAL)
									oTempArrayList.Add("Random Opens/Closes");
							}
						}
					}

                    DataTable oProtocolCommunicationTable=CDatabaseManager.GetInstance().GetDataTable(TableType.PanelPort);
					if (oProtocolCommunicationTable != null && ((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName == CDataBaseConstants.COMMUNICATION_FLD_PANELNAME)
					{
						foreach(System.Data.DataRow row in oProtocolCommunicationTable.Rows)
						{
							oTempArrayList.Add(row[CDataBaseConstants.COMMUNICATION_FLD_MODULENAME].ToString().Trim());
						}
					}

					// Duplicates are removed once here, after whichever single source above added
					// values.
					oTempArrayList=RemoveDuplicateRecords(oTempArrayList);
					
					iIndex1=0; 
					while(iIndex1<oTempArrayList.Count)
					{
						cboLocateWhat.Items.Add(oTempArrayList[iIndex1]);
						iIndex1++;
					}
					return;
				}

			}
			
			// Moves from the combo index to the first entry in m_oActualFields at or after it
			// whose LocateDisplay is true. m_oActualFields must be set and must hold such an
			// entry, or indexing past its end throws.
			iIndex=cmbSearchIn.SelectedIndex;

			while(!((SListDetails)m_oActualFields[iIndex]).LocateDisplay)
				iIndex++;

		   SListDetails oFieldDetails=((SListDetails)m_oActualFields[iIndex]);
		   
		   try
		   {
				iIndex=0;
				ArrayList oTempArrayList=new ArrayList();

				// The column is looked up by the selected field's DatabaseFieldName, so
				// m_oGridData must contain that column or the row indexer throws.
				foreach(System.Data.DataRow row in m_oGridData.Rows)
				{
					string ColName=((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName;
					oTempArrayList.Add(row[ColName].ToString().Trim());
				}

				oTempArrayList=RemoveDuplicateRecords(oTempArrayList);
				
				iIndex=0; 
				while(iIndex<oTempArrayList.Count)
				{
					cboLocateWhat.Items.Add(oTempArrayList[iIndex]);
					iIndex++;
				}

		   }
		   catch
		   {
			   throw;
		   }
		}

		/// <summary>
		/// Loads only the entries whose LocateDisplay is true. For the area-list table it then
		/// appends fixed extra entries that are added even though their own LocateDisplay flag is
		/// false. TableName must be set first, because the comparison reads it.
		/// </summary>
		public System.Collections.ArrayList FieldLists 
		{
			set
			{						
				cmbSearchIn.Items.Clear();

				foreach(object o in value)
				{
					if(((SListDetails)o).LocateDisplay)
					{
						cmbSearchIn.Items.Add(o);
					}
				}

				if(TableName.ToString()==CDataBaseConstants.AREA_LIST_TABLE_NAME)
				{
					SListDetails oFieldDetails;

					oFieldDetails						=	new SListDetails();
					oFieldDetails.DatabaseFieldName		=	CDataBaseConstants.VERIFICATION_TABLE_FLD_CAPACCTNAME;
					oFieldDetails.DisplayFieldName		=	CResourceDefine.STR_VER_MARK;
					oFieldDetails.PrintStatusFlag		=	false;
					oFieldDetails.LocateDisplay			=	false;
					oFieldDetails.PrintDisplay			=	false;

					// These extra entries follow the displayable fields in a fixed order. Their
					// DatabaseFieldName values are the ones the two handlers test for, which is
					// how they are routed to the other-table lookups.
					cmbSearchIn.Items.Add(oFieldDetails);

					oFieldDetails						=	new SListDetails();
					oFieldDetails.DatabaseFieldName		=	CDataBaseConstants.CLOSINGSCHEDULE_FLD_PANELNAME;
					oFieldDetails.DisplayFieldName		=	CResourceDefine.STR_VER_ACCOUNTNO;
					oFieldDetails.PrintStatusFlag		=	false;
					oFieldDetails.LocateDisplay			=	false;
					oFieldDetails.PrintDisplay			=	false;

					cmbSearchIn.Items.Add(oFieldDetails);

					oFieldDetails						=	new SListDetails();
					oFieldDetails.DatabaseFieldName		=	CDataBaseConstants.CALENDARSCHEDULE_FLD_PANELNAME;
					oFieldDetails.DisplayFieldName		=	CResourceDefine.STR_VER_RANGE;
					oFieldDetails.PrintStatusFlag		=	false;
					oFieldDetails.LocateDisplay			=	false;
					oFieldDetails.PrintDisplay			=	false;

					cmbSearchIn.Items.Add(oFieldDetails);

					oFieldDetails						=	new SListDetails();
					oFieldDetails.DatabaseFieldName		=	CDataBaseConstants.TRIGGERIP_FLD_PANELNAME;
					oFieldDetails.DisplayFieldName		=	CResourceDefine.STR_RECRPT_FIELDSERVICE;
					oFieldDetails.PrintStatusFlag		=	false;
					oFieldDetails.LocateDisplay			=	false;
					oFieldDetails.PrintDisplay			=	false;

					cmbSearchIn.Items.Add(oFieldDetails);

					oFieldDetails						=	new SListDetails();
					oFieldDetails.DatabaseFieldName		=	CDataBaseConstants.ACCOUNTINFO_TABLE_FLD_PANELNAME;
					oFieldDetails.DisplayFieldName		=	CResourceDefine.STR_PANNELNAME;
					oFieldDetails.PrintStatusFlag		=	false;
					oFieldDetails.LocateDisplay			=	false;
					oFieldDetails.PrintDisplay			=	false;

					cmbSearchIn.Items.Add(oFieldDetails);

					oFieldDetails						=	new SListDetails();
					oFieldDetails.DatabaseFieldName		=	CDataBaseConstants.HOLIDAYSCHEDULE_FLD_HOLIDAYNAME;
					oFieldDetails.DisplayFieldName		=	CResourceDefine.STR_CAL_SCHNAME;
					oFieldDetails.PrintStatusFlag		=	false;
					oFieldDetails.LocateDisplay			=	false;
					oFieldDetails.PrintDisplay			=	false;

					cmbSearchIn.Items.Add(oFieldDetails);

					oFieldDetails						=	new SListDetails();
					oFieldDetails.DatabaseFieldName		=	CDataBaseConstants.REMOTEACCT_TABLE_FLD_PANELNAME ;
					oFieldDetails.DisplayFieldName		=	CResourceDefine.STR_GRPPANEL_LABEL;
					oFieldDetails.PrintStatusFlag		=	false;
					oFieldDetails.LocateDisplay			=	false;
					oFieldDetails.PrintDisplay			=	false;

					cmbSearchIn.Items.Add(oFieldDetails);

					oFieldDetails						=	new SListDetails();
					oFieldDetails.DatabaseFieldName		=	CDataBaseConstants.COMMUNICATION_FLD_PANELNAME;
					oFieldDetails.DisplayFieldName		=	CResourceDefine.STR_COMM_MODULENAME_LBL;
					oFieldDetails.PrintStatusFlag		=	false;
					oFieldDetails.LocateDisplay			=	false;
					oFieldDetails.PrintDisplay			=	false;

					cmbSearchIn.Items.Add(oFieldDetails);

					oFieldDetails						=	new SListDetails();
					oFieldDetails.DatabaseFieldName		=	CDataBaseConstants.LDGROUP_TABLE_FLD_LDGROUP;
					oFieldDetails.DisplayFieldName		=	CResourceDefine.STR_LDGROUP_COMBO;
					oFieldDetails.PrintStatusFlag		=	false;
					oFieldDetails.LocateDisplay			=	false;
					oFieldDetails.PrintDisplay			=	false;
					cmbSearchIn.Items.Add(oFieldDetails);

					oFieldDetails						=	new SListDetails();
					oFieldDetails.DatabaseFieldName		=	CDataBaseConstants.LDGROUP_TABLE_FLD_LDGROUPNAME;
					oFieldDetails.DisplayFieldName		=	CResourceDefine.STR_LDGROUP_NAME;
					oFieldDetails.PrintStatusFlag		=	false;
					oFieldDetails.LocateDisplay			=	false;
					oFieldDetails.PrintDisplay			=	false;
					cmbSearchIn.Items.Add(oFieldDetails);

					oFieldDetails						=	new SListDetails();
					oFieldDetails.DatabaseFieldName		=	CDataBaseConstants.AREA_TABLE_FLD_AREANNAME;
					oFieldDetails.DisplayFieldName		=	CResourceDefine.STR_AREA_NAME;
					oFieldDetails.PrintStatusFlag		=	false;
					oFieldDetails.LocateDisplay			=	false;
					oFieldDetails.PrintDisplay			=	false;
					cmbSearchIn.Items.Add(oFieldDetails);

					oFieldDetails						=	new SListDetails();
					oFieldDetails.DatabaseFieldName		=	CDataBaseConstants.PANELGROUP_TABLE_FLD_GROUPNAME;
					oFieldDetails.DisplayFieldName		=	CResourceDefine.STR_RECRPT_PANELGROUP;
					oFieldDetails.PrintStatusFlag		=	false;
					oFieldDetails.LocateDisplay			=	false;
					oFieldDetails.PrintDisplay			=	false;
					cmbSearchIn.Items.Add(oFieldDetails);

					oFieldDetails						=	new SListDetails();
					oFieldDetails.DatabaseFieldName		=	CDataBaseConstants.PROTOCOL_FLD_LINENAME;
					oFieldDetails.DisplayFieldName		=	CResourceDefine.STR_RECRPT_GROUPNAME;
					oFieldDetails.PrintStatusFlag		=	false;
					oFieldDetails.LocateDisplay			=	false;
					oFieldDetails.PrintDisplay			=	false;
					cmbSearchIn.Items.Add(oFieldDetails);
				}
			}
		}

		/// <summary>
		/// Full field list, used to move from a cmbSearchIn index to an entry in m_oActualFields.
		/// </summary>
		public System.Collections.ArrayList LocateActualFields{set{m_oActualFields=value;}}

		/// <summary>
		/// Replaces the match choices and selects the first; an empty array makes the SelectedIndex
		/// assignment throw.
		/// </summary>
		public string[] MatchConditions {set{cmbMatchIf.Items.Clear();cmbMatchIf.Items.AddRange(value);cmbMatchIf.SelectedIndex=0;}}

		/// <summary>
		/// Throws when nothing is selected, because the cast and member access run on a null item.
		/// </summary>
		public string FieldName { get{return ((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName;}}

		public int MatchConditionNumber { get{return cmbMatchIf.SelectedIndex;}}

		/// <summary>
		/// Returns the typed or chosen text as it stands, without trimming.
		/// </summary>
		public string LocateString { get { return cboLocateWhat.Text;}}

		/// <summary>
		/// Removes the last five characters of the value given. For example, a 10-character name
		/// keeps its first 5. A value shorter than five characters makes Remove throw.
		/// </summary>
		public string TableName{get{return m_sTableName;} set{m_sTableName=value.Remove(value.Length-5, 5);}}

		public System.Data.DataTable GridData{ get{return m_oGridData; } set{m_oGridData=value;}}

		/// <summary>
		/// Returns a new list holding the first occurrence of each value, in input order, and
		/// leaves the input list unchanged. Contains compares with Equals, so for strings the
		/// comparison is case-sensitive: ["B","A","B","b"] gives ["B","A","b"]. Each check scans
		/// the whole result list, so the cost grows with the square of the count.
		/// </summary>
		public ArrayList RemoveDuplicateRecords(ArrayList oArrayList)
		{
			ArrayList oTempArrayList = new ArrayList();
			for(int iIndex=0;iIndex<oArrayList.Count;iIndex++)
			{
				if(!oTempArrayList.Contains(oArrayList[iIndex]))
				{
					oTempArrayList.Add(oArrayList[iIndex]) ;
				}
			}
			return oTempArrayList;
		}
		
		/// <summary>
		/// The getter returns the index in the rebuilt list. For the area, group and verification
		/// tables, the panel entry is inserted at position 0, so index 0 means panel and 1 means
		/// cabinet. For any other table, only the cabinet entry exists at index 0. The setter's
		/// value must fit the list for the current m_sTableName, or the SelectedIndex assignment
		/// throws.
		/// </summary>
		public int SearchCriteria
		{
			get{return cmbSearchFrom.SelectedIndex;}
			set
			{
				cmbSearchFrom.Items.Clear();
				cmbSearchFrom.Items.Add(m_oResourceManger.GetResourceString(CResourceDefine.STR_CABINET_TEXT,CResourceDefine.STR_CABINET_LABEL));
				if(m_sTableName==CDataBaseConstants.AREA_LIST_TABLE_NAME||m_sTableName==CDataBaseConstants.GROUP_LIST_TABLE_NAME||
					m_sTableName==CDataBaseConstants.VERIFICATION_TABLE_NAME)
				{
					cmbSearchFrom.Items.Insert(0,m_oResourceManger.GetResourceString(CResourceDefine.STR_PANEL_TEXT,CResourceDefine.STR_PANEL_LABEL));
				}
				cmbSearchFrom.SelectedIndex=value;
			}
		}

		/// <summary>
		/// Opens the advanced dialog over Locate_GridData, not GridData. m_bAdvancedSearch is reset
		/// first, so it is true afterwards only when that dialog returns OK. On any failure the
		/// message is shown and the exception is rethrown to the caller.
		/// </summary>
		public void cmdAdvance_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_bAdvancedSearch = false;
				AdvanceLocate oAdvLoc = new AdvanceLocate();
				oAdvLoc.Advance_GridData = this.LocteGridData;

				DialogResult oDR = oAdvLoc.DisplayDialog(this);
				if(oDR == DialogResult.OK)
				{
					// On OK every advanced option is copied, so a later Locate can use the
					// advanced values in place of this form's own selections.
					m_bLocateOfAdvceCliked =oAdvLoc.m_bLocateButtonOfAdvanced;
					m_bAdvancedSearch = true;
					m_sAdvanceOptions.A_AccountNo = oAdvLoc.A_AccountNo;
					m_sAdvanceOptions.A_LocateWhat = oAdvLoc.A_LocateWhat;
					m_sAdvanceOptions.A_LocateWhatLength = oAdvLoc.A_LocateWhatLength;
					m_sAdvanceOptions.A_MatchIf = oAdvLoc.A_MatchIf;
					m_sAdvanceOptions.A_PanelName = oAdvLoc.A_PanelName;
					m_sAdvanceOptions.A_PanelType = oAdvLoc.A_PanelType;
					m_sAdvanceOptions.A_SearchFrom = oAdvLoc.A_SearchFrom;
					m_sAdvanceOptions.A_SearchCriterio = oAdvLoc.A_SearchCriterio;
					m_sAdvanceOptions.A_MatchIfIndex = oAdvLoc.A_MatchIfIndex;
				}
				if(oDR == DialogResult.Cancel)
				{
					m_bLocateOfAdvceCliked =oAdvLoc.m_bLocateButtonOfAdvanced;
				}
				// Set whatever the advanced dialog returned, in contrast with btnClose_Click,
				// which clears it.
				m_bShowLocate = true;

			}
			catch(Exception ex)
			{
				MessageBox.Show(CErrors.COMMON_ERR+ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Switches the value box to suggest-style autocomplete backed by autoCompleteCol.
		/// DisplayDialog may already have filled that collection before Load runs, and since it is
		/// the same instance, those suggestions are kept.
		/// </summary>
		private void CLocateDialog_Load(object sender, System.EventArgs e)
		{
			cboLocateWhat.AutoCompleteMode = AutoCompleteMode.Suggest;
			cboLocateWhat.AutoCompleteSource = AutoCompleteSource.CustomSource;
			cboLocateWhat.AutoCompleteCustomSource = this.autoCompleteCol;
		}

		/// <summary>
		/// Data passed to the advanced dialog when Advance is clicked.
		/// </summary>
		public System.Data.DataTable Locate_GridData{ get{return LocteGridData; } set{LocteGridData = value;}}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			m_bShowLocate = false;
		}

		/// <summary>
		/// Rebuilds the autocomplete suggestions for the newly chosen field and clears the value
		/// box. The first field (index 0) and the special fields get no suggestions. The special
		/// fields take their values only when the drop-down opens.
		/// </summary>
		private void cmbSearchIn_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.autoCompleteCol.Clear();

			cboLocateWhat.Items.Clear();
			cboLocateWhat.Text=string.Empty;
   
			if(cmbSearchIn.SelectedIndex==0)
			   return;
			
			 if(cmbSearchIn.SelectedItem.ToString()==m_oResourceManger.GetResourceString(CResourceDefine.STR_LDGROUP_COMBO,CResourceDefine.STR_LDGROUP_COMBO_TEXT)||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.LDGROUP_TABLE_FLD_LDGROUPNAME ||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.AREA_TABLE_FLD_AREANNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.PANELGROUP_TABLE_FLD_GROUPNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.REMOTEACCT_TABLE_FLD_PANELNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.ACCOUNTINFO_TABLE_FLD_PANELNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.VERIFICATION_TABLE_FLD_CAPACCTNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.CLOSINGSCHEDULE_FLD_PANELNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.CALENDARSCHEDULE_FLD_PANELNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.TRIGGERIP_FLD_PANELNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.HOLIDAYSCHEDULE_FLD_HOLIDAYNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.COMMUNICATION_FLD_PANELNAME||
					((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName==CDataBaseConstants.PROTOCOL_FLD_LINENAME)
			 {
				 return;
			 }

		   // Uses the same index mapping as the drop-down handler, with the same requirement that
		   // a displayable entry exists in m_oActualFields at or after the combo index.
		   int iIndex=cmbSearchIn.SelectedIndex;

			while(!((SListDetails)m_oActualFields[iIndex]).LocateDisplay)
				iIndex++;

		   SListDetails oFieldDetails=((SListDetails)m_oActualFields[iIndex]);
		   
		   try
		   {
				iIndex=0;
				ArrayList oTempArrayList=new ArrayList();

				foreach(System.Data.DataRow row in m_oGridData.Rows)
				{
					string ColName=((SListDetails)cmbSearchIn.SelectedItem).DatabaseFieldName;
					oTempArrayList.Add(row[ColName].ToString().Trim());
				}

				oTempArrayList=RemoveDuplicateRecords(oTempArrayList);
				
				iIndex=0; 
				while(iIndex<oTempArrayList.Count)
				{
					// Values are deduplicated before they are added, so each distinct trimmed
					// value appears once in the suggestions.
					this.autoCompleteCol.Add(System.Convert.ToString(oTempArrayList[iIndex]).Trim());
					iIndex++;
				}

		   }
		   catch
		   {
			   throw;
		   }

		}



	}
}
