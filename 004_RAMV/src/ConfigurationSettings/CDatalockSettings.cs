using System.Collections.Generic;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.RAMVTypeLib;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The data locks (tblDataLock) in the order of their IDs; Items counts from 1, as the combo
	/// boxes that list them after an empty first entry do.
	/// </summary>
	public class CDatalockSettings
	{
		private static CDatalockSettings sm_oInstance;

		private readonly List<CDatalock> m_oItems = new List<CDatalock>();

		private CDatalockSettings()
		{
			DataTable oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.DatalockSettings);
			foreach (DataRow oRow in oTable.Select(string.Empty, FieldNames.FIELD_NAME_DATALOCK_ID))
			{
				CDatalock oDatalock = CDatalock.Create();
				oDatalock.LoadData(oRow);
				m_oItems.Add(oDatalock);
			}
		}

		public static CDatalockSettings GetInstance()
		{
			if (sm_oInstance == null)
				sm_oInstance = new CDatalockSettings();
			return sm_oInstance;
		}

		public int Count
		{
			get { return m_oItems.Count; }
		}

		/// <summary>The data lock at the position, 1 to Count.</summary>
		public CDatalock Items(short nPosition)
		{
			return m_oItems[nPosition - 1];
		}
	}
}
