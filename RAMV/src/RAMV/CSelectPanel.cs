/*
 * Lets the user pick one panel from those of a given panel type. DisplayDialog queries the Panel
 * table for rows with that PanelType and category 'U', sorted by name, and binds them to a list.
 * It then shows the form modally. On OK with a row selected, it copies that row's GUID, name and
 * data file into the read-only properties.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using RAMV.GlobalSettings;

namespace RAMV
{
	/// <summary>
	/// Picks a panel account of one panel type (the panel engine's Compare asks for it through the main window):
	/// its GUID, name and panel data file.
	/// </summary>
	public class CSelectPanel : Form
	{
		private ListBox lstPanels;
		private Button btnOk;
		private Button btnCancel;
		private DataTable m_oPanels;

		public CSelectPanel()
		{
			lstPanels = new ListBox { Name = "lstPanels", Dock = DockStyle.Fill, DisplayMember = "Name" };
			FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
			btnCancel = new Button { Name = "btnCancel", Text = CResourceManger.GetInstance().GetResourceString("IDS_BUTTON_CANCEL"), DialogResult = DialogResult.Cancel };
			btnOk = new Button { Name = "btnOk", Text = CResourceManger.GetInstance().GetResourceString("IDS_BUTTON_OK"), DialogResult = DialogResult.OK };
			pnlButtons.Controls.Add(btnCancel);
			pnlButtons.Controls.Add(btnOk);
			Controls.Add(lstPanels);
			Controls.Add(pnlButtons);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			// A double-click closes with OK only when a row is selected, so an empty list cannot
			// yield OK this way.
			lstPanels.DoubleClick += delegate { if (lstPanels.SelectedItem != null) { DialogResult = DialogResult.OK; } };
			Width = 360;
			Height = 320;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>The panel type whose accounts are offered.</summary>
		public int PanelType { get; set; }

		/// <summary>
		/// These stay null unless a DisplayDialog ends with OK on a selected row. A later cancel
		/// leaves values from an earlier pick in place.
		/// </summary>
		public string PanelID { get; private set; }
		public string PanelName { get; private set; }
		public string PifDataFile { get; private set; }

		public void DisplayDialog()
		{
			Text = CResourceManger.GetInstance().GetResourceString("IDS_SELECT_PANEL");
			m_oPanels = new DataTable("Panel");
			using (SqlConnection oConnection = new SqlConnection(CGlobalSettings.GetServerDBConnectString()))
			using (SqlDataAdapter oAdapter = new SqlDataAdapter("SELECT GUID, Name, PIFDataFile FROM Panel WHERE PanelType = @p0 AND Category = 'U' ORDER BY Name", oConnection))
			{
				// PanelType goes in as a parameter rather than as part of the SQL text.
				oAdapter.SelectCommand.Parameters.AddWithValue("@p0", PanelType);
				oAdapter.Fill(m_oPanels);
			}
			lstPanels.DataSource = m_oPanels;
			if (ShowDialog() == DialogResult.OK && lstPanels.SelectedItem != null)
			{
				DataRowView oRow = (DataRowView)lstPanels.SelectedItem;
				PanelID = oRow["GUID"].ToString();
				PanelName = oRow["Name"].ToString();
				PifDataFile = oRow["PIFDataFile"].ToString();
			}
			else
			{
				// OK pressed with no row selected also ends here. DialogResult is set to Cancel so
				// callers see Cancel in that case too.
				DialogResult = DialogResult.Cancel;
			}
		}
	}
}
