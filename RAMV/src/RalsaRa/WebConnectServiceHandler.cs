using GraphQL.Client;
using GraphQL.Common.Request;
using GraphQL.Common.Response;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RAMV.Encryption;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using RAMV.GlobalSettings;

namespace RalsaRa
{
    /// <summary>
    /// Instance state is shared between the calling thread and the worker thread: the key fields
    /// are inputs, and sSignalRUrl, wrStatus and cloudConnectionStatus are outputs. Both wait loops
    /// use the single isBgwCompleted flag, so an instance must run only one lookup at a time.
    /// </summary>
    public class WebConnectServiceHandler
    {
        #region GlobalVariables
        /// <summary>
        /// The proxy fields are first filled by the constructor, refreshed by GetProxysettings at
        /// the start of each lookup, and handed to PingSVC by PingGraphApi.
        /// </summary>
        string ProxyURL;
        string ProxyPort;
        bool UseProxy;
        /// <summary>
        /// Created in the constructor and used only there, to decrypt the ClientSecret and ClientId
        /// entries of the config file.
        /// </summary>
        private CCrypt m_oEncrypt;
        RPSOnlineServiceHandler objRPSOnlineServiceHandler;
        /// <summary>
        /// The initial value stays in effect only when none of the credential sources in the
        /// constructor replaces it.
        /// </summary>
        string client_secret = "<CLIENT_SECRET>";
        string client_id = "<CLIENT_ID>";
        string azure_url = "https://login.webconnect-test.example/";
        /// <summary>
        /// Replaced by the GraphqlURI config entry when present; used both as the GraphQLClient
        /// endpoint and as the base of the ping target.
        /// </summary>
        string graphql_url = "https://webconnect-test.example/api/graphql";
        string graph_resource = "<GRAPH_RESOURCE_ID>";
        CLogFileManager logInfo;
        /// <summary>
        /// The mappings are held in fields, not using blocks, so the named mapping stays open after
        /// the write returns and other processes can still open it by name.
        /// </summary>
        MemoryMappedFile mmf_signalR;
        MemoryMappedFile mmf_signalRCloud;
        BackgroundWorker m_bgw;
        BackgroundWorker m_CloudBgw;
        public string sCloudID;
        private CloudConnectionStatus cloudConnectionStatus;
        public int statusCode;
        /// <summary>
        /// Set to true by either completion handler and reset to false by the waiting method once
        /// it wakes, so the next call waits again.
        /// </summary>
        bool isBgwCompleted = false;
        string sMEID;
        /// <summary>
        /// Written by whichever lookup ran last and copied out by both Bgw methods.
        /// </summary>
        string sSignalRUrl;
        WebconnectServiceResponse wrStatus;
        /// <summary>
        /// Static, so it is visible process-wide; GetSignalREndPoint sets it to true on entry and
        /// its finally block clears it, so it is true only while an ME ID lookup is in progress.
        /// </summary>
        public static bool bUseWebConnect = false;
        /// <summary>
        /// Result of the ME ID lookup: OK by default, CONNECTION_FAILED_PROXY when the ping fails,
        /// CONNECTION_FAILED_INTERNET or CONNECTION_FAILED_SSL_TLS when the internet check fails,
        /// SIMID_NOT_VALID on a 401 error and CONNECTION_WCS_ERROR when any exception reaches the
        /// outer catch.
        /// </summary>
        public enum WebconnectServiceResponse
        {
            OK,
            CONNECTION_FAILED_PROXY,
            CONNECTION_FAILED_INTERNET,
            CONNECTION_WCS_ERROR,
            NO_SIGNALR_TOKEN_URL,
            SIMID_NOT_VALID,
            CONNECTION_FAILED_SSL_TLS,
        }

        /// <summary>
        /// Result of the cloud ID lookup; on top of the values mirrored from the ME ID lookup,
        /// NO_CLOUD_ID is set for a null or empty cloud ID and NO_VALID_CLOUDID for a 401 error.
        /// </summary>
        public enum CloudConnectionStatus
        {
            OK,
            UN_KNOWN,
            USER_NOT_ACTIVATED,
            CONNECTION_FAILED_SSL_TLS,
            CONNECTION_FAILED_INTERNET,
            CONNECTION_FAILED_PROXY,
            NO_OST,
            NO_CLOUD_ID,
            NO_VALID_CLOUDID,
            CONNECTION_WCS_ERROR,
        }

        /// <summary>
        /// The Win32 call fills the buffer with the section's key=value lines. Each line ends in a
        /// zero byte and the list ends in an extra zero.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, int nSize, string lpFileName);

