using System.Collections.Generic;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.DataStorage;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The proxy server the program's web requests go through (the Proxy table).
	/// </summary>
	public class CProxySetting
	{
		private readonly List<CProxyData> m_oItems = new List<CProxyData>();

		private CProxySetting()
		{
			DataTable oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.Proxy);
			if (oTable == null)
				return;
			foreach (DataRow oRow in oTable.Rows)
			{
				CProxyData oProxy = CProxyData.Create();
				oProxy.LoadData(oRow);
				m_oItems.Add(oProxy);
			}
		}

		/// <summary>The settings as the database holds them now.</summary>
		public static CProxySetting GetInstance()
		{
			return new CProxySetting();
		}

		public int Count
		{
			get { return m_oItems.Count; }
		}

		/// <summary>The proxy (the first row), null when there is none.</summary>
		public CProxyData GetData()
		{
			return m_oItems.Count > 0 ? m_oItems[0] : null;
		}
	}
}
