/*
 * Gathers the fixed values the main window's code works with: resource ids, picture and help file
 * names, database column names, registry paths, the credential service's reply field names and
 * several small enums. Every member is a compile-time constant or an enum member, so each value is
 * copied into the code that uses it, nothing is held as state and no call order applies. A few
 * constants are built from CGlobalSettings and DBConstants constants and take their values at
 * compile time. TableType, eUnattendedStatus and CGlobalSettings are named without qualification,
 * resolved through the using directives or the enclosing namespace.
 */
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;

namespace RAMV
{
	// The constant holders only the main window's files name. A resource id, and a default text the code passes
	// with it, holds its own name, which the resource manager gives back (the texts are missing); names the
	// database, the registry, the files and the services know have the values the window reads or writes.
	public partial class CCruxDialog
	{
		/// <summary>Resource ids of the menus, toolbar and help keywords.</summary>
		private static class CCommonStringResourceConstants
		{
			/// <summary>
			/// Members are ordered by name, not by menu position, so moving one changes no value.
			/// An id and its _DEFAULT partner are different strings: IDSS_ABOUT is "IDSS_ABOUT",
			/// while IDSS_ABOUT_DEFAULT is "IDSS_ABOUT_DEFAULT".
			/// </summary>
			public const string IDSS_ABOUT = "IDSS_ABOUT";
			public const string IDSS_ABOUT_DEFAULT = "IDSS_ABOUT_DEFAULT";
			/// <summary>
			/// The partner of IDSS_ACCOUNTNOTE is spelled IDSS_ACCOUNTNOTES_DEFAULT, with a plural.
			/// </summary>
			public const string IDSS_ACCOUNTNOTE = "IDSS_ACCOUNTNOTE";
			public const string IDSS_ACCOUNTNOTES_DEFAULT = "IDSS_ACCOUNTNOTES_DEFAULT";
			public const string IDSS_ACTIVITIES = "IDSS_ACTIVITIES";
			public const string IDSS_ACTIVITIES_DEFAULT = "IDSS_ACTIVITIES_DEFAULT";
			public const string IDSS_ADVANCED_SETTINGS = "IDSS_ADVANCED_SETTINGS";
			public const string IDSS_ADVANCED_SETTINGS_DEFAULT = "IDSS_ADVANCED_SETTINGS_DEFAULT";
			public const string IDSS_BACKUP = "IDSS_BACKUP";
			public const string IDSS_BACKUP_DEFAULT = "IDSS_BACKUP_DEFAULT";
			public const string IDSS_BUILDRSCCERTIFICATE = "IDSS_BUILDRSCCERTIFICATE";
			public const string IDSS_BUILDRSCCERTIFICATE_DEFAULT = "IDSS_BUILDRSCCERTIFICATE_DEFAULT";
			public const string IDSS_CHANGE_LOGO = "IDSS_CHANGE_LOGO";
			public const string IDSS_CHANGE_LOGO_DEFAULT = "IDSS_CHANGE_LOGO_DEFAULT";
			/// <summary>
			/// Unlike its neighbours, this member holds the readable text "Online Status", with a
			/// space, instead of its own name.
			/// </summary>
			public const string IDSS_CIAMSTATUS = "Online Status";
			public const string IDSS_CLOUD = "IDSS_CLOUD";
			public const string IDSS_CLOUD_DEFAULT = "IDSS_CLOUD_DEFAULT";
			public const string IDSS_CUSTOM_TEXT = "IDSS_CUSTOM_TEXT";
			public const string IDSS_CUSTOM_TEXT_DEFAULT = "IDSS_CUSTOM_TEXT_DEFAULT";
			public const string IDSS_CUSTOM_VIEW = "IDSS_CUSTOM_VIEW";
			/// <summary>
			/// The language entries have no _DEFAULT partner, and each holds only its own name.
			/// </summary>
			public const string IDSS_CZECH = "IDSS_CZECH";
			public const string IDSS_DANISH = "IDSS_DANISH";
			public const string IDSS_DELETE = "IDSS_DELETE";
			public const string IDSS_DELETE_DEFAULT = "IDSS_DELETE_DEFAULT";
			public const string IDSS_DISABLEUNATTENDED = "IDSS_DISABLEUNATTENDED";
			public const string IDSS_DISABLEUNATTENDED_DEFAULT = "IDSS_DISABLEUNATTENDED_DEFAULT";
			public const string IDSS_DUTCH = "IDSS_DUTCH";
			public const string IDSS_ENABLEUNATTENDED = "IDSS_ENABLEUNATTENDED";
			public const string IDSS_ENABLEUNATTENDED_DEFAULT = "IDSS_ENABLEUNATTENDED_DEFAULT";
			public const string IDSS_ENGLISH = "IDSS_ENGLISH";
			public const string IDSS_ENTERPRISE_SOLN = "IDSS_ENTERPRISE_SOLN";
			public const string IDSS_ENTERPRISE_SOLN_DEFAULT = "IDSS_ENTERPRISE_SOLN_DEFAULT";
			public const string IDSS_EXIT = "IDSS_EXIT";
			public const string IDSS_EXIT_DEFAULT = "IDSS_EXIT_DEFAULT";
			/// <summary>
			/// Export comes as one id plus three variants (all, selection and view), each with its
			/// own _DEFAULT partner.
			/// </summary>
			public const string IDSS_EXPORT = "IDSS_EXPORT";
			public const string IDSS_EXPORTALL = "IDSS_EXPORTALL";
			public const string IDSS_EXPORTALL_DEFAULT = "IDSS_EXPORTALL_DEFAULT";
			public const string IDSS_EXPORTSELECTION = "IDSS_EXPORTSELECTION";
			public const string IDSS_EXPORTSELECTION_DEFAULT = "IDSS_EXPORTSELECTION_DEFAULT";
			public const string IDSS_EXPORTVIEW = "IDSS_EXPORTVIEW";
			public const string IDSS_EXPORTVIEW_DEFAULT = "IDSS_EXPORTVIEW_DEFAULT";
			public const string IDSS_EXPORT_DEFAULT = "IDSS_EXPORT_DEFAULT";
			public const string IDSS_EXPORT_MENU = "IDSS_EXPORT_MENU";
			public const string IDSS_EXPORT_MENU_DEFAULT = "IDSS_EXPORT_MENU_DEFAULT";
			public const string IDSS_FILE_MENU = "IDSS_FILE_MENU";
			public const string IDSS_FRENCH = "IDSS_FRENCH";
			public const string IDSS_GERMAN = "IDSS_GERMAN";
			public const string IDSS_GREEK = "IDSS_GREEK";
			public const string IDSS_HELP = "IDSS_HELP";
			public const string IDSS_HELP_DEFAULT = "IDSS_HELP_DEFAULT";
			public const string IDSS_HISTORY = "IDSS_HISTORY";
			public const string IDSS_HISTORY_DEFAULT = "IDSS_HISTORY_DEFAULT";
			public const string IDSS_HUNGARIAN = "IDSS_HUNGARIAN";
			public const string IDSS_IMPORTFILE_MODIFIED = "IDSS_IMPORTFILE_MODIFIED";
			public const string IDSS_ITALIAN = "IDSS_ITALIAN";
			public const string IDSS_LANMENU = "IDSS_LANMENU";
			public const string IDSS_LINKS = "IDSS_LINKS";
			public const string IDSS_LINKS_DEFAULT = "IDSS_LINKS_DEFAULT";
			public const string IDSS_LISTS_MENU = "IDSS_LISTS_MENU";
			public const string IDSS_LOCATE = "IDSS_LOCATE";
			public const string IDSS_LOCATE_DEFAULT = "IDSS_LOCATE_DEFAULT";
			public const string IDSS_LOGIN = "IDSS_LOGIN";
			public const string IDSS_LOGIN_DEFAULT = "IDSS_LOGIN_DEFAULT";
			public const string IDSS_LOGO_BODY_TEXT = "IDSS_LOGO_BODY_TEXT";
			public const string IDSS_LOGO_BODY_TEXT_DEFAULT = "IDSS_LOGO_BODY_TEXT_DEFAULT";
			public const string IDSS_MAIN_SCREEN_HELP_DEFAULT_KEYWORD = "IDSS_MAIN_SCREEN_HELP_DEFAULT_KEYWORD";
			public const string IDSS_MAIN_SCREEN_HELP_KEYWORD = "IDSS_MAIN_SCREEN_HELP_KEYWORD";
			public const string IDSS_MANAGEBOSCHSECURITYMGR = "IDSS_MANAGEBOSCHSECURITYMGR";
			public const string IDSS_MANAGEBOSCHSECURITYMGR_DEFAULT = "IDSS_MANAGEBOSCHSECURITYMGR_DEFAULT";
			public const string IDSS_MENUS_DELETEVIEW = "IDSS_MENUS_DELETEVIEW";
			public const string IDSS_MENUS_DELETEVIEW_DEFAULT = "IDSS_MENUS_DELETEVIEW_DEFAULT";
			public const string IDSS_MENUS_FILTER = "IDSS_MENUS_FILTER";
			public const string IDSS_MENUS_FILTER_DEFAULT = "IDSS_MENUS_FILTER_DEFAULT";
			public const string IDSS_MENUS_MAKELINK = "IDSS_MENUS_MAKELINK";
			public const string IDSS_MENUS_MAKELINK_DEFAULT = "IDSS_MENUS_MAKELINK_DEFAULT";
			/// <summary>
			/// IDSS_MENUS_RAPBUILDER_DEFAULT stands alone in this class, with no
			/// IDSS_MENUS_RAPBUILDER beside it.
			/// </summary>
			public const string IDSS_MENUS_RAPBUILDER_DEFAULT = "IDSS_MENUS_RAPBUILDER_DEFAULT";
			public const string IDSS_NEW = "IDSS_NEW";
			public const string IDSS_NEW_DEFAULT = "IDSS_NEW_DEFAULT";
			public const string IDSS_NORWEGIAN = "IDSS_NORWEGIAN";
			public const string IDSS_OPEN = "IDSS_OPEN";
			public const string IDSS_OPENCONFIGASSISTANT = "IDSS_OPENCONFIGASSISTANT";
			public const string IDSS_OPENCONFIGASSISTANT_DEFAULT = "IDSS_OPENCONFIGASSISTANT_DEFAULT";
			public const string IDSS_OPEN_DEFAULT = "IDSS_OPEN_DEFAULT";
			public const string IDSS_OPERATIONS = "IDSS_OPERATIONS";
			public const string IDSS_OPERATIONS_DEFAULT = "IDSS_OPERATIONS_DEFAULT";
			public const string IDSS_OPERATORS = "IDSS_OPERATORS";
			public const string IDSS_OPERATORS_DEFAULT = "IDSS_OPERATORS_DEFAULT";
			public const string IDSS_OPERLVPANELS = "IDSS_OPERLVPANELS";
			public const string IDSS_OPERLVPANELS_DEFAULT = "IDSS_OPERLVPANELS_DEFAULT";
			public const string IDSS_PANELS = "IDSS_PANELS";
			public const string IDSS_PANELS_DEFAULT = "IDSS_PANELS_DEFAULT";
			public const string IDSS_PASSWORD_CHANGEPASSWORD = "IDSS_PASSWORD_CHANGEPASSWORD";
			public const string IDSS_PASSWORD_CHANGEPASSWORD_DEFAULT = "IDSS_PASSWORD_CHANGEPASSWORD_DEFAULT";
			public const string IDSS_POLISH = "IDSS_POLISH";
			public const string IDSS_PORTUGUESE = "IDSS_PORTUGUESE";
			public const string IDSS_PRINT = "IDSS_PRINT";
			public const string IDSS_PRINT_DEFAULT = "IDSS_PRINT_DEFAULT";
			public const string IDSS_REFRESH = "IDSS_REFRESH";
			public const string IDSS_REPORTS = "IDSS_REPORTS";
			public const string IDSS_REPORTS_DEFAULT = "IDSS_REPORTS_DEFAULT";
			public const string IDSS_RESTORE = "IDSS_RESTORE";
			public const string IDSS_RESTORE_DEFAULT = "IDSS_RESTORE_DEFAULT";
			public const string IDSS_RUSSIAN = "IDSS_RUSSIAN";
			public const string IDSS_SAVETEMPLATE = "IDSS_SAVETEMPLATE";
			public const string IDSS_SAVETEMPLATE_DEFAULT = "IDSS_SAVETEMPLATE_DEFAULT";
			public const string IDSS_SETTINGS = "IDSS_SETTINGS";
			/// <summary>
			/// The partner of IDSS_SETTINGS is named IDSS_SETTINGS_DEFAULT_CONFIGURE, not
			/// IDSS_SETTINGS_DEFAULT.
			/// </summary>
			public const string IDSS_SETTINGS_DEFAULT_CONFIGURE = "IDSS_SETTINGS_DEFAULT_CONFIGURE";
			public const string IDSS_SPANISH = "IDSS_SPANISH";
			public const string IDSS_STARTUOM = "IDSS_STARTUOM";
			public const string IDSS_STARTUOM_DEFAULT = "IDSS_STARTUOM_DEFAULT";
			public const string IDSS_STARTUP = "IDSS_STARTUP";
			public const string IDSS_STARTUP_DEFAULT = "IDSS_STARTUP_DEFAULT";
			public const string IDSS_STOP = "IDSS_STOP";
			public const string IDSS_STOPUOM = "IDSS_STOPUOM";
			public const string IDSS_STOPUOM_DEFAULT = "IDSS_STOPUOM_DEFAULT";
			public const string IDSS_STOP_DEFAULT = "IDSS_STOP_DEFAULT";
			public const string IDSS_SWEDISH = "IDSS_SWEDISH";
			public const string IDSS_SYSTEMCONFIG = "IDSS_SYSTEMCONFIG";
			public const string IDSS_SYSTEMCONFIG_DEFAULT = "IDSS_SYSTEMCONFIG_DEFAULT";
			public const string IDSS_SYSTEMNOTES = "IDSS_SYSTEMNOTES";
			public const string IDSS_SYSTEMNOTES_DEFAULT = "IDSS_SYSTEMNOTES_DEFAULT";
			public const string IDSS_TABHELPSOFTWARE = "IDSS_TABHELPSOFTWARE";
			public const string IDSS_TABHELPSOFTWARE_DEFAULT = "IDSS_TABHELPSOFTWARE_DEFAULT";
			public const string IDSS_TAB_START = "IDSS_TAB_START";
			public const string IDSS_TAB_START_DEFAULT = "IDSS_TAB_START_DEFAULT";
			public const string IDSS_TEMPLATES = "IDSS_TEMPLATES";
			public const string IDSS_TEMPLATES_DEFAULT = "IDSS_TEMPLATES_DEFAULT";
			public const string IDSS_TOOLBAR_OPENACCOUNTASSISTANT = "IDSS_TOOLBAR_OPENACCOUNTASSISTANT";
			public const string IDSS_TOOLBAR_OPENACCOUNTASSISTANT_DEFAULT = "IDSS_TOOLBAR_OPENACCOUNTASSISTANT_DEFAULT";
			public const string IDSS_TURKISH = "IDSS_TURKISH";
			public const string IDSS_UNATTENDED = "IDSS_UNATTENDED";
			public const string IDSS_UNATTENDED_DEFAULT = "IDSS_UNATTENDED_DEFAULT";
			public const string IDSS_USE_BOSCH_LOGO = "IDSS_USE_BOSCH_LOGO";
			public const string IDSS_USE_BOSCH_LOGO_DEFAULT = "IDSS_USE_BOSCH_LOGO_DEFAULT";
			public const string IDSS_VIEW = "IDSS_VIEW";
			public const string IDSS_VIEW_DEFAULT = "IDSS_VIEW_DEFAULT";
			public const string IDSS_WINDOWS = "IDSS_WINDOWS";
			public const string IDSS_WINDOWS_DEFAULT = "IDSS_WINDOWS_DEFAULT";
			/// <summary>
			/// The last entries use the IDS_, RPS_ and STR_ prefixes instead of IDSS_, and each
			/// still holds its own name.
			/// </summary>
			public const string IDS_IMPORT = "IDS_IMPORT";
			public const string IDS_REMOVELINK = "IDS_REMOVELINK";
			public const string IDS_REMOVELINK_DEFAULT = "IDS_REMOVELINK_DEFAULT";
			public const string RPS_MAIN_SCREEN_HEADER_DEFAULT = "RPS_MAIN_SCREEN_HEADER_DEFAULT";
			public const string STR_LOGOUT = "STR_LOGOUT";
			public const string STR_LOGOUT_DEFAULT = "STR_LOGOUT_DEFAULT";
			/// <summary>
			/// STR_MYPROFILE has no _DEFAULT partner, unlike STR_LOGOUT.
			/// </summary>
			public const string STR_MYPROFILE = "STR_MYPROFILE";
		}

