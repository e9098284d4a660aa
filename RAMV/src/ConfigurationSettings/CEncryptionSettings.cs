using System.Collections.Generic;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.DataStorage;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The encryption keys (tblEncryptionKey rows) by their ID, with their key size; the configuration
	/// dialog edits them and the data views offer the keys of a size for a panel.
	/// </summary>
	public class CEncryptionSettings
	{
		private static CEncryptionSettings sm_oInstance;

		private readonly SortedDictionary<short, CEncryptionData> m_oItems = new SortedDictionary<short, CEncryptionData>();

		/// <summary>The operator who changes the settings.</summary>
		public string LoggedUser;

		private CEncryptionSettings()
		{
			foreach (DataRow oRow in CDatabaseManager.GetInstance().GetDataTable(TableType.EncryptionSettings).Rows)
			{
				CEncryptionData oKey = CEncryptionData.Create();
				oKey.LoadData(oRow);
				m_oItems[oKey.ID] = oKey;
			}
		}

		public static CEncryptionSettings GetInstance()
		{
			if (sm_oInstance == null)
				sm_oInstance = new CEncryptionSettings();
			return sm_oInstance;
		}

		/// <summary>Reads the keys again from the database, for instance after a restore.</summary>
		public static void ReloadData()
		{
			sm_oInstance = new CEncryptionSettings();
		}

		public int Count
		{
			get { return m_oItems.Count; }
		}

		public CEncryptionData Items(short iID)
		{
			return m_oItems[iID];
		}

		/// <summary>The keys of this size (in bits), in ID order.</summary>
		public List<CEncryptionData> GetEncryptionKeys(int iKeySize)
		{
			List<CEncryptionData> oKeys = new List<CEncryptionData>();
			foreach (CEncryptionData oKey in m_oItems.Values)
			{
				if (oKey.KeySize == iKeySize)
					oKeys.Add(oKey);
			}
			return oKeys;
		}

		/// <summary>Saves the keys that were changed.</summary>
		public void UpdateData()
		{
			foreach (CEncryptionData oKey in m_oItems.Values)
			{
				if (oKey.Dirty)
				{
					CDatabaseManager.GetInstance().SetRecord(DataType.EncryptionData, oKey);
					oKey.Dirty = false;
				}
			}
		}
	}
}