        /// <summary>
        /// Parses one INI section into a dictionary. Example: a buffer holding "ClientId=abc", a
        /// zero byte, "GraphqlURI=x", then zeros, trims and splits into two entries and gives keys
        /// ClientId and GraphqlURI. For an empty or missing section the split yields one empty
        /// string, IndexOf returns -1, Substring throws and the catch returns the empty dictionary.
        /// A duplicate key also throws inside Add, so only the entries before it are kept.
        /// </summary>
        public Dictionary<string, string> ReadConfigSection(string iniFilePath, string sectionName)
        {
            Dictionary<string, string> datas = new Dictionary<string, string>();
            byte[] buffer = new byte[4096];
            try
            {
                GetPrivateProfileSection(sectionName, buffer, 4096, iniFilePath);
                // Trimming the zero bytes first removes the list terminator and the unused tail of
                // the buffer, so that Split does not produce empty trailing entries.
                string[] tmp = Encoding.ASCII.GetString(buffer).Trim('\0').Split('\0');
                foreach (String entry in tmp)
                {
                    // Only the first '=' separates key from value, so "X=a=b" gives key X and
                    // value "a=b"; both parts are trimmed of spaces.
                    int index = entry.IndexOf('=');
                    datas.Add(entry.Substring(0, index).Trim(), entry.Substring(index + 1).Trim());
                }
            }
            catch (Exception e)
            {

            }
            return datas;
        }
        #endregion GlobalVariables