		/// <summary>The pictures, help file, settings and parameters the window reads.</summary>
		private static class CCommonString
		{
			/// <summary>
			/// Most names here begin with "/", so joining one to a folder by concatenation needs no
			/// separator of its own: "C:\App" + HELPFILE gives "C:\App/RAMV.chm".
			/// </summary>
			public const string ADXMFILEPATH = "/ADXM.exe";
			public const string APPPARAM_UOMOSREQ = "2";
			public const string APPTYPE = "AppType";
			public const string BUTTONSENLARGEIMAGE = "/ButtonsEnlarge.png";
			public const string BUTTONSSHRINKIMAGE = "/ButtonsShrink.png";
			public const string CONFIGSECTION = "Installation";
			/// <summary>
			/// CREATENEWTOOLTIPIMAGE is the one picture name here with no leading "/".
			/// </summary>
			public const string CREATENEWTOOLTIPIMAGE = "CreateNewTooltip.png";
			public const string HELPFILE = "/RAMV.chm";
			public const string LANCODE = "LangId";
			public const string MAINBOSCHLOGOIMAGE = "/MainLogo.png";
			/// <summary>
			/// A const initializer must itself be constant, so CGlobalSettings.RegistryFolderPath
			/// is a const whose value is copied in at compile time. cREGISTRY_RPS_SUBKEY below
			/// holds the same value.
			/// </summary>
			public const string RAMVLOCKEY = CGlobalSettings.RegistryFolderPath;
			public const string RPS_ADXMFILE = "/UOM.dll";
			/// <summary>
			/// SELECTEDLANGUAGEIMAGEPATH and USERFILEPATH are a lone "/", a separator between a
			/// folder and a file name: "Lang" + "/" + "en.png" gives "Lang/en.png".
			/// </summary>
			public const string SELECTEDLANGUAGEIMAGEPATH = "/";
			public const string TOOLBARCLOUD = "/ToolbarCloud.png";
			public const string TOOLBARCONFIGASSISTANT = "/ToolbarConfigAssistant.png";
			public const string TOOLBARDELETEIMAGE = "/ToolbarDelete.png";
			public const string TOOLBARDELETEVIEWIMAGE = "/ToolbarDeleteView.png";
			public const string TOOLBARENTERPRISE = "/ToolbarEnterprise.png";
			public const string TOOLBARFILE = "/ToolbarFile.png";
			public const string TOOLBARFILTEREDHISTORY = "/ToolbarFilteredHistory.png";
			public const string TOOLBARFILTERIMAGE = "/ToolbarFilter.png";
			public const string TOOLBARLOCATEIMAGE = "/ToolbarLocate.png";
			public const string TOOLBARLWCLOCATEIMAGE = "/ToolbarLwcLocate.png";
			public const string TOOLBARLWCRESETIMAGE = "/ToolbarLwcReset.png";
			public const string TOOLBARNEWIMAGE = "/ToolbarNew.png";
			public const string TOOLBAROPENIMAGE = "/ToolbarOpen.png";
			public const string TOOLBARRSC = "/ToolbarRSC.png";
			public const string TOOLBARSBKGNDIMAGE = "/ToolbarBackground.png";
			public const string TOOLBARUNFILTEREDHISTORY = "/ToolbarUnfilteredHistory.png";
			public const string TOOLBARUOM = "/ToolbarUOM.png";
			public const string TOOLBARVIEWIMAGE = "/ToolbarView.png";
			public const string UNATTENDEDMODE = "/UnattendedMode.png";
			public const string USERFILEPATH = "/";
		}

