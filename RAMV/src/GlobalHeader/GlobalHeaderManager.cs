/*
 * Collects, as compile-time strings in name order, the names the main window hands to its
 * resource, help and registry lookups. All but seven hold their own name; the logo file name and
 * the two registry paths are aliases of ConfigurationConstants, so each has a single definition.
 * Being const, each value is copied into every assembly that reads it, so a changed value reaches
 * a caller only once that caller is rebuilt.
 */
using RAMV.ConfigurationSettings;

namespace RAMV.GlobalHeader
{
	/// <summary>
	/// The main window's help keywords, message ids and settings. A help keyword or resource id (and the default
	/// text passed with it) holds its own name, which the resource manager gives back (the texts are missing);
	/// the logo's registry value is the one the window reads back (ConfigurationConstants), the UOM start value
	/// is kept in the UOM key (CUOMSettings).
	/// </summary>
	public static class GlobalHeaderManager
	{
		/// <summary>
		/// A new id goes in its sorted place with its value equal to its name, as each id here
		/// does, so the text the resource manager gives back stays readable.
		/// </summary>
		public const string ABOUT_ABOUTRAMVI = "ABOUT_ABOUTRAMVI";
		public const string ABOUT_RAMVI_HELP = "ABOUT_RAMVI_HELP";
		public const string APP_RAPBUILDER = "APP_RAPBUILDER";
		public const string CAT_GLOBAL_INFORMATION = "CAT_GLOBAL_INFORMATION";
		public const string CAT_PLEASE_TRY_AGAIN = "CAT_PLEASE_TRY_AGAIN";
		public const string CLOUD_AA_RIGHT_WARNING = "CLOUD_AA_RIGHT_WARNING";
		public const string DESKTOP_DELETE = "DESKTOP_DELETE";
		public const string DESKTOP_EDIT = "DESKTOP_EDIT";
		public const string DESKTOP_FILTER = "DESKTOP_FILTER";
		public const string DESKTOP_HISTORY = "DESKTOP_HISTORY";
		public const string DESKTOP_LOCATE = "DESKTOP_LOCATE";
		public const string DESKTOP_SEARCH = "DESKTOP_SEARCH";
		public const string LOGIN_REMOTE_OPERATOR = "LOGIN_REMOTE_OPERATOR";
		public const string LOGIN_VALIDATION = "LOGIN_VALIDATION";
		/// <summary>
		/// Taken from ConfigurationConstants rather than written out, so the logo's file name
		/// changes in one place only.
		/// </summary>
		public const string LOGO_NAME = ConfigurationConstants.FILENAME_1;
		public const string MENU_ACTIVITYTYPES = "MENU_ACTIVITYTYPES";
		public const string MENU_BUILDRAP = "MENU_BUILDRAP";
		public const string MENU_CHANGELOGO = "MENU_CHANGELOGO";
		public const string MENU_CLOUD = "MENU_CLOUD";
		public const string MENU_CLOUDONLY = "MENU_CLOUDONLY";
		public const string MENU_CUSTOMTEXT = "MENU_CUSTOMTEXT";
		public const string MENU_EXPORT_TEMPLATES = "MENU_EXPORT_TEMPLATES";
		public const string MENU_HISTORY = "MENU_HISTORY";
		public const string MENU_LANGUAGES = "MENU_LANGUAGES";
		public const string MENU_MAKELINK = "MENU_MAKELINK";
		public const string MENU_OPERATORS = "MENU_OPERATORS";
		public const string MENU_PANELS = "MENU_PANELS";
		public const string MENU_TEMPLATES = "MENU_TEMPLATES";
		public const string MENU_UNATTENDED = "MENU_UNATTENDED";
		public const string MENU_UNATTENDEDOFF = "MENU_UNATTENDEDOFF";
		public const string MENU_UNATTENDEDON = "MENU_UNATTENDEDON";
		public const string ONLINE_SERVICE = "ONLINE_SERVICE";
		public const string ONLINE_SERVICE_ADMINISTRATOR = "ONLINE_SERVICE_ADMINISTRATOR";
		public const string OPERATOR_SELECTION = "OPERATOR_SELECTION";
		/// <summary>
		/// This and REGSECTION_COMPANYINFORMATIONOEM below alias ConfigurationConstants paths, so
		/// the logo's registry location is defined once for both classes.
		/// </summary>
		public const string REGKEY_LOGOPATH = ConfigurationConstants.REGISTRYPATH_101;
		public const string REGKEY_WINDOW_POSITION = "REGKEY_WINDOW_POSITION";
		public const string REGSECTION_COMPANYINFORMATIONOEM = ConfigurationConstants.REGISTRYPATH_100;
		public const string REGSECTION_REMEMBER_SETTINGS = "REGSECTION_REMEMBER_SETTINGS";
		public const string REMOTE_OPERATOR_SELECTION = "REMOTE_OPERATOR_SELECTION";
		public const string SAVEAS_HEADER = "SAVEAS_HEADER";
		public const string SELECTED_ITEMS = "SELECTED_ITEMS";
		public const string SELECT_OPERATOR = "SELECT_OPERATOR";
		public const string SET_PANEL_LOGO_IMAGE = "SET_PANEL_LOGO_IMAGE";
		/// <summary>
		/// STARTUOM_SI is the value name, and this constant and STARTUOM_VALUE are the upper-case
		/// texts stored under it, as strings rather than a registry number.
		/// </summary>
		public const string STARTUOM_FALSEVALUE = "FALSE";
		public const string STARTUOM_SI = "StartUOM";
		public const string STARTUOM_VALUE = "TRUE";
		/// <summary>
		/// The pipe character as a one-character string rather than a char.
		/// </summary>
		public const string STR_SYMBOLPIPE = "|";
		public const string WINDOWS_ACCOUNTPANEL = "WINDOWS_ACCOUNTPANEL";
		public const string XML_SAVE = "XML_SAVE";
	}
}
