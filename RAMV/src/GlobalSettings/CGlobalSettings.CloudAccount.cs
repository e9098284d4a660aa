using Microsoft.Win32;

namespace RAMV.GlobalSettings
{
	public partial class CGlobalSettings
	{
		/// <summary>
		/// The developer file the views read before they send a saved account to the cloud account service (the
		/// one RAMVConstants.AppDataDMConstantINISettings names, which the panel view reads).
		/// </summary>
		public static string GetRPSRegistryFile()
		{
			return RAMVConstants.AppDataDMConstantINISettings;
		}

		// The cloud account service's application ID and key and the site key the template view sends with an
		// account. Keys are made nowhere: each is the value of its name under the program's key, empty when absent.
		public static string m_oAppKey { get { return ReadSetupValue("AppKey"); } }
		public static string m_oSecurityKey { get { return ReadSetupValue("SecurityKey"); } }
		public static string m_CloudCommSiteKey { get { return ReadSetupValue("CloudCommSiteKey"); } }

		/// <summary>A value under the program's key, empty when absent.</summary>
		internal static string ReadSetupValue(string sName)
		{
			using (RegistryKey oKey = Registry.LocalMachine.OpenSubKey(RegistryFolderPath, false))
			{
				object oValue = oKey == null ? null : oKey.GetValue(sName);
				return oValue == null ? string.Empty : oValue.ToString();
			}
		}
	}
}
