/*
 * Reads, creates and updates one dealer's record on a dealer-information web service, and compares
 * a local record with the server's copy. The constructor must run first, because it sets the state
 * every request shares: the proxy settings, the service base address, and the client id, secret,
 * resource and authority used to get a bearer token. Those credentials come from built-in
 * defaults, then from shared static values or three named memory-mapped files, and last from an
 * error file in the user profile. Each request method sets up the proxy, gets a token, sends JSON
 * with the token in the Authorization header and copies the response's "data" fields one by one
 * onto a CRASDealerInfoData. The two write methods also store the returned record through the
 * database manager; the read methods only return it. Failures other than RPSOnlineServiceException
 * are logged, then either wrapped in that exception type or turned into a null or blank result.
 */
using System;
using System.Collections.Generic;
using System.IO.MemoryMappedFiles;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RAMV;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.Encryption;
using System.Linq;

namespace RalsaRa
{
    /// <summary>
    /// Each instance reads its settings once, in the constructor, so settings changed later on
    /// disk, in shared memory or in CredentialServiceHandler take effect only in a new instance.
    /// </summary>
    public class DealerServiceHandler
    {
        /// <summary>
        /// The three proxy fields are copied from RPSOnlineServiceHandler.GetProxysettings in the
        /// constructor. They are passed unchanged to NetworkTest.SetUpProxy before every request
        /// and, through a new ProxyData, to PingSVC.
        /// </summary>
        string ProxyURL;
        string ProxyPort;
        bool UseProxy;
        /// <summary>
        /// Created in the constructor and used only there, to decrypt the client id and secret that
        /// the error file stores in encrypted form.
        /// </summary>
        CCrypt m_oEncrypt;
        /// <summary>
        /// Supplies localized messages for wrapped exceptions; the second argument of each
        /// GetResourceString call is the fallback text.
        /// </summary>
        CResourceManger m_oResourceManger;
        /// <summary>
        /// Shared logger singleton. Write methods log entry, URL, status, the sent JSON on failure,
        /// and exit.
        /// </summary>
        CLogFileManager logInfo;
        /// <summary>
        /// Helper for proxy settings, pinging, token requests and deciding whether an HTTP status
        /// counts as success. It is created once per instance, in the constructor.
        /// </summary>
        RPSOnlineServiceHandler objRPSOnlineServiceHandler;

        /// <summary>
        /// Returns the key/value pairs of one INI section as a dictionary, with keys and values
        /// trimmed. On any failure it returns whatever pairs were added before the failure, which
        /// may be none.
        /// </summary>
        public Dictionary<string, string> ReadConfigSection(string iniFilePath, string sectionName)
        {
            var configSection = new Dictionary<string, string>();
            try
            {

                // The Win32 call fills at most this many bytes, so a longer section comes back cut
                // short. The call's return value (the number of characters written) is not
                // checked.
                var bufferSize = 4096;
                var buffer = new byte[bufferSize];
                GetPrivateProfileSection(sectionName, buffer, bufferSize, iniFilePath);

                // GetPrivateProfileSection writes "key=value" entries separated by NUL bytes and
                // ends the list with an extra NUL. Trimming the NULs and splitting on '\0' gives
                // one string per entry; for example "A=1\0B = 2\0\0" gives "A=1" and "B = 2",
                // which become A→"1" and B→"2".
                var content = Encoding.ASCII.GetString(buffer).Trim('\0');
                var key_valuePairs = content.Split('\0');

                foreach (var key_valuePair in key_valuePairs)
                {
                    // An entry without '=' gives an index of -1, so Substring(0, -1) throws and
                    // the catch ends the loop. A missing or empty section gives content "", which
                    // splits into one empty entry, so the result is an empty dictionary. A
                    // repeated key makes Add throw in the same way, keeping only the pairs before
                    // it.
                    var index = key_valuePair.IndexOf('=');
                    // Only the first '=' splits the entry, so a value may itself contain '=';
                    // "K=a=b" gives K→"a=b".
                    configSection.Add(key_valuePair.Substring(0, index).Trim(), key_valuePair.Substring(index + 1).Trim());
                }

            }
            catch (Exception e)
            {
               
            }
            // Callers check Count and ContainsKey, so an empty or partial result just means fewer
            // overrides, not an error.
            return configSection;
        }



        /// <summary>
        /// No CharSet is given, so strings are marshaled as ANSI and the buffer receives
        /// single-byte text. That is why ReadConfigSection decodes it as ASCII.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSection")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, int nSize, string lpFileName);
        /// <summary>
        /// The JSON body last sent by PublishDealerInfo or UpdateServerDealerInfo, kept so the
        /// failure paths can log it. Each of those methods clears it first, so a failure before
        /// serializing logs an empty input. The field is per instance, so calls that overlap on one
        /// instance share it.
        /// </summary>
        private string m_sServiceInput = string.Empty;

        /// <summary>
        /// Built-in credential defaults. The constructor may replace client_secret, client_id and
        /// azure_url from shared values or memory-mapped files, and all five fields from the error
        /// file.
        /// </summary>
        private string client_secret = "<client-secret>";
        private string client_id = "<client-id>";
        /// <summary>
        /// Base address. Every endpoint is built by appending "/api/DealerInformation" and, for
        /// queries, a parameter, so it should carry no trailing slash. It is also the address
        /// PingSVC checks.
        /// </summary>
        private string url = "https://dealer-api.example";
        /// <summary>
        /// Passed as the first argument of every getAccessToken call. Only the error file's
        /// DealerResource key can change it.
        /// </summary>
        private string resource = "<resource-id>";
        /// <summary>
        /// Authority host passed to getAccessToken together with the client id and secret.
        /// </summary>
        private string azure_url = "login.microsoftonline.com";