		/// <summary>Columns of the panel types table the UOM check reads.</summary>
		private static class CDBFieldNames
		{
			/// <summary>
			/// The values are column names as written, so a read by a name the table does not have
			/// fails. APP_PARAM_COL_NAME holds PanelSource and APP_PARAM_COL_VALUE holds
			/// PanelTypeID.
			/// </summary>
			public const string APP_PARAM_COL_NAME = "PanelSource";
			public const string APP_PARAM_COL_VALUE = "PanelTypeID";
		}

		/// <summary>Windows minor versions the unattended menu is hidden on.</summary>
		private enum CRAMVEnum
		{
			/// <summary>
			/// The enum is int-based, so comparing it with an int version field needs a cast:
			/// (int)CRAMVEnum.NINETY gives 90 and (int)CRAMVEnum.ONEZERO gives 10.
			/// </summary>
			ONEZERO = 10,
			NINETY = 90
		}

		/// <summary>Sort order, filter state and splash texts.</summary>
		private static class CConfigurationConstants
		{
			/// <summary>
			/// ASC and DESC are SQL's sort keywords and carry no spaces, so a clause built with
			/// them must add its own: "ORDER BY Name" + " " + DESC gives "ORDER BY Name DESC".
			/// </summary>
			public const string ASC = "ASC";
			public const string DESC = "DESC";
			public const string EMPTY_STRING = "";
			/// <summary>
			/// FILTER_ON and FILTER_OFF are resource ids holding their own names, not boolean
			/// flags.
			/// </summary>
			public const string FILTER_OFF = "FILTER_OFF";
			public const string FILTER_ON = "FILTER_ON";
			/// <summary>
			/// The 15 is part of the name; the value is the text "PROGRESS_15", not a number.
			/// </summary>
			public const string PROGRESS_15 = "PROGRESS_15";
		}

