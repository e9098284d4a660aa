using System.Collections.Generic;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.DataStorage;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// An operator's credentials for the web services (OperatorWSCredentials), one per service type.
	/// </summary>
	public class COperatorWSCredentialsSetting
	{
		private readonly Dictionary<int, COperatorWSCredentialsData> m_oItems = new Dictionary<int, COperatorWSCredentialsData>();

		private COperatorWSCredentialsSetting(string sOperatorGUID)
		{
			DataTable oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.WSCredential, ConditionType.Key, sOperatorGUID);
			if (oTable == null)
				return;
			foreach (DataRow oRow in oTable.Rows)
			{
				COperatorWSCredentialsData oCredentials = COperatorWSCredentialsData.Create();
				oCredentials.LoadData(oRow);
				oCredentials.OperatorGUID = sOperatorGUID;
				oCredentials.Dirty = false;
				m_oItems[System.Convert.ToInt32(oRow["WebServiceType"])] = oCredentials;
			}
		}

		/// <summary>The operator's credentials as the database holds them now.</summary>
		public static COperatorWSCredentialsSetting GetInstance(string sOperatorGUID)
		{
			return new COperatorWSCredentialsSetting(sOperatorGUID);
		}

		public int Count
		{
			get { return m_oItems.Count; }
		}

		/// <summary>The credentials for the service type, null when the operator has none.</summary>
		public COperatorWSCredentialsData GetServiceTypeData(WebserviceType eType)
		{
			COperatorWSCredentialsData oCredentials;
			return m_oItems.TryGetValue((int)eType, out oCredentials) ? oCredentials : null;
		}
	}
}