        /// <summary>
        /// Builds the shared state in a fixed order: logging and resources, the TLS setting, proxy
        /// settings, the credential source, then overrides from the error file. Later steps
        /// overwrite earlier ones, so the error file wins over everything. The outer catch swallows
        /// any failure, leaving whatever was set so far.
        /// </summary>
        public DealerServiceHandler()
        {
            logInfo = CLogFileManager.GetInstance();
            m_oResourceManger = CResourceManger.GetInstance();
            // ServicePointManager.SecurityProtocol is process-wide, so this limits every later
            // HttpWebRequest in the process to TLS 1.2, not only this class's requests.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            objRPSOnlineServiceHandler = new RPSOnlineServiceHandler();
            // Proxy settings are read once here and reused for every request this instance makes.
            ProxyData m_oProxyData = objRPSOnlineServiceHandler.GetProxysettings();
            ProxyURL = m_oProxyData.sProxyURL;
            ProxyPort = m_oProxyData.sProxyPort;
            UseProxy = m_oProxyData.bUseProxy;
            try
            {
                    // The shared static credentials are used only when all three are non-empty. If
                    // any one is missing, the memory-mapped files are tried instead, and the
                    // partial static set is ignored entirely.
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
                            // Each value is read from a named shared-memory section opened by
                            // name, as a fixed 1 MiB block starting at byte offset 54 of the
                            // mapped view. OpenExisting throws if a name does not exist, which
                            // jumps to the empty catch.
                            byte[] clientIdBytes = new byte[1048576];
                            using (var mmf = MemoryMappedFile.OpenExisting(@"ClientId"))
                            {
                                using (var accessor = mmf.CreateViewAccessor())
                                {
                                    accessor.ReadArray(0 + 54, clientIdBytes, 0, clientIdBytes.Length);
                                }
                            }

                            byte[] clientSecretBytes = new byte[1048576];
                            using (var mmf = MemoryMappedFile.OpenExisting("ClientSecret"))
                            {
                                using (var accessor = mmf.CreateViewAccessor())
                                {
                                    accessor.ReadArray(0 + 54, clientSecretBytes, 0, clientSecretBytes.Length);
                                }
                            }

                            byte[] adfsUrlBytes = new byte[1048576];
                            using (var mmf = MemoryMappedFile.OpenExisting("AdfsUrl"))
                            {
                                using (var accessor = mmf.CreateViewAccessor())
                                {
                                    accessor.ReadArray(0 + 54, adfsUrlBytes, 0, adfsUrlBytes.Length);
                                }
                            }

                            // The blocks are decoded as UTF-8 and trailing NUL padding is trimmed,
                            // so a value shorter than the block comes out at its real length.
                            var clientIdText = Encoding.UTF8.GetString(clientIdBytes).TrimEnd('\0');
                            var clientSecretText = Encoding.UTF8.GetString(clientSecretBytes).TrimEnd('\0');
                            var adfsUrlText = Encoding.UTF8.GetString(adfsUrlBytes).TrimEnd('\0');

                            // The fields are assigned only after all three maps are read. If any
                            // open or read throws, none of client_id, client_secret or azure_url
                            // changes and the defaults stay.
                            client_id = clientIdText;
                            client_secret = clientSecretText;
                            azure_url = adfsUrlText;
                        }
                        catch (Exception ex)
                        {

                        }
                    }

