using System;
using System.Data;

namespace RAMV.DataStorage
{
	/// <summary>
	/// One panel's row in the bulk firmware-update selection: loaded from the panel rows the
	/// database manager reads for TableType.BulkPanelFWUpdate, written back through
	/// SetRecord(DataType.BulkPanelFWUpdate).
	/// </summary>
	public class PanelFWMapping
	{
		/// <summary>
		/// The firmware version chosen for the update; panels already on it are not listed.
		/// </summary>
		public static string SelectedFirmwareVersion = string.Empty;

		private string m_sPanelGUID = string.Empty;
		private string m_sPanelName = string.Empty;
		private string m_sPanelType = string.Empty;
		private string m_sCurrentFirmwareVersion = string.Empty;
		private string m_sTargetFirmwareVersion;
		private bool m_bIndividualPanelSelect;
		private bool m_bDBCheckState;
		private int m_iFWUpdateResult;

		private PanelFWMapping()
		{
		}

		public static PanelFWMapping Create()
		{
			return new PanelFWMapping();
		}

		public void LoadData(DataRow oDataRow)
		{
			m_sPanelGUID = Convert.ToString(oDataRow["GUID"]);
			m_sPanelName = Convert.ToString(oDataRow["Name"]);
			m_sPanelType = Convert.ToString(oDataRow["PanelTypeName"]);
			m_sCurrentFirmwareVersion = Convert.ToString(oDataRow["CurrentPanelFirmware"]);
			if (m_sCurrentFirmwareVersion == string.Empty)
				m_sCurrentFirmwareVersion = Convert.ToString(oDataRow["RomRevision"]);
			m_sTargetFirmwareVersion = oDataRow["TargetPanelFirmware"] == DBNull.Value ? null : Convert.ToString(oDataRow["TargetPanelFirmware"]);
			m_bIndividualPanelSelect = oDataRow["UnattendedPanelFirmwareUpdateEnabled"] != DBNull.Value && Convert.ToBoolean(oDataRow["UnattendedPanelFirmwareUpdateEnabled"]);
			m_bDBCheckState = m_bIndividualPanelSelect;
			m_iFWUpdateResult = oDataRow["FirmwareUpdateResult"] == DBNull.Value ? 0 : Convert.ToInt32(oDataRow["FirmwareUpdateResult"]);
		}

		public string PanelGUID
		{
			get { return m_sPanelGUID; }
		}

		public string PanelName
		{
			get { return m_sPanelName; }
		}

		public string PanelType
		{
			get { return m_sPanelType; }
		}

		public string CurrentFirmwareVersion
		{
			get { return m_sCurrentFirmwareVersion; }
		}

		public string TargetFirmwareVersion
		{
			get { return m_sTargetFirmwareVersion; }
			set { m_sTargetFirmwareVersion = value; }
		}

		/// <summary>
		/// The grid's check box: whether the panel takes the unattended firmware update.
		/// </summary>
		public bool IndividualPanelSelect
		{
			get { return m_bIndividualPanelSelect; }
			set { m_bIndividualPanelSelect = value; }
		}

		/// <summary>
		/// The selection as the database holds it; set again after a save.
		/// </summary>
		public bool DBCheckState
		{
			get { return m_bDBCheckState; }
			set { m_bDBCheckState = value; }
		}

		public bool IsModified
		{
			get { return m_bIndividualPanelSelect != m_bDBCheckState; }
		}

		public int FWUpdateResult
		{
			get { return m_iFWUpdateResult; }
			set { m_iFWUpdateResult = value; }
		}
	}
}
