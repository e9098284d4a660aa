/*
 * Sends short text messages to a phone number through an HTTP message service, and checks that the
 * service answers, using a bearer token fetched from an OAuth token endpoint. The constructor
 * fills in the service address and client credentials in layers: built-in defaults, then values
 * held by CredentialServiceHandler or else read from three named shared-memory blocks, then any
 * non-empty entries in the API Credentials section of a settings INI file. Ping and the two
 * shoulder-tap methods share one proxy state object: Ping refreshes it from stored proxy settings,
 * while SendSMS only reads it. Outcomes go to the shared log file, and every failure becomes
 * false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.IO.MemoryMappedFiles;

using GlblSetting = RAMV.GlobalSettings.CGlobalSettings;

namespace RalsaRa
{
    public class MessagingServiceHandler
    {
        /// <summary>
        /// Created in the constructor and used only to decrypt the client secret and ID read from
        /// the settings file.
        /// </summary>
        RAMV.Encryption.CCrypt m_oEncrypt;

        RPSOnlineServiceHandler objRPSOnlineServiceHandler;

        CLogFileManager logInfo;

        /// <summary>
        /// Copies every key=value line of an INI section into the buffer, each ended by a null,
        /// with a second null closing the list.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, int nSize, string lpFileName);
        /// <summary>
        /// Returns the section's entries as trimmed key/value pairs, or an empty dictionary when
        /// the section is missing or cannot be parsed.
        /// </summary>
        public Dictionary<string, string> ReadConfigSection(string iniFilePath, string sectionName)
        {
            Dictionary<string, string> output = new Dictionary<string, string>();
            try
            {
                // A section larger than this is cut off by the call.
                int MAX_BUFFER = 4096;
                byte[] buffer = new byte[MAX_BUFFER];
                GetPrivateProfileSection(sectionName, buffer, MAX_BUFFER, iniFilePath);
                // Trimming the trailing nulls leaves entries split on single nulls, e.g.
                // "A=1\0B=2\0\0\0" yields ["A=1", "B=2"]; an empty section yields [""].
                string[] tmp = Encoding.ASCII.GetString(buffer).Trim('\0').Split('\0');
                foreach (string entry in tmp)
                {
                    // An entry with no '=' gives -1 here and makes Substring throw, and a repeated
                    // key makes Add throw; either is caught and the entries gathered so far are
                    // returned, so an empty section returns an empty dictionary.
                    int index = entry.IndexOf('=');
                    output.Add(entry.Substring(0, index).Trim(), entry.Substring(index + 1).Trim());
                }
                return output;
            }
            catch (Exception ex) { }
            return output;
        }

        /// <summary>
        /// "online" and "status" are appended directly, so this base must end with a slash; a
        /// non-empty SVC_URL in the settings file replaces it.
        /// </summary>
        string url = "https://onlineservice.example/api/message/";

        /// <summary>
        /// These defaults survive only when no later source supplies a value; resource can be
        /// replaced only by the settings file.
        /// </summary>
        string client_secret = "<CLIENT_SECRET>";
        string client_id = "<CLIENT_ID>";
        string resource = "<RESOURCE_ID>";
        string azure_url = "https://login.microsoftonline.com/<TENANT_ID>/oauth2/token";

        /// <summary>
        /// Shared by Ping and SendSMS: filled by GetRPSProxyInformation, then passed to
        /// NetworkTest.SetUpProxy before each request.
        /// </summary>
        RPSCellular.WSStateInfo _wsStateInfo = new RPSCellular.WSStateInfo();
        public MessagingServiceHandler()
        {
            logInfo = CLogFileManager.GetInstance();
            // ServicePointManager is process-wide, so this forces TLS 1.2 for every later
            // HttpWebRequest in the process, not just this handler's.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            
            objRPSOnlineServiceHandler = new RPSOnlineServiceHandler();

            try
            {
                // All three values must be non-empty to be used; otherwise all three are read from
                // shared memory instead.
                if (!string.IsNullOrEmpty(CredentialServiceHandler.dynamic_client_id) && !string.IsNullOrEmpty(CredentialServiceHandler.dynamic_client_secret) && !string.IsNullOrEmpty(CredentialServiceHandler.dynamic_azure_url))
                {
                    this.client_id = CredentialServiceHandler.dynamic_client_id;
                    this.client_secret = CredentialServiceHandler.dynamic_client_secret;
                    this.azure_url = CredentialServiceHandler.dynamic_azure_url;
                }
                else
                {
                    try
                    {
                        // Each 1 MiB buffer receives a block's bytes from offset 54 onward; a
                        // missing or smaller block makes OpenExisting or ReadArray throw, and
                        // because the assignments come after all three reads, one failure leaves
                        // all three defaults in place.
                        byte[] bytes = new byte[1048576];
                        byte[] bytes2 = new byte[1048576];
                        byte[] bytes3 = new byte[1048576];
                        using (var mmf = System.IO.MemoryMappedFiles.MemoryMappedFile.OpenExisting(System.Text.Encoding.UTF8.GetString(TEMP.CONSTANTS.mmas_MEMORYKEY1)))
                        {
                            using (var accessor = mmf.CreateViewAccessor())
                            {
                                accessor.ReadArray(54, bytes, 0, bytes.Length);
                            }
                        }
                        bytes2 = new byte[1048576];
                        using (var mmf = System.IO.MemoryMappedFiles.MemoryMappedFile.OpenExisting(System.Text.Encoding.UTF8.GetString(TEMP.CONSTANTS.mmas_MEMORYKEY2)))
                        {
                            using (var accessor = mmf.CreateViewAccessor())
                            {
                                accessor.ReadArray(54, bytes2, 0, bytes2.Length);
                            }
                        }
                        bytes3 = new byte[1048576];
                        using (var mmf = System.IO.MemoryMappedFiles.MemoryMappedFile.OpenExisting(System.Text.Encoding.UTF8.GetString(TEMP.CONSTANTS.mmas_MEMORYKEY3)))
                        {
                            using (var accessor = mmf.CreateViewAccessor())
                            {
                                accessor.ReadArray(54, bytes3, 0, bytes3.Length);
                            }
                        }
                        // Trimming the buffer's trailing nulls leaves only the stored text.
                        string value = System.Text.Encoding.UTF8.GetString(bytes).TrimEnd('\0');
                        string value2 = System.Text.Encoding.UTF8.GetString(bytes2).TrimEnd('\0');
                        string value3 = System.Text.Encoding.UTF8.GetString(bytes3).TrimEnd('\0');
                        this.client_id = value;
                        this.client_secret = value2;
                        this.azure_url = value3;
                    }
                    catch (Exception ex) { }
                }
                
                // Collects the names of settings that failed, each prefixed with ", ", for one
                // combined report.
                string couldNotReadValues = string.Empty;
                m_oEncrypt = new RAMV.Encryption.CCrypt();
                // The path climbs four levels above the app data folder, then goes into a shared
                // AllUsers folder; if the file is absent, the earlier values stand.
                string sSettingsFilePath = GlblSetting.GetFolderValue(RAMV.GlobalSettings.FolderType.APPDATA) + "\\..\\..\\..\\..\\AllUsers\\Appdata\\RPSSelfServiceSettings.ini";
                if (File.Exists(sSettingsFilePath))
                {
                    Dictionary<string, string> dicCredential = ReadConfigSection(sSettingsFilePath, "API Credentials"); // No I18N
                    if (dicCredential.Count > 0)
                    {
                        // Each key has its own try block, so one bad value does not stop the keys
                        // after it.
                        try
                        {
                            if (dicCredential.ContainsKey("SVC_URL"))
                            {
                                if (dicCredential["SVC_URL"] != "")
                                {
                                    this.url = dicCredential["SVC_URL"];
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            couldNotReadValues += ", SVC_URL"; // No I18N
                        }
                        try
                        {
                            if (dicCredential.ContainsKey("CLIENT_SECRET"))
                            {
                                if (dicCredential["CLIENT_SECRET"] != "")
                                {
                                    // The secret and ID are stored encrypted; on a decryption
                                    // failure the name is recorded and the earlier value is kept,
                                    // while the URL, resource and auth address are taken as plain
                                    // text.
                                    client_secret = m_oEncrypt.DecryptString(dicCredential["CLIENT_SECRET"]);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            couldNotReadValues += ", CLIENT_SECRET"; // No I18N
                        }
                        try
                        {
                            if (dicCredential.ContainsKey("CLIENT_ID"))
                            {
                                if (dicCredential["CLIENT_ID"] != "")
                                {
                                    client_id = m_oEncrypt.DecryptString(dicCredential["CLIENT_ID"]);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            couldNotReadValues += ", CLIENT_ID"; // No I18N
                        }
                        try
                        {
                            if (dicCredential.ContainsKey("RESOURCE_ID"))
                            {
                                if (dicCredential["RESOURCE_ID"] != "")
                                {
                                    resource = dicCredential["RESOURCE_ID"];
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            couldNotReadValues += ", RESOURCE_ID"; // No I18N
                        }
                        try
                        {
                            if (dicCredential.ContainsKey("AUTH_AZURE_COM"))
                            {
                                if (dicCredential["AUTH_AZURE_COM"] != "")
                                {
                                    azure_url = dicCredential["AUTH_AZURE_COM"];
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            couldNotReadValues += ", AUTH_AZURE_COM"; // No I18N
                        }
                        if (!string.IsNullOrEmpty(couldNotReadValues))
                        {
                            // E.g. ", CLIENT_SECRET, CLIENT_ID" becomes "CLIENT_SECRET,
                            // CLIENT_ID".
                            couldNotReadValues = couldNotReadValues.Remove(0, 2); // Removing the first ", ".
                            string messageToBeDisplay = "Some problem occured while reading the configuration file. The following parameters could not be read. \n" + couldNotReadValues; // No I18N
                            logInfo.WriteLog("MessagingServiceHandler", "MessagingServiceHandler", messageToBeDisplay); // No I18N
                            // The modal box blocks the constructor until the user closes it.
                            System.Windows.Forms.MessageBox.Show(messageToBeDisplay, "MessagingServiceHandler"); // No I18N
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Returns true only when the service answers with a status in the success range; any
        /// exception, including token failure, is logged and gives false.
        /// </summary>
        bool SendSMS(string phoneNumber, string message)
        {
            string _accessToken = "";

            string messageSendHttp = url + "online";
            try
            {
                // Proxy values are whatever the last Ping left in _wsStateInfo, or the object's
                // initial values if Ping was never called.
                NetworkTest.SetUpProxy(_wsStateInfo.UseProxy,
                                                                    _wsStateInfo.ProxyURL,
                                                                    _wsStateInfo.ProxyPort,
                                                                    _wsStateInfo.UseDefaultCredentials,
                                                                    _wsStateInfo.ProxyUser,
                                                                    _wsStateInfo.ProxyPassword,
                                                                    _wsStateInfo.ProxyDomain);
                // A token is requested on every send; none is cached.
                _accessToken = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);
                HttpWebRequest webRequest = HttpWebRequest.Create(messageSendHttp) as HttpWebRequest;

                webRequest.Method = "POST"; //No i18n
                webRequest.ContentType = "application/json"; //No i18n
                webRequest.PreAuthenticate = true;
                webRequest.Headers.Add("Authorization", "bearer " + _accessToken); //No i18n

                using (var streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
                    string tempJSON = "";
                    // DataSimID's property names become the JSON field names: the phone number
                    // goes in id, with a fixed kind and the message as body.
                    tempJSON = Newtonsoft.Json.JsonConvert.SerializeObject(new DataSimID() { id = phoneNumber, kind = "#MSGTYP_SVCCD", body = message });

                    streamWriter.Write(tempJSON);                    
                }

                // GetResponse throws WebException for most error statuses, so those reach the
                // catch and are logged as exceptions rather than as a status line.
                using (HttpWebResponse httpResponse = webRequest.GetResponse() as HttpWebResponse)
                {
                    HttpStatusCode _responseCode = httpResponse.StatusCode;
                    logInfo.WriteLog("MessagingServiceHandler", "SendSMS", "HTTPStatusCode: " + _responseCode.ToString());// No I18N
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)_responseCode))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, "MessagingServiceHandler", "SendSMS");// No I18N
            }
            return false;
        }

        /// <summary>
        /// Fills the shared _wsStateInfo in place and returns that same object; fields are
        /// overwritten only when a source has data, so otherwise values from an earlier call
        /// remain.
        /// </summary>
        private RPSCellular.WSStateInfo GetRPSProxyInformation(string operatorGUID)
        {
            CProxySettingOnline objProxySetting = CProxySettingOnline.GetInstance();
            if (objProxySetting.Count != 0)
            {
                RAMV.DataStorage.CProxyData oProxyData = objProxySetting.GetData();
                if (oProxyData != null)
                {
                    _wsStateInfo.ProxyURL = oProxyData.URL;
                    // The port is stored as text because SetUpProxy receives it that way.
                    _wsStateInfo.ProxyPort = oProxyData.Port.ToString();
                    _wsStateInfo.UseProxy = Convert.ToBoolean(oProxyData.UseProxy);
                }
            }

            RAMV.ConfigurationSettings.COperatorProxyCredentialsSetting objOpertorProxySetting;
            objOpertorProxySetting = RAMV.ConfigurationSettings.COperatorProxyCredentialsSetting.GetInstance(operatorGUID);
            if (objOpertorProxySetting.Count != 0)
            {
                RAMV.DataStorage.COperatorProxyCredentialsData oOprProxyCredentialData = objOpertorProxySetting.GetDetails();
                if (oOprProxyCredentialData != null)
                {
                    _wsStateInfo.ProxyUser = oOprProxyCredentialData.User;

                    try
                    {
                        // If decryption throws, the password is used exactly as stored.
                        RAMV.Encryption.CCrypt objCrypt = new RAMV.Encryption.CCrypt();
                        _wsStateInfo.ProxyPassword = objCrypt.DecryptString(oOprProxyCredentialData.Password);
                    }
                    catch
                    {
                        _wsStateInfo.ProxyPassword = oOprProxyCredentialData.Password;
                    }
                    _wsStateInfo.ProxyDomain = oOprProxyCredentialData.Domain;

                    _wsStateInfo.UseDefaultCredentials = Convert.ToBoolean(oOprProxyCredentialData.UseDefault);
                }
            }
            return _wsStateInfo;
        }

        /// <summary>
        /// Refreshes proxy state for the given operator, then sends a GET to the status endpoint
        /// with no token; true means a success-range status came back.
        /// </summary>
        public bool Ping(string OperatorGUID)
        {
            GetRPSProxyInformation(OperatorGUID);

            string pingUrl = url + "status";
            try
            {
                NetworkTest.SetUpProxy(_wsStateInfo.UseProxy,
                                                                    _wsStateInfo.ProxyURL,
                                                                    _wsStateInfo.ProxyPort,
                                                                    _wsStateInfo.UseDefaultCredentials,
                                                                    _wsStateInfo.ProxyUser,
                                                                    _wsStateInfo.ProxyPassword,
                                                                    _wsStateInfo.ProxyDomain);
                HttpWebRequest webRequest = HttpWebRequest.Create(pingUrl) as HttpWebRequest;
                webRequest.Method = "GET"; //No i18n
                webRequest.ContentType = "application/json"; //No i18n
                using (HttpWebResponse httpResponse = webRequest.GetResponse() as HttpWebResponse)
                {
                    HttpStatusCode _responseCode = httpResponse.StatusCode;
                    logInfo.WriteLog("MessagingServiceHandler", "Ping", "HTTPStatusCode: " + _responseCode.ToString()); // No I18N
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)_responseCode))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, "MessagingServiceHandler", "Ping"); // No I18N
            }
            return false;
        }
        /// <summary>
        /// Builds the command text from address, port, account number and panel type, then sends it
        /// as the SMS body; the result is SendSMS's.
        /// </summary>
        public bool SendShoulderTapB450(string phoneNumber, string ipAddress, string port, string accNumber, int panelType)
        {
            RPSCellular.Cellular objCellular = new RPSCellular.Cellular();
            string tempCMD43 = objCellular.BuildEncodedCMD43(ipAddress, port, accNumber, panelType);
            return SendSMS(phoneNumber, tempCMD43);
        }
        public bool SendShoulderTap(string phoneNumber, string ip, string port)
        {
            RPSCellular.Cellular objCellular = new RPSCellular.Cellular();
            // Same flow as SendShoulderTapB450, but the packet carries only the address and port.
            string tempCMD43 = objCellular.FormatShoulderTapPacket(ip, port);
            return SendSMS(phoneNumber, tempCMD43);
        }
    }

    class Data
    {
        string _to;
        string _content;

        public string to { get => _to; set => _to = value; }
        public string content { get => _content; set => _content = value; }
    }

    /// <summary>
    /// Serialized as the SMS request body, so renaming a property changes the JSON field the
    /// service receives.
    /// </summary>
    class DataSimID
    {
        string _simID;
        string _kind;
        string _msgBody;

        public string id { get => _simID; set => _simID = value; }
        public string kind { get => _kind; set => _kind = value; }
        public string body { get => _msgBody; set => _msgBody = value; }
    }
}