                // Collects the display names of settings that failed to load, each prefixed with
                // ", ". An empty value means every override succeeded or was skipped.
                string Error = string.Empty;              
                m_oEncrypt = new CCrypt();
                // The error file sits in the user-profile folder and is read as an INI file, not
                // as plain text. If it does not exist, no overrides apply.
                var errFile = CGlobalSettings.GetFolderValue(FolderType.USER_PROFILE) + "\\CRASError.txt";
                if (File.Exists(errFile))
                {
                    // Only the [Error] section is read; an empty section skips every override
                    // below.
                    var ini = ReadConfigSection(errFile, "Error");
                    if (ini.Count != 0)
                    {
                        try
                        {
                            // Each key is applied in its own try, so one failure does not stop the
                            // others. A missing key or empty value keeps the current setting
                            // instead of blanking it.
                            if (ini.ContainsKey("DealerServiceURL") &&  ini["DealerServiceURL"] != string.Empty)
                            {

                                url = ini["DealerServiceURL"];
                            }
                        }
                        catch (Exception err)
                        {
                            Error = Error + ", URL";
                        }

                        try
                        {
                            if (ini.ContainsKey("DealerClientSecret") &&  ini["DealerClientSecret"] != string.Empty)
                            {

                                // The client secret is stored encrypted and decrypted with CCrypt.
                                // A decrypt failure adds "Client Secret" to the error list and
                                // keeps the earlier secret.
                                client_secret = m_oEncrypt.DecryptString(ini["DealerClientSecret"]);
                            }
                        }
                        catch (Exception err)
                        {
                            Error = Error + ", Client Secret";
                        }

                        try
                        {
                            if (ini.ContainsKey("DealerClientId") &&  ini["DealerClientId"] != string.Empty)
                            {

                                // The client id is also stored encrypted; a decrypt failure adds
                                // "Client Id" and keeps the earlier id.
                                client_id = m_oEncrypt.DecryptString(ini["DealerClientId"]);
                            }
                        }
                        catch (Exception err)
                        {
                            Error = Error + ", Client Id";
                        }

                        try
                        {
                            if (ini.ContainsKey("DealerResource") &&  ini["DealerResource"] != string.Empty)
                            {

                                // The resource and ADFS URL, like the service URL, are used as
                                // plain text without decryption.
                                resource = ini["DealerResource"];
                            }
                        }
                        catch (Exception err)
                        {
                            Error = Error + ", Resource";
                        }

                        try
                        {
                            if (ini.ContainsKey("DealerAdfsUrl") && ini["DealerAdfsUrl"] != string.Empty)
                            {

                                azure_url = ini["DealerAdfsUrl"];
                            }
                        }
                        catch (Exception err)
                        {
                            Error = Error + ", ADFS Url";
                        }
                        if (!string.IsNullOrEmpty(Error))
                        {
                            // Drops the leading ", " of the first entry. For example, if both
                            // decrypts fail, ", Client Secret, Client Id" becomes "Client Secret,
                            // Client Id".
                            Error = Error.Remove(0, 2);
                            string sMessage = "Please ensure that the following item(s) exist in the DigitalIntegration.ini file: " + Error;
                            logInfo.WriteLog("DealerServiceHandler", "DealerServiceHandler", sMessage);
                            // MessageBox.Show is modal, so the constructor does not return until
                            // the user closes the dialog. A failure is logged and shown but does
                            // not stop construction.
                            MessageBox.Show(sMessage, "DealerPortal");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                
            }
        }


        /// <summary>
        /// Checks that the service at url can be reached, using this instance's proxy settings. The
        /// result is whatever PingSVC returns. Exceptions follow the class pattern:
        /// RPSOnlineServiceException passes through, and anything else is logged and wrapped with a
        /// localized generic message.
        /// </summary>
        public bool PingCustomerManagerSVC()
        {
            try
            {
                logInfo.WriteLog("DealerServiceHandler", "PingCustomerManagerSVC", "-");
                // A new ProxyData is built from the stored fields rather than re-reading settings,
                // so the ping uses the same proxy as the request methods.
                ProxyData m_oProxyData = new ProxyData();
                m_oProxyData.sProxyURL = ProxyURL;
                m_oProxyData.sProxyPort = ProxyPort;
                m_oProxyData.bUseProxy = UseProxy;
                return objRPSOnlineServiceHandler.PingSVC(m_oProxyData, url);
            }
            catch (RPSOnlineServiceException ex)
            {
                // Rethrown as is, so callers can handle this type alike whether the helper or this
                // class raised it.
                throw ex;
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "DealerServiceHandler", "PingCustomerManagerSVC");
                // Any other exception becomes an RPSOnlineServiceException with the original as
                // its inner exception, so callers need to catch only one type.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString("IDS_EXCEPTION", "An unexpected error occurred."), e);
            }
            finally
            {
                // The finally block writes this log line on success and failure alike.
                logInfo.WriteLog("DealerServiceHandler", "PingCustomerManagerSVC", "RPSOnlineServiceHandler");
            }
        }

        /// <summary>The ping under the names the configuration dialog calls it by.</summary>
        public bool PingCustomerManagement()
        {
            // Same result and exceptions as PingCustomerManagerSVC.
            return PingCustomerManagerSVC();
        }

        public bool Ping()
        {
            // Another alias for PingCustomerManagerSVC, with the same result and exceptions.
            return PingCustomerManagerSVC();
        }

        /// <summary>
        /// The server's record of the dealer the configuration dialog edits, looked up by its SAP customer
        /// id as the service takes it (GetDealerInfoByDealerID); null when the server has none.
        /// </summary>
        public CRASDealerInfoData GetDealerInfo(CRASDealerInfoData dealer)
        {
            return GetServerDealerInfo(dealer.SapCustomerID);
        }

        /// <summary>
        /// Passes the id through unchanged. The result follows GetDealerInfoByDealerID: a record
        /// (blank if the success body has no data) on a success status, null on any other status or
        /// a non-RPSOnlineServiceException failure.
        /// </summary>
        public CRASDealerInfoData GetServerDealerInfo(string sapCustomerID)
        {
            return GetDealerInfoByDealerID(sapCustomerID);
        }

