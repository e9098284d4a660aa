using RAMV.GlobalSettings;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// Registry names the main window reads and writes: the values under the program's registry key
	/// for the cloud sign-in (whether it is on and disabled on this PC, the client id and secret, the
	/// directory's address), the online-service flags, and the report logo's path and default file.
	/// </summary>
	public static class ConfigurationConstants
	{
		public const string REGISTRYPATH_100 = CGlobalSettings.RegistryFolderPath;
		/// <summary>The report logo's path.</summary>
		public const string REGISTRYPATH_101 = "LogoPath";
		/// <summary>The default report logo's file, in the logo folder.</summary>
		public const string FILENAME_1 = "Logo.bmp";

		public const string CIAMENABLED = "CIAMEnabled";
		public const string DISABLECIAMLOGIN_PC = "DisableCiamloginPC";
		public const string ALLOWCBSAUTH = "AllowCBSAuthCloudPanelConnections";
		public const string OSKMAPPED = "OSKMapped";
		public const string CLIENTID = "ClientId";
		public const string CLIENTSECRET = "ClientSecret";
		public const string DYNAMICAZUREURL = "DynamicAzureURL";

		/// <summary>The DisableCiamloginPC value that leaves the sign-in on.</summary>
		public const string ZEROSTRING = "0";
	}
}
