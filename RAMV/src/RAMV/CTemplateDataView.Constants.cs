/*
 * Gathers the string keys, resource ids, column and table names, numeric bounds, bit flags and
 * enums that the template view's other members look up, so each one is spelled in one place. Only
 * two members do any work: Rtf wraps a resource id in a minimal RTF document, and
 * NewUniqueSessionString replaces the shared session string with a fresh GUID. Most members are
 * const, so their values are compiled into every place that reads them. The RTF ids, the default
 * poll rate and the session string are static fields set at run time instead. Several values come
 * from other types, such as Constants, CGlobalSettings, CRemoteAccountManager, CUOMSettings,
 * eUnattendedActions and PanelType, and those types decide them.
 */
using RAMV.GlobalSettings;

namespace RAMV
{
    /// <summary>
    /// The names the template view's members read their resource ids, column names and settings through.
    /// A resource id holds its own name: the resource manager gives back the default text or, lacking one,
    /// the id.
    /// </summary>
    public partial class CTemplateDataView
    {
        // Texts, the data-plan grid's columns (InitializeDataPlanTable) and the cellular service's settings file.
        private static class StringConstants
        {
            /// <summary>
            /// ACK_WAIT_TIME, DATA_PLAN_MAX, NAME, PLAN_ID, PLAN_NAME, POLL_RATE, RETRY_RATE,
            /// SIMPLE_NAME and SMS_PLAN_MAX repeat the texts that ExceptionHandlerConstants also
            /// holds under other names. If a column is renamed, it has to change in both classes,
            /// or the two spellings stop naming the same column.
            /// </summary>
            public const string ACK_WAIT_TIME = "WaitTime";
            public const string BOTH = "BOTH";
            /// <summary>
            /// The leading backslash lets the name be appended straight onto a folder path that has
            /// no trailing separator. Path.Combine treats a second part that starts with a
            /// backslash as rooted and returns that part alone, so Path.Combine(folder,
            /// CELLULAR_SETTINGS_INI) would drop the folder.
            /// </summary>
            public const string CELLULAR_SETTINGS_INI = @"\RPSCellular.ini";
            public const string COULD_NOT_VALIDATE_WYLESS_DEVICE = "COULD_NOT_VALIDATE_WYLESS_DEVICE";
            public const string DATA_PLAN_MAX = "MaxData";
            public const string DISABLE = "DISABLE";
            public const string ENABLE = "ENABLE";
            public const string EST = "EST";
            public const string EST_NC = "EST_NC";
            public const string EST_WEST_C = "EST_WEST_C";
            public const string EU_EST_WEST_C = "EU_EST_WEST_C";
            public const string ISSUED = "ISSUED";
            public const string LEI_CZECH = "LEI_CZECH";
            public const string LEI_HEBREW = "LEI_HEBREW";
            public const string LEI_POLISH = "LEI_POLISH";
            public const string LEI_PORTUGUESE_BRAZIL = "LEI_PORTUGUESE_BRAZIL";
            public const string LEI_ROMANIAN = "LEI_ROMANIAN";
            public const string LEI_TURKISH = "LEI_TURKISH";
            public const string LEI_UK_ENGLISH_LE16 = "LEI_UK_ENGLISH_LE16";
            public const string LEI_US_SPANISH = "LEI_US_SPANISH";
            /// <summary>
            /// NA, EvoGuiConstants._POLL_RATE_NONE and
            /// DataPlanDefaultConstants.DefaultPlanValue_PollingFrequency all take
            /// CGlobalSettings.sNAREPLACE. A poll rate compared with any of the three is therefore
            /// compared with the same text.
            /// </summary>
            public const string NA = CGlobalSettings.sNAREPLACE;
            public const string NAME = "PlanName_2";
            public const string NONE_SELECTED = "NONE_SELECTED";
            public const string ONLINE_SERVICE_TOKEN = "ONLINE_SERVICE_TOKEN";
            public const string PLAN_ID = "PlanID";
            public const string PLAN_NAME = "SimpleName";
            /// <summary>
            /// A composite format string for two arguments, joined by Constants.vbs_MINUS, the same
            /// separator as GlobalDefs.CST_COL_SEPARATOR. string.Format(PLAN_NAME_FORMAT, a, b)
            /// gives a, then the separator, then b. With only one argument, string.Format throws
            /// FormatException, because nothing fills {1}. The concatenation is made only of
            /// constants, so it is a compile-time constant itself.
            /// </summary>
            public const string PLAN_NAME_FORMAT = "{0}" + Constants.vbs_MINUS + "{1}";
            public const string POLL_RATE = "PollRate";
            public const string RETRY_RATE = "NumofRetries";
            public const string SIMPLE_NAME = "PlanSimpleName_2";
            public const string SMS_PLAN_MAX = "MaxSMS";
            public const string WEST_C = "WEST_C";
            public const string WEST_C_NC = "WEST_C_NC";
            public const string WEST_C_P = "WEST_C_P";
        }

