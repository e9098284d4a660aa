// Stand-in for the RpsConfigurationServices library (vendor): the sign-in hand-over the assistants take
// (OAuthInfo) and the application settings read through GetAppConfig, each from the program's configuration
// file (appSettings, keyed by the method's name; null when it has no such key).
using System.Configuration;
using IdentityModel.OidcClient;

namespace RpsConfigurationServices
{
    public class OAuthInfo
    {
        public OidcClient OidcClient { get; set; }
        public LoginResult LoginResult { get; set; }
    }

    public static class GetAppConfig
    {
        public static string ApplicationRPSVersion() { return ConfigurationManager.AppSettings["ApplicationRPSVersion"]; }
        public static string AzureActiveDirectoryUri() { return ConfigurationManager.AppSettings["AzureActiveDirectoryUri"]; }
        public static string CIAMClientID() { return ConfigurationManager.AppSettings["CIAMClientID"]; }
        public static string CIAMClientSecretvalue() { return ConfigurationManager.AppSettings["CIAMClientSecretvalue"]; }
        public static string CIAMClientServiceIdentifierAccValue() { return ConfigurationManager.AppSettings["CIAMClientServiceIdentifierAccValue"]; }
        public static string CIAMClientServiceIdentifierValue() { return ConfigurationManager.AppSettings["CIAMClientServiceIdentifierValue"]; }
        public static string ClientID() { return ConfigurationManager.AppSettings["ClientID"]; }
        public static string MyProfilePageURL() { return ConfigurationManager.AppSettings["MyProfilePageURL"]; }
        public static string SSOAccountThemePageURL() { return ConfigurationManager.AppSettings["SSOAccountThemePageURL"]; }
        public static string SSOMyProfilePageURL() { return ConfigurationManager.AppSettings["SSOMyProfilePageURL"]; }
        public static string Tenant() { return ConfigurationManager.AppSettings["Tenant"]; }
    }
}
