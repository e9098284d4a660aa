using System.Data;
using RAMV.DataBaseManager;
using RAMV.DataStorage;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// An operator's credentials for the proxy server (OperatorProxyCredentials).
	/// </summary>
	public class COperatorProxyCredentialsSetting
	{
		private readonly COperatorProxyCredentialsData m_oDetails;

		private COperatorProxyCredentialsSetting(string sOperatorGUID)
		{
			DataTable oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.ProxyCredential, ConditionType.Key, sOperatorGUID);
			if (oTable == null || oTable.Rows.Count == 0)
				return;
			m_oDetails = COperatorProxyCredentialsData.Create();
			m_oDetails.LoadData(oTable.Rows[0]);
			m_oDetails.OperatorGUID = sOperatorGUID;
			m_oDetails.Dirty = false;
		}

		/// <summary>The operator's credentials as the database holds them now.</summary>
		public static COperatorProxyCredentialsSetting GetInstance(string sOperatorGUID)
		{
			return new COperatorProxyCredentialsSetting(sOperatorGUID);
		}

		public int Count
		{
			get { return m_oDetails == null ? 0 : 1; }
		}

		public COperatorProxyCredentialsData GetDetails()
		{
			return m_oDetails;
		}
	}
}