        // The data-plan grid's columns, the cloud-ID column of the AccountPanelMapping row, fonts and texts.
        private static class ExceptionHandlerConstants
        {
            public const string ACKWAITTIME = "WaitTime";
            public const string CLOUDBASEDKEY = "CLOUDBASEDKEY";
            public const string DEREGISTERTEXT = "DEREGISTERTEXT";
            /// <summary>
            /// The font family and size are kept apart. new Font(GENERICFONTFAMILY, SIZE_NINE)
            /// takes the size as a float, hence the F suffix, and with no unit argument it reads
            /// the size as points.
            /// </summary>
            public const string GENERICFONTFAMILY = "Microsoft Sans Serif";
            public const string MAXSENDSIZE = "MaxData";
            public const string MAXSMS = "MaxSMS";
            /// <summary>
            /// Takes its text from Constants.COLUMN_PANELID, so this key and that column name
            /// cannot drift apart.
            /// </summary>
            public const string PANELPRODUCTID = Constants.COLUMN_PANELID;
            public const string PLANDISPLAYNAME = "SimpleName";
            public const string PLANID = "PlanID";
            public const string PLANNAMECAPTION = "PlanName_2";
            public const string POLLINGRATE = "PollRate";
            public const string PRIMARY = "PRIMARY";
            public const string REGISTERTEXT = "REGISTERTEXT";
            public const string RETRYCOUNT = "NumofRetries";
            public const string SECONDARY = "SECONDARY";
            public const string SIMPLENAME = "PlanSimpleName_2";
            public const float SIZE_NINE = 9F;
            public const string VERSION6 = "VERSION6";
        }

        // Resource ids; the help texts of the cloud and cellular tabs are RTF holding their own names.
        private static class ExceptionHandlerResource
        {
            /// <summary>
            /// Each RTF id is built once, when the class is first used, by calling Rtf. Rtf is a
            /// static method, so it can run while these fields are still being set, whatever their
            /// order.
            /// </summary>
            public static readonly string DuelModemNote = Rtf("DuelModemNote");
            /// <summary>
            /// The const ids between the RTF ones are plain text, not RTF. RichTextBox.Rtf rejects
            /// text that is not valid RTF with an ArgumentException, so only the wrapped ids suit
            /// that property.
            /// </summary>
            public const string ViewCellularConnectorPrimaryDisplay = "ViewCellularConnectorPrimaryDisplay";
            public const string ViewCellularConnectorSecondaryDisplay = "ViewCellularConnectorSecondaryDisplay";
            public const string ViewCommonPanelVersionVersion6 = "ViewCommonPanelVersionVersion6";
            public const string ViewTemplateCellularPrimaryRestart = "ViewTemplateCellularPrimaryRestart";
            public const string ViewTemplateCellularSecondaryRestart = "ViewTemplateCellularSecondaryRestart";
            public static readonly string ViewTemplateCloudIDRtf = Rtf("ViewTemplateCloudIDRtf");
            public static readonly string ViewTemplateCloudbasedHubEventsRtf = Rtf("ViewTemplateCloudbasedHubEventsRtf");
            public static readonly string ViewTemplateCloudbasedProgRemoteConnectMobileAppRtf = Rtf("ViewTemplateCloudbasedProgRemoteConnectMobileAppRtf");
            public static readonly string ViewTemplateCloudbasedProgRemoteConnectRtf = Rtf("ViewTemplateCloudbasedProgRemoteConnectRtf");
            public static readonly string ViewTemplateConnectToCbsRtf = Rtf("ViewTemplateConnectToCbsRtf");
            public static readonly string ViewTemplateConnectedToCbsRtf = Rtf("ViewTemplateConnectedToCbsRtf");
            public static readonly string ViewTemplateEventFilesRtf = Rtf("ViewTemplateEventFilesRtf");
            public static readonly string ViewTemplateMobileappRegRemoteDevRtf = Rtf("ViewTemplateMobileappRegRemoteDevRtf");
            public static readonly string ViewTemplateProgRemoteConnectRtf = Rtf("ViewTemplateProgRemoteConnectRtf");
            public static readonly string ViewTemplateRegRemoteDisableRtf = Rtf("ViewTemplateRegRemoteDisableRtf");
            public static readonly string ViewTemplateRegRtf = Rtf("ViewTemplateRegRtf");
            public static readonly string ViewTemplateReinstateRegRemoteRtf = Rtf("ViewTemplateReinstateRegRemoteRtf");
            public static readonly string cellularmanageonlineservicesRtf = Rtf("cellularmanageonlineservicesRtf");
            public static readonly string cellularqueryRtf = Rtf("cellularqueryRtf");
            /// <summary>
            /// Builds the smallest RTF document around the name: Rtf("cellularqueryRtf") gives
            /// {\rtf1 cellularqueryRtf}. The verbatim string keeps the backslash as a literal
            /// character. The space ends the \rtf1 control word, so the name is read as text. A
            /// name containing a brace or a backslash would be read as RTF markup instead.
            /// </summary>
            private static string Rtf(string sName) { return @"{\rtf1 " + sName + "}"; }
        }

