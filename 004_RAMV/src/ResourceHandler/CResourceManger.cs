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
		Hungarian, Greek, Russian, Turkish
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
