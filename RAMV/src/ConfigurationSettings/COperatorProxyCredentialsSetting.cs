using System.Collections;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.DataStorage;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The signed-in operator's proxy credentials (the OperatorProxyCredentials row of the operator).
	/// </summary>
	public class COperatorProxyCredentialsSetting
	{
		private static COperatorProxyCredentialsSetting sm_oInstance;

		private readonly string m_sOperatorGUID;

		/// <summary>The operator's rows (COperatorProxyCredentialsData); the main window refills it after a change.</summary>
		public ArrayList m_oOperatorProxyCredentialsSetting = new ArrayList();

		private COperatorProxyCredentialsSetting(string sOperatorGUID)
		{
			m_sOperatorGUID = sOperatorGUID;
			DataTable oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.ProxyCredential, ConditionType.Key, sOperatorGUID);
			if (oTable == null)
				return;
			foreach (DataRow oRow in oTable.Rows)
			{
				COperatorProxyCredentialsData oData = COperatorProxyCredentialsData.Create();
				oData.LoadData(oRow);
				m_oOperatorProxyCredentialsSetting.Add(oData);
			}
		}

		/// <summary>The settings of this operator; another operator's are read anew.</summary>
		public static COperatorProxyCredentialsSetting GetInstance(string sOperatorGUID)
		{
			if (sm_oInstance == null || sm_oInstance.m_sOperatorGUID != sOperatorGUID)
				sm_oInstance = new COperatorProxyCredentialsSetting(sOperatorGUID);
			return sm_oInstance;
		}

		public int Count
		{
			get { return m_oOperatorProxyCredentialsSetting.Count; }
		}

		/// <summary>The operator's credentials, else null.</summary>
		public COperatorProxyCredentialsData GetDetails()
		{
			return m_oOperatorProxyCredentialsSetting.Count > 0 ? (COperatorProxyCredentialsData)m_oOperatorProxyCredentialsSetting[0] : null;
		}

		/// <summary>Credentials created by the caller join the settings (UpdateData stores them).</summary>
		public void AddData(COperatorProxyCredentialsData oData)
		{
			m_oOperatorProxyCredentialsSetting.Add(oData);
		}

		/// <summary>Stores the credentials (inserted or updated by the operator).</summary>
		public void UpdateData(COperatorProxyCredentialsData oData)
		{
			CDatabaseManager.GetInstance().SetRecord(DataType.ProxyCredentials, oData);
			oData.Dirty = false;
		}
	}
}