		/// <summary>Placeholders of the selection text.</summary>
		private static class CDBConstants
		{
			/// <summary>
			/// The placeholders are these literal words, not {0}-style format items, so
			/// string.Format leaves them unchanged.
			/// </summary>
			public const string BLANK_6 = "BLANK_6";
			public const string BLANK_7 = "BLANK_7";
		}

		/// <summary>Resource ids of the start entry in the activity log.</summary>
		private static class ActivityConstants
		{
			/// <summary>
			/// The numbers belong to the names; each value is the text of its own name.
			/// </summary>
			public const string STRING16 = "STRING16";
			public const string STRING168 = "STRING168";
			public const string STRING49 = "STRING49";
			public const string STRING50 = "STRING50";
		}

		/// <summary>Texts and the columns of the list rows HideMainApp updates.</summary>
		private static class StringConstants
		{
			/// <summary>
			/// A lookup of a grid column by one of the DATAGRID_ or _SORT names needs a column
			/// named exactly that. BLANK_STRING is the only member here whose value is not its own
			/// name.
			/// </summary>
			public const string ADD = "ADD";
			public const string BLANK_STRING = "";
			public const string DATAGRID_ADD_UPDATE_WARN_COLUMN = "DATAGRID_ADD_UPDATE_WARN_COLUMN";
			public const string DATAGRID_FIRMWARE_REVISION = "DATAGRID_FIRMWARE_REVISION";
			public const string DATAGRID_LAST_COMMUNICATION = "DATAGRID_LAST_COMMUNICATION";
			public const string DATAGRID_LAST_REVIEWED = "DATAGRID_LAST_REVIEWED";
			public const string DATAGRID_SERVER_LADDERTYPE = "DATAGRID_SERVER_LADDERTYPE";
			public const string DATAGRID_SERVER_PORT = "DATAGRID_SERVER_PORT";
			public const string LAST_COMMUNICATION_SORT = "LAST_COMMUNICATION_SORT";
			public const string LAST_RECEIVED_SORT = "LAST_RECEIVED_SORT";
			/// <summary>
			/// SVT_LOGO_FILE_NAME holds its own name, not a file name with an extension.
			/// </summary>
			public const string SVT_LOGO_FILE_NAME = "SVT_LOGO_FILE_NAME";
		}

		/// <summary>Resource ids of the View and Open items of the lists other than the panel list.</summary>
		private static class RPSRMenus
		{
			/// <summary>
			/// Each id pairs with a Def member, and RMVIOpen and RMVIOpenDef are different strings.
			/// </summary>
			public const string RMVIOpen = "RMVIOpen";
			public const string RMVIOpenDef = "RMVIOpenDef";
			public const string RMVIView = "RMVIView";
			public const string RMVIViewDef = "RMVIViewDef";
		}

		/// <summary>Separators, wildcards and file filters.</summary>
		private static class MessageStrings
		{
			/// <summary>
			/// BRACKET_END and SQ_SINGLEQUOTE_REPLACEONE are both a single quote, so code comparing
			/// them finds them equal, and a switch cannot use both as case labels.
			/// </summary>
			public const string BRACKET_END = "'";
			/// <summary>
			/// CM_COLON carries a trailing space: "Name" + CM_COLON + "X" gives "Name: X".
			/// </summary>
			public const string CM_COLON = ": ";
			public const string LD_EMPTY = "";
			public const string NET_BLANKSPACE = " ";
			public const string NET_UNDERSCORE = "_";
			/// <summary>
			/// PEG_ALLTEXT, SB_SVM and STR_SHORT_NT hold their own names, unlike the punctuation
			/// around them.
			/// </summary>
			public const string PEG_ALLTEXT = "PEG_ALLTEXT";
			public const string PN_PLUS = "+";
			/// <summary>
			/// % is SQL's LIKE wildcard for any run of characters, and * does the same in file-name
			/// patterns. With * replaced by %, the pattern "ab*" reads "ab%" and matches "abc".
			/// </summary>
			public const string PRB17533_PercentWildChar = "%";
			public const string PRB17533_StarWildChar = "*";
			/// <summary>
			/// Filter strings follow the Windows Forms file dialog format: a description and its
			/// patterns separated by "|", with ";" between patterns. This one offers three
			/// extensions under one entry.
			/// </summary>
			public const string PSI_GIFandPG = "Images (*.gif;*.jpg;*.jpeg)|*.gif;*.jpg;*.jpeg";
			public const string SB_SVM = "SB_SVM";
			public const string SQ_SINGLEQUOTE_REPLACEONE = "'";
			public const string STR_SHORT_NT = "STR_SHORT_NT";
			/// <summary>
			/// Both casings of the extension are kept because an ordinal comparison tells ".XML"
			/// from ".xml"; a case-insensitive comparison such as
			/// StringComparison.OrdinalIgnoreCase needs only one of them.
			/// </summary>
			public const string XML_EXT = ".XML";
			public const string XML_FILTER = "XML files (*.xml)|*.xml";
			public const string XML_LOWEREXT = ".xml";
		}

