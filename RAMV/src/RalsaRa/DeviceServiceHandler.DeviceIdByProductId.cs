/*
 * Looks up the device ID for a product by sending a SQL-style query on the DEVICEMODELS table to a
 * REST endpoint with a bearer token, then reading DeviceID from the JSON "results" object. Other
 * failures are logged and rethrown as RPSOnlineServiceException. An empty string is returned when
 * the status is not a success or the field is absent.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;
using RAMV;

namespace RalsaRa
{
    public partial class DeviceServiceHandler
    {
        /// <summary>
        /// Code to fetch DeviceID based on Product ID
        /// </summary>
        /// <param name="ProductID"> product ID </param>
        /// <returns>DeviceID</returns>
        private string GetDeviceIDByProductID(string ProductID)
        {
            logInfo.WriteLog(Level.INFO, "GetDeviceIDByProductID", "Entering function");
            String _sDeviceID = String.Empty;
            // Single quotes in the product ID are doubled so the value stays inside the string
            // literal, and null becomes empty. The whole query is then percent-escaped for the
            // URL, so O'Neil becomes 'O''Neil' before escaping.
            String DataURL = this.url + "/query?query=" + Uri.EscapeDataString("SELECT * FROM DEVICEMODELS where PRODUCTID = '" + (ProductID ?? String.Empty).Replace("'", "''") + "'");
            try
            {
                // Proxy settings are applied before both the token request and the query request
                // below.
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, String.Empty, String.Empty, String.Empty);
                string accessToken = string.Empty;
                accessToken = this.objRPSOnlineServiceHandler.getAccessToken(this.resource, this.client_id, this.client_secret, this.azure_url);
                HttpWebRequest _oHttpWebRequest = (HttpWebRequest)HttpWebRequest.Create(DataURL);
                _oHttpWebRequest.Method = Constants.WEB_METHOD;
                _oHttpWebRequest.ContentType = Constants.CONTENT_TYPE;
                _oHttpWebRequest.PreAuthenticate = true;
                _oHttpWebRequest.Headers.Add("Authorization", "Bearer " + accessToken);
                HttpWebResponse _oHttpWebResponse = (HttpWebResponse)_oHttpWebRequest.GetResponse();
                logInfo.WriteLog(Level.INFO, "GetDeviceIDByProductID", "WebResponse status is" + _oHttpWebResponse.StatusCode);
                // GetResponse throws a WebException for most error statuses, which the general
                // catch turns into a network error. A non-success status that does arrive here
                // leaves the ID empty.
                if (this.objRPSOnlineServiceHandler.IsWithinSuccessRange((int)_oHttpWebResponse.StatusCode))
                {
                    Encoding _oEncodingType = Encoding.GetEncoding(Constants.CHARACTER_SET);
                    StreamReader _oStreamReader = new StreamReader(_oHttpWebResponse.GetResponseStream(), _oEncodingType);
                    String _sResponse = String.Empty;
                    _sResponse = _oStreamReader.ReadToEnd();
                    if (!String.IsNullOrEmpty(_sResponse))
                    {
                        dynamic _IoTDataJson = JObject.Parse(_sResponse);
                        // "results" is read as a single object, not an array. If either key is
                        // missing, the result is an empty string.
                        _sDeviceID = (_IoTDataJson["results"] != null && _IoTDataJson["results"]["DeviceID"] != null) ? (string)_IoTDataJson["results"]["DeviceID"] : String.Empty;
                    }
                }
                _oHttpWebResponse.Close();
                logInfo.WriteLog(Level.INFO, "GetDeviceIDByProductID", "Device ID is" + _sDeviceID);
            }
            catch (RPSOnlineServiceException e)
            {
                // Service exceptions, such as those from the token call, pass through without
                // being logged or wrapped again.
                throw e;
            }
            catch (Exception _excException)
            {
                logInfo.WriteExceptionLog(_excException, Constants.DEVICE_MANAGER, Constants.LOG_METHOD);
                // The caller sees only a localized network error message.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(RIDNO.strEX_NETWORK_ERROR, RIDNO.NETWORK_ERROR_EN));
            }
            return _sDeviceID;
        }
    }
}
