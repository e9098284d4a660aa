/*
 * Carries a panel device's product id, device id and ROM revision read from a data row, plus a
 * GUID that only a caller sets. Unlike the neighbouring record classes, it has a public
 * constructor, does not implement IData and has no dirty tracking. Every property is a plain field
 * accessor.
 */
using System;
using System.Data;

namespace RAMV.DataStorage
{
	/// <summary>
	/// Summary description for PanelDeviceData.
	/// </summary>
	public class CPanelDeviceData
	{		
		private	String						m_ProductID;
		private	String						m_DeviceID;
		private String						m_RomRevision;
		private string                      m_GUID;

		public CPanelDeviceData()
		{
			m_ProductID = string.Empty;
			m_DeviceID = string.Empty;
			m_RomRevision = string.Empty;
			m_GUID = string.Empty;
		}

		/// <summary>
		/// A null row is ignored and DBNull columns are skipped, leaving the empty-string defaults
		/// in place. GUID is not read from the row.
		/// </summary>
		public  void LoadPanelDeviceData(DataRow oDataRow)
		{
			if(oDataRow != null)
			{
				if(oDataRow[CConstants.PRODUCTID] != System.DBNull.Value)
				{
					m_ProductID=oDataRow[CConstants.PRODUCTID].ToString();
				}

				if(oDataRow[CConstants.DEVICEID] != System.DBNull.Value)
				{
					m_DeviceID=oDataRow[CConstants.DEVICEID].ToString();
				}

				if(oDataRow[CConstants.ROMREVISION] != System.DBNull.Value)
				{
					m_RomRevision = oDataRow[CConstants.ROMREVISION].ToString();
				}			
			}
		}

		#region Public Properties
		public string GUID
		{
			get
			{
				return m_GUID;
			}
			set
			{
				m_GUID = value;
			}
		}
		public string ProductID
		{
			get
			{
				return m_ProductID;
			}
			set
			{
				m_ProductID = value;
			}
		}

		public string DeviceID
		{
			get
			{
				return m_DeviceID;
			}
			set
			{
				m_DeviceID = value;
			}
		}

		public string RomRevision
		{
			get{return m_RomRevision;}
			set{m_RomRevision = value;}
		}

		#endregion
	}
}
