using System.Collections;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.DataStorage;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The proxy the program reaches the online services through (the Proxy table's row).
	/// </summary>
	public class CProxySetting
	{
		private static CProxySetting sm_oInstance;

		/// <summary>The proxy rows (CProxyData); the main window refills it after a change.</summary>
		public ArrayList m_oProxySetting = new ArrayList();

		private CProxySetting()
		{
			DataTable oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.Proxy);
			if (oTable == null)
				return;
			foreach (DataRow oRow in oTable.Rows)
			{
				CProxyData oData = CProxyData.Create();
				oData.LoadData(oRow);
				m_oProxySetting.Add(oData);
			}
		}

		public static CProxySetting GetInstance()
		{
			if (sm_oInstance == null)
				sm_oInstance = new CProxySetting();
			return sm_oInstance;
		}

		public int Count
		{
			get { return m_oProxySetting.Count; }
		}

		/// <summary>The proxy row, else null.</summary>
		public CProxyData GetData()
		{
			return m_oProxySetting.Count > 0 ? (CProxyData)m_oProxySetting[0] : null;
		}

		/// <summary>A row created by the caller joins the settings (UpdateData stores it).</summary>
		public void AddData(CProxyData oData)
		{
			m_oProxySetting.Add(oData);
		}

		/// <summary>Stores the row (inserted or updated by its ID).</summary>
		public void UpdateData(CProxyData oData)
		{
			CDatabaseManager.GetInstance().SetRecord(DataType.Proxy, oData);
			oData.Dirty = false;
		}
	}
}
