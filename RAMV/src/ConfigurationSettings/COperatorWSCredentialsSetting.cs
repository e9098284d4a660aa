using System.Collections;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.DataStorage;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The signed-in operator's web-service credentials (OperatorWSCredentials rows of the operator),
	/// one per web service type (cellular, cloud).
	/// </summary>
	public class COperatorWSCredentialsSetting
	{
		private static COperatorWSCredentialsSetting sm_oInstance;

		private readonly string m_sOperatorGUID;

		/// <summary>The operator's rows (COperatorWSCredentialsData); the main window refills it after a change.</summary>
		public ArrayList m_oOperatorWSCredentialsSetting = new ArrayList();

		private COperatorWSCredentialsSetting(string sOperatorGUID)
		{
			m_sOperatorGUID = sOperatorGUID;
			DataTable oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.WSCredential, ConditionType.Key, sOperatorGUID);
			if (oTable == null)
				return;
			foreach (DataRow oRow in oTable.Rows)
			{
				COperatorWSCredentialsData oData = COperatorWSCredentialsData.Create();
				oData.OperatorGUID = sOperatorGUID;
				oData.LoadData(oRow);
				m_oOperatorWSCredentialsSetting.Add(oData);
			}
		}

		/// <summary>The settings of this operator; another operator's are read anew.</summary>
		public static COperatorWSCredentialsSetting GetInstance(string sOperatorGUID)
		{
			if (sm_oInstance == null || sm_oInstance.m_sOperatorGUID != sOperatorGUID)
				sm_oInstance = new COperatorWSCredentialsSetting(sOperatorGUID);
			return sm_oInstance;
		}

		public int Count
		{
			get { return m_oOperatorWSCredentialsSetting.Count; }
		}

		/// <summary>The operator's credentials for this web service, else null.</summary>
		public COperatorWSCredentialsData GetServiceTypeData(WebserviceType eType)
		{
			foreach (COperatorWSCredentialsData oData in m_oOperatorWSCredentialsSetting)
			{
				if (oData.WebServiceType == (int)eType)
					return oData;
			}
			return null;
		}

		/// <summary>Credentials created by the caller join the settings (UpdateData stores them).</summary>
		public void AddData(COperatorWSCredentialsData oData)
		{
			m_oOperatorWSCredentialsSetting.Add(oData);
		}

		/// <summary>Stores the credentials (inserted or updated by operator and web service type).</summary>
		public void UpdateData(COperatorWSCredentialsData oData)
		{
			CDatabaseManager.GetInstance().SetRecord(DataType.WSCredentials, oData);
			oData.Dirty = false;
		}
	}
}
