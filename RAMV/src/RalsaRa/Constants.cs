/*
 * Gathers the strings the mobile-user dialog and the device service handler share. These are grid
 * column and bound property names, separators and regular expressions for parsing input,
 * device-service request values, and text ids. Two members are static readonly because their
 * values come from Path.DirectorySeparatorChar and Environment.NewLine at run time, which a const
 * cannot hold. Members taken from RAMV.Constants use that full name, since inside this class a
 * bare Constants means this class itself.
 */
namespace RalsaRa
{
	/// <summary>
	/// The names part 011's mobile-user dialog and device service handler use. Texts (captions, messages,
	/// resource ids, log labels) are their own names: the resource texts are missing, and the resource
	/// manager gives the id back. The rest are the values the code parses, sends or looks up.
	/// </summary>
	public static class Constants
	{
		// Files the dialogs load, grid columns and the properties they show
		public static readonly string SMALL_BLACK_OVERLAY_LOADING_GIF_FILE = System.IO.Path.DirectorySeparatorChar + "SmallBlackOverlayLoading.gif";
		/// <summary>
		/// Column names of the invite grid: first name, last name, email, country code and phone,
		/// plus a status column.
		/// </summary>
		public const string dgvUserInvite_FIRST_NAME = "dgvUserInvite_FIRST_NAME";
		public const string dgvUserInvite_LAST_NAME = "dgvUserInvite_LAST_NAME";
		public const string dgvUserInvite_EMAIL = "dgvUserInvite_EMAIL";
		public const string dgvUserInvite_COUNTRY_CODE = "dgvUserInvite_COUNTRY_CODE";
		public const string dgvUserInvite_PHONE = "dgvUserInvite_PHONE";
		public const string dgvUserInvite_STATUS = "dgvUserInvite_STATUS";
		/// <summary>
		/// Manage-users grid columns. Each *_PROPERTY_NAME member gives the object property a
		/// column shows, while the plain members are the columns' own names.
		/// </summary>
		public const string dgvManageUsers_FIRST_NAME = "dgvManageUsers_FIRST_NAME";
		public const string dgvManageUsers_LAST_NAME = "dgvManageUsers_LAST_NAME";
		public const string dgvManageUsers_EMAIL = "dgvManageUsers_EMAIL";
		/// <summary>
		/// The global-id column's property name is declared just before that column; the other
		/// property names follow below.
		/// </summary>
		public const string dgvManageUsers_GLOBAL_ID_PROPERTY_NAME = "IxdalinGlobalId";
		public const string dgvManageUsers_GLOBAL_ID = "dgvManageUsers_GLOBAL_ID";
		/// <summary>
		/// Unlike first name, last name, email and global id, the revoke column has no property
		/// name.
		/// </summary>
		public const string dgvManageUsers_REVOKE = "dgvManageUsers_REVOKE";
		public const string dgvManageUsers_FIRST_NAME_PROPERTY_NAME = "FirstName";
		public const string dgvManageUsers_LAST_NAME_PROPERTY_NAME = "LastName";
		public const string dgvManageUsers_EMAIL_PROPERTY_NAME = "Email";