        // Texts; the time-window list's columns; the unattended-mode bits (eUnattendedActions, and bits above them for the ITS sync choices).
        private static class CommonString
        {
            public const string FONT_TAHOMA = "Tahoma";
            /// <summary>
            /// Item1 and Item2 are the property names of System.Tuple, so a list bound through them
            /// must hold items that expose properties with exactly these names.
            /// </summary>
            public const string Item1 = "Item1";
            public const string Item2 = "Item2";
            /// <summary>
            /// KEY_ADDITIONAL_TIMEZONE and KEY_ADDITIONAL_TIMEZONE_ITS hold the same text, as do
            /// KEY_CHAREACTERS and KEY_PANEL_CHAREACTERS. Each member of a pair can still be
            /// changed without affecting readers of the other.
            /// </summary>
            public const string KEY_ADDITIONAL_TIMEZONE = "UTC";
            public const string KEY_ADDITIONAL_TIMEZONE_ITS = "UTC";
            public const string KEY_CHAREACTERS = Constants.EXCLUSIONSTRING;
            public const string KEY_DISABLED = "KEY_DISABLED";
            public const string KEY_ENABLED = "KEY_ENABLED";
            /// <summary>
            /// A const may cast an enum member to int because enum members are compile-time
            /// constants. These three keys take whatever values eUnattendedActions gives those
            /// members when this code is compiled.
            /// </summary>
            public const int KEY_HISTORY_RETRIEVER_ENABLED = (int)eUnattendedActions.uaGetCurrentHistory;
            public const int KEY_HISTORY_RETRIEVER_INCIDENT_ONLY = (int)eUnattendedActions.uaSetRAMPointer;
            /// <summary>
            /// Each of the four ITS sync keys is a single bit: 0x2000 is bit 13 (8192), 0x4000 bit
            /// 14 (16384), 0x8000 bit 15 (32768) and 0x10000 bit 16 (65536). They can be OR-ed into
            /// one mask and tested with &amp;; for example, ONCE | EVERYDAY is 0x6000, and 0x6000
            /// &amp; 0x4000 is non-zero. The bit order does not follow frequency, since hourly has
            /// the highest bit. 0x10000 needs a 17th bit, so a 16-bit field cannot carry it.
            /// </summary>
            public const int KEY_ITSE_UNATTENDED_SYNC_EVERYDAY = 0x4000;
            public const int KEY_ITSE_UNATTENDED_SYNC_EVERYHOUR = 0x10000;
            public const int KEY_ITSE_UNATTENDED_SYNC_EVERYWEEK = 0x8000;
            public const int KEY_ITSE_UNATTENDED_SYNC_ONCE = 0x2000;
            public const string KEY_NAME = "Name";
            /// <summary>
            /// The port and timeout defaults are strings, the same type as the TextBoxes
            /// txtPanelPort and txtTimeOut, so they can be assigned to Text directly. Any numeric
            /// check has to parse them first.
            /// </summary>
            public const string KEY_PANEL_BG_PORT = Constants.DEFAULT_PANEL_PORT;
            public const string KEY_PANEL_BG_TIMEOUT = Constants.DEFAULT_PANEL_TIMEOUT;
            public const string KEY_PANEL_CHAREACTERS = Constants.EXCLUSIONSTRING;
            public const int KEY_RETRIEVE_PTR_TO_LAST = (int)eUnattendedActions.uaSetDateTime;
            public const string KEY_SPACE = " ";
            public const string KEY_STRING_DISABLED = "KEY_STRING_DISABLED";
            public const string KEY_STRING_EMPTY = "";
            public const string KEY_STRING_MANUAL = "KEY_STRING_MANUAL";
            public const string KEY_STRING_ZERO = "";
            public const string KEY_TW_GUID = "KeyValue";
            public const string KEY_ZONE_DAYLIGHT = "KEY_ZONE_DAYLIGHT";
            public const string TIME_FORMAT = Constants.cstrTimeOnlyFormater;
            public const string UTC_TIME_0000 = "()";
            public const string m_sPanelName = "txtPanelName";
            /// <summary>
            /// Both members carry eUnattendedStatus's numbers, so casting through int keeps the
            /// meaning: (eUnattendedStatus)(int)CommunicationStatus.STATUS_ENABLE is
            /// eUnattendedStatus.usEnabled.
            /// </summary>
            public enum CommunicationStatus { STATUS_SUCCESS = eUnattendedStatus.usNotApplicable, STATUS_ENABLE = eUnattendedStatus.usEnabled }
            /// <summary>
            /// These are the same two numbers that appear in the message id
            /// IDS_EXCESSRANGE_PANEL_PORT1233_25000. Changing either bound here leaves the text
            /// looked up through that id unchanged. Comparing against them needs a cast, such as
            /// (int)CommunicationPort.ETHERNET_ADDRESS_MAX.
            /// </summary>
            public enum CommunicationPort { ETHERNET_ADDRESS_MIN = 1233, ETHERNET_ADDRESS_MAX = 25000 }
            /// <summary>
            /// LIST_ID_IMPORT has no initializer, so it is one more than LIST_ID_STANDARD, whatever
            /// number CGlobalSettings.PanelSource.Standard carries.
            /// </summary>
            public enum TListID { LIST_ID_STANDARD = CGlobalSettings.PanelSource.Standard, LIST_ID_IMPORT }
        }

