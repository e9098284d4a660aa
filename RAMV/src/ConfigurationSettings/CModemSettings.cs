using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The modem settings: the init and reset strings of each modem group (ModemGroup rows; the
	/// group's ID stands as PanelTypeID and its name as PanelTypeName) and of each panel type (the
	/// PanelTypes rows with their group, the strings from the local database's ModemStrings, else
	/// their group's), and the COM port of the modem (the value COMPort under the program's
	/// registry key, 1 when it is not there).
	/// </summary>
	public class CModemSettings
	{
		private const string COM_PORT = "COMPort";

		private static CModemSettings sm_oInstance;

		private readonly List<CPanelModemData> m_oGroups = new List<CPanelModemData>();
		private readonly List<CPanelModemData> m_oPanels = new List<CPanelModemData>();
		private int m_iCOMPort;

		/// <summary>The operator who changes the settings.</summary>
		public string LoggedUser;

		private CModemSettings()
		{
			CDatabaseManager oDatabase = CDatabaseManager.GetInstance();
			foreach (DataRow oRow in oDatabase.GetDataTable(TableType.Modem_Group).Rows)
			{
				CPanelModemData oGroup = Create(oRow["GroupID"], oRow["Name"], oRow[CConstants.INITSTRING], oRow[CConstants.RESETSTRING]);
				oGroup.GroupID = oGroup.PanelTypeID;
				m_oGroups.Add(oGroup);
			}

			Dictionary<string, DataRow> oStrings = new Dictionary<string, DataRow>();
			foreach (DataRow oRow in oDatabase.GetDataTable(TableType.PanelModemStrings).Rows)
				oStrings[oRow[CConstants.PANELTYPEID].ToString()] = oRow;
			foreach (DataRow oRow in oDatabase.GetDataTable(TableType.PanelType).Rows)
			{
				int iGroupID = int.Parse(oRow["GroupID"].ToString());
				CPanelModemData oGroup = m_oGroups.Find(o => o.GroupID == iGroupID);
				DataRow oString;
				oStrings.TryGetValue(oRow[CConstants.PANELTYPEID].ToString(), out oString);
				CPanelModemData oPanel = Create(oRow[CConstants.PANELTYPEID], oRow[CConstants.PANELTYPENAME],
					oString != null ? oString[CConstants.INITSTRING] : oGroup != null ? oGroup.InitString : null,
					oString != null ? oString[CConstants.RESETSTRING] : oGroup != null ? oGroup.ResetString : null);
				oPanel.GroupID = iGroupID;
				m_oPanels.Add(oPanel);
			}

			using (RegistryKey oKey = Registry.LocalMachine.OpenSubKey(CGlobalSettings.RegistryFolderPath, false))
			{
				object oValue = oKey == null ? null : oKey.GetValue(COM_PORT);
				if (oValue == null || !int.TryParse(oValue.ToString(), out m_iCOMPort))
					m_iCOMPort = 1;
			}
		}

		/// <summary>A CPanelModemData loaded from these values (PanelTypeID is set only by LoadData).</summary>
		private static CPanelModemData Create(object oID, object oName, object oInitString, object oResetString)
		{
			DataTable oTable = new DataTable();
			foreach (string sColumn in new[] { CConstants.PANELTYPEID, CConstants.PANELTYPENAME, CConstants.INITSTRING, CConstants.RESETSTRING })
				oTable.Columns.Add(sColumn);
			DataRow oRow = oTable.NewRow();
			oRow[CConstants.PANELTYPEID] = oID;
			oRow[CConstants.PANELTYPENAME] = oName;
			oRow[CConstants.INITSTRING] = oInitString ?? System.DBNull.Value;
			oRow[CConstants.RESETSTRING] = oResetString ?? System.DBNull.Value;
			CPanelModemData oData = CPanelModemData.Create();
			oData.LoadData(oRow);
			oData.Dirty = false;
			return oData;
		}

		public static CModemSettings GetInstance()
		{
			if (sm_oInstance == null)
				sm_oInstance = new CModemSettings();
			return sm_oInstance;
		}

		/// <summary>The modem groups.</summary>
		public List<CPanelModemData> ModemData
		{
			get { return m_oGroups; }
		}

		/// <summary>The panel types with their group.</summary>
		public List<CPanelModemData> PanelData
		{
			get { return m_oPanels; }
		}

		/// <summary>The modem's COM port, from 1.</summary>
		public int COMPort
		{
			get { return m_iCOMPort; }
			set { m_iCOMPort = value; }
		}

		/// <summary>The modem group with this ID.</summary>
		public CPanelModemData GroupItems(short iGroupID)
		{
			return m_oGroups.Find(o => o.GroupID == iGroupID);
		}

		/// <summary>The panel type with this ID.</summary>
		public CPanelModemData Items(short iPanelTypeID)
		{
			return m_oPanels.Find(o => o.PanelTypeID == iPanelTypeID);
		}

		/// <summary>Saves the COM port and the strings that were changed.</summary>
		public void Update()
		{
			using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
				oKey.SetValue(COM_PORT, m_iCOMPort.ToString());

			foreach (CPanelModemData oPanel in m_oPanels)
			{
				if (oPanel.Dirty)
				{
					CDatabaseManager.GetInstance().SetRecord(DataType.PanelModemData, oPanel);
					oPanel.Dirty = false;
				}
			}
			using (SqlConnection oConnection = new SqlConnection(CGlobalSettings.GetServerDBConnectString()))
			{
				foreach (CPanelModemData oGroup in m_oGroups)
				{
					if (!oGroup.Dirty)
						continue;
					if (oConnection.State != ConnectionState.Open)
						oConnection.Open();
					using (SqlCommand oCommand = new SqlCommand("UPDATE ModemGroup SET InitString = @InitString, ResetString = @ResetString WHERE GroupID = @GroupID", oConnection))
					{
						oCommand.Parameters.AddWithValue("@InitString", oGroup.InitString);
						oCommand.Parameters.AddWithValue("@ResetString", oGroup.ResetString);
						oCommand.Parameters.AddWithValue("@GroupID", oGroup.GroupID);
						oCommand.ExecuteNonQuery();
					}
					oGroup.Dirty = false;
				}
			}
		}
	}
}