		// Separators, patterns and keys the mobile-user dialog parses or sends
		public const string C_LINEBREAK = "\n";
		/// <summary>
		/// Two C_LINEBREAK characters, newline only with no carriage return, unlike NEW_LINE, which
		/// takes the platform's line ending.
		/// </summary>
		public const string C_DOUBLE_LINEBREAK = "\n\n";
		/// <summary>
		/// Despite its name, this holds one space rather than an empty string, so comparisons or
		/// joins with it use " ".
		/// </summary>
		public const string C_EMPTYSTRING = " ";
		public const string C_TAB = "\t";
		public const string REGEX_EMAIL = @"^[^@\s]+@[^@\s]+\.[^@\s]+$";
		/// <summary>
		/// Matches any one character that is not a digit 0 to 9, so removing every match turns "+91
		/// (98) 765" into "9198765".
		/// </summary>
		public const string REGEX_PHONE_NUMBER = "[^0-9]";
		/// <summary>
		/// By value, the _ISO_CODE member holds the dialling code "91" and TELEPHONE_CODE_INDIA
		/// holds the two-letter ISO 3166 code "IN"; choose them by value, not by name.
		/// </summary>
		public const string TELEPHONE_CODE_INDIA_ISO_CODE = "91";
		public const string TELEPHONE_CODE_INDIA = "IN";
		/// <summary>
		/// PHONE_CODE_TOBEPREFIXED and COUNTRY_CODE_STARTER hold the same "+", so either one
		/// matches a leading plus. COUNTRY_CODE_STARTER_END is a hyphen.
		/// </summary>
		public const string PHONE_CODE_TOBEPREFIXED = "+";
		public const string COUNTRY_CODE_STARTER = "+";
		public const string COUNTRY_CODE_STARTER_END = "-";
		public const string COUNTRY_CODE_STARTER2 = "";
		/// <summary>
		/// In SendKeys notation "{TAB}" presses the Tab key, which in a grid moves to the next
		/// cell.
		/// </summary>
		public const string C_KEYBOARD_NEXT_CELL = "{TAB}";
		/// <summary>
		/// Repeats the global settings' registry root, so the two always change together.
		/// </summary>
		public const string REGISTRY_INFO = RAMV.GlobalSettings.CGlobalSettings.REGISTRY_ROOT;
		public const string HELPDIR = "HelpInstallPath";

		// Device service: panel types (DeviceServiceHandler.ePanelTypeId), the PIF files the program names, request and column names
		public const string PANEL_1_G = "77";
		/// <summary>
		/// Panel type ids are kept as decimal strings from 77 to 82. The names do not follow the
		/// numeric order: PANEL_7_G is 78 and PANEL_3 is 81. Comparing them with a numeric id needs
		/// one side converted first, since "77" never equals 77.
		/// </summary>
		public const string PANEL_7_G = "78";
		public const string PANEL_5 = "79";
		public const string PANEL_4 = "80";
		public const string PANEL_3 = "81";
		public const string PANEL_6_G = "82";
		public const string US1A_PIF = "solutionAllIn1.pif";
		public const string US1B_PIF = "solution4000.pif";
		/// <summary>
		/// Request values as the standard strings: the HTTP method GET, the JSON media type and the
		/// UTF-8 character set name.
		/// </summary>
		public const string WEB_METHOD = "GET";
		public const string CONTENT_TYPE = "application/json";
		public const string CHARACTER_SET = "utf-8";
		/// <summary>
		/// Both point at column names held elsewhere. CONNECTION_ID uses
		/// RAMV.Constants.COLUMN_CONNECTIONID, and ID_COUNTRYTABLE goes through
		/// DBConstants.fnDealerTable_CustomerID to fn_CustomerID, so it reads "CustomerID".
		/// </summary>
		public const string CONNECTION_ID = RAMV.Constants.COLUMN_CONNECTIONID;
		public const string ID_COUNTRYTABLE = RAMV.RAMVTypeLib.DBConstants.fnDealerTable_CustomerID;

