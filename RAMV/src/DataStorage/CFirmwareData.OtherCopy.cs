/*
 * Holds one firmware record loaded from a DataRow: a GUID, file name, module number, version,
 * description and a data string, plus TargetType and RPSMinVersion, which LoadData does not touch
 * and only their setters change. The private constructor makes Create the only way to get an
 * instance, and it starts most strings blank so unloaded columns read as blank rather than null.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	public class CFirmwareData : IData
	{
		#region private members

		private string m_sGUID;
		private string m_sFileName;
		private int m_iModuleID;
		private string m_sVersion;
		private string m_sDescription;
		private string m_sData;
		private string m_sTargetType;
		private string m_sRPSMinVersion;

		#endregion

		#region constructor
		private CFirmwareData()
		{
			m_sGUID = VarList.BLANK_STRING;
			m_sFileName = VarList.BLANK_STRING;
			m_sVersion = VarList.BLANK_STRING;
			m_sData = VarList.BLANK_STRING;
			m_iModuleID = 0;
			
			m_sTargetType = VarList.BLANK_STRING;

			m_sRPSMinVersion = VarList.BLANK_STRING;
		}
		public static CFirmwareData Create()
		{
			return new CFirmwareData();
		}
		#endregion

		#region public members
		/// <summary>
		/// A DBNull column keeps the prior value. The module column goes through short.Parse, so
		/// text outside -32768..32767, such as 40000, throws OverflowException before it reaches
		/// the int field. Version, description and data are cast straight to string, so a column of
		/// another type throws InvalidCastException.
		/// </summary>
		public void LoadData(DataRow oDataRow)
		{
			if(oDataRow[VarList.STRING__rcqnx] != System.DBNull.Value)
			{
				m_sGUID = oDataRow[VarList.STRING__rcqnx].ToString();
			}
			if(oDataRow[VarList.STRING__rcqts] != System.DBNull.Value)
			{
				m_sFileName = oDataRow[VarList.STRING__rcqts].ToString();
			}
			if(oDataRow[VarList.STRING__rcqua] != System.DBNull.Value)
			{
				m_iModuleID = short.Parse(oDataRow[VarList.STRING__rcqua].ToString());
			}
			if(oDataRow[VarList.STRING__rcqub] != System.DBNull.Value)
			{
				m_sVersion = (string)oDataRow[VarList.STRING__rcqub];
			}
			if(oDataRow[VarList.STRING__rcqvz] != System.DBNull.Value)
			{
				m_sDescription = (string)oDataRow[VarList.STRING__rcqvz];
			}
			if(oDataRow[VarList.STRING__rcqvf] != System.DBNull.Value)
			{
				m_sData = (string)oDataRow[VarList.STRING__rcqvf];
			}
		}

		public string GUID
		{
			get{return m_sGUID;}
			set{m_sGUID = value;}
		}
		public string FileName
		{
			get{return m_sFileName;}
			set{m_sFileName = value;}
		}
		public int ModuleID
		{
			get{return m_iModuleID;}
			set{m_iModuleID = value;}
		}
		public string Version
		{
			get{return m_sVersion;}
			set{m_sVersion = value;}
		}
		public string TargetType
		{
			get{return m_sTargetType;}
			set{m_sTargetType = value;}
		}
		public string Description
		{
			get{return m_sDescription;}
			set{m_sDescription = value;}
		}
		public string data
		{
			get{return m_sData;}
			set{m_sData = value;}
		}

		public string RPSMinVersion
		{
			get{return m_sRPSMinVersion;}
			set{m_sRPSMinVersion = value;}
		}

		#endregion
	}
}