		/// <summary>The locate dialog's match conditions, numbered as the lists' Locate reads them.</summary>
		private enum MatchConditions
		{
			/// <summary>
			/// Values are set explicitly, so reordering the members keeps each number: 3 stays
			/// CONTAINS. Changing a number changes which condition an int selects.
			/// </summary>
			BEGINS_WITH = 0,
			ENDS_WITH = 1,
			EQUALS = 2,
			CONTAINS = 3,
			DOES_NOT_CONTAIN = 4,
			/// <summary>
			/// MATCHES is 5, the highest. An int outside 0 to 5 still casts to MatchConditions
			/// without error, but names no member.
			/// </summary>
			MATCHES = 5
		}

		/// <summary>The start sequence's resource ids, log texts, settings, files and the credential service's reply fields.</summary>
		private static class CDefinitions
		{
			/// <summary>
			/// cACCOUNTNAME_COL and cPASSWORD_COL hold the same texts as WELCOME_USERNAME and
			/// CFGPASSWORD further down: UserName and Password.
			/// </summary>
			public const string cACCOUNTNAME_COL = "UserName";
			/// <summary>
			/// Resource ids come in numbered runs, such as cAPP_DENIED then cAPP_DENIED1, each a
			/// separate text.
			/// </summary>
			public const string cAPP_DENIED = "cAPP_DENIED";
			public const string cAPP_DENIED1 = "cAPP_DENIED1";
			public const string cAPP_INFORMATION = "cAPP_INFORMATION";
			public const string cAPP_MULTIPLE_LOGIN_FAILED_WARNING = "cAPP_MULTIPLE_LOGIN_FAILED_WARNING";
			public const string cAPP_MULTIPLE_LOGIN_FAILED_WARNING_ID = "cAPP_MULTIPLE_LOGIN_FAILED_WARNING_ID";
			public const string cAPP_NAME = "cAPP_NAME";
			public const string cAPP_WARNING = "cAPP_WARNING";
			public const string cAPP_WARNING1 = "cAPP_WARNING1";
			/// <summary>
			/// The member's name and value differ: cAUTO_ACTIVITION holds "DisplayGDPRFilterBox",
			/// and code naming cAUTO_ACTIVITION uses that text.
			/// </summary>
			public const string cAUTO_ACTIVITION = "DisplayGDPRFilterBox";
			public const string cCEF_ENABLE_PLATFORM_AUTH_INTEGRATION = "cCEF_ENABLE_PLATFORM_AUTH_INTEGRATION";
			public const string cCEF_INITIALISATION_EXCEPTION = "cCEF_INITIALISATION_EXCEPTION";
			public const string cCEF_SUPPORT_MULTIPLE_PROVIDERS = "cCEF_SUPPORT_MULTIPLE_PROVIDERS";
			public const string cCIAM_WEBCACHE = "CIAMWebCache";
			public const string cCUSTOMER_IDS = "cCUSTOMER_IDS";
			public const string cCUSTOMER_INFORM_UPDATED = "cCUSTOMER_INFORM_UPDATED";
			/// <summary>
			/// This is a regular literal, so "\\" is one backslash and the value is \Cloud.ini.
			/// Joined to the folder "C:\App" by concatenation, it gives "C:\App\Cloud.ini".
			/// </summary>
			public const string cDEFAULT_CONFIG_FILE = "\\Cloud.ini";
			public const string cDIFF_SECURITYSETTINGS_BODY = "cDIFF_SECURITYSETTINGS_BODY";
			public const string cDIFF_SECURITYSETTINGS_BODY1 = "cDIFF_SECURITYSETTINGS_BODY1";
			public const string cDIFF_SECURITYSETTINGS_BODY2 = "cDIFF_SECURITYSETTINGS_BODY2";
			public const string cDIFF_SECURITYSETTINGS_TITLE = "cDIFF_SECURITYSETTINGS_TITLE";
			public const string cDIFF_SECURITYSETTINGS_TITLE1 = "cDIFF_SECURITYSETTINGS_TITLE1";
			public const string cDIFF_SECURITYSETTINGS_TITLE2 = "cDIFF_SECURITYSETTINGS_TITLE2";
			/// <summary>
			/// These are three full stops, length 3, not the single ellipsis character. Appended to
			/// text cut to n characters, the result is n + 3 long.
			/// </summary>
			public const string cELIPSIS_STR = "...";
			public const string cEMPTYSTR = "";
			public const string cGET_COMPANY_ID_EXCEPTION = "cGET_COMPANY_ID_EXCEPTION";
			public const string cINFO_COMPANY = "cINFO_COMPANY";
			public const string cINFO_COMPANY1 = "cINFO_COMPANY1";
			/// <summary>
			/// JSON member names are case-sensitive strings, so these values must match the reply's
			/// names letter for letter: "status" and "Status" are different members.
			/// </summary>
			public const string cJSON_RESPONSE_VALUES = "data";
			public const string cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_AADCLIENTID = "clientId";
			public const string cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_AADSECRETID = "clientSecret";
			public const string cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_COMPANYID = "sapCompanyId";
			public const string cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_COMPANYNAME = "companyName";
			public const string cJSON_RESPONSE_VALUES_SUB_COMPANYINFORM = "credentials";
			public const string cJSON_STATUS_SUCCESS_VALUE = "success";
			public const string cJSON_STATUS_VALUES = "status";
			public const string cLAUNCH_CFG_ASSIST_ON_STARTUP = "cLAUNCH_CFG_ASSIST_ON_STARTUP";
			public const string cLICENSE_IXDALIN_KEY_MISMATCH = "cLICENSE_IXDALIN_KEY_MISMATCH";
			public const string cLICENSE_IXDALIN_KEY_MISMATCH_WARNING = "cLICENSE_IXDALIN_KEY_MISMATCH_WARNING";
			public const string cLICENSE_REVALIDATION_WARNING = "cLICENSE_REVALIDATION_WARNING";
			public const string cLICENSE_REVALIDATION_WARNING_ID = "cLICENSE_REVALIDATION_WARNING_ID";
			public const string cLOGIN_MODULE = "cLOGIN_MODULE";
			public const string cLOG_MODULE_LOGIN = "cLOG_MODULE_LOGIN";
			public const string cPASSWORD_COL = "Password";
			/// <summary>
			/// cRAMV_END_INSTALLATION_ID holds "url", not an id. XML names are case-sensitive, so
			/// ServicePortalSettings must appear with exactly this casing.
			/// </summary>
			public const string cRAMV_END_INSTALLATION_ID = "url";
			public const string cRAMV_END_ROOT_TAG = "ServicePortalSettings";
			public const string cRAMV_EXIT_ITEM1 = "cRAMV_EXIT_ITEM1";
			public const string cRAMV_EXIT_ITEM2 = "cRAMV_EXIT_ITEM2";
			public const string cRAMV_INSTALLER_FOLDERNAME_PRODUCTNAME = "RPS";
			public const string cRAMV_INSTALLER_FOLDERNAME_VENDORNAME = "Ixdalin";
			public const string cRAMV_INSUFFICIENT_RIGHTS_INFO = "cRAMV_INSUFFICIENT_RIGHTS_INFO";
			public const string cRAMV_INSUFFICIENT_RIGHTS_INFO_ID = "cRAMV_INSUFFICIENT_RIGHTS_INFO_ID";
			public const string cRAMV_SIGNOUT_ITEM1 = "cRAMV_SIGNOUT_ITEM1";
			public const string cRAMV_SIGNOUT_ITEM2 = "cRAMV_SIGNOUT_ITEM2";
			public const string cREGISTRY_RPS_RESTORE_IS_COMPANYID = "cREGISTRY_RPS_RESTORE_IS_COMPANYID";
			/// <summary>
			/// Same value as RAMVLOCKEY above, copied from the same constant.
			/// </summary>
			public const string cREGISTRY_RPS_SUBKEY = CGlobalSettings.RegistryFolderPath;
			public const string cREGISTRY_RPS_TLS_DIFFERS_DONTSHOWMSG = "cREGISTRY_RPS_TLS_DIFFERS_DONTSHOWMSG";
			/// <summary>
			/// The set flag is the text "1", so checking a stored value against it is a string
			/// comparison; a stored "01" or "true" does not equal it.
			/// </summary>
			public const string cREGISTRY_SET = "1";
			public const string cRELEASE_TYPE_RAMVCANADA = "cRELEASE_TYPE_RAMVCANADA";
			public const string cRPSMANAGER_REGISTRATION_INFO = "cRPSMANAGER_REGISTRATION_INFO";
			public const string cRPSMANAGER_REGISTRATION_INFO_ID = "cRPSMANAGER_REGISTRATION_INFO_ID";
			public const string cRPS_AAD_INFO_EMPTY = "cRPS_AAD_INFO_EMPTY";
			public const string cRPS_COMPANY_ID_EMPTY = "cRPS_COMPANY_ID_EMPTY";
			public const string cRPS_COMPANY_ID_ERROR = "cRPS_COMPANY_ID_ERROR";
			public const string cRPS_CREDENSITIAL_SVC_NOTACCESSIBLE = "cRPS_CREDENSITIAL_SVC_NOTACCESSIBLE";
			public const string cRPS_CREDENTISALS_EMPTY = "cRPS_CREDENTISALS_EMPTY";
			public const string cSPLASH_APPLAUNCH = "cSPLASH_APPLAUNCH";
			public const string cSPLASH_APPSTART = "cSPLASH_APPSTART";
			public const string cSPLASH_CHECK_SVCAVAILABILITY = "cSPLASH_CHECK_SVCAVAILABILITY";
			/// <summary>
			/// There are spaces on both sides of the colon, so id 42 and name North join as "42 :
			/// North".
			/// </summary>
			public const string cSUB_PANEL_COMPANYINFO_ID_NAME_SPACER = " : ";
			public const string cUNAVAILABLE = "cUNAVAILABLE";
			public const string cWARNING = "cWARNING";
			public const string cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT = "cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT";
			public const string cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT1 = "cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT1";
			public const string cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT2 = "cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT2";
			public const string cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT3 = "cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT3";
		}

