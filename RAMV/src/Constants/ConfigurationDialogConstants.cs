/*
 * Collects the names that the configuration dialog, its database, firmware, VPN, callback and
 * migration parts, and the upgrade and logging code match against. These are resource ids that
 * hold their own names, column, table and tab-control names, registry value names, SQL text and
 * composite format strings, along with enums whose numbers are stored or compared. Many constants
 * are defined from others (CStringTable into SRConfigurationDialog, IdentifierName into Constants,
 * CGlobalSettings.RegistryFolderPath into several key holders), so one edit changes every alias,
 * while const values are copied into callers at compile time. A few members are static readonly
 * because they call Path.GetTempPath once, at type initialization. Beside the constants,
 * SqlServerInfo.Seek lists the SQL Servers in reach, ConfirmationDialog asks a yes/no question,
 * and RAMVApplication and SR hand out names through properties and methods.
 */
using RAMV.GlobalSettings;

namespace RAMV
{
	// The constant holders only the configuration dialog's files name (one holder a file of theirs names its
	// columns, registry values and resource ids through). A resource id holds its own name, which the resource
	// manager gives back when it has no text; a column or table name holds the name the dialog's other files
	// read the same column by, so the holders that name one column agree.
	public static class SRConfigurationDialog
	{
		// The firmware grid's columns are the firmware list's own (LocalFirmwares joined with Module_Details):
		// module name, GUID, version, file name, description and the module (panel type) it is for.
		public const string ADDITIONAL = "ADDITIONAL";
		/// <summary>
		/// Most members are resource ids or section names that hold their own name. The rest hold
		/// column, table or tab-control names, and for those the value, not the member's name,
		/// decides what is read: CONFIGURATION reads GroupID and SIZE reads Description.
		/// </summary>
		public const string ADDITIONAL_SPECIFIC_SETTINGS = "ADDITIONAL_SPECIFIC_SETTINGS";
		public const string AUTHENTIFICATION = "AUTHENTIFICATION";
		public const string AUTHENTIFICATION_SPECIFIC_SETTINGS = "AUTHENTIFICATION_SPECIFIC_SETTINGS";
		public const string CLOUD_HELP_SETTINGS = "CLOUD_HELP_SETTINGS";
		public const string CLOUD_SPECIFIC_SETTINGS = "CLOUD_SPECIFIC_SETTINGS";
		/// <summary>
		/// The same text as GlobalSetting.CMODELID. Constants.Columns.strpanel_type_group is
		/// defined from this member, so the firmware tab reads the group back from the same column
		/// that the grid shows.
		/// </summary>
		public const string CONFIGURATION = "GroupID";
		/// <summary>
		/// Both follow CStringTable, so the datalock grid sorts by ID and takes its type from the
		/// Type column.
		/// </summary>
		public const string DATALOCK_SORT_ORDER = CStringTable.DataID;
		public const string DATALOCK_TYPE = CStringTable.DatalockType;
		public const string DIALOGS = "DIALOGS";
		public const string DIALOGS_SPECIFIC_SETTINGS = "DIALOGS_SPECIFIC_SETTINGS";
		public const string DL_KEYBOARD = "DL_KEYBOARD";
		public const string DL_LOCAL = "DL_LOCAL";
		public const string DL_RADIO = "DL_RADIO";
		public const string DL_TYPE = "DL_TYPE";
		public const string DL_UNKNOWN = "DL_UNKNOWN";
		public const string EMPTY_STRING = "";
		public const string ENCRYPTION = "ENCRYPTION";
		public const string ENCRYPTION_SPECIFIC_SETTINGS = "ENCRYPTION_SPECIFIC_SETTINGS";
		/// <summary>
		/// A DataView.Sort expression is a column name with an optional ASC or DESC (SR.GetASC,
		/// SR.GetDESC) and is ascending when neither is given; Module_Name DESC sorts the firmware
		/// grid by module name in reverse. MODEL_NAME and GlobalSetting.CPRODUCTCODE hold the same
		/// column name.
		/// </summary>
		public const string FIRMWARE_SORT_ORDER = "Module_Name";
		/// <summary>
		/// Constants.Columns.strfirmware_version is defined from this member, so the grid and the
		/// tab's read-back name the same Version column.
		/// </summary>
		public const string FIRMWARE_VERSION = "Version";
		public const string FIRMWARE_VERSION_HEADER = "FIRMWARE_VERSION_HEADER";
		public const string FIRMWARE_VERSION_SECTION = "FIRMWARE_VERSION_SECTION";
		public const string GENERAL_SPECIFIC_SETTINGS = "GENERAL_SPECIFIC_SETTINGS";
		/// <summary>
		/// These tab names do not follow their member names: GLOBALTOLOCALCONFIG_GENERAL holds
		/// tbpEncryption and GLOBALTOLOCALCONFIG_ENCRY holds tbpCommunication. A tab is found by
		/// the value, so renaming a TabPage means editing the value here.
		/// </summary>
		public const string GLOBALCONFIG_BEHAVIOR = "tbpWorkStationSpecific";
		public const string GLOBALCONFIG_FIRMWARE = "tbpFirmware";
		public const string GLOBALTOLOCALCONFIG_CLOUD = "tbpDatalock";
		public const string GLOBALTOLOCALCONFIG_DIALOGS = "tbpActivityLog";
		public const string GLOBALTOLOCALCONFIG_ENCRY = "tbpCommunication";
		public const string GLOBALTOLOCALCONFIG_GENERAL = "tbpEncryption";
		public const string GLOBALTOLOCALCONFIG_UPDATE = "tbpInstructionSet";
		/// <summary>
		/// Like OS_VERSION further down, this holds GUID, the firmware list's GUID column;
		/// GlobalSetting.CFIRMWARE_ID and CConstants.GUID hold the same text.
		/// </summary>
		public const string GLOBAL_APPVERSION = "GUID";
		public const string GLOBAL_DIALOGS_SPECIFIC_SETTINGS = "GLOBAL_DIALOGS_SPECIFIC_SETTINGS";
		public const string GLOBAL_ENCRYPTION = "GLOBAL_ENCRYPTION";
		public const string GLOBAL_ENCRYPTION_SPECIFIC_SETTINGS = "GLOBAL_ENCRYPTION_SPECIFIC_SETTINGS";
		public const string GLOBAL_LOCAL_UPDATEHELP = "GLOBAL_LOCAL_UPDATEHELP";
		public const string GLOBAL_WINDOWS_SPECIFIC_SETTINGS = "GLOBAL_WINDOWS_SPECIFIC_SETTINGS";
		/// <summary>
		/// The host panel firmware version is read from the firmware list's FileName column.
		/// </summary>
		public const string HOST_PANEL_FIRMWARE_VERSION = "FileName";
		public const string HOST_PANEL_FIRMWARE_VERSION_SECTION = "HOST_PANEL_FIRMWARE_VERSION_SECTION";
		public const string ICAS = "ICAS";
		public const string ICAS_SPECIFIC_SETTINGS = "ICAS_SPECIFIC_SETTINGS";
		/// <summary>
		/// These take the values of CStringTable members: ID, InitString, Key and KeySize.
		/// INIT_STRING and RESET_STRING hold the same text as CConstants.INITSTRING and
		/// RESETSTRING, so the modem grid and the modem data classes name the same columns.
		/// </summary>
		public const string ID_NAME = CStringTable.DataID;
		public const string INIT_STRING = CStringTable.ModemInitString;
		public const string KEY = CStringTable.EncryptionLevel;
		public const string KEY_SIZE = CStringTable.EncryptionIsDefault;
		public const string LICENSE = "LICENSE";
		/// <summary>
		/// The value is the TabPage's Name as the designer sets it, spelling included.
		/// LOCALCONFIG_DIALOGS and LOCALCONFIG_INTERFACE hold the same text as
		/// CConstants.SECURITY_TAB_NAME and MODEM_TAB_NAME.
		/// </summary>
		public const string LOCALCONFIG_ADDITIONAL = "tbponlineservies";
		public const string LOCALCONFIG_DIALOGS = "tbpSecurity";
		public const string LOCALCONFIG_ENCRYPT = "tbpPasswordPolicy";
		public const string LOCALCONFIG_GENERAL = "tbpFileLocations";
		public const string LOCALCONFIG_ICAS = "tbpThalesLiscensing";
		public const string LOCALCONFIG_INTERFACE = "tbpModem";
		public const string LOCALCONFIG_SECURITY = "tbpCallbackSettings";
		/// <summary>
		/// The same tab as CConstants.PANEL_SPECIFIC_TAB_NAME.
		/// </summary>
		public const string MASTERCONFIG_CLOUD = "tbpGlobalToAllAccounts";
		public const string MASTERCONFIG_CLOUD_CENTRALUNIT = "tbpDealerInfo";
		public const string MASTERCONFIG_SYSTEM = "tbpConnectivity";
		public const string MODEL_NAME = "Module_Name";
		public const string MODEL_NAME_SECTION = "MODEL_NAME_SECTION";
		/// <summary>
		/// Name, taken from CStringTable.DataName; CConstants.NAME holds the same text.
		/// </summary>
		public const string NAME = CStringTable.DataName;
		public const string NONE_FILE = "None";
		public const string OS_VERSION = "GUID";
		public const string OS_VERSION_HEADER = "OS_VERSION_HEADER";
		public const string OS_VERSION_SECTION = "OS_VERSION_SECTION";
		public const string OVERALL_SETTINGS = "OVERALL_SETTINGS";
		public const string PANELSPECIFIC_FILELOCATION = "PANELSPECIFIC_FILELOCATION";
		public const string PANELSPECIFIC_FRIMWARE = "PANELSPECIFIC_FRIMWARE";
		public const string PANELSPECIFIC_LAST_ACTIVITY_SUMMARY = "PANELSPECIFIC_LAST_ACTIVITY_SUMMARY";
		public const string PANEL_SPECIFIC_CLOUD_CENTRALUNIT = "PANEL_SPECIFIC_CLOUD_CENTRALUNIT";
		public const string REFRESH_ICON = "refresh.png";
		public const string RESET_STRING = CStringTable.ModemResetString;
		/// <summary>
		/// Joins an ID and a name into one entry, as Constants.EncryptionKeyIDNameSeparator does;
		/// for example, key ID 5 named Key A becomes 5:Key A.
		/// </summary>
		public const string SEPERATOR = ":";
		/// <summary>
		/// SIZE reads the firmware list's Description column, and SIZE_SECTION is the resource id
		/// that goes with it.
		/// </summary>
		public const string SIZE = "Description";
		public const string SIZE_SECTION = "SIZE_SECTION";
		public const string SPECIFIC = "SPECIFIC";
		/// <summary>
		/// The same text as CConstants.SYSTEM_STRING_DATA_TYPE and CStringTable.SystemStringType.
		/// </summary>
		public const string SYSTEM_STRING = "System.String";
		public const string TABLE_NAME_FIRMWARE = "Firmware";
		/// <summary>
		/// TYPE reads PanelTypeName (CStringTable.PanelName), the same text as
		/// CConstants.PANELTYPENAME.
		/// </summary>
		public const string TYPE = CStringTable.PanelName;
		public const string UPDATE_HELP_SETTINGS = "UPDATE_HELP_SETTINGS";
		/// <summary>
		/// VALUE reads the Value column through CStringTable.DatalockValue.
		/// </summary>
		public const string VALUE = CStringTable.DatalockValue;
		public const string WINDOWS_HELP_INTERFACE = "WINDOWS_HELP_INTERFACE";
		public const string WINDOWS_SPECIFIC_SETTINGS = "WINDOWS_SPECIFIC_SETTINGS";
	}

