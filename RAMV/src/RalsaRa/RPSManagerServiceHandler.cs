/*
 * Talks to the manager web service over HTTP. It checks that the service is up, fetches
 * application settings for an instance and stores them in the shared RPSManager record, and pairs
 * an online services key or token with an instance ID. The constructor settles the client ID,
 * secret, token authority URL, audience and base URL: first from dynamic credentials or shared
 * memory, then from config.ini, which overrides them. The settings and pairing calls get a bearer
 * token from RPSOnlineServiceHandler, install the proxy globally through NetworkTest.SetUpProxy,
 * log the status code and save results through CDatabaseManager.SetRecord.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RAMV;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.GlobalSettings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text;
using System.IO;
using System.Windows;
using System.Runtime.InteropServices;
using System.IO.MemoryMappedFiles;

namespace RalsaRa
{
    public class RPSManagerServiceHandler
    {
        /// <summary>
        /// Base address for every request. A non-empty Prod entry in config.ini replaces it.
        /// </summary>
        private string url = "https://service-manager.example/Api/";
        /// <summary>
        /// Filled only by GetProxysettings. Until that runs, the URL and port are null and UseProxy
        /// is false.
        /// </summary>
        private string ProxyURL;
        private string ProxyPort;
        private bool UseProxy;

        /// <summary>
        /// Initial credential values. The constructor may replace them from dynamic values or
        /// shared memory, and then from config.ini.
        /// </summary>
        private string client_secret = "<client-secret>";
        private string client_id = "<client-id>";

        private string resource = "<resource-id>";

        private string azure_url = "https://login.microsoftonline.com/<tenant-id>";


        private RAMV.Encryption.CCrypt m_oEncrypt;
        RPSOnlineServiceHandler objRPSOnlineServiceHandler;
        CLogFileManager logInfo;

        /// <summary>
        /// Win32 call that copies a whole INI section into the buffer as NUL-separated key=value
        /// strings ending in a double NUL. A section larger than the 4096-byte buffer is cut short.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, int nSize, string lpFileName);

        public Dictionary<string, string> ReadConfigSection(string iniFilePath, string sectionName)
        {
            Dictionary<string, string> output = new Dictionary<string, string>();
            try
            {
                byte[] buffer = new byte[4096];
                GetPrivateProfileSection(sectionName, buffer, 4096, iniFilePath);
                string[] tmp = Encoding.ASCII.GetString(buffer).Trim('\0').Split('\0');
                foreach (String entry in tmp)
                {
                    int index = entry.IndexOf("=");
                    output.Add(entry.Substring(0,index).Trim(), entry.Substring(index+1).Trim());
                }
            }
            catch (Exception)
            {
                
            }

            return output;
        }
        /// <summary>
        /// Copies the first stored proxy row into the proxy fields. With no rows the fields keep
        /// their earlier values. Exceptions from loading the table reach the caller.
        /// </summary>
        public void GetProxysettings()
        {
            CProxySettingOnline objProxyOnline = CProxySettingOnline.GetInstance();

            if (objProxyOnline.Count != 0)
            {
                CProxyData objProxyData = objProxyOnline.GetData();
                if (objProxyData != null)
                {
                    ProxyURL = objProxyData.URL;
                    ProxyPort = objProxyData.Port.ToString();
                    UseProxy = Convert.ToBoolean(objProxyData.UseProxy);
                }
            }
        }
       

        public RPSManagerServiceHandler(string sInstallerServiceKey)
        {
            // Sets TLS 1.2 for the whole process, so it also applies to requests made elsewhere
            // after this constructor runs.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            objRPSOnlineServiceHandler = new RPSOnlineServiceHandler();
            logInfo = CLogFileManager.GetInstance();
            try
            {
                // A key longer than 256 characters selects token mode. In that mode credentials
                // come from CredentialServiceHandler's dynamic values when all three are set, and
                // otherwise from the shared-memory blocks.
                if (!string.IsNullOrEmpty(sInstallerServiceKey) && sInstallerServiceKey.Length > 256)
                {
                    if (!string.IsNullOrEmpty(CredentialServiceHandler.dynamic_client_id) && !string.IsNullOrEmpty(CredentialServiceHandler.dynamic_client_secret) && !string.IsNullOrEmpty(CredentialServiceHandler.dynamic_azure_url))
                    {
                        client_id = CredentialServiceHandler.dynamic_client_id;
                        client_secret = CredentialServiceHandler.dynamic_client_secret;
                        azure_url = CredentialServiceHandler.dynamic_azure_url;
                    }
                    else
                    {
                        try
                        {
                            // Each named block is read from offset 54 into a 1 MiB buffer and
                            // decoded as UTF-8 with trailing NULs removed. All three are read
                            // before any field is assigned, so if any block cannot be opened or
                            // read, all three credentials keep their earlier values.
                            byte[] buffer = new byte[1048576];
                            using (MemoryMappedFile sharedMemory = MemoryMappedFile.OpenExisting("rceid"))
                            {
                                using (MemoryMappedViewAccessor accessor = sharedMemory.CreateViewAccessor())
                                {
                                    accessor.ReadArray<Byte>(54, buffer, 0, buffer.Length);
                                }
                            }
                            byte[] buffer1 = new byte[1048576];
                            using (MemoryMappedFile sharedMemory = MemoryMappedFile.OpenExisting("rceidsecret"))
                            {
                                using (MemoryMappedViewAccessor accessor = sharedMemory.CreateViewAccessor())
                                {
                                    accessor.ReadArray<Byte>(54, buffer1, 0, buffer1.Length);
                                }
                            }
                            byte[] buffer2 = new byte[1048576];
                            using (MemoryMappedFile sharedMemory = MemoryMappedFile.OpenExisting("rceidsecret2"))
                            {
                                using (MemoryMappedViewAccessor accessor = sharedMemory.CreateViewAccessor())
                                {
                                    accessor.ReadArray<Byte>(54, buffer2, 0, buffer2.Length);
                                }
                            }
                            string clientid = Encoding.UTF8.GetString(buffer).TrimEnd('\0');
                            string clientsecret = Encoding.UTF8.GetString(buffer1).TrimEnd('\0');
                            string clientace = Encoding.UTF8.GetString(buffer2).TrimEnd('\0');

                            client_id = clientid;
                            client_secret = clientsecret;
                            azure_url = clientace;
                        }
                        catch (Exception)
                        {
                            // Any cache extraction issues, we use the in-line values in class defn.
                        }
                    }
                    
                }

                // Collects a ", Key" piece for each config entry that failed to apply.
                string szFailedKeys = string.Empty;
                m_oEncrypt = new CCrypt();
                string szFilePath = CGlobalSettings.GetFolderValue(FolderType.Configuration) + "\\Ixdalin\\RPSManager\\config.ini";
                if (File.Exists(szFilePath))
                {
                    // Config entries are applied after the credential sources above, so any
                    // non-empty entry wins. ClientSecret and ClientId are stored encrypted and
                    // decrypted with CCrypt, while Prod, Audience and Azure are used as written.
                    // Each key has its own try, so one bad entry does not stop the rest.
                    Dictionary<string, string> sectionData = ReadConfigSection(szFilePath, "RPSManager");

                    if (sectionData.Count > 0)
                    {
                        try
                        {
                            if (sectionData.ContainsKey("Prod") && sectionData["Prod"] != string.Empty)
                            {
                                url = sectionData["Prod"];
                            }
                        }
                        catch (Exception)
                        {
                            szFailedKeys += ", Prod";
                        }
                        try
                        {
                            if (sectionData.ContainsKey("ClientSecret") && sectionData["ClientSecret"] != string.Empty)
                            {
                                client_secret = m_oEncrypt.DecryptString(sectionData["ClientSecret"]);
                            }
                        }
                        catch (Exception)
                        {
                            szFailedKeys += ", ClientSecret";
                        }
                        try
                        {
                            if (sectionData.ContainsKey("ClientId") && sectionData["ClientId"] != string.Empty)
                            {
                                client_id = m_oEncrypt.DecryptString(sectionData["ClientId"]);
                            }
                        }
                        catch (Exception)
                        {
                            szFailedKeys += ", ClientId";
                        }
                        try
                        {
                            if (sectionData.ContainsKey("Audience") && sectionData["Audience"] != string.Empty)
                            {
                                resource = sectionData["Audience"];
                            }
                        }
                        catch (Exception)
                        {
                            szFailedKeys += ", Audience";
                        }
                        try
                        {
                            if (sectionData.ContainsKey("Azure") && sectionData["Azure"] != string.Empty)
                            {
                                azure_url = sectionData["Azure"];
                            }
                        }
                        catch (Exception)
                        {
                            szFailedKeys += ", Azure";
                        }
                        if (!string.IsNullOrEmpty(szFailedKeys))
                        {
                            // Drops the leading ", ": for example, ", ClientSecret, Azure" becomes
                            // "ClientSecret, Azure".
                            szFailedKeys = szFailedKeys.Remove(0, 2);
                            string szMessage = "Unable to read the following settings from config.ini: " + szFailedKeys;
                            logInfo.WriteLog("RPSManagerServiceHandler", "RPSManagerServiceHandler", szMessage);
                            // Besides the log entry, a modal message box blocks the constructing
                            // thread until it is dismissed.
                            System.Windows.Forms.MessageBox.Show(szMessage, "RPS");
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        public bool PingRPSManagerSVC()
        {
            // Runs outside the try, so an error while loading proxy settings reaches the caller
            // instead of returning false.
            GetProxysettings();
            string restPath = url + "api/SampleData/PingSVCIsAvailable";

            try
            {
                // When UseProxy is false, the existing default proxy is left as it is.
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, "", "", "");
                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(restPath);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json;";

                using (HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    var statusCode = response.StatusCode;
                    logInfo.WriteLog("RPSManagerServiceHandler", "PingRPSManagerSVC", "StatusCode: " + statusCode.ToString());
                    // IsWithinSuccessRange decides what counts as success. HTTP error codes make
                    // GetResponse throw and land in the catch. A success clears the registry TLS
                    // flag.
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        NetworkTest.OnlineServiceTLSDiffers = false;
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, "RPSManagerServiceHandler", "PingRPSManagerSVC");
                // The TLS flag is set only when the exception's own message, or its inner
                // exception's message, equals this exact text. Every failure returns false after
                // logging.
                if ((ex.Message != null && ex.Message == "The SSL connection could not be established, see inner exception.") || (ex.InnerException != null && ex.InnerException.Message != null && ex.InnerException.Message == "The SSL connection could not be established, see inner exception."))
                {
                    NetworkTest.OnlineServiceTLSDiffers = true;
                }
                return false;
            }
        }

        // Retreive all customer, dealer Ids
        public void GetAppSettings(string RPSGuid, string sapCompanyId, string IxdalinAgent, string OSK)
        {
            // Fetches the settings for RPSGuid and the company, copies settingData fields into the
            // shared RPSManager instance and saves it. Each field has its own try, so a missing or
            // malformed field is logged and the others still apply. A failure before the fields
            // are parsed, such as a token, network or JSON error, is logged, and nothing is saved.
            GetProxysettings();
            // The values are joined without URL encoding; for example, GUID "abc" and company "10"
            // give "<base>api/RPSData/AppSettings/abc?sapcompanyid=10".
            string restPath = url + "api/RPSData/AppSettings/" + RPSGuid + "?sapcompanyid=" + sapCompanyId;
            string accesstoken = string.Empty; 
            try
            {
                accesstoken = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, "", "", "");

                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(restPath);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json;";
                httpWebRequest.PreAuthenticate = true;
                httpWebRequest.Headers.Add("Authorization", "Bearer " + accesstoken);
                // The agent header is sent only when a value is given.
                if (!string.IsNullOrEmpty(IxdalinAgent))
                {
                    httpWebRequest.Headers.Add("IxdalinAgent", IxdalinAgent);
                }

                using (HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    var statusCode = response.StatusCode;
                    logInfo.WriteLog("RPSManagerServiceHandler", "GetAppSettings", "StatusCode: " + statusCode.ToString());
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        // Reads the header back from the request, so this logs the value this
                        // method sent.
                        string[] agentValues = httpWebRequest.Headers.GetValues("IxdalinAgent");
                        if (agentValues != null)
                        {
                            logInfo.WriteLog("RPSManagerServiceHandler", "GetAppSettings", "Agent: " + agentValues[0]);
                        }
                        var encoding = System.Text.Encoding.GetEncoding("utf-8");
                        StreamReader streamReader = new StreamReader(response.GetResponseStream(), encoding);
                        string result = string.Empty;
                        result = streamReader.ReadToEnd();

                        RAMV.DataStorage.RPSManager RPSManagerData = RAMV.DataStorage.RPSManager.GetInstance();
                        // JObject returns null for a missing key, so a missing settingData makes
                        // the next indexer throw NullReferenceException, which is caught for each
                        // field.
                        JObject jsonData = JObject.Parse(result);

                        try
                        {
                            try
                            {
                                // The flag is stored as false whatever the response holds. The
                                // parsed value is only logged, and a missing or non-boolean value
                                // throws while building the log text.
                                RPSManagerData.CIAMSwitchtoUserHub = false;
                                logInfo.WriteLog("RPSManagerServiceHandler", "GetAppSettings", "CIAMSwitchtoUserHub:" + bool.Parse((string)jsonData["settingData"]["CIAMSwitchtoUserHub"]).ToString());
                            }
                            catch (Exception exception)
                            {
                                logInfo.WriteExceptionLog(exception, CCommonDefines.RPSMngrCommGUID, "GetAppSettings()");
                            }
                        }
                        catch (Exception exception)
                        {
                            logInfo.WriteExceptionLog(exception, CCommonDefines.RPSMngrCommGUID, "GetAppSettings()");
                        }

                        try
                        {
                            RPSManagerData.CIAMEnabled = false;
                        }
                        catch (Exception exception)
                        {
                            logInfo.WriteExceptionLog(exception, CCommonDefines.RPSMngrCommGUID, "GetAppSettings()");
                        }

                        try
                        {
                            // The (string) cast turns a JSON boolean into "True" or "False", which
                            // bool.Parse accepts. A missing value casts to null, and bool.Parse
                            // then throws, leaving the previous value in place.
                            RPSManagerData.ServicePortalOnboarded = bool.Parse((string)jsonData["settingData"]["ServicePortalOnboarded"]);
                        }
                        catch (Exception exception)
                        {
                            logInfo.WriteExceptionLog(exception, CCommonDefines.RPSMngrCommGUID, "GetAppSettings()");
                        }

                        try
                        {
                            RPSManagerData.UseDeviceConnectionService = bool.Parse((string)jsonData["settingData"]["UseDeviceConnectionService"]);
                        }
                        catch (Exception exception)
                        {
                            logInfo.WriteExceptionLog(exception, CCommonDefines.RPSMngrCommGUID, "GetAppSettings()");
                        }

                        try
                        {
                            RPSManagerData.AllowCBSAuthCloudPanelConnections = bool.Parse((string)jsonData["settingData"]["AllowCBSAuthCloudPanelConnections"]);
                        }
                        catch (Exception exception)
                        {
                            logInfo.WriteExceptionLog(exception, CCommonDefines.RPSMngrCommGUID, "GetAppSettings()");
                        }

                        try
                        {
                            // Unlike the other flags, a missing AllowRPSUploadPanelInfo is stored
                            // as false instead of throwing.
                            RPSManagerData.AllowRPSUploadPanelInfo = (jsonData["settingData"]["AllowRPSUploadPanelInfo"] != null) ? bool.Parse((string)jsonData["settingData"]["AllowRPSUploadPanelInfo"]) : false;
                        }
                        catch (Exception ex)
                        {
                            logInfo.WriteExceptionLog(ex, CCommonDefines.RPSMngrCommGUID, CCommonDefines.strMRPStoRPS_AllowRPSUploadPanelInfo);
                        }
                        // Key and dealer fields come from the response only for keys of 256
                        // characters or fewer. Longer values, which the constructor and pairing
                        // treat as tokens, leave these fields untouched. A null OSK throws here,
                        // is caught by the outer handler and skips the save.
                        if (OSK.Length <= 256)
                        {
                            try
                            {
                                // Set the Service Key only if it doesnt match
                                if ( RPSManagerData.OnlineServiceKey != null && RPSManagerData.OnlineServiceKey != (string)jsonData["settingData"]["OnlineServicesKey"])
                                {
                                    RPSManagerData.OnlineServiceKey = (string)jsonData["settingData"]["OnlineServicesKey"];
                                }
                            }
                            catch (Exception exception)
                            {
                                logInfo.WriteExceptionLog(exception, CCommonDefines.RPSMngrCommGUID, "GetAppSettings()");
                            }
                            try
                            {
                                RPSManagerData.CustomerID = (string)jsonData["settingData"]["DealerID"];
                            }
                            catch (Exception exception)
                            {
                                logInfo.WriteExceptionLog(exception, CCommonDefines.RPSMngrCommGUID, "GetAppSettings()");
                            }
                            try
                            {
                                RPSManagerData.DealerID = (string)jsonData["settingData"]["DealerID"];
                            }
                            catch (Exception exception)
                            {
                                logInfo.WriteExceptionLog(exception, CCommonDefines.RPSMngrCommGUID, "GetAppSettings()");
                            }
                        }
                        try
                        {
                            try
                            {
                                // ToString on a string token returns its bare text. A missing
                                // endpoints object throws and leaves the old URL.
                                RPSManagerData.ServicePortalURL = (jsonData["settingData"]["endpoints"]["ServicePortalURL"]).ToString();

                            }
                            catch (Exception ex)
                            {
                                logInfo.WriteExceptionLog(ex, CCommonDefines.RPSMngrCommGUID, CCommonDefines.strMRPStoRPS_ServicePortalURL);
                            }
                            try
                            {
                                RPSManagerData.SSOMyProfilePageURL = (jsonData["settingData"]["endpoints"]["SSOMyProfilePageURL"]).ToString();
                            }
                            catch (Exception ex)
                            {
                                logInfo.WriteExceptionLog(ex, CCommonDefines.RPSMngrCommGUID, CCommonDefines.strMRPStoRPS_SSOMyProfilePageURL);
                            }
                            try
                            {
                                RPSManagerData.MobyURL = (jsonData["settingData"]["endpoints"]["MobyURL"]).ToString();
                            }
                            catch (Exception ex)
                            {
                                logInfo.WriteExceptionLog(ex, CCommonDefines.RPSMngrCommGUID, CCommonDefines.strMRPStoRPS_MobyURL);
                            }
                            if (!string.IsNullOrEmpty(RPSManagerData.ServicePortalURL))
                            {
                                if (!RPSManagerData.ServicePortalURL.ToLower().Contains("http"))
                                {
                                    RPSManagerData.ServicePortalURL = "https://" + RPSManagerData.ServicePortalURL;
                                }
                                RPSManagerData.ServicePortalURL = RPSManagerData.ServicePortalURL.TrimEnd('/') + "/";
                            }

                        }
                        catch (Exception exception)
                        {
                            logInfo.WriteExceptionLog(exception, CCommonDefines.RPSMngrCommGUID, "GetAppSettings()");
                        }

                        CDatabaseManager cDatabaseManager = CDatabaseManager.GetInstance();
                        // Blank URLs fall back to the URLs stored in the RPSManager row. Values already
                        // present are kept.
                        if (string.IsNullOrEmpty(RPSManagerData.ServicePortalURL) || string.IsNullOrEmpty(RPSManagerData.SSOMyProfilePageURL))
                        {
                            // Only the first row is consulted. A null or empty table leaves the
                            // blank URLs as they are.
                            DataTable onboardTable = cDatabaseManager.GetDataTable(TableType.RPSManager);

                            if (onboardTable != null && onboardTable.Rows.Count > 0)
                            {
                                if (string.IsNullOrEmpty(RPSManagerData.ServicePortalURL))
                                {
                                    RPSManagerData.ServicePortalURL = onboardTable.Rows[0]["ServicePortalURL"].ToString();
                                }
                                if (string.IsNullOrEmpty(RPSManagerData.SSOMyProfilePageURL))
                                {
                                    RPSManagerData.SSOMyProfilePageURL = onboardTable.Rows[0]["SSOMyProfilePageURL"].ToString();
                                }
                            }
                        }
                        // Saves the whole shared record, including fields this call did not
                        // change.
                        cDatabaseManager.SetRecord(DataType.RPSManager, RPSManagerData);
                    }
                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, "RPSManagerServiceHandler", "GetAppSettings");
            }
        }


        /// <summary>
        /// Pair OSK with RPSGUID
        /// </summary>
        /// <param name="rpsGuid"></param>
        /// <param name="OSK"></param>
        public bool PairOSKwithRPSGuid(string rpsGuid, string OSK)
        {
            // Returns true only for a success-range response. Token, network, serialization and
            // parse errors are logged and give false. The proxy is not reloaded here, so the proxy
            // fields come from the last GetProxysettings call on this object, or give no proxy if
            // none has run.
            string accesstoken = string.Empty;

            string restPath = url + "api/RPSData/AppSettings";
            try
            {
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, "", "", "");
                accesstoken = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);
                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(restPath);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json;";
                httpWebRequest.PreAuthenticate = true;
                httpWebRequest.Headers.Add("Authorization", "Bearer " + accesstoken);

                // The body must be written and the writer disposed before GetResponse sends the
                // request.
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    string json = "";
                    PairingData PairingData;
                    // Keys over 256 characters go in OnlineServicesToken, and others go in
                    // OnlineServicesKey. The unused property stays null and is serialized as null;
                    // for example, a 300-character OSK yields
                    // {"RPSInstanceId":…,"OnlineServicesKey":null,"OnlineServicesToken":…}.
                    if (OSK.Length > 256)
                    {
                        PairingData = new PairingData
                        {
                            RPSInstanceId = rpsGuid,
                            OnlineServicesToken = OSK
                        };
                    }
                    else
                    {
                        PairingData = new PairingData
                        {
                            RPSInstanceId = rpsGuid,
                            OnlineServicesKey = OSK
                        };
                    }
            
                    json = JsonConvert.SerializeObject(PairingData);

                    streamWriter.Write(json);
                }

                using (HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    var statusCode = response.StatusCode;
                    logInfo.WriteLog("RPSManagerServiceHandler", "PairOSKwithRPSGuid", "StatusCode: " + statusCode.ToString());
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        var encoding = System.Text.Encoding.GetEncoding("utf-8");
                        StreamReader streamReader = new StreamReader(response.GetResponseStream(), encoding);
                        string result = string.Empty;
                        result = streamReader.ReadToEnd();

                        RAMV.DataStorage.RPSManager RPSManagerData = RAMV.DataStorage.RPSManager.GetInstance();
                        JObject jsonData = JObject.Parse(result);
                        if (OSK.Length <= 256)
                        {
                            try
                            {
                                RPSManagerData.DealerID = (string)jsonData["settingData"]["DealerID"];
                            }
                            catch (Exception exception)
                            {
                                logInfo.WriteExceptionLog(exception, CCommonDefines.RPSMngrCommGUID, "PairOSKwithRPSGuid()");
                            }
                        }
                        try
                        {
                            RAMV.DataBaseManager.CDatabaseManager databaseManager = RAMV.DataBaseManager.CDatabaseManager.GetInstance();
                            databaseManager.SetRecord(DataType.RPSManager, RPSManagerData);
                        }
                        catch (Exception exception)
                        {
                            logInfo.WriteExceptionLog(exception, CCommonDefines.RPSMngrCommGUID, "PairOSKwithRPSGuid()");
                        }

                        // A failed save is only logged and does not change the true result.
                        return true;
                    }
                    return false;

                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, "RPSManagerServiceHandler", "PairOSKwithRPSGuid");
                return false;
            }
        }
    }   

    /// <summary>
    /// Request body for pairing. Json.NET writes the three public properties under these names, in
    /// declaration order.
    /// </summary>
    public class PairingData
    {
		private string _RPSInstanceId;
		private string _OnlineServicesKey;
		private string _OnlineServicesToken;
			
		public string RPSInstanceId
		{
			get{ return _RPSInstanceId;}
			set{ _RPSInstanceId=value;}
		}
	
		public string OnlineServicesKey
		{
			get{ return _OnlineServicesKey;}
			set{ _OnlineServicesKey=value;}
		}
		public string OnlineServicesToken
		{
			get{ return _OnlineServicesToken;}
			set{ _OnlineServicesToken=value;}
		}
    }
}
