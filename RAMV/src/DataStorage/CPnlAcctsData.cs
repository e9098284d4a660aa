/*
 * Links a panel GUID to an account id and an area number, loaded from a data row and exposed
 * through plain accessors with no dirty tracking. Create builds an instance whose account id
 * starts at the empty-GUID constant and whose panel GUID starts as the empty string. DBNull
 * columns are skipped during loading.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	/// <summary>
	/// Summary description for CPnlAcctsData.
	/// </summary>
	public class CPnlAcctsData : IData
	{
		private	string				m_sPanelGUID;
		private	string				m_sAccountID;
		private	int					m_iAreaNumber;

		private CPnlAcctsData()
		{
			m_sPanelGUID = CConstants.EMPTYSTRING;
			m_sAccountID = CConstants.EMPTYGUID;
			m_iAreaNumber = 0;
		}
		#region Instantiate an instance	
		public static CPnlAcctsData Create()
		{
			CPnlAcctsData	oData = new CPnlAcctsData();

			return oData;
		}

		public void LoadData(DataRow oDataRow)
		{
			if (oDataRow[CConstants.PANELGUID] != System.DBNull.Value)
				m_sPanelGUID = oDataRow[CConstants.PANELGUID].ToString();
			if (oDataRow[CConstants.ACCOUNTID] != System.DBNull.Value)
				m_sAccountID = oDataRow[CConstants.ACCOUNTID].ToString();
			// Parsed as a short and then widened into the int field, so a stored area number must
			// fit -32768..32767 or short.Parse throws; for example, 5 gives "5" and then 5.
			if (oDataRow[CConstants.AREANUMBER] != System.DBNull.Value)
				m_iAreaNumber = short.Parse(oDataRow[CConstants.AREANUMBER].ToString());
		}
		#endregion

		#region Public Properties
		public string PanelGUID
		{
			get
			{
				return m_sPanelGUID;
			}
			set
			{
				m_sPanelGUID = value;
			}
		}

		public string AccountID
		{
			get{return m_sAccountID;}
			set
			{
				m_sAccountID = value;
			}
		}

		public int AreaNumber
		{
			get{return m_iAreaNumber;}
			set{m_iAreaNumber = value;}
		}
		#endregion
	}
}