        /// <summary>
        /// Overwrites the proxy fields only when the CProxySettingOnline singleton holds entries
        /// and returns data. Otherwise the values from the constructor, or from an earlier refresh,
        /// stay in use.
        /// </summary>
        public void GetProxysettings()
        {
            CProxySettingOnline objproxySet = CProxySettingOnline.GetInstance();
            if (objproxySet.Count != 0)
            {
                CProxyData objProDate = objproxySet.GetData();
                if (objProDate != null)
                {
                    ProxyURL = objProDate.URL;
                    ProxyPort = objProDate.Port.ToString();
                    // Convert.ToBoolean accepts the stored value whether it is a bool, a number
                    // (non-zero is true) or a "True"/"False" string.
                    UseProxy = Convert.ToBoolean(objProDate.UseProxy);
                }
            }
        }
        /// <summary>
        /// The order of steps sets precedence: defaults from the field initializers, then either
        /// the shared dynamic values or the named mappings, then config-file entries. The last
        /// source to succeed wins for each value. Every exception is swallowed, so construction
        /// does not fail; a value that cannot be read keeps its earlier source's value.
        /// </summary>
        public WebConnectServiceHandler()
        {

            // Assigns the process-wide protocol setting to TLS 1.2 alone, before any request is
            // made, and this affects every later ServicePointManager connection in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            objRPSOnlineServiceHandler = new RPSOnlineServiceHandler();
            logInfo = CLogFileManager.GetInstance();

            // Initial proxy values; each lookup later refreshes them from CProxySettingOnline.
            ProxyData objProxy = objRPSOnlineServiceHandler.GetProxysettings();
            ProxyURL = objProxy.sProxyURL;
            ProxyPort = objProxy.sProxyPort;
            UseProxy = objProxy.bUseProxy;
            try
            {
                // The shared values are used only when all three are non-empty; a single empty one
                // sends all three through the memory-mapped path instead.
                if (string.IsNullOrEmpty(CredentialServiceHandler.dynamic_client_id) ||
                    string.IsNullOrEmpty(CredentialServiceHandler.dynamic_client_secret) ||
                    string.IsNullOrEmpty(CredentialServiceHandler.dynamic_azure_url))
                {
                    try
                    {
                        //Client ID
                        byte[] content = new byte[1 * 1024 * 1024]; //1MB
                        // OpenExisting throws when no process has created a mapping with this
                        // name, and the catch below then leaves all three values unchanged.
                        using (MemoryMappedFile _mmfClientID = MemoryMappedFile.OpenExisting("MMF_ClientID"))
                        {
                            using (MemoryMappedViewAccessor accessor = _mmfClientID.CreateViewAccessor())
                            {
                                // Reads from offset 54, the same offset at which
                                // CreateMemoryMappedFile writes its payload, into a 1 MB buffer.
                                accessor.ReadArray(54, content, 0, content.Length);
                            }
                        }
                        //Client Secret
                        byte[] content1 = new byte[1 * 1024 * 1024]; //1MB
                        using (MemoryMappedFile _mmfClientSecret = MemoryMappedFile.OpenExisting("MMF_ClientSecret"))
                        {
                            using (MemoryMappedViewAccessor accessor1 = _mmfClientSecret.CreateViewAccessor())
                            {
                                accessor1.ReadArray(54, content1, 0, content1.Length);
                            }
                        }

                        //Azure URL
                        byte[] content2 = new byte[1 * 1024 * 1024]; //1MB
                        using (MemoryMappedFile _mmfAzureURL = MemoryMappedFile.OpenExisting("MMF_AzureUrl"))
                        {
                            using (MemoryMappedViewAccessor accessor2 = _mmfAzureURL.CreateViewAccessor())
                            {
                                accessor2.ReadArray(54, content2, 0, content2.Length);
                            }
                        }


                        //convert the array into our message
                        string clientid = Encoding.UTF8.GetString(content).TrimEnd('\0');
                        string clientsecret = Encoding.UTF8.GetString(content1).TrimEnd('\0');
                        string azureurl = Encoding.UTF8.GetString(content2).TrimEnd('\0');

                        // The three fields are assigned only after all three reads succeed, so a
                        // failure in any read leaves every one of them at its earlier value. The
                        // TrimEnd calls above remove the zero padding, so the strings end where
                        // the written text ended.
                        client_id = clientid;
                        client_secret = clientsecret;
                        azure_url = azureurl;
                    }
                    catch (Exception e)
                    {

                    }
                }
                else
                {
                    client_id = CredentialServiceHandler.dynamic_client_id;
                    client_secret = CredentialServiceHandler.dynamic_client_secret;
                    azure_url = CredentialServiceHandler.dynamic_azure_url;
                }
                // Collects a ",Name" item for each config entry that fails, so one bad entry does
                // not stop the others from being applied.
                string status = string.Empty;
                m_oEncrypt = new CCrypt();
                // A missing file, or a section with no entries, skips the override step entirely.
                string config = CGlobalSettings.GetFolderValue(FolderType.INTERNAL) + @"\RPS-ConnectionStatus.cfg";
                    if (File.Exists(config))
                    {
                        Dictionary<string, string> Data = ReadConfigSection(config, "WebConnect");
                        if (Data.Count != 0)
                        {
                            try
                            {
                                // A value of "-" means "keep the current value". The ClientSecret
                                // and ClientId entries are stored encrypted and decrypted with
                                // CCrypt, while the URIs and the resource are taken as stored.
                                if (Data.ContainsKey("ClientSecret") && Data["ClientSecret"] != "-")
                                {
                                    client_secret = m_oEncrypt.DecryptString(Data["ClientSecret"]);
                                }
                            }
                            catch (Exception e)
                            {
                                // A decryption failure is only recorded here; client_secret keeps
                                // its earlier value and the remaining keys are still processed.
                                status += ",ClientSecret";
                            }
                            try
                            {
                                if (Data.ContainsKey("ClientId") && Data["ClientId"] != "-")
                                {
                                    client_id = m_oEncrypt.DecryptString(Data["ClientId"]);
                                }
                            }
                            catch (Exception e)
                            {
                                status += ",ClientId";
                            }
                            try
                            {
                                if (Data.ContainsKey("GraphqlURI") && Data["GraphqlURI"] != "-")
                                {
                                    graphql_url = Data["GraphqlURI"];
                                }
                            }
                            catch (Exception e)
                            {
                                status += ",GraphqlURI";
                            }
                            try
                            {
                                if (Data.ContainsKey("GraphqlResource") && Data["GraphqlResource"] != "-")
                                {
                                    graph_resource = Data["GraphqlResource"];
                                }
                            }
                            catch (Exception e)
                            {
                                status += ",GraphqlResource";
                            }
                            try
                            {
                                if (Data.ContainsKey("AzureSecurityURI") && Data["AzureSecurityURI"] != "-")
                                {
                                    azure_url = Data["AzureSecurityURI"];
                                }
                            }
                            catch (Exception e)
                            {
                                status += ",AzureSecurityURI";
                            }
                            //check the errors of clientsecret or clientId or graphql URI or graphql resource or AzureURI and display the status
                            if (!string.IsNullOrEmpty(status))
                            {
                                status = status.Remove(0, 2);
                                // The names of the failed keys are appended to the localized error
                                // text. The message is logged and shown in a modal box, so the
                                // constructor does not return until the user closes it.
                                string error = GlobalStrings.GetString(StringId.RACMGRERROR1) + status;
                                logInfo.WriteLog("CredentialServiceHandler", "CredentialServiceHandler", error);
                                System.Windows.Forms.MessageBox.Show(error, "RPos");
                            }
                        }
                    }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Builds a ProxyData from the current proxy fields and asks PingSVC whether the target,
        /// graphql_url with "api/graphql" appended, answers. It returns false when PingSVC says no
        /// or throws, logging the exception; entry and exit are always logged.
        /// </summary>
        public bool PingGraphApi()
        {
            bool canPing = false;
            logInfo.WriteLog("WebConnectServiceHandler","PingGraphApi", "Enter");
            try
            {

                ProxyData objProxy = new ProxyData();
                objProxy.sProxyURL = ProxyURL;
                objProxy.sProxyPort = ProxyPort;
                objProxy.bUseProxy = UseProxy;

                canPing = objRPSOnlineServiceHandler.PingSVC(objProxy, this.graphql_url+"api/graphql");
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "WebConnectServiceHandler", "PingGraphApi");
            }
            finally
            {
                logInfo.WriteLog("WebConnectServiceHandler", "PingGraphApi", "Exit");
            }
            return canPing;
        }


        /// <summary>
        /// Publishes the token in the named 1 MB mapping "MMF_SIGNALRUrl", or releases this
        /// instance's handle to it when the token is empty. It returns false when any step throws;
        /// for example, a null token makes GetBytes throw, and a token that does not fit after
        /// offset 54 makes a write throw.
        /// </summary>
        public bool CreateMemoryMappedFile(string SignalRToken)
        {
            try
            {
                if (SignalRToken != string.Empty)
                {
                    var varBytesInput = Encoding.ASCII.GetBytes(SignalRToken);
                    // mmf_signalR holds only this mapping; CreateMemoryMappedFileForCloud uses its
                    // own field. The mapping stays in use until an empty token disposes the field.
                    if (mmf_signalR == null)
                    {
                        // CreateOrOpen attaches to the mapping if another process already created
                        // it under this name, and creates it otherwise; the handle is then reused
                        // for later writes.
                        mmf_signalR = MemoryMappedFile.CreateOrOpen("MMF_SIGNALRUrl", 1 * 1024 * 1024);
                    }
                    using (MemoryMappedViewAccessor accessor = mmf_signalR.CreateViewAccessor())
                    {
                        // The token bytes start at offset 54, the same offset that readers such as
                        // the constructor read from.
                        accessor.WriteArray(54, varBytesInput, 0, varBytesInput.Length);
                        // Zero-fills everything after the token, so a shorter token never leaves
                        // bytes of a longer earlier one and readers that trim trailing zeros get
                        // exactly this token. Example: with a capacity of 1,048,576 bytes and a
                        // 100-byte token, bytes 54 to 153 hold the token and tail is 1,048,576 -
                        // 54 - 100 = 1,048,422 zeros starting at byte 154.
                        long tail = accessor.Capacity - 54 - varBytesInput.Length;
                        accessor.WriteArray(54 + varBytesInput.Length, new byte[tail], 0, (int)tail);
                    }
                }
                else
                {
                    if (mmf_signalR != null)
                    {
                        // Disposing the last open handle lets the named mapping disappear, so
                        // readers can no longer open it.
                        mmf_signalR.Dispose();
                        mmf_signalR = null;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the OST column of the first RPSManager row. It returns true only when the value is
        /// non-empty and longer than 256 characters; a missing table, row or column throws, is
        /// logged, and gives false.
        /// </summary>
        public bool IsOST()
        {
            try
            {
                string sOST = Convert.ToString(CDatabaseManager.GetInstance().GetDataTable(RAMV.DataBaseManager.TableType.RPSManager).Rows[0]["OST"]);
                if (!string.IsNullOrEmpty(sOST) && sOST.Length > 256)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "WebConnectServiceHandler", "IsOST");
                return false;
            }
        }

        //Runs the request in a BackgroundWorker and pumps messages while waiting, so the calling UI does not freeze
        public void GetSignalREndPointBgw(string MEID, ref String SignalRurl, ref WebconnectServiceResponse status)
        {
            try
            {
                // The worker reads sMEID, so it must be set before RunWorkerAsync starts the
                // worker.
                sMEID = MEID;
                m_bgw = new BackgroundWorker();
                // A new worker with fresh handlers is created on each call, so handlers from
                // earlier calls never fire for this one.
                m_bgw.DoWork += new DoWorkEventHandler(m_oWorker_DoWork);
                m_bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_oWorker_RunWorkerCompleted);
                m_bgw.RunWorkerAsync();
                // When called on a Windows Forms thread, the completion event is posted to this
                // thread's message queue; DoEvents processes it, which is what lets the flag
                // become true. While pumping, other UI events can also run, so callers must
                // tolerate re-entry.
                while (isBgwCompleted == false)
                {
                    Application.DoEvents();
                }
                isBgwCompleted = false;
                // The outputs are copied only after the worker finishes; if setup throws, the
                // exception is logged and the ref arguments keep the caller's values.
                SignalRurl = sSignalRUrl;
                status = wrStatus;
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "WebConnectServiceHandler", "GetSignalREndPointBgw");
            }
        }

        void m_oWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            isBgwCompleted = true;
        }

        /// <summary>
        /// Runs on a thread-pool thread. GetSignalREndPoint catches its own exceptions, so the
        /// outcome is carried in wrStatus rather than in the completion event's Error.
        /// </summary>
        void m_oWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            GetSignalREndPoint();
        }
        
