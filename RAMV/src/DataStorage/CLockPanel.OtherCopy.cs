/*
 * Pairs a panel GUID with an operator GUID, both starting empty; Create is the only way to build
 * one, and LoadData or the setters fill the pair.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	public class CLockPanel : IData
	{
		#region Private Methods
		private string m_sPanelGUID;
		private string m_sOperatorGUID;
		#endregion 
		
		#region Constructor
		private CLockPanel()
		{
			m_sPanelGUID = string.Empty;
			m_sOperatorGUID = string.Empty;
		}

		public static CLockPanel Create()
		{
			return new CLockPanel();
		}
		#endregion

		#region Public Methods

		public string PanelGUID
		{
			get{return m_sPanelGUID;}
			set{m_sPanelGUID = value;}
		}

		public string OperatorGUID
		{
			get{return m_sOperatorGUID;}
			set{m_sOperatorGUID = value;}
		}

		/// <summary>
		/// Reads both columns as text, skipping any that are DBNull so that field keeps its prior
		/// value.
		/// </summary>
		public void LoadData(DataRow oDataRow)
		{
			if (oDataRow[VarList.STRING__rcqst] != System.DBNull.Value)
			{
			m_sPanelGUID = oDataRow[VarList.STRING__rcqst].ToString();
			}
			
			if(oDataRow[VarList.STRING__rcqsi] != System.DBNull.Value)
			{
				m_sOperatorGUID = oDataRow[VarList.STRING__rcqsi].ToString();
			}
		}
		#endregion

	}
}
