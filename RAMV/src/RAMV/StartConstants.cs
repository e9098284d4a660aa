using RAMV.GlobalSettings;

namespace RAMV
{
	// The constant holders of the start (CMain), the sign-in dialog, the About box and the EzConfig prompt. A resource
	// id or text holds its own name, which the resource manager gives back (the texts are missing); switches,
	// registry names, columns and separators have the values the code reads, writes or compares.

	/// <summary>The command-line switches of a start from the central monitoring station (CMain.ParseCMSCmdArgs).</summary>
	public static class CmdArgConstants
	{
		public const string CMSTYPE = ResourceConstants.CMSTYPE;
		public const string EMAIL = "/EMAIL:";
		public const string INSTANCETYPE = "/INSTANCETYPE:";
		public const string MSG_ERROR = "MSG_ERROR";
		public const string PASSWD = "/PASSWD:";
		public const string SPACE = " ";
		public const string SWITCH = "/";
		public const string UTILITY = "/UTILITY:";
		public const string VSTREAM = "/VSTREAM:";
	}

	/// <summary>The program's registry key and its values the start reads.</summary>
	public static class CRegRAMV
	{
		public const string CRUXINSTALLPATH = CGlobalSettings.RegistryFolderPath;
		public const string CRUXREGPATH = CGlobalSettings.REGISTRY_ROOT;
		public const string INSTALLLOCREGPATH = "RPSPath";
		public const string UPGRADEDATETIME = "UPGRADEDATETIME";
		public const string UPGRADEMSG = "UPGRADEMSG";
	}

	/// <summary>The built-in operator the database check looks for, and the log file the start names.</summary>
	public static class RAMVMainConstants
	{
		public const string GUID = AppResources.UnattendedUser;
		public const string LOGFILEPATH = "Logs\\RPSApplication.log";
	}

	/// <summary>Values under the program's registry key the About box and the account assistant read or write.</summary>
	public static class RegistryConstants
	{
		public const string ALPHAAPPLICATION_CODE = "ALPHAAPPLICATION_CODE";
		public const string BETAAPPLICATION_CODE = "BETAAPPLICATION_CODE";
		public const string FALSE = "FALSE";
		public const string GOLDAPPLICATION_CODE = "GOLDAPPLICATION_CODE";
		public const string PARENT_KEY = CGlobalSettings.REGISTRY_ROOT;
		public const string REGISTRY_DESIGNMODE = "REGISTRY_DESIGNMODE";
		public const string REGISTRY_QUALITY_ASSURANCE_POINT = "REGISTRY_QUALITY_ASSURANCE_POINT";
	}

	/// <summary>Separators of the About box's version texts.</summary>
	public static class LogConstants
	{
		public const string BACKSLASH = "\\";
		public const string EMPTY_STRING = "";
		public const string END_DURATION_TEXT = "\r\n";
		public const string FORMATTER_STRING = "\t";
		public const string HYPHEN = "-";
		public const string NEW_SECTION = "\r\n";
		public const string ONE_BACK_SPACE_BEFORE_CHECK = "\t";
		public const string TWO_BACK_SPACE_BEFORE_CHECK = "\t\t";
	}

	/// <summary>Columns of the About box's panel list (Category holds its comparison).</summary>
	public static class CPanelType
	{
		public const string Category = "Category = ";
		public const string Type = "Type";
	}

	/// <summary>Column of the About box's panel categories.</summary>
	public static class CPanelCategory
	{
		public const string Item = "Item";
	}

	/// <summary>Column of the About box's supported panel types.</summary>
	public static class CSupportedPanelType
	{
		public const string Category = "Category";
	}

