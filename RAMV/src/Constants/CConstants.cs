/*
 * Gathers the strings that the data classes and the configuration dialog match against: column
 * names read from DataRows, the plain values new objects start from, text pieces for building
 * strings, the database script's file name and creation command, tab-control names, grid-width
 * setting names and resource ids. Every member is a const, so its text is copied into each caller
 * when that caller is compiled, and a changed value reaches a caller only after it is rebuilt.
 * Several members take their value from another constant (EMPTYSTRING, GUID, NAME,
 * Constants.COLUMN_KEYSIZE), so editing the source changes every alias with it. The class is
 * partial: the members for database creation, back-up and restore are declared beside the
 * configuration dialog's constants.
 */
namespace RAMV
{
	/// <summary>
	/// Column names of the program's tables, as its own SQL text names them, and the plain values
	/// the data classes start from. Other holders point at these where they name the same column.
	/// </summary>
	public static partial class CConstants
	{
		/// <summary>
		/// EMPTY_STRING and BLANK are defined from this one, so all three always hold the same
		/// text.
		/// </summary>
		public const string EMPTYSTRING = "";
		public const string EMPTY_STRING = EMPTYSTRING;
		public const string BLANK = EMPTYSTRING;
		public const string EMPTYGUID = "00000000-0000-0000-0000-000000000000";

		// Common columns
		public const string GUID = "GUID";
		/// <summary>
		/// DataRow[string] finds a column by name without regard to case when only one column
		/// matches. A change of case alone therefore still reads the column, but any other change
		/// must match the column name exactly as the SQL text returns it.
		/// </summary>
		public const string ID = "ID";
		public const string NAME = "Name";
		public const string DESCRIPTION = "Description";
		public const string VALUE = "Value";
		public const string CREATEDATE = "CreateDate";
		public const string LASTMODIFIED = "LastModified";
		public const string CHECKSUM = "CheckSum";
		public const string PANELGUID = "PanelGUID";
		public const string PIFDATAFILE = "PIFDataFile";
		public const string PANELTYPEID = "PanelTypeID";
		public const string PORT = "Port";
		public const string PASSWORD = "Password";

		// Operator ("Select GUID, OperatorID, Name, ... from Operator"): the operator, like the panel
		// in "SELECT Panel.GUID, PIFDataFile, ...", is keyed by its GUID column.
		public const string OPERATORGUID = GUID;
		public const string ADDRESS = "Address";
		public const string CITY = "City";
		public const string STATE = "State";
		public const string ZIPCODE = "ZipCode";
		public const string USERNAME = "UserName";
		public const string NOTE = "Notes";
		public const string PHONE = "Phone";
		public const string AUTHORITYLEVEL = "AuthorityLevel";
		public const string ACTIVE = "Active";
		public const string BUILTIN = "BuiltIn";
		/// <summary>
		/// Several operator members are named unlike their value: LANGUAGEINDEX reads LangID,
		/// DEFAULTVIEWER reads DefaultPanelViewerID and NOTE reads Notes. Code finds the column by
		/// the value, so the value is what has to match the table.
		/// </summary>
		public const string LANGUAGEINDEX = "LangID";
		public const string DEFAULTVIEWER = "DefaultPanelViewerID";
		public const string HIDEINTROPAGEINASSISTANT = "HideIntroPages";
		public const string ENABLECLOUDREFRESH = "EnableCloudRefresh";
		/// <summary>
		/// These two members likewise read the CIAMUserEmailAddress and CIAMGlobalGUID columns,
		/// whatever their own names say.
		/// </summary>
		public const string AccMgJavaEmailAddress = "CIAMUserEmailAddress";
		public const string AccMgJavaglobalGUID = "CIAMGlobalGUID";
		public const string FORCEPASSWORDCHANGE = "ForceChangePassword";
		public const string PASSWORDMODIFYDATE = "PasswordModifyDate";

		// tPnlActs (PanelGUID, AccountId, AreaNumber)
		public const string ACCOUNTID = "AccountID";
		public const string AREANUMBER = "AreaNumber";

		// WorkList
		public const string WORKLISTGUID = "WorkListGUID";

		// PanelTypes / ModemGroup
		public const string PANELTYPENAME = "PanelTypeName";
		public const string PRODUCTID = "ProductID";
		public const string ROMREVISION = "ROMRevision";
		public const string INITSTRING = "InitString";
		public const string RESETSTRING = "ResetString";
		public const string DEVICEID = "DeviceID";

