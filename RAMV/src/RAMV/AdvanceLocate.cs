/*
 * Shows an advanced-locate dialog that collects search text, panel name, account number, panel
 * type, match mode and start position; the caller reads them back through the A_ properties after
 * the dialog closes. The caller fills Advance_GridData before DisplayDialog, because DisplayDialog
 * builds the three autocomplete collections from that table and the Load handler then attaches
 * them to the combos. Each combo's drop-down list is rebuilt from the same table every time it
 * opens. Locate hides the caller's form and sets m_bLocateButtonOfAdvanced to true, and Cancel
 * sets it to false.
 */
using System;
using System.Windows.Forms;
using RAMV.GlobalSettings;
using RAMV.DataStorage;
using System.Data;
using System.Collections;
namespace RAMV
{
	/// <summary>
	/// Summary description for AdvanceLocate.
	/// </summary>
	public partial class AdvanceLocate : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private Button cmdLocate;
		private System.Windows.Forms.Button cmdCancel;
		/// <summary>
		/// Panel rows that feed every suggestion and drop-down list; it starts empty and is
		/// replaced through Advance_GridData.
		/// </summary>
		private DataTable m_dGridData = new DataTable();
		/// <summary>
		/// Loop counter kept as a field and shared by PopulatePanelTypeCombo and
		/// AutoSuggestAllCombo.
		/// </summary>
		private int nLoopCount;		
		private CLocateDialog oLocateDialogInAdvcLcte = new CLocateDialog();
		/// <summary>
		/// Scratch list for panel-type values, cleared at the start of each fill and then replaced
		/// by the de-duplicated list that RemoveDuplicateRecords returns.
		/// </summary>
		private ArrayList ComboboxesList = new ArrayList();
		private ComboBox cmbPanelType;
		private ComboBox cmbAcctNo;
		private ComboBox cmbPanelName;
		private Label lblAcctNo;
		private Label lblPanelType;
		private Label lblPanelName;
		/// <summary>
		/// Set to true by Locate and to false by Cancel; closing through the window's close box
		/// leaves it unchanged.
		/// </summary>
		public bool m_bLocateButtonOfAdvanced;		
		CResourceManger m_oResourceManger = CResourceManger.GetInstance();
		/// <summary>
		/// Form passed to DisplayDialog; it owns the modal dialog and is hidden when Locate is
		/// clicked.
		/// </summary>
		private Form m_oLocate = null;
		private Label lblLocateWhat;
		private ComboBox cmbMatchIf;
		private Label lblMatchIF;
		private ComboBox cmbSearchFrom;
		private Label lblSearchFrom;
		AutoCompleteStringCollection autoCompletePanelName = new AutoCompleteStringCollection();
		AutoCompleteStringCollection autoCompletePanelType = new AutoCompleteStringCollection();
		AutoCompleteStringCollection autoCompleteAccountNo = new AutoCompleteStringCollection();
		private TextBox txtLocate;
		private Label lblAdvancedHelpInfo;
		public AdvanceLocate()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Text, help and autocomplete lists are set up before ShowDialog, so the Load handler
		/// attaches collections that are already filled. Returns OK through Locate and Cancel
		/// through Cancel, as set by the buttons' DialogResult values.
		/// </summary>
		public DialogResult DisplayDialog(Form obj)
		{
			m_oLocate = obj;
			this.Icon = CGlobalSettings.GetProjectIcon();
			CUtility.SetUniCodeFont(Controls);
            InitalizeScreenText();	
			HelpProvider HelpInfo = new HelpProvider();
			HelpInfo.HelpNamespace = CGlobalSettings.HelpNamespace;
			HelpInfo.SetHelpNavigator(this, HelpNavigator.Topic );
			// Pressing F1 on the dialog opens the help topic named by this resource string.
			HelpInfo.SetHelpKeyword(this,  this.m_oResourceManger.GetResourceString(IDS.IDS_ADV_LOCATE_HELP_TOPIC_KEYWORD));
            AutoSuggestAllCombo();
            // Locate stays disabled until txtLocate_TextChanged sees non-empty text.
            cmdLocate.Enabled = false;
			return this.ShowDialog(obj);
        }
		//To initialize ScreenText & other Things
		public void InitalizeScreenText()
		{
			CResourceManger oResourceManger = CResourceManger.GetInstance();			
            Text = oResourceManger.GetResourceString(IDS.IDS_ADV_LOCATE_CAPTION);
            cmdLocate.Text = oResourceManger.GetResourceString(IDS.IDS_LOCATE_BUTTON);
            cmdCancel.Text = oResourceManger.GetResourceString(IDS.IDS_CANCEL_BUTTON);
			this.lblLocateWhat.Text = oResourceManger.GetResourceString(IDS.IDS_LABEL_LOCATE_WHAT);
			this.lblPanelName.Text = oResourceManger.GetResourceString(IDS.IDS_STATUS_PANEL_NAME_DESC);
            this.lblAcctNo.Text = oResourceManger.GetResourceString(IDS.IDS_STATUS_ACCT_NUMBER_DESC);
            this.lblPanelType.Text = oResourceManger.GetResourceString(IDS.IDS_STATUS_PANEL_TYPE_DESC);
			this.lblMatchIF.Text = oResourceManger.GetResourceString(IDS.IDS_LABEL_MATCH_IF);
			this.lblSearchFrom.Text = oResourceManger.GetResourceString(IDS.IDS_SERACH_FROM_LABEL);
			this.lblAdvancedHelpInfo.Text = oResourceManger.GetResourceString(IDS.IDS_ADVANCED_LOCATE_HELP_INFO);
			// Items are appended without clearing, so each call adds another pair of entries.
			cmbMatchIf.Items.Add(oResourceManger.GetResourceString(IDS.IDS_RADIO_ANY_PART_OF_THE_FIELD));
			cmbMatchIf.Items.Add(oResourceManger.GetResourceString(IDS.IDS_RADIO_ENTIRE_FIELD));
			cmbSearchFrom.Items.Add(oResourceManger.GetResourceString(IDS.IDS_RADIO_FROM_BEGINING));
			cmbSearchFrom.Items.Add(oResourceManger.GetResourceString(IDS.IDS_RADIO_FROM_CURRENT_RECORD));
			// Index 1 selects entire-field matching and index 0 selects search from the beginning;
			// A_MatchIfIndex and A_SearchCriterio return these indices.
			cmbMatchIf.SelectedIndex = 1;
			cmbSearchFrom.SelectedIndex = 0;			
		}