        // Separators, quotes, and the UOM registry key and its value names.
        private static class GlobalDefs
        {
            public const string CST_300X0_UOM_SYNCHRONIZE = "CST_300X0_UOM_SYNCHRONIZE";
            public const string CST_65XX_UOM_OFFSET = "CST_65XX_UOM_OFFSET";
            public const string CST_65XX_UOM_SYNCHRONIZE = "CST_65XX_UOM_SYNCHRONIZE";
            public const string CST_67XX_UOM_SYNCHRONIZE = "CST_67XX_UOM_SYNCHRONIZE";
            public const string CST_AMAX1000_UOM_OFFSET = "CST_AMAX1000_UOM_OFFSET";
            public const string CST_AMAX1000_UOM_SYNCHRONIZE = "CST_AMAX1000_UOM_SYNCHRONIZE";
            public const string CST_AMAX21X0_UOM_OFFSET = "CST_AMAX21X0_UOM_OFFSET";
            public const string CST_AMAX21X0_UOM_SYNCHRONIZE = "CST_AMAX21X0_UOM_SYNCHRONIZE";
            /// <summary>
            /// The same Constants.vbs_MINUS that joins the two parts of
            /// StringConstants.PLAN_NAME_FORMAT.
            /// </summary>
            public const string CST_COL_SEPARATOR = Constants.vbs_MINUS;
            public const string CST_CP01_UOM_SYNCHRONIZE = "CST_CP01_UOM_SYNCHRONIZE";
            /// <summary>
            /// These are two single quotes and one single quote. The pair fits the rule, in
            /// DataTable.Select filter text and SQL literals, that a quote inside a quoted string
            /// is doubled: text.Replace(CST_SINGLE_QUERE, CST_DOUBLE_QUERE) turns it's into it''s.
            /// </summary>
            public const string CST_DOUBLE_QUERE = "''";
            public const string CST_NUM_DEFAULT_ZERO = "0";
            public const string CST_SINGLE_QUERE = "'";
            public const string CST_SPACE = " ";
            public const string EventMapSentinalString = "EventMapSentinalString";
            public const string RPSUOMRegKey = CUOMSettings.UOM_REGISTRY_PATH;
        }

        // The time-zone tables and their offset texts ("(UTC-05:00)"), the cellular settings file, the cloud request's version and client.
        private static class EvoGuiConstants
        {
            public const string _CONST_CHAR_RIGHT_BRACKET = ")";
            public const string _D1_PLAN_ID = "D1";
            /// <summary>
            /// Same text as StringConstants.CELLULAR_SETTINGS_INI, with the same leading backslash.
            /// Both must agree for the two names to reach one settings file.
            /// </summary>
            public const string _DEFAULT_INI_FILE_NAME = @"\RPSCellular.ini";
            public const string _MESSAGE_BOX_CAPTION_PROMPT = "_MESSAGE_BOX_CAPTION_PROMPT";
            public const string _POLL_RATE_NONE = CGlobalSettings.sNAREPLACE;
            public const string _TABLE_TIMEZONES = "TimeZones";
            public const string _TABLE_TZ_COMPLETE = "TimeZoneComplete";
            public const string _TABLE_TZ_COUNTRIES = "TimeZoneCountries";
            public const string _UTC_COLON = ":";
            public const string _UTC_EQUAL_ZERO = "(UTC)";
            /// <summary>
            /// The offset pieces build a label such as (UTC-05:00): _UTC_MINUS, then 05, then
            /// _UTC_COLON, then 00, then _CONST_CHAR_RIGHT_BRACKET. A positive offset starts with
            /// _UTC_PLUS instead. A zero offset uses _UTC_EQUAL_ZERO, which has no sign and no
            /// digits.
            /// </summary>
            public const string _UTC_MINUS = "(UTC-";
            public const string _UTC_PLUS = "(UTC+";
            /// <summary>
            /// Both values come from CRemoteAccountManager consts. A const is copied into the
            /// reading code at compile time, so if that class lives in another assembly, a change
            /// there appears here only after this project is rebuilt.
            /// </summary>
            public const string _WEB_SERVICE_CLOUD_CLIENTID = CRemoteAccountManager.RPSClientID;
            public const string _WEB_SERVICE_CLOUD_VERSION = CRemoteAccountManager.ProtocolVersion;
            public const string _align_timezone_datatable_UTCoffset = "UTCOffset";
            /// <summary>
            /// Matches an offset label only at the start of the text. The ^ anchors the match, \(
            /// and \) are literal brackets, and [^)]* takes any run of characters other than a
            /// closing bracket. It matches (UTC-05:00) at the start of (UTC-05:00) Eastern and also
            /// (UTC) on its own. It does not match Eastern (UTC-05:00), where the label is not
            /// first, or (GMT).
            /// </summary>
            public const string _timezone_regex = @"^\(UTC[^)]*\)";
        }

