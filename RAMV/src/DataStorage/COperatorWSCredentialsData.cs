/*
 * Holds an operator's web-service user name, password, dealer id and service type, read from a
 * data row. Setters set Dirty only when a value changes. Instances come from Create. LoadData
 * overwrites the three text fields and the type and clears Dirty, but leaves OperatorGUID as it
 * was. The password is stored exactly as given.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	/// <summary>
	/// Summary description for COperatorWSCredentialsData.
	/// </summary>
	public class COperatorWSCredentialsData : IData
	{
		private	String						m_sOperatorGUID;
		private	String						m_sWSUserName;
		private	String						m_sWSPassword;
		private	String						m_sWSDealerID;
		private	int							m_iWebServiceType;
		private	bool						m_bDirty;
		private	CResourceManger				m_oResourceManager;

		private COperatorWSCredentialsData()
		{
			m_sOperatorGUID = CConstants.EMPTYSTRING;
			m_sWSUserName = CConstants.EMPTYSTRING;
			m_sWSPassword = CConstants.EMPTYSTRING;
			m_sWSDealerID = CConstants.EMPTYSTRING;
			// -1 marks a record whose web-service type has not yet been loaded or set.
			m_iWebServiceType = -1;
			m_bDirty = false;

			m_oResourceManager = CResourceManger.GetInstance();
		}

		public static COperatorWSCredentialsData Create()
		{
			COperatorWSCredentialsData	oData = new COperatorWSCredentialsData();

			return oData;
		}

		/// <summary>
		/// OperatorGUID is not touched here, so a value assigned before loading survives. The dirty
		/// flag is cleared at the end.
		/// </summary>
		public void LoadData(DataRow oDataRow)
		{
			// ToString of DBNull gives an empty string, so null text columns load as empty.
			m_sWSUserName = oDataRow[CConstants.WSUSERNAME].ToString();
			m_sWSPassword = oDataRow[CConstants.WSPASSWORD].ToString();
			m_sWSDealerID = oDataRow[CConstants.WSDEALERID].ToString();
			// The service type comes from the ID column. The text is parsed as a short and widened
			// into the int field, so DBNull (empty text) or a value outside -32768..32767 makes
			// short.Parse throw; for example, 2 gives "2" and then 2.
			m_iWebServiceType = short.Parse(oDataRow[CConstants.ID].ToString()); 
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

		public string WSUserName
		{
			get{return m_sWSUserName;}
			set
			{
				if (m_sWSUserName != value)
				{
					m_bDirty = true;
					m_sWSUserName = value;
				}
			}
		}

		public string WSPassword
		{
			get{return m_sWSPassword;}
			set
			{
				if (m_sWSPassword != value)
				{
					m_bDirty = true;
					m_sWSPassword = value;
				}
			}
		}

		public string WSDealerID
		{
			get{return m_sWSDealerID;}
			set
			{
				if (m_sWSDealerID != value)
				{
					m_bDirty = true;
					m_sWSDealerID = value;
				}
			}
		}
		
		public int WebServiceType
		{
			get{return m_iWebServiceType;}
			set
			{
				if (m_iWebServiceType != value)
				{
					m_bDirty = true;
					m_iWebServiceType = value;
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