		private void cmbPanelName_DropDown(object sender, System.EventArgs e)
		{
			PopulatePanelNameCombo();
		}
		/// <summary>
		/// Rebuilt on every drop-down and skips empty names, but it does not remove duplicates as
		/// the account-number list does.
		/// </summary>
		private void PopulatePanelNameCombo()
		{
			cmbPanelName.Items.Clear();            			
			foreach(DataRow drRow in Advance_GridData.Select())
			{
				if (drRow[PANEL_LIST.PANEL_NAME].ToString() != ApplicationConstants.EMPTYSTRING)
				{
					cmbPanelName.Items.Add(drRow[PANEL_LIST.PANEL_NAME].ToString());
				}
			}
			cmbPanelName.Sorted =  true ;
		}
		private void cmbPanelName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void cmbAcctNo_DropDown(object sender, System.EventArgs e)
		{
			PopulateAccountNumberCombo();
		}
		/// <summary>
		/// Keeps only the text before the first comma, so "1234,5678" becomes "1234", and skips
		/// values already in the list; sorting comes from the designer's Sorted setting.
		/// </summary>
		private void PopulateAccountNumberCombo()
		{
			cmbAcctNo.Items.Clear();
			foreach(DataRow drRow in Advance_GridData.Select())
			{
                if (drRow[PANEL_LIST.ACCOUNT_NUMBER].ToString() != ApplicationConstants.EMPTYSTRING)
                {
					if (cmbAcctNo.Items.Contains(drRow[PANEL_LIST.ACCOUNT_NUMBER].ToString().Split(ApplicationConstants.COMMA_CHARACTER)[0]) == false)
					{
						cmbAcctNo.Items.Add(drRow[PANEL_LIST.ACCOUNT_NUMBER].ToString().Split(ApplicationConstants.COMMA_CHARACTER)[0]);
                    }
				}
			}			
		}
		private void cmbAcctNo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void cmbPanelType_DropDown(object sender, System.EventArgs e)
		{
			PopulatePanelTypeCombo();
		}
		/// <summary>
		/// Takes every row's trimmed type, including empty ones, and de-duplicates the values
		/// before adding them.
		/// </summary>
		private void PopulatePanelTypeCombo()
		{
			cmbPanelType.Items.Clear();
			ComboboxesList.Clear();			
			foreach(DataRow drRow in Advance_GridData.Select())
			{
				ComboboxesList.Add(drRow[PANEL_LIST.PANEL_TYPE].ToString().Trim());
            }
            ComboboxesList = oLocateDialogInAdvcLcte.RemoveDuplicateRecords(ComboboxesList);
			for (nLoopCount = 0; nLoopCount< ComboboxesList.Count ; nLoopCount++)
			{
				cmbPanelType.Items.Add( ComboboxesList[nLoopCount]);
			}
			cmbPanelType.Sorted =  true; 
        }
		/// <summary>
		/// One pass over the table fills all three collections. Account numbers are cut at the
		/// first comma, trimmed and skipped if already present. Panel names are trimmed but not
		/// de-duplicated. Panel types are gathered and de-duplicated after the loop. The empty
		/// checks run on the untrimmed value, so a blank-only name is added as an empty string.
		/// </summary>
		private void AutoSuggestAllCombo()
		{
			autoCompletePanelName.Clear();
			autoCompletePanelType.Clear();
			autoCompleteAccountNo.Clear();		
			ComboboxesList.Clear();
			foreach(DataRow drRow in Advance_GridData.Select())
			{
                if (drRow[PANEL_LIST.ACCOUNT_NUMBER].ToString() != ApplicationConstants.EMPTYSTRING)
				{
                    if (autoCompleteAccountNo.Contains(drRow[PANEL_LIST.ACCOUNT_NUMBER].ToString().Split(ApplicationConstants.COMMA_CHARACTER)[0].Trim()) == false)
					{
                        autoCompleteAccountNo.Add(drRow[PANEL_LIST.ACCOUNT_NUMBER].ToString().Split(ApplicationConstants.COMMA_CHARACTER)[0].Trim());
					}
				}
                if (drRow[PANEL_LIST.PANEL_NAME].ToString() != ApplicationConstants.EMPTYSTRING)
                {
                    autoCompletePanelName.Add(Convert.ToString(drRow[PANEL_LIST.PANEL_NAME]).Trim());
                }
                ComboboxesList.Add(drRow[PANEL_LIST.PANEL_TYPE].ToString().Trim());
			}
            ComboboxesList = oLocateDialogInAdvcLcte.RemoveDuplicateRecords(ComboboxesList);
			for (nLoopCount = 0; nLoopCount< ComboboxesList.Count ; nLoopCount++)
			{
				autoCompletePanelType.Add(Convert.ToString(ComboboxesList[nLoopCount]).Trim());
			}			
		}
		public void DestroyDialog()
		{
			Close();
		}
		
