/*
 * Holds one history event row: identifiers, event date and time text, the panel's GUID, name and
 * type, account and area numbers, details and a creation date. Create is the only way to get an
 * instance; LoadData then fills the fields from a DataRow column by column. The properties expose
 * them, all settable except PanelType, which only LoadData can change. Dirty always reports false,
 * so edits through the setters are not tracked.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	public class CHistoryData : IData
	{
		#region private members

		private string m_sHistoryID;
		private long m_lEventID;
		private DateTime m_sEventDate;
		private string m_sEventTime;
		private string m_sPanelGUID;
		private string m_sAccountNum;
		private string m_sAreaNum;
		private string m_sDetails;
		private DateTime m_sCreateDate;
		private	string m_sEventName;
		private	string m_sPanelName;
		private int m_iPanelType;

		#endregion

		#region constructor
		/// <summary>
		/// Starts string fields blank and numbers at zero; HistoryID stays null and both DateTime
		/// fields stay DateTime.MinValue until LoadData or a setter assigns them.
		/// </summary>
		private CHistoryData()
		{
			m_sPanelName = VarList.BLANK_STRING;
            m_lEventID = 0;
			m_sEventTime = VarList.BLANK_STRING;
			m_sPanelGUID = VarList.BLANK_STRING;
			m_sAccountNum = VarList.BLANK_STRING;
			m_sAreaNum = VarList.BLANK_STRING;
			m_sDetails = VarList.BLANK_STRING;
			m_sEventName = VarList.BLANK_STRING;
			m_sPanelName = VarList.BLANK_STRING;
			m_iPanelType = 0;
		}

		/// <summary>
		/// Always false: no setter in this class changes it.
		/// </summary>
		public bool Dirty
		{
			get { return false; }
		}



		public static CHistoryData Create()
		{
			return new CHistoryData();
		}

		#endregion

		#region public members

		/// <summary>
		/// Each column is read only when not DBNull, otherwise the field keeps its earlier value.
		/// The event ID goes through long.Parse, so IDs above int range such as 3000000000 load
		/// fine. The two date columns are unboxed with a DateTime cast, which throws
		/// InvalidCastException if the column holds text. The panel type is parsed from text with
		/// int.Parse.
		/// </summary>
		public void LoadData(DataRow oDataRow)
		{
			if(oDataRow[VarList.STRING__rcqsu] != System.DBNull.Value)
			{
				m_sHistoryID = oDataRow[VarList.STRING__rcqsu].ToString();
			}
			if(oDataRow[VarList.STRING__rcqsv] != System.DBNull.Value)
			{
				m_lEventID = long.Parse(oDataRow[VarList.STRING__rcqsv].ToString());
			}
			if(oDataRow[VarList.STRING__rcqsw] != System.DBNull.Value)
			{
				m_sEventDate = (DateTime)oDataRow[VarList.STRING__rcqsw];
			}
			if(oDataRow[VarList.STRING__rcqvs] != System.DBNull.Value)
			{
				m_sEventTime = oDataRow[VarList.STRING__rcqvs].ToString();
			}
			if(oDataRow[VarList.STRING__rcqst] != System.DBNull.Value)
			{
				m_sPanelGUID = oDataRow[VarList.STRING__rcqst].ToString();
			}
			if(oDataRow[VarList.STRING__rcqqn] != System.DBNull.Value)
			{
				m_sAccountNum = oDataRow[VarList.STRING__rcqqn].ToString();
			}
			if(oDataRow[VarList.STRING__rcqvt] != System.DBNull.Value)
			{
				m_sAreaNum = oDataRow[VarList.STRING__rcqvt].ToString();
			}
			if(oDataRow[VarList.STRING__rcqqk] != System.DBNull.Value)
			{
				m_sDetails = oDataRow[VarList.STRING__rcqqk].ToString();
			}
			if(oDataRow[VarList.STRING__rcqxq] != System.DBNull.Value)
			{
				m_sCreateDate = (DateTime)oDataRow[VarList.STRING__rcqxq];
			}
			if(oDataRow[VarList.STRING__rcqvu] != System.DBNull.Value)
			{
				m_sEventName = oDataRow[VarList.STRING__rcqvu].ToString();
			}
			if(oDataRow[VarList.STRING__rcqqq] != System.DBNull.Value)
			{
				m_sPanelName = oDataRow[VarList.STRING__rcqqq].ToString();
			}
			if(oDataRow[VarList.STRING__rcqqz] != System.DBNull.Value)
			{
				m_iPanelType = int.Parse(oDataRow[VarList.STRING__rcqqz].ToString());
			}
		}
		
		public string HistoryID
		{
			get{return m_sHistoryID;}
			set{m_sHistoryID = value;}
		}
		public long EventID
		{
			get{return m_lEventID;}
			set{m_lEventID = value;}
		}
		public DateTime EventDate
		{
			get{return m_sEventDate;}
			set{m_sEventDate = value;}
		}
		public string EventTime
		{
			get{return m_sEventTime;}
			set{m_sEventTime = value;}
		}
		public string PanelGUID
		{
			get{return m_sPanelGUID;}
			set{m_sPanelGUID = value;}
		}
		 
		public string AccountNum
		{
			get{return m_sAccountNum;}
			set{m_sAccountNum = value;}
		}
		
		public string AreaNum
		{
			get{return m_sAreaNum;}
			set{m_sAreaNum = value;}
		}
		
		public string Details
		{
			get{return m_sDetails;}
			set{m_sDetails = value;}
		}
		public DateTime CreateDate
		{
			get{return m_sCreateDate;}
			set{m_sCreateDate = value;}
		}
		
		public string EventName
		{
			get{return m_sEventName;}
			set{m_sEventName = value;}
		}

		public string PanelName
		{
			get{return m_sPanelName;}
			set{m_sPanelName = value;}
		}
		
		/// <summary>
		/// Read-only; its value comes only from LoadData, so it stays 0 for a record built through
		/// setters.
		/// </summary>
		public int PanelType
		{
			get{return m_iPanelType;}
		}

		#endregion
	}
}
