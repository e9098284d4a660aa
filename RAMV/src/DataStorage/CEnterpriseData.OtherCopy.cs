/*
 * Holds one enterprise record (an integer ID, a name and a description), filled from a DataRow by
 * LoadData or through its setters; Create just calls the public constructor.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	public class CEnterpriseData : IData
	{

		#region private members

		private int m_iEntID;
		private string m_sName;
		private string m_sDescription;

		#endregion

		#region constructor

		public CEnterpriseData()
		{
			
		}

		public static CEnterpriseData Create()
		{
			return new CEnterpriseData();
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
		
		public int EntID
		{
			get{return m_iEntID;}
			set{m_iEntID = value;}
		}

		#endregion
	
		/// <summary>
		/// Copies each column that is not DBNull; a DBNull column leaves the field unchanged, so
		/// Name and Description stay null until loaded or set. EntID is parsed from the column
		/// text, so non-numeric text throws FormatException.
		/// </summary>
		public void LoadData(DataRow oDataRow)
		{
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

		}
	
	}
}
