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
	}
}
