/*
 * Holds one dealer record in which every text value, the logo included, is read through the shared
 * resource manager, and tracks edits with a Dirty flag. Create runs the private constructor, which
 * fills the text fields with ClientConstants.EmptyString, sets the ID to -1 and fetches the
 * resource manager that LoadData later uses. Setters raise Dirty only on a changed value, and
 * LoadData clears it.
 */
using System.Data ;

using RAMV.RAMVTypeLib ;
namespace RAMV.DataStorage
{
    /// <summary>
    /// Summary description for CRSCDealerInfoData.
    /// </summary>
    public class CRSCDealerInfoData : IData
    {
        //Variables
        private int m_iID ;
        private string m_sName ;
        private string m_sPhone ;
        private string m_sAddress ;
        private string m_sEmail ;
        private string m_sWebSite ;
        private string m_sContactName ;
        /// <summary>
        /// Holds the logo as a string, not a byte array, filled from the logo column's text.
        /// </summary>
        private string m_sLogoByteArray ;
        private bool m_bDirty ;
        private CResourceManger m_oResourceManager;
        //****
        // Class Methods
        //****
        private CRSCDealerInfoData()
        {
            m_iID           = -1;
			m_sName         = ClientConstants.EmptyString;
			m_sPhone        = ClientConstants.EmptyString;
			m_sAddress      = ClientConstants.EmptyString;
			m_sEmail        = ClientConstants.EmptyString;
			m_sWebSite      = ClientConstants.EmptyString;
			m_sContactName  = ClientConstants.EmptyString;
			m_sLogoByteArray= ClientConstants.EmptyString;
            m_bDirty        = false;

            // Fetched at construction because LoadData needs it for every text column.
            m_oResourceManager = CResourceManger.GetInstance();
        }

        public static CRSCDealerInfoData Create()
        {
            return new CRSCDealerInfoData() ;
        }

        /// <summary>
        /// Each text column's ToString result is passed to GetResourceString as both arguments, so
        /// each field stores whatever the resource manager returns for that text. A DBNull column
        /// arrives as an empty string.
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {

            // The ID must parse as a short. An empty or out-of-range value makes short.Parse throw
            // before any other field has changed.
            m_iID          = short.Parse(oDataRow[DBConstants.fnDealerTable_ID].ToString());
            m_sName        = m_oResourceManager.GetResourceString(oDataRow[DBConstants.fnDealerTable_Name].ToString(), oDataRow[DBConstants.fnDealerTable_Name].ToString()) ;
            m_sPhone       = m_oResourceManager.GetResourceString(oDataRow[DBConstants.fnDealerTable_Phone].ToString(), oDataRow[DBConstants.fnDealerTable_Phone].ToString()) ;
            m_sAddress     = m_oResourceManager.GetResourceString(oDataRow[DBConstants.fnDealerTable_Address].ToString(), oDataRow[DBConstants.fnDealerTable_Address].ToString()) ;
            m_sEmail       = m_oResourceManager.GetResourceString(oDataRow[DBConstants.fnDealerTable_Email].ToString(), oDataRow[DBConstants.fnDealerTable_Email].ToString()) ;
            m_sWebSite     = m_oResourceManager.GetResourceString(oDataRow[DBConstants.fnDealerTable_WebSite].ToString(), oDataRow[DBConstants.fnDealerTable_WebSite].ToString()) ;
            m_sContactName = m_oResourceManager.GetResourceString(oDataRow[DBConstants.fnDealerTable_ContactName].ToString(), oDataRow[DBConstants.fnDealerTable_ContactName].ToString()) ;
            m_sLogoByteArray = m_oResourceManager.GetResourceString(oDataRow[DBConstants.fnDealerTable_LogoImage].ToString(), oDataRow[DBConstants.fnDealerTable_LogoImage].ToString());

            // Cleared after all fields are written directly, so a load never counts as an edit.
            m_bDirty      = false;

        }

		public int ID
		{
			get
			{
				return m_iID;
			}
			set
			{
				if (m_iID != value )
				{
					m_bDirty = true;
					m_iID = value ;
				}
			}
		}
		public string Name
		{
			get
			{
				return m_sName;
			}
			set
			{
				if (m_sName != value)
				{
					m_bDirty = true;
					m_sName = value;
				}
			}
		}
		public string Phone
		{
			get
			{
				return m_sPhone;
			}
			set
			{
				if (m_sPhone != value)
				{
					m_bDirty = true;
					m_sPhone = value;
				}
			}
		}
		public string Address
		{
			get
			{
				return m_sAddress;
			}
			set
			{
				if (m_sAddress != value)
				{
					m_bDirty = true;
					m_sAddress = value;
				}
			}
		}
		public string Email
		{
			get
			{
				return m_sEmail;
			}
			set
			{
				if (m_sEmail != value)
				{
					m_bDirty = true;
					m_sEmail = value;
				}
			}
		}
		public string WebSite
		{
			get
			{
				return m_sWebSite;
			}
			set
			{
				if (m_sWebSite != value)
				{
					m_bDirty = true;
					m_sWebSite = value;
				}
			}
		}
		public string ContactName
		{
			get
			{
				return m_sContactName;
			}
			set
			{
				if (m_sContactName != value)
				{
					m_bDirty = true;
					m_sContactName = value;
				}
			}
		}
		public string LogoByteArray
		{
			get
			{
				return m_sLogoByteArray;
			}
			set
			{
				// Strings compare by content here, so reassigning equal text leaves Dirty
				// unchanged.
				if (m_sLogoByteArray != value)
				{
					m_bDirty = true;
					m_sLogoByteArray = value;
				}
			}
		}
		/// <summary>
		/// Settable by any caller; the setter stores the value as given.
		/// </summary>
		public bool Dirty
		{
			get
			{
				return m_bDirty;
			}
			set
			{
				m_bDirty = value;
			}
		}
    }
}
