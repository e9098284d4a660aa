namespace RAMV
{
	/// <summary>
	/// Column names of the activity, audit-log, cellular and cloud tables, as the program's SQL text
	/// names them; a column CConstants already names points there.
	/// </summary>
	public static partial class Constants
	{
		// Reporting-destination instructions start with the AES key the key list shows first.
		public const string DefaultAESKeyName = "None";
		public const string SEED_AESKEY = DefaultAESKeyName;

		// Defaults of a new cellular entry (the same as CImportXML's empty cellular row).
		public const string CELLULAR_DATAPLANID = "0";
		public const string CELLULAR_DATAPLANNAME = "None";
		public const string CELLULAR_SIMPLENAME = "No Plan";

		// Activity ([GUID], CreateDate, ID, Category, [Group], Details, PanelName, AccountNum, PanelType)
		public const string COLUMN_ACTIVITYID = CConstants.GUID;
		public const string COLUMN_CREATEDATE = CConstants.CREATEDATE;
		public const string COLUMN_TYPEID = CConstants.ID;
		public const string COLUMN_CATEGORY = "Category";
		public const string COLUMN_GROUP = "Group";
		public const string COLUMN_DETAILS = "Details";
		public const string COLUMN_PANELNAME = "PanelName";
		public const string COLUMN_CUSTNUM = "AccountNum";
		public const string COLUMN_PANELTYPE = "PanelType";

		// ActivityTypes (ID, CategoryID, Status, ...)
		public const string COLUMN_PARENTTYPEID = "CategoryID";
		public const string COLUMN_STATUSCODE = "Status";
		public const string COLUMN_CODENAME = CConstants.NAME;
		public const string COLUMN_DISPLAYCODE = "DisplayCode";

		// tblActivityLogSize
		public const string COLUMN_AUDITLOGMAXDAYS = "ActivityLogSize";

		// tblLog (Severity, AppName, AppVersion, Description, EventCode, UserName, ..., UserComment,
		// UserDescription, WorkStation)
		public const string COLUMN_EVENTSEVERITY = "Severity";
		public const string COLUMN_EVENTCODE = "EventCode";
		public const string COLUMN_USERNAME = CConstants.USERNAME;
		public const string COLUMN_EVENTSTRING1 = CConstants.USERNAME;
		public const string COLUMN_EVENTSTRING3 = "UserComment";
		public const string COLUMN_EVENTSTRING4 = "UserDescription";
		public const string COLUMN_WORKSTATION = "WorkStation";

		// tblDataLock / tblEncryptionKey (ID, Type, Value, Name, KeySize)
		public const string COLUMN_PARAMVALUE = "Type";
		public const string COLUMN_VALUE = CConstants.VALUE;
		public const string COLUMN_KEYSIZE = "KeySize";

		// DAT (GUID, Data), DefaultDAT
		public const string COLUMN_PANELDATA = "Data";
		public const string COLUMN_PANELTYPEID = CConstants.PANELTYPEID;
		public const string COLUMN_PIFDATAFILE = CConstants.PIFDATAFILE;

		// PanelCellularData (PanelGUID, MEID, PhoneNumber, IPAddress, Port, UseVPN, DataPlanID,
		// DataPlanName, SimpleName, DataPlanMax, SMSMax, [Description], ...)
		public const string COLUMN_PANELGUID = CConstants.PANELGUID;
		public const string COLUMN_MEID = "MEID";
		public const string COLUMN_PHONENUMBER = "PhoneNumber";
		public const string COLUMN_CELLULARIPADDRESS = "IPAddress";
		public const string COLUMN_CELLULARPORT = CConstants.PORT;
		public const string COLUMN_USEVPN = "UseVPN";
		public const string COLUMN_DATAPLANID = "DataPlanID";
		public const string COLUMN_DATAPLANNAME = "DataPlanName";
		public const string COLUMN_SIMPLENAME = "SimpleName";
		public const string COLUMN_DATAPLANMAX = "DataPlanMax";
		public const string COLUMN_SMSMAX = "SMSMax";
		public const string COLUMN_PANELCELLULARID = "PanelCellularID";
		public const string COLUMN_CONNECTIONID = "ConnectionID";

		// Cellular data plans
		public const string COLUMN_DATAPLAN = "DataPlan";
		public const string COLUMN_INCLUDEDDATA = "IncludedData";
		public const string COLUMN_INCLUDEDTEXT = "IncludedText";
		public const string COLUMN_POLLRATE = "PollRate";
		public const string COLUMN_RETRYCOUNT = "RetryCount";
		public const string COLUMN_ACKWAITTIME = "AckWaitTime";
		public const string COLUMN_COMPAREOPERATORTYPE = "CompareOperatorType";

		// AccountPanelMapping (AccountGUID, PanelID, RSCToken, IsRegistered, IsConnected,
		// LicenseExpiration, LastStatusDateTime)
		public const string COLUMN_ACCOUNTGUID = "AccountGUID";
		public const string COLUMN_PANELID = "PanelID";
		public const string COLUMN_PANEL7K_RSCTOKEN = "RSCToken";
		public const string COLUMN_ISREGISTERED = "IsRegistered";
		public const string COLUMN_ISCONNECTED = "IsConnected";
		public const string COLUMN_LICENSEEXPIRATION = "LicenseExpiration";
		public const string COLUMN_VPNLASTCONNECTEDON = "LastStatusDateTime";

		// The panel view's defaults, filters and separators.
		public const string cstrEMPTYSTRING = "";
		// Characters a panel name may not hold (standard panels may hold the comma).
		public const string EXCLUSIONSTRING = "\"'\\/:*?<>|,";
		public const string DEFAULT_PANEL_PORT = "7700";
		public const string DEFAULT_PANEL_TIMEOUT = "15";
		// A panel's cloud ID (its product ID): letters, digits and hyphens; the views match it
		// against the text as typed, so spaces around it pass.
		public const string ProductId_Valid_RegEx = @"^\s*[A-Za-z0-9][A-Za-z0-9-]*\s*$";
		public const string vbs_MINUS = " - ";
		public const string cstrTimeOnlyFormater = "HH:mm:ss";
		// The time window list's placeholder entry, which names no window.
		public const string AUTOMATIC_WINDOW_LOGICAL_NAME = cstrEMPTYSTRING;
		// The panel view's language combos, by name.
		public const string FIRST_LANGUAGE = "cboFirstLanguage";
		public const string SECOND_LANGUAGE = "cboSecondLanguage";
		// PanelTypes (PanelTypeID, Name as PanelTypeName, PIFDataFile, IsCellularSupported, IsCloudSupported, ...)
		public const string _Id_ = CConstants.PANELTYPEID + " = ";
		public const string _PanelTypeId_ = CConstants.PANELTYPEID;
		public const string _PifDataFile_ = CConstants.PIFDATAFILE;
		public const string _Name_ = "PanelTypeName";
		public const string IS_CELLULAR_SUPPORT_COL = "IsCellularSupported";
		// A type that keeps a cloud mapping row (AccountPanelMapping).
		public const string HAS_CELLULAR_RADIO_COL = "IsCloudSupported";
		public const string _Col_IsRemoteUserSupport_ = CConstants.ISREMOTEUSERSUPPORTED;


		// The main window's locate (CCruxDialog.Locate): resource ids and texts hold their own names; the columns
		// and filter pieces are those of the lists' tables (the operator row by its KeyValue, the column that
		// names the operator's default panel viewer, 1 the account assistant).
		public const string BIND_CONTROL_TEXT = "BIND_CONTROL_TEXT";
		public const string CAPTION_NOTE = "CAPTION_NOTE";
		public const string CAPTION_TEXT = "CAPTION_TEXT";
		public const string CELLULAR_COMMUNICATOR = "CELLULAR_COMMUNICATOR";
		public const string CELL_COMM_LIST = "CELL_COMM_LIST";
		public const string CLOSE_QUOTES = "'";
		public const string COL_ACCOUNT = "COL_ACCOUNT";
		public const string COL_ACCOUNT_ID = "COL_ACCOUNT_ID";
		public const string COL_ACTION_RESULT = "COL_ACTION_RESULT";
		public const string COL_ADVANCEDDCS_MEID = "COL_ADVANCEDDCS_MEID";
		public const string COL_ANNUNCIATOR_MEID = "COL_ANNUNCIATOR_MEID";
		public const string COL_CONNECTION_TYPE = "COL_CONNECTION_TYPE";
		public const string COL_ENDUSERWEB_MEID = "COL_ENDUSERWEB_MEID";
		public const string COL_ID = "ID";
		public const string COL_KEY_NAME = "KeyValue";
		public const string COL_LINE_DRIVER = "COL_LINE_DRIVER";
		public const string COL_MACHINE_CONNECTION_IN_PROGRESS = "COL_MACHINE_CONNECTION_IN_PROGRESS";
		public const string COL_MACHINE_IN_QUEUE = "COL_MACHINE_IN_QUEUE";
		public const string COL_MACHINE_IP = "COL_MACHINE_IP";
		public const string COL_MACHINE_NAME = "COL_MACHINE_NAME";
		public const string COL_MACHINE_STATUS = "COL_MACHINE_STATUS";
		public const string COL_MACHINE_STATUS_ABORTED = "COL_MACHINE_STATUS_ABORTED";
		public const string COL_MACHINE_STATUS_CANCELLED = "COL_MACHINE_STATUS_CANCELLED";
		public const string COL_MACHINE_STATUS_FAILURE = "COL_MACHINE_STATUS_FAILURE";
		public const string COL_MACHINE_STATUS_IN_PROGRESS = "COL_MACHINE_STATUS_IN_PROGRESS";
		public const string COL_MACHINE_STATUS_NOT_SUPPORTED = "COL_MACHINE_STATUS_NOT_SUPPORTED";
		public const string COL_MACHINE_STATUS_STOPPED = "COL_MACHINE_STATUS_STOPPED";
		public const string COL_MACHINE_STATUS_SUCCESS = "COL_MACHINE_STATUS_SUCCESS";
		public const string COL_MACHINE_STATUS_WARNING = "COL_MACHINE_STATUS_WARNING";
		public const string COL_MODULE = "COL_MODULE";
		public const string COL_MODULE_ID = "COL_MODULE_ID";
		public const string COL_MODULE_IP = "COL_MODULE_IP";
		public const string COL_MODULE_PORT = "COL_MODULE_PORT";
		public const string COL_NEW_MEID = "COL_NEW_MEID";
		public const string COL_PARAMETER_NAMES = "COL_PARAMETER_NAMES";
		public const string COL_REQUEST_USER = "COL_REQUEST_USER";
		public const string COL_TASK_ID = "COL_TASK_ID";
		public const string COL_TASK_NAME = "COL_TASK_NAME";
		public const string COL_USER_NAME = "COL_USER_NAME";
		public const string COMMUNICATION_ACCESS_PERMISSION = "DefaultPanelViewerID";
		public const string CONTACT_WITH_ADMIN_ACCESS = "CONTACT_WITH_ADMIN_ACCESS";
		public const string ContextPrefix = "ContextPrefix";
		public const string DISPLAY_SEPARATOR = " - ";
		public const string EQUALS = " = '";
		public const string GRID_DATA = "GRID_DATA";
		public const string GUID_EQUALS = "KeyValue = '";
		public const string MESSAGE_TEXT = "MESSAGE_TEXT";
		public const string NO_DEVICE = "NO_DEVICE";
		public const string NULL_STRING = "";
		public const string OPERATORSECURITYTEXT = "OPERATORSECURITYTEXT";
		public const string OPERATOR_TABLE = "Operator";
		public const string TASK_NAME_EQUALS = "Name = '";
		public const string TASK_NAME_LIKE = "Name LIKE '";
		public const string TREE_NODE_TEXT = "TREE_NODE_TEXT";
		public const string TXT_ANALOG = "TXT_ANALOG";
		public const string TXT_DIGITAL = "TXT_DIGITAL";
		public const string TXT_MACHINE_STATUS_FAILURE = "TXT_MACHINE_STATUS_FAILURE";
		public const string TXT_MACHINE_STATUS_PROGRESS = "TXT_MACHINE_STATUS_PROGRESS";
		public const string TXT_MACHINE_STATUS_STOPPED = "TXT_MACHINE_STATUS_STOPPED";
		public const string TXT_MACHINE_STATUS_SUCCESS = "TXT_MACHINE_STATUS_SUCCESS";
		public const string USER_HAS_NO = "USER_HAS_NO";
	}
}