		/// <summary>The agent and database information logged at the start, and the dealer synchronisation's log texts. The
		/// agent information also goes to the RPS manager service as one HTTP header, so its separators keep it on one line.</summary>
		private static class RPSConstants
		{
			/// <summary>
			/// Most members hold their own names; the exceptions are the separators, the log format
			/// and the two registry paths.
			/// </summary>
			public const string BOSCHAGENTVERSION = "BOSCHAGENTVERSION";
			public const string BOSCH_AGENT_32BIT = "BOSCH_AGENT_32BIT";
			public const string BOSCH_AGENT_64BIT = "BOSCH_AGENT_64BIT";
			public const string BOSCH_AGENT_GUID = "BOSCH_AGENT_GUID";
			public const string BOSCH_AGENT_INFO_LOG_HEADER = "BOSCH_AGENT_INFO_LOG_HEADER";
			public const string BOSCH_AGENT_INSTALLED = "BOSCH_AGENT_INSTALLED";
			public const string BOSCH_OS_ARCHITECTURE = "BOSCH_OS_ARCHITECTURE";
			public const string BOSCH_SERVICEMODE = "BOSCH_SERVICEMODE";
			public const string CHECK_CUSTOMERID_EXIST_RPSDATABASE = "CHECK_CUSTOMERID_EXIST_RPSDATABASE";
			public const string CHECK_DEALER_NAME_AVAILABLE = "CHECK_DEALER_NAME_AVAILABLE";
			public const string CHECK_INTERNET_CONNECTIVITY_FOUND = "CHECK_INTERNET_CONNECTIVITY_FOUND";
			public const string CHECK_INTERNET_CONNECTIVITY_NOT_FOUND = "CHECK_INTERNET_CONNECTIVITY_NOT_FOUND";
			public const string CUSTOMERID_FOUND_LOCALLY_UPDATE = "CUSTOMERID_FOUND_LOCALLY_UPDATE";
			public const string DEALER_CUSTOMERID_UPDATED = "DEALER_CUSTOMERID_UPDATED";
			public const string EMPTY_SPACE = " ";
			public const string FAILED_TO_PUBLISH_CUSTOMERID = "FAILED_TO_PUBLISH_CUSTOMERID";
			public const string ISOSTPAIRED = "ISOSTPAIRED";
			/// <summary>
			/// NEW_LINE is ":" rather than a line break, and LIST_CLOSE is ";": "x" + NEW_LINE +
			/// "y" + LIST_CLOSE reads "x:y;".
			/// </summary>
			public const string LIST_CLOSE = ";";
			public const string LOCALHOST = "LOCALHOST";
			public const string LOCALTYPESERVER = "LOCALTYPESERVER";
			/// <summary>
			/// A composite format string: a tab, then the first argument.
			/// string.Format(LOGKEYVALUE, "YES") gives a tab followed by YES, and formatting it
			/// with no argument throws FormatException.
			/// </summary>
			public const string LOGKEYVALUE = "\t{0}";
			public const string NETWORKINSTALLATION = "NETWORKINSTALLATION";
			public const string NEW_LINE = ":";
			public const string NO = "NO";
			public const string NOT_FOUND_ONSERVER_PUBLISH_NEW_CUSTOMERID = "NOT_FOUND_ONSERVER_PUBLISH_NEW_CUSTOMERID";
			public const string OPTION_YES = "OPTION_YES";
			public const string OSTPAIRED = "OSTPAIRED";
			public const string PING_CUSTOMERMANAGER_FAILED = "PING_CUSTOMERMANAGER_FAILED";
			public const string PING_CUSTOMERMANAGER_SUCCESS = "PING_CUSTOMERMANAGER_SUCCESS";
			public const string PUBLISH_DEALER_DETAILS = "PUBLISH_DEALER_DETAILS";
			public const string PUBLISH_FINISHED_SUCCESSFULLY = "PUBLISH_FINISHED_SUCCESSFULLY";
			public const string REMOTE = "REMOTE";
			public const string REMOTEHOST = "REMOTEHOST";
			public const string RPSMANAGER_SERVER = "RPSMANAGER_SERVER";
			/// <summary>
			/// In a verbatim literal @"\Security" is one backslash, so a root of A\B gives
			/// A\B\Security. Both paths take CGlobalSettings.REGISTRY_ROOT's value at compile time.
			/// </summary>
			public const string RPSSECURITYPATH = CGlobalSettings.REGISTRY_ROOT + @"\Security";
			public const string RPSSOFTWAREPATH = CGlobalSettings.REGISTRY_ROOT;
			public const string RPS_MANAGER_SYNC_LOG_HEADER = "RPS_MANAGER_SYNC_LOG_HEADER";
			public const string VERSION_FORMAT = "VERSION_FORMAT";
			/// <summary>
			/// YES, NO and OPTION_YES each hold their own names, so YES and OPTION_YES are
			/// different strings.
			/// </summary>
			public const string YES = "YES";

