/*
 * Holds an operator's proxy user, password, domain and use-default value, filled from a data row.
 * Setters set Dirty only when the value actually changes. Instances come from Create. LoadData
 * replaces every field and clears Dirty, so a freshly loaded record reads as unchanged. The
 * password is kept exactly as given, with no encryption.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	/// <summary>
	/// Summary description for COperatorProxyCredentialsData.
	/// </summary>
	public class COperatorProxyCredentialsData : IData
	{
		private	String						m_sOperatorGUID;
		private	String						m_sUser;
		private	String						m_sPassword;
		private	String						m_sDomain;
		private short						m_iUseDefault;
		private	bool						m_bDirty;
		private	CResourceManger				m_oResourceManager;

		private COperatorProxyCredentialsData()
		{
			m_sOperatorGUID = CConstants.EMPTYSTRING;
			m_sUser = CConstants.EMPTYSTRING;
			m_sPassword = CConstants.EMPTYSTRING;
			m_sDomain = CConstants.EMPTYSTRING;
			m_iUseDefault = 0;
			m_bDirty = false;

			m_oResourceManager = CResourceManger.GetInstance();
		}

		public static COperatorProxyCredentialsData Create()
		{
			COperatorProxyCredentialsData	oData = new COperatorProxyCredentialsData();

			return oData;
		}

		public void LoadData(DataRow oDataRow)
		{
			// The row carries no operator id, so the GUID is reset to empty here and must be
			// assigned afterwards through OperatorGUID, which sets Dirty.
			m_sOperatorGUID = CConstants.EMPTYSTRING;			
			// ToString turns DBNull into an empty string, so null text columns load as empty
			// instead of failing.
			m_sUser = oDataRow[CConstants.USER].ToString();
			m_sPassword = oDataRow[CConstants.PASSWORD].ToString();
			m_sDomain = oDataRow[CConstants.DOMAIN].ToString();
			// Convert.ToInt16 throws InvalidCastException on DBNull, so this column must hold a
			// value; for example, a stored 1 loads as 1.
			m_iUseDefault = Convert.ToInt16(oDataRow[CConstants.USEDEFAULT]);
			m_bDirty = false;
		}

		#region Public Properties

		public string OperatorGUID
		{
			get{return m_sOperatorGUID;}
			set{
				if (m_sOperatorGUID != value)
				{
					m_bDirty = true;
					m_sOperatorGUID = value;
				}
			}
		}

		public string User
		{
			get{return m_sUser;}
			set
			{
				if (m_sUser != value)
				{
					m_bDirty = true;
					m_sUser = value;
				}
			}
		}

		public string Password
		{
			get{return m_sPassword;}
			set
			{
				if (m_sPassword != value)
				{
					m_bDirty = true;
					m_sPassword = value;
				}
			}
		}

		public string Domain
		{
			get{return m_sDomain;}
			set
			{
				if (m_sDomain != value)
				{
					m_bDirty = true;
					m_sDomain = value;
				}
			}
		}
		
		public short UseDefault
		{
			get{return m_iUseDefault;}
			set
			{
				if (m_iUseDefault != value)
				{
					m_bDirty = true;
					m_iUseDefault = value;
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