        // Resource ids and default texts (each holds its own name).
        private static class CResourceID
        {
            public const string IDS_CHECK_CELL_BOTH_CELL_MODULE = "IDS_CHECK_CELL_BOTH_CELL_MODULE";
            public const string IDS_CHECK_CELL_CELLMODULE = "IDS_CHECK_CELL_CELLMODULE";
            public const string IDS_CHECK_CELL_SECOND_CELLMODULE = "IDS_CHECK_CELL_SECOND_CELLMODULE";
            /// <summary>
            /// Each IDS_DEFAULT_ id sits beside the IDS_ id of the same message, as
            /// IDS_DEFAULT_CHECK_CELL_CELLMODULE does beside IDS_CHECK_CELL_CELLMODULE. Renaming
            /// one of a pair does not rename the other.
            /// </summary>
            public const string IDS_DEFAULT_CHECK_CELL_BOTH_CELL_MODULE = "IDS_DEFAULT_CHECK_CELL_BOTH_CELL_MODULE";
            public const string IDS_DEFAULT_CHECK_CELL_CELLMODULE = "IDS_DEFAULT_CHECK_CELL_CELLMODULE";
            public const string IDS_DEFAULT_CHECK_CELL_SECOND_CELLMODULE = "IDS_DEFAULT_CHECK_CELL_SECOND_CELLMODULE";
            public const string IDS_DEFAULT_EDIT_PANEL_LABEL = "IDS_DEFAULT_EDIT_PANEL_LABEL";
            public const string IDS_DEFAULT_EXCEPTION_NAME_DUPLICATE = "IDS_DEFAULT_EXCEPTION_NAME_DUPLICATE";
            public const string IDS_DEFAULT_EXCEPTION_NAME_INVALID_CHARACTERS = "IDS_DEFAULT_EXCEPTION_NAME_INVALID_CHARACTERS";
            public const string IDS_DEFAULT_EXCEPTION_NAME_NO_RECORDS = "IDS_DEFAULT_EXCEPTION_NAME_NO_RECORDS";
            public const string IDS_DEFAULT_EXCEPTION_PANEL_INVALID_IP_ADDRESSORNAME = "IDS_DEFAULT_EXCEPTION_PANEL_INVALID_IP_ADDRESSORNAME";
            public const string IDS_DEFAULT_EXCESSRANGE_PANEL_PORT1_25000 = "IDS_DEFAULT_EXCESSRANGE_PANEL_PORT1_25000";
            public const string IDS_DEFAULT_EXCESSRANGE_PANEL_TIMEOUT_45 = "IDS_DEFAULT_EXCESSRANGE_PANEL_TIMEOUT_45";
            public const string IDS_DEFAULT_INVALID_UTC_TIMEZONE_SELECTED = "IDS_DEFAULT_INVALID_UTC_TIMEZONE_SELECTED";
            public const string IDS_DEFAULT_NONE_UNATTENDENT_MODE_MSG = "IDS_DEFAULT_NONE_UNATTENDENT_MODE_MSG";
            public const string IDS_DEFAULT_ONTIME_UNATTENDENI_MODE_MSG = "IDS_DEFAULT_ONTIME_UNATTENDENI_MODE_MSG";
            public const string IDS_DEFAULT_PANEL_TIME = "IDS_DEFAULT_PANEL_TIME";
            public const string IDS_DEFAULT_SCHEDULE_INFO = "IDS_DEFAULT_SCHEDULE_INFO";
            public const string IDS_DEFAULT_TEMPALTE_TITLE_BAR = "IDS_DEFAULT_TEMPALTE_TITLE_BAR";
            public const string IDS_DEFAULT_WARNING = "IDS_DEFAULT_WARNING";
            public const string IDS_DEFAULT_WORKLIST_TEMPALTE_VIEW_PANEL_VER = "IDS_DEFAULT_WORKLIST_TEMPALTE_VIEW_PANEL_VER";
            public const string IDS_EDIT_PANEL_LABEL = "IDS_EDIT_PANEL_LABEL";
            public const string IDS_EXCEPTION_NAME_DUPLICATE = "IDS_EXCEPTION_NAME_DUPLICATE";
            public const string IDS_EXCEPTION_NAME_INVALID_CHARACTERS = "IDS_EXCEPTION_NAME_INVALID_CHARACTERS";
            public const string IDS_EXCEPTION_NAME_NO_RECORDS = "IDS_EXCEPTION_NAME_NO_RECORDS";
            public const string IDS_EXCEPTION_PANEL_INVALID_IP_ADDRESSORNAME = "IDS_EXCEPTION_PANEL_INVALID_IP_ADDRESSORNAME";
            /// <summary>
            /// IDS_EXCESSRANGE_PANEL_PORT1233_25000 carries the bounds of
            /// CommonString.CommunicationPort in its name. IDS_EXCESSRANGE_PANEL_PORT1_25000
            /// carries the wider range from 1, and each looks up its own text.
            /// </summary>
            public const string IDS_EXCESSRANGE_PANEL_PORT1233_25000 = "IDS_EXCESSRANGE_PANEL_PORT1233_25000";
            public const string IDS_EXCESSRANGE_PANEL_PORT1_25000 = "IDS_EXCESSRANGE_PANEL_PORT1_25000";
            public const string IDS_EXCESSRANGE_PANEL_TIMEOUT = "IDS_EXCESSRANGE_PANEL_TIMEOUT";
            public const string IDS_EXCESSRANGE_PANEL_TIMEOUT_45 = "IDS_EXCESSRANGE_PANEL_TIMEOUT_45";
            public const string IDS_KEYWORD_WORKLIST_TEMPALTE_VIEW_PANEL_VER = "IDS_KEYWORD_WORKLIST_TEMPALTE_VIEW_PANEL_VER";
            public const string IDS_NONE_UNATTENDENT_MODE_MSG = "IDS_NONE_UNATTENDENT_MODE_MSG";
            public const string IDS_ONTIME_UNATTENDENI_MODE_MSG = "IDS_ONTIME_UNATTENDENI_MODE_MSG";
            public const string IDS_PANEL_TIME = "IDS_PANEL_TIME";
            public const string IDS_SCHEDULE_INFO = "IDS_SCHEDULE_INFO";
            public const string IDS_TEMPALTE_TITLE_BAR = "IDS_TEMPALTE_TITLE_BAR";
            public const string IDS_WARNING = "IDS_WARNING";
        }

