using System;
using System.Collections;
using System.Data;

namespace RAMV.Archive
{
	/// <summary>
	/// Base of the exports (XML, DSF): the accounts to write, what kind of run it is, the operator
	/// who runs it, and the event that tells the caller the export has ended.
	/// </summary>
	public abstract class CExport
	{
		/// <summary>
		/// Raised when the export has ended, so the caller can enable its controls again.
		/// </summary>
		public event EnableControls Oncomplete;

		protected ArrayList m_oPanelList = new ArrayList();
		protected CResourceManger m_oResourceManager = CResourceManger.GetInstance();
		/// <summary>
		/// The file being written, for the progress texts.
		/// </summary>
		protected string sExportFilePath = "";

		/// <summary>
		/// The list the connection-details-only export takes its rows from (KeyValue, Name,
		/// PanelTypeID, RomRevision, LastCommunication, IPAddress, TempPassCode).
		/// </summary>
		public DataView dvConnectionDetailsOnly;

		/// <summary>
		/// Writes the accounts of PanelList (or all of one category with ExportAll) to the file.
		/// </summary>
		public abstract void ExportData(string sExportFileName);

		/// <summary>
		/// The GUIDs of the accounts to export.
		/// </summary>
		public ArrayList PanelList
		{
			get { return m_oPanelList; }
			set { m_oPanelList = value; }
		}

		/// <summary>
		/// A full backup of the database rather than an export of accounts.
		/// </summary>
		public bool BackUp { get; set; }

		/// <summary>
		/// Every account of one category (templates with ExportTemplate, else panels) rather than PanelList.
		/// </summary>
		public bool ExportAll { get; set; }

		/// <summary>
		/// The accounts exported are templates.
		/// </summary>
		public bool ExportTemplate { get; set; }

		/// <summary>
		/// The operator the activity log names.
		/// </summary>
		public string LoggedUser { get; set; }

		/// <summary>
		/// Accounts left with errors by the last upgrade were left out of the export.
		/// </summary>
		public bool PifUpgradeFailedAccountsSkipped { get; set; }

		/// <summary>
		/// Raises Oncomplete.
		/// </summary>
		protected void EnableControls()
		{
			if (Oncomplete != null)
				Oncomplete(EventArgs.Empty);
		}
	}
}
