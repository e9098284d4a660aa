/*
 * Holds one operator's account record in memory. LoadData copies a database row's columns into
 * fields, skipping any column that holds DBNull so the constructor's defaults or earlier values
 * stay. The properties expose the fields to the rest of the program. Most setters set Dirty and
 * stamp LastModified with the current time only when the new value differs, so callers can tell
 * which records changed. CheckSum, CreateDate, LastModified, Active, Builtin, EnableCloudRefresh,
 * the CIAM values, PasswordModifyDate and ForceChangeAtNextLogin are assigned without either side
 * effect. The password is kept in encrypted form through a CCrypt instance owned by each record
 * and is decrypted on every read; instances come only from Create, since the constructor is
 * private.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;
using RAMV.Encryption;

namespace RAMV.DataStorage
{
	/// <summary>
	/// Summary description for COperatorData.
	/// </summary>
	public class COperatorData : IData
	{
		private			String					m_sAddress;
		private			String					m_sCity;
		private			String					m_sDescription;
		private			String					m_sOperatorID;
		private			String					m_sUserName;
		private			String					m_sName;
		/// <summary>
		/// Holds the password in the form produced by CCrypt.EncryptString, or as read from the
		/// row, rather than plain text; the Password property decrypts it on each read.
		/// </summary>
		private			String					m_sPassword;
		private			String					m_sPhone;
		private			String					m_sNote;
		private			String					m_sState;
		private			String					m_sZipCode;
		private			DateTime				m_dtCreateDate;
		/// <summary>
		/// Stays at the DateTime default until LoadData finds a value or a tracked setter runs,
		/// because the constructor does not set it.
		/// </summary>
		private			DateTime				m_dtLastModified;
		private			short					m_iAuthorityLevel;
		private			bool					m_bActive;
		private			bool					m_bBuiltin;
		private			String					m_sCheckSum;
		/// <summary>
		/// Set to true by the change-checking setters. Nothing in this class clears it, not even
		/// LoadData, so it returns to false only through the Dirty setter.
		/// </summary>
		private			bool					m_bDirty;
		private			CCrypt					m_oEncryption;
		private			CResourceManger			m_oResourceManger;

		private			int						m_iLanguageIndex;
		private			int						m_iDefaultViewer;
		private			bool					m_sHideIntroPagesInAssistant;
		private			bool					m_EnableCloudRefresh;

		private			String					m_CIAMUserEmailAddress;
		private			String					m_CIAMGlobalGUID;
		
		/// <summary>
		/// Replaced only when the row has the password-modify-date column with a value; otherwise
		/// it keeps the constructor's 1900-01-01 default.
		/// </summary>
		private			DateTime				iPasswordModifyDate;
		private			bool					bForceChangePassword;

		/// <summary>
		/// Sets every string field except the operator id and the checksum to the empty-string
		/// constant, so reads before LoadData return that constant. m_sOperatorID and m_sCheckSum
		/// stay null until they are loaded or assigned.
		/// </summary>
		private COperatorData()
		{
			m_oResourceManger = CResourceManger.GetInstance();
			m_oEncryption = new CCrypt();

			m_sAddress = CConstants.EMPTYSTRING;
			m_sCity = CConstants.EMPTYSTRING;
			m_sDescription = CConstants.EMPTYSTRING;
			m_sUserName = CConstants.EMPTYSTRING;
			m_sName = CConstants.EMPTYSTRING;
			m_sPassword = CConstants.EMPTYSTRING;
			m_sPhone = CConstants.EMPTYSTRING;
			m_sNote = CConstants.EMPTYSTRING;
			m_sState = CConstants.EMPTYSTRING;
			m_sZipCode = CConstants.EMPTYSTRING;
			// The construction time serves as the create date until a row's CREATEDATE value
			// replaces it.
			m_dtCreateDate = DateTime.Now;
			m_iAuthorityLevel = 0;
			m_iLanguageIndex = 0;
			m_iDefaultViewer = 0;

			m_sHideIntroPagesInAssistant = false;
			m_EnableCloudRefresh = false;

			m_CIAMUserEmailAddress =CConstants.EMPTYSTRING;
			// Assigned through the property, which has no dirty side effect, so a fresh record
			// starts with Dirty false.
			CIAMGlobalGUID = CConstants.EMPTYSTRING;

			//By default passwordlast modify will be 01/01/1900
			iPasswordModifyDate = new DateTime(1900, 01, 01, 00, 00, 00);
			bForceChangePassword = false;
		}

		// Resource ids of the operator list's user-level-type and last-logout columns; each holds its
		// own name (the texts are missing).
		public static readonly string sm_sUSER_LEVEL_TYPE = "USER_LEVEL_TYPE";
		public static readonly string sm_sLAST_LOGOUT = "LAST_LOGOUT";

		/// <summary>
		/// The only way to obtain an instance. It returns a record holding the defaults, to be
		/// filled by LoadData or by the setters.
		/// </summary>
		public static COperatorData Create()
		{
			COperatorData	oData = new COperatorData();

			return oData;
		}

		/// <summary>
		/// Every column read outside the try block must exist in the row's table, or the indexer
		/// throws; only the force-change and password-modify-date columns are checked for existence
		/// first. Fields are written directly rather than through the properties, so loading
		/// neither sets Dirty nor moves LastModified.
		/// </summary>
		public void LoadData(DataRow oDataRow)
		{
			if (oDataRow[CConstants.OPERATORGUID] != System.DBNull.Value)
				m_sOperatorID = oDataRow[CConstants.OPERATORGUID].ToString();
			if (oDataRow[CConstants.ADDRESS] != System.DBNull.Value)
				m_sAddress = (String)oDataRow[CConstants.ADDRESS];
			if (oDataRow[CConstants.CITY] != System.DBNull.Value)
				m_sCity = (String)oDataRow[CConstants.CITY];
			if (oDataRow[CConstants.DESCRIPTION] != System.DBNull.Value)
				m_sDescription = (String)oDataRow[CConstants.DESCRIPTION];
			if (oDataRow[CConstants.USERNAME] != System.DBNull.Value)
				m_sUserName = (String)oDataRow[CConstants.USERNAME];
			if (oDataRow[CConstants.NAME] != System.DBNull.Value)
				m_sName = (String)oDataRow[CConstants.NAME];
			// Copied as is, without EncryptString. The Password getter decrypts m_sPassword, so
			// this column is expected to hold the encrypted form.
			if (oDataRow[CConstants.PASSWORD] != System.DBNull.Value)
				m_sPassword = (String)oDataRow[CConstants.PASSWORD];
			if (oDataRow[CConstants.PHONE] != System.DBNull.Value)
				m_sPhone = (String)oDataRow[CConstants.PHONE];
			if (oDataRow[CConstants.NOTE] != System.DBNull.Value)
				m_sNote = (String)oDataRow[CConstants.NOTE];
			if (oDataRow[CConstants.STATE] != System.DBNull.Value)
				m_sState = (String)oDataRow[CConstants.STATE];
			if (oDataRow[CConstants.ZIPCODE] != System.DBNull.Value)
				m_sZipCode = (String)oDataRow[CConstants.ZIPCODE];
			if (oDataRow[CConstants.CREATEDATE] != System.DBNull.Value)
				m_dtCreateDate = (DateTime)oDataRow[CConstants.CREATEDATE];
			if (oDataRow[CConstants.LASTMODIFIED] != System.DBNull.Value)
				m_dtLastModified = (DateTime)oDataRow[CConstants.LASTMODIFIED];
			// Parsed from text so that any numeric column type works: a stored 3 becomes "3" and
			// then short 3. A value outside -32768..32767 makes short.Parse throw.
			if (oDataRow[CConstants.AUTHORITYLEVEL] != System.DBNull.Value)
				m_iAuthorityLevel = short.Parse(oDataRow[CConstants.AUTHORITYLEVEL].ToString());
			if (oDataRow[CConstants.BUILTIN] != System.DBNull.Value)
				m_bBuiltin = (bool)oDataRow[CConstants.BUILTIN];
			if (oDataRow[CConstants.ACTIVE] != System.DBNull.Value)
				m_bActive = (bool)oDataRow[CConstants.ACTIVE];
			if (oDataRow[CConstants.CHECKSUM] != System.DBNull.Value)
				m_sCheckSum = (string)oDataRow[CConstants.CHECKSUM];
			if (oDataRow[CConstants.LANGUAGEINDEX] != System.DBNull.Value)
				m_iLanguageIndex = Int32.Parse(oDataRow[CConstants.LANGUAGEINDEX].ToString());
			if (oDataRow[CConstants.DEFAULTVIEWER] != System.DBNull.Value)
				m_iDefaultViewer = Int32.Parse(oDataRow[CConstants.DEFAULTVIEWER].ToString());
			if (oDataRow[CConstants.HIDEINTROPAGEINASSISTANT] != System.DBNull.Value)
				m_sHideIntroPagesInAssistant = (bool)oDataRow[CConstants.HIDEINTROPAGEINASSISTANT];
			if (oDataRow[CConstants.ENABLECLOUDREFRESH] != System.DBNull.Value)
				m_EnableCloudRefresh = (bool)oDataRow[CConstants.ENABLECLOUDREFRESH];
			if (oDataRow[CConstants.AccMgJavaEmailAddress] != System.DBNull.Value)
				m_CIAMUserEmailAddress = oDataRow[CConstants.AccMgJavaEmailAddress].ToString();
			if (oDataRow[CConstants.AccMgJavaglobalGUID] != System.DBNull.Value)
				m_CIAMGlobalGUID = oDataRow[CConstants.AccMgJavaglobalGUID].ToString();

			// An exception from the two optional columns, such as a failed bool or DateTime cast,
			// is swallowed so the fields loaded above stay usable. Any field not yet read keeps
			// its previous value.
			try
			{
				// The Contains check lets rows from queries that lack this column load without the
				// indexer throwing.
				if (oDataRow.Table.Columns.Contains(CConstants.FORCEPASSWORDCHANGE) && oDataRow[CConstants.FORCEPASSWORDCHANGE] != System.DBNull.Value)
				{
					bForceChangePassword = (bool)oDataRow[CConstants.FORCEPASSWORDCHANGE];
				}
				if (oDataRow.Table.Columns.Contains(CConstants.PASSWORDMODIFYDATE) && oDataRow[CConstants.PASSWORDMODIFYDATE] != System.DBNull.Value)
				{
					iPasswordModifyDate = (DateTime)oDataRow[CConstants.PASSWORDMODIFYDATE];
				}
			}
			catch (Exception)
			{
			}
		}
		
		#region IData Members

		public String Address
		{
			get
			{ return m_sAddress; }
			set
			{
				// Assigning an equal value does nothing, so Dirty and LastModified change only on
				// real edits; the other tracked setters follow the same pattern.
				if (m_sAddress != value)
				{
					m_bDirty = true;

					m_dtLastModified = DateTime.Now;
					m_sAddress = value;
				}
			}
		}

		public String City
		{
			get
			{ return m_sCity; }
			set
			{
				if (m_sCity != value)
				{
					m_bDirty = true;

					m_dtLastModified = DateTime.Now;
					m_sCity = value;
				}
			}
		}

		public String Description
		{
			get
			{ return m_sDescription; }
			set
			{
				if (m_sDescription != value)
				{
					m_bDirty = true;

					m_dtLastModified = DateTime.Now;
					m_sDescription = value;
				}
			}
		}

		/// <summary>
		/// Sets Dirty but, unlike the other tracked setters, leaves LastModified unchanged.
		/// </summary>
		public String GUID
		{
			get
			{ return m_sOperatorID; }
			set
			{
				if (m_sOperatorID != value)
				{
					m_bDirty = true;
					m_sOperatorID = value;
				}
			}
		}

		public String UserName
		{
			get
			{ return m_sUserName; }
			set
			{
				if (m_sUserName != value)
				{
					m_bDirty = true;
					
					m_dtLastModified = DateTime.Now;
					m_sUserName = value;
				}
			}
		}

		public String Name
		{
			get
			{ return m_sName; }
			set
			{
				if (m_sName != value)
				{
					m_bDirty = true;
					
					m_dtLastModified = DateTime.Now;
					m_sName = value;
				}
			}
		}

		/// <summary>
		/// Reads return plain text by decrypting the stored form. An empty stored value returns the
		/// empty-string constant without calling DecryptString.
		/// </summary>
		public String Password
		{
			get
			{
				if (m_sPassword != CConstants.EMPTYSTRING)
					return (m_oEncryption.DecryptString(m_sPassword));
				else
					return (CConstants.EMPTYSTRING);
			}
			set
			{
				if (m_sPassword != value)
				{
					m_bDirty = true;

					m_dtLastModified = DateTime.Now;
					// Stores the encrypted form, so the field and anything saved from it hold
					// ciphertext while callers of the getter see plain text.
					m_sPassword = m_oEncryption.EncryptString(value);
				}
			}
		}

		/// <summary>
		/// Plain assignment: neither Dirty nor LastModified changes.
		/// </summary>
		public String CheckSum
		{
			get
			{
				return (m_sCheckSum);
			}
			set
			{
				m_sCheckSum = value;
			}
		}

		public String Phone
		{
			get
			{ return m_sPhone; }
			set
			{
				if (m_sPhone != value)
				{
					m_bDirty = true;
					
					m_dtLastModified = DateTime.Now;
					m_sPhone = value;
				}
			}
		}

		public String Note
		{
			get
			{ return m_sNote; }
			set
			{
				if (m_sNote != value)
				{
					m_bDirty = true;
					
					m_dtLastModified = DateTime.Now;
					m_sNote = value;
				}
			}
		}

		public String State
		{
			get
			{ return m_sState; }
			set
			{
				if (m_sState != value)
				{
					m_bDirty = true;
					
					m_dtLastModified = DateTime.Now;
					m_sState = value;
				}
			}
		}

		public String ZipCode
		{
			get
			{ return m_sZipCode; }
			set
			{
				if (m_sZipCode != value)
				{
					m_bDirty = true;
					
					m_dtLastModified = DateTime.Now;
					m_sZipCode = value;
				}
			}
		}

		public DateTime CreateDate
		{
			get
			{ return m_dtCreateDate; }
			set{m_dtCreateDate = value;}
		}

		/// <summary>
		/// Assigning here does not set Dirty, so a timestamp can be written without the record
		/// counting as changed.
		/// </summary>
		public DateTime LastModified
		{
			get
			{ return m_dtLastModified; }
			set{m_dtLastModified = value;}
		}

		public short AuthorityLevel
		{
			get
			{ return m_iAuthorityLevel; }
			set
			{
				if (m_iAuthorityLevel != value)
				{
					m_bDirty = true;
					
					m_dtLastModified = DateTime.Now;
					m_iAuthorityLevel = value;
				}
			}
		}

		/// <summary>
		/// Untracked: changing the active state here sets neither Dirty nor LastModified; Builtin
		/// below behaves the same way.
		/// </summary>
		public bool Active
		{
			get
			{ return m_bActive; }
			set{m_bActive = value;}
		}

		public bool Builtin
		{
			get
			{ return m_bBuiltin; }
			set{m_bBuiltin = value;}
		}

		/// <summary>
		/// Writable so the flag can be cleared; any tracked setter sets it to true again on the
		/// next real change.
		/// </summary>
		public bool Dirty
		{
			get
			{return m_bDirty;}
			set{m_bDirty = value;}
		}

		public int Language
		{
			get
			{return m_iLanguageIndex;}
			set
			{
				if (m_iLanguageIndex != value)
				{
					m_bDirty = true;
					
					m_dtLastModified = DateTime.Now;
					m_iLanguageIndex = value;
				}
			}
		}

		public int DefaultViewer
		{
			get
			{return m_iDefaultViewer;}
			set
			{
				if (m_iDefaultViewer != value)
				{
					m_bDirty = true;
					
					m_dtLastModified = DateTime.Now;
					m_iDefaultViewer = value;
				}
			}
		}

		public bool HideIntroPagesInAssistant
		{
			get
			{
				return m_sHideIntroPagesInAssistant;
			}

			set
			{
				if ( m_sHideIntroPagesInAssistant != value )
				{
					m_bDirty = true;

					m_dtLastModified = DateTime.Now;
					m_sHideIntroPagesInAssistant = value;
				}
			}	
		}

		/// <summary>
		/// Loaded from the row like the other flags, but its setter neither sets Dirty nor stamps
		/// LastModified.
		/// </summary>
		public bool EnableCloudRefresh
		{
			get
			{
				return m_EnableCloudRefresh;
			}

			set
			{
				m_EnableCloudRefresh = value;
			}
		}

		public String CIAMUserEmailAddress
		{
			get{
				return m_CIAMUserEmailAddress;
			}
			set{
				m_CIAMUserEmailAddress = value;
			}
		}

		public String CIAMGlobalGUID
		{
			get{
				return m_CIAMGlobalGUID;
			}
			set{
				m_CIAMGlobalGUID = value;
			}
		}

		/// <summary>
		/// Returns 1900-01-01 unless a value was loaded from the row or assigned here.
		/// </summary>
		public DateTime PasswordModifyDate
		{
			get
			{
				return iPasswordModifyDate;
			}
			set {
				iPasswordModifyDate = value;
			}
		}

		/// <summary>
		/// Backed by bForceChangePassword. It is false unless the row's optional force-change
		/// column or a caller sets it.
		/// </summary>
		public bool ForceChangeAtNextLogin
		{
			get
			{
				return bForceChangePassword;
			}

			set{
				bForceChangePassword = value;
			}
		}
		#endregion
	}
}