		// Texts
		public static readonly string NEW_LINE = System.Environment.NewLine;
		/// <summary>
		/// Each text below holds its own name. So no two texts are equal, and a text shown as is
		/// names the member it came from.
		/// </summary>
		public const string C_MANAGEMOBILEUSERS_TITLE = "C_MANAGEMOBILEUSERS_TITLE";
		public const string DATASET_DGVUSERINVITE_FUNC_EXCEP = "DATASET_DGVUSERINVITE_FUNC_EXCEP";
		public const string C_USERS_WITH_ACCESS_STRING = "C_USERS_WITH_ACCESS_STRING";
		public const string USERACCESSLOAD_FUNC_EXP = "USERACCESSLOAD_FUNC_EXP";
		public const string BTN_UPGRADE_CLICK = "BTN_UPGRADE_CLICK";
		public const string START = "START";
		/// <summary>
		/// Many texts come in pairs, a STRID_ member and one without the prefix, such as
		/// STRID_NETWORK_NOT_AVAILABLE and NETWORK_NOT_AVAILABLE. The two are different strings, so
		/// using one in place of the other changes what is looked up or shown.
		/// </summary>
		public const string NETWORK_NOT_AVAILABLE = "NETWORK_NOT_AVAILABLE";
		public const string STRID_NETWORK_NOT_AVAILABLE = "STRID_NETWORK_NOT_AVAILABLE";
		public const string CIAM_NETWORK_NOT_AVAILABLE = "CIAM_NETWORK_NOT_AVAILABLE";
		public const string PRODUCT_NAME = "PRODUCT_NAME";
		public const string CLOUD_ACCOUNT_GRAPH_API_ASSIGNMENT_ERROR = "CLOUD_ACCOUNT_GRAPH_API_ASSIGNMENT_ERROR";
		/// <summary>
		/// The three device-id texts, DEVID_, STRID_DEVICEID_ and DEVICEID_NOT_AVAILABLE, are three
		/// separate strings.
		/// </summary>
		public const string DEVID_NOT_AVAILABLE = "DEVID_NOT_AVAILABLE";
		public const string STRID_DEVICEID_NOT_AVAILABLE = "STRID_DEVICEID_NOT_AVAILABLE";
		public const string DEVICEID_NOT_AVAILABLE = "DEVICEID_NOT_AVAILABLE";
		public const string CUSTOM_API_NOT_REACHABLE = "CUSTOM_API_NOT_REACHABLE";
		public const string STRID_INVITE_SVC_NOT_WORKING = "STRID_INVITE_SVC_NOT_WORKING";
		public const string PING_INVITE_GRAPHQL_SVC_ERROR = "PING_INVITE_GRAPHQL_SVC_ERROR";
		public const string STRID_SUCCESS_UPLOAD_METADATA = "STRID_SUCCESS_UPLOAD_METADATA";
		public const string SUCCESS_UPLOAD_METADATA = "SUCCESS_UPLOAD_METADATA";
		public const string END = "END";
		public const string STRID_INVITE_REGISTERING = "STRID_INVITE_REGISTERING";
		public const string INVITE_REGISTERING = "INVITE_REGISTERING";
		public const string INVITE_CAPTION = "INVITE_CAPTION";
		public const string C_INVITE_USERS_PROGRESSBAR_STRING = "C_INVITE_USERS_PROGRESSBAR_STRING";
		public const string C_INVITE_USERS_PROGRESSBAR_SEPARATOR = "C_INVITE_USERS_PROGRESSBAR_SEPARATOR";
		public const string INVITE_PHONE_CODE = "INVITE_PHONE_CODE";
		public const string INVITE_SENDER = "INVITE_SENDER";
		public const string STRID_INVITE_USER_GRAPHQL_ERROR_TITLE = "STRID_INVITE_USER_GRAPHQL_ERROR_TITLE";
		public const string INVITE_USER_GRAPHQL_ERROR_TITLE = "INVITE_USER_GRAPHQL_ERROR_TITLE";
		public const string C_INVITE_USERS_SUCCESS_STRING = "C_INVITE_USERS_SUCCESS_STRING";
		public const string INVITE_DONE = "INVITE_DONE";
		public const string STRID_MANAGE_MOBILE_USERS_WELCOME_INFO = "STRID_MANAGE_MOBILE_USERS_WELCOME_INFO";
		public const string C_MANAGE_MOBILE_USERS_WELCOME_INFO = "C_MANAGE_MOBILE_USERS_WELCOME_INFO";
		public const string STRID_REMINDER_LABEL = "STRID_REMINDER_LABEL";
		public const string C_REMINDER_HEADER = "C_REMINDER_HEADER";
		/// <summary>
		/// The two manage-mobile-users notes are numbered 1 and 2, each with a STRID_ member and a
		/// C_ member.
		/// </summary>
		public const string STRID_MANAGE_MOBILE_USERS_NOTE_INFO1 = "STRID_MANAGE_MOBILE_USERS_NOTE_INFO1";
		public const string C_MANAGE_MOBILE_USERS_NOTE_INFO1 = "C_MANAGE_MOBILE_USERS_NOTE_INFO1";
		public const string STRID_MANAGE_MOBILE_USERS_NOTE_INFO2 = "STRID_MANAGE_MOBILE_USERS_NOTE_INFO2";
		public const string C_MANAGE_MOBILE_USERS_NOTE_INFO2 = "C_MANAGE_MOBILE_USERS_NOTE_INFO2";
		public const string STRID_UPGRADE_MOBILE_USERS_INFO = "STRID_UPGRADE_MOBILE_USERS_INFO";
		public const string UPGRADE_MOBILE_USERS_INFO = "UPGRADE_MOBILE_USERS_INFO";
		public const string STRID_UPGRADE_MOBILE_USERS_TITLE = "STRID_UPGRADE_MOBILE_USERS_TITLE";
		public const string UPGRADE_MOBILE_USERS_TITLE = "UPGRADE_MOBILE_USERS_TITLE";
		public const string C_LABEL_NAME = "C_LABEL_NAME";
		public const string C_LABEL_TYPE = "C_LABEL_TYPE";
		public const string C_LABEL_ACCOUNT = "C_LABEL_ACCOUNT";
		public const string C_LABEL_DESCRIPTION = "C_LABEL_DESCRIPTION";
		public const string C_N = "C_N";
		public const string DATASET_MANAGEUSERS_FUNC_EXP = "DATASET_MANAGEUSERS_FUNC_EXP";
		public const string STRID_USER_MANAGEMENT_MOBILE_USER_DELETE_LIMIT = "STRID_USER_MANAGEMENT_MOBILE_USER_DELETE_LIMIT";
		public const string USER_MANAGEMENT_MOBILE_USER_DELETE_LIMIT = "USER_MANAGEMENT_MOBILE_USER_DELETE_LIMIT";
		public const string REMOVEHEADERCHK_FUNC_EXP = "REMOVEHEADERCHK_FUNC_EXP";
		public const string CHECK_ONLINESRVC_DATA = "CHECK_ONLINESRVC_DATA";
		/// <summary>
		/// CIAM_TOKEN_NOT_AVAILABLE stands alone. The auth-token text comes as a pair and again as
		/// a _MSG pair, four members in all.
		/// </summary>
		public const string CIAM_TOKEN_NOT_AVAILABLE = "CIAM_TOKEN_NOT_AVAILABLE";
		public const string STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE = "STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE";
		public const string CIAM_AUTHTOKEN_NOT_AVAILABLE = "CIAM_AUTHTOKEN_NOT_AVAILABLE";
		public const string STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE_MSG = "STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE_MSG";
		public const string CIAM_AUTHTOKEN_NOT_AVAILABLE_MSG = "CIAM_AUTHTOKEN_NOT_AVAILABLE_MSG";
		public const string PING_INVITE_API_ERROR = "PING_INVITE_API_ERROR";
		public const string DELETE_USER_FUNC_EXCEP = "DELETE_USER_FUNC_EXCEP";
		public const string USERS_WITH_ACCESS_COUNT_TITLE = "USERS_WITH_ACCESS_COUNT_TITLE";
		/// <summary>
		/// The invite error header and errors 1 to 4 each come as a STRID_ and plain pair, ten
		/// members in all.
		/// </summary>
		public const string STRID_USER_MANAGEMENT_INVITE_ERROR_HEADER = "STRID_USER_MANAGEMENT_INVITE_ERROR_HEADER";
		public const string USER_MANAGEMENT_INVITE_ERROR_HEADER = "USER_MANAGEMENT_INVITE_ERROR_HEADER";
		public const string STRID_USER_MANAGEMENT_INVITE_ERROR1 = "STRID_USER_MANAGEMENT_INVITE_ERROR1";
		public const string USER_MANAGEMENT_INVITE_ERROR1 = "USER_MANAGEMENT_INVITE_ERROR1";
		public const string STRID_USER_MANAGEMENT_INVITE_ERROR2 = "STRID_USER_MANAGEMENT_INVITE_ERROR2";
		public const string USER_MANAGEMENT_INVITE_ERROR2 = "USER_MANAGEMENT_INVITE_ERROR2";
		public const string STRID_USER_MANAGEMENT_INVITE_ERROR3 = "STRID_USER_MANAGEMENT_INVITE_ERROR3";
		public const string USER_MANAGEMENT_INVITE_ERROR3 = "USER_MANAGEMENT_INVITE_ERROR3";
		public const string STRID_USER_MANAGEMENT_INVITE_ERROR4 = "STRID_USER_MANAGEMENT_INVITE_ERROR4";
		public const string USER_MANAGEMENT_INVITE_ERROR4 = "USER_MANAGEMENT_INVITE_ERROR4";
		public const string STRID_INFORMATION_MESSAGE_TITLE = "STRID_INFORMATION_MESSAGE_TITLE";
		public const string INFORMATION_MESSAGE_TITLE = "INFORMATION_MESSAGE_TITLE";
		/// <summary>
		/// Names ending in _FUNC_EXCEP and in _FUNC_EXP both occur, so a search for one suffix
		/// misses the other.
		/// </summary>
		public const string VALIDATE_INPUT_FUNC_EXCEP = "VALIDATE_INPUT_FUNC_EXCEP";
		public const string BTN_INVITE_CLICK = "BTN_INVITE_CLICK";
		public const string CANCEL_CAPTION = "CANCEL_CAPTION";
		public const string C_INVITE_USERS_CANCELLING_STRING = "C_INVITE_USERS_CANCELLING_STRING";
		public const string RETRY_CANCELLED_INVITE_CAPTION = "RETRY_CANCELLED_INVITE_CAPTION";
		public const string RETRY_FAILED_INVITE_CAPTION = "RETRY_FAILED_INVITE_CAPTION";
		public const string C_FILE_INCLUDED_MANAGE_MOBILE_USERS = "C_FILE_INCLUDED_MANAGE_MOBILE_USERS";
		public const string C_USERMANAGEMENT = "C_USERMANAGEMENT";
		public const string USERMANAGEMENT_HELPFILE = "USERMANAGEMENT_HELPFILE";
		public const string DGVMANAGEUSERS_ROWSADDED_FUNC_EXP = "DGVMANAGEUSERS_ROWSADDED_FUNC_EXP";
		public const string C_CLIPBOARD_PASTE = "C_CLIPBOARD_PASTE";
		public const string PASTE_MENUITEM_CLICK = "PASTE_MENUITEM_CLICK";
		public const string EDITINGCONTROLSHOWING_FUNC_EXCEP = "EDITINGCONTROLSHOWING_FUNC_EXCEP";
		public const string DATAGRIDVIEW_KEYPRESS_FUNC_EXCEP = "DATAGRIDVIEW_KEYPRESS_FUNC_EXCEP";
		public const string DGVUSERINVITE_CELLENTER_FUNC_EXCEP = "DGVUSERINVITE_CELLENTER_FUNC_EXCEP";
		public const string LINKCLICKED_FUNC_EXP = "LINKCLICKED_FUNC_EXP";
		public const string PASTE_RECORDS_FUNC_EXCEP = "PASTE_RECORDS_FUNC_EXCEP";
		public const string DATAGRIDVIEW_ENDEDIT_FUNC_EXCEP = "DATAGRIDVIEW_ENDEDIT_FUNC_EXCEP";
		public const string GVMANAGEUSERS_ENTER_FUNC_EXCEP = "GVMANAGEUSERS_ENTER_FUNC_EXCEP";
		public const string GVMANAGEUSERS_CELLENTER_FUNC_EXCEP = "GVMANAGEUSERS_CELLENTER_FUNC_EXCEP";
		public const string C_REMOVE_USER_STR = "C_REMOVE_USER_STR";
		public const string C_CANCEL_USER_STR = "C_CANCEL_USER_STR";
		/// <summary>
		/// The revoke results: status, failures only, cancelled, cancelled after failures only, and
		/// the success count title.
		/// </summary>
		public const string USER_MANAGEMENT_MOBILE_USER_REVOKE_STATUS = "USER_MANAGEMENT_MOBILE_USER_REVOKE_STATUS";
		public const string USER_MANAGEMENT_MOBILE_USER_REVOKE_FAIL_ONLY = "USER_MANAGEMENT_MOBILE_USER_REVOKE_FAIL_ONLY";
		public const string USER_REVOKE_USER_CANCELLED = "USER_REVOKE_USER_CANCELLED";
		public const string USER_REVOKE_USER_CANCELLED_AFTER_FAIL_ONLY = "USER_REVOKE_USER_CANCELLED_AFTER_FAIL_ONLY";
		public const string USER_REVOKE_SUCCESS_COUNT_TITLE = "USER_REVOKE_SUCCESS_COUNT_TITLE";
		public const string BTN_USER_REVOKE_CANCEL = "BTN_USER_REVOKE_CANCEL";
		public const string DATASET_UPDATE_ROW_CHKBOX_FUNC_EXP = "DATASET_UPDATE_ROW_CHKBOX_FUNC_EXP";
		public const string C_USERS_WITH_ACCESS_REFRESH_STRING = "C_USERS_WITH_ACCESS_REFRESH_STRING";
		public const string LINKLABEL_USERMANAGEMENT_REFRESH = "LINKLABEL_USERMANAGEMENT_REFRESH";
		public const string USER_MANAGEMENT_DATAGRID_CHECKBOX_CONTENT = "USER_MANAGEMENT_DATAGRID_CHECKBOX_CONTENT";
		public const string USER_MANAGEMENT_DATAGRID_VALUECHANGED = "USER_MANAGEMENT_DATAGRID_VALUECHANGED";
		public const string USER_REVOKE_CASE = "USER_REVOKE_CASE";
		public const string USER_REVOKE_NOT_IXDALIN_GLOBAL_ID = "USER_REVOKE_NOT_IXDALIN_GLOBAL_ID";
		public const string USER_REVOKE_FAILED = "USER_REVOKE_FAILED";
		public const string BGW_REVOKE_COMPLETED = "BGW_REVOKE_COMPLETED";
		public const string LOAD_USER_ACCESS_INFO = "LOAD_USER_ACCESS_INFO";
		public const string STRID_PING_GRAPH_API_ERROR_TITLE = "STRID_PING_GRAPH_API_ERROR_TITLE";
		public const string PING_GRAPH_API_ERROR_TITLE = "PING_GRAPH_API_ERROR_TITLE";
		public const string USER_DOESNT_HAVE_ACCESS = "USER_DOESNT_HAVE_ACCESS";
		public const string LOAD_REFRESHED_USER_INFO = "LOAD_REFRESHED_USER_INFO";
		public const string BGW_USER_MANAGEMENT = "BGW_USER_MANAGEMENT";
		public const string USER_MANAGEMENT_REFRESH_END = "USER_MANAGEMENT_REFRESH_END";
		/// <summary>
		/// Labels the service handlers log under. B888_DAT_FILENAME and TEMP_DAT_GUID hold their
		/// own names like the texts, not a file name or a GUID.
		/// </summary>
		public const string DEVICE_MANAGER = "DEVICE_MANAGER";
		public const string LOG_METHOD = "LOG_METHOD";
		public const string B888_DAT_FILENAME = "B888_DAT_FILENAME";
		public const string TEMP_DAT_GUID = "TEMP_DAT_GUID";
		public const string RPS_ONLINE_SERVICE_MANAGER = "RPS_ONLINE_SERVICE_MANAGER";
		public const string DEVICES_SERVICE_HANDLER = "DEVICES_SERVICE_HANDLER";
		public const string DEVICE_INFO = "DEVICE_INFO";
		/// <summary>
		/// Shares the US1A prefix with US1A_PIF but holds its own name, not a PIF file name.
		/// </summary>
		public const string US1A_PANEL_INFO = "US1A_PANEL_INFO";
	}
}