        // Resource ids and default texts (each holds its own name).
        private static class ResourceString
        {
            /// <summary>
            /// Every id here has a partner ending in _DEFAULT, 19 pairs in all. A new message added
            /// here needs both halves.
            /// </summary>
            public const string CELLULAR_COM_ERROR = "CELLULAR_COM_ERROR";
            public const string CELLULAR_COM_ERROR_DEFAULT = "CELLULAR_COM_ERROR_DEFAULT";
            public const string CELLULAR_INFO_ADD_ACC = "CELLULAR_INFO_ADD_ACC";
            public const string CELLULAR_INFO_ADD_ACC_DEFAULT = "CELLULAR_INFO_ADD_ACC_DEFAULT";
            public const string CELLULAR_SUCCESS = "CELLULAR_SUCCESS";
            public const string CELLULAR_SUCCESS_DEFAULT = "CELLULAR_SUCCESS_DEFAULT";
            public const string CELL_DETAILS_FOUND = "CELL_DETAILS_FOUND";
            public const string CELL_DETAILS_FOUND_DEFAULT = "CELL_DETAILS_FOUND_DEFAULT";
            public const string CLOUD_INFO_ADD_ACC = "CLOUD_INFO_ADD_ACC";
            public const string CLOUD_INFO_ADD_ACC_DEFAULT = "CLOUD_INFO_ADD_ACC_DEFAULT";
            public const string INQUIRY_FAILED = "INQUIRY_FAILED";
            public const string INQUIRY_FAILED_DEFAULT = "INQUIRY_FAILED_DEFAULT";
            public const string INVALID_USER_PWD = "INVALID_USER_PWD";
            public const string INVALID_USER_PWD_DEFAULT = "INVALID_USER_PWD_DEFAULT";
            public const string INVALID_WYLESS_PROPERTIES = "INVALID_WYLESS_PROPERTIES";
            public const string INVALID_WYLESS_PROPERTIES_DEFAULT = "INVALID_WYLESS_PROPERTIES_DEFAULT";
            public const string LBL_INFORMATION = "LBL_INFORMATION";
            public const string LBL_INFORMATION_DEFAULT = "LBL_INFORMATION_DEFAULT";
            public const string LBL_WARNING = "LBL_WARNING";
            public const string LBL_WARNING_DEFAULT = "LBL_WARNING_DEFAULT";
            public const string LOGIN_REQUIRED = "LOGIN_REQUIRED";
            public const string LOGIN_REQUIRED_DEFAULT = "LOGIN_REQUIRED_DEFAULT";
            public const string MODEM_INFO_ADD_ACC = "MODEM_INFO_ADD_ACC";
            public const string MODEM_INFO_ADD_ACC_DEFAULT = "MODEM_INFO_ADD_ACC_DEFAULT";
            public const string NETWORK_INFO_ADD_ACC = "NETWORK_INFO_ADD_ACC";
            public const string NETWORK_INFO_ADD_ACC_DEFAULT = "NETWORK_INFO_ADD_ACC_DEFAULT";
            public const string NO_CELLULAR_CONNECTION = "NO_CELLULAR_CONNECTION";
            public const string NO_CELLULAR_CONNECTION_DEFAULT = "NO_CELLULAR_CONNECTION_DEFAULT";
            public const string NO_INTERNET_CONNECTION = "NO_INTERNET_CONNECTION";
            public const string NO_INTERNET_CONNECTION_DEFAULT = "NO_INTERNET_CONNECTION_DEFAULT";
            public const string PANEL_INFO_ADD_ACC = "PANEL_INFO_ADD_ACC";
            public const string PANEL_INFO_ADD_ACC_DEFAULT = "PANEL_INFO_ADD_ACC_DEFAULT";
            public const string RAVEN_XT_LTE_RADIO = "RAVEN_XT_LTE_RADIO";
            public const string RAVEN_XT_LTE_RADIO_DEFAULT = "RAVEN_XT_LTE_RADIO_DEFAULT";
            public const string SIERRA_RADIO = "SIERRA_RADIO";
            public const string SIERRA_RADIO_DEFAULT = "SIERRA_RADIO_DEFAULT";
            public const string TFSADMIN_MSG = "TFSADMIN_MSG";
            public const string TFSADMIN_MSG_DEFAULT = "TFSADMIN_MSG_DEFAULT";
        }