		// Proxy, OperatorProxyCredentials
		public const string URL = "URL";
		public const string USEPROXY = "UseProxy";
		public const string USER = "User";
		public const string DOMAIN = "Domain";
		public const string USEDEFAULT = "UseDefault";

		// OperatorWSCredentials
		public const string WSUSERNAME = "WSUserName";
		public const string WSPASSWORD = "WSPassword";
		public const string WSDEALERID = "WSDealerdID";

		// Panel (the account), joined with PanelTypes, WorkList and PanelNotes
		public const string LASTSEND = "LastSend";
		public const string LASTRECEIVE = "LastReceive";
		public const string LASTCOMMUNICATION = "LastCommunication";
		public const string CONTACT = "Contact";
		public const string DATAPHONE = "Dataphone";
		public const string VOICEPHONE = "VoicePhone";
		public const string TEMPPASSCODE = "TempPassCode";
		public const string TWOFISHKEY = "TwoFishKey";
		public const string UNATTENDEDSTATUS = "UnattendedStatus";
		public const string ENCRYPTIONTYPE = "EncryptionType";
		public const string ZONEOFFSET = "ZoneOffset";
		public const string ENCRYPTIONKEYID = "EncryptionKeyID";
		public const string DATALOCKID = "DataLockID";
		public const string ISREMOTEUSERSUPPORTED = "is_remote_user_supported";
		public const string TEMPLATE = "Template";
		public const string LOCKED = "Locked";
		public const string CONNECTIONTYPE = "ConnectionType";
		public const string PANELSOURCE = "PanelSource";
		/// <summary>
		/// Holds Type, the same text as CStringTable.DatalockType, whereas PANELTYPENAME holds
		/// PanelTypeName, so the two members reach different columns.
		/// </summary>
		public const string PANELTYPENAME_ALIAS = "Type";
		public const string TIMEWINDOWGUID = "TimeWindowGUID";
		public const string PROCESSDATE = "ProcessDate";
		public const string PRIORITY = "Priority";
		public const string VPNID = "VPNID";

		// PasswordPolicy
		public const string MINIMUMLENGTHENABLE = "MinimumLengthEnable";
		public const string MINIMUMLENGTH = "MinimumLength";
		public const string VALIDITYPERIODENABLE = "ValidityPeriodEnable";
		public const string VALIDITYPERIOD = "ValidityPeriod";
		public const string VALIDITYPERIODENABLEDATE = "ValidityPeriodEnableDate";
		public const string SINGLESPECIALCHARACTERENABLE = "SpecialCharacterEnable";
		public const string SINGLENUMERICCHARACTERENABLE = "NumericCharacterEnable";
		public const string SINGLEUPPERCASECHARACTERENABLE = "UpperCaseCharacterEnable";
		public const string UNIQUEPASSWORDENABLE = "UniquePasswordEnable";

		// Plain text pieces
		public const string NEW_LINE = "\r\n";
		public const string DOT = ".";
		/// <summary>
		/// Holds one apostrophe character, not a double quote.
		/// </summary>
		public const string QUOTES = "'";
		public const string AT_THE_RATE_OF = "@";
		/// <summary>
		/// Full .NET type names in the form Type.GetType accepts; for example,
		/// Type.GetType(SYSTEM_BYTE_DATA_TYPE) gives typeof(byte).
		/// </summary>
		public const string SYSTEM_STRING_DATA_TYPE = "System.String";
		public const string SYSTEM_BYTE_DATA_TYPE = "System.Byte";

		// The database script the configuration dialog runs in a new database, under the program's
		// Database folder, and the command that makes the database first.
		public const string IXDALIN_RPS_CONFIG_SQL_FILE = @"\IxdalinRPSConfig.sql";
		/// <summary>
		/// The placeholder is part of the command text: CREATE_DATABASE_COMMAND is built at compile
		/// time as CREATE DATABASE &lt;DATABASE&gt;. Once the placeholder is replaced by, for
		/// example, RPS, it reads CREATE DATABASE RPS.
		/// </summary>
		public const string APP_DATABASE_STRING = "<DATABASE>";
		public const string CREATE_DATABASE_COMMAND = "CREATE DATABASE " + APP_DATABASE_STRING;

