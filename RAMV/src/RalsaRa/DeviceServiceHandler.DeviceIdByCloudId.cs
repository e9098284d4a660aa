/*
 * Looks up a device ID for a cloud ID by sending an authenticated GET to the device API at the
 * configured base URL. It first applies the proxy settings, then gets a bearer token from the
 * online service handler, then reads the JSON reply. Any failure is logged and surfaces as
 * RPSOnlineServiceException, so callers only see that exception type.
 */
using System;
using System.Linq;
using System.Text;


using System.IO;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using RAMV;




namespace RalsaRa
{
    public partial class DeviceServiceHandler
    {
        #region Private_Methods

        private string GetDeviceIDByCloudID(string CloudID)
        {
            logInfo.WriteLog(RPSConstants.Stage_Device_APIOperation, RPSConstants.Device_Operation_Initizalize, RPSConstants.Operation_Device_GetDeviceIDByCloudID);
            string deviceId = string.Empty;
            // The cloudId query value is appended exactly as passed, without URL escaping.
            string requestURI = url + "/api/devices?cloudId=" + CloudID;

            try
            {
                // Proxy settings are applied before either network call in this method, the token
                // request and the device GET.
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, string.Empty, string.Empty, string.Empty);
                string accessToken = string.Empty;

                //This is for USSO
                accessToken = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestURI);
                request.Method = "GET";
                request.ContentType = "application/json";
                request.PreAuthenticate = true;
                // The token from the online service handler goes in as a Bearer Authorization
                // header.
                request.Headers.Add("Authorization", "Bearer " + accessToken);

                HttpWebResponse response1 = (HttpWebResponse)request.GetResponse();
                Encoding enc = System.Text.Encoding.GetEncoding("utf-8");
                StreamReader responseStream1 = new StreamReader(response1.GetResponseStream(), enc);
                logInfo.WriteLog(RPSConstants.Stage_Device_APIOperation, RPSConstants.Device_Operation_InProgress, "Get Device ID by Cloud ID Status =>" + response1.StatusCode.ToString());

                // The body is read only when the status passes this range check; otherwise
                // deviceId stays empty.
                if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)response1.StatusCode))
                {
                    string result1 = string.Empty;

                    result1 = responseStream1.ReadToEnd();

                    //// parse the device ID from response received
                    if (!string.IsNullOrEmpty(result1))
                    {
                        dynamic obj = JObject.Parse(result1);
                        // For a reply such as {"items":{"deviceId":"D7"}} this yields "D7"; if
                        // "items" or its "deviceId" is absent, it yields an empty string.
                        string tmp0 = (obj["items"] != null && obj["items"]["deviceId"] != null) ? (string)obj["items"]["deviceId"] : string.Empty;

                        deviceId = tmp0;
                    }
                }
                response1.Close();
                logInfo.WriteLog(RPSConstants.Stage_Device_APIOperation, RPSConstants.Device_Operation_InProgress, "Get Device ID by Cloud ID DeviceID =>" + deviceId);

            }
            catch (RPSOnlineServiceException Ex)
            {
                // An RPSOnlineServiceException passes through without being logged or wrapped
                // again.
                throw Ex;
            }
            catch (Exception ex)
            {

                logInfo.WriteExceptionLog(ex, RPSConstants.Stage_Device_APIOperation, RPSConstants.Device_Operation_InProgress);
                // Any other error is logged first, then wrapped with the localized failure message
                // and kept as the inner exception.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(RPSConstants.Failed, RPSConstants.Operation_Device_GetDeviceIDByCloudID), ex);
            }
            // An empty string means the status check failed, the body was empty or the ID field
            // was missing.
            return deviceId;
        }


        #endregion Private_Methods





    }
}
