using System.Configuration;

namespace RAMV.GlobalSettings
{
	/// <summary>
	/// Settings of the program's configuration file (appSettings, each under its property's name):
	/// the program's Windows service, the cloud sign-in's token endpoint, user and client certificate,
	/// and the program's API client key. A setting that is not there is empty.
	/// </summary>
	public static class CApplicationSettings
	{
		private static string Setting(string sName)
		{
			return ConfigurationManager.AppSettings[sName] ?? string.Empty;
		}

		public static string RPSServiceName { get { return Setting("RPSServiceName"); } }
		public static string CiamUsername { get { return Setting("CiamUsername"); } }
		public static string CiamAccessTokenEndpoint { get { return Setting("CiamAccessTokenEndpoint"); } }
		public static string ClientCertificatePath { get { return Setting("ClientCertificatePath"); } }
		public static string ClientCertificatePassword { get { return Setting("ClientCertificatePassword"); } }
		public static string RPSApiClientAuthKeyID { get { return Setting("RPSApiClientAuthKeyID"); } }
		public static string RPSApiClientAuthSecretKey { get { return Setting("RPSApiClientAuthSecretKey"); } }
	}
}
