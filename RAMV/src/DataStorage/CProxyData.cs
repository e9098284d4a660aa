/*
 * Holds one proxy entry: id, display name, use-proxy value, URL and optional port. LoadData fills
 * every field from a data row, passing the name and URL through the shared resource manager, and
 * clears Dirty. Each setter sets Dirty only when the new value differs from the current one.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	/// <summary>
	/// Summary description for CProxyData.
	/// </summary>
	public class CProxyData : IData
	{
		private	int							m_iID;
		private String						m_sName;
		private short						m_iUseProxy;
		private	String						m_sURL;
		private Nullable<int>               m_iPort;
		private bool						m_bDirty;
		private	CResourceManger				m_oResourceManager;

		private CProxyData()
		{
			m_iID = -1;
			m_sName = CConstants.EMPTYSTRING;
			m_iUseProxy = 0;
			m_sURL = CConstants.EMPTYSTRING;
			m_iPort = null;
			m_bDirty = false;

			m_oResourceManager = CResourceManger.GetInstance();
		}

		public static CProxyData Create()
		{
			CProxyData	oData = new CProxyData();

			return oData;
		}

		public void LoadData(DataRow	oDataRow)
		{
			// int.Parse on the column text throws if ID is DBNull, because that text is empty.
			m_iID = int.Parse(oDataRow[CConstants.ID].ToString());
			// The column text is passed as both arguments to GetResourceString, and its result,
			// not the raw column, becomes Name; the URL is handled the same way below.
			m_sName = m_oResourceManager.GetResourceString(oDataRow[CConstants.NAME].ToString(), oDataRow[CConstants.NAME].ToString());
			m_iUseProxy = Convert.ToInt16(oDataRow[CConstants.USEPROXY]);
			m_sURL = m_oResourceManager.GetResourceString(oDataRow[CConstants.URL].ToString(), oDataRow[CConstants.URL].ToString());
			// Empty port text, which is what DBNull gives, leaves m_iPort unchanged, so a new
			// record keeps a null Port when no port is stored.
			if (!string.IsNullOrEmpty(oDataRow[CConstants.PORT].ToString()))
			{
				m_iPort = int.Parse(oDataRow[CConstants.PORT].ToString());
			}
			m_bDirty = false;
		}

		#region Public Properties

		public int ID
		{
			get{return m_iID;}
			set{
				if (m_iID != value)
				{
					m_bDirty = true;
					m_iID = value;
				}
			}
		}

		public string Name
		{
			get{return m_sName;}
			set
			{
				if (m_sName != value)
				{
					m_bDirty = true;
					m_sName = value;
				}
			}
		}

		public short UseProxy
		{
			get{return m_iUseProxy;}
			set
			{
				if (m_iUseProxy != value)
				{
					m_bDirty = true;
					m_iUseProxy = value;
				}
			}
		}

		public string URL
		{
			get{return m_sURL;}
			set
			{
				if (m_sURL != value)
				{
					m_bDirty = true;
					m_sURL = value;
				}
			}
		}
		
		public Nullable<int> Port
		{
			get{return m_iPort;}
			set
			{
				// Nullable comparison: replacing a value with null, or null with a value, counts
				// as a change and sets Dirty.
				if (m_iPort != value)
				{
					m_bDirty = true;
					m_iPort = value;
				}
			}
		}

		#endregion
	
		#region IData Members
		public bool Dirty
		{
			get{return m_bDirty;}
			set{m_bDirty = value;}
		}

		#endregion
	}
}
