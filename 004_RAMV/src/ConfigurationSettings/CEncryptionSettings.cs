using System;
using System.Collections.Generic;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.DataStorage;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The encryption keys (tblEncryptionKey), in the order the database gives them.
	/// </summary>
	public class CEncryptionSettings
	{
		private static CEncryptionSettings sm_oInstance;

		private readonly List<CEncryptionData> m_oItems = new List<CEncryptionData>();

		private CEncryptionSettings()
		{
			DataTable oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.EncryptionSettings);
			foreach (DataRow oRow in oTable.Rows)
			{
				CEncryptionData oKey = CEncryptionData.Create();
				oKey.LoadData(oRow);
				m_oItems.Add(oKey);
			}
		}

		public static CEncryptionSettings GetInstance()
		{
			if (sm_oInstance == null)
				sm_oInstance = new CEncryptionSettings();
			return sm_oInstance;
		}

		/// <summary>The keys of the given size (bits).</summary>
		public List<CEncryptionData> GetEncryptionKeys(int iKeySize)
		{
			return m_oItems.FindAll(oKey => oKey.KeySize == iKeySize);
		}
	}
}
