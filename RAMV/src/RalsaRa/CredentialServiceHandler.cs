/*
 * Loads settings for a credential service from an INI file in the local application data folder.
 * It also finds an authorization URL in an OpenID configuration document, then calls the service
 * over HTTP to ping it, fetch claims or credentials, and get or delete a token. The constructor
 * does all the setup: it sets TLS 1.2 for the process, reads the APPSETTING section through
 * ReadConfigSection, decrypts the client id and secret, and chooses the authorization URL. Every
 * request method except PingCredentialSVC gets a bearer token from getAccessToken first, applies
 * proxy settings through NetworkTest.SetUpProxy, and then judges the reply with
 * IsWithinSuccessRange. Failures are logged and come back as an empty string, null or false
 * instead of being thrown.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.GlobalSettings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;


namespace RalsaRa
{
    /// <summary>
    /// Holds a single port string behind a plain get/set property, with no checks on the value.
    /// </summary>
    public class RequestData
    {
        string _port;

        public string port
        {
            get { return _port; }
            set { _port = value; }
        }
    }

    public class CredentialServiceHandler
    {
        /// <summary>
        /// Proxy values are filled only by GetProxysettings. Until that call has found proxy data,
        /// they keep their defaults: null, null and false.
        /// </summary>
        string ProxyURL;
        string ProxyPort;
        bool UseProxy;
        /// <summary>
        /// Created in the constructor and used only there, to decrypt client_secret and client_id
        /// from the INI file.
        /// </summary>
        CCrypt m_oEncrypt;

        /// <summary>
        /// Defaults for the service base URL and the token request values. The constructor replaces
        /// each one with its non-empty APPSETTING entry when the INI file has one.
        /// </summary>
        string url = "https://credential-service.example";
        string client_secret = "github.client_secret";
        string client_id = "github.client_id";
        string resource = "github.resource";
        string azure_url = "github.com";

        RPSOnlineServiceHandler objRPSOnlineServiceHandler;
        CLogFileManager logInfo;
        /// <summary>
        /// Static fields are shared by every instance, so a value written by one constructor stays
        /// in effect for instances created later.
        /// </summary>
        public static string dynamic_client_id = string.Empty;
        public static string dynamic_client_secret = string.Empty;
        public static string dynamic_azure_url = string.Empty;
        /// <summary>
        /// Address of the OpenID configuration document that GetAuthorizationEndPoint fetches. A
        /// non-empty Endpoint_URL entry in the INI file replaces it for the whole process.
        /// </summary>
        public static string ENDPoint_URL = "https://login.microsoftonline.com/<tenant-id>/.well-known/openid-configuration";


        /// <summary>
        /// Win32 call that copies every key=value line of one INI section into the buffer. Each
        /// line ends with a null character, and a section longer than the buffer is cut short.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileSection(string lpAppName,
       byte[] lpszReturnBuffer, int nSize, string lpFileName);


        /// <summary>
        /// Returns the section as a dictionary with keys and values trimmed of spaces. For example,
        /// the buffer "url = a\0resource=b\0\0" gives {url: "a", resource: "b"}. A missing file or
        /// section, a line without "=", or a repeated key throws inside the loop. The catch then
        /// returns only the entries added before that point, which is empty when the section is
        /// empty.
        /// </summary>
        public Dictionary<string, string> ReadConfigSection(string iniFilePath, string sectionName)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            try
            {
                byte[] buffer = new byte[4096];
                GetPrivateProfileSection(sectionName,
                                         buffer, 4096, iniFilePath);

                // Trim('\0') removes the unused zero bytes at the end of the buffer, so Split
                // yields one string per key=value line. An empty section leaves a single "" entry;
                // IndexOf returns -1 for it, and Substring then throws.
                string[] tmp = Encoding.ASCII.GetString(buffer).
                                         Trim('\0').Split('\0');
                foreach (String entry in tmp)
                {
                    int index = entry.IndexOf("=");
                    ret.Add(entry.Substring(0, index).Trim(),
                            entry.Substring(index + 1).Trim());
                }
            }
            catch (Exception) {}
            return ret;
        }

        /// <summary>
        /// Refreshes the three proxy fields from the shared CProxySettingOnline instance. If it
        /// holds no entries or returns null data, the fields keep their earlier values.
        /// </summary>
        public void GetProxysettings()
        {
            CProxySettingOnline objProxySetting = CProxySettingOnline.GetInstance();
            if (0 != objProxySetting.Count)
            {
                CProxyData objProxyData = objProxySetting.GetData();
                if (objProxyData != null)
                {
                    ProxyURL = objProxyData.URL;
                    ProxyPort = objProxyData.Port.ToString();
                    // Convert.ToBoolean throws on a value it cannot convert. Nothing here catches
                    // that, so it reaches the caller: PingCredentialSVC and GetClaimsfromToken
                    // call this before their own try blocks.
                    UseProxy = Convert.ToBoolean(objProxyData.UseProxy);
                }
            }
        }

		/// <summary>
		/// Order matters in this constructor: Endpoint_URL must be read before
		/// GetAuthorizationEndPoint runs so that an override is fetched. Each setting sits in its
		/// own try so that one bad value does not stop the rest. Every path makes one network call
		/// to the configuration document. Any exception outside the inner blocks is swallowed,
		/// leaving the defaults in place.
		/// </summary>
		public CredentialServiceHandler()
        {
            // Assigns the process-wide ServicePointManager setting, so later HTTP requests
            // anywhere in the process are limited to TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            objRPSOnlineServiceHandler = new RPSOnlineServiceHandler();
            logInfo = CLogFileManager.GetInstance();
            try
            {
                string exceptionString = string.Empty;
                m_oEncrypt = new CCrypt();
                string FilePath = CGlobalSettings.GetFolderValue(FolderType.LOCALAPPDATA) + @"\OnlineServiceConfig.ini";
                if (File.Exists(FilePath))
                {
                    Dictionary<string, string> configOnlineSetting = ReadConfigSection(FilePath, "APPSETTING");
                    if (0 != configOnlineSetting.Count)
                    {
                        try
                        {
                            if (configOnlineSetting.ContainsKey("Endpoint_URL") && configOnlineSetting["Endpoint_URL"] != "")
                            {
                                ENDPoint_URL = configOnlineSetting["Endpoint_URL"];
                            }
                        }
                        catch (System.Exception)
                        {
                            // Names of settings that failed are collected with a leading ", "
                            // separator and reported together after every setting has been tried.
                            exceptionString += ", Endpoint_URL";
                        }
                        dynamic_azure_url = GetAuthorizationEndPoint();
                        try
                        {
                            if (configOnlineSetting.ContainsKey("url") && configOnlineSetting["url"] != "")
                            {
                                url = configOnlineSetting["url"];
                            }
                        }
                        catch (System.Exception)
                        {
                            exceptionString += ", url";
                        }
                        try
                        {
                            if (configOnlineSetting.ContainsKey("client_secret") && configOnlineSetting["client_secret"] != "")
                            {
                                // Only client_secret and client_id are stored encrypted. A value
                                // that CCrypt cannot decrypt lands in the catch and is reported by
                                // name, and the default stays.
                                client_secret = m_oEncrypt.DecryptString(configOnlineSetting["client_secret"]);
                            }
                        }
                        catch (System.Exception)
                        {
                            exceptionString += ", client_secret";
                        }
                        try
                        {
                            if (configOnlineSetting.ContainsKey("client_id") && configOnlineSetting["client_id"] != "")
                            {
                                client_id = m_oEncrypt.DecryptString(configOnlineSetting["client_id"]);
                            }
                        }
                        catch (System.Exception)
                        {
                            exceptionString += ", client_id";
                        }
                        try
                        {
                            if (configOnlineSetting.ContainsKey("resource") && configOnlineSetting["resource"] != "")
                            {
                                resource = configOnlineSetting["resource"];
                            }
                        }
                        catch (System.Exception)
                        {
                            exceptionString += ", resource";
                        }
                        try
                        {
                            // Order sets the priority for azure_url: a non-empty azure_url entry
                            // in the INI file wins over the discovered endpoint, and the
                            // discovered endpoint wins over the built-in default.
                            if (!string.IsNullOrEmpty(dynamic_azure_url)) { 
                                azure_url = dynamic_azure_url;
                            }
                            if (configOnlineSetting.ContainsKey("azure_url") && configOnlineSetting["azure_url"] != "")
                            {
                                azure_url = configOnlineSetting["azure_url"];
                            }
                        }
                        catch (System.Exception)
                        {
                            exceptionString += ", azure_url";
                        }
                        if (!string.IsNullOrEmpty(exceptionString))
                        {
                            // Strips the leading ", ". For example, ", url, client_id" becomes
                            // "url, client_id" before it is logged and shown in an error box.
                            exceptionString = exceptionString.Remove(0, 2);
                            string message = "Unable to read the following configuration parameters :- " + exceptionString;
                            logInfo.WriteLog("Module: CRPSSTARTUP", "Module: CRPSSTARTUP", message);
                            MessageBox.Show(message, "Error");
                        }
                    }
                    else {
                        // The section is empty or unreadable, so only the discovered endpoint can
                        // replace the default azure_url. A null result from discovery keeps the
                        // default.
                        dynamic_azure_url = GetAuthorizationEndPoint();
                        if (!string.IsNullOrEmpty(dynamic_azure_url))
                        {
                            azure_url = dynamic_azure_url;
                        }
                    }
                }
                else {
                    dynamic_azure_url = GetAuthorizationEndPoint();
                    if (!string.IsNullOrEmpty(dynamic_azure_url))
                    {
                        azure_url = dynamic_azure_url;
                    }
                }
 
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sends a GET to ENDPOint_URL, parses the body as JSON and returns its
        /// authorization_endpoint property. Any failure (network, HTTP error status or bad JSON) is
        /// logged and returns null. The finally block writes the "Leaving Function" log line on
        /// both paths. Because the method is static, it reads the shared ENDPoint_URL as last set
        /// by any constructor.
        /// </summary>
        public static string GetAuthorizationEndPoint()
        {
            try
            {
                CLogFileManager logInfo = CLogFileManager.GetInstance();
                logInfo.WriteLog("Module: CRPSSTARTUP", "Function: CallAuthorizationEndPointAPI", "Entering Function");
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ENDPoint_URL);
                request.Method = "GET";
                request.ContentType = "application/json";
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Encoding encoding = Encoding.GetEncoding("utf-8");
                StreamReader FlatFileReader = new StreamReader(response.GetResponseStream(), encoding);
                string str = string.Empty;
                string command = FlatFileReader.ReadToEnd();
                // The whole body has already been read into command, so closing the response here
                // does not affect the parsing that follows.
                response.Close();
                dynamic data = JObject.Parse(command);
                str = data.authorization_endpoint;
                return str;
            }
            catch (Exception e)
            {
                CLogFileManager.GetInstance().WriteLog("Module: CRPSSTARTUP", "Function: CallAuthorizationEndPointAPI", "Unable to get the dynmaic endpoint" + e.Message.ToString());
                return null;
            }
            finally {
                CLogFileManager.GetInstance().WriteLog("Module: CRPSSTARTUP", "Function: CallAuthorizationEndPointAPI", "Leaving Function");
            }
        }

        /// <summary>
        /// PingCredentialSVC
        /// </summary>
        /// <returns>True if success otherwise false</returns>
        public bool PingCredentialSVC()
        {
            // Checks that the service answers a GET on /Descriptor/IsConfigurable. It refreshes
            // the proxy fields first and returns true only for a status inside the success range.
            // Any other outcome returns false.
            GetProxysettings();
            string interop = url + "/Descriptor/IsConfigurable";
            try
            {
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, "", "", "");

                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(interop);
                webRequest.Method = "GET";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {
                    HttpStatusCode statusCode = response.StatusCode;
                    logInfo.WriteLog("Module: CRPSSTARTUP", "Function: PingCredentialSVC", "Response Code = " + statusCode.ToString());
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        // A successful reply clears the shared OnlineServiceTLSDiffers flag. A
                        // failure whose message is not the trust error below leaves the flag as it
                        // was.
                        NetworkTest.OnlineServiceTLSDiffers = false;
                        return true;
                    }

                }
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "Module: CRPSSTARTUP", "Function: PingCredentialSVC");
                // The message is compared as an exact string on the exception and on its inner
                // exception. Only that match marks the TLS setup as different; every other failure
                // just returns false.
                if ((e.Message != null && e.Message == "The underlying connection was closed: Could not establish trust relationship for the SSL/TLS secure channel.") ||
                    (e.InnerException != null && e.InnerException.Message != null && e.InnerException.Message == "The underlying connection was closed: Could not establish trust relationship for the SSL/TLS secure channel."))
                {
                    NetworkTest.OnlineServiceTLSDiffers = true;
                }
                return false;
            }
            return false;

        }

        /// <summary>
        /// Get claims from Information server
        /// </summary>
        /// <returns>Return empty string if any exception occurs otherwise return string</returns>
        public string GetClaimsfromToken(string Token)
        {
            // Posts the caller's token to GetClaims using the client_id and client_secret read in
            // the constructor. On a success status it returns the raw response body, otherwise the
            // empty string it starts with.
            string JsonResponseString = string.Empty;
            GetProxysettings();
            string interop = url + "/Credential/Customize/V1/GetClaims";
            string AccessToken = string.Empty;
            try
            {
                // The access token is fetched again on every call and sent as a bearer header. If
                // getAccessToken throws, the request is never built and the method returns "".
                AccessToken = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);


                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, "", "", "");
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(interop);
                webRequest.Method = "POST";
                webRequest.ContentType = "application/x-www-form-urlencoded";

                webRequest.PreAuthenticate = true;
                webRequest.Headers.Add("Authorization", "Bearer " + AccessToken);

                using (StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
                    // The token is placed between quotes as given. For example, Token "abc"
                    // produces the body {"token":"abc"}, written as is under the form-urlencoded
                    // content type.
                    string arg = "{\"token\":\"" + Token + "\"}";
                    string json = JsonConvert.SerializeObject(arg, Formatting.None);
                    streamWriter.Write(arg);
                }

                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {
                    HttpStatusCode statusCode = response.StatusCode;
                    logInfo.WriteLog("Module: CRPSSTARTUP", "Function: GetClaimsfromToken", "Response Code = " + statusCode.ToString());
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        Encoding encoding = Encoding.GetEncoding("utf-8");
                        StreamReader FlatFileReader = new StreamReader(response.GetResponseStream(), encoding);
                        JsonResponseString = FlatFileReader.ReadToEnd();
                    }
                }
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "Module: CRPSSTARTUP", "Function: GetClaimsfromToken");
            }
            return JsonResponseString;
        }

        public string GetCredentials(string Token)
        {
            // Same request pattern as GetClaimsfromToken, but against GetCredentialsAndCtfClaims.
            // It does not call GetProxysettings, so it passes the proxy fields as they currently
            // stand to SetUpProxy.
            string JsonResponseString = string.Empty;
            string interop = url + "/Credential/Customize/v1/GetCredentialsAndCtfClaims";
            string AccessToken = string.Empty;
            try
            {
                AccessToken = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);

                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, "", "", "");
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(interop);
                webRequest.Method = "POST";
                webRequest.ContentType = "application/x-www-form-urlencoded";

                webRequest.PreAuthenticate = true;
                webRequest.Headers.Add("Authorization", "Bearer " + AccessToken);

                using (StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
                    string arg = "{\"token\":\"" + Token + "\"}";
                    string json = JsonConvert.SerializeObject(arg, Formatting.None);
                    streamWriter.Write(arg);
                }

                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {
                    HttpStatusCode statusCode = response.StatusCode;
                    logInfo.WriteLog("Module: CRPSSTARTUP", "Function: GetCredentials", "Response Code = " + statusCode.ToString());
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        Encoding encoding = Encoding.GetEncoding("utf-8");
                        StreamReader FlatFileReader = new StreamReader(response.GetResponseStream(), encoding);
                        // Only a status inside the success range fills the result; any other
                        // status returns "" without throwing.
                        JsonResponseString = FlatFileReader.ReadToEnd();
                           
                    }
                }
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "Module: CRPSSTARTUP", "Function: GetCredentials");
            }
            return JsonResponseString;
        }

        /// <summary>
        /// Get Information Server Token
        /// </summary>
        /// <param name="sCloudId">Cloud ID</param>
        /// <param name="clientId">Client ID of credential service</param>
        /// <param name="clientSecret">Client Secret of credential service</param>
        /// <returns>Return empty string if any exception occurs otherwise return string</returns>
        public string GetRscToken(string sCloudId, string clientId, string clientSecret)
        {
            // Unlike the claim methods, this one takes clientId and clientSecret from the caller
            // instead of the configured fields, and appends sCloudId to the query string as given.
            string sscToken = string.Empty;
            string interop = url + "/Credential/Customize/V1/GetRscToken?cloudId=" + sCloudId;
            string AccessToken = string.Empty;
            try
            {
                AccessToken = objRPSOnlineServiceHandler.getAccessToken(resource,clientId,clientSecret,azure_url);
                
                
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, "", "", "");
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(interop);
                webRequest.Method = "GET";
                webRequest.ContentType = "application/x-www-form-urlencoded";

                webRequest.PreAuthenticate = true;
                webRequest.Headers.Add("Authorization", "Bearer " + AccessToken);

                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {
                    HttpStatusCode statusCode = response.StatusCode;
                    logInfo.WriteLog("Module: CRPSSTARTUP", "Function: GetRscToken", "Response Code = " + statusCode.ToString());
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        Encoding encoding = Encoding.GetEncoding("utf-8");
                        StreamReader FlatFileReader = new StreamReader(response.GetResponseStream(), encoding);
                        string response1 = FlatFileReader.ReadToEnd();
                        // Returns only the access_token field of the JSON reply. If that field is
                        // missing, the indexer yields null and ToString throws. The catch then
                        // logs it, and the method returns "".
                        sscToken = JObject.Parse(response1)["access_token"].ToString();
                    }
                }
                
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "Module: CRPSSTARTUP", "Function: GetRscToken");
            }
            return sscToken;
        }

        /// <summary>
        /// Delete Information Server Token
        /// </summary>
        /// <param name="sCloudId">Cloud ID</param>
        /// <param name="clientId">Client ID of credential service</param>
        /// <param name="clientSecret">Client Secret of credential service</param>
        /// <returns>Return false if deletition of toke is not success otherwise return true</returns>
        public bool DeleteRscToken(string sCloudId, string clientId, string clientSecret)
        {
            // Sends a DELETE to the same GetRscToken path and query that GetRscToken reads. It
            // uses the caller's credentials for the bearer token and returns true only for a
            // status inside the success range.
            bool result = false;
            string interop = url + "/Credential/Customize/V1/GetRscToken?cloudId=" + sCloudId;
            string AccessToken = string.Empty;
            try
            {
                AccessToken = objRPSOnlineServiceHandler.getAccessToken(resource, clientId, clientSecret, azure_url);


                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, "", "", "");
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(interop);
                webRequest.Method = "DELETE";
                webRequest.ContentType = "application/x-www-form-urlencoded";

                webRequest.PreAuthenticate = true;
                webRequest.Headers.Add("Authorization", "Bearer " + AccessToken);

                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {
                    HttpStatusCode statusCode = response.StatusCode;
                    logInfo.WriteLog("Module: CRPSSTARTUP", "Function: DeleteRscToken", "Response Code = " + statusCode.ToString());
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "Module: CRPSSTARTUP", "Function: DeleteRscToken");
            }
            // Reached on an error status or a caught exception. result is never changed above, so
            // this always returns false.
            return result;
        }
    }

    
}