			/// <summary>Panel types opened after the EzConfig prompt; no row ships for these IDs.</summary>
			public enum PanelConstants
			{
				/// <summary>
				/// The enum nests in RPSConstants, so outside it is named
				/// RPSConstants.PanelConstants. (int)ELPLUS is 148 and VERONA is the next id, 149.
				/// </summary>
				ELPLUS = 148,
				VERONA = 149
			}
		}

		/// <summary>The cloud sign-in's texts and the claim that holds the signed-in user's global id.</summary>
		private static class AzureDevOpsConfig
		{
			public static class Constants
			{
				public const string EmptyString = "";
				/// <summary>
				/// An explicit carriage return and line feed, the same on every platform, unlike
				/// Environment.NewLine, which follows the running one.
				/// </summary>
				public const string NewLine = "\r\n";
				/// <summary>
				/// Claims are read by exact name, so the user id must appear in the token under
				/// oid.
				/// </summary>
				public const string LoggedInBosUID = "oid";
				public const string ErrorinRetrievingOTP = "ErrorinRetrievingOTP";
			}
		}
	

		/// <summary>The window's settings (HKEY_CURRENT_USER, under the program's key): group and value names.</summary>
		private static class KeyType
		{
			/// <summary>
			/// The group name is matched as written; the value names are in ValueType.
			/// </summary>
			public const string KeyRAMV = "RAMV";
		}

		/// <summary>Values of the window's settings: bounds ("X,Y,Width,Height"), window state, and a list's column widths.</summary>
		private static class ValueType
		{
			/// <summary>
			/// For example, "100,50,800,600" stands for X 100, Y 50, Width 800 and Height 600.
			/// </summary>
			public const string ValueBounds = "Bounds";
			public const string ValueWindowState = "WindowState";
			public const string ValueColumnWidths = "ColumnWidths";
		}

		/// <summary>Columns of the dealer's row (RSCDealerInfo) the dealer publication needs.</summary>
		private static class Schema
		{
			/// <summary>
			/// Both are copies of DBConstants' column names, so a renamed column there flows
			/// through here with nothing to edit.
			/// </summary>
			public const string COMPANY = RAMVTypeLib.DBConstants.fnDealerTable_Name;
			public const string CONTACTNAME = RAMVTypeLib.DBConstants.fnDealerTable_ContactName;
		}

		/// <summary>The caption of the security manager's messages.</summary>
		private static class RPSVersion
		{
			public const string PRODUCT_NAME = "PRODUCT_NAME";
		}

		/// <summary>The status bar's message ids.</summary>
		private static class StatusBarMessage
		{
			public const string ONLINE_OFFLINE_MODE_RAMV_USER_CHANGE = "ONLINE_OFFLINE_MODE_RAMV_USER_CHANGE";
		}

		/// <summary>The operator row the locate's Open reads (by KeyValue) and its column naming the default panel
		/// viewer: "1", the account assistant.</summary>
		private static class CMultiDeviceConnectionHelper
		{
			/// <summary>
			/// OPERATOR_SELECTION names the operator source, and operator_panelID opens a quoted
			/// filter on KeyValue that the caller closes: "KeyValue = '" + "7" + "'" reads KeyValue
			/// = '7'.
			/// </summary>
			public const string OPERATOR_SELECTION = "Operator";
			public const string operator_panelID = "KeyValue = '";
			public const string display_selection_dialog = "DefaultPanelViewerID";
		}

		/// <summary>The operator rows the locate reads.</summary>
		private const TableType takeTenLines = TableType.OperatorDetails;

		/// <summary>The program file of the console folder whose presence shows the unattended items.</summary>
		private static class DBmanage
		{
			/// <summary>
			/// In a regular literal "\\" is one backslash, so the value is \RAMV.exe, and a folder
			/// "C:\Console" plus this gives "C:\Console\RAMV.exe".
			/// </summary>
			public const string sByRAPFileName = "\\RAMV.exe";
		}

