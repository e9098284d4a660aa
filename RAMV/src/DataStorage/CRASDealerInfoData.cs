/*
 * Holds one dealer record loaded from a DataRow and tracks whether any of its values changed since
 * the load. Instances come only from Create, which runs the private constructor. That constructor
 * fills every text field with ClientConstants.EmptyString and sets the ID to -1. LoadData then
 * copies the dealer columns in and clears Dirty, so a freshly loaded object reads as unchanged.
 * Each setter raises Dirty only when the new value differs from the stored one, and callers can
 * clear the flag again through Dirty.
 */
using System ;
using System.Data ;

using RAMV.RAMVTypeLib ;

namespace RAMV.DataStorage
{
    /// <summary>
    /// Summary description for CRASDealerInfoData.
    /// </summary>
    public class CRASDealerInfoData : IData
    {
        //Variables
        private int m_iID ;
        private string m_sName ;
        private string m_sPhone ;
        private string m_sAddress ;
        private string m_sEmail ;
        private string m_sWebSite ;
        private string m_sContactName ;
        private string m_sAddress2 ;
        private string m_sCity ;
        private string m_sState ;
        private string m_sCountry ;
        private string m_sPostalCode ;
        /// <summary>
        /// Stays null until LoadData finds a non-null logo column, because the constructor does not
        /// set it.
        /// </summary>
        private byte[]  m_sLogoByteArray ;
        private bool m_bDirty ;
        private string    m_sCustomerID;
	    private string	  m_sSapDealerID;
	    private string	  m_sSapCustomerID;

        private CResourceManger m_oResourceManager;
        //****
        // Class Methods
        //****
        private CRASDealerInfoData()
        {
            // -1 is the ID until LoadData or the ID setter replaces it.
            m_iID        = -1;
			m_sName      = ClientConstants.EmptyString;
			m_sPhone     = ClientConstants.EmptyString;
			m_sAddress   = ClientConstants.EmptyString;
			m_sEmail     = ClientConstants.EmptyString;
			m_sWebSite   = ClientConstants.EmptyString;
			m_sContactName = ClientConstants.EmptyString;
            m_sAddress2  = ClientConstants.EmptyString;
            m_sCity  = ClientConstants.EmptyString;
            m_sState  = ClientConstants.EmptyString;
            m_sCountry  = ClientConstants.EmptyString;
            m_sPostalCode  = ClientConstants.EmptyString;
            m_sCustomerID  = ClientConstants.EmptyString;
            m_sSapDealerID = ClientConstants.EmptyString;
            m_sSapCustomerID = ClientConstants.EmptyString;
			m_bDirty     = false;
            m_oResourceManager = CResourceManger.GetInstance();
        }

        /// <summary>
        /// This is the only way to build an instance, since the constructor is private.
        /// </summary>
        public static CRASDealerInfoData Create()
        {
            return new CRASDealerInfoData() ;
        }

