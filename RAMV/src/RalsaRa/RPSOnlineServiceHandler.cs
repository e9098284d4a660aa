/*
 * Provides HTTP and local helpers for an online service: it reads an upload-permission flag from
 * the database, checks that the service's devices endpoint answers through the configured proxy,
 * obtains an OAuth client-credentials access token, and reads a token from named shared memory.
 * GetProxysettings builds the ProxyData that PingSVC takes. PingSVC and getAccessToken both judge
 * responses with IsWithinSuccessRange. The constructor sets the TLS protocol for the whole
 * process, so it affects every later web request, not only those made here.
 */
using System;
using System.Data;
using System.Text;
using RAMV;
using System.Net;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace RalsaRa
{
    /// <summary>
    /// Plain property bag for a device's cloud status; dates and IDs are kept as strings, so
    /// nothing here parses or checks them.
    /// </summary>
    public class WebbridgeCloudStatus
    {
        public string onlineStatus { get; set; }
        public string createDate { get; set; }
        public string updateDate { get; set; }
        public string deviceID { get; set; }
        public string sapCompanyID { get; set; }
        public string groupId { get; set; }
        public string companyId { get; set; }
        public string serviceId { get; set; }
        public string licenseExpDate { get; set; }
        // The panel's wiring activation, micro-emissions limit and country (the template view's cloud details).
        public bool isWiringActivated { get; set; }
        public bool isMicroemissionsLimit { get; set; }
        public int countryCode { get; set; }
    }

    /// <summary>
    /// Class for handling Post, Get Opration
    /// </summary>
    class RPSOnlineServiceHandler
    {

       
        /// <summary>
        /// Both fields come from singletons fetched in the constructor, so every handler instance
        /// shares the same resource and log managers.
        /// </summary>
        private RAMV.CResourceManger m_oResourceManger;
        private CLogFileManager logInfo;

        /// <summary>
        /// Constructor 
        /// </summary>
        public RPSOnlineServiceHandler()
        {
            logInfo = CLogFileManager.GetInstance();
            m_oResourceManger = CResourceManger.GetInstance();
            // ServicePointManager.SecurityProtocol is global, so constructing any handler switches
            // all later WebRequest calls in the process to TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }
        /// <summary>
        /// Returns false on any failure, including an empty RPSManager table, where Rows[0] throws
        /// and the catch turns that into false.
        /// </summary>
        public bool GetAllowRPSUploadPanelInfoFlag()
        {
            try
            {
                DataTable dtRPSManager = CDatabaseManager.GetInstance().GetDataTable(TableType.RPSManager);
                RAMV.DataStorage.RPSManager rpsManagerData = RAMV.DataStorage.RPSManager.GetInstance();
                // Only the first row is loaded; any further rows are ignored.
                rpsManagerData.LoadData(dtRPSManager.Rows[0]);
                return rpsManagerData.AllowRPSUploadPanelInfo;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, "RPS", "GetAllowRPSUploadPanelInfoFlag");
                return false;
            }
        }
        /// <summary>
        /// Returns true for a 2xx status and false for any other status that arrives as a response.
        /// Any exception other than RPSOnlineServiceException is logged and wrapped in one with a
        /// localized "unreachable" message. HttpWebRequest throws WebException for many error
        /// statuses, so those reach the caller as that wrapped exception rather than as false.
        /// </summary>
        public bool PingSVC(ProxyData proxySetttings, string url)
        {
            string connUrl = url + "/api/v1/devices";
            try
            {
                // The proxy is configured before the request is created so that the request uses
                // these settings.
                NetworkTest.SetUpProxy(proxySetttings.bUseProxy,
                    proxySetttings.sProxyURL,
                    proxySetttings.sProxyPort,
                    true,
                    string.Empty,
                    string.Empty,
                    string.Empty);
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(connUrl);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json";
                using (HttpWebResponse oHttpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    HttpStatusCode statusCode = oHttpWebResponse.StatusCode;
                    logInfo.WriteLog("RPS", "PingSVC", "Response is " + statusCode.ToString());
                    if(IsWithinSuccessRange((int)statusCode))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (RPSOnlineServiceException ex)
            {
                // Already-wrapped errors are passed through so they are not wrapped a second time
                // by the general catch below.
                throw ex;
            }
            catch (Exception ex) {
                logInfo.WriteExceptionLog(ex, "RPS", "PingSVC");
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString("STID_REMOTE_SERVICE_UNREACHABLE", "GID_RPS_CLOUD"), ex);
            }
        }

        /// <summary>
        /// When no online proxy setting is stored, or GetData returns null, the defaults are
        /// returned: null URL and port, with bUseProxy false.
        /// </summary>
        public ProxyData GetProxysettings()
        {
            ProxyData proxySettings = new ProxyData();
            CProxySettingOnline oProxySettingOnline = CProxySettingOnline.GetInstance();
            if (oProxySettingOnline.Count != 0)
            {
                CProxyData oProxySetting = oProxySettingOnline.GetData();
                if (oProxySetting != null)
                {
                    proxySettings.sProxyURL = oProxySetting.URL;
                    // The port is turned into a string because ProxyData keeps it as text.
                    proxySettings.sProxyPort = (oProxySetting.Port).ToString();
                    proxySettings.bUseProxy = Convert.ToBoolean(oProxySetting.UseProxy);
                }
            }
            return proxySettings;
        }
        /// <summary>
        /// Posts a form-encoded client-credentials request and returns the "access_token" field of
        /// the JSON reply. A non-2xx status or an empty body leaves the result empty; any exception
        /// is logged and also yields the empty string.
        /// </summary>
        public string getAccessToken(string resource, string client_id, string client_secret, string azure_url)
        {
            string accessToken = string.Empty;
            try
            {
                string reqParams = "grant_type=client_credentials";
                // client_id and client_secret are escaped below, but resource is appended exactly
                // as passed.
                reqParams = reqParams + "&resource=" + resource; 
                reqParams = reqParams + "&client_id=" + Uri.EscapeDataString(client_id);
                reqParams = reqParams + "&client_secret=" + Uri.EscapeDataString(client_secret); ;
                byte[] byteArray = Encoding.ASCII.GetBytes(reqParams);

                var httpWebRequest = (HttpWebRequest)WebRequest.Create(azure_url);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                // ContentLength has to be set before GetRequestStream is called; the body is then
                // written and the stream closed before the response is read.
                httpWebRequest.ContentLength = byteArray.Length;
                using (Stream dataStream = httpWebRequest.GetRequestStream())
                {
                    // Write the data to the request stream.
                    dataStream.Write(byteArray, 0, byteArray.Length);
                }
                using (HttpWebResponse oHttpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    if (IsWithinSuccessRange((int)oHttpWebResponse.StatusCode))
                    {
                        Encoding encodeType = Encoding.GetEncoding("utf-8");
                        StreamReader readStreamReader = new StreamReader(oHttpWebResponse.GetResponseStream(), encodeType);
                        string sReturnJsonString = string.Empty;
                        sReturnJsonString = readStreamReader.ReadToEnd();
                        if (!string.IsNullOrEmpty(sReturnJsonString))
                        {
                            JObject joResponse = JObject.Parse(sReturnJsonString);
                            accessToken = joResponse == null ? string.Empty : (string)((joResponse)["access_token"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, "RPS", "getAccessToken");
            }
            return accessToken;
        }
        /// <summary>
        /// Inclusive bounds: 200 and 299 count as success, 199 and 300 do not.
        /// </summary>
        public bool IsWithinSuccessRange(int statusCode)
        {
            if (statusCode >= 200 && statusCode <= 299)
            {
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// Opens the existing memory map, reads up to 1 MiB starting at byte offset 54, and decodes
        /// it as UTF-8. Returns null if the map does not exist or any read fails.
        /// </summary>
        public string ReadCiamToken()
        {
            try
            {
                byte[] buffer = new byte[1024 * 1024];
                using (var sharedMemory = MemoryMappedFile.OpenExisting("Telematics_SharedMemory"))
                using (var accessor = sharedMemory.CreateViewAccessor())
                {
                    // ReadArray may fill less than the whole buffer when the view is smaller, and
                    // the unfilled bytes stay zero.
                    accessor.ReadArray(54, buffer, 0, buffer.Length);
                }
                // Only trailing NULs are removed, e.g. "abc" followed by zero bytes gives "abc".
                return System.Text.Encoding.UTF8.GetString(buffer).TrimEnd('\0');
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, "NC", "ReadCiamToken");
                return null;

            }
        }
    }
    /// <summary>
    /// Mutable holder of proxy settings, filled by GetProxysettings and read by PingSVC; the port
    /// is kept as a string.
    /// </summary>
    class ProxyData
    {
        private string sProxyURL_;
        private string sProxyPort_;
        private bool bUseProxy_;
        public string sProxyURL
        {
            get { return sProxyURL_; }
            set { sProxyURL_ = value; }
        }
        public string sProxyPort
        {
            get { return sProxyPort_; }
            set { sProxyPort_ = value; }
        }
        public bool bUseProxy
        {
            get { return bUseProxy_; }
            set { bUseProxy_ = value; }
        }
    }
}