        /// <summary>
        /// Can also be called directly and synchronously, after sMEID is set. The outcome is left
        /// in wrStatus and, on success, the URL in sSignalRUrl, with the connection token written
        /// to the "MMF_SIGNALRUrl" mapping.
        /// </summary>
        public void GetSignalREndPoint()
        {
            // Starts at OK so that a run with no failure reports success; every failing branch
            // overwrites it.
            wrStatus = WebconnectServiceResponse.OK;
            try
            {
                string query = string.Empty;
                string strToken = string.Empty;

                // Refreshes the proxy before the network test and ping, so settings changed since
                // construction take effect.
                GetProxysettings();
                bUseWebConnect = true;
                if (NetworkTest.CheckInternetavailability())
                {
                    string accesstoken = string.Empty;
                    
                    try
                    {
                        // In this lookup the access token is fetched before the ping; a failure is
                        // logged and rethrown, which ends in CONNECTION_WCS_ERROR.
                        accesstoken = objRPSOnlineServiceHandler.getAccessToken(graph_resource, client_id, client_secret, azure_url);
                        logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Token has been generated");
                    }
                    catch (Exception e)
                    {
                        logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Failed to generate access token");
                        throw e;
                    }
                    string simid = sMEID;
                    logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Retrieving SignalRWebConnect Url for SIMID " + simid);
                    if (PingGraphApi())
                    {
                        // The braces are doubled because the text goes through string.Format,
                        // which turns {{ and }} into single braces and replaces {0} with the ME
                        // ID. For an ME ID of "A1" the argument becomes meId: "A1".
                        string formatedquery = @"query getWebConnectByMeId {{
	        getWebConnectByMeId(meId: ""{0}"") {{
		        Id
		        MessagingConnectors {{
			        Type
			        Interval
			        SasTokenMessagingConnector {{
				        NegotiationEndpoint
				        ConnectionEndpoint
			        }} 
		        }}
	        }}
}}";
                        query = string.Format(formatedquery, simid);
                        var request = new GraphQLRequest
                        {
                            Query = query
                        };
                        try
                        {
                            // The reassigned query string, the request serialized as indented
                            // JSON, is used only in the log lines written when the service
                            // responds badly.
                            query = JObject.Parse(JsonConvert.SerializeObject(request, Formatting.None)).ToString();
                        }
                        catch (Exception e)
                        {
                            logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Failed to serialize graphql query");
                            throw e;
                        }


                        // A new client is created for each lookup and carries the bearer token
                        // from getAccessToken as its default Authorization header.
                        var graphQLClient = new GraphQLClient(graphql_url);
                        {
                            var headers = graphQLClient.DefaultRequestHeaders;
                            headers.Add("Authorization", "Bearer " + accesstoken);
                        }
                        // Result blocks the worker thread until the post completes; a failed task
                        // surfaces as an AggregateException, which the outer catch turns into
                        // CONNECTION_WCS_ERROR.
                        GraphQLResponse quertyresponse = graphQLClient.PostAsync(request).Result;
                        if (quertyresponse == null)
                        {
                            logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Query String to get SignalR URL: " + query);
                            logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Failed to get response from the web connect service");
                            throw new Exception();
                        }
                        if (quertyresponse.Errors != null)
                        {
                            logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Query String to get SignalR URL: " + query);
                            logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Got webconnect response with errors");
                            string errMsg = null;
                            // Every error is logged in turn. A message containing "401" sets
                            // SIMID_NOT_VALID and the loop continues, while any other message
                            // throws. Example: errors [401, 500] first set SIMID_NOT_VALID, then
                            // the second throws, so the result is CONNECTION_WCS_ERROR.
                            for (int i = 0; i < quertyresponse.Errors.Length; i++)
                            {
                                errMsg = quertyresponse.Errors[i].Message.ToString();
                                logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Error Message: " + errMsg);

                                //getWebconnectByMeId error 401: we have not provisined that SIMID received. it should be done in WebConnect
                                //authentication failed 401: something is wrong with my credentials. SignalR token may not be available
                                if (errMsg.Contains("401"))
                                {
                                    wrStatus = WebconnectServiceResponse.SIMID_NOT_VALID;
                                }
                                else
                                {
                                    throw new Exception();                                    
                                }
                            }
                        }
                        else
                        {
                            var data = quertyresponse.Data;
                            // The response data is serialized and parsed back into a JObject so
                            // that it can be walked by key. If any level of the path is missing or
                            // not an object, the indexing throws and the lookup reports
                            // CONNECTION_WCS_ERROR.
                            JObject getMeIdRespose= JObject.Parse(JsonConvert.SerializeObject(data, Formatting.None));
                            // ConnectionEndpoint is the value published in the memory-mapped file,
                            // while NegotiationEndpoint becomes the URL returned to the caller;
                            // both must be non-empty for success.
                            strToken = getMeIdRespose["getWebConnectByMeId"]["MessagingConnectors"]["SasTokenMessagingConnector"]["ConnectionEndpoint"].ToString();
                            sSignalRUrl = getMeIdRespose["getWebConnectByMeId"]["MessagingConnectors"]["SasTokenMessagingConnector"]["NegotiationEndpoint"].ToString();
                            if (strToken != string.Empty)
                            {
                                if (!string.IsNullOrEmpty(sSignalRUrl))
                                {
                                    logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Signal R URL:");
                                }
                                else
                                {
                                    logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Got response but the signalr URL is empty");
                                    throw new Exception();
                                }
                                
                                // A write failure is turned into an exception so that it reports
                                // CONNECTION_WCS_ERROR even though the URL was obtained.
                                if (CreateMemoryMappedFile(strToken))
                                {
                                    logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Token Updated in mefm");
                                }
                                else
                                {
                                    logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Token Write failed in mefm");
                                    throw new Exception();
                                }
                            }
                            else
                            {
                                logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Token Write failed in mefm");
                                throw new Exception();
                            }
                        }
                    }
                    else
                    {
                        // Any ping failure after a successful internet check is reported as a
                        // proxy failure.
                        logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Ping failed");
                        wrStatus = WebconnectServiceResponse.CONNECTION_FAILED_PROXY;
                    }
                }
                else
                {
                    // NetworkTest.OnlineServiceTLSDiffers tells a TLS protocol mismatch apart from
                    // a plain lack of internet access.
                    if (NetworkTest.OnlineServiceTLSDiffers)
                    {
                        wrStatus = WebconnectServiceResponse.CONNECTION_FAILED_SSL_TLS;
                        logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Graph API failed due to TLS security incompatibility issue. No Internet connection !!!");
                        return;
                    }
                    logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "No internet connection");
                    wrStatus = WebconnectServiceResponse.CONNECTION_FAILED_INTERNET;
                }
                return;
            }
            catch (Exception e)
            {
                // Every exception from the steps above ends here, so the caller always gets a
                // status value instead of an exception.
                logInfo.WriteExceptionLog(e, "WebConnectServiceHandler", "WebConnectServieceHandler");
                wrStatus = WebconnectServiceResponse.CONNECTION_WCS_ERROR;
                return;
            }
            finally
            {
                // Runs on every exit, including the early TLS return: it clears the in-progress
                // flag and resets the TLS flag so the next network check starts fresh.
                bUseWebConnect = false;
                NetworkTest.OnlineServiceTLSDiffers = false;
            }
        }


        /// <summary>
        /// Follows the same wait pattern as GetSignalREndPointBgw and uses the same isBgwCompleted
        /// and sSignalRUrl fields, so it must not overlap with an ME ID lookup on this instance.
        /// </summary>
        public void GetSignalREndPointForCloudBgw(string cloudID, ref String SignalRurl, ref CloudConnectionStatus status)
        {
            try
            {
                // sCloudID is public, and the worker reads it, so it is set here before the worker
                // starts.
                sCloudID = cloudID;
                m_CloudBgw = new BackgroundWorker();
                m_CloudBgw.DoWork += new DoWorkEventHandler(m_oWorker_DoWork_Cloud);
                m_CloudBgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_oWorker_RunWorkerCompleted_Cloud);
                m_CloudBgw.RunWorkerAsync();
                while (isBgwCompleted == false)
                {
                    Application.DoEvents();
                }
                isBgwCompleted = false;
                SignalRurl = sSignalRUrl;
                status = cloudConnectionStatus;
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "WebConnectServiceHandler", "GetSignalREndPointBgw");
            }
        }

        /// <summary>
        /// Mirrors GetSignalREndPoint for a cloud ID, with these differences: it rejects an empty
        /// ID up front, pings before fetching the token, leaves bUseWebConnect alone, and publishes
        /// the token in "MMF_SIGNALRUrlOST". The outcome is left in cloudConnectionStatus.
        /// </summary>
        public void GetSignalREndPointCloud()
        {
            cloudConnectionStatus = CloudConnectionStatus.OK;
            try
            {
                // Null and empty both return NO_CLOUD_ID before any network work; the finally
                // block still resets the TLS flag.
                if (string.IsNullOrEmpty(sCloudID))
                {
                    cloudConnectionStatus = CloudConnectionStatus.NO_CLOUD_ID;
                    return;
                }
                string query = string.Empty;
                string strToken = string.Empty;

                GetProxysettings();
                
                if (NetworkTest.CheckInternetavailability())
                {
                    logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Retrieving SignalRWebConnect Url for CloudID " + sCloudID);
                    // Unlike the ME ID lookup, the ping comes first, so no access token is
                    // requested when the service cannot be reached.
                    if (PingGraphApi())
                    {
                        string accesstoken = string.Empty;

                        try
                        {
                            accesstoken = objRPSOnlineServiceHandler.getAccessToken(graph_resource, client_id, client_secret, azure_url);
                            logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Token has been generated");
                        }
                        catch (Exception e)
                        {
                            logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Failed to generate access token");
                            throw e;
                        }

                        // The same doubled-brace format as the ME ID query, keyed by cloudId; the
                        // response root is therefore getWebConnectByCloudId.
                        string formatedquery = @"query {{
	    getWebConnectByCloudId(cloudId: ""{0}"") {{
		    Id
		    MessagingConnectors {{
			    Type
			    Interval
			    SasTokenMessagingConnector {{
				    NegotiationEndpoint
				    ConnectionEndpoint
			    }} 
		    }}
	}}
}}";
                        query = string.Format(formatedquery, sCloudID);
                        var request = new GraphQLRequest
                        {
                            Query = query
                        };
                        try
                        {
                            query = JObject.Parse(JsonConvert.SerializeObject(request, Formatting.None)).ToString();
                        }
                        catch (Exception e)
                        {
                            logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Failed to serialize graphql query");
                            throw e;
                        }


                        var graphQLClient = new GraphQLClient(graphql_url);
                        {
                            var headers = graphQLClient.DefaultRequestHeaders;
                            headers.Add("Authorization", "Bearer " + accesstoken);
                        }
                        GraphQLResponse quertyresponse = graphQLClient.PostAsync(request).Result;
                        if (quertyresponse == null)
                        {
                            logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Query String to get SignalR URL: " + query);
                            logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Failed to get response from the web connect service");
                            throw new Exception();
                        }
                        if (quertyresponse.Errors != null)
                        {
                            logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Query String to get SignalR URL: " + query);
                            logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Got webconnect response with errors");
                            string errMsg = null;
                            for (int i = 0; i < quertyresponse.Errors.Length; i++)
                            {
                                errMsg = quertyresponse.Errors[i].Message.ToString();
                                logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Error Message: " + errMsg);

                                //getWebconnectByCloudId error 401: CloudID is not valid.
                                //authentication failed 401: something is wrong with credentials
                                if (errMsg.Contains("401"))
                                {
                                    // A 401 here is reported as an invalid cloud ID, but a later
                                    // non-401 error in the same response still throws and
                                    // overrides it with CONNECTION_WCS_ERROR.
                                    cloudConnectionStatus = CloudConnectionStatus.NO_VALID_CLOUDID;
                                }
                                else
                                {
                                    throw new Exception();
                                }
                            }
                        }
                        else
                        {
                            var data = quertyresponse.Data;
                            JObject getCloudResponse = JObject.Parse(JsonConvert.SerializeObject(data, Formatting.None));
                            strToken = getCloudResponse["getWebConnectByCloudId"]["MessagingConnectors"]["SasTokenMessagingConnector"]["ConnectionEndpoint"].ToString();
                            sSignalRUrl = getCloudResponse["getWebConnectByCloudId"]["MessagingConnectors"]["SasTokenMessagingConnector"]["NegotiationEndpoint"].ToString();
                            if (strToken != string.Empty)
                            {
                                if (!string.IsNullOrEmpty(sSignalRUrl))
                                {
                                    logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Signal R URL:");
                                }
                                else
                                {
                                    logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Got response but the signalr URL is empty");
                                    throw new Exception();
                                }

                                // Writes to the separate cloud mapping, so a token published by an
                                // ME ID lookup is not overwritten.
                                if (CreateMemoryMappedFileForCloud(strToken))
                                {
                                    logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Token Updated in mefm");
                                }
                                else
                                {
                                    logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Token Write failed in mefm");
                                    throw new Exception();
                                }
                            }
                            else
                            {
                                logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Token Write failed in mefm");
                                throw new Exception();
                            }
                        }
                    }
                    else
                    {
                        logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Ping failed");
                        cloudConnectionStatus = CloudConnectionStatus.CONNECTION_FAILED_PROXY;
                    }
                }
                else
                {
                    if (NetworkTest.OnlineServiceTLSDiffers)
                    {
                        cloudConnectionStatus = CloudConnectionStatus.CONNECTION_FAILED_SSL_TLS;
                        logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "Graph API failed due to TLS security incompatibility issue. No Internet connection !!!");
                        return;
                    }
                    logInfo.WriteLog("WebConnectServiceHandler", "GetSignalREndPoint", "No internet connection");
                    cloudConnectionStatus = CloudConnectionStatus.CONNECTION_FAILED_INTERNET;
                }
                return;
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "WebConnectServiceHandler", "WebConnectServieceHandler");
                cloudConnectionStatus = CloudConnectionStatus.CONNECTION_WCS_ERROR;
                return;
            }
            finally
            {
                // Unlike the ME ID lookup, only the TLS flag is reset here, since this method
                // never sets bUseWebConnect.
                NetworkTest.OnlineServiceTLSDiffers = false;
            }
        }

        void m_oWorker_DoWork_Cloud(object sender, DoWorkEventArgs e)
        {
            GetSignalREndPointCloud();
        }

        void m_oWorker_RunWorkerCompleted_Cloud(object sender, RunWorkerCompletedEventArgs e)
        {
            isBgwCompleted = true;
        }

        /// <summary>
        /// Same layout and rules as CreateMemoryMappedFile: the token starts at offset 54, the rest
        /// is zero-filled, an empty token releases the handle, and any exception gives false. It
        /// uses its own name and field, so both tokens can be published at the same time.
        /// </summary>
        public bool CreateMemoryMappedFileForCloud(string SignalRToken)
        {
            try
            {
                if (SignalRToken != string.Empty)
                {
                    var varBytesInput = Encoding.ASCII.GetBytes(SignalRToken);
                    if (mmf_signalRCloud == null)
                    {
                        mmf_signalRCloud = MemoryMappedFile.CreateOrOpen("MMF_SIGNALRUrlOST", 1 * 1024 * 1024);
                    }
                    using (MemoryMappedViewAccessor accessor = mmf_signalRCloud.CreateViewAccessor())
                    {
                        accessor.WriteArray(54, varBytesInput, 0, varBytesInput.Length);
                        long tail = accessor.Capacity - 54 - varBytesInput.Length;
                        accessor.WriteArray(54 + varBytesInput.Length, new byte[tail], 0, (int)tail);
                    }
                }
                else
                {
                    if (mmf_signalRCloud != null)
                    {
                        mmf_signalRCloud.Dispose();
                        mmf_signalRCloud = null;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Stores the chosen cloud route in the data-client key under HKEY_LOCAL_MACHINE. If the
        /// key is missing, OpenSubKey returns null and the call below throws; a process without
        /// write access also throws. Either case is only logged.
        /// </summary>
        public void WriteCloudCommunicationWayToRegistry(bool bNewWebBridgeWay)
        {
            try
            {
                RegistryKey loKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Zentevik\\RPos-Data-Clients\\Enabler RPNAV DataClient", true);
                if (bNewWebBridgeWay)
                {
                    // SetValue stores a bool as its string form, "True" or "False", which
                    // ReadCloudCommunicationWayFromRegistry converts back with Convert.ToBoolean.
                    loKey.SetValue("UsingNewWebBridgeForCloud", true);
                }
                else
                {
                    loKey.SetValue("UsingNewWebBridgeForCloud", false);
                }
                loKey.Close();
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "WebConnectServiceHandler", "WriteCloudCommunicationWayToRegistry");
            }
        }

        /// <summary>
        /// Returns true only when the stored value converts to true. A missing value defaults to
        /// false, and a missing key or an unconvertible value throws, is logged and also gives
        /// false.
        /// </summary>
        public bool ReadCloudCommunicationWayFromRegistry()
        {
            try
            {
                RegistryKey loKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Zentevik\\RPos-Data-Clients\\Enabler RPNAV DataClient");
                bool bUsingNewWebBridgeForCloud = Convert.ToBoolean(loKey.GetValue("UsingNewWebBridgeForCloud", false));
                if (bUsingNewWebBridgeForCloud)
                {
                    return true;
                }
                return false; //WebConnect communication way
            }
            catch (Exception e)
            {
                logInfo.WriteExceptionLog(e, "WebConnectServiceHandler", "ReadCloudCommunicationWay");
                //default value: False
                return false; //WebConnect communication way
            }
        }

        /// <summary>
        /// Holds one panel's cellular connection data. PanelGUID must be set before
        /// GetPanelCellularData, which looks up the record by that key. Until loaded, the fields
        /// keep their defaults: empty strings, port 7700 and VPN off. The VPN server, user and
        /// password are set only through their properties.
        /// </summary>
        public class PanelCellularInformation
        {
            #region local variable
            private CDatabaseManager oDatabaseManager;
            private bool m_bUseVPN;
            private string m_sPnlGUID = string.Empty;
            private string m_sSIMID = string.Empty;
            private string m_sCellNumber = string.Empty;
            private string m_sIPAddress = string.Empty;
            private string m_connection_ID = string.Empty;

            private string m_sVpnServerName = string.Empty;
            private string m_sVpnUserName = string.Empty;
            private string m_sPassword = string.Empty;
            private int m_iPortNumber = 7700;
            #endregion

            #region constructor
            public PanelCellularInformation()
            {
                oDatabaseManager = CDatabaseManager.GetInstance();
            }
            #endregion

            #region private methods
            /// <summary>
            /// Copies only the first row, and only the columns that are not DBNull, so a null
            /// column leaves the field at its default or earlier value. No row leaves every field
            /// unchanged, and any exception reaches the caller.
            /// </summary>
            public void GetPanelCellularData()
            {
                try
                {
                    
                    // GetRecord returns an object; anything other than a DataTable makes the cast
                    // throw, and that exception also reaches the caller.
                    DataTable loDataTable = (DataTable)oDatabaseManager.GetRecord(RAMV.DataBaseManager.DataType.PanelCellularData, m_sPnlGUID);
                    if (loDataTable != null && loDataTable.Rows.Count > 0)
                    {
                        DataRow loDr = null;

                        loDr = loDataTable.Rows[0];
                        if (loDr != null)
                        {
                            if (loDr["SimMeId"] != DBNull.Value)
                            {
                                m_sSIMID = loDr["SimMeId"].ToString();
                            }
                            if (loDr["CellularNumber"] != DBNull.Value)
                            {
                                m_sCellNumber = loDr["CellularNumber"].ToString();
                            }
                            if (loDr["IPAddress"] != DBNull.Value)
                            {
                                m_sIPAddress = loDr["IPAddress"].ToString();
                            }
                            if (loDr["PortNumber"] != DBNull.Value)
                            {
                                // Convert.ToInt32 accepts numeric or numeric-string columns; any
                                // other value throws out of the method.
                                m_iPortNumber = Convert.ToInt32(loDr["PortNumber"]);
                            }
                            if (loDr["UseVPN"] != DBNull.Value)
                            {
                                m_bUseVPN = Convert.ToBoolean(loDr["UseVPN"]);
                            }
                            if (loDr["connection_ID"] != DBNull.Value)
                            {
                                m_connection_ID = loDr["connection_ID"].ToString();
                            }
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            #endregion

            #region properties
            public string PanelGUID
            {
                set
                {
                    m_sPnlGUID = value;
                }
                get
                {
                    return m_sPnlGUID;
                }
            }

            /// <summary>
            /// Backed by the same field that GetPanelCellularData fills from the SimMeId column.
            /// </summary>
            public string MEID
            {
                set
                {
                    m_sSIMID = value;
                }
                get
                {
                    return m_sSIMID;
                }
            }

            public string PhoneNumber
            {
                set
                {
                    m_sCellNumber = value;
                }
                get
                {
                    return m_sCellNumber;
                }
            }

            public string CellularIPAddress
            {
                set
                {
                    m_sIPAddress = value;
                }
                get
                {
                    return m_sIPAddress;

                }
            }

            /// <summary>
            /// Read-only; it changes only when GetPanelCellularData finds a non-null PortNumber,
            /// and otherwise stays 7700.
            /// </summary>
            public int CellularPort
            {
                get
                {
                    return m_iPortNumber;
                }
            }
            public bool UseVPN
            {
                set
                {
                    m_bUseVPN = value;
                }
                get
                {
                    return m_bUseVPN;
                }
            }

            public string ConnectionID
            {
                set
                {
                    m_connection_ID = value;
                }
                get
                {
                    return m_connection_ID;
                }
            }

            public string VPNServerName
            {
                set
                {
                    m_sVpnServerName = value;
                }
                get
                {
                    return m_sVpnServerName;

                }
            }

            public string VPNUserName
            {
                set
                {
                    m_sVpnUserName = value;
                }
                get
                {
                    return m_sVpnUserName;
                }
            }

            public string VPNPassword
            {
                set
                {
                    m_sPassword = value;
                }
                get
                {
                    return m_sPassword;
                }
            }
            #endregion
        }
    }
}
