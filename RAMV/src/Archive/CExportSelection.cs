/*
 * Modal dialog that lists rows by Name with a checkbox each and returns the KeyValue of each
 * checked row. The caller sets ExportTemplate and Data, then calls DisplayDialog, which loads the
 * captions, shows or hides the connection-only checkbox from a registry setting and opens the
 * dialog. Pressing OK copies the checkbox into the static EnableOnlyConnectionDataExport and
 * collects the checked keys into SelectedPanelId. Pressing OK with nothing checked keeps the
 * dialog open.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using RAMV.DataBaseManager;
using RAMV.GlobalSettings;

namespace RAMV.Archive
{
	public class CExportSelection : System.Windows.Forms.Form
	{
		/// <summary>
		/// KeyValue of each row checked when OK is pressed, in list order; SelectedPanelId returns
		/// this same list.
		/// </summary>
		private System.Collections.ArrayList m_oPanelGUId;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.CheckedListBox clbExportSelection;
		/// <summary>
		/// Only its Table is read when loading, so rows come from the whole table in Name order.
		/// </summary>
		private DataView m_oDataViewTable;
		/// <summary>
		/// Item i of the list box stands for sortedRows[i], because the Data setter adds items in
		/// this array's order. Reordering or adding list items any other way breaks the lookup in
		/// btnOK_Click.
		/// </summary>
		private DataRow[] sortedRows;
		private System.Windows.Forms.Label lblPanelName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button btnSelectAll;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.CheckBox chkConnectionDataExport;
		private CResourceManger m_oResourceManger = CResourceManger.GetInstance();
		private bool m_bExportTemplate=false;
		/// <summary>
		/// This is static, so one dialog's choice is seen by every later one. This class assigns it
		/// from the checkbox on each OK press.
		/// </summary>
		public static bool EnableOnlyConnectionDataExport = false;
		/// <summary>
		/// The controls are created first so that the list and buttons exist before Data or
		/// DisplayDialog touch them.
		/// </summary>
		public CExportSelection()
		{
			InitializeComponent();
			m_oPanelGUId = new ArrayList();
			
		}

		/// <summary>
		/// Reads ExportTemplate to pick the label, so that property has to be set before this runs.
		/// </summary>
		public void InitalizeScreenText() 
		{
			CResourceManger oResourceManger = CResourceManger.GetInstance();
			this.btnOK.Text = oResourceManger.GetResourceString("R5M_COMMON_1", "OK");
			btnCancel.Text  = oResourceManger.GetResourceString("R5M_COMMON_2", "&Cancel");
			btnSelectAll.Text  = oResourceManger.GetResourceString("R5M_LIST_REPORT_9", "Select All");
			btnClear.Text  = oResourceManger.GetResourceString("R5M_COMMON_3", "Clear");
            
			if(this.ExportTemplate)
			{
				lblPanelName.Text = oResourceManger.GetResourceString("R5M_TEMPLATE_LIST_FIELD_NAME_1", "Template Name");
			}
			else
			{
				lblPanelName.Text = oResourceManger.GetResourceString("R5M_ACTIVITY_4", "Panel Name");
			}
			this.Text = oResourceManger.GetResourceString("R5M_EXPORT_SELECTION_2", "Export Select");
		}
		/// <summary>
		/// Displays the dialog
		/// </summary>
		/// <returns></returns>
		public DialogResult DisplayDialog()
		{
            this.InitalizeScreenText();
           
            
			this.Icon = CGlobalSettings.GetProjectIcon();
            try
            {
                // Only the value "1" shows the checkbox; any other value, or any failure reading
                // or trimming it, hides it.
                string headerText = GlobalSettings.CUOMSettings.ReadRegistry("SOFTWARE\\Ixdalin\\RPS\\Setup", "ShowConnectionOnlyExport");
                if (headerText.Trim() == "1")
                    chkConnectionDataExport.Show();
                else
                    chkConnectionDataExport.Hide();
            }
            catch (Exception)
            {
                chkConnectionDataExport.Hide();
            }
			// A new HelpProvider is attached on each call and points the form at the help topic
			// named by the resource string.
			HelpProvider helpprovider		= new HelpProvider();
			helpprovider.HelpNamespace		= RAMV.GlobalSettings.CGlobalSettings.HelpNamespace;
			helpprovider.SetHelpNavigator(this,HelpNavigator.Topic);
			helpprovider.SetHelpKeyword(this,m_oResourceManger.GetResourceString("R5M_HELP_2",""));

			// Blocks until a button with a DialogResult closes the form, and returns that result.
			return ShowDialog(this.Parent);
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer-built layout. The OK and Cancel buttons carry DialogResult values, so clicking
		/// either one closes the modal form with that result, and the AcceptButton and CancelButton
		/// settings map Enter and Escape to them.
		/// </summary>
		private void InitializeComponent ()
		{
			this.btnCancel = new System.Windows.Forms.Button ();
			this.btnOK = new System.Windows.Forms.Button ();
			this.clbExportSelection = new System.Windows.Forms.CheckedListBox ();
			this.lblPanelName = new System.Windows.Forms.Label ();
			this.btnSelectAll = new System.Windows.Forms.Button ();
			this.btnClear = new System.Windows.Forms.Button ();
			this.chkConnectionDataExport = new System.Windows.Forms.CheckBox ();
			this.SuspendLayout ();
			//
			//btnCancel
			//
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point (276, 56);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size (120, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Cancel";
			//
			//btnOK
			//
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point (276, 24);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size (120, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
			// This handler runs before the form closes, so it can still cancel the close by
			// resetting DialogResult.
			this.btnOK.Click += new System.EventHandler (this.btnOK_Click);
			//
			//clbExportSelection
			//
			this.clbExportSelection.CheckOnClick = true;
			this.clbExportSelection.Location = new System.Drawing.Point (8, 24);
			this.clbExportSelection.Name = "clbExportSelection";
			this.clbExportSelection.Size = new System.Drawing.Size (256, 334);
			this.clbExportSelection.TabIndex = 3;
			//
			//lblPanelName
			//
			this.lblPanelName.Location = new System.Drawing.Point (8, 8);
			this.lblPanelName.Name = "lblPanelName";
			this.lblPanelName.Size = new System.Drawing.Size (256, 16);
			this.lblPanelName.TabIndex = 6;
			this.lblPanelName.Text = "Panel Name";
			//
			//btnSelectAll
			//
			this.btnSelectAll.Location = new System.Drawing.Point (276, 112);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size (120, 23);
			this.btnSelectAll.TabIndex = 7;
			this.btnSelectAll.Text = "&Select All";
			this.btnSelectAll.Click += new System.EventHandler (this.btnSelectAll_Click);
			//
			//btnClear
			//
			this.btnClear.Location = new System.Drawing.Point (276, 141);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size (120, 23);
			this.btnClear.TabIndex = 8;
			this.btnClear.Text = "C&lear";
			this.btnClear.Click += new System.EventHandler (this.btnClear_Click);
			//
			//chkConnectionDataExport
			//
			this.chkConnectionDataExport.AutoSize = true;
			this.chkConnectionDataExport.Location = new System.Drawing.Point (276, 181);
			this.chkConnectionDataExport.Name = "chkConnectionDataExport";
			this.chkConnectionDataExport.Size = new System.Drawing.Size (142, 30);
			this.chkConnectionDataExport.TabIndex = 9;
			this.chkConnectionDataExport.Text = "Connection details only";
			this.chkConnectionDataExport.UseVisualStyleBackColor = true;
			//
			//CExportSelection
			//
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size (5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size (433, 367);
			this.Controls.Add (this.chkConnectionDataExport);
			this.Controls.Add (this.btnClear);
			this.Controls.Add (this.btnSelectAll);
			this.Controls.Add (this.lblPanelName);
			this.Controls.Add (this.btnCancel);
			this.Controls.Add (this.btnOK);
			this.Controls.Add (this.clbExportSelection);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "CExportSelection";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ExportSelection";
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The static flag is set even when the press is rejected below for having no checked
			// rows.
			EnableOnlyConnectionDataExport = this.chkConnectionDataExport.Checked;
			for(int i = 0; i < clbExportSelection.Items.Count; i++)
			{
				if(clbExportSelection.GetItemChecked(i))
				{
					m_oPanelGUId.Add(sortedRows[i]["KeyValue"]);
				}
			}
			if(m_oPanelGUId.Count == 0)
			{
				// None keeps the modal form open. Without it, the button's OK result would close
				// the dialog with an empty selection.
				this.DialogResult = DialogResult.None;
			}
		}

		public ArrayList SelectedPanelId
		{
			get
			{
				return m_oPanelGUId;
			}
		}


		/// <summary>
		/// Only the setter exists: it sorts every row of the view's table by Name and appends one
		/// unchecked item per row.
		/// </summary>
		public DataView Data
		{
			set
			{
				m_oDataViewTable = value;
				DataTable tempTable = m_oDataViewTable.Table;
				// A null filter selects all rows, and "Name" sorts them ascending.
				sortedRows = tempTable.Select(null, "Name");
				for (int i = 0; i < sortedRows.Length; i++)
				{
					clbExportSelection.Items.Add(sortedRows[i]["Name"], false);
				}
			}
		}

		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			for(int i = 0; i < clbExportSelection.Items.Count; i++)
			{
				clbExportSelection.SetItemChecked(i, true);
			}
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			for(int i = 0; i < clbExportSelection.Items.Count; i++)
			{
				clbExportSelection.SetItemChecked(i, false);
			}
		}

		/// <summary>
		/// Switches the column caption between template and panel wording when InitalizeScreenText
		/// runs.
		/// </summary>
		public bool ExportTemplate
		{		
			set
			{
				m_bExportTemplate = value;
			}
			get
			{
				return m_bExportTemplate;
			}
		}
	}
}