        /// <summary>
        /// Copies the dealer columns straight into the fields without going through the setters,
        /// then clears Dirty. Text columns go through ToString, so a DBNull column becomes an empty
        /// string rather than null.
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {

			// The ID text must parse as a short (-32768 to 32767) before widening to int. A DBNull
			// ID becomes an empty string, and short.Parse then throws FormatException. Example: a
			// stored 250 becomes "250", then 250.
			m_iID         = short.Parse(oDataRow[DBConstants.fnDealerTable_ID].ToString());
			m_sName       = oDataRow[DBConstants.fnDealerTable_Name].ToString();
			m_sPhone      = oDataRow[DBConstants.fnDealerTable_Phone].ToString();
			m_sAddress    = oDataRow[DBConstants.fnDealerTable_Address].ToString();
			m_sEmail      = oDataRow[DBConstants.fnDealerTable_Email].ToString();
			m_sWebSite    = oDataRow[DBConstants.fnDealerTable_WebSite].ToString();
			m_sContactName= oDataRow[DBConstants.fnDealerTable_ContactName].ToString();
			m_sAddress2   = oDataRow[DBConstants.fnDealerTable_Address2].ToString();
			m_sCity       = oDataRow[DBConstants.fnDealerTable_City].ToString();
			m_sState      = oDataRow[DBConstants.fnDealerTable_State].ToString();
			m_sPostalCode = oDataRow[DBConstants.fnDealerTable_PostalCode].ToString();
			m_sCountry    = oDataRow[DBConstants.fnDealerTable_Country].ToString();
            // Only a non-null logo is cast to byte[]. A DBNull logo leaves the previous array in
            // place, which is null on a fresh object.
            if (!DBNull.Value.Equals(oDataRow[DBConstants.fnDealerTable_LogoImage]))
            {
                m_sLogoByteArray = (byte[])oDataRow[DBConstants.fnDealerTable_LogoImage];
            }
            m_sCustomerID = oDataRow[DBConstants.fnDealerTable_CustomerID].ToString();

            // Reset last, because the assignments above bypass the setters and must never count as
            // edits.
            m_bDirty = false;
        }

		public int ID
		{
			get
			{
				return m_iID;
			}
			set
			{
				// Every setter follows the same rule: an equal value leaves Dirty untouched, and a
				// different value sets Dirty and stores the value.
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
				// String != compares text, so assigning the same text again does not mark the
				// object dirty.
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

        public byte[] LogoByteArray
        {
            get
            {
                return m_sLogoByteArray;
            }
            set
            {
                // byte[] != compares references. Assigning a new array with the same bytes still
                // sets Dirty, while changing bytes inside the current array does not.
                if (m_sLogoByteArray != value)
                {
                    m_bDirty = true;
                    m_sLogoByteArray = value;
                }
            }
        }
		public string Address2
		{
			get
			{
				return m_sAddress2;
			}
			set
			{
				if (m_sAddress2 != value)
				{
					m_bDirty = true;
					m_sAddress2 = value;
				}
			}
		}

		public string City
		{
			get
			{
				return m_sCity;
			}
			set
			{
				if (m_sCity != value)
				{
					m_bDirty = true;
					m_sCity = value;
				}
			}
		}

		public string PostalCode
		{
			get
			{
				return m_sPostalCode;
			}
			set
			{
				if (m_sPostalCode != value)
				{
					m_bDirty = true;
					m_sPostalCode = value;
				}
			}
		}

		public string State
		{
			get
			{
				return m_sState;
			}
			set
			{
				if (m_sState != value)
				{
					m_bDirty = true;
					m_sState = value;
				}
			}
		}

		public string Country
		{
			get
			{
				return m_sCountry;
			}
			set
			{
				if (m_sCountry != value)
				{
					m_bDirty = true;
					m_sCountry = value;
				}
			}
		}

        public string CustomerID
        {
            get
            {
                return m_sCustomerID;
            }
            set
            {
                if (m_sCustomerID != value)
                {
                    m_bDirty = true;
                    m_sCustomerID = value;
                }
            }
        }

        /// <summary>
        /// To get/set the SAP Dealer ID
        /// </summary>
        public string SapDealerID
        {
            get
            {
                return m_sSapDealerID;
            }
            set
            {
                if (m_sSapDealerID != value)
                {
                    m_bDirty = true;
                    m_sSapDealerID = value;
                }
            }
        }

        /// <summary>
        /// To get/set the SAP Customer ID
        /// </summary>
        public string SapCustomerID
        {
            get
            {
                return m_sSapCustomerID;
            }
            set
            {
                if (m_sSapCustomerID != value)
                {
                    m_bDirty = true;
                    m_sSapCustomerID = value;
                }
            }
        }

        /// <summary>
        /// Writable so a caller can clear or set the flag directly; the setter stores the value
        /// without any comparison.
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