		#region "Public Properety"
		public string A_LocateWhat
		{
			get
			{
				return this.txtLocate.Text;
			}
		}
		/// <summary>
		/// The cast to Int16 wraps for texts longer than 32767 characters.
		/// </summary>
		public Int16 A_LocateWhatLength
		{
			get
			{
                return (Int16)txtLocate.Text.Length;
			}
		}
		public string A_PanelName
		{
			get
			{
				return this.cmbPanelName.Text;
			}
		}
		
		public string A_AccountNo
		{
			get
			{
				return this.cmbAcctNo.Text;
			}
		}
		
		public string A_PanelType
		{
			get
			{
				return this.cmbPanelType.Text;
			}
		}
		
		public string A_MatchIf
		{
			get
			{
				return this.cmbMatchIf.Text;
			}
		}

		public Int16 A_MatchIfIndex
		{
			get
			{
				return (Int16)cmbMatchIf.SelectedIndex;
			}
		}
		
		/// <summary>
		/// Returns 0 for "from beginning" and 1 for "from current record", following the item order
		/// set in InitalizeScreenText.
		/// </summary>
		public Int32 A_SearchCriterio
		{
			get
			{
				return this.cmbSearchFrom.SelectedIndex;
			}
		}

		public String A_SearchFrom 
		{
			get
			{
				return this.cmbSearchFrom.Text;
			}
		}
		#endregion		
		
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			m_bLocateButtonOfAdvanced = false;
			this.Close();
		}

		/// <summary>
		/// Any character, including a space, enables Locate.
		/// </summary>
		private void txtLocate_TextChanged(object sender, System.EventArgs e)
		{
            if (txtLocate.Text != ApplicationConstants.EMPTYSTRING)
            {
                cmdLocate.Enabled = true;
            }
			
			else
			{
				cmdLocate.Enabled = false;
			}
		}
		
		/// <summary>
		/// The button's DialogResult of OK closes the dialog after this handler; only the caller's
		/// form is hidden here.
		/// </summary>
		private void cmdLocate_Click(object sender, System.EventArgs e)
		{
			m_oLocate.Hide();
			m_bLocateButtonOfAdvanced = true;
		}
		#region "Public Properety"
		public DataTable Advance_GridData
		{
			get
			{
				return m_dGridData;
			}
			set
			{
				m_dGridData = value;
			}
		}
		#endregion
		/// <summary>
		/// Runs when the dialog is first shown, after DisplayDialog has filled the collections. The
		/// combos only suggest matches; they do not restrict input to them.
		/// </summary>
		private void AdvanceLocate_Load(object sender, System.EventArgs e)
		{
			this.cmbPanelName.AutoCompleteMode = AutoCompleteMode.Suggest;
			this.cmbPanelName.AutoCompleteSource = AutoCompleteSource.CustomSource;
			this.cmbPanelName.AutoCompleteCustomSource = autoCompletePanelName ;
			
			this.cmbPanelType.AutoCompleteMode = AutoCompleteMode.Suggest;
			this.cmbPanelType.AutoCompleteSource = AutoCompleteSource.CustomSource;
			this.cmbPanelType.AutoCompleteCustomSource = autoCompletePanelType ;

			this.cmbAcctNo.AutoCompleteMode = AutoCompleteMode.Suggest;
			this.cmbAcctNo.AutoCompleteSource = AutoCompleteSource.CustomSource;
			this.cmbAcctNo.AutoCompleteCustomSource = autoCompleteAccountNo;
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed resources held in components are released, and only when disposing is
			// true.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region "Windows Form Designer generated code (***DONOTMODIFY***)"

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdLocate = new Button();
			this.cmbPanelType = new System.Windows.Forms.ComboBox();
			this.cmbAcctNo = new System.Windows.Forms.ComboBox();
			this.cmbPanelName = new System.Windows.Forms.ComboBox();
			this.lblAcctNo = new System.Windows.Forms.Label();
			this.lblPanelType = new System.Windows.Forms.Label();
			this.lblPanelName = new System.Windows.Forms.Label();
			this.lblLocateWhat = new System.Windows.Forms.Label();
			this.cmbMatchIf = new System.Windows.Forms.ComboBox();
			this.lblMatchIF = new System.Windows.Forms.Label();
			this.cmbSearchFrom = new System.Windows.Forms.ComboBox();
			this.lblSearchFrom = new System.Windows.Forms.Label();
			this.txtLocate = new System.Windows.Forms.TextBox();
			this.lblAdvancedHelpInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(337, 191);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 14;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdLocate
			// 
			this.cmdLocate.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdLocate.Location = new System.Drawing.Point(242, 191);
			this.cmdLocate.Name = "cmdLocate";
			this.cmdLocate.Size = new System.Drawing.Size(89, 23);
			this.cmdLocate.TabIndex = 13;
			this.cmdLocate.Text = "Locate";
			this.cmdLocate.UseVisualStyleBackColor = true;
			this.cmdLocate.Click += new System.EventHandler(this.cmdLocate_Click);
			// 
			// cmbPanelType
			// 
			this.cmbPanelType.Location = new System.Drawing.Point(163, 94);
			this.cmbPanelType.Name = "cmbPanelType";
			this.cmbPanelType.Size = new System.Drawing.Size(249, 21);
			this.cmbPanelType.Sorted = true;
			this.cmbPanelType.TabIndex = 8;
			this.cmbPanelType.DropDown += new System.EventHandler(this.cmbPanelType_DropDown);
			// 
			// cmbAcctNo
			// 
			this.cmbAcctNo.Location = new System.Drawing.Point(163, 67);
			this.cmbAcctNo.Name = "cmbAcctNo";
			this.cmbAcctNo.Size = new System.Drawing.Size(249, 21);
			this.cmbAcctNo.Sorted = true;
			this.cmbAcctNo.TabIndex = 6;
			this.cmbAcctNo.SelectedIndexChanged += new System.EventHandler(this.cmbAcctNo_SelectedIndexChanged);
			this.cmbAcctNo.DropDown += new System.EventHandler(this.cmbAcctNo_DropDown);
			// 
			// cmbPanelName
			// 
			this.cmbPanelName.Location = new System.Drawing.Point(163, 40);
			this.cmbPanelName.Name = "cmbPanelName";
			this.cmbPanelName.Size = new System.Drawing.Size(249, 21);
			this.cmbPanelName.Sorted = true;
			this.cmbPanelName.TabIndex = 4;
			this.cmbPanelName.DropDown += new System.EventHandler(this.cmbPanelName_DropDown);
			// 
			// lblAcctNo
			// 
			this.lblAcctNo.Location = new System.Drawing.Point(14, 67);
			this.lblAcctNo.Name = "lblAcctNo";
			this.lblAcctNo.Size = new System.Drawing.Size(134, 23);
			this.lblAcctNo.TabIndex = 5;
			this.lblAcctNo.Text = "Account No:";
			// 
			// lblPanelType
			// 
			this.lblPanelType.Location = new System.Drawing.Point(14, 94);
			this.lblPanelType.Name = "lblPanelType";
			this.lblPanelType.Size = new System.Drawing.Size(134, 23);
			this.lblPanelType.TabIndex = 7;
			this.lblPanelType.Text = "Panel Type:";
			// 
			// lblPanelName
			// 
			this.lblPanelName.Location = new System.Drawing.Point(14, 40);
			this.lblPanelName.Name = "lblPanelName";
			this.lblPanelName.Size = new System.Drawing.Size(134, 23);
			this.lblPanelName.TabIndex = 3;
			this.lblPanelName.Text = "Panel Name:";
			// 
			// lblLocateWhat
			// 
			this.lblLocateWhat.Location = new System.Drawing.Point(14, 14);
			this.lblLocateWhat.Name = "lblLocateWhat";
			this.lblLocateWhat.Size = new System.Drawing.Size(134, 23);
			this.lblLocateWhat.TabIndex = 1;
			this.lblLocateWhat.Text = "Locate What:";
			// 
			// cmbMatchIf
			// 
			this.cmbMatchIf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMatchIf.Location = new System.Drawing.Point(163, 121);
			this.cmbMatchIf.Name = "cmbMatchIf";
			this.cmbMatchIf.Size = new System.Drawing.Size(249, 21);
			this.cmbMatchIf.TabIndex = 10;
			// 
			// lblMatchIF
			// 
			this.lblMatchIF.Location = new System.Drawing.Point(17, 121);
			this.lblMatchIF.Name = "lblMatchIF";
			this.lblMatchIF.Size = new System.Drawing.Size(134, 23);
			this.lblMatchIF.TabIndex = 9;
			this.lblMatchIF.Text = "Match If:";
			// 
			// cmbSearchFrom
			// 
			this.cmbSearchFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSearchFrom.Location = new System.Drawing.Point(163, 148);
			this.cmbSearchFrom.Name = "cmbSearchFrom";
			this.cmbSearchFrom.Size = new System.Drawing.Size(249, 21);
			this.cmbSearchFrom.TabIndex = 12;
			// 
			// lblSearchFrom
			// 
			this.lblSearchFrom.Location = new System.Drawing.Point(17, 148);
			this.lblSearchFrom.Name = "lblSearchFrom";
			this.lblSearchFrom.Size = new System.Drawing.Size(134, 23);
			this.lblSearchFrom.TabIndex = 11;
			this.lblSearchFrom.Text = "SearchFrom";
			// 
			// txtLocate
			// 
			this.txtLocate.Location = new System.Drawing.Point(163, 13);
			this.txtLocate.Name = "txtLocate";
			this.txtLocate.Size = new System.Drawing.Size(249, 20);
			this.txtLocate.TabIndex = 2;
			this.txtLocate.TextChanged += new System.EventHandler(this.txtLocate_TextChanged);
			// 
			// lblAdvancedHelpInfo
			// 
			this.lblAdvancedHelpInfo.AutoSize = true;
			this.lblAdvancedHelpInfo.Location = new System.Drawing.Point(16, 228);
			this.lblAdvancedHelpInfo.Name = "lblAdvancedHelpInfo";
			this.lblAdvancedHelpInfo.Size = new System.Drawing.Size(401, 26);
			this.lblAdvancedHelpInfo.TabIndex = 15;
			this.lblAdvancedHelpInfo.Text = "Select locate criteria, and then press Locate. RPS will select the next record th" +
    "at matches your selection.";
			// 
			// AdvanceLocate
			// 
			this.AcceptButton = this.cmdLocate;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(434, 265);
			this.Controls.Add(this.lblAdvancedHelpInfo);
			this.Controls.Add(this.txtLocate);
			this.Controls.Add(this.cmbSearchFrom);
			this.Controls.Add(this.lblSearchFrom);
			this.Controls.Add(this.cmbMatchIf);
			this.Controls.Add(this.lblMatchIF);
			this.Controls.Add(this.lblLocateWhat);
			this.Controls.Add(this.cmbPanelType);
			this.Controls.Add(this.cmbAcctNo);
			this.Controls.Add(this.cmbPanelName);
			this.Controls.Add(this.lblAcctNo);
			this.Controls.Add(this.lblPanelType);
			this.Controls.Add(this.lblPanelName);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdLocate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AdvanceLocate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Advanced Locate";
			this.Load += new System.EventHandler(this.AdvanceLocate_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
