/*
 * Holds one holiday record tied to an enterprise ID: name, description, date and a yearly-repeat
 * flag, with YearlyRecursionStr giving that flag as one of two VarList text constants. Instances
 * come from Create or the public constructor and are filled by LoadData or the setters.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	public class CHolidayData : IData
	{

		#region private members

		private int m_iHolidayID;
		private int m_iEntID;
		private string m_sName;
		private string m_sDescription;
		private DateTime m_dtDate;
		private bool m_bYearlyRecursion;

		#endregion

		#region constructor
		/// <summary>
		/// Only the two strings are blanked; the IDs start at 0, the date at DateTime.MinValue and
		/// the flag at false.
		/// </summary>
		public CHolidayData()
		{
			m_sDescription = VarList.BLANK_STRING;
			m_sName = VarList.BLANK_STRING;
		}


		public static CHolidayData Create()
		{
			return new CHolidayData();
		}
		#endregion

		#region public members

		public string Name
		{
			get{return m_sName;}
			set{m_sName = value;}
		}

		public string Description
		{
			get{return m_sDescription;}
			set{m_sDescription = value;}
		}
		
		public DateTime Date
		{
			get{return m_dtDate;}
			set{m_dtDate = value;}
		}
		
		public bool YearlyRecursion
		{
			get{return m_bYearlyRecursion;}
			set{m_bYearlyRecursion = value;}
		}
		
		/// <summary>
		/// Maps true to BOOL_TEXT_1 and false to BOOL_TEXT_0; there is no setter, so change
		/// YearlyRecursion instead.
		/// </summary>
		public string YearlyRecursionStr
		{
			get
			{
				if(m_bYearlyRecursion)
					return VarList.BOOL_TEXT_1;
				else
					return VarList.BOOL_TEXT_0;
			}
		}
		
		public int HolidayID
		{
			get{return m_iHolidayID;}
			set{m_iHolidayID = value;}
		}
		
		public int EntID
		{
			get{return m_iEntID;}
			set{m_iEntID = value;}
		}

		#endregion
	
		/// <summary>
		/// DBNull columns are skipped and keep the prior value. The flag goes through bool.Parse on
		/// the column text, which accepts True or False in any letter case but throws
		/// FormatException on text such as 1.
		/// </summary>
		public void LoadData(DataRow oDataRow)
		{
			if(oDataRow[VarList.STRING__rcqsa] != System.DBNull.Value)
			{
				m_iHolidayID = int.Parse(oDataRow[VarList.STRING__rcqsa].ToString());
			}
			if(oDataRow[VarList.STRING__rcqsf] != System.DBNull.Value)
			{
				m_iEntID = int.Parse(oDataRow[VarList.STRING__rcqsf].ToString());
			}
			if(oDataRow[VarList.STRING__rcqtc] != System.DBNull.Value)
			{
				m_sName = oDataRow[VarList.STRING__rcqtc].ToString();
			}
			if(oDataRow[VarList.STRING__rcqvz] != System.DBNull.Value)
			{
				m_sDescription = oDataRow[VarList.STRING__rcqvz].ToString();
			}
			if(oDataRow[VarList.STRING__rcqvw] != System.DBNull.Value)
			{
				m_dtDate = (DateTime)oDataRow[VarList.STRING__rcqvw];
			}
			if(oDataRow[VarList.STRING__rcqsj] != System.DBNull.Value)
			{									  
				m_bYearlyRecursion = bool.Parse(oDataRow[VarList.STRING__rcqsj].ToString());
			}

		}
	}
}