        /// <summary>
        /// Creates the dealer on the server with a POST. It then overwrites objDealer with the
        /// server's copy and stores it in the local database. Returns true only when a success
        /// status came with a non-empty body holding "data"; objDealer is modified in place, so
        /// callers see the server's values afterwards.
        /// </summary>
        public bool PublishDealerInfo(CRASDealerInfoData objDealer)
        {
            logInfo.WriteLog("DealerServiceHandler", "PublishDealerInfo", "Entered");
            // Cleared first so a failure logs only this call's input, never an earlier call's.
            m_sServiceInput = string.Empty;
            string access_token = string.Empty;
            string strUri = url + "/api/DealerInformation";
            logInfo.WriteLog("DealerServiceHandler", "PublishDealerInfo", "URL : " + strUri);
            bool bResponse = false;
            try
            {
                // The proxy is configured before the token request and the service request are
                // made. A new token is requested on every call, since nothing in this class caches
                // it.
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, string.Empty, string.Empty, string.Empty);
                access_token = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(strUri);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                // The bearer token is added by hand in the Authorization header, so the request
                // does not rely on credential negotiation.
                httpWebRequest.PreAuthenticate = true;
                httpWebRequest.Headers.Add("Authorization", "Bearer " + access_token);
                // The using block closes the request stream before GetResponse. The body must be
                // fully written and the stream closed for the request to be sent.
                using (StreamWriter streamwriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    string strJsonInput = string.Empty;
                    // Maps the local record onto the service's JSON field names. The logo goes as
                    // Base64, or as an empty string when there is none; for example the bytes {1,
                    // 2, 3} are sent as "AQID".
                    strJsonInput = JsonConvert.SerializeObject(new DealerInformation()
                    {
                        sapDealerId = objDealer.SapDealerID,
                        sapCustomerId = objDealer.SapCustomerID,
                        name = objDealer.Name,
                        address1 = objDealer.Address,
                        address2 = objDealer.Address2,
                        city = objDealer.City,
                        regionState = objDealer.State,
                        postalCode = objDealer.PostalCode,
                        country = objDealer.Country,
                        phone = objDealer.Phone,
                        website = objDealer.WebSite,
                        contactEmail = objDealer.Email,
                        contactName = objDealer.ContactName,
                        logo = objDealer.LogoByteArray == null? string.Empty: System.Convert.ToBase64String(objDealer.LogoByteArray),
                        
                    });
                    // Kept so the failure and non-success paths can log exactly what was sent.
                    m_sServiceInput = strJsonInput;
                    streamwriter.Write(strJsonInput);
                }
                // GetResponse throws WebException for error statuses such as 4xx and 5xx. Most
                // failed calls therefore reach the general catch below, which wraps them, rather
                // than the else branch.
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    HttpStatusCode statusCode = httpWebResponse.StatusCode;
                    logInfo.WriteLog("DealerServiceHandler", "PublishDealerInfo", "Response : " + statusCode.ToString());
                    // Whether a status counts as success is decided by the helper, not by this
                    // class.
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        Encoding encoding = Encoding.GetEncoding("utf-8");
                        StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), encoding);
                        string sJsonOutput = string.Empty;
                        sJsonOutput = streamReader.ReadToEnd();
                        // A success with an empty body leaves bResponse false and stores nothing
                        // locally, even though the server accepted the request.
                        if (!string.IsNullOrEmpty(sJsonOutput))
                        {
                            JObject json = JObject.Parse(sJsonOutput);
                            // An ID of -1 is replaced by 1 before the record is stored, so the
                            // stored record never keeps -1.
                            if (objDealer.ID == -1)
                            {
                                objDealer.ID = 1;
                            }
                            // Without a "data" member the method returns false and nothing is
                            // saved. The server's fields are copied back one at a time below.
                            if (json != null && json["data"] != null)
                            {
                                try
                                {
                                    // The null check catches only an absent key, which becomes "".
                                    // A JSON null value is a token, so it passes the check and the
                                    // cast yields a null string. If "data" is not an object,
                                    // indexing it throws, which is logged and leaves that field
                                    // unchanged.
                                    objDealer.CustomerID = json["data"]["customerId"] == null ? string.Empty : (string)json["data"]["customerId"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getToken");

                                }
                                try
                                {
                                    // Each field has its own try, so one bad value leaves only
                                    // that property unchanged. The rest of the response is still
                                    // copied and saved.
                                    objDealer.Name = json["data"]["name"] == null ? string.Empty : (string)json["data"]["name"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenName");

                                }
                                try
                                {
                                    // The service's address1 maps to Address and regionState to
                                    // State, the reverse of the mapping used when sending.
                                    objDealer.Address = json["data"]["address1"] == null ? string.Empty : (string)json["data"]["address1"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenAddress1");

                                }
                                try
                                {
                                    objDealer.Address2 = json["data"]["address2"] == null ? string.Empty : (string)json["data"]["address2"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenAddress2");

                                }
                                try
                                {
                                    objDealer.City = json["data"]["city"] == null ? string.Empty : (string)json["data"]["city"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenCity");

                                }
                                try
                                {
                                    objDealer.State = json["data"]["regionState"] == null ? string.Empty : (string)json["data"]["regionState"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenState");

                                }
                                try
                                {
                                    objDealer.PostalCode = json["data"]["postalCode"] == null ? string.Empty : (string)json["data"]["postalCode"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenPostalCode");

                                }
                                try
                                {
                                    objDealer.Country = json["data"]["country"] == null ? string.Empty : (string)json["data"]["country"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenCountry");

                                }
                                try
                                {
                                    objDealer.Phone = json["data"]["phone"] == null ? string.Empty : (string)json["data"]["phone"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenPhone");

                                }
                                try
                                {
                                    objDealer.WebSite = json["data"]["website"] == null ? string.Empty : (string)json["data"]["website"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenWebsite");

                                }

                                try
                                {
                                    // contactEmail maps to Email, the property IsDifferenceFound
                                    // compares.
                                    objDealer.Email = json["data"]["contactEmail"] == null ? string.Empty : (string)json["data"]["contactEmail"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenEmail");

                                }
                                try
                                {
                                    objDealer.ContactName = json["data"]["contactName"] == null ? string.Empty : (string)json["data"]["contactName"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenContactName");

                                }
                                try
                                {
                                    // A missing or empty logo clears LogoByteArray; otherwise the
                                    // Base64 text is decoded into bytes.
                                    if (json["data"]["logo"] != null && !string.IsNullOrEmpty((string)json["data"]["logo"]))
                                    {
                                        objDealer.LogoByteArray = Convert.FromBase64String((string)json["data"]["logo"]);
                                    }
                                    else
                                    {
                                        objDealer.LogoByteArray = null;
                                    }

                                }
                                catch (Exception e)
                                {
                                    // Invalid Base64 makes FromBase64String throw, so the logo is
                                    // cleared rather than left holding the old image.
                                    objDealer.LogoByteArray = null;
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenLogo");

                                }
                                // Persists the server's version of the dealer locally, so the
                                // local record matches what the server now holds. SapDealerID and
                                // SapCustomerID are not read back and keep their sent values.
                                CDatabaseManager.GetInstance().SetRecord(DataType.RSCDealer,objDealer);
                                // true here means the request was accepted and the record was
                                // stored locally.
                                bResponse = true;
                            }

                        }
                    }
                    else
                    {
                        // Reached only if GetResponse returns a status the helper rejects. The
                        // method then returns false without throwing.
                        logInfo.WriteLog("DealerServiceHandler", "PublishDealerInfo", "Input : " + m_sServiceInput);
                    }
                }
                return bResponse;
            }
            catch (RPSOnlineServiceException ex)
            {
                // Logs the sent JSON before passing the exception through unchanged.
                logInfo.WriteLog("DealerServiceHandler", "PublishDealerInfo", "Input : " + m_sServiceInput);
                throw ex;
            }
            catch (Exception e)
            {
                logInfo.WriteLog("DealerServiceHandler", "PublishDealerInfo", "Input : " + m_sServiceInput);
                logInfo.WriteExceptionLog(e, "DealerServiceHandler", "PublishDealerInfo");
                // Other failures, including WebException for error statuses and JSON parse errors,
                // become RPSOnlineServiceException with a localized save-failed message.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString("IDS_RPS_CD_SAVE_DEALER_INFO_FAILED", "Failed to save the dealer information."), e);
            }
            finally
            {
                // The finally block logs the exit whether the method returned or threw.
                logInfo.WriteLog("DealerServiceHandler", "PublishDealerInfo", "Exit");
            }
        }

        /// <summary>
        /// Updates the existing server record with a PUT, keyed by objDealer.CustomerID. It then
        /// copies the response back and stores it locally exactly as PublishDealerInfo does. The
        /// result and exceptions also match: true only for a success status with a body holding
        /// "data".
        /// </summary>
        public bool UpdateServerDealerInfo(CRASDealerInfoData objDealer)
        {
            logInfo.WriteLog("DealerServiceHandler", "UpdateServerDealerInfo", "Entered");
            m_sServiceInput = string.Empty;
            string access_token = string.Empty;
            // CustomerID is appended as is, without URL escaping. An empty CustomerID sends
            // "customerId=" with no value.
            string strUri = url + "/api/DealerInformation?customerId=";
            strUri = strUri + objDealer.CustomerID;
            logInfo.WriteLog("DealerServiceHandler", "UpdateServerDealerInfo", "URL : " + strUri);
            bool bResponse = false;
            try
            {
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, string.Empty, string.Empty, string.Empty);
                access_token = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(strUri);
                // PUT replaces the record named in the query; the body carries the same fields as
                // the POST in PublishDealerInfo.
                httpWebRequest.Method = "PUT";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.PreAuthenticate = true;
                httpWebRequest.Headers.Add("Authorization", "Bearer " + access_token);
                // The stream must be closed before GetResponse, as in PublishDealerInfo.
                using (StreamWriter streamwriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    string strJsonInput = string.Empty;
                    // Same mapping and Base64 logo encoding as the create request, so one
                    // DealerInformation shape serves both calls.
                    strJsonInput = JsonConvert.SerializeObject(new DealerInformation()
                    {
                        sapDealerId = objDealer.SapDealerID,
                        sapCustomerId = objDealer.SapCustomerID,
                        name = objDealer.Name,
                        address1 = objDealer.Address,
                        address2 = objDealer.Address2,
                        city = objDealer.City,
                        regionState = objDealer.State,
                        postalCode = objDealer.PostalCode,
                        country = objDealer.Country,
                        phone = objDealer.Phone,
                        website = objDealer.WebSite,
                        contactEmail = objDealer.Email,
                        contactName = objDealer.ContactName,
                        logo = objDealer.LogoByteArray == null ? string.Empty : System.Convert.ToBase64String(objDealer.LogoByteArray)
                    });
                    m_sServiceInput = strJsonInput;
                    streamwriter.Write(strJsonInput);
                }
                // Error statuses throw WebException here and are wrapped by the general catch
                // below.
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    HttpStatusCode statusCode = httpWebResponse.StatusCode;
                    logInfo.WriteLog("DealerServiceHandler", "UpdateServerDealerInfo", "Response : " + statusCode.ToString());
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        Encoding encoding = Encoding.GetEncoding("utf-8");
                        StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), encoding);
                        string sJsonOutput = string.Empty;
                        sJsonOutput = streamReader.ReadToEnd();
                        // An empty success body returns false and skips the local save.
                        if (!string.IsNullOrEmpty(sJsonOutput))
                        {
                            JObject json = JObject.Parse(sJsonOutput);
                            // Same rule as in PublishDealerInfo: -1 becomes 1 before the record is
                            // stored.
                            if (objDealer.ID == -1)
                            {
                                objDealer.ID = 1;
                            }
                            if (json != null && json["data"] != null)
                            {
                                try
                                {
                                    // The server's customerId overwrites the local one, even
                                    // though the local one was used in the request URL.
                                    objDealer.CustomerID = json["data"]["customerId"] == null ? string.Empty : (string)json["data"]["customerId"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getToken");

                                }
                                try
                                {
                                    // Fields are copied back one at a time, each guarded, with the
                                    // same absent-key and JSON-null rules as in PublishDealerInfo.
                                    objDealer.Name = json["data"]["name"] == null ? string.Empty : (string)json["data"]["name"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenName");

                                }
                                try
                                {
                                    objDealer.Address = json["data"]["address1"] == null ? string.Empty : (string)json["data"]["address1"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenAddress1");

                                }
                                try
                                {
                                    objDealer.Address2 = json["data"]["address2"] == null ? string.Empty : (string)json["data"]["address2"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenAddress2");

                                }
                                try
                                {
                                    objDealer.City = json["data"]["city"] == null ? string.Empty : (string)json["data"]["city"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenCity");

                                }
                                try
                                {
                                    objDealer.State = json["data"]["regionState"] == null ? string.Empty : (string)json["data"]["regionState"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenState");

                                }
                                try
                                {
                                    objDealer.PostalCode = json["data"]["postalCode"] == null ? string.Empty : (string)json["data"]["postalCode"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenPostalCode");

                                }
                                try
                                {
                                    objDealer.Country = json["data"]["country"] == null ? string.Empty : (string)json["data"]["country"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenCountry");

                                }
                                try
                                {
                                    objDealer.Phone = json["data"]["phone"] == null ? string.Empty : (string)json["data"]["phone"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenPhone");

                                }
                                try
                                {
                                    objDealer.WebSite = json["data"]["website"] == null ? string.Empty : (string)json["data"]["website"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenWebsite");

                                }

                                try
                                {
                                    objDealer.Email = json["data"]["contactEmail"] == null ? string.Empty : (string)json["data"]["contactEmail"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenEmail");

                                }
                                try
                                {
                                    objDealer.ContactName = json["data"]["contactName"] == null ? string.Empty : (string)json["data"]["contactName"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenContactName");

                                }
                                try
                                {
                                    if (json["data"]["logo"] != null && !string.IsNullOrEmpty((string)json["data"]["logo"]))
                                    {
                                        // Decodes the returned logo; an empty or missing logo
                                        // clears it.
                                        objDealer.LogoByteArray = Convert.FromBase64String((string)json["data"]["logo"]);
                                    }
                                    else
                                    {
                                        objDealer.LogoByteArray = null;
                                    }
                                    
                                }
                                catch (Exception e)
                                {
                                    // A logo that fails to decode is cleared rather than kept.
                                    objDealer.LogoByteArray = null;
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenLogo");

                                }
                                // The local copy is stored only after every field has been taken
                                // from the server's answer.
                                CDatabaseManager.GetInstance().SetRecord(DataType.RSCDealer, objDealer);
                                bResponse = true;
                            }

                        }
                    }
                    else
                    {
                        // A rejected status that did not throw is logged with the sent JSON, and
                        // the method returns false.
                        logInfo.WriteLog("DealerServiceHandler", "UpdateServerDealerInfo", "Input : " + m_sServiceInput);
                    }
                }
                return bResponse;
            }
            catch (RPSOnlineServiceException ex)
            {
                logInfo.WriteLog("DealerServiceHandler", "UpdateServerDealerInfo", "Input : " + m_sServiceInput);
                // Passed through unchanged after the sent JSON is logged.
                throw ex;
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "DealerServiceHandler", "UpdateServerDealerInfo");
                logInfo.WriteLog("DealerServiceHandler", "UpdateServerDealerInfo", "Input : " + m_sServiceInput);
                // Wrapped with the same localized save-failed message that PublishDealerInfo uses.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString("IDS_RPS_CD_SAVE_DEALER_INFO_FAILED", "Failed to save the dealer information."), e);
            }
            finally
            {
                logInfo.WriteLog("DealerServiceHandler", "UpdateServerDealerInfo", "Exit");
            }
        }

        /// <summary>
        /// Looks up the server record by customer id with a GET and returns a new
        /// CRASDealerInfoData; nothing is saved locally. Three outcomes are possible: a populated
        /// record; a blank record when the server reports not found or sends no "data"; or null for
        /// other failures. An RPSOnlineServiceException is rethrown.
        /// </summary>
        public CRASDealerInfoData GetDealerInfoByCustomerID(string customerID)
        {
            // The id is appended without escaping, as in UpdateServerDealerInfo.
            string strUri = url + "/api/DealerInformation?customerId=";
            strUri = strUri + customerID;
            string access_token = string.Empty;
            // Created before the request so that both the Not Found status branch and the 404 path
            // in the catch can return it.
            var dealer = CRASDealerInfoData.Create();
            try
            {
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, string.Empty, string.Empty, string.Empty);
                // A token is requested on every lookup.
                access_token = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(strUri);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.PreAuthenticate = true;
                httpWebRequest.Headers.Add("Authorization", "Bearer " + access_token);
                // Unlike the write methods, this method logs no entry or exit lines, only the
                // status and any exception.
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    HttpStatusCode statusCode = httpWebResponse.StatusCode;
                    logInfo.WriteLog("DealerServiceHandler", "GetDealerInfoByCustomerID", "Response : " + statusCode);
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        Encoding encoding = Encoding.GetEncoding("utf-8");
                        StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), encoding);
                        string sJsonOutput = string.Empty;
                        sJsonOutput = streamReader.ReadToEnd();
                        // A success with an empty body skips parsing and returns the blank record.
                        if (!string.IsNullOrEmpty(sJsonOutput))
                        {
                            JObject json = JObject.Parse(sJsonOutput);
                            // Here "data" is read as a single object. GetDealerInfoByDealerID
                            // reads it as an array.
                            if (json != null && json["data"] != null)
                            {

                                try
                                {
                                    // An absent key becomes ""; a JSON null becomes a null string.
                                    // Each field is guarded on its own, as in the write methods.
                                    dealer.CustomerID = json["data"]["customerId"] == null ? string.Empty : (string)json["data"]["customerId"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getToken");

                                }
                                try
                                {
                                    // Missing fields stay at whatever CRASDealerInfoData.Create
                                    // set.
                                    dealer.Name =   json["data"]["name"] == null? string.Empty : (string)json["data"]["name"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenName");

                                }
                                try
                                {
                                    dealer.Address =  json["data"]["address1"] == null? string.Empty : (string)json["data"]["address1"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenAddress1");

                                }
                                try
                                {
                                    dealer.Address2 = json["data"]["address2"] == null? string.Empty : (string)json["data"]["address2"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenAddress2");

                                }
                                try
                                {
                                    dealer.City = json["data"]["city"] == null ? string.Empty : (string)json["data"]["city"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenCity");

                                }
                                try
                                {
                                    dealer.State = json["data"]["regionState"] == null? string.Empty : (string)json["data"]["regionState"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenState");

                                }
                                try
                                {
                                    dealer.PostalCode = json["data"]["postalCode"] == null? string.Empty: (string)json["data"]["postalCode"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenPostalCode");

                                }
                                try
                                {
                                    dealer.Country =  json["data"]["country"] == null? string.Empty: (string)json["data"]["country"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenCountry");

                                }
                                try
                                {
                                    dealer.Phone = json["data"]["phone"] == null ? string.Empty : (string)json["data"]["phone"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenPhone");

                                }
                                try
                                {
                                    dealer.WebSite = json["data"]["website"] == null ? string.Empty : (string)json["data"]["website"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenWebsite");

                                }

                                try
                                {
                                    dealer.Email = json["data"]["contactEmail"] == null ? string.Empty : (string)json["data"]["contactEmail"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenEmail");

                                }
                                try
                                {
                                    dealer.ContactName =  json["data"]["contactName"] == null ? string.Empty : (string)json["data"]["contactName"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenContactName");

                                }
                                try
                                {
                                    // An empty or missing logo gives null, which CheckForEquality
                                    // treats differently from an empty array.
                                    if (json["data"]["logo"] != null && !string.IsNullOrEmpty((string)json["data"]["logo"]))
                                    {
                                        dealer.LogoByteArray = Convert.FromBase64String((string)json["data"]["logo"]);
                                    }
                                    else
                                    {
                                        dealer.LogoByteArray = null;
                                    }
                                    
                                }
                                catch (Exception e)
                                {
                                    // A logo that fails to decode leaves the logo null while
                                    // keeping the other fields.
                                    dealer.LogoByteArray = null;
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenLogo");

                                }

                            }

                        }
                        // A success returns the record even if no "data" member was present.
                        // Callers cannot tell an empty answer from a dealer whose fields are all
                        // empty.
                        return dealer;
                    }
                    else if (statusCode == HttpStatusCode.NotFound)
                    {
                        // Returns the blank record for a Not Found status that GetResponse returns
                        // without throwing.
                        return dealer;
                    }
                    // Any other status the helper rejects gives null.
                    return null;
                }

            }
            catch (RPSOnlineServiceException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "DealerServiceHandler", "GetDealerInfoByCustomerID");
                // A 404 is recognized by its exception message, since GetResponse reports a Not
                // Found status as a WebException. The blank record with an empty CustomerID tells
                // callers that no server record exists.
                if (e.Message.Contains("404"))
                {
                    dealer.CustomerID = string.Empty;                
                    return dealer;
                }
                // Other failures, such as network errors, token errors not raised as
                // RPSOnlineServiceException, or bad JSON, give null after being logged.
                return null;
            }


        }


        /// <summary>
        /// Looks up a dealer by the value sent as sapCustomerId and returns the first record of the
        /// "data" array; later entries are ignored. Returns a record (blank when the body or "data"
        /// is missing) on a success status, null on any other status or failure, and rethrows
        /// RPSOnlineServiceException.
        /// </summary>
        public CRASDealerInfoData GetDealerInfoByDealerID(string sapDealerID)
        {
            logInfo.WriteLog("DealerServiceHandler", "GetDealerInfoByDealerID", "Entered");
            // The parameter is sent as the sapCustomerId query value, appended without escaping.
            // GetDealerInfo passes SapCustomerID here.
            string strUri = url + "/api/DealerInformation?sapCustomerId=";
            strUri = strUri + sapDealerID;
            logInfo.WriteLog("DealerServiceHandler", "GetDealerInfoByDealerID", "URL : " + strUri);
            string access_token = string.Empty;
            try
            {
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, string.Empty, string.Empty, string.Empty);
                // A token is requested for each lookup, after the proxy is set up.
                access_token = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(strUri);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.PreAuthenticate = true;
                httpWebRequest.Headers.Add("Authorization", "Bearer " + access_token);
                // Error statuses, including 404, throw WebException and end in the general catch,
                // which returns null.
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    HttpStatusCode statusCode = httpWebResponse.StatusCode;
                    logInfo.WriteLog("DealerServiceHandler", "GetDealerInfoByDealerID", "Response : " + statusCode);
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        Encoding encoding = Encoding.GetEncoding("utf-8");
                        StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), encoding);
                        string sJsonOutput = string.Empty;
                        sJsonOutput = streamReader.ReadToEnd();
                        // The record is created only after a success status, so every other path
                        // returns null rather than a blank record.
                        CRASDealerInfoData dealer = CRASDealerInfoData.Create();
                        if (!string.IsNullOrEmpty(sJsonOutput))
                        {
                            JObject json = JObject.Parse(sJsonOutput);
                            // "data" is indexed as an array. An empty array makes [0] throw, which
                            // the general catch logs and turns into null rather than a blank
                            // record.
                            if (json != null && json["data"] != null && json["data"][0] != null)
                            {

                                try
                                {
                                    // Fields come from the first array element, each guarded on
                                    // its own; an absent key becomes "".
                                    dealer.CustomerID = json["data"][0]["customerId"] == null ? string.Empty : (string)json["data"][0]["customerId"];

                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getToken");

                                }
                                try
                                {
                                    dealer.Name = json["data"][0]["name"] == null ? string.Empty : (string)json["data"][0]["name"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenName");

                                }
                                try
                                {
                                    dealer.Address = json["data"][0]["address1"] == null ? string.Empty : (string)json["data"][0]["address1"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenAddress1");

                                }
                                try
                                {
                                    dealer.Address2 = json["data"][0]["address2"] == null ? string.Empty : (string)json["data"][0]["address2"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenAddress2");

                                }
                                try
                                {
                                    dealer.City = json["data"][0]["city"] == null ? string.Empty : (string)json["data"][0]["city"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenCity");

                                }
                                try
                                {
                                    dealer.State = json["data"][0]["regionState"] == null ? string.Empty : (string)json["data"][0]["regionState"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenState");

                                }
                                try
                                {
                                    dealer.PostalCode = json["data"][0]["postalCode"] == null ? string.Empty : (string)json["data"][0]["postalCode"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenPostalCode");

                                }
                                try
                                {
                                    dealer.Country = json["data"][0]["country"] == null ? string.Empty : (string)json["data"][0]["country"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenCountry");

                                }
                                try
                                {
                                    dealer.Phone = json["data"][0]["phone"] == null ? string.Empty : (string)json["data"][0]["phone"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenPhone");

                                }
                                try
                                {
                                    dealer.WebSite = json["data"][0]["website"] == null ? string.Empty : (string)json["data"][0]["website"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenWebsite");

                                }

                                try
                                {
                                    dealer.Email = json["data"][0]["contactEmail"] == null ? string.Empty : (string)json["data"][0]["contactEmail"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenEmail");

                                }
                                try
                                {
                                    dealer.ContactName = json["data"][0]["contactName"] == null ? string.Empty : (string)json["data"][0]["contactName"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenContactName");

                                }
                                try
                                {
                                    // The logo of the first element is decoded from Base64 when
                                    // present and non-empty.
                                    if (json["data"][0]["logo"] != null && !string.IsNullOrEmpty((string)json["data"][0]["logo"]))
                                    {
                                        dealer.LogoByteArray = Convert.FromBase64String((string)json["data"][0]["logo"]);
                                    }
                                    else
                                    {
                                        dealer.LogoByteArray = null;
                                    }
                                    
                                }
                                catch (Exception e)
                                {
                                    // A logo that fails to decode is cleared while the other
                                    // fields are kept.
                                    dealer.LogoByteArray = null;
                                    logInfo.WriteExceptionLog(e, "DealerServiceHandler", "getTokenLogo");

                                }

                            }

                        }
                        // Returned even when the body was empty or had no "data", so a blank
                        // record can mean the server sent nothing usable.
                        return dealer;
                    }
                    // A status the helper rejects without throwing gives null.
                    return null;
                }
            }
            catch (RPSOnlineServiceException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "DealerServiceHandler", "GetDealerInfoByDealerID");
                // Every failure other than RPSOnlineServiceException is logged and reported as
                // null, so callers cannot tell a missing dealer from a network or parse failure.
                return null;
            }
            finally
            {
                // The finally block logs the exit on every path.
                logInfo.WriteLog("DealerServiceHandler", "GetDealerInfoByDealerID", "Exit");
            }
        }

        /// <summary>
        /// Returns true when any of the eleven compared text fields or the logo bytes differ
        /// between the local and server records. IDs, CustomerID, SapDealerID and SapCustomerID are
        /// not compared. Both arguments must be non-null, since their properties are read directly.
        /// </summary>
        public bool IsDifferenceFound(CRASDealerInfoData dealerInfo, CRASDealerInfoData dealerInfoFromServer)
        {   
            // String == is ordinal and case-sensitive, and null differs from "". A local Address2
            // of null against the "" that the lookup methods produce for a missing field counts as
            // a difference, as does "Main St" against "main st".
            if (dealerInfo.Name == dealerInfoFromServer.Name && dealerInfo.ContactName == dealerInfoFromServer.ContactName
               && dealerInfo.Address == dealerInfoFromServer.Address && dealerInfo.Address2 == dealerInfoFromServer.Address2
               && dealerInfo.City == dealerInfoFromServer.City && dealerInfo.PostalCode == dealerInfoFromServer.PostalCode
               && dealerInfo.State == dealerInfoFromServer.State && dealerInfo.Country == dealerInfoFromServer.Country
               && dealerInfo.Email == dealerInfoFromServer.Email && dealerInfo.Phone == dealerInfoFromServer.Phone
               && dealerInfo.WebSite == dealerInfoFromServer.WebSite && CheckForEquality(dealerInfo.LogoByteArray,dealerInfoFromServer.LogoByteArray))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares two logos by content. Both null gives true; exactly one null gives false;
        /// otherwise the arrays must have the same length and the same bytes in order. For example,
        /// null against an empty array gives false, and {1,2} against {1,2} gives true.
        /// </summary>
        private bool CheckForEquality(byte[] image1, byte[] image2)
        {
            if (image1 != null && image2 != null)
            {
                // The length check gives an early false without walking the arrays.
                if (image1.Length != image2.Length)
                {
                    return false;
                }
                else
                {
                    // SequenceEqual walks both arrays byte by byte and stops at the first
                    // mismatch.
                    return image1.SequenceEqual(image2);
                }

            }
            else if (image1 == null && image2 == null)
            {
                // Two missing logos count as equal, so a dealer with no logo on either side shows
                // no difference.
                return true;
            }
            else
            {
                // Exactly one side has a logo, which counts as a difference even if that logo is
                // an empty array.
                return false;
            }
        }


    }
}
