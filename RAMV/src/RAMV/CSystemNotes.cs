using System;
using System.Collections;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;

namespace RAMV
{
	/// <summary>
	/// The system note (File > System Note): one note of the installation, kept in PanelNotes under the system's
	/// GUID with the system note's type, which the system note report prints.
	/// </summary>
	public class CSystemNotes : Form
	{
		/// <summary>The PanelGUID the system note is kept under (it belongs to no panel).</summary>
		public const string SYSTEM_GUID = "{00000000-0000-0000-0000-000000000000}";

		private TextBox txtNote;
		private Button btnOk;
		private Button btnCancel;

		public CSystemNotes()
		{
			txtNote = new TextBox { Name = "txtNote", Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
			FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
			btnCancel = new Button { Name = "btnCancel", Text = CResourceManger.GetInstance().GetResourceString("IDS_BUTTON_CANCEL"), DialogResult = DialogResult.Cancel };
			btnOk = new Button { Name = "btnOk", Text = CResourceManger.GetInstance().GetResourceString("IDS_BUTTON_OK"), DialogResult = DialogResult.OK };
			pnlButtons.Controls.Add(btnCancel);
			pnlButtons.Controls.Add(btnOk);
			Controls.Add(txtNote);
			Controls.Add(pnlButtons);
			CancelButton = btnCancel;
			Width = 480;
			Height = 320;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Shows the note; OK keeps what was typed (a new note is inserted, a kept one updated).
		/// </summary>
		public void DisplayDialog()
		{
			Text = CResourceManger.GetInstance().GetResourceString("IDSS_SYSTEMNOTES");
			int iNoteType = int.Parse(CAccountData.BKEY_WHERECLAUSE_ARRIVALCOD);
			CSystemNotesData oNote = null;
			try
			{
				oNote = (CSystemNotesData)CDatabaseManager.GetInstance().GetRecord(DataType.SystemNotes, new ArrayList { SYSTEM_GUID, iNoteType });
				txtNote.Text = oNote.Memo;
			}
			catch (NoRecordException)
			{
			}
			if (ShowDialog() != DialogResult.OK)
				return;
			if (oNote == null)
			{
				oNote = CSystemNotesData.Create();
				oNote.PanelGUID = SYSTEM_GUID;
				oNote.NoteTypeID = iNoteType;
				oNote.NoteHeader = Text;
				oNote.Memo = txtNote.Text;
				CDatabaseManager.GetInstance().InsertRecord(DataType.SystemNotes, oNote);
			}
			else
			{
				oNote.Memo = txtNote.Text;
				CDatabaseManager.GetInstance().SetRecord(DataType.SystemNotes, oNote);
			}
		}
	}
}
