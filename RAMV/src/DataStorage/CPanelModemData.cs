/*
 * Holds a panel type's id and name and the reset and init strings for its modem, loaded from a
 * data row. The name and the two strings set Dirty when changed. PanelTypeID has no setter, so it
 * changes only through loading. GroupID is a plain value that is not read from the row and does
 * not affect Dirty.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	/// <summary>
	/// Summary description for CPanelModemData.
	/// </summary>
	public class CPanelModemData : IData
	{
		private	short				m_iPanelTypeID;
		private	string				m_sPanelTypeName;
		private	string				m_sResetString;
		private	string				m_sInitString;
		private bool				bDirty;
		private int					m_iGroupID;
			
		private CPanelModemData()
		{
			m_iPanelTypeID = 0;
			m_sPanelTypeName = CConstants.EMPTYSTRING;
			m_sResetString = CConstants.EMPTYSTRING;
			m_sInitString = CConstants.EMPTYSTRING;
			bDirty = false;

			m_iGroupID = 0;
		}

		#region Instantiate an instance	
		public static CPanelModemData Create()
		{
			CPanelModemData	oData = new CPanelModemData();

			return oData;
		}

		/// <summary>
		/// Skips DBNull columns, keeping the defaults. It writes fields directly, so Dirty is
		/// neither set nor cleared. The name and string columns must hold strings, or the casts
		/// throw.
		/// </summary>
		public void LoadData(DataRow oDataRow)
		{
			if (oDataRow[CConstants.PANELTYPEID] != System.DBNull.Value)
				m_iPanelTypeID = short.Parse(oDataRow[CConstants.PANELTYPEID].ToString());
			if (oDataRow[CConstants.PANELTYPENAME] != System.DBNull.Value)
				m_sPanelTypeName = (string)oDataRow[CConstants.PANELTYPENAME];
			if (oDataRow[CConstants.RESETSTRING] != System.DBNull.Value)
				m_sResetString = (string)oDataRow[CConstants.RESETSTRING];
			if (oDataRow[CConstants.INITSTRING] != System.DBNull.Value)
				m_sInitString = (string)oDataRow[CConstants.INITSTRING];
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// No setter, so after Create only LoadData can change the id.
		/// </summary>
		public short PanelTypeID
		{
			get
			{
				return m_iPanelTypeID;
			}
		}

		public string PanelTypeName
		{
			get
			{return m_sPanelTypeName;}
			set
			{
				if (m_sPanelTypeName != value)
				{
					bDirty = true;

					m_sPanelTypeName = value;
				}
			}
		}
		public string ResetString
		{
			get
			{return m_sResetString;}
			set
			{
				if (m_sResetString != value)
				{
					bDirty = true;
					
					m_sResetString = value;
				}
			}
		}
		public string InitString
		{
			get
			{return m_sInitString;}
			set
			{
				if (m_sInitString != value)
				{
					bDirty = true;

					m_sInitString = value;
				}
			}
		}

		#endregion

		#region IData Members
		public bool Dirty
		{
			get
			{ return bDirty; }
			set{bDirty = value;}
		}
		public int GroupID
		{	
			get
			{
				return m_iGroupID;
			}
			set
			{
				m_iGroupID = value;
			}
		}
		#endregion
	}
}