	public static class CStringTable
	{
		/// <summary>
		/// Holds both column names and resource ids. Member names do not always describe the value:
		/// AccessPanelID reads PanelTypeID, EncryptionIsDefault reads KeySize, EncryptionLevel
		/// reads Key and SecurityLevel reads MinimumLevel.
		/// </summary>
		public const string AccessPanelID = "PanelTypeID";
		public const string AccountAssistantInternetDown = "AccountAssistantInternetDown";
		public const string AccountAssistantInternetDownMsg = "AccountAssistantInternetDownMsg";
		/// <summary>
		/// Column names of the address fields: Address1, Address2 and City here, with Pincode and
		/// State further down.
		/// </summary>
		public const string Address1Col = "Address1";
		public const string Address2Col = "Address2";
		public const string CategoryConfigurationUI = "CategoryConfigurationUI";
		public const string CityCol = "City";
		/// <summary>
		/// DataID and DataName are the sources of SRConfigurationDialog.ID_NAME,
		/// DATALOCK_SORT_ORDER and NAME and of CDataBaseConstants.security_list_fld_num, so
		/// changing either one changes all of those.
		/// </summary>
		public const string DataID = "ID";
		public const string DataName = "Name";
		public const string DatalockIDHeader = "DatalockIDHeader";
		public const string DatalockList = "Datalock";
		public const string DatalockNameHeader = "DatalockNameHeader";
		public const string DatalockType = "Type";
		public const string DatalockTypeHeader = "DatalockTypeHeader";
		public const string DatalockValue = "Value";
		public const string DatalockValueHeader = "DatalockValueHeader";
		public const string DatalockValueText = "DatalockValueText";
		public const string DealerID = "DealerID";
		public const string DealerInfoOSKMismatch = "DealerInfoOSKMismatch";
		public const string DealerInfoOSKMismatchMsg = "DealerInfoOSKMismatchMsg";
		public const string DealerServiceNoData = "DealerServiceNoData";
		public const string DealerServiceNotAvailable = "DealerServiceNotAvailable";
		public const string DealerServiceNotAvailableMsg = "DealerServiceNotAvailableMsg";
		public const string DealerServiceUpdateActive = "DealerServiceUpdateActive";
		public const string DealerServiceUpdateActiveMsg = "DealerServiceUpdateActiveMsg";
		public const string EmptyString = "";
		public const string EncryptionDescription = "EncryptionDescription";
		/// <summary>
		/// KeySize and Key are read through SRConfigurationDialog.KEY_SIZE and KEY.
		/// </summary>
		public const string EncryptionIsDefault = "KeySize";
		public const string EncryptionLevel = "Key";
		public const string EncryptionLevelHeader = "EncryptionLevelHeader";
		public const string EncryptionList = "Encryption";
		public const string EncryptionTypeName = "EncryptionTypeName";
		public const string IDFillDealerInfoDataFromService = "IDFillDealerInfoDataFromService";
		public const string MgsAddressManagerAvailable = "MgsAddressManagerAvailable";
		public const string MgsInternetavailable = "MgsInternetavailable";
		public const string ModemInitString = "InitString";
		public const string ModemResetString = "ResetString";
		public const string MsgAdressManagerIsDown = "MsgAdressManagerIsDown";
		public const string MsgGetServerDealerData = "MsgGetServerDealerData";
		public const string MsgLoadLocalDB = "MsgLoadLocalDB";
		public const string MsgNointernetnavailable = "MsgNointernetnavailable";
		public const string MsgUpdateLocalDB = "MsgUpdateLocalDB";
		public const string PanelName = "PanelTypeName";
		public const string PincodeCol = "Pincode";
		public const string RmtAccToRamv = "RmtAccToRamv";
		public const string SecurityDescription = "Description";
		public const string SecurityDescriptionHeader = "SecurityDescriptionHeader";
		public const string SecurityLabel = "SecurityLabel";
		/// <summary>
		/// MinimumLevel has the same name as the CSecurity property that
		/// CSecuritySettings.OperationAllowed compares with. For example, an operator whose
		/// SecurityLevel is 3 may perform an operation whose minimum is 3 but not one whose minimum
		/// is 4.
		/// </summary>
		public const string SecurityLevel = "MinimumLevel";
		public const string SecurityLevelHeader = "SecurityLevelHeader";
		public const string SecurityLevelLabel = "SecurityLevelLabel";
		public const string SecurityList = "Security";
		public const string SecurityName = "SecurityName";
		/// <summary>
		/// The security grid sorts by ID. CSecuritySettings keys its rows by SecurityID in a
		/// SortedDictionary, so its Keys also come out in ascending ID order.
		/// </summary>
		public const string SecuritySortOrder = "ID";
		public const string StateCol = "State";
		/// <summary>
		/// Full type names for Type.GetType, the same texts CConstants holds.
		/// </summary>
		public const string SystemInt32Type = "System.Int32";
		public const string SystemStringType = "System.String";
	}

	public static class ResourceStrings
	{
		/// <summary>
		/// Resource ids that hold their own names, apart from the three composite format strings
		/// below.
		/// </summary>
		public const string ATTEMPTED_NOT_COMPLETED = "ATTEMPTED_NOT_COMPLETED";
		public const string CLICKED_NO_FOR_DB_BACKUP = "CLICKED_NO_FOR_DB_BACKUP";
		public const string CLICKED_YES_FOR_DB_BACKUP = "CLICKED_YES_FOR_DB_BACKUP";
		public const string DATABASE_CREDENTIAL_NOT_SET = "DATABASE_CREDENTIAL_NOT_SET";
		public const string DB_BACKUP_FAILED = "DB_BACKUP_FAILED";
		/// <summary>
		/// Composite format strings for string.Format. For example, DB_BACKUP_TAKEN_SUCCESSFUL with
		/// the arguments Backup and done gives Backup done. Passing fewer arguments than the
		/// highest placeholder needs makes string.Format throw FormatException; extra arguments are
		/// ignored.
		/// </summary>
		public const string DB_BACKUP_TAKEN_FAILED = "{0}";
		public const string DB_BACKUP_TAKEN_SUCCESSFUL = "{0} {1}";
		public const string DB_CROSSMARK = "DB_CROSSMARK";
		public const string DB_RESTORE_ATTEMPT_FAILED = "DB_RESTORE_ATTEMPT_FAILED";
		public const string DB_RESTORE_ATTEMPT_FAILED_ON_RPSUPGRADE = "DB_RESTORE_ATTEMPT_FAILED_ON_RPSUPGRADE";
		public const string DB_RESTORE_ATTEMPT_FAILURE_MESSAGE = "DB_RESTORE_ATTEMPT_FAILURE_MESSAGE";
		public const string DB_RESTORE_ATTEMPT_STARTED_ON_RPSUPGRADE = "DB_RESTORE_ATTEMPT_STARTED_ON_RPSUPGRADE";
		public const string DB_RESTORE_ATTEMPT_SUCCEEDED_ON_RPSUPGRADE = "DB_RESTORE_ATTEMPT_SUCCEEDED_ON_RPSUPGRADE";
		/// <summary>
		/// Takes two arguments in the same way as DB_BACKUP_TAKEN_SUCCESSFUL.
		/// </summary>
		public const string DB_RESTORE_ON_RPSUPGRADE_STATUS = "{0} {1}";
		public const string DEMO_MODE = "DEMO_MODE";
		public const string IDS_ACTIVATE_DEACTIVATE_REPORTING_INSTRUCTION_START = "IDS_ACTIVATE_DEACTIVATE_REPORTING_INSTRUCTION_START";
		public const string IDS_CONNECTION_SUCCESSFUL = "IDS_CONNECTION_SUCCESSFUL";
		public const string IDS_DEALERID_PASSWORD_REQUIRED = "IDS_DEALERID_PASSWORD_REQUIRED";
		public const string IDS_DELETE_REPORTING_DESTINATION_DATA_START = "IDS_DELETE_REPORTING_DESTINATION_DATA_START";
		public const string IDS_ERROR_TITLE = "IDS_ERROR_TITLE";
		public const string IDS_EXTERNAL_PROCESS_DISABLED = "IDS_EXTERNAL_PROCESS_DISABLED";
		public const string IDS_FORCE_CHANGE_ALL_OPERATORS_PASSWORD = "IDS_FORCE_CHANGE_ALL_OPERATORS_PASSWORD";
		public const string IDS_INITIALIZE_PASSWORD_POLICY_START = "IDS_INITIALIZE_PASSWORD_POLICY_START";
		public const string IDS_MESSAGE_TITLE = "IDS_MESSAGE_TITLE";
		public const string IDS_MINIMUM_PWD_LENGTH = "IDS_MINIMUM_PWD_LENGTH";
		public const string IDS_NOTIFICATION_INTERNET_NOT_AVAILABLE = "IDS_NOTIFICATION_INTERNET_NOT_AVAILABLE";
		public const string IDS_OPER_CHANGE_PWD_REQUEST_NEXT_RPS_LOGIN = "IDS_OPER_CHANGE_PWD_REQUEST_NEXT_RPS_LOGIN";
		public const string IDS_QUESTION_OPER_PWD_REQ_FOR_ALL = "IDS_QUESTION_OPER_PWD_REQ_FOR_ALL";
		public const string IDS_RPS_UPGRADE_DB_BACKUP = "IDS_RPS_UPGRADE_DB_BACKUP";
		public const string IDS_UPDATE_PASSWORD_POLICY_DATA_START = "IDS_UPDATE_PASSWORD_POLICY_DATA_START";
		public const string IDS_UPDATE_REPORTING_DESTINATION_DATA_START = "IDS_UPDATE_REPORTING_DESTINATION_DATA_START";
		public const string IDS_VALIDATE_INPUT_BOUNDARY_LIMIT = "IDS_VALIDATE_INPUT_BOUNDARY_LIMIT";
		public const string IDS_VALIDITY_PWD_LENGTH = "IDS_VALIDITY_PWD_LENGTH";
		public const string INFORMATION = "INFORMATION";
		public const string MESSAGE_TITLE = "MESSAGE_TITLE";
		public const string PASSWORD_CERTIFICATE_MIGRATION_ERROR = "PASSWORD_CERTIFICATE_MIGRATION_ERROR";
		public const string VALID_CREDENTIALS = "VALID_CREDENTIALS";
	}