        // Resource ids (each holds its own name).
        private static class LocalizedResourceStringConstants
        {
            /// <summary>
            /// Unlike ResourceString, none of these ids has a _DEFAULT partner.
            /// </summary>
            public const string FAILED_HEADING = "FAILED_HEADING";
            public const string MAPPING_UNAUTHORIZE = "MAPPING_UNAUTHORIZE";
            public const string MULTIMONITOR_SUB_REGISTER_VALUE = "MULTIMONITOR_SUB_REGISTER_VALUE";
            public const string REGISTER_SUBPANEL_WITH_CBS = "REGISTER_SUBPANEL_WITH_CBS";
            public const string TEMPLATEDATAVIEW_INFORMATIONAL_HEADING = "TEMPLATEDATAVIEW_INFORMATIONAL_HEADING";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY = "TEMPLATEDATAVIEW_MESSAGE_BOX_COVERTPOWERSWITCHPAIRINGNECESSARY";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_FAILED = "TEMPLATEDATAVIEW_MESSAGE_BOX_FAILED";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_INVALIDINSTALLERID = "TEMPLATEDATAVIEW_MESSAGE_BOX_INVALIDINSTALLERID";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_INVALIDPANELID = "TEMPLATEDATAVIEW_MESSAGE_BOX_INVALIDPANELID";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_NOTPANELMAKER = "TEMPLATEDATAVIEW_MESSAGE_BOX_NOTPANELMAKER";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_PANELIDNOTAVAILABLEINCLOUD = "TEMPLATEDATAVIEW_MESSAGE_BOX_PANELIDNOTAVAILABLEINCLOUD";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_PANELNOTAVAILABLE = "TEMPLATEDATAVIEW_MESSAGE_BOX_PANELNOTAVAILABLE";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_PANELRECORDSYNCTOCLOUDSUCCESSFUL = "TEMPLATEDATAVIEW_MESSAGE_BOX_PANELRECORDSYNCTOCLOUDSUCCESSFUL";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_PANELWITHDOWNLOADIDALREADYREGISTERED = "TEMPLATEDATAVIEW_MESSAGE_BOX_PANELWITHDOWNLOADIDALREADYREGISTERED";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_PROXYAUTHENTICATIONFAILED = "TEMPLATEDATAVIEW_MESSAGE_BOX_PROXYAUTHENTICATIONFAILED";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_PROXYFAILED = "TEMPLATEDATAVIEW_MESSAGE_BOX_PROXYFAILED";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_PROXYINVALIDCREDENTIALS = "TEMPLATEDATAVIEW_MESSAGE_BOX_PROXYINVALIDCREDENTIALS";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_PS_ALREADY_REGISTERED = "TEMPLATEDATAVIEW_MESSAGE_BOX_PS_ALREADY_REGISTERED";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_REGISTEREDSUCCESSFULLY = "TEMPLATEDATAVIEW_MESSAGE_BOX_REGISTEREDSUCCESSFULLY";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_REGISTRATIONFAILEDMANUAL = "TEMPLATEDATAVIEW_MESSAGE_BOX_REGISTRATIONFAILEDMANUAL";
            public const string TEMPLATEDATAVIEW_MESSAGE_BOX_SYNCPANELFAILED = "TEMPLATEDATAVIEW_MESSAGE_BOX_SYNCPANELFAILED";
        }

        // The members of the daylight-saving items (KeyValuePair).
        private static class RpsConfigConstants
        {
            /// <summary>
            /// KeyValuePair exposes Key and Value as properties. A binding by name through these
            /// two strings reads those properties, so the texts must stay equal to the property
            /// names.
            /// </summary>
            public const string KEY = "Key";
            public const string VALUE = "Value";
        }

