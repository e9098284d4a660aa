/*
 * Holds one account-to-panel link: its cloud token, registration and connection flags, license
 * expiry and last status time. LoadData fills the fields from a DataRow and copies a column only
 * when it is not DBNull, so otherwise the constructor defaults stay. GetPanelCloudData goes the
 * other way and builds a fresh row from the same seven column names. Each property setter assigns
 * only when the new value differs, and none of them touches Dirty, which callers set themselves.
 */
using System;
using System.Data;
using RAMV.ResourceHandler;

namespace RAMV.DataStorage
{
	public class AccountPanelMapping
	{
		/// <summary>
		/// Token and panel id start empty rather than null, so an unloaded mapping still writes
		/// empty text into GetPanelCloudData's row; AccountGUID and both dates start null.
		/// </summary>
		public AccountPanelMapping()
		{
			m_bRSCToken = string.Empty;
			m_bIsRegistered = false;
			m_bIsConnected = false;
			m_bPanelID = string.Empty;
		}

		public static AccountPanelMapping Create()
		{
			return new AccountPanelMapping();
		}
		
		public string RSCToken
		{
			get { return m_bRSCToken; }
			set 
			{ 
				if(m_bRSCToken != value)
				{	
					m_bRSCToken = value;
				}
			}
		}

		/// <summary>
		/// Null means no expiry was loaded; LoadData sets it only when the license expiration
		/// column holds a value.
		/// </summary>
		public DateTime? LicenseExpire
		{
			get { return m_bLicenseExpire; }
			set
			{
				if(m_bLicenseExpire != value)
				{
					m_bLicenseExpire = value;
				}
			}
		}

		/// <summary>
		/// LoadData fills this from the VPN last-connected column; it stays null when that column
		/// is DBNull.
		/// </summary>
		public DateTime? LastStatusDateTime
		{
			get { return m_bLastStatusDateTime; }
			set
			{
				if(m_bLastStatusDateTime != value)
				{
					m_bLastStatusDateTime = value;
				}
			}
		}

		public string PanelID
		{
			get { return m_bPanelID; }
			set
			{
				if(m_bPanelID != value)
				{
					m_bPanelID = value;
				}
			}
		}

		public string AccountGUID
		{
			get { return m_bAccountGUID; }
			set
			{
				if(m_bAccountGUID != value)
				{
					m_bAccountGUID = value;
				}
			}
		}

		public bool IsRegistered
		{
			get { return m_bIsRegistered; }
			set
			{
				if(m_bIsRegistered != value)
				{
					m_bIsRegistered = value;
				}
			}
		}

		public bool IsConnected
		{
			get { return m_bIsConnected; }
			set
			{
				if(m_bIsConnected != value)
				{
					m_bIsConnected = value;
				}
			}
		}


        /// <summary>Whether the panel keeps to the micro-emissions limit, as the cloud reports it.</summary>
        public bool Microemission
        {
            get { return m_bMicroemission; }
            set
            {
                if(m_bMicroemission != value)
                {
                    m_bMicroemission = value;
                }
            }
        }

        /// <summary>
        /// This is a plain flag with no change check. Nothing in this class sets it, so it holds
        /// only what callers assign.
        /// </summary>
        public bool Dirty
        {
            get { return m_bDirty; }
            set { m_bDirty = value; }
        }

        /// <summary>
        /// The row must contain every column read here, because indexing a missing column name
        /// throws before the DBNull check can run.
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {
            if (oDataRow[Constants.COLUMN_ACCOUNTGUID] != System.DBNull.Value)
            {
                m_bAccountGUID = oDataRow[Constants.COLUMN_ACCOUNTGUID].ToString();
            }

            if (oDataRow[Constants.COLUMN_PANELID] != System.DBNull.Value)
            {
                m_bPanelID = oDataRow[Constants.COLUMN_PANELID].ToString();
            }

            if (oDataRow[Constants.COLUMN_PANEL7K_RSCTOKEN] != System.DBNull.Value)
            {
                m_bRSCToken = oDataRow[Constants.COLUMN_PANEL7K_RSCTOKEN].ToString();
            }
            if (oDataRow[Constants.COLUMN_ISREGISTERED] != System.DBNull.Value)
            {
                m_bIsRegistered = Convert.ToBoolean(oDataRow[Constants.COLUMN_ISREGISTERED]);
            }
            if (oDataRow[Constants.COLUMN_ISCONNECTED] != System.DBNull.Value)
            {
                // IsConnected is converted from the value's text, so the cell must read as True or
                // False. A numeric 1 becomes "1", and Convert.ToBoolean on that string throws
                // FormatException. The IsRegistered line above instead converts the object
                // directly.
                m_bIsConnected = Convert.ToBoolean(oDataRow[Constants.COLUMN_ISCONNECTED].ToString());
            }
            if (oDataRow[Constants.COLUMN_LICENSEEXPIRATION] != System.DBNull.Value)
            {
                m_bLicenseExpire = Convert.ToDateTime(oDataRow[Constants.COLUMN_LICENSEEXPIRATION]);
            }
            if (oDataRow[Constants.COLUMN_VPNLASTCONNECTEDON] != System.DBNull.Value)
            {
                m_bLastStatusDateTime = Convert.ToDateTime(oDataRow[Constants.COLUMN_VPNLASTCONNECTEDON]);
            }
        }

        /// <summary>
        /// Builds a detached row in a throwaway DataTable. Its columns are added by name only,
        /// which makes each one a string column, so flags and dates are converted to the column
        /// type. The PanelGuid argument goes into the account GUID column in place of the stored
        /// AccountGUID. The row is never added to its table, so callers must import or copy it.
        /// </summary>
        public DataRow GetPanelCloudData(string PanelGuid)
        {
            DataTable mynewt = new DataTable();
            mynewt.Columns.Add(Constants.COLUMN_ACCOUNTGUID);
            mynewt.Columns.Add(Constants.COLUMN_PANELID);
            mynewt.Columns.Add(Constants.COLUMN_PANEL7K_RSCTOKEN);
            mynewt.Columns.Add(Constants.COLUMN_ISREGISTERED);
            mynewt.Columns.Add(Constants.COLUMN_ISCONNECTED);
            mynewt.Columns.Add(Constants.COLUMN_LICENSEEXPIRATION);
            mynewt.Columns.Add(Constants.COLUMN_VPNLASTCONNECTEDON);

            DataRow oRow = mynewt.NewRow();

            oRow[Constants.COLUMN_ACCOUNTGUID] = PanelGuid;
            oRow[Constants.COLUMN_PANELID] = this.m_bPanelID;
            oRow[Constants.COLUMN_PANEL7K_RSCTOKEN] = this.m_bRSCToken;
            oRow[Constants.COLUMN_ISREGISTERED] = this.m_bIsRegistered;
            oRow[Constants.COLUMN_ISCONNECTED] = this.m_bIsConnected;
            oRow[Constants.COLUMN_LICENSEEXPIRATION] = this.m_bLicenseExpire;
            oRow[Constants.COLUMN_VPNLASTCONNECTEDON] = this.m_bLastStatusDateTime;
            return oRow;
        }

        // member variable
        private bool m_bDirty;
        private DateTime? m_bLicenseExpire;

        private string m_bRSCToken = string.Empty;
        private string m_bPanelID;
        private string m_bAccountGUID;
        private bool m_bIsRegistered;
        private bool m_bIsConnected;
        private DateTime? m_bLastStatusDateTime;
        private bool m_bMicroemission;

	}
}