		// The configuration dialog's tab pages, by their control names.
		public const string SECURITY_TAB_NAME = "tbpSecurity";
		public const string MODEM_TAB_NAME = "tbpModem";
		public const string VPN_TAB_NAME = "tbpVPN";
		public const string FIRMWAREFILE_TAB_NAME = "tbpFirmwareFiles";
		public const string PANEL_SPECIFIC_TAB_NAME = "tbpGlobalToAllAccounts";
		public const string WATCHDOG_PANEL_SPECIFIC_TAB_NAME = "tbpWatchdog";
		public const string AUXILIARY_PANEL_SPECIFIC_TAB_NAME = "tbpAuxiliary";

		// The user settings (ReadUserConfigRegKey groups) that keep the configuration grids' column
		// widths, one value per column ("Column0", "Column1", ...); -1 keeps the designer's width.
		public const string SECURITY_REGISTRY = "SecurityGrid";
		public const string MODEM_REGISTRY = "ModemGrid";
		public const string ENCRYPTION_REGISTRY = "EncryptionGrid";
		public const string DATALOCK_REGISTRY = "DatalockGrid";
		public const string UOM_REGISTRY = "UOMGrid";
		public const string FIRMWARE_REGISTRY = "FirmwareGrid";
		public const string CONFIGURATION_GRID_COLUMN = "Column";
		/// <summary>
		/// Kept as text because the settings hold strings; it stands for the number -1 only after
		/// it is parsed.
		/// </summary>
		public const string DEFAULT_CONFIGURATION_GRID_COLUMN = "-1";
		/// <summary>
		/// The names of the datalock grid's table and the modem grid's table.
		/// </summary>
		public const string DATALOCK_TABLE_VIEW = "tblDataLock";
		public const string MODEM_TABLE_VIEW = "ModemGroup";
		/// <summary>
		/// Both take their text from another constant (Constants.COLUMN_KEYSIZE and NAME), so the
		/// encryption grid follows any change to those.
		/// </summary>
		public const string ENCRYPTION_KEY_SIZE = Constants.COLUMN_KEYSIZE;
		public const string ENCRYPTION_KEY_TEXT = NAME;

		// Resource ids of the lock and unlock messages (the texts are missing: each gives its id).
		public const string RESOURCE_DB_FILE_PATH_SUFFIX_DB = "RESOURCE_DB_FILE_PATH_SUFFIX_DB";
		// The end of the lock messages' resource ids (CLock_UnLock puts their number before it).
		public const string SUFFIX_DB = "_DB";
		public const string RESOURCE_DB_CAPTION_RAMV = "RESOURCE_DB_CAPTION_RAMV";
		public const string RESOURCE_DB_FUNCTION_NAME_UNKNOWN = "RESOURCE_DB_FUNCTION_NAME_UNKNOWN";
		public const string RESOURCE_DB_FUNCTION_NAME_UNLOCK_PANEL = "RESOURCE_DB_FUNCTION_NAME_UNLOCK_PANEL";
		public const string RESOURCE_DB_STRING_A_CONFIG_MSG_0013 = "RESOURCE_DB_STRING_A_CONFIG_MSG_0013";
		public const string RESOURCE_DB_STRING_ERROR = "RESOURCE_DB_STRING_ERROR";
		public const string RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE = "RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE";
		public const string RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE3 = "RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE3";
		public const string RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE4 = "RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE4";
		public const string RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE5 = "RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE5";
		public const string RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE5_2 = "RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE5_2";
		public const string RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE6 = "RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE6";
		public const string RESOURCE_DB_STRING_TIMEOUT_MESSAGE = "RESOURCE_DB_STRING_TIMEOUT_MESSAGE";
		public const string RESOURCE_DB_STRING_UNLOCK_MESSAGE = "RESOURCE_DB_STRING_UNLOCK_MESSAGE";
		public const string RESOURCE_DB_STRING_UNLOCK_MESSAGE2 = "RESOURCE_DB_STRING_UNLOCK_MESSAGE2";
		public const string RESOURCE_DB_STRING_UNLOCK_MESSAGE3 = "RESOURCE_DB_STRING_UNLOCK_MESSAGE3";
		public const string RESRC_DB_CAPTION_ERROR = "RESRC_DB_CAPTION_ERROR";
		public const string RESRC_DB_STRING_PROGRESS_MESSAGE = "RESRC_DB_STRING_PROGRESS_MESSAGE";
		public const string RESRC_DB_STRING_UNLOCK_MESSAGE = "RESRC_DB_STRING_UNLOCK_MESSAGE";
	}
}