	public static class CRPSConstants
	{
		/// <summary>
		/// A port name is this prefix followed by the port number; COM and 3 give COM3.
		/// </summary>
		public const string COM_PORT = "COM";
		/// <summary>
		/// Registry value names that differ from their member names: the hide-tab member reads
		/// ShowDatalockTab and the connect-string member reads DatalockInstalled, so the value is
		/// what has to match.
		/// </summary>
		public const string CONFIGDIALOG_REGISTRYKEY_HIDEDRIVELOCKTAB = "ShowDatalockTab";
		public const string CONFIGDIALOG_REGISTRYKEY_MODEM_CONNECTSTRING = "DatalockInstalled";
		public const string FIRMWAREFILE_VALIDATEXMLPATH = "ValidateXmlPath";
		public const string IDS_AUXILIARY_FORM = "IDS_AUXILIARY_FORM";
		public const string IDS_AUXILIARY_TOPIC = "IDS_AUXILIARY_TOPIC";
		public const string IDS_CONFIRMATION = "IDS_CONFIRMATION";
		public const string IDS_CREATE_DATABASE = "IDS_CREATE_DATABASE";
		public const string IDS_CREATE_DATABASE_TABLES_ERROR = "IDS_CREATE_DATABASE_TABLES_ERROR";
		public const string IDS_ENTER = "IDS_ENTER";
		public const string IDS_FAILED_CREATE_DATABASE_TABLES = "IDS_FAILED_CREATE_DATABASE_TABLES";
		public const string IDS_GLOB_FORM = "IDS_GLOB_FORM";
		public const string IDS_GLOB_TOPIC = "IDS_GLOB_TOPIC";
		public const string IDS_INVALID_SETTINGS = "IDS_INVALID_SETTINGS";
		public const string IDS_MODEM_FORM = "IDS_MODEM_FORM";
		public const string IDS_MODEM_TOPIC = "IDS_MODEM_TOPIC";
		public const string IDS_MSGP_CREATE_DATABASE_SUCCESS = "IDS_MSGP_CREATE_DATABASE_SUCCESS";
		public const string IDS_MSGP_ENTER = "IDS_MSGP_ENTER";
		public const string IDS_MSGP_ENTER_DB = "IDS_MSGP_ENTER_DB";
		public const string IDS_SAT_S = "IDS_SAT_S";
		public const string IDS_SEC_FORM = "IDS_SEC_FORM";
		public const string IDS_SEC_TOPIC = "IDS_SEC_TOPIC";
		public const string IDS_SYSTEMOPTFIRFILE_FORM = "IDS_SYSTEMOPTFIRFILE_FORM";
		public const string IDS_SYSTEMOPTFIRFILE_TOPIC = "IDS_SYSTEMOPTFIRFILE_TOPIC";
		public const string IDS_USER_NAME = "IDS_USER_NAME";
		public const string IDS_VALID_DB_NAME = "IDS_VALID_DB_NAME";
		public const string IDS_VALID_SQL_SERVER_NAME = "IDS_VALID_SQL_SERVER_NAME";
		public const string IDS_VPN_FORM = "IDS_VPN_FORM";
		public const string IDS_VPN_TOPIC = "IDS_VPN_TOPIC";
		public const string IDS_WARNING = "IDS_WARNING";
		public const string IDS_WATCHDOG_FORM = "IDS_WATCHDOG_FORM";
		public const string IDS_WATCHDOG_TOPIC = "IDS_WATCHDOG_TOPIC";
		public const string VPN_REGISTRY = "VPN";
	}

	public static class RpsConstants
	{
		/// <summary>
		/// Both client ids hold RPS, so they stay equal unless one of them is edited on its own.
		/// </summary>
		public const string CIAM_CLIENT_ID = "RPS";
		public const string IDS_METHOD_ENTRY = "IDS_METHOD_ENTRY";
		public const string OST_CLIENT_ID = "RPS";
		public const string STRING_ALLZERO_ADDRESS = "0.0.0.0";
		public const string STRING_EMPTY = "";
	}

	public static class LastActivitySummaryParameter
	{
		/// <summary>
		/// Column names of the LastActivitySummary row. LastOpertationExecuted is spelled as in
		/// Queries.GET_LAST_ACTIVITYSUMMARY_DETAILS, which sorts by it, and the two must keep the
		/// same text to name one column.
		/// </summary>
		public const string BackupStatus = "BackupStatus";
		public const string ConfigAccountAfterOperation = "ConfigAccountAfterOperation";
		public const string ConfigAccountBeforeOperation = "ConfigAccountBeforeOperation";
		public const string CreateDBStatus = "CreateDBStatus";
		public const string DatabaseVersion = "DatabaseVersion";
		public const string LastOpertationExecuted = "LastOpertationExecuted";
		public const string LogPath = "LogPath";
		public const string OperationName = "OperationName";
		public const string RestoreDBStatus = "RestoreDBStatus";
		public const string UpgradeScriptName = "UpgradeScriptName";
		public const string UpgradeScriptStatus = "UpgradeScriptStatus";
	}

