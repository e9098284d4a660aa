using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RAMV.Archive
{
	/// <summary>
	/// Asked when an imported panel or template has the name of one already stored: a new name,
	/// skip this one, skip all further clashes, or cancel the import.
	/// </summary>
	public class CChangeImportPanelName : Form
	{
		// The account's data file is named after a panel of this type (name + ".xml").
		private const short PANEL_TYPE_NAMED_FILE = 48;

		private Label lblMessage;
		private TextBox txtNewName;
		private Button btnOK;
		private Button btnSkip;
		private Button btnSkipAll;
		private Button btnCancel;
		private string m_sPanelName;
		private ChangeImportPanelNameResults m_eResult = ChangeImportPanelNameResults.Cancel;

		public CChangeImportPanelName(string sPanelName)
		{
			m_sPanelName = sPanelName;
			InitializeComponent();
		}

		/// <summary>
		/// True for a panel, false for a template.
		/// </summary>
		public bool IsPanel { get; set; }

		public short PanelType { get; set; }

		public string NewPanelName
		{
			get { return txtNewName.Text; }
		}

		private void InitializeComponent()
		{
			lblMessage = new Label();
			txtNewName = new TextBox();
			btnOK = new Button();
			btnSkip = new Button();
			btnSkipAll = new Button();
			btnCancel = new Button();
			SuspendLayout();
			lblMessage.Location = new Point(8, 8);
			lblMessage.Name = "lblMessage";
			lblMessage.Size = new Size(376, 40);
			txtNewName.Location = new Point(8, 56);
			txtNewName.MaxLength = 50;
			txtNewName.Name = "txtNewName";
			txtNewName.Size = new Size(376, 20);
			txtNewName.TabIndex = 0;
			txtNewName.TextChanged += new EventHandler(txtNewName_TextChanged);
			btnOK.Enabled = false;
			btnOK.Location = new Point(8, 88);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(88, 23);
			btnOK.TabIndex = 1;
			btnOK.Text = "OK";
			btnOK.Click += new EventHandler(btnOK_Click);
			btnSkip.Location = new Point(104, 88);
			btnSkip.Name = "btnSkip";
			btnSkip.Size = new Size(88, 23);
			btnSkip.TabIndex = 2;
			btnSkip.Text = "Skip";
			btnSkip.Click += new EventHandler(btnSkip_Click);
			btnSkipAll.Location = new Point(200, 88);
			btnSkipAll.Name = "btnSkipAll";
			btnSkipAll.Size = new Size(88, 23);
			btnSkipAll.TabIndex = 3;
			btnSkipAll.Text = "Skip All";
			btnSkipAll.Click += new EventHandler(btnSkipAll_Click);
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(296, 88);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(88, 23);
			btnCancel.TabIndex = 4;
			btnCancel.Text = "Cancel";
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(392, 120);
			Controls.Add(lblMessage);
			Controls.Add(txtNewName);
			Controls.Add(btnOK);
			Controls.Add(btnSkip);
			Controls.Add(btnSkipAll);
			Controls.Add(btnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "CChangeImportPanelName";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Import";
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Shows the clashing name and gives back the choice; closing the window cancels.
		/// </summary>
		public ChangeImportPanelNameResults DisplayDialog()
		{
			CResourceManger oResourceManger = CResourceManger.GetInstance();
			string sKind = IsPanel ? oResourceManger.GetResourceString("R5M_ACTIVITY_4", "Panel Name") : oResourceManger.GetResourceString("R5M_TEMPLATE_LIST_FIELD_NAME_1", "Template Name");
			lblMessage.Text = sKind + ": " + m_sPanelName;
			txtNewName.Text = m_sPanelName;
			Icon = RAMV.GlobalSettings.CGlobalSettings.GetProjectIcon();
			m_eResult = ChangeImportPanelNameResults.Cancel;
			ShowDialog();
			return m_eResult;
		}

		private void txtNewName_TextChanged(object sender, EventArgs e)
		{
			string sName = txtNewName.Text.Trim();
			// A type whose data file is named after the panel takes only names a file can have.
			btnOK.Enabled = sName.Length > 0 && sName != m_sPanelName
				&& (PanelType != PANEL_TYPE_NAMED_FILE || sName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Close(ChangeImportPanelNameResults.Ok);
		}

		private void btnSkip_Click(object sender, EventArgs e)
		{
			Close(ChangeImportPanelNameResults.Skip);
		}

		private void btnSkipAll_Click(object sender, EventArgs e)
		{
			Close(ChangeImportPanelNameResults.SkipAll);
		}

		private void Close(ChangeImportPanelNameResults eResult)
		{
			m_eResult = eResult;
			DialogResult = DialogResult.OK;
		}
	}
}
