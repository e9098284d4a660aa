/*
 * Queries a web bridge service for a panel's cloud registration status and maps the HTTP outcome
 * onto a status value that callers read afterwards. The constructor gathers what a query needs:
 * proxy settings, the company ID from the first row of the RPSManager table, and client
 * credentials with a token endpoint. Entries in the ServerCred.ini Credentials section override
 * values from CredentialServiceHandler or the shared memory maps, which in turn override the field
 * defaults. GetCloudPanelDetails refreshes the proxy, checks internet access, obtains a bearer
 * token and hands it to GetCloudStatusAsync, which fills status and statusCode as side effects.
 * The cloud ID, status and statusCode live in instance fields, so concurrent queries on one
 * instance overwrite each other's results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using RAMV.DataStorage;
using RAMV.Encryption;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;

namespace RalsaRa
{


    public class WebBridgeServiceHandler
    {
        /// <summary>
        /// Outcome of the last status query. INVALID_CREDENTIALS is the only negative value and OK
        /// is zero.
        /// </summary>
        public enum CloudConnectionStatus
        {
            INVALID_CREDENTIALS = -1,
            OK = 0,
            // The name the data views read a successful status under.
            Success = OK,
            UN_KNOWN = 1,
            USER_NOT_ACTIVATED = 2,
            CONNECTION_FAILED_INTERNET = 3,
            NO_OST = 4,
            NO_CLOUD_ID = 5,
            PANEL_NOT_FOUND = 6,
            SUSPENDED_ACCOUNT = 7
        }
        private string ProxyURL;
        private string ProxyPort;
        private bool UseProxy;
        private CCrypt m_oEncrypt;
        private RPSOnlineServiceHandler objRPSOnlineServiceHandler;
        CLogFileManager logInfo;
        MemoryMappedFile mmf_signalR;
        /// <summary>
        /// Cloud ID of the current query. GetCloudPanelDetails stores it here and
        /// GetCloudStatusAsync reads it, so it keeps the last requested ID between calls.
        /// </summary>
        public string sCloudID;
        /// <summary>
        /// Raw HTTP status of the last response that arrived. It is left untouched when a query
        /// stops before sending, such as on a missing ID or no internet.
        /// </summary>
        public int statusCode;
        private CloudConnectionStatus m_Status;
        public CloudConnectionStatus status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }
        private string m_sServiceInput;




        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, int nSize, string lpFileName);
        /// <summary>
        /// Reads every key=value pair of one INI section into a dictionary, with keys and values
        /// trimmed of spaces. Any exception ends parsing and returns the pairs added so far.
        /// </summary>
        public Dictionary<String, string> ReadConfigSection(string iniFilePath, string sectionName)
        {
            Dictionary<String, string> settingList = new Dictionary<String, string>();
            try
            {
                var buffer = new byte[4096];
                // The API writes entries as key=value strings, each ended by a null, with one more
                // null after the last. A section larger than the 4096-byte buffer comes back cut
                // short.
                GetPrivateProfileSection(sectionName, buffer, 4096, iniFilePath);
                // Trimming nulls drops the terminators and the unused buffer tail:
                // "A=1\0B=2\0\0..." becomes "A=1\0B=2", which splits into two entries.
                var returnString = Encoding.ASCII.GetString(buffer).Trim('\0');
                var arrStrings = returnString.Split('\0');

                foreach (var entry in arrStrings)
                {
                    // For "Url = x=y" the first '=' is at index 4, giving key "Url" and value
                    // "x=y" after trimming. An entry without '=' gets index -1, so Substring
                    // throws and only earlier pairs are kept. An empty section splits into one
                    // empty string and takes that path, which yields an empty dictionary.
                    var index = entry.IndexOf("=");
                    var key = entry.Substring(0, index);
                    var value = entry.Substring(index + 1);
                    // Add throws on a repeated key, which also ends the loop at that entry.
                    settingList.Add(key.Trim(), value.Trim());
                }
            }
            catch (Exception ex)
            {

            }
            return settingList;
        }

        /// <summary>
        /// Company ID sent with each status query. It is empty when the database read fails, and
        /// GetCloudStatusAsync then stops with USER_NOT_ACTIVATED.
        /// </summary>
        public string sSAPCompanyID;


        /// <summary>
        /// Refreshes the proxy fields from the CProxySettingOnline singleton. They are overwritten
        /// only when it holds at least one entry and returns data. Otherwise, or on any exception,
        /// the earlier values stay in place.
        /// </summary>
        public void GetProxysettings()
        {
            try
            {
                CProxySettingOnline objProxyMgr = CProxySettingOnline.GetInstance();
                if (objProxyMgr.Count != 0)
                {
                    CProxyData objProxyData = objProxyMgr.GetData();
                    if (objProxyData != null)
                    {
                        ProxyURL = objProxyData.URL;
                        ProxyPort = objProxyData.Port.ToString();
                        UseProxy = Convert.ToBoolean(objProxyData.UseProxy);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Defaults, used only when none of the later sources in the constructor supply a value.
        /// </summary>
        private string client_secret = "<client-secret>";
        private string client_id = "<client-id>";


        /// <summary>
        /// Token endpoint, token resource and web bridge base address. The constructor may replace
        /// azure_url, and ServerCred.ini may also replace resource and url.
        /// </summary>
        private string azure_url = "https://login.microsoftonline.com/<tenant-id>/oauth2/token";
        private string resource = "https://cloud.example/RPSOnline";
        private string url = "https://webbridge.example/query";

        /// <summary>
        /// Sets up the handler in a fixed order: TLS 1.2, proxy data, logger, company ID, then
        /// credentials. Each later credential source overrides an earlier one.
        /// </summary>
        public WebBridgeServiceHandler()
        {
            // ServicePointManager is static, so this setting applies process-wide to connections
            // made afterwards, not just to this handler.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            objRPSOnlineServiceHandler = new RPSOnlineServiceHandler();
            ProxyData objProxyDat = objRPSOnlineServiceHandler.GetProxysettings();
            ProxyURL = objProxyDat.sProxyURL;
            ProxyPort = objProxyDat.sProxyPort;
            UseProxy = objProxyDat.bUseProxy;
            // The logger must exist before the database read, because the catch below writes to
            // it.
            logInfo = CLogFileManager.GetInstance();

            /* Get the sapcompanyid from database for Make Online panel (web bridge service usage) */
            try
            {
                // Only the first row's SAPCompanyID is used. An empty table throws on Rows[0], and
                // the catch leaves the ID empty.
                DataTable objDt = CDatabaseManager.GetInstance().GetDataTable(TableType.RPSManager);
                sSAPCompanyID = Convert.ToString(objDt.Rows[0]["SAPCompanyID"]);

            }
            catch (Exception ex)
            {
                sSAPCompanyID = string.Empty;
                logInfo.WriteExceptionLog(ex, "WebBridgeServiceHandler", "WebBridgeServiceHandler");
            }



            try
            {
                // Values held by CredentialServiceHandler are taken only when all three are
                // non-empty, and then all three are assigned together.
                if (!string.IsNullOrEmpty(CredentialServiceHandler.dynamic_client_id) &&
                    !string.IsNullOrEmpty(CredentialServiceHandler.dynamic_client_secret) &&
                    !string.IsNullOrEmpty(CredentialServiceHandler.dynamic_azure_url))
                {
                    client_id = CredentialServiceHandler.dynamic_client_id;
                    client_secret = CredentialServiceHandler.dynamic_client_secret;
                    azure_url = CredentialServiceHandler.dynamic_azure_url;
                }
                else
                {
                    // Otherwise try to read from Memory Mapped Files
                    try
                    {
                        // Each of the three named maps must already exist, or OpenExisting throws.
                        // Each read copies 1 MB from a fixed offset of its view. Nothing is
                        // assigned until all three reads succeed, so any failure keeps the current
                        // values.
                        byte[] readProdServerData = new byte[1024 * 1024];
                        using (MemoryMappedFile mmfDataRead = MemoryMappedFile.OpenExisting("ProdServerSecret"))
                        {
                            using (MemoryMappedViewAccessor accessor = mmfDataRead.CreateViewAccessor())
                            {
                                accessor.ReadArray(54, readProdServerData, 0, readProdServerData.Length);
                            }
                        }

                        byte[] readClientSecretData = new byte[1024 * 1024];
                        using (MemoryMappedFile mmfDataRead = MemoryMappedFile.OpenExisting("ClientSecret"))
                        {
                            using (MemoryMappedViewAccessor accessor = mmfDataRead.CreateViewAccessor())
                            {
                                accessor.ReadArray(54, readClientSecretData, 0, readClientSecretData.Length);
                            }
                        }

                        byte[] readClientIDData = new byte[1024 * 1024];
                        using (MemoryMappedFile mmfDataRead = MemoryMappedFile.OpenExisting("ClientID"))
                        {
                            using (MemoryMappedViewAccessor accessor = mmfDataRead.CreateViewAccessor())
                            {
                                accessor.ReadArray(54, readClientIDData, 0, readClientIDData.Length);
                            }
                        }

                        // Each buffer is decoded as UTF-8, and trailing nulls from its unused part
                        // are trimmed off.
                        string clientIdString = Encoding.UTF8.GetString(readProdServerData).TrimEnd('\0');
                        string clientSecretString = Encoding.UTF8.GetString(readClientSecretData).TrimEnd('\0');
                        string clientIDString = Encoding.UTF8.GetString(readClientIDData).TrimEnd('\0');

                        client_id = clientIdString;
                        client_secret = clientSecretString;
                        azure_url = clientIDString;
                    }
                    catch (Exception ex) { }
                }



                // Str collects the names of the entries that failed, each prefixed with ", ".
                string Str = string.Empty;
                m_oEncrypt = new CCrypt();

                var credentialsFilepath = CGlobalSettings.GetFolderValue(FolderType.eData) + "ServerCred.ini";
                // The data folder's INI file is read last, so any non-empty entry in it overrides
                // the values set above. Without the file, those values stand.
                if (File.Exists(credentialsFilepath))
                {
                    Dictionary<String, string> resultResponse = ReadConfigSection(credentialsFilepath, "Credentials");

                    if (resultResponse.Count != 0)
                    {
                        try
                        {
                            // ServerPass and ClientID are stored encrypted and go through
                            // DecryptString. A failure adds the entry's name to Str and keeps the
                            // earlier value.
                            if (resultResponse.ContainsKey("ServerPass") && resultResponse["ServerPass"] != "")
                            {
                                client_secret = m_oEncrypt.DecryptString(resultResponse["ServerPass"]);
                            }
                        }
                        catch (Exception e)
                        {
                            Str += ", Password";
                        }

                        try
                        {
                            if (resultResponse.ContainsKey("ClientID") && resultResponse["ClientID"] != "")
                            {
                                client_id = m_oEncrypt.DecryptString(resultResponse["ClientID"]);
                            }
                        }
                        catch (Exception e)
                        {
                            Str += ", Client ID";
                        }

                        try
                        {
                            // Resource, Url and AzureURL are taken as plain text, without
                            // decryption.
                            if (resultResponse.ContainsKey("Resource") && resultResponse["Resource"] != "")
                            {
                                resource = resultResponse["Resource"];
                            }
                        }
                        catch (Exception e)
                        {
                            Str += ", Resource";
                        }
                        try
                        {
                            if (resultResponse.ContainsKey("Url") && resultResponse["Url"] != "")
                            {
                                url = resultResponse["Url"];
                            }
                        }
                        catch (Exception e)
                        {
                            Str += ", URL";
                        }

                        try
                        {
                            if (resultResponse.ContainsKey("AzureURL") && resultResponse["AzureURL"] != "")
                            {
                                azure_url = resultResponse["AzureURL"];
                            }
                        }
                        catch (Exception e)
                        {
                            Str += ", AzureURL";
                        }



                        // Example: if Password and URL fail, Str is ", Password, URL", and
                        // removing the first two characters gives "Password, URL". The message is
                        // logged and shown in a modal dialog, so the constructor does not return
                        // until the user closes it.
                        if (!string.IsNullOrEmpty(Str))
                        {
                            Str = Str.Remove(0, 2);
                            string strMesage = "Failed to read Web Bridge service credentials for " + Str;
                            logInfo.WriteLog("WebBridgeServiceHandler", "WebBridgeServiceHandler", strMesage);
                            MessageBox.Show(strMesage, "Warning");
                        }
                    }



                }


            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Checks the web bridge API path using the current proxy fields, and logs entry and exit.
        /// Returns what PingSVC reports, or false when it throws.
        /// </summary>
        public bool PingWebBridgeService()
        {
            bool retVal = false;

            logInfo.WriteLog("WebBridgeServiceHandler", "PingSVC", "Method called");

            try
            {
                var prxyData = new ProxyData();
                prxyData.sProxyURL = ProxyURL;
                prxyData.sProxyPort = ProxyPort;
                prxyData.bUseProxy = UseProxy;
                retVal = objRPSOnlineServiceHandler.PingSVC(prxyData, url + "/api/RPSPW/");
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, "WebBridgeServiceHandler", "PingSVC");
            }
            finally
            {
                logInfo.WriteLog("WebBridgeServiceHandler", "PingSVC", "Method Exit");
            }
            return retVal;
        }

        /// <summary>
        /// The panel's cloud registration status, waited for (the template view calls it off the UI thread).
        /// </summary>
        public WebbridgeCloudStatus GetPanelCloudRegistrationStatus(string CloudID)
        {
            return GetCloudPanelDetails(CloudID).Result;
        }

        /// <summary>
        /// Returns the panel's status object, or null on no internet, a failed query or any
        /// exception. Proxy settings are refreshed first, then a token is requested before the HTTP
        /// call. A token failure is logged and rethrown into the outer catch, which sets status to
        /// UN_KNOWN. With no internet, status and statusCode keep their previous values.
        /// </summary>
        public async Task<WebbridgeCloudStatus> GetCloudPanelDetails(String CloudID)
        {
            sCloudID = CloudID;
            WebbridgeCloudStatus objWebbridgeCloudStatus = null;
            try
            {
                GetProxysettings();
                if (NetworkTest.CheckInternetavailability())
                {
                    string accessToken = string.Empty;
                    try
                    {
                        accessToken = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);

                    }
                    catch (Exception ex)
                    {
                        logInfo.WriteLog("WebBridgeServiceHandler", "GetCloudPanelDetails", "Failed to get access token from Webbridge service");
                        throw ex;
                    }
                    objWebbridgeCloudStatus = new WebbridgeCloudStatus();
                    objWebbridgeCloudStatus = await GetCloudStatusAsync(accessToken);

                }
                return objWebbridgeCloudStatus;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, "WebBridgeServiceHandler", "WebBridgeServiceHandler");
                status = CloudConnectionStatus.UN_KNOWN;
                return null;
            }


        }

        /// <summary>
        /// Sends one authorized GET for the stored cloud ID and company ID and sets status from the
        /// response. Only a success status returns the deserialized Data object; every other path
        /// returns null.
        /// </summary>
        private async Task<WebbridgeCloudStatus> GetCloudStatusAsync(string accessToken)
        {
            WebbridgeCloudStatus objWebbridgeCloudStatus = new WebbridgeCloudStatus();
            try
            {
                string serviceUrl = url + "/api/RPSPW/";
                // Both IDs are checked before any network call. These early returns set status but
                // leave statusCode from the previous response.
                if (String.IsNullOrEmpty(sCloudID))
                {
                    status = CloudConnectionStatus.NO_CLOUD_ID;
                    logInfo.WriteLog("WebBridgeServiceHandler", "GetCloudStatus", "Cloud Id is empty");
                    return null;
                }
                if (String.IsNullOrEmpty(sSAPCompanyID))
                {
                    status = CloudConnectionStatus.USER_NOT_ACTIVATED;
                    logInfo.WriteLog("WebBridgeServiceHandler", "GetCloudStatus", "SAP CompanyID is empty");
                    return null;
                }
                // With url "B", cloud ID "C1" and company "42", the request is
                // B/api/RPSPW/getcloudpanelstatus?CloudId=C1&companyId=42.
                var requestUri = string.Format("{0}getcloudpanelstatus?CloudId={1}&companyId={2}", serviceUrl, sCloudID, sSAPCompanyID);      /* Pass SAP CompanyID in get Cloud Panel Status request (web bridge service usage) */

                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort);
                using (HttpClient objClient = new HttpClient())
                {

                    // A new HttpClient is created and disposed for each call, so the bearer token
                    // is attached only to this request.
                    objClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    var result = await objClient.GetAsync(requestUri);
                    statusCode = (int)result.StatusCode;

                    // Mapping: any 2xx gives OK, 401 gives INVALID_CREDENTIALS, 424 gives
                    // USER_NOT_ACTIVATED, 403 gives SUSPENDED_ACCOUNT and 404 gives
                    // PANEL_NOT_FOUND. 500 and any other code give UN_KNOWN.
                    if (result.IsSuccessStatusCode)
                    {
                        status = CloudConnectionStatus.OK;
                    }
                    else if (result.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        status = CloudConnectionStatus.INVALID_CREDENTIALS;
                    }
                    else if (result.StatusCode == (HttpStatusCode)424)
                    {
                        status = CloudConnectionStatus.USER_NOT_ACTIVATED;
                    }
                    else if (result.StatusCode == HttpStatusCode.Forbidden)
                    {
                        status = CloudConnectionStatus.SUSPENDED_ACCOUNT;
                    }
                    else if (result.StatusCode == HttpStatusCode.NotFound)
                    {
                        status = CloudConnectionStatus.PANEL_NOT_FOUND;
                    }
                    else if (result.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        status = CloudConnectionStatus.UN_KNOWN;
                    }
                    else
                    {
                        status = CloudConnectionStatus.UN_KNOWN;
                    }
                    if (result.IsSuccessStatusCode)
                    {

                        string json = await result.Content.ReadAsStringAsync();

                        // The body must be a JSON object whose Data property holds the status.
                        // Data is turned back into text and deserialized into
                        // WebbridgeCloudStatus. Invalid JSON or a missing Data throws into the
                        // catch, which returns null while status stays OK.
                        objWebbridgeCloudStatus = Newtonsoft.Json.JsonConvert.DeserializeObject<WebbridgeCloudStatus>(Newtonsoft.Json.Linq.JObject.Parse(json)["Data"].ToString());

                        return objWebbridgeCloudStatus;
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, "WebBridgeServiceHandler", "GetCloudStatus");
                return null;
            }
        }
    }
}
