/*
 * Holds a GUID, a PIF data file name and a work-list GUID read from a data row, with setters that
 * set Dirty when a value changes. Create is the only way to build an instance. LoadData fills the
 * fields directly, without touching Dirty.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	/// <summary>
	/// Summary description for CPanelSelectedFieldsData.
	/// </summary>
	public class CPanelSelectedFieldsData : IData
	{
		private	string			m_sPanelGUID;
		private	string			m_sPIFDataFile;
		private string			m_sWorkListGUID;
		/// <summary>
		/// Not set in the constructor, so it starts false by default.
		/// </summary>
		private bool			m_bDirty;
			
		private CPanelSelectedFieldsData()
		{
			m_sPanelGUID = CConstants.EMPTYSTRING;
			m_sPIFDataFile = CConstants.EMPTYSTRING;
			m_sWorkListGUID = CConstants.EMPTYSTRING;
		}

		#region Instantiate an instance	
		public static CPanelSelectedFieldsData Create()
		{
			CPanelSelectedFieldsData	oData = new CPanelSelectedFieldsData();

			return oData;
		}

		/// <summary>
		/// DBNull columns are skipped, keeping the empty defaults. The PIF and work-list columns
		/// must hold strings, or the casts throw.
		/// </summary>
		public void LoadData(DataRow oDataRow)
		{
			// The value exposed by GUID comes from the row's OPERATORGUID column.
			if (oDataRow[CConstants.OPERATORGUID] != System.DBNull.Value)
				m_sPanelGUID = oDataRow[CConstants.OPERATORGUID].ToString();
			if (oDataRow[CConstants.PIFDATAFILE] != System.DBNull.Value)
				m_sPIFDataFile = (string)oDataRow[CConstants.PIFDATAFILE];
			if (oDataRow[CConstants.WORKLISTGUID] != System.DBNull.Value)
				m_sWorkListGUID = (string)oDataRow[CConstants.WORKLISTGUID];
		}
		#endregion
		#region Public Properties

		public string PifDataFile
		{
			get{return m_sPIFDataFile;}
			set
			{
				if (m_sPIFDataFile != value)
				{
					m_bDirty = true;

					m_sPIFDataFile = value;
				}
			}
		}

		public string GUID
		{
			get
			{return m_sPanelGUID;}
			set
			{
				if (m_sPanelGUID != value)
				{
					m_bDirty = true;

					m_sPanelGUID = value;
				}
			}
		}

		public string WorkListGUID
		{
			get
			{return m_sWorkListGUID;}
			set
			{
				if (m_sWorkListGUID != value)
				{
					m_bDirty = true;

					m_sWorkListGUID = value;
				}
			}
		}
		#endregion

		#region IData Members
		public bool Dirty
		{
			get
			{ return m_bDirty; }
			set{m_bDirty = value;}
		}
		#endregion
	}
}
