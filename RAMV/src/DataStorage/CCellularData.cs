/*
 * Holds a panel's cellular settings: device id, phone number, IP address and port, VPN use, data
 * plan id, name and limits, SMS limit, description, cellular id and connection id.
 * LoadCellularData fills these from a DataRow. It ignores a null row and DBNull columns, so the
 * constructor defaults remain. GetPanelCellularData writes the same fields, together with a panel
 * GUID the caller supplies, into a new detached row that uses the same column names. Each setter
 * except PanelCellularID raises Dirty only on a real change, and loading neither sets nor clears
 * Dirty.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;
using RAMV.ResourceHandler;

namespace RAMV.DataStorage
{
	public class CCellularData
	{	
		private string m_MEID = string.Empty;
		private string m_PhoneNumber = string.Empty;
		private string m_CellularIPAddress = string.Empty;
		/// <summary>
		/// 7700 is the port in use until a loaded row supplies one; the constructor assigns the
		/// same value again.
		/// </summary>
		private int m_CellularPort = 7700;
		private bool m_bUseVPN;		
		/// <summary>
		/// The plan id, plan name and simple name default to shared constants rather than empty
		/// text, so a new object already names a data plan.
		/// </summary>
		private string m_DataPlanID = Constants.CELLULAR_DATAPLANID;
		private string m_DataPlanName;		
		private string m_SimpleName;
		private int m_iDataPlanMax;
		private int m_iSMSMax;
		private string m_CellularDescription = string.Empty;		
		private int m_PanelCellularID;
		private bool m_bDirty;
        private string m_sConnectionID;
						
				
		/// <summary>
		/// VPN use is switched on here, so it stays on unless a row says otherwise.
		/// PanelCellularID, ConnectionID and Dirty keep their defaults of 0, null and false.
		/// </summary>
		public CCellularData()
		{
            m_MEID = string.Empty;
            m_PhoneNumber = string.Empty;
            m_CellularIPAddress = string.Empty;
            m_CellularPort = 7700;
            m_bUseVPN = true;
            m_DataPlanName = Constants.CELLULAR_DATAPLANNAME;
            m_SimpleName = Constants.CELLULAR_SIMPLENAME;
            m_iDataPlanMax = 0;
            m_iSMSMax = 0;
            m_DataPlanID = Constants.CELLULAR_DATAPLANID;
            m_CellularDescription = string.Empty;			
		}		
		
		public bool Dirty
		{
			get { return m_bDirty; }
			set { m_bDirty = value; }
		}

		/// <summary>
		/// Unlike the other data properties, this setter does not mark the object dirty.
		/// </summary>
		public int PanelCellularID
		{
			get { return m_PanelCellularID; }
			set { m_PanelCellularID = value; }
		}

		/// <summary>
		/// A null row leaves the object unchanged. Otherwise every listed column must be present.
		/// Numeric and flag columns go through Convert, so a port stored as the string "7700" or as
		/// a long loads the same way, but text such as "abc" throws FormatException.
		/// </summary>
		public void LoadCellularData(DataRow oDataRow)
		{
			if(oDataRow != null)
			{
				if(oDataRow[Constants.COLUMN_MEID] != DBNull.Value)
				{
					m_MEID = oDataRow[Constants.COLUMN_MEID].ToString();
				}
				if(oDataRow[Constants.COLUMN_PHONENUMBER] != DBNull.Value)
				{
					m_PhoneNumber = oDataRow[Constants.COLUMN_PHONENUMBER].ToString();
				}
				if(oDataRow[Constants.COLUMN_CELLULARIPADDRESS] != DBNull.Value)
				{
					m_CellularIPAddress = oDataRow[Constants.COLUMN_CELLULARIPADDRESS].ToString();
				}
				if(oDataRow[Constants.COLUMN_CELLULARPORT] != DBNull.Value)
				{
					m_CellularPort = Convert.ToInt32(oDataRow[Constants.COLUMN_CELLULARPORT]);
				}
				if(oDataRow[Constants.COLUMN_USEVPN] != DBNull.Value)
				{
					m_bUseVPN = Convert.ToBoolean(oDataRow[Constants.COLUMN_USEVPN]);
				}				
				if(oDataRow[Constants.COLUMN_DATAPLANID] != DBNull.Value)
				{
					m_DataPlanID = oDataRow[Constants.COLUMN_DATAPLANID].ToString();
				}				
				if(oDataRow[Constants.COLUMN_DATAPLANNAME] != DBNull.Value)
				{
					m_DataPlanName = oDataRow[Constants.COLUMN_DATAPLANNAME].ToString();
				}				
				if(oDataRow[Constants.COLUMN_SIMPLENAME] != DBNull.Value)
				{
					m_SimpleName = oDataRow[Constants.COLUMN_SIMPLENAME].ToString();
				}
				if(oDataRow[Constants.COLUMN_DATAPLANMAX] != DBNull.Value)
				{
					m_iDataPlanMax = Convert.ToInt32(oDataRow[Constants.COLUMN_DATAPLANMAX]);
				}
				if(oDataRow[Constants.COLUMN_SMSMAX] != DBNull.Value)
				{
					m_iSMSMax = Convert.ToInt32(oDataRow[Constants.COLUMN_SMSMAX]);
				}
				// The description has its own column, and the built row writes it back there.
				if(oDataRow[CConstants.DESCRIPTION] != DBNull.Value)
				{
					m_CellularDescription = oDataRow[CConstants.DESCRIPTION].ToString();
				}
				if(oDataRow[Constants.COLUMN_PANELCELLULARID] != DBNull.Value)
				{
					m_PanelCellularID = Convert.ToInt32(oDataRow[Constants.COLUMN_PANELCELLULARID]);
				}
                if (oDataRow[Constants.COLUMN_CONNECTIONID] != DBNull.Value)
                {
                    m_sConnectionID = oDataRow[Constants.COLUMN_CONNECTIONID].ToString();
                }
			}
		}

		/// <summary>
		/// Builds a one-row shape in a throwaway DataTable. Its columns are added by name only,
		/// which makes each one a string column, so port, flags and limits are converted to that
		/// type. The panel GUID comes from the argument, not from this object. The row is not added
		/// to its table, so callers must import or copy it. For example, an object that was never
		/// loaded produces port 7700, use-VPN true and the constant plan id.
		/// </summary>
		public DataRow GetPanelCellularData(string PanelGuid)
		{
			DataTable oDataTable = new DataTable();	

			oDataTable.Columns.Add(Constants.COLUMN_PANELGUID);
			oDataTable.Columns.Add(Constants.COLUMN_MEID);
			oDataTable.Columns.Add(Constants.COLUMN_PHONENUMBER);
			oDataTable.Columns.Add(Constants.COLUMN_CELLULARIPADDRESS);
			oDataTable.Columns.Add(Constants.COLUMN_CELLULARPORT);
			oDataTable.Columns.Add(Constants.COLUMN_USEVPN);
			oDataTable.Columns.Add(Constants.COLUMN_DATAPLANID);
			oDataTable.Columns.Add(Constants.COLUMN_DATAPLANNAME);
			oDataTable.Columns.Add(Constants.COLUMN_SIMPLENAME);
			oDataTable.Columns.Add(Constants.COLUMN_DATAPLANMAX);
			oDataTable.Columns.Add(Constants.COLUMN_SMSMAX);
			oDataTable.Columns.Add(CConstants.DESCRIPTION);
			oDataTable.Columns.Add(Constants.COLUMN_PANELCELLULARID);
            oDataTable.Columns.Add(Constants.COLUMN_CONNECTIONID);

			DataRow oDataRow = oDataTable.NewRow();

			oDataRow[Constants.COLUMN_PANELGUID]  = PanelGuid;
			oDataRow[Constants.COLUMN_MEID]  = m_MEID;
			oDataRow[Constants.COLUMN_PHONENUMBER]  = m_PhoneNumber;
			oDataRow[Constants.COLUMN_CELLULARIPADDRESS]  = m_CellularIPAddress;
			oDataRow[Constants.COLUMN_CELLULARPORT]  = m_CellularPort;
			oDataRow[Constants.COLUMN_USEVPN]  = m_bUseVPN;
			oDataRow[Constants.COLUMN_DATAPLANID]  = m_DataPlanID;
			oDataRow[Constants.COLUMN_DATAPLANNAME]  = m_DataPlanName;
			oDataRow[Constants.COLUMN_SIMPLENAME]  = m_SimpleName;
			oDataRow[Constants.COLUMN_DATAPLANMAX]  = m_iDataPlanMax;
			oDataRow[Constants.COLUMN_SMSMAX]  = m_iSMSMax;
			oDataRow[CConstants.DESCRIPTION]  = m_CellularDescription;
			oDataRow[Constants.COLUMN_PANELCELLULARID]  = m_PanelCellularID;
            oDataRow[Constants.COLUMN_CONNECTIONID] = m_sConnectionID;

			return oDataRow;
		}
		
		/// <summary>
		/// As in every change-tracked setter in this class, string != compares contents, so
		/// assigning equal text leaves Dirty untouched.
		/// </summary>
		public string MEID
		{
			get { return m_MEID; }
			set
			{
				if(m_MEID != value)
				{					
					m_bDirty = true;
					m_MEID = value;
				}
			}
		}

        public string CellularPhoneNumber
        {
            get { return m_PhoneNumber; }
            set
            {
                if (m_PhoneNumber != value)
                {
                    m_bDirty = true;
                    m_PhoneNumber = value;
                }
            }
        }

        public string CellularIPAddress
        {
            get { return m_CellularIPAddress; }
            set
            {
                if (m_CellularIPAddress != value)
                {
                    m_bDirty = true;
                    m_CellularIPAddress = value;
                }
            }
        }

        public int CellularPort
        {
            get { return m_CellularPort; }
            set
            {
                if (m_CellularPort != value)
                {
                    m_bDirty = true;
                    m_CellularPort = value;
                }
            }
        }
      
        public string DataPlanID
        {
            get { return m_DataPlanID; }
            set
            {
                if (m_DataPlanID != value)
                {
                    m_bDirty = true;
                    m_DataPlanID = value;
                }
            }
        }

        public string DataPlanName
        {
            get { return m_DataPlanName; }
            set
            {
                if (m_DataPlanName != value)
                {
                    m_bDirty = true;
                    m_DataPlanName = value;
                }
            }
        }

        public string CellularDescription
        {
            get { return m_CellularDescription; }
            set
            {
                if (m_CellularDescription != value)
                {
                    m_bDirty = true;
                    m_CellularDescription = value;
                }
            }
        }

        public string SimpleName
        {
            get { return m_SimpleName; }
            set
            {
                if (m_SimpleName != value)
                {
                    m_bDirty = true;
                    m_SimpleName = value;
                }
            }
        }

        public int DataPlanMax
        {
            get { return m_iDataPlanMax; }
            set
            {
                if (m_iDataPlanMax != value)
                {
                    m_bDirty = true;
                    m_iDataPlanMax = value;
                }
            }
        }
        public int SMSMax
        {
            get { return m_iSMSMax; }
            set
            {
                if (m_iSMSMax != value)
                {
                    m_bDirty = true;
                    m_iSMSMax = value;
                }
            }
        }

        /// <summary>
        /// The default is true, so assigning true to a fresh object does not mark it dirty.
        /// </summary>
        public bool UseVPN
        {
            get { return m_bUseVPN; }
            set
            {
                if (m_bUseVPN != value)
                {
                    m_bDirty = true;
                    m_bUseVPN = value;
                }
            }
        }

        /// <summary>
        /// Unlike the other strings, the connection id starts null rather than empty; assigning
        /// null to a fresh object is not a change.
        /// </summary>
        public string ConnectionID
        {
            get { return m_sConnectionID; }
            set
            {
                if (m_sConnectionID != value)
                {
                    m_bDirty = true;
                    m_sConnectionID = value;
                }
            }
        }
	}
}