        // The plan a cellular connector starts with (Constants' CELLULAR_DATAPLANID) and its poll rate.
        private static class DataPlanDefaultConstants
        {
            /// <summary>
            /// The default plan id is a const taken from Constants. The default poll rate, by
            /// contrast, is a static readonly field read from CGlobalSettings.sNAREPLACE when the
            /// class is first used.
            /// </summary>
            public const string DefaultPlanValue_PlanId = Constants.CELLULAR_DATAPLANID;
            public static readonly string DefaultPlanValue_PollingFrequency = CGlobalSettings.sNAREPLACE;
        }
        // What CustomTextField.DisplayDialog gives back when it is cancelled.
        private enum CResultCode { RESULT_CODE_ERROR = -1 }

        // The GUID of a template not saved yet (CAccountData starts with none).
        private static class CommonDefines
        {
            public const string UNASSIGNEDPANELGUID = CConstants.EMPTYSTRING;
        }

        // The WebServices table's key and address columns, and the cloud service's row.
        private static class Configuration
        {
            /// <summary>
            /// These are column names, so they must match the WebServices table's schema. VALUE
            /// names the URL column, not a column called Value.
            /// </summary>
            public const string CONFIG_ID = "ID";
            public const string VALUE = "URL";
        }

        /// <summary>
        /// Its single member carries WebserviceType.CBS's number, so
        /// (int)CBSValue.CBSDESTINATIONURL equals (int)RAMV.DataBaseManager.WebserviceType.CBS.
        /// </summary>
        private enum CBSValue { CBSDESTINATIONURL = RAMV.DataBaseManager.WebserviceType.CBS }

        // The session's unique string the cloud request's client id ends with; made once, when first asked for.
        private static class RPSUniqueString
        {
            /// <summary>
            /// Null until NewUniqueSessionString first runs; after that it holds the value from the
            /// latest call.
            /// </summary>
            public static string UniqueString;

            public static string NewUniqueSessionString()
            {
                // Each call makes a fresh GUID and overwrites UniqueString, so a second call
                // changes the string the next reader sees. The N format gives 32 hexadecimal
                // digits with no hyphens or braces.
                UniqueString = System.Guid.NewGuid().ToString("N");
                return UniqueString;
            }
        }

        // Panel types (PanelTypes.PanelTypeID, RAMV.GlobalSettings.PanelType), the item order of the
        // language, encryption, key and cellular-connector combos.
        private static class CPanel
        {
            /// <summary>
            /// Each member is PanelType's value cast to short. A constant cast is checked at
            /// compile time, so a PanelType value outside the short range would stop this code from
            /// compiling rather than wrap. A plain cast back, such as (PanelType)eD9112, gives
            /// PanelType.D9112.
            /// </summary>
            public enum PanelTypeEnum : short
            {
                /// <summary>
                /// eNone stands for PanelType.INVALIDPANEL, not for zero. default(PanelTypeEnum) is
                /// 0, and it equals eNone only if INVALIDPANEL is 0.
                /// </summary>
                eNone = (short)PanelType.INVALIDPANEL,
                eD9112 = (short)PanelType.D9112,
                eD7212G = (short)PanelType.D7212G,
                eD7412G = (short)PanelType.D7412G,
                eD9412G = (short)PanelType.D9412G,
                eD7212GV3 = (short)PanelType.D7212GV3,
                eD7412GV3 = (short)PanelType.D7412GV3,
                eD9412GV3 = (short)PanelType.D9412GV3,
                eD7112GV4 = (short)PanelType.D7112GV4,
                eD7212GV4 = (short)PanelType.D7212GV4,
                eD7412GV4 = (short)PanelType.D7412GV4,
                eD9412GV4 = (short)PanelType.D9412GV4,
                eD9133GV4 = (short)PanelType.D9133GV4,
                eD9112B = (short)PanelType.D9112B,
                eD9192 = (short)PanelType.D9192,
                eD9192B = (short)PanelType.D9192B,
                eD9212G = (short)PanelType.D9212G,
                eD9132G = (short)PanelType.D9132G,
                eD7212GUL = (short)PanelType.D7212GUL,
                eD12002GPlus = (short)PanelType.D12002GPlus,
                eB9512G_BV = (short)PanelType.B9512G_BV
            }
            public enum PanelLanguageEnum { eEnglish = LanguageIndex.English, eFrench = LanguageIndex.French }
            /// <summary>
            /// Unnumbered members start at 0 and go up by one, so eNoEncryption is 0 and
            /// eAesEncryption is 1. A combo SelectedIndex of 1 therefore maps to AES by a plain
            /// cast. A SelectedIndex of -1, meaning no item is chosen, maps to no member.
            /// </summary>
            public enum EncryptionEnum { eNoEncryption, eAesEncryption }
            /// <summary>
            /// The only key index is eStandard, value 0, so index 0 is the only one that maps to a
            /// named member.
            /// </summary>
            public enum AesKeyIndexEnum { eStandard }
            /// <summary>
            /// eSierra is 0 and eRavenXTLTE is 1. The connector combo's items have to be added in
            /// this order for an index cast to pick the right device.
            /// </summary>
            public enum CellularDeviceTypeEnum { eSierra, eRavenXTLTE }
        }
    }
}
