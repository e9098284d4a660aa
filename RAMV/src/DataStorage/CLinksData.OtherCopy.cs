/*
 * Holds one link row: its ID, an operator ID, a key and a caption, all strings started blank by
 * the private constructor that Create wraps. LoadData fills them from a DataRow; GUID and
 * OperatorGUID expose the link and operator ID fields under those names.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	public class CLinksData : IData
	{
		#region private members

		private string m_sLinkID;
		private string m_sOperatorID;
		private string m_sKey;
		private string m_sCaption;

		#endregion

		#region constructor
		private CLinksData()
		{
			m_sLinkID = VarList.BLANK_STRING;
			m_sOperatorID = VarList.BLANK_STRING;
			m_sKey = VarList.BLANK_STRING;
			m_sCaption = VarList.BLANK_STRING;
		}
		public static CLinksData Create()
		{
			return new CLinksData();
		}
		#endregion

		#region public members

		/// <summary>
		/// Each column is converted with ToString only when not DBNull, so a null column leaves the
		/// blank default or the last value in place.
		/// </summary>
		public void LoadData(DataRow oDataRow)
		{
			if(oDataRow[VarList.STRING__rcqnx] != System.DBNull.Value)
			{
				m_sLinkID = oDataRow[VarList.STRING__rcqnx].ToString();
			}
			if(oDataRow[VarList.STRING__rcqsi] != System.DBNull.Value)
			{
				m_sOperatorID = oDataRow[VarList.STRING__rcqsi].ToString();
			}
			if(oDataRow[VarList.STRING__rcqtg] != System.DBNull.Value)
			{
				m_sKey = oDataRow[VarList.STRING__rcqtg].ToString();
			}
			if(oDataRow[VarList.STRING__rcqru] != System.DBNull.Value)
			{
				m_sCaption = oDataRow[VarList.STRING__rcqru].ToString();
			}
		}

		public string GUID
		{
			get{return m_sLinkID;}
			set{m_sLinkID = value;}
		}
		public string OperatorGUID
		{
			get{return m_sOperatorID;}
			set{m_sOperatorID = value;}
		}
		public string Caption
		{
			get{return m_sCaption;}
			set{m_sCaption = value;}
		}
		public string Key
		{
			get{return m_sKey;}
			set{m_sKey = value;}
		}

		#endregion
	}
}