		/// <summary>An account's unattended state as UnAttendedStatus reads it from the account's UnattendedStatus
		/// (eUnattendedStatus): Enabled is unattended mode available and switched off, EnabledActual switched on;
		/// the synchronising states are the cellular ones.</summary>
		private enum UnAttendedMode
		{
			/// <summary>
			/// Each mapped member takes the number of its eUnattendedStatus member, so casting a
			/// stored eUnattendedStatus to UnAttendedMode keeps the value: usEnabled becomes
			/// EnabledActual.
			/// </summary>
			NA = eUnattendedStatus.usNotApplicable,
			EnabledActual = eUnattendedStatus.usEnabled,
			Enabled = eUnattendedStatus.usDisabled,
			EnabledSynchronizedinProgress = eUnattendedStatus.usCellular,
			EnabledActualSynchronisationinProgress = eUnattendedStatus.usCellular1,
			/// <summary>
			/// With no initializer, DorminantActual is one above
			/// EnabledActualSynchronisationinProgress, and DisabledSynchronizedinProgress is one
			/// above that: if usCellular1 were 4, they would be 5 and 6.
			/// </summary>
			DorminantActual,
			DisabledSynchronizedinProgress
		}

		/// <summary>The authority level from which an operator gets the administrative alerts (the built-in
		/// operator's).</summary>
		private enum OperatorLevel : byte
		{
			/// <summary>
			/// The enum is byte-based, so levels run from 0 to 255. Level 15 gets the alerts; level
			/// 14 does not.
			/// </summary>
			Administrator = 15
		}

		/// <summary>The advanced locate's search range: Frame searches the rows already shown.</summary>
		private enum SearchCriterioSearch
		{
			/// <summary>
			/// Database is 0, so a field of this type left unset, or default(SearchCriterioSearch),
			/// means a database search.
			/// </summary>
			Database = 0,
			Frame = 1
		}

		// Resource ids and captions the cloud sign-in, service portal and status bar name; the operator columns
		// the sign-in reads back (CIAMOperator: UserName, Password); the space of the activity entry.
		private const string IDS_S_ST_W_PANELCOONECTION_TEXT = "IDS_S_ST_W_PANELCOONECTION_TEXT";
		/// <summary>
		/// The ids come in pairs: a title id and one ending in _ERROR_TEXT, _MSG, _DATA_TEXT,
		/// _Message or _DETAIL(S). Each holds its own name.
		/// </summary>
		private const string IDS_S_ST_W_PANELCOONECTION_ERROR_TEXT = "IDS_S_ST_W_PANELCOONECTION_ERROR_TEXT";
		private const string IDS_S_ST_E_EXPIREDCERTIFICATE = "IDS_S_ST_E_EXPIREDCERTIFICATE";
		private const string IDS_S_ST_E_EXPIREDCERTIFICATE_MSG = "IDS_S_ST_E_EXPIREDCERTIFICATE_MSG";
		private const string IDS_S_ST_E_DBCHANGE_TEXT = "IDS_S_ST_E_DBCHANGE_TEXT";
		private const string IDS_S_ST_E_DBCHANGE_DATA_TEXT = "IDS_S_ST_E_DBCHANGE_DATA_TEXT";
		private const string IDS_S_ST_O_SSO_TLS_Version_Differs = "IDS_S_ST_O_SSO_TLS_Version_Differs";
		private const string IDS_S_ST_O_SSO_TLS_Version_Differs_Message = "IDS_S_ST_O_SSO_TLS_Version_Differs_Message";
		private const string IDS_S_MI_LOGOUT = "IDS_S_MI_LOGOUT";
		private const string IDS_S_MI_LOGOUT_DETAILS = "IDS_S_MI_LOGOUT_DETAILS";
		private const string IDS_S_HT_MYPROFILE = "IDS_S_HT_MYPROFILE";
		private const string IDS_S_HT_MYPROFILE_DETAIL = "IDS_S_HT_MYPROFILE_DETAIL";
		private const string IDS_S_HT_MANAGEONLINEACCOUNT = "IDS_S_HT_MANAGEONLINEACCOUNT";
		private const string IDS_S_HT_MANAGEONLINEACCOUNT_DETAIL = "IDS_S_HT_MANAGEONLINEACCOUNT_DETAIL";
		private const string LBL_S_SD_ISNOTCONFIGURED = "LBL_S_SD_ISNOTCONFIGURED";
		private const string EW_PRODUCT_NAME = "EW_PRODUCT_NAME";
		/// <summary>
		/// Caption, ApplicationName_RemoveWhiteSpace and SslLoadError also hold their own names.
		/// </summary>
		private const string Caption = "Caption";
		private const string ApplicationName_RemoveWhiteSpace = "ApplicationName_RemoveWhiteSpace";
		private const string SslLoadError = "SslLoadError";
		private const string RPS_USER_CHANGE = "RPS_USER_CHANGE";
		private const string RPSONLINE = "RPSONLINE";
		private const string USER = "USER";
		private const string NETWORKISNOTAVAIABKE = "NETWORKISNOTAVAIABKE";
		private const string FAILED_TO_LOGIN = "FAILED_TO_LOGIN";
		private const string FAILED_TO_LOGOUT = "FAILED_TO_LOGOUT";
		private const string TRY_AGAIN_CONNECT_TO_VPN = "TRY_AGAIN_CONNECT_TO_VPN";
		private const string TRY_AGAIN_RECONNECT_TO_VPN = "TRY_AGAIN_RECONNECT_TO_VPN";
		private const string WELCOME_USERNAME = "UserName";
		private const string CFGPASSWORD = "Password";
		/// <summary>
		/// Space is one blank and BlankString is "", two different values: joining "A", Space and
		/// "B" gives "A B".
		/// </summary>
		private const string Space = " ";
		private const string BlankString = "";
		// The memory-mapped files the cloud credentials are handed on in (read by the program's other processes).
		private const string MemoryMappedFileNameForClientId = "MemoryMappedFileNameForClientId";
		/// <summary>
		/// Memory-mapped file names are named kernel objects shared by every process that opens
		/// them. With no Global\ prefix, these names live in the current session's namespace, so a
		/// process in another session does not see them.
		/// </summary>
		private const string MemoryMappedFileNameForClientSecret = "MemoryMappedFileNameForClientSecret";
		/// <summary>
		/// Writer and reader must open the same name; here each name is the constant's own name, so
		/// both sides must use these exact texts.
		/// </summary>
		private const string MemoryMappedFileNameForAzureUrl = "MemoryMappedFileNameForAzureUrl";
	}
}