	public static class RPSUpgrade
	{
		/// <summary>
		/// static readonly rather than const because Path.GetTempPath is a method call. It runs
		/// once, when the type is first used, so the path is fixed to the process's temp folder at
		/// that moment.
		/// </summary>
		public static readonly string RPSUPGRADE_DB_BACKUPPATH = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "RPSUpgradeBackup.xml");
		public const string RPSUPGRADE_SUCCESS = "SUCCESS";
		/// <summary>
		/// REGISTRY_ROOT is a const, so this is joined at compile time into the root followed by
		/// \Upgrade.
		/// </summary>
		public const string RPSv7Registry = CGlobalSettings.REGISTRY_ROOT + @"\Upgrade";
	}

	public static class GlobalDatabaseAccessSettings
	{
		/// <summary>
		/// Lies in the same temp folder as RPSUpgrade.RPSUPGRADE_DB_BACKUPPATH, with the .log
		/// extension instead of .xml.
		/// </summary>
		public static readonly string DB_BACKUP_RPSUPGRADE_LOGPATH = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "RPSUpgradeBackup.log");
	}

	public static class CConstantControlLabels
	{
		/// <summary>
		/// Plain texts rather than resource ids; ACTIVE has the same text as CConstants.ACTIVE, the
		/// Active column name.
		/// </summary>
		public const string ACTIVATE = "Activate";
		public const string ACTIVE = "Active";
		public const string DEACTIVATE = "Deactivate";
		public const string INACTIVE = "Inactive";
	}

	public static class CConstantCharSet
	{
		/// <summary>
		/// One UTF-16 character written as an escape, so its Length is 1.
		/// </summary>
		public const string CROSS_MARK = "\u274C";
	}

	public static class CResID
	{
		public const string IDC_COLUMNHEAD_PANELID = "IDC_COLUMNHEAD_PANELID";
		public const string IDC_NETWORK_PORT_OUT_OF_RANGE = "IDC_NETWORK_PORT_OUT_OF_RANGE";
		public const string PD_PANEL_LIST_MODEL = "PD_PANEL_LIST_MODEL";
	}

	public static class CConstantRpsOnlineMessages
	{
		public const string CUSTOMER_ID_DEFAULT = "";
	}

	public static class CValues
	{
		public const string CBS_ADVANCED_SETTINGS = "CBS_ADVANCED_SETTINGS";
		public const string CELLULAR_ADVANCED_SETTINGS = "CELLULAR_ADVANCED_SETTINGS";
	}

	public static class ArchiveValues
	{
		/// <summary>
		/// Evaluated once, at type initialization. Path.GetTempPath ends in a directory separator,
		/// so a file name can be appended to it directly.
		/// </summary>
		public static readonly string DEFAULT_ARCHIVE_FOLDER = System.IO.Path.GetTempPath();
	}

	public static class AppDefault
	{
		/// <summary>
		/// Stored as text; int.Parse turns it into the count 10.
		/// </summary>
		public const string RING_COUNT = "10";
	}

	public static class CConstantScreenVersioning
	{
		public const string RPS62 = "RPS62";
	}

	public static class CConstantPathNames
	{
		/// <summary>
		/// Another name for CGlobalSettings.RegistryFolderPath, the same key as
		/// ConfigurationConstants.REGISTRYPATH_100 and Settings.RegkeyPath.
		/// </summary>
		public const string REG_SETTINGS = CGlobalSettings.RegistryFolderPath;
	}

	public static class CUtilConstants
	{
		public const string IS_OSTPAIRED = "IsOSTPaired";
	}

	public static class ValidationRules
	{
		public const string CHANGE_PASSWORD = "CHANGE_PASSWORD";
	}

	public static class GlobalSetting
	{
		public const string CAPPLICATION_CAPTION = "CAPPLICATION_CAPTION";
		/// <summary>
		/// static readonly, so callers read it at run time instead of having it compiled in. It is
		/// filled with string.Format: for example, UserCodeDivID.eCFRRBranch and eCFRRPanelClass
		/// cast to int give DivisionID IN (1, 2). Passing the enum values without the cast would
		/// insert their names instead of their numbers.
		/// </summary>
		public static readonly string CCFRR_USERCODE_QUERY = "DivisionID IN ({0}, {1})";
		public const string CDATAMEMBER = "";
		/// <summary>
		/// GUID, the same firmware-list column as SRConfigurationDialog.OS_VERSION.
		/// </summary>
		public const string CFIRMWARE_ID = "GUID";
		/// <summary>
		/// Four placeholders: eCity, eMarket, eBranch and ePanelClass given as numbers produce
		/// DivisionID IN (3, 4, 5, 6). Passing one argument too few makes string.Format throw
		/// FormatException.
		/// </summary>
		public static readonly string CFRA_USERCODE_QUERY = "DivisionID IN ({0}, {1}, {2}, {3})";
		// EditVPNDetails is in add mode while its VPNType is empty.
		public const string CFRM_TYPE_ADD = "";
		/// <summary>
		/// A row-filter prefix: appending 7 gives ID = 7, an expression that DataTable.Select and
		/// DataView.RowFilter accept. RAMVApplication.COLUMN_NAMEID returns this text, and CID1 is
		/// the bare column name.
		/// </summary>
		public const string CID = "ID = ";
		public const string CID1 = "ID";
		public const string CMENU_EDIT = "Edit";
		/// <summary>
		/// GroupID, the same as SRConfigurationDialog.CONFIGURATION, just as CPRODUCTCODE further
		/// down matches MODEL_NAME.
		/// </summary>
		public const string CMODELID = "GroupID";
		public const string CPASSWORD = "Password";
		public const string CPASSWORDHIDDEN = "PasswordHidden";
		public const string CPRODUCTCODE = "Module_Name";
		/// <summary>
		/// RAMVApplication.COLUMN_NM_VALUE returns this, the same text as CConstants.URL.
		/// </summary>
		public const string CURL = "URL";
		public const string CUSERNAME = "UserName";
		/// <summary>
		/// VPN column names. They are not the attribute names that CVPNSettings reads from its file
		/// (VPNConnectionName and the others), so the two sets of names are not interchangeable.
		/// </summary>
		public const string CVPNCONNAME = "ConnectionName";
		public const string CVPNNAME = "VPNName";
		public const string CVPNSETTINGS = "VPNSettings";
		public const string KstrCellularGeneralHelpContent = "KstrCellularGeneralHelpContent";
		public const string KstrCellularPartnerIDHelpContent = "KstrCellularPartnerIDHelpContent";
		/// <summary>
		/// The help text's font family; RAMVApplication.FONTSTYLE returns it.
		/// </summary>
		public const string KstrHelpContentFontFamily = "Arial";
		public const string KstrQuestionMark = "?";
		public const string KstrSpace = " ";
		public const string KstrVPNConnectionNameHelpContent = "KstrVPNConnectionNameHelpContent";
		public const string KstrVPNNameHelpContent = "KstrVPNNameHelpContent";
	}

	public static class ResourceIDs
	{
		/// <summary>
		/// Resource ids that hold their own names. Many come in pairs, an id and the same id with
		/// DEFAULT_ in front, such as ADDRESS_LABEL and DEFAULT_ADDRESS_LABEL.
		/// </summary>
		public const string ADDRESS_2_LABEL = "ADDRESS_2_LABEL";
		public const string ADDRESS_LABEL = "ADDRESS_LABEL";
		public const string CALLBACK_SETTINGS = "CALLBACK_SETTINGS";
		public const string CBS_SERVICE_DETAILS = "CBS_SERVICE_DETAILS";
		public const string CBS_SERVICE_EMAIL_ADDRESS = "CBS_SERVICE_EMAIL_ADDRESS";
		public const string CBS_SERVICE_WEB_PROXY_DETAILS = "CBS_SERVICE_WEB_PROXY_DETAILS";
		public const string CITY_LABEL = "CITY_LABEL";
		public const string CONFIGURATION_DIALOG_CUSTOM_SETTING_TAB = "CONFIGURATION_DIALOG_CUSTOM_SETTING_TAB";
		public const string CONNECTIVITY_FAILURE_MESSAGE = "CONNECTIVITY_FAILURE_MESSAGE";
		public const string CONTACT_NAME_LABEL = "CONTACT_NAME_LABEL";
		public const string COUNTRY_LABEL = "COUNTRY_LABEL";
		public const string CREDENTIAL_MISSING_FAIL = "CREDENTIAL_MISSING_FAIL";
		public const string DEALERINFO_TAB_HEADING = "DEALERINFO_TAB_HEADING";
		public const string DEALER_NAME_LABEL = "DEALER_NAME_LABEL";
		public const string DEFAULT_ADDRESS_2_LABEL = "DEFAULT_ADDRESS_2_LABEL";
		public const string DEFAULT_ADDRESS_LABEL = "DEFAULT_ADDRESS_LABEL";
		public const string DEFAULT_CALLBACK_SETTINGS = "DEFAULT_CALLBACK_SETTINGS";
		public const string DEFAULT_CALLBACK_SETTINGS_CONSIDERATIONS_HELP_CONTENT_INFORMATION = "DEFAULT_CALLBACK_SETTINGS_CONSIDERATIONS_HELP_CONTENT_INFORMATION";
		public const string DEFAULT_CBS_RETRY_DETAILS_HELP_CONTENT_INFORMATION = "DEFAULT_CBS_RETRY_DETAILS_HELP_CONTENT_INFORMATION";
		public const string DEFAULT_CBS_SERVICE_DETAILS_HELP_CONTENT_INFORMATION = "DEFAULT_CBS_SERVICE_DETAILS_HELP_CONTENT_INFORMATION";
		public const string DEFAULT_CELLULAR_SERVICE_DETAILS = "DEFAULT_CELLULAR_SERVICE_DETAILS";
		public const string DEFAULT_CELLULAR_SERVICE_WEB_PROXY_DETAILS = "DEFAULT_CELLULAR_SERVICE_WEB_PROXY_DETAILS";
		public const string DEFAULT_CITY_LABEL = "DEFAULT_CITY_LABEL";
		public const string DEFAULT_CONTACT_NAME_LABEL = "DEFAULT_CONTACT_NAME_LABEL";
		public const string DEFAULT_COUNTRY_LABEL = "DEFAULT_COUNTRY_LABEL";
		public const string DEFAULT_CUSTOM_SETTING_TAB = "DEFAULT_CUSTOM_SETTING_TAB";
		public const string DEFAULT_DEALERINFO_TAB_HEADING = "DEFAULT_DEALERINFO_TAB_HEADING";
		public const string DEFAULT_DEALER_NAME_LABEL = "DEFAULT_DEALER_NAME_LABEL";
		public const string DEFAULT_DOMAIN_NAME_LABEL = "DEFAULT_DOMAIN_NAME_LABEL";
		public const string DEFAULT_EMAIL_LABEL = "DEFAULT_EMAIL_LABEL";
		public const string DEFAULT_ENABLE_CALLBACK_HELP_CONTENT_INFORMATION = "DEFAULT_ENABLE_CALLBACK_HELP_CONTENT_INFORMATION";
		public const string DEFAULT_GLOBAL_EXPOSED_ADDRESS_HELP_CONTENT_INFORMATION = "DEFAULT_GLOBAL_EXPOSED_ADDRESS_HELP_CONTENT_INFORMATION";
		public const string DEFAULT_GLOBAL_EXPOSED_ADDRESS_WARNING_HELP_CONTENT_INFORMATION = "DEFAULT_GLOBAL_EXPOSED_ADDRESS_WARNING_HELP_CONTENT_INFORMATION";
		public const string DEFAULT_GLOBAL_IP_ADDRESS_FIELD_NAME = "DEFAULT_GLOBAL_IP_ADDRESS_FIELD_NAME";
		public const string DEFAULT_LOGO_LABEL = "DEFAULT_LOGO_LABEL";
		public const string DEFAULT_MODEM_SETTINGS_GLOBAL_EXPOSED_ADDRESS = "DEFAULT_MODEM_SETTINGS_GLOBAL_EXPOSED_ADDRESS";
		public const string DEFAULT_MODEM_SETTINGS_GLOBAL_PORT = "DEFAULT_MODEM_SETTINGS_GLOBAL_PORT";
		public const string DEFAULT_NETWORK_PROTOCOL_HELP_CONTENT_INFOMATION_1 = "DEFAULT_NETWORK_PROTOCOL_HELP_CONTENT_INFOMATION_1";
		public const string DEFAULT_NETWORK_PROTOCOL_HELP_CONTENT_INFOMATION_2 = "DEFAULT_NETWORK_PROTOCOL_HELP_CONTENT_INFOMATION_2";
		public const string DEFAULT_PASSWORD_LABEL = "DEFAULT_PASSWORD_LABEL";
		public const string DEFAULT_PHONE_NUMBER_LABEL = "DEFAULT_PHONE_NUMBER_LABEL";
		public const string DEFAULT_POSTAL_CODE_LABEL = "DEFAULT_POSTAL_CODE_LABEL";
		public const string DEFAULT_PROXY_URL_LABEL = "DEFAULT_PROXY_URL_LABEL";
		public const string DEFAULT_SELECTION_HELP_CONTENT_NAME = "DEFAULT_SELECTION_HELP_CONTENT_NAME";
		public const string DEFAULT_SERVICE_EMAIL_ADDRESS = "DEFAULT_SERVICE_EMAIL_ADDRESS";
		public const string DEFAULT_STATE_LABEL = "DEFAULT_STATE_LABEL";
		public const string DEFAULT_TEST_BUTTON_TEXT = "DEFAULT_TEST_BUTTON_TEXT";
		public const string DEFAULT_USER_NAME_LABEL = "DEFAULT_USER_NAME_LABEL";
		public const string DEFAULT_USE_DEFAULT_CREDENTIAL_CBS_LABEL = "DEFAULT_USE_DEFAULT_CREDENTIAL_CBS_LABEL";
		public const string DEFAULT_USE_PROXY_CBS_LABEL = "DEFAULT_USE_PROXY_CBS_LABEL";
		public const string DEFAULT_WEBSITE_LABEL = "DEFAULT_WEBSITE_LABEL";
		public const string DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_1 = "DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_1";
		public const string DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_2 = "DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_2";
		public const string DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_3 = "DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_3";
		public const string DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_4 = "DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_4";
		public const string DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_5 = "DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_5";
		public const string DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_6 = "DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_6";
		public const string DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_7 = "DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_7";
		public const string DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_8 = "DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_8";
		public const string DEFAULT_WEB_PROXY_STEPS_HELP_CONTENT_INFORMATION = "DEFAULT_WEB_PROXY_STEPS_HELP_CONTENT_INFORMATION";
		public const string DEVICE_CONNECTION_DISCONNECTED = "DEVICE_CONNECTION_DISCONNECTED";
		public const string DEVICE_CONNECTION_SUCCESS = "DEVICE_CONNECTION_SUCCESS";
		public const string DEVICE_CONNECTION_TITLE = "DEVICE_CONNECTION_TITLE";
		public const string DNS_ERROR = "DNS_ERROR";
		public const string DNS_ERROR_MESSAGE = "DNS_ERROR_MESSAGE";
		public const string DOMAIN_NAME_LABEL = "DOMAIN_NAME_LABEL";
		public const string EMAIL_LABEL = "EMAIL_LABEL";
		public const string GLOBAL_IP_ADDRESS_FIELD_NAME = "GLOBAL_IP_ADDRESS_FIELD_NAME";
		public const string INVALID_CERT = "INVALID_CERT";
		public const string INVALID_CERT_MESSAGE = "INVALID_CERT_MESSAGE";
		public const string INVALID_PORT_NUMBER = "INVALID_PORT_NUMBER";
		public const string INVALID_PORT_NUMBER_MESSAGE = "INVALID_PORT_NUMBER_MESSAGE";
		public const string LOGO_LABEL = "LOGO_LABEL";
		public const string MODEM_PROXY_TEST = "MODEM_PROXY_TEST";
		public const string MODEM_SETTINGS_GLOBAL_EXPOSED_ADDRESS = "MODEM_SETTINGS_GLOBAL_EXPOSED_ADDRESS";
		public const string MODEM_SETTINGS_GLOBAL_PORT = "MODEM_SETTINGS_GLOBAL_PORT";
		public const string NETWORK_DISCONNECTED = "NETWORK_DISCONNECTED";
		public const string NETWORK_ERROR = "NETWORK_ERROR";
		public const string NETWORK_ERROR_MESSAGE = "NETWORK_ERROR_MESSAGE";
		public const string ONLY_DIGIT_ALLOWED = "ONLY_DIGIT_ALLOWED";
		public const string ONLY_DIGIT_ALLOWED_MESSAGE = "ONLY_DIGIT_ALLOWED_MESSAGE";
		public const string OPERATION_CANCELLED = "OPERATION_CANCELLED";
		public const string OPERATION_CANCELLED_MESSAGE = "OPERATION_CANCELLED_MESSAGE";
		public const string PASSWORD_LABEL = "PASSWORD_LABEL";
		public const string PHONE_NUMBER_LABEL = "PHONE_NUMBER_LABEL";
		public const string PING_TIMEOUT_ERROR = "PING_TIMEOUT_ERROR";
		public const string POSTAL_CODE_LABEL = "POSTAL_CODE_LABEL";
		public const string PROXY_AUTH_FAILED = "PROXY_AUTH_FAILED";
		public const string PROXY_AUTH_FAILED_MESSAGE = "PROXY_AUTH_FAILED_MESSAGE";
		public const string PROXY_CONNECTION_ERROR = "PROXY_CONNECTION_ERROR";
		public const string PROXY_CONNECTION_FAIL = "PROXY_CONNECTION_FAIL";
		public const string PROXY_URL_LABEL = "PROXY_URL_LABEL";
		public const string PROXY_VALIDATION_FAIL = "PROXY_VALIDATION_FAIL";
		public const string PROXY_VALIDATION_FAIL_MESSAGE = "PROXY_VALIDATION_FAIL_MESSAGE";
		public const string REREAD_FROM_MODEM_CELLULAR_CONFIGURATION = "REREAD_FROM_MODEM_CELLULAR_CONFIGURATION";
		public const string SELECTION_HELP_CONTENT_NAME = "SELECTION_HELP_CONTENT_NAME";
		public const string SERVER_CONNECT_FAIL = "SERVER_CONNECT_FAIL";
		public const string SERVER_ERROR_MESSAGE = "SERVER_ERROR_MESSAGE";
		public const string SERVER_ERROR_MESSAGE_NEW = "SERVER_ERROR_MESSAGE_NEW";
		public const string SERVER_PING_ERROR = "SERVER_PING_ERROR";
		public const string SERVER_PING_SUCCESSFUL = "SERVER_PING_SUCCESSFUL";
		public const string SERVER_TIMEOUT_ERROR_MESSAGE = "SERVER_TIMEOUT_ERROR_MESSAGE";
		public const string SPECIFY_VALID_CRITERA = "SPECIFY_VALID_CRITERA";
		public const string STATE_LABEL = "STATE_LABEL";
		public const string TEST_BUTTON_TEXT = "TEST_BUTTON_TEXT";
		public const string UNKNOWN_CONNECT_ERROR = "UNKNOWN_CONNECT_ERROR";
		public const string USER_NAME_LABEL = "USER_NAME_LABEL";
		public const string USE_DEFAULT_CREDENTIAL_CBS_LABEL = "USE_DEFAULT_CREDENTIAL_CBS_LABEL";
		public const string USE_PROXY_CBS_LABEL = "USE_PROXY_CBS_LABEL";
		public const string VALUE_NOT_EXIST_IN_DATABASE = "VALUE_NOT_EXIST_IN_DATABASE";
		public const string WEBSITE_LABEL = "WEBSITE_LABEL";
		public const string WEB_PROXY_TEST_TITLEBAR = "WEB_PROXY_TEST_TITLEBAR";
	}

	public static class MachineRegKeyPath
	{
		/// <summary>
		/// All five hold CGlobalSettings.RegistryFolderPath, so every name here opens the same key.
		/// Constants.RAMVRegistry and Constants.DIP_FOLDER_PARAM reach it through
		/// strPerfectFlowClient and strViperDatabaseKey.
		/// </summary>
		public const string strGlobalSettings = CGlobalSettings.RegistryFolderPath;
		public const string strMapvSettings = CGlobalSettings.RegistryFolderPath;
		public const string strPerfectFlowClient = CGlobalSettings.RegistryFolderPath;
		public const string strRamvClient = CGlobalSettings.RegistryFolderPath;
		public const string strViperDatabaseKey = CGlobalSettings.RegistryFolderPath;
	}

	public static class RegKeyType
	{
		/// <summary>
		/// Value names under that key. Constants.AuthenType, ServersListCount and ServerItemPrefix
		/// are defined from strAuthentication, strDBServerPathCount and strDBServerPath.
		/// </summary>
		public const string strAuthentication = "AuthenticationMode";
		public const string strDBServerPath = "DBServer";
		public const string strDBServerPathCount = "DBServerCount";
		public const string strExpertMode = "ExpertMode";
		public const string strMAPVNetwork = "MAPVNetwork";
		public const string strMapvName = "MAPVName";
		public const string strNetworkProtocol = "NetworkProtocol";
		public const string strNotAccessEditConfig = "NotAccessEditConfig";
	}

	/// <summary>
	/// The application-wide names the configuration dialog's cloud and callback tabs read: the title of its
	/// message boxes, the help text font, the web-service row filter and value column, and the section and
	/// keys of the global exposed address in the cellular INI file (the ones WSStateInfo reads back).
	/// </summary>
	public class RAMVApplication
	{
		/// <summary>
		/// Created once, when the type is initialized, and handed out by getInstance. It holds no
		/// state of its own, so every caller gets the same answers.
		/// </summary>
		private static readonly RAMVApplication m_oInstance = new RAMVApplication();
		public static RAMVApplication getInstance() { return m_oInstance; }
		/// <summary>
		/// Asks the resource manager for IDS_APPLICATION_TITLE on every read instead of keeping the
		/// text.
		/// </summary>
		public string ApplicationTitle { get { return CResourceManger.GetInstance().GetResourceString("IDS_APPLICATION_TITLE"); } }
		public string FONTSTYLE { get { return GlobalSetting.KstrHelpContentFontFamily; } }
		/// <summary>
		/// Both return GlobalSetting constants: the row-filter prefix ID = and the URL column name.
		/// </summary>
		public string COLUMN_NAMEID { get { return GlobalSetting.CID; } }
		public string COLUMN_NM_VALUE { get { return GlobalSetting.CURL; } }
		/// <summary>
		/// In INI layout these are the section [Global Exposed Address], spaces included, with the
		/// entries Global_IP= and Global_Port= under it.
		/// </summary>
		public string SECTION_CBS { get { return "Global Exposed Address"; } }
		public string GLOB_IP_KEY { get { return "Global_IP"; } }
		public string GLOB_PORT_KEY { get { return "Global_Port"; } }
	}

	/// <summary>The panel types the UOM modem tab maps its group IDs to and tests for.</summary>
	public enum EPanelType
	{
		/// <summary>
		/// Explicit numbers with gaps: 1005, 1007 and 1008 have no member. Casting such a number to
		/// EPanelType gives an unnamed value, for which Enum.IsDefined returns false.
		/// </summary>
		E_NAPCO_FO_10_12_CPU_64 = 1001, E_NAPCO_FO_10_12_CPU_128 = 1002, E_NAPCO_FO_4_8_CPU_64 = 1003,
		E_HONEYWELL_VISTA_128BP = 1004, E_HONEYWELL_VISTA_128BPSIA = 1006, E_NAPCO_FO_4_8_CPU_128 = 1009,
		E_DSC_4020 = 1010, E_EZ_AUTOMATED_CALLIN_MODE_EN = 1011
	}

	/// <summary>Resource ids of the upgrade button's messages (each holds its own name).</summary>
	public static class ResourceFileIDs
	{
		public const string ModifyDatabaseSuccessMessageBoxHeaderStringId = "ModifyDatabaseSuccessMessageBoxHeaderStringId";
		public const string ModifyDatabaseSuccessMessageBoxCaptionStringId = "ModifyDatabaseSuccessMessageBoxCaptionStringId";
		public const string ModifyDatabaseFailedAlertMessageBoxHeaderStringId = "ModifyDatabaseFailedAlertMessageBoxHeaderStringId";
		public const string InternetConnNotFound = "InternetConnNotFound";
	}

	/// <summary>
	/// The settings and queries of the list of accounts whose PIF upgrade failed: the accounts the
	/// PIFUpgrade_Failed_Panel_Records table names, with the columns the list shows and re-upgrades by.
	/// </summary>
	public static class Settings
	{
		public const string RegkeyPath = CGlobalSettings.RegistryFolderPath;
		/// <summary>
		/// Value names for the two timeouts, which share one default. ADO.NET timeouts count
		/// seconds, so applied to a SqlCommand the parsed default means 60 seconds.
		/// </summary>
		public const string DBConnectionTimeout = "DBConnectionTimeout";
		public const string DBCommandTimeout = "DBCommandTimeout";
		public const string DBTimeoutDefault = "60";
		/// <summary>
		/// These three equal the AS aliases in SQLPIFUpgradeFailedAccounts, the names the query's
		/// result columns carry.
		/// </summary>
		public const string PanelTypeColumn = "PANEL_TYPE";
		public const string PifDatFileData = "PIF_DATA_FILE";
		public const string VersionStringIdColumn = "VERSION_STRING_ID";
		/// <summary>
		/// The inner join on GUID leaves out a failed record that has no Panel row, and a GUID
		/// recorded twice gives two rows. VERSION_STRING_ID comes from the failed record's
		/// Old_DBVersionNo, VERSION_STRING is the panel's RomRevision and ACCOUNT_ROW_VERSION is
		/// the panel's LastModified. Rows come sorted by panel name.
		/// </summary>
		public const string SQLPIFUpgradeFailedAccounts = "SELECT p.GUID AS ACCOUNT_ID, p.PanelType AS PANEL_TYPE, p.PIFDataFile AS PIF_DATA_FILE, "
			+ "f.Old_DBVersionNo AS VERSION_STRING_ID, p.AccountID AS ACCOUNT_NAME, p.Name AS PANEL_NAME, p.Dataphone AS IPADDRESS, "
			+ "p.ConnectionType AS PANEL_CONNECTIVITY, p.LastCommunication AS LAST_COMM_TIME, p.LastModified AS ACCOUNT_ROW_VERSION, "
			+ "p.RomRevision AS VERSION_STRING FROM PIFUpgrade_Failed_Panel_Records f INNER JOIN Panel p ON p.GUID = f.GUID ORDER BY p.Name";
		// A re-upgraded panel leaves the list (the panel's PIF data file is the parameter @PIFDataFile).
		public const string SQLUpdatePanelLoggingInfo = "DELETE FROM PIFUpgrade_Failed_Panel_Records WHERE GUID IN (SELECT GUID FROM Panel WHERE PIFDataFile = @PIFDataFile)";
	}

	/// <summary>A SQL Server the database tab offers in its server list.</summary>
	public class SqlServerInfo
	{
		/// <summary>
		/// Only Seek sets the name, through object initializers; callers can only read it.
		/// </summary>
		public string ServerName { get; private set; }

		/// <summary>
		/// The SQL Servers this machine can see: the ones the network announces, and this machine's default
		/// instance when none answers.
		/// </summary>
		public static SqlServerInfo[] Seek()
		{
			System.Collections.Generic.List<SqlServerInfo> oServers = new System.Collections.Generic.List<SqlServerInfo>();
			try
			{
				// GetDataSources asks the network for SQL Server instances and returns a DataTable
				// with ServerName and InstanceName among its columns. The call blocks until the
				// answers are in, and a server that does not answer is not listed.
				foreach (System.Data.DataRow oRow in System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources().Rows)
				{
					// Convert.ToString turns a DBNull instance into an empty string, so a default
					// instance gives the bare server name. For example, DB1 with SQLEXPRESS gives
					// DB1\SQLEXPRESS, and DB1 with no instance gives DB1.
					string sInstance = System.Convert.ToString(oRow["InstanceName"]);
					oServers.Add(new SqlServerInfo { ServerName = System.Convert.ToString(oRow["ServerName"]) + (sInstance.Length > 0 ? @"\" + sInstance : string.Empty) });
				}
			}
			catch (System.Exception)
			{
			}
			// If an exception occurs part-way, the servers already added are kept. When none was
			// added, whether nothing answered or an exception occurred, the machine's own name
			// stands for its default instance, so the array is never empty. A server announced
			// twice appears twice.
			if (oServers.Count == 0)
			{
				oServers.Add(new SqlServerInfo { ServerName = System.Environment.MachineName });
			}
			return oServers.ToArray();
		}
	}

	/// <summary>The yes/no question the configuration dialog asks before a change that touches every operator.</summary>
	public static class ConfirmationDialog
	{
		/// <summary>
		/// sRule is a resource id whose text goes to CMessageBox.Show as the second argument, while
		/// sMessage is shown as passed. The result is true only for DialogResult.Yes, so No or any
		/// other close counts as false.
		/// </summary>
		public static bool ShowConfirmationDialog(string sMessage, string sRule)
		{
			return RAMV.UTIL.CMessageBox.Show(sMessage, CResourceManger.GetInstance().GetResourceString(sRule),
				System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
		}
	}

	/// <summary>Resource ids of the VPN entry dialog (each holds its own name).</summary>
	public static class ConfigKeeper
	{
		public static class CStrings
		{
			/// <summary>
			/// Resource ids that hold their own names; the entry dialog's default texts in
			/// CStringKeeper use the same words with K_ in front.
			/// </summary>
			public const string BTN_CANCEL = "BTN_CANCEL";
			public const string BTN_SAVE = "BTN_SAVE";
			public const string BTN_TEST = "BTN_TEST";
			public const string MDT_CONNECTION_NAME = "MDT_CONNECTION_NAME";
			public const string MESSAGE = "MESSAGE";
			public const string PASSWORD = "PASSWORD";
			public const string USER_NAME = "USER_NAME";
			public const string VPN_ADD_CAPTION = "VPN_ADD_CAPTION";
			public const string VPN_ADD_CAPTION_HELP = "VPN_ADD_CAPTION_HELP";
			public const string VPN_COMPLETE = "VPN_COMPLETE";
			public const string VPN_CONNECTION_STATUS = "VPN_CONNECTION_STATUS";
			public const string VPN_DUPLICATE_CONN_NAME = "VPN_DUPLICATE_CONN_NAME";
			public const string VPN_FAILED = "VPN_FAILED";
			public const string VPN_INVALID_PARAM = "VPN_INVALID_PARAM";
			public const string VPN_IN_USE = "VPN_IN_USE";
			public const string VPN_MANDATORY = "VPN_MANDATORY";
			public const string VPN_NAME = "VPN_NAME";
			public const string VPN_NOT_FOUND = "VPN_NOT_FOUND";
			public const string VPN_OUT_OF_CONNECTION = "VPN_OUT_OF_CONNECTION";
			public const string VPN_OUT_OF_MEMORY = "VPN_OUT_OF_MEMORY";
			public const string VPN_TIMED_OUT = "VPN_TIMED_OUT";
		}
	}

	/// <summary>The VPN entry dialog's default texts (each holds its own name).</summary>
	public static class CStringKeeper
	{
		public const string K_BTNOK = "K_BTNOK";
		public const string K_BTN_CANCEL = "K_BTN_CANCEL";
		public const string K_BTN_SAVE = "K_BTN_SAVE";
		public const string K_MESSAGE = "K_MESSAGE";
		public const string K_PASSWORD = "K_PASSWORD";
		public const string K_USER_NAME = "K_USER_NAME";
	}

	/// <summary>Resource ids of the automatic call-in dialog's caption and help topic.</summary>
	public static class DialogText
	{
		/// <summary>
		/// Each caption id has a companion with _DEF added at the end.
		/// </summary>
		public const string AUTO_CALLOUT_CONFIG_CAPTION = "AUTO_CALLOUT_CONFIG_CAPTION";
		public const string AUTO_CALLOUT_CONFIG_CAPTION_DEF = "AUTO_CALLOUT_CONFIG_CAPTION_DEF";
		// The EzConfig prompt's caption (CEzConf).
		public const string CONF_CAPTION = "CONF_CAPTION";
		public const string CONF_CAPTION_DEF = "CONF_CAPTION_DEF";
	}

	public static class ReleaseTimeCalinSettings
	{
		public const string FunctionLookUp = "FunctionLookUp";
		public const string TopicLookUp = "TopicLookUp";
	}

	/// <summary>The migration form's resource ids and log names (each holds its own name) and the pieces it tests names with.</summary>
	public static class ResourceMessageKey
	{
		/// <summary>
		/// The same text as CConstants.AT_THE_RATE_OF.
		/// </summary>
		public const string AtingRateSymbol = "@";
		public const string DBNameMissing = "DBNameMissing";
		public const string DBUserName = "DBUserName";
		public const string DatabaseSuccesfullyMigratedtoNewVersionPath = "DatabaseSuccesfullyMigratedtoNewVersionPath";
		public const string DbName = "DbName";
		public const string Instance = "Instance";
		public const string MigrateDBForm = "MigrateDBForm";
		public const string MigrateDBFormDatabaseRestoreFailure = "MigrateDBFormDatabaseRestoreFailure";
		public const string MigrateDBFormDatabaseRestoreSuccess = "MigrateDBFormDatabaseRestoreSuccess";
		/// <summary>
		/// A custom DateTime format: four-digit year, then month, day, 24-hour hour, minute and
		/// second with no separators, 14 digits in all, so stamps made with it sort by time when
		/// compared as plain text.
		/// </summary>
		public const string MigrateDBFormDateFormatPattern = "yyyyMMddHHmmss";
		public const string MigrateDBFormDbBackupCreated = "MigrateDBFormDbBackupCreated";
		public const string MigrateDBFormDbBackupMethod = "MigrateDBFormDbBackupMethod";
		public const string MigrateDBFormFillInstanceDetailsEx = "MigrateDBFormFillInstanceDetailsEx";
		public const string MigrateDBFormMigrateDBEx = "MigrateDBFormMigrateDBEx";
		public const string MigrateDBFormMigrationEx = "MigrateDBFormMigrationEx";
		public const string MigrateDBFormNoteText = "MigrateDBFormNoteText";
		public const string MigrationBackupFolderMsg = "MigrationBackupFolderMsg";
		public const string MigrationError = "MigrationError";
		public const string MigrationNotRequired = "MigrationNotRequired";
		public const string MigrationSuccess = "MigrationSuccess";
		public const string NewDBVersion = "NewDBVersion";
		public const string PasswordMissing = "PasswordMissing";
		public const string ServerName = "ServerName";
		public const string ServerNameMissing = "ServerNameMissing";
		public const string ValidationTitle = "ValidationTitle";
		/// <summary>
		/// A single backslash (verbatim string), the separator between server and instance, as in
		/// the names SqlServerInfo builds.
		/// </summary>
		public const string backwardSlash = @"\";
	}

	public static class ResourceFiles
	{
		public const string RAMVActivity = "RAMVActivity";
	}

	/// <summary>The setup values the migration form lists the SQL Server instances from.</summary>
	public static class RegistryKeyNameValue
	{
		/// <summary>
		/// Value names and values the migration form reads. The two values are text, 1 for the
		/// instance name and 0 for the key, not numbers.
		/// </summary>
		public const string InstanceCountKey = "InstanceCount";
		public const string InstanceNameDefaultValue = "1";
		public const string InstanceNameKey = "InstanceName";
		public const string KeyZeroValue = "0";
	}

	/// <summary>The setup key the migration form reads the instances and the database server from.</summary>
	public static class RegistryKeyPath
	{
		/// <summary>
		/// The const and the method give the same key, CGlobalSettings.RegistryFolderPath.
		/// </summary>
		public const string LocalMachineSoftwareKey = CGlobalSettings.RegistryFolderPath;
		public static string RAMVSetupRegKeyPath() { return CGlobalSettings.RegistryFolderPath; }
	}
	public static class RegistryDBKeyName
	{
		public const string ServerInstance = "SQLServerName";
	}
	/// <summary>The migration form's authentication choices, in the order the database tab lists them.</summary>
	public static class IdentifierName
	{
		/// <summary>
		/// Constants.AUTHENTICATION_TYPE_WINDOWS and AUTHENTICATION_TYPE_SQL are defined from
		/// these, so the migration form and the database settings use the same two texts.
		/// </summary>
		public const string InstanceAuthenticationtype = "Windows Authentication";
		public const string UserAuthenticationtype = "SQL Server Authentication";
	}
	/// <summary>
	/// The panel groups the bulk firmware send selects panels by: the firmware file's group (its module), which the
	/// firmware tab opens the send for only when it is PRS17 or PRS26.
	/// </summary>
	public enum PanelSelectionGroup { FIRE = (int)PanelType.PRS17, INTRUSION = (int)PanelType.PRS26 }
	/// <summary>The database script the DAT-file integration creates its tables with (the program's Database folder).</summary>
	public static class CConstClass
	{
		/// <summary>
		/// The same text as CConstants.IXDALIN_RPS_CONFIG_SQL_FILE, with the leading backslash for
		/// appending to a folder path.
		/// </summary>
		public const string SQL_SCRIPT_HYBIRD_FILE = @"\IxdalinRPSConfig.sql";
	}

	/// <summary>The last-activity summary's stage results, as their numbers are stored.</summary>
	public static class LastActivitySummaryProgress
	{
		/// <summary>
		/// No member has an explicit number, so each enum counts from 0 in the order written:
		/// BACKUP_SKIPPED is 2 and RESTORE_STATUS.CANCEL is 3. Inserting or reordering members
		/// changes the meaning of numbers already stored.
		/// </summary>
		public enum BACKUP_STATUS { BACKUP_SUCCESSFUL, BACKUP_FAILED, BACKUP_SKIPPED }
		public enum UPGRADE_STATUS { SUCCESSFUL, FAILED, SKIPPED }
		public enum CREATEDB_STATUS { SUCCESSFUL, FAILED }
		public enum RESTORE_STATUS { RESTORE_SUCCESSFUL, RESTORE_FAILED, RESTORE_SKIPPED, CANCEL }
	}

	/// <summary>The datalock types, as CDatalock stores them.</summary>
	public enum DataLockTypeOperation { Software, Keyboard, Local, Radio }

	/// <summary>The panel communication protocol stored under NetworkProtocol (UDP 0, TCP with fallback 1, TCP 2).</summary>
	public enum NetworkProtocolStatus { eUDPOnly, eTCPwithFallbackToUDP, eTCPOnly }

	/// <summary>The reporting destination's supervision time choices; None is the first.</summary>
	public enum SupervisionTimeType { None }

	/// <summary>The operator level that sees the maintenance settings.</summary>
	public enum SecurityUserLevel { Maintenance = 1 }

	/// <summary>The installation types read from the installer's RPSInstallationType value.</summary>
	public enum RAMVInstallationType { SERVER, OPERATOR }

	/// <summary>The role IDs of the RPS_USER_ROLES table the dialog looks for.</summary>
	public enum RPSRoles
	{
		/// <summary>
		/// Only the first member has a number and the rest go up by one each, so
		/// RPSImportFirmwareFiles is 3, RPS_VPNUPDATE is 5 and RPS_CELLULAR_ENTERPRISE is 6. A
		/// member inserted in the middle would shift every later role ID.
		/// </summary>
		RPSEasySeriesPanelReplacementSYSTEM = 1, RPSFacilityRiskAssessmentSYSTEM, RPSImportFirmwareFiles, RPSCellularLibrary,
		RPS_VPNUPDATE, RPS_CELLULAR_ENTERPRISE
	}

	/// <summary>The firmware models whose user codes go with their firmware (26 CFRR, 31 the 7200 FRA).</summary>
	public enum eModelID { UGM_9_9_9_7000_CFRR = 26, PUP_9_9_9_7200_FRA = 31 }

	/// <summary>The user-code divisions deleted with a CFRR or 7200 FRA firmware.</summary>
	public enum UserCodeDivID { eCFRRBranch = 1, eCFRRPanelClass, eCity, eMarket, eBranch, ePanelClass }

	/// <summary>The sort and file-filter pieces the dialog's grids and logo picker put together.</summary>
	public static class SR
	{
		public static string GetRow0() { return string.Empty; }
		/// <summary>
		/// Sort directions for DataView.Sort, written after a column name and a space: Module_Name,
		/// then GetBlankString, then GetDESC gives Module_Name DESC.
		/// </summary>
		public static string GetASC() { return "ASC"; }
		public static string GetDESC() { return "DESC"; }
		/// <summary>
		/// Returns one space character, unlike GetRow0 and GetNothing.
		/// </summary>
		public static string GetBlankString() { return " "; }
		public static string GetNothing() { return string.Empty; }
		/// <summary>
		/// Joins patterns within one FileDialog filter entry, as in *.bmp;*.jpg.
		/// </summary>
		public static string GetSemiColon() { return ";"; }
		/// <summary>
		/// These build FileDialog.Filter text, whose parts alternate between description and
		/// pattern, separated by |. GetImageFileFormats with Bitmap and *.bmp gives Bitmap (*.bmp);
		/// GetAllImageFileFilter with that and *.bmp gives Bitmap (*.bmp)|*.bmp; GetFilterFormat
		/// with All files and *.* appends |All files|*.*. A filter with an odd number of parts
		/// makes the Filter setter throw ArgumentException.
		/// </summary>
		public static string GetImageFileFormats() { return "{0} ({1})"; }
		public static string GetAllImageFileFilter() { return "{0}|{1}"; }
		public static string GetAllImageFile() { return "*.*"; }
		public static string GetAllFileFilter() { return "*.*"; }
		/// <summary>
		/// Returns the pattern *.* rather than a description text, the same as GetAllFileFilter and
		/// GetAllImageFile.
		/// </summary>
		public static string GetAllFileFilterDescription() { return "*.*"; }
		public static string GetFilterFormat() { return "|{0}|{1}"; }
	}

	/// <summary>
	/// Resource ids and log labels of the configuration dialog's dealer-information, call-back and database
	/// tabs (each holds its own name).
	/// </summary>
	public static partial class ID
	{
		/// <summary>
		/// Resource ids and log labels that hold their own names. Several appear both with and
		/// without MSG_ or STR_ in front, such as DEALER_NAME_PHONE_REQUIRED and
		/// MSG_DEALER_NAME_PHONE_REQUIRED.
		/// </summary>
		public const string CUSTOMERMANAGEMENT_SERVICE_STATUS_FAILURE = "CUSTOMERMANAGEMENT_SERVICE_STATUS_FAILURE";
		public const string CUSTOMERMANAGEMENT_SERVICE_STATUS_SUCESS = "CUSTOMERMANAGEMENT_SERVICE_STATUS_SUCESS";
		public const string DATA_ADDED_SUCCESSFULLY_SERVER = "DATA_ADDED_SUCCESSFULLY_SERVER";
		public const string DATA_AVAILABLE_IN_SERVER = "DATA_AVAILABLE_IN_SERVER";
		public const string DATA_COULD_NOT_BE_ADDED_IN_SERVER = "DATA_COULD_NOT_BE_ADDED_IN_SERVER";
		public const string DATA_COULD_NOT_BE_UPDATED_IN_SERVER = "DATA_COULD_NOT_BE_UPDATED_IN_SERVER";
		public const string DATA_EXCEPTION = "DATA_EXCEPTION";
		public const string DEALERINFO_IN_SERVER = "DEALERINFO_IN_SERVER";
		public const string DEALERINFO_NOT_FOUND_IN_SERVER = "DEALERINFO_NOT_FOUND_IN_SERVER";
		public const string DEALERINFO_PULL_PUSH_FAILED = "DEALERINFO_PULL_PUSH_FAILED";
		public const string DEALERINFO_PULL_PUSH_SUCCESS = "DEALERINFO_PULL_PUSH_SUCCESS";
		public const string DEALERINFO_SAVED_INTERNET_FAILURE_MSG = "DEALERINFO_SAVED_INTERNET_FAILURE_MSG";
		public const string DEALERINFO_SAVED_SUCCESS_MSG = "DEALERINFO_SAVED_SUCCESS_MSG";
		public const string DEALERINFO_UPDATED_SUCCESS_MSG = "DEALERINFO_UPDATED_SUCCESS_MSG";
		public const string DEALERINFO_UPDATE_FAILURE_MSG = "DEALERINFO_UPDATE_FAILURE_MSG";
		public const string DEALER_INFO_CHANGE_ACTIVITYLOG = "DEALER_INFO_CHANGE_ACTIVITYLOG";
		public const string DEALER_INFO_FROM_SERVER_NULL = "DEALER_INFO_FROM_SERVER_NULL";
		public const string DEALER_NAME_PHONE_REQUIRED = "DEALER_NAME_PHONE_REQUIRED";
		public const string IMAGE_MAX_SIZE = "IMAGE_MAX_SIZE";
		public const string INTERNET_AVAILABLE = "INTERNET_AVAILABLE";
		public const string INTERNET_UNAVAILABLE = "INTERNET_UNAVAILABLE";
		public const string LOGIN_DCSUPDATES_FORM = "LOGIN_DCSUPDATES_FORM";
		public const string LOGIN_DCSUPDATES_INPROGRESS = "LOGIN_DCSUPDATES_INPROGRESS";
		public const string LOGIN_DCSUPDATES_SECTION = "LOGIN_DCSUPDATES_SECTION";
		public const string LOGIN_DCSUPDATES_UPDATED = "LOGIN_DCSUPDATES_UPDATED";
		public const string MSG_DEALERINFO_NOT_FOUND = "MSG_DEALERINFO_NOT_FOUND";
		public const string MSG_DEALERINFO_SAVED_SUCCESS = "MSG_DEALERINFO_SAVED_SUCCESS";
		public const string MSG_DEALER_INFO_CHANGE_ACTIVITYLOG = "MSG_DEALER_INFO_CHANGE_ACTIVITYLOG";
		public const string MSG_DEALER_NAME_PHONE_REQUIRED = "MSG_DEALER_NAME_PHONE_REQUIRED";
		public const string MSG_IMAGE_MAX_SIZE = "MSG_IMAGE_MAX_SIZE";
		public const string MSG_INTERNET_CONNECTION = "MSG_INTERNET_CONNECTION";
		public const string MSG_PORT_FORMAT_INVALID = "MSG_PORT_FORMAT_INVALID";
		public const string MSG_PULL_PUSH_BUTTON = "MSG_PULL_PUSH_BUTTON";
		public const string MSG_RECONNECT_TO_NEW_DB = "MSG_RECONNECT_TO_NEW_DB";
		public const string PORT_FORMAT_INVALID = "PORT_FORMAT_INVALID";
		public const string PULL_FROM_INSTALLER = "PULL_FROM_INSTALLER";
		public const string PULL_PUSH_BUTTON_NOT_SELECTED = "PULL_PUSH_BUTTON_NOT_SELECTED";
		public const string PUSH_TO_INSTALLER = "PUSH_TO_INSTALLER";
		public const string RPSONLINE_ERROR_MESSAGE = "RPSONLINE_ERROR_MESSAGE";
		public const string STR_DEALER_SERVICE_UNAVAILABLE = "STR_DEALER_SERVICE_UNAVAILABLE";
		public const string STR_RECONNECT_TO_NEW_DB = "STR_RECONNECT_TO_NEW_DB";
		public const string UPDATED_RAS_DEALER_DATA = "UPDATED_RAS_DEALER_DATA";
		public const string UPDATED_SERVER_DEALER_DATA = "UPDATED_SERVER_DEALER_DATA";
		public const string UPDATE_DEALERINFO_FROMSERVER = "UPDATE_DEALERINFO_FROMSERVER";
		public const string UPDATE_DEALER_DATA_FORM = "UPDATE_DEALER_DATA_FORM";
		public const string UPDATE_DEALER_DATA_SECTION = "UPDATE_DEALER_DATA_SECTION";
	}

	/// <summary>
	/// The bulk firmware send's log labels and the panel-type lists of its queries: the two panel types of
	/// the first group, the four of the second, all six, and the lowest FirmwareUpdateResult of a panel
	/// whose unattended update is set (CDatabaseManager puts them into "PanelType IN (...)" and
	/// "FirmwareUpdateResult >= ...").
	/// </summary>
	public static partial class ResourceID
	{
		/// <summary>
		/// Method and log names that hold their own text, except FilterDataMethod, which holds
		/// FilterData.
		/// </summary>
		public const string BulkPanelConfigureFWSendDBOperation = "BulkPanelConfigureFWSendDBOperation";
		public const string GetData = "GetData";
		public const string GetPanelFWStatusData = "GetPanelFWStatusData";
		public const string GetPanelFWConfigData = "GetPanelFWConfigData";
		public const string FilterDataMethod = "FilterData";
		/// <summary>
		/// Holds CurrentPanelFirmware, which differs from the member name.
		/// </summary>
		public const string CFirmwareVersion = "CurrentPanelFirmware";
		public const string CEmptyString = "";
		/// <summary>
		/// Comma lists without spaces for the IN (...) clauses: 7 and 9 formatted with
		/// StandardDetailCondition give 7,9. The placeholder counts, 2, 4, 6 and 1, match the lists
		/// described above. string.Format writes an enum argument by its name, so PanelStatus
		/// members must be cast to short to come out as numbers.
		/// </summary>
		public const string StandardDetailCondition = "{0},{1}";
		public const string StandardIdsDetailCondition = "{0},{1},{2},{3}";
		public const string FetchDetailCondition = "{0},{1},{2},{3},{4},{5}";
		public const string FetchDetailCondition1 = "{0}";
	}

	/// <summary>
	/// The panel types (PanelTypes.PanelTypeID) of the bulk firmware send's two groups, in the order its
	/// queries list them: the first two make the first group (PanelSelectionGroup.FIRE, PRS17; the firmware tab keeps
	/// the send open for PRS17 and PRS26), the other four the second.
	/// </summary>
	public enum PanelStatus : short
	{
		/// <summary>
		/// Each member takes its number from a PanelType member, so
		/// (short)PanelStatus.FWSTATUS_SUCCESS equals (short)PanelType.B8512GIP. The queries use
		/// these numbers as panel types, whatever the member names say.
		/// </summary>
		FWSTATUS_INITIATED = (short)PanelType.PRS17, FWSTATUS_INPROGRESS = (short)PanelType.PRS26,
		FWSTATUS_SUCCESS = (short)PanelType.B8512GIP, FWSTATUS_FAILED = (short)PanelType.B8512GIP_EU,
		FWSTATUS_ABORTINPROGRESS = (short)PanelType.B9512G, FWSTATUS_ABORTED = (short)PanelType.B9512G_EU
	}

	/// <summary>How a panel's firmware is sent: UnattendedUpdate is the FirmwareUpdateResult of a scheduled update.</summary>
	public enum PanelSelectionType : short { UnattendedUpdate = 1 }

	/// <summary>
	/// What the configuration dialog's database, backup, reporting-destination and firmware parts name: the
	/// database types and logins it lists, where the settings it reads stand (the values the file-locations
	/// save writes), the SQL connection's extra parts, and log labels (each holding its own name).
	/// </summary>
	public static partial class Constants
	{
		/// <summary>
		/// The database types offered, as text; the login texts just below come from
		/// IdentifierName.
		/// </summary>
		public const string DATABASE_TYPE_XML = "XML";
		public const string DATABASE_TYPE_SQL = "SQL";
		public const string AUTHENTICATION_TYPE_WINDOWS = IdentifierName.InstanceAuthenticationtype;
		public const string AUTHENTICATION_TYPE_SQL = IdentifierName.UserAuthenticationtype;
		// The login type the save writes (the combo's index: 0 Windows, 1 SQL Server), where the database
		// settings stand; "0" and a missing value are Windows.
		public const string RAMVRegistry = MachineRegKeyPath.strPerfectFlowClient;
		public const string AuthenType = RegKeyType.strAuthentication;
		public const string ERROR_RET = "ERROR";
		/// <summary>
		/// No, ZERO, CConstants.REGISTRY_FLAG_OFF and ConfigurationConstants.ZEROSTRING all hold 0
		/// as text.
		/// </summary>
		public const string No = "0";
		public const string ZERO = "0";
		// The installer's answers for an unattended set-up (Automation).
		public const string ODBC_REGISTRY_KEY = CGlobalSettings.REGISTRY_ROOT + @"\ODBC";
		public const string ODBC_SERVER = "Server";
		public const string ODBC_DATABASE = "Database";
		public const string ODBC_USER = "UserName";
		public const string ODBC_PWD = "Password";
		public const string ODBC_AUTHENTICATION = "Authentication";
		// The servers used before, as the file-locations save lists them.
		public const string DIP_FOLDER_PARAM = MachineRegKeyPath.strViperDatabaseKey;
		public const string ServersListCount = RegKeyType.strDBServerPathCount;
		public const string ServerItemPrefix = RegKeyType.strDBServerPath;
		// Appended to a connection string that ends in ';'.
		public const string CONNECT_TIMEOUT = "Connect Timeout=";
		/// <summary>
		/// A semicolon, the separator between connection-string pairs.
		/// </summary>
		public const string REMOTE_DETAILS_SECTION = ";";
		/// <summary>
		/// Formatted with one argument and followed by the error text: BLOCKDB_ERROR with RPS gives
		/// BLOCKDB_ERROR RPS: and the message goes after the trailing space.
		/// </summary>
		public const string BLOCKDB_ERROR = "BLOCKDB_ERROR {0}: ";
		public const string BACKUP_ERROR = "BACKUP_ERROR: ";
		public const string UNBLOCKDB_ERROR = "UNBLOCKDB_ERROR {0}: ";
		/// <summary>
		/// The value is CConfigurationDialog, whatever the member name says.
		/// </summary>
		public const string strRAMVMainform = "CConfigurationDialog";
		public const string strLoadAction = "strLoadAction";
		public const string strSaveAction = "strSaveAction";
		public const string strOpenAction = "strOpenAction";
		public const string strCallStart = "strCallStart";
		public const string InitializationStatus = "InitializationStatus";
		public const string IsActive = "IsActive";
		// The reporting destination's key sizes, its "ID:Name" key entries and its unset address and port.
		public const string EncryptionKey128Bits = "128";
		public const string EncryptionKey192Bits = "192";
		public const string EncryptionKey256Bits = "256";
		public const string EncryptionKeyIDNameSeparator = SRConfigurationDialog.SEPERATOR;
		/// <summary>
		/// DefaultNetworkAddressValue comes from RpsConstants.STRING_ALLZERO_ADDRESS. Port 0 lies
		/// below the range 1 to 65535 that a connection can target.
		/// </summary>
		public const string DefaultNetworkAddressValue = RpsConstants.STRING_ALLZERO_ADDRESS;
		public const string DefaultPortNumberValue = "0";

		/// <summary>The firmware grid's columns the firmware tab reads back (LocalFirmwares).</summary>
		public static class Columns
		{
			public const string strfirmware_version = SRConfigurationDialog.FIRMWARE_VERSION;
			public const string strpanel_type_group = SRConfigurationDialog.CONFIGURATION;
		}

		public static class ResourceStrings
		{
			public const string strBulkPanelOperation_noPanelTooltip = "strBulkPanelOperation_noPanelTooltip";
			public const string strInformation = "strInformation";
			public const string strRegularPanelOperationNoMatchingFirmwareFileText = "strRegularPanelOperationNoMatchingFirmwareFileText";
			public const string strError = "strError";
		}
	}

	/// <summary>The database creation, back-up and restore of the configuration dialog.</summary>
	public static partial class CConstants
	{
		/// <summary>The panel types and their data files, written into DATF after a database is made.</summary>
		public const string INSERT_LOGFILE_VALUES = "SELECT PanelTypeID, PIFDataFile FROM PanelTypes";
		/// <summary>
		/// Registry flags are kept as the texts 1 and 0.
		/// </summary>
		public const string REGISTRY_FLAG_ON = "1";
		public const string REGISTRY_FLAG_OFF = "0";
		public const string CONFIGDIALOG_REGISTRYKEY_INUPDB = "InUpDB";
		// The service-status program that gives the service's account the database, and its argument.
		public const string RPS_SERVICE_STATUS_APP = @"\RPSServiceStatus.exe";
		public const string UPDATE_DATABASE_PERMISSIONS_ARGUMENT_STRING = "UPDATEDBPERMISSIONS";
		// The service's local account, looked up through the machine's directory.
		public const string DIRECTORYENTRY_PATH = "WinNT://";
		public const string DIRECTORYENTRY_USERS = ",computer";
		public const string DIRECTORYENTRY_USER = "user";
		public const string RPS_SVC_USERNAME = "RPSsvc";
		// A restore into another database name ({0} the name, {1} the backup file), or over one.
		public const string RESTORE_RPS_DATABSE_AS = "RESTORE DATABASE [{0}] FROM DISK = N'{1}' WITH MOVE N'{2}' TO N'{3}{0}.mdf', MOVE N'{2}_log' TO N'{3}{0}_log.ldf'";
		/// <summary>
		/// WITH REPLACE lets SQL Server overwrite an existing database of that name.
		/// </summary>
		public const string RESTORE_RPS_DATABSE_WITHRAPLACE = "RESTORE DATABASE [{0}] FROM DISK = N'{1}' WITH REPLACE";
		/// <summary>
		/// The trailing and leading spaces are part of these labels and keep a gap when they are
		/// joined to other text.
		/// </summary>
		public const string SUCCESS_CHECK10 = "SUCCESS_CHECK10 ";
		public const string FAILED_CHECK10 = "FAILED_CHECK10 ";
		public const string RPSSVC_USERS_STRING = " RPSSVC_USERS_STRING";
		public const string RPS_APPLICATION = "RPS_APPLICATION";
		public const string RPSSVC_ERROR = "RPSSVC_ERROR";
		public const string ADD_INNODE_REGISTRY = "ADD_INNODE_REGISTRY";
		public const string BACKUP_RPS_SQL_FAILED = "BACKUP_RPS_SQL_FAILED";
		public const string RESTORE_DB_PERMISSION_DENIED = "RESTORE_DB_PERMISSION_DENIED";
		public const string RESTORE_DB_INSUFFICIENT_PERMISSION = "RESTORE_DB_INSUFFICIENT_PERMISSION";
	}

	/// <summary>The last-activity summary of the database tab.</summary>
	public static class Queries
	{
		/// <summary>
		/// TOP 1 with ORDER BY ... DESC returns only the row with the latest
		/// LastOpertationExecuted. An empty table gives no row, and when two rows share the latest
		/// value SQL Server may return either one.
		/// </summary>
		public const string GET_LAST_ACTIVITYSUMMARY_DETAILS = "SELECT TOP 1 * FROM LastActivitySummary ORDER BY LastOpertationExecuted DESC";
	}
}

namespace RAMV.DataBaseManager
{
	/// <summary>The configuration dialog's grid keys and the dealer tab's e-mail check.</summary>
	public static partial class CDataBaseConstants
	{
		/// <summary>
		/// ID, taken from CStringTable.DataID, the same column the security grid sorts by.
		/// </summary>
		public const string security_list_fld_num = RAMV.CStringTable.DataID;
		/// <summary>
		/// A const can only be set from another constant, so the text of
		/// RalsaRa.Constants.REGEX_EMAIL is compiled into this holder and into its callers.
		/// </summary>
		public const string REGULAR_EXPRESSION = RalsaRa.Constants.REGEX_EMAIL;
		public const string INVALID_MAIL_ID = "INVALID_MAIL_ID";
	}
}
