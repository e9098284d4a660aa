using System.Collections.Generic;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.DataStorage;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The datalock codes (tblDataLock rows) by their ID; the configuration dialog edits them and the
	/// data views offer them for a panel.
	/// </summary>
	public class CDatalockSettings
	{
		private static CDatalockSettings sm_oInstance;

		private readonly SortedDictionary<short, CDatalock> m_oItems = new SortedDictionary<short, CDatalock>();

		/// <summary>The operator who changes the settings.</summary>
		public string LoggedUser;

		private CDatalockSettings()
		{
			foreach (DataRow oRow in CDatabaseManager.GetInstance().GetDataTable(TableType.DatalockSettings).Rows)
			{
				CDatalock oDatalock = CDatalock.Create();
				oDatalock.LoadData(oRow);
				m_oItems[oDatalock.ID] = oDatalock;
			}
		}

		public static CDatalockSettings GetInstance()
		{
			if (sm_oInstance == null)
				sm_oInstance = new CDatalockSettings();
			return sm_oInstance;
		}

		/// <summary>Reads the datalocks again from the database, for instance after a restore.</summary>
		public static void ReloadData()
		{
			sm_oInstance = new CDatalockSettings();
		}

		public int Count
		{
			get { return m_oItems.Count; }
		}

		/// <summary>The datalock IDs, in order.</summary>
		public ICollection<short> Keys
		{
			get { return m_oItems.Keys; }
		}

		public CDatalock Items(short iID)
		{
			return m_oItems[iID];
		}

		/// <summary>Saves the datalocks that were changed.</summary>
		public void Update()
		{
			foreach (CDatalock oDatalock in m_oItems.Values)
			{
				if (oDatalock.Dirty)
				{
					CDatabaseManager.GetInstance().SetRecord(DataType.Datalock, oDatalock);
					oDatalock.Dirty = false;
				}
			}
		}
	}
}
