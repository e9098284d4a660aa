/*
 * Shows one panel account's history in a read-only grid on a modal form. The caller sets PanelID
 * and PanelName, then calls DisplayDialog, which reads that GUID's History rows from the server
 * database newest first, binds them to the grid and shows the form. DestroyDialog disposes the
 * form afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using RAMV.GlobalSettings;

namespace RAMV
{
	/// <summary>
	/// The history of one panel account (its History rows, newest first), which the panel engine's History asks
	/// for through the main window.
	/// </summary>
	public class CUnitHistory : Form
	{
		private DataGridView dgvHistory;
		private Button btnClose;

		public CUnitHistory()
		{
			dgvHistory = new DataGridView { Name = "dgvHistory", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
			btnClose = new Button { Name = "btnClose", Text = CResourceManger.GetInstance().GetResourceString("IDS_BUTTON_CLOSE"), Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			Controls.Add(dgvHistory);
			Controls.Add(btnClose);
			AcceptButton = btnClose;
			Width = 640;
			Height = 400;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>The account's GUID (History.PanelGUID).</summary>
		public string PanelID { get; set; }

		public string PanelName { get; set; }

		public void DisplayDialog()
		{
			Text = PanelName;
			DataTable oHistory = new DataTable("History");
			using (SqlConnection oConnection = new SqlConnection(CGlobalSettings.GetServerDBConnectString()))
			using (SqlDataAdapter oAdapter = new SqlDataAdapter("SELECT EventDate, AccountNum, AreaNum, EventName, Details FROM History WHERE PanelGUID = @p0 ORDER BY EventDate DESC", oConnection))
			{
				// A null PanelID is sent as the empty string, and the value goes in as a query
				// parameter rather than into the SQL text.
				oAdapter.SelectCommand.Parameters.AddWithValue("@p0", PanelID ?? string.Empty);
				oAdapter.Fill(oHistory);
			}
			dgvHistory.DataSource = oHistory;
			ShowDialog();
		}

		public void DestroyDialog()
		{
			Dispose();
		}
	}
}
