// Stand-in for the sign-in client of the AccountAssistant library (vendor): the client that logs an account in
// at the sign-in service's token endpoint (a password grant; with an API key, a client-credentials grant) and
// hands out the access token, the store the account assistant keeps its account in (the current user's
// registry, under the path given) and the store of the passwords the program keeps (the same registry key,
// encrypted by the program). The configuration dialog uses them to check an online-service key before pairing.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;

namespace Bosch.AccountAssistant
{
    public class BoschOAuthProviderOptions
    {
        public string ClientId { get; set; }
        public X509Certificate2Collection ClientCertificates { get; } = new X509Certificate2Collection();
    }

    /// <summary>The account the account assistant signed in with.</summary>
    public class AccountDetails
    {
        public string AccountName { get; set; }
        public string AccountPass { get; set; }
        public string ApiKey { get; set; }
    }

    public class CredentialStateStore
    {
        private readonly string m_sKey;

        private CredentialStateStore(string sPath)
        {
            m_sKey = @"Software\" + sPath;
        }

        public static CredentialStateStore GetInstance(string sPath)
        {
            return new CredentialStateStore(sPath);
        }

        public AccountDetails GetAccountDetails()
        {
            using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(m_sKey))
            {
                return new AccountDetails
                {
                    AccountName = oKey?.GetValue("AccountName") as string,
                    AccountPass = oKey?.GetValue("AccountPass") as string,
                    ApiKey = oKey?.GetValue("ApiKey") as string,
                };
            }
        }
    }

    public class EncryptionCredentialManager
    {
        private const string KEY = @"Software\AccountAssistant\credentials";
        private static readonly EncryptionCredentialManager sm_oInstance = new EncryptionCredentialManager();

        public static EncryptionCredentialManager GetInstance()
        {
            return sm_oInstance;
        }

        public void StorePasswordInCredentialStore(string sName, string sPassword)
        {
            using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(KEY))
                oKey.SetValue(sName, new RAMV.Encryption.CCrypt().EncryptString(sPassword));
        }

        public string RetreivePasswordFromCredentialStore(string sName)
        {
            using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(KEY))
                return new RAMV.Encryption.CCrypt().DecryptString(oKey?.GetValue(sName) as string);
        }

        /// <summary>The password of the account file's certificate (kept under DatFileCredential).</summary>
        public string RetreiveDatFileCredential()
        {
            return RetreivePasswordFromCredentialStore("DatFileCredential");
        }

        /// <summary>The account file's client secret (kept under DatFilePFFile).</summary>
        public string RetreivedatfiledPFFile()
        {
            return RetreivePasswordFromCredentialStore("DatFilePFFile");
        }
    }

    public class BoschServicesClient : IDisposable
    {
        private readonly HttpClient m_oHttp = new HttpClient();
        private readonly string m_sTokenEndpoint;
        private readonly string m_sUser;
        private readonly string m_sPassword;
        private readonly string m_sClientID;
        private readonly string m_sClientSecret;
        private string m_sAccessToken;

        public BoschServicesClient(string sTokenEndpoint, string sCertificatePath, string sUser, string sPassword, string sClientID, string sClientSecret, BoschOAuthProviderOptions oOptions)
        {
            m_sTokenEndpoint = sTokenEndpoint;
            m_sUser = sUser;
            m_sPassword = sPassword;
            m_sClientID = string.IsNullOrEmpty(sClientID) ? oOptions.ClientId : sClientID;
            m_sClientSecret = sClientSecret;
        }

        public BoschServicesClient(string sTokenEndpoint, string sCertificatePath, string sUser, string sPassword, string sVersion, string sApiKey, CancellationToken oToken, BoschOAuthProviderOptions oOptions)
            : this(sTokenEndpoint, sCertificatePath, sUser, sPassword, oOptions.ClientId, sApiKey, oOptions)
        {
        }

        public BoschServicesClient(string sTokenEndpoint, string sCertificatePath, string sUser, string sPassword, string sAccountName, string sClientSecret, string sApiKey, CancellationToken oToken, BoschOAuthProviderOptions oOptions)
            : this(sTokenEndpoint, sCertificatePath, sUser, sPassword, oOptions.ClientId, sClientSecret, oOptions)
        {
        }

        /// <summary>Logs the user in with the password; a refusal throws.</summary>
        public Task LoginPasswordStrategyAsync(CancellationToken oToken)
        {
            return RequestToken(new Dictionary<string, string> { { "grant_type", "password" }, { "username", m_sUser }, { "password", m_sPassword }, { "client_id", m_sClientID } }, oToken);
        }

        /// <summary>Logs the client in with its secret; a refusal throws.</summary>
        public Task LoginApiKeyClientStrategyAsync(CancellationToken oToken)
        {
            return RequestToken(new Dictionary<string, string> { { "grant_type", "client_credentials" }, { "client_id", m_sClientID }, { "client_secret", m_sClientSecret } }, oToken);
        }

        public Task<string> GetAccessTokenAsync()
        {
            return Task.FromResult(m_sAccessToken);
        }

        private async Task RequestToken(Dictionary<string, string> oForm, CancellationToken oToken)
        {
            HttpResponseMessage oResponse = await m_oHttp.PostAsync(m_sTokenEndpoint, new FormUrlEncodedContent(oForm), oToken);
            oResponse.EnsureSuccessStatusCode();
            m_sAccessToken = (string)JObject.Parse(await oResponse.Content.ReadAsStringAsync())["access_token"];
        }

        public void Dispose()
        {
            m_oHttp.Dispose();
        }
    }
}