	/// <summary>The sign-in dialog's default texts and log texts.</summary>
	public static class CConstantStrings
	{
		public const string BUTTON_TEXT_CANCEL = "BUTTON_TEXT_CANCEL";
		public const string BUTTON_TEXT_OK = "BUTTON_TEXT_OK";
		public const string DLG_TEXT_AUTHENTICATION = "DLG_TEXT_AUTHENTICATION";
		public const string FORM_TEXT_AUTHENTICATION = "FORM_TEXT_AUTHENTICATION";
		public const string LABEL_TEXT_FIRST_TIME_USER = "LABEL_TEXT_FIRST_TIME_USER";
		public const string LABEL_TEXT_FREE_ACCESS = "LABEL_TEXT_FREE_ACCESS";
		public const string LABEL_TEXT_PASSWORD = "LABEL_TEXT_PASSWORD";
		public const string LABEL_TEXT_PRESS_RETURN = "LABEL_TEXT_PRESS_RETURN";
		public const string LABEL_TEXT_USER_NAME = "LABEL_TEXT_USER_NAME";
		public const string LOGGED_IN = "LOGGED_IN";
		public const string METHOD_INFORMATION = "METHOD_INFORMATION";
		public const string MSG_TEXT_FOR_FIRST_TIME_USER = "MSG_TEXT_FOR_FIRST_TIME_USER";
		public const string PasswordPolicy_Log = "PasswordPolicy_Log";
		public const string PasswordRulesVerify_Log = "PasswordRulesVerify_Log";
		public const string PasswordValidityCheck_Log = "PasswordValidityCheck_Log";
		public const string STR_INFORMATION = "STR_INFORMATION";
		public const string TAG_TEXT_AUTHENTICATION_SCREEN = "TAG_TEXT_AUTHENTICATION_SCREEN";
	}

	/// <summary>The sign-in's refusal texts.</summary>
	public static class CExceptionMessageStrings
	{
		public const string EXCEPTION_CREDENTIAL_NOT_MATCH = "EXCEPTION_CREDENTIAL_NOT_MATCH";
		public const string EXCEPTION_INVALID_PASSWORD = "EXCEPTION_INVALID_PASSWORD";
		public const string EXCEPTION_INVALID_USER_NAME = "EXCEPTION_INVALID_USER_NAME";
	}

	/// <summary>Resource ids the sign-in dialog names by number (IxdalinResourceID).</summary>
	public static class CResourceId
	{
		public const int IxdalinResource_EmptyUserName_Tooltip = (int)IxdalinResourceID.IxdalinResource_EmptyUserName_Tooltip;
		public const int Label_LoginFreePass_Name = (int)IxdalinResourceID.Label_LoginFreePass_Name;
		public const int Window_Login_Name = (int)IxdalinResourceID.Window_Login_Name;
	}

	/// <summary>The EzConfig prompt's control texts.</summary>
	public static class ControlText
	{
		public const string BUTTON_NO = "BUTTON_NO";
		public const string BUTTON_NO_DEF = "BUTTON_NO_DEF";
		public const string BUTTON_YES = "BUTTON_YES";
		public const string BUTTON_YES_DEF = "BUTTON_YES_DEF";
		public const string CHECKBOX_DONOT_SHOW = "CHECKBOX_DONOT_SHOW";
		public const string CHECKBOX_DONOT_SHOW_DEF = "CHECKBOX_DONOT_SHOW_DEF";
		public const string LABEL_CONFIRMATION = "LABEL_CONFIRMATION";
		public const string LABEL_CONFIRMATION_DEF = "LABEL_CONFIRMATION_DEF";
	}

	/// <summary>The EzConfig prompt's message.</summary>
	public static class MessageText
	{
		public const string MSG_DONOT_SHOW_CONFIRM = "MSG_DONOT_SHOW_CONFIRM";
		public const string MSG_DONOT_SHOW_CONFIRM_DEF = "MSG_DONOT_SHOW_CONFIRM_DEF";
	}

	/// <summary>The EzConfig prompt's message caption.</summary>
	public static class TextNRCaptionText
	{
		public const string INFORMATION = "INFORMATION";
		public const string INFORMATION_DEF = "INFORMATION_DEF";
	}

	/// <summary>The authority level of the system administrator, who may ask a panel's holder to release it
	/// (the built-in operator's level).</summary>
	public enum EAuthorityLevel
	{
		SystemAdminstrator = 15
	}

	/// <summary>Why a panel engine is asked to release its account: another operator asks for the lock.</summary>
	public enum ENotifyMode
	{
		MODE_LOCK = 1
	}

	/// <summary>Separators of the panel-unlock message.</summary>
	public static class INIT_CONSTANTS
	{
		public const string NEW_LINE = "\r\n";
		public const string SPACE = " ";
	}
}
