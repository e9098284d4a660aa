namespace RAMV
{
	/// <summary>
	/// Gives the program's texts by resource id. The resource texts are missing, so a text is the
	/// default the caller passes, else the id itself.
	/// </summary>
	public partial class CResourceManger
	{
		private static CResourceManger sm_oInstance;
		private static Languages sm_eLanguage = Languages.English;

		private CResourceManger()
		{
		}

		public static CResourceManger Instance
		{
			get { return GetInstance(); }
		}

		/// <summary>
		/// The language the texts are given in (set before GetInstance); the texts of every language are missing.
		/// </summary>
		public static void LanguageSupport(Languages eLanguage)
		{
			sm_eLanguage = eLanguage;
		}

		public static CResourceManger GetInstance()
		{
			if (sm_oInstance == null)
				sm_oInstance = new CResourceManger();
			return sm_oInstance;
		}

		public string GetResourceString(string sResourceID)
		{
			return sResourceID;
		}

		public string GetResourceString(string sResourceID, string sDefaultText)
		{
			return string.IsNullOrEmpty(sDefaultText) ? sResourceID : sDefaultText;
		}

		/// <summary>
		/// A text of a resource kind (ResourceType): the id itself.
		/// </summary>
		public string GetResourceString(string sResourceID, ResourceType eType)
		{
			return sResourceID;
		}

		/// <summary>
		/// A text of the sign-in dialog's resources (IxdalinResourceID): the default the caller passes, else the id's name.
		/// </summary>
		public string GetResourceString(IxdalinResourceID eResourceID, string sDefaultText)
		{
			return GetResourceString(eResourceID.ToString(), sDefaultText);
		}

		/// <summary>
		/// The panel view's translator reads its texts under this name.
		/// </summary>
		public string GetString(string sResourceID)
		{
			return GetResourceString(sResourceID);
		}

		/// <summary>
		/// The text of an id kept as an enum member (the firmware status dialog's): its name.
		/// </summary>
		public static string GetString(System.Enum eStringID)
		{
			return eStringID.ToString();
		}

		public static string GetSpecialString(System.Enum eStringID, bool bMnemonic, System.Enum eResourceType)
		{
			return GetString(eStringID);
		}
	}

	/// <summary>
	/// The languages of the installation (LangId in RPS.sys names one).
	/// </summary>
	public enum Languages
	{
		English, German, French, Spanish, Italian, Dutch, Portuguese, Danish, Swedish, Norwegian, Polish, Czech,
		Hungarian, Greek, Russian, Turkish,
		// The names the main window's language menu and the sign-in dialog use.
		ENGLISH = English, GERMAN = German, FRENCH = French, SPANISH = Spanish, ITALIAN = Italian, DUTCH = Dutch,
		PORTUGUESE = Portuguese, DANISH = Danish, SWEDISH = Swedish, NORWEGIAN = Norwegian, POLISH = Polish, CZECH = Czech,
		HUNGARIAN = Hungarian, GREEK = Greek, RUSSIAN = Russian, TURKISH = Turkish,
		Spanish_Spain = Spanish, Polish_Standard = Polish, Portuguese_Portugal = Portuguese
	}

	/// <summary>
	/// The kinds of resource the start names its texts by (CMain).
	/// </summary>
	public enum ResourceType
	{
		APPNAME,
		MESSAGE
	}

	/// <summary>
	/// The sign-in dialog's resource ids (CLoginDialog); CResourceId names some of them by number.
	/// </summary>
	public enum IxdalinResourceID
	{
		Cancel_Btn,
		Color_ColorCode_Ok,
		ExceptionHander_CredentialsNotMatch,
		ExceptionHander_InvalidPassword,
		ExceptionHander_InvalidUserName,
		General_LoggedInString,
		IxdalinResource_EmptyUserName_Tooltip,
		Label_LoginFreePass_Name,
		Label_TextChanged_Text,
		MButton_Password_Label,
		Menu_UserAccountSettings,
		Message_Information,
		Ok_Btn,
		TabPage_Authentication_Name,
		User_Name,
		Window_Login_Name
	}

	/// <summary>
	/// Resource ids used as they are (the texts are missing).
	/// </summary>
	public static partial class CResourceKeys
	{
		public const string Error_Title = "Error_Title";
		public const string Yes = "Yes";
		public const string No = "No";
	}
}
