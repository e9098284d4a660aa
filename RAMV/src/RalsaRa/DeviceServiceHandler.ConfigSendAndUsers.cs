/*
 * Builds JSON payloads for device service calls, pushes panel metadata to the online service
 * during a config send, and removes or lists a device's mobile users over HTTP. The two push
 * methods share one flow: collect device info, check internet access, look up an existing device
 * ID, then either run ping/invite and publish (no ID) or run ping/invite and update (ID found). An
 * empty string means success, a message string means a handled failure, and null means ping/invite
 * failed for an unregistered device after a message box was shown. Both user methods fetch an
 * access token per call and send it together with the caller's CIAM token; m_DeviceID and
 * m_sServiceInput are shared instance state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel;
using RAMV;
using RAMV.GlobalSettings;
using RAMV.UTIL;

namespace RalsaRa
{
    /// <summary>
    /// Service Handler for invoking online services related to Device Management such as Register and Deregister Device, 
    /// Register/Deregister IP Connection Info, Add/Edit/Remove Mobile Users, Get Mobile Users
    /// </summary>
    public partial class DeviceServiceHandler
    {
        #region Private Functions

        /// <summary>
        /// Function that sets JSON input format
        /// </summary>
        /// <returns></returns>
        private String DeviceServiceInputData(panelConnectorUpdate InputData, Boolean AllowRPSUploadPanelInfoFlag)
        {
            // Stays empty on any failure, so callers can treat an empty result as "no payload
            // could be built".
            String DeviceServiceInput = String.Empty;
            try
            {
                // With camel-case names, the property names removed below must match this casing,
                // or Property returns null.
                var jsonSerializerSettings = new JsonSerializerSettings
                {
                    ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver()
                };

                // Serializing and re-parsing into a JObject lets optional properties be dropped by
                // name before the final text is produced.
                DeviceServiceInput = JsonConvert.SerializeObject(InputData, jsonSerializerSettings);
                JObject jsonObject = JObject.Parse(DeviceServiceInput);
                
                //Remove incomplete or empty fileds from payload
                if (string.IsNullOrEmpty(InputData.panelName) & AllowRPSUploadPanelInfoFlag)
                {
                    // Panel name is dropped only when it is empty and the flag is set; with the
                    // flag false an empty name stays in the payload. If the named property is
                    // absent, Property returns null and Remove throws, which the catch turns into
                    // an empty result.
                    jsonObject.Property(RPSOnlineServiceConstants.PANEL_NAME).Remove();
                }
                // A null customer object throws here and yields an empty result through the catch,
                // as does a null passcodes object further down.
                if (string.IsNullOrEmpty(InputData.customer.CustomerId))
                {
                    jsonObject.Property(RPSOnlineServiceConstants.CUSTOMER_ID).Remove();
                }
                if (InputData.connections == null)
                {
                    // Unlike panel name, direct IP connection and panel data, a null connections
                    // list is removed whatever the flag says.
                    jsonObject.Property(RPSOnlineServiceConstants.CONNECTIONITEMS).Remove();
                }
                // Removed only when missing and the flag is set, so with the flag false a null
                // value is serialized as JSON null.
                if (InputData.directIpConnection == null & AllowRPSUploadPanelInfoFlag)
                {
                    jsonObject.Property(RPSOnlineServiceConstants.DIRECTIPCONNECTION).Remove();
                }
                if (InputData.panelData == null & AllowRPSUploadPanelInfoFlag)
                {
                    jsonObject.Property(RPSOnlineServiceConstants.PANELDATA).Remove();
                }
                // Only the remote app passcode entry is stripped; the rest of the passcodes object
                // stays in the payload.
                if (string.IsNullOrEmpty(InputData.passcodes.RemoteApp))
                {
                    jsonObject.Property(RPSOnlineServiceConstants.PASSCODES_remoteapp).Remove();
                }
                // JObject.ToString writes indented JSON, so the returned text is formatted, not
                // compact.
                DeviceServiceInput = jsonObject.ToString();
            }
            catch (Exception ex)
            {
                // Any serialization or removal failure is logged and reported only as an empty
                // string, never thrown.
                logInfo.WriteExceptionLog(ex, CGlobalSettings.BlankString, RPSOnlineServiceConstants.RPSONLINESERVICE_EXCEPTION);
                DeviceServiceInput = string.Empty;
            }
            return DeviceServiceInput;
        }
        #endregion


        /// <summary>
        /// Prepare and publish device and panel info through Azure B2B by calling Ping/invite API
        /// </summary>
        /// <returns></returns>
        public String UpgradePanelMetaDataDuringConfigSend()
        {
            // Empty means success; every handled failure replaces it with a localized or exception
            // message.
            String sReturnValue = String.Empty;

            try
            {
                // Collect all Customer and Device info; to be sent in this service
                DeviceInfo();

                // With no internet, returns the localized LAN/WAN failure message without
                // contacting the service.
                if (!NetworkTest.CheckInternetavailability())
                {
                    logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.UPLODREFSETTING_METHOD_CALLER, RPSOnlineServiceConstants.NONETWORK);
                    return sReturnValue = m_oResourceManger.GetResourceString(RPSConstants.XGR_COMM_LAN_WAN_FAILURE_TITLE, RPSConstants.XGR_COMM_COMMUNICATION_FAILURE_AFFIRMATION_MESSAGE);
                }

                // An empty ID after the lookup selects the registration branch below.
                String tempDeviceID = String.Empty;
                //Check if panel is already registered or not
                try
                {
                    //Try to get the deviceid from the service
                    tempDeviceID = DeviceIDInfo();
                }
                catch (RPSOnlineServiceException ex)
                {
                    logInfo.WriteExceptionLog(ex, RPSOnlineServiceConstants.UPLODREFSETTING_METHOD_CALLER, RPSOnlineServiceConstants.PING_INVITE_ERROR);

                    // The lookup's message is kept. If the inner message carries the ping/invite
                    // marker, the method returns at once with the marker stripped. Otherwise it
                    // falls through with an empty ID and registers, and this message stays as the
                    // return value even when registration succeeds.
                    sReturnValue = ex.Message;
                    if (ex.InnerException != null && ex.InnerException.Message.Contains(RPSOnlineServiceConstants.PING_INVITE_ERROR))
                    {
                        sReturnValue = sReturnValue + Environment.NewLine + (ex.InnerException.Message).Replace(RPSOnlineServiceConstants.PING_INVITE_ERROR, CGlobalSettings.BlankString);
                        return sReturnValue;
                    }
                }

                // publish reference data if any
                {
                    // Device not yet known to the service: ping/invite first, then publish the
                    // full device info.
                    if (string.IsNullOrEmpty(tempDeviceID))
                    {
                        try
                        {
                            logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.UPLODREFSETTING_METHOD_CALLER, "Device doesnt have a GUID. Registering device first");
                            // A failed ping/invite here shows a message box and returns null
                            // rather than a message string, so callers must handle null
                            // separately.
                            if (!PingInviteGraphqlApi())
                            {
                                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.UPLODREFSETTING_METHOD_CALLER, RPSOnlineServiceConstants.PING_INVITE_FAILED_ERROR);
                                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.UTIL.UtilConstants.QP_XGR_GRAPH_API_PING_INVITE_SERVICE_ERROR_TITLE, RPSOnlineServiceConstants.PING_INVITE_FAILED_ERROR), CGlobalSettings.ApplicationName);
                                return null;
                            }

                            // The publish call is expected to set m_DeviceID; an empty value
                            // afterwards means registration produced no ID.
                            PublishDeviceInfoByGraphApi();
                            tempDeviceID = m_DeviceID;
                            if (string.IsNullOrEmpty(tempDeviceID))
                            {
                                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.UPLODREFSETTING_METHOD_CALLER, RPSOnlineServiceConstants.PING_INVITE_ERROR);

                                return sReturnValue = m_oResourceManger.GetResourceString(RPSConstants.DRSVRDEVDTLS_ERR_CPMMUNICATION_INTERRUPT_HEADERMSG, RPSConstants.DRSVRDEVDTLS_ERR_COMMUNICATION_INTERRUPTED_MSG);
                            }
                        }
                        catch (Exception exp)
                        {
                            // Any exception during registration, not just service exceptions,
                            // becomes the generic communication-interrupted message.
                            logInfo.WriteExceptionLog(exp, CGlobalSettings.BlankString, RPSOnlineServiceConstants.UPLODREFSETTING_METHOD_CALLER);
                            return sReturnValue = m_oResourceManger.GetResourceString(RPSConstants.DRSVRDEVDTLS_ERR_CPMMUNICATION_INTERRUPT_HEADERMSG, RPSConstants.DRSVRDEVDTLS_ERR_COMMUNICATION_INTERRUPTED_MSG);

                        }
                    }
                    else
                    {
                        // update reference data
                        try
                        {
                            // Already registered: ping/invite runs again before the update, and
                            // its failure returns a message instead of showing a box.
                            if (!PingInviteGraphqlApi())
                            {
                                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.UPLODREFSETTING_METHOD_CALLER, RPSOnlineServiceConstants.PING_INVITE_FAILED_ERROR);
                                return sReturnValue = m_oResourceManger.GetResourceString(RAMV.UTIL.UtilConstants.QP_XGR_GRAPH_API_PING_INVITE_SERVICE_ERROR_TITLE, RPSOnlineServiceConstants.PING_INVITE_FAILED_ERROR);
                            }

                            UpdateDeviceInfoByGraphApi();
                        }
                        catch (RPSOnlineServiceException exp)
                        {
                            // Only service exceptions are caught here; any other exception from
                            // the update reaches the outer catch and returns its raw message.
                            logInfo.WriteExceptionLog(exp, RPSOnlineServiceConstants.UPDATEREFERENCEDATA_METHOD_CALLER, RPSOnlineServiceConstants.UPLODREFSETTING_METHOD_CALLER);

                            sReturnValue = exp.Message;
                            if (exp.InnerException != null)
                            {
                                // Unlike the lookup handler, the inner message is appended whether
                                // or not it contains the marker, with any marker text removed.
                                sReturnValue = sReturnValue + Environment.NewLine + (exp.InnerException.Message).Replace(RPSOnlineServiceConstants.PING_INVITE_ERROR, CGlobalSettings.BlankString);
                            }

                            return sReturnValue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Last-resort handler: the raw exception text becomes the return value.
                logInfo.WriteExceptionLog(ex, RPSOnlineServiceConstants.PUBLISHCUSTOMERDEVICEDETAILS_METHOD_CALLER, RPSOnlineServiceConstants.UPLODREFSETTING_METHOD_CALLER);
                return sReturnValue = ex.Message;
            }

            return sReturnValue;
        }

        #region Users
        /// <summary>
        /// Deleting a mobile user
        /// </summary>
        /// <param name="request"></param>
        /// <param name="DeviceID"></param>
        /// <param name="CiamToken"></param>
        /// <returns></returns>
        public Boolean RemoveMobileUser(RemoveRequestData request, String DeviceID, String CiamToken)
        {
            Boolean bReturnValue = false;
            // Cleared first so a failure log never shows the previous request's payload.
            m_sServiceInput = string.Empty;
            // Declared outside the try so the finally block can close it on every path.
            HttpWebResponse httpWebResponse = null;//To Read response from api
            try
            {
                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.REMOVEMOBILEUSER_METHOD_CALLER, RPSOnlineServiceConstants.RPSSERVCICE_METHOD_START);

                // URL is base URL + mobile-user path + DeviceID + config key constant + a fresh
                // GUID, so no two calls use the same URL.
                string requrl = url + RPSOnlineServiceConstants.b2bMU_API_URL + DeviceID + RPSOnlineServiceConstants.b2bConfig_APIKey + Guid.NewGuid();

                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.REMOVEMOBILEUSER_METHOD_CALLER, RPSOnlineServiceConstants.URI_PARAMETER + requrl);

                // The proxy is set before the token request and the call so both go through the
                // same settings.
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort);

                String AccessToken = string.Empty;
                // A new access token is requested on every call; nothing is cached here.
                AccessToken = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);

                //Invoke service

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(requrl);
                // A DELETE that carries a JSON body; the body is written through GetRequestStream
                // below.
                httpWebRequest.Method = RPSOnlineServiceConstants.httpWebRequest_DELETE;
                httpWebRequest.ContentType = RPSOnlineServiceConstants.httpWebRequest_Contenttype;
                httpWebRequest.PreAuthenticate = true;
                // Two credentials are sent: the caller's CIAM token and the service access token
                // behind a fixed header prefix.
                httpWebRequest.Headers.Add(RPSOnlineServiceConstants.GRAPHQL_CIAMKEY, CiamToken); //CIAM Token
                httpWebRequest.Headers.Add(RPSOnlineServiceConstants.httpWebRequest_haederkey, RPSOnlineServiceConstants.httpWebRequest_haedervalue + AccessToken);
                // The writer must be disposed, closing the request stream, before GetResponse
                // sends the request.
                using (StreamWriter requestWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    string serializedata = JsonConvert.SerializeObject(request, Newtonsoft.Json.Formatting.None);
                    // Kept so the catch blocks and the non-success branch can log the exact
                    // payload sent.
                    m_sServiceInput = serializedata.ToString();
                    requestWriter.Write(serializedata);
                }

                // HttpWebRequest throws a WebException for error statuses, so those reach the
                // general catch and are wrapped, not returned as false.
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.REMOVEMOBILEUSER_METHOD_CALLER, RPSOnlineServiceConstants.RESPONSE_STATUS_CODE + httpWebResponse.StatusCode.ToString());

                // Success is judged by the shared range check, not by one specific status code.
                if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)httpWebResponse.StatusCode))
                {
                    logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.REMOVEMOBILEUSER_METHOD_CALLER, RPSOnlineServiceConstants.RESPONSE_STATUS_DELETE);
                    bReturnValue = true;
                }
                else
                {
                    // A status that did not throw but is outside the success range is logged with
                    // the payload and yields false.
                    logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.REMOVEMOBILEUSER_METHOD_CALLER, RPSOnlineServiceConstants.ONLINE_SERVICE_INPUT + m_sServiceInput);
                }

                return bReturnValue;
            }
            catch (RPSOnlineServiceException ex)
            {
                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.REMOVEMOBILEUSER_METHOD_CALLER, RPSOnlineServiceConstants.ONLINE_SERVICE_INPUT + m_sServiceInput);

                // Service exceptions pass straight to the caller after the payload is logged.
                throw ex;
            }
            catch (Exception ex)
            {
                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.REMOVEMOBILEUSER_METHOD_CALLER, RPSOnlineServiceConstants.ONLINE_SERVICE_INPUT + m_sServiceInput);
                logInfo.WriteExceptionLog(ex, CGlobalSettings.BlankString, RPSOnlineServiceConstants.REMOVEMOBILEUSER_METHOD_CALLER);

                // Any other failure, including HTTP errors from GetResponse, is wrapped with a
                // localized remove-user message and kept as the inner exception.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(RPSConstants.XGR_REMOVE_USER_DELETE, RPSConstants.RPSONLINE_SERVICE_UNKNOWN_ERROR), ex);
            }
            finally
            {
                if (httpWebResponse != null)
                {

                    // Closes the response whenever one was obtained, on success and failure paths
                    // alike.
                    httpWebResponse.Close();
                }
                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.REMOVEMOBILEUSER_METHOD_CALLER, RPSOnlineServiceConstants.RPSSERVICE_METHOD_END);
            }
        }


        /// <summary>
        /// Function that is get Mobile Users
        /// </summary>
        /// <returns>Returns the list of mobile users of the device</returns>
        public BindingList<MobileUser> GetMobileUsers(String deviceId, String ciamToken)
        {
            try
            {
                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.GETMOBILEUSER_METHOD_CALLER, RPSOnlineServiceConstants.RPSSERVCICE_METHOD_START);

                // Returned unchanged, as an empty list, when the status is outside the success
                // range or the response carries no data.
                BindingList<MobileUser> objlist = new BindingList<MobileUser>();
                // Same base and path as the delete, but with the get-users key constant and no
                // GUID.
                String URL = url + RPSOnlineServiceConstants.b2bMU_API_URL + deviceId + RPSOnlineServiceConstants.b2bMU_Getmobile_APIKey;

                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.GETMOBILEUSER_METHOD_CALLER, RPSOnlineServiceConstants.URI_PARAMETER + URL);
                String AccessToken = string.Empty;
                AccessToken = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);

                //invoke service
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(URL);
                httpWebRequest.Method = RPSOnlineServiceConstants.httpWebRequest_GET;
                httpWebRequest.ContentType = RPSOnlineServiceConstants.httpWebRequest_Contenttype;
                httpWebRequest.PreAuthenticate = true;
                httpWebRequest.Headers.Add(RPSOnlineServiceConstants.GRAPHQL_CIAMKEY, ciamToken); //CIAM Token
                httpWebRequest.Headers.Add(RPSOnlineServiceConstants.httpWebRequest_haederkey, RPSOnlineServiceConstants.httpWebRequest_haedervalue + AccessToken);
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                HttpStatusCode httpStatusCode = httpWebResponse.StatusCode;

                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.GETMOBILEUSER_METHOD_CALLER, RPSOnlineServiceConstants.RESPONSE_STATUS_CODE + httpWebResponse.StatusCode.ToString());

                MobileUsersList mobileUsersList = new MobileUsersList();


                // A non-success status that did not throw returns the empty list rather than
                // raising an error.
                if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)httpStatusCode))
                {
                    // The body is decoded with the encoding named by the constant, not with the
                    // response's own charset.
                    Encoding encoding = Encoding.GetEncoding(RPSOnlineServiceConstants.httpWebRequest_responseEncoding);
                    StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), encoding);

                    string response = String.Empty;
                    response = streamReader.ReadToEnd();
                    // Closed once the full body is in memory; the reader is not used after this.
                    httpWebResponse.Close();
                    if (response != null)
                    {
                        // An empty body or one that is not a JSON object makes Parse throw, which
                        // the catch below wraps as a get-users failure.
                        JObject jsonObject = JObject.Parse(response);
                        string recieveResponse = Convert.ToString(jsonObject);

                        // The parsed object is turned back into text and deserialized into the
                        // wrapper type; a null wrapper or null Data leaves the empty list.
                        MobileUsersListWrapper recieveResponseObject = !string.IsNullOrEmpty(recieveResponse) ? JsonConvert.DeserializeObject<MobileUsersListWrapper>(recieveResponse) : null;

                        if (recieveResponseObject != null)
                        {
                            if (recieveResponseObject.Data != null)
                            {

                                // Replaces the default list outright, so if the service sends no
                                // user list this method returns null.
                                objlist = recieveResponseObject.Data.Mobileuserlist;
                            }
                        }
                    }
                }
                return objlist;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, CGlobalSettings.BlankString, RPSOnlineServiceConstants.GETMOBILEUSER_METHOD_CALLER);

                // Every failure, including HTTP error statuses thrown by GetResponse, comes back
                // to the caller as a service exception with a localized message.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(RPSConstants.XGR_USER_GET_GET, RPSConstants.RPSONLINE_SERVICE_UNKNOWN_ERROR), ex);
            }
            finally
            {
                // The end marker is logged on every exit, success or throw.
                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.GETMOBILEUSER_METHOD_CALLER, RPSOnlineServiceConstants.RPSSERVICE_METHOD_END);
            }
        }
        #endregion

        /// <summary>
        /// Prepare and publish Limited device and panel info through Azure B2B by calling Ping/invite API
        /// </summary>
        /// <returns></returns>
        public String PushLimitedInfoToService()
        {
            // Empty on success; each handled failure returns a localized or exception message in
            // its place.
            String sReturnValue = String.Empty;
            // Declared outside the try; an empty value after the lookup means the device must be
            // registered.
            String tempDeviceID = String.Empty;
            try
            {
                // Collect all Customer and Device info; to be sent in this service
                DeviceInfo();

                // Without internet, returns the localized LAN/WAN failure message and contacts no
                // service.
                if (!NetworkTest.CheckInternetavailability())
                {
                    logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.PUSHCUSTOMERDEVICEDETAILS_METHOD_CALLER, RPSOnlineServiceConstants.NONETWORK);
                    return sReturnValue = m_oResourceManger.GetResourceString(RPSConstants.XGR_COMM_LAN_WAN_FAILURE_TITLE, RPSConstants.XGR_COMM_COMMUNICATION_FAILURE_AFFIRMATION_MESSAGE);
                }


                //Check if panel is already registered or not
                try
                {
                    //Try to get the deviceid from the service
                    tempDeviceID = DeviceIDInfo();
                }
                catch (RPSOnlineServiceException ex)
                {
                    logInfo.WriteExceptionLog(ex, RPSOnlineServiceConstants.PUSHCUSTOMERDEVICEDETAILS_METHOD_CALLER, RPSOnlineServiceConstants.PING_INVITE_ERROR);

                    // Only a lookup failure whose inner message carries the ping/invite marker
                    // ends the method. Other lookup failures leave the return value empty and fall
                    // through to registration with an empty ID.
                    if (ex.InnerException != null && ex.InnerException.Message.Contains(RPSOnlineServiceConstants.PING_INVITE_ERROR))
                    {
                        sReturnValue = ex.Message + Environment.NewLine + (ex.InnerException.Message).Replace(RPSOnlineServiceConstants.PING_INVITE_ERROR, CGlobalSettings.BlankString);
                        return sReturnValue;
                    }
                }

                #region Device Registration
                {
                    // Registration branch: ping/invite, then publish the limited device info.
                    if (string.IsNullOrEmpty(tempDeviceID))
                    {
                        try
                        {
                            logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.PUSHCUSTOMERDEVICEDETAILS_METHOD_CALLER, "Device doesnt have a GUID. Registering device first");
                            // A failed ping/invite here shows a message box and returns null
                            // instead of a message string.
                            if (!PingInviteGraphqlApi())
                            {
                                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.PUSHCUSTOMERDEVICEDETAILS_METHOD_CALLER, RPSOnlineServiceConstants.PING_INVITE_FAILED_ERROR);
                                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.UTIL.UtilConstants.QP_XGR_GRAPH_API_PING_INVITE_SERVICE_ERROR_TITLE, RPSOnlineServiceConstants.PING_INVITE_FAILED_ERROR), CGlobalSettings.ApplicationName);
                                return null;
                            }

                            // Expected to set m_DeviceID; it is read straight afterwards to
                            // confirm registration worked.
                            PublishLimitedDeviceInfoByGraphApi();
                            tempDeviceID = m_DeviceID;
                            // An empty ID after publishing is reported as an interrupted
                            // communication.
                            if (string.IsNullOrEmpty(tempDeviceID))
                            {
                                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.PUSHCUSTOMERDEVICEDETAILS_METHOD_CALLER, RPSOnlineServiceConstants.PING_INVITE_ERROR);

                                return sReturnValue = m_oResourceManger.GetResourceString(RPSConstants.DRSVRDEVDTLS_ERR_CPMMUNICATION_INTERRUPT_HEADERMSG, RPSConstants.DRSVRDEVDTLS_ERR_COMMUNICATION_INTERRUPTED_MSG);
                            }
                        }
                        catch (Exception exp)
                        {
                            // Any exception during registration maps to the same generic
                            // communication-interrupted message.
                            logInfo.WriteExceptionLog(exp, CGlobalSettings.BlankString, RPSOnlineServiceConstants.PUSHCUSTOMERDEVICEDETAILS_METHOD_CALLER);
                            return sReturnValue = m_oResourceManger.GetResourceString(RPSConstants.DRSVRDEVDTLS_ERR_CPMMUNICATION_INTERRUPT_HEADERMSG, RPSConstants.DRSVRDEVDTLS_ERR_COMMUNICATION_INTERRUPTED_MSG);

                        }
                    }
                    else
                    {
                        /* 
                         Device is already registered on cloud.
                         Device will be invited to Customer and Organization Tenant on every Config send
                        */
                        //Device is already registered
                        //update the customer

                        //Payload with deviceinfo
                        try
                        {
                            // Even for a registered device, ping/invite runs on every push; its
                            // failure returns a message with no box shown.
                            if (!PingInviteGraphqlApi())
                            {
                                logInfo.WriteLog(CGlobalSettings.BlankString, RPSOnlineServiceConstants.PUSHCUSTOMERDEVICEDETAILS_METHOD_CALLER, RPSOnlineServiceConstants.PING_INVITE_FAILED_ERROR);
                                return sReturnValue = m_oResourceManger.GetResourceString(RAMV.UTIL.UtilConstants.QP_XGR_GRAPH_API_PING_INVITE_SERVICE_ERROR_TITLE, RPSOnlineServiceConstants.PING_INVITE_FAILED_ERROR);
                            }
                            // Sends only the limited info for an already registered device.
                            UpdateLimitedDeviceInfoByGraphApi();
                        }
                        catch (RPSOnlineServiceException exp)
                        {
                            logInfo.WriteExceptionLog(exp, RPSOnlineServiceConstants.UPDATECUSTOMERDETAILS_METHOD_CALLER, RPSOnlineServiceConstants.PUSHCUSTOMERDEVICEDETAILS_METHOD_CALLER);

                            sReturnValue = exp.Message;
                            if (exp.InnerException != null)
                            {
                                // The inner message is always appended when present, with the
                                // ping/invite marker text removed.
                                sReturnValue = sReturnValue + Environment.NewLine + (exp.InnerException.Message).Replace(RPSOnlineServiceConstants.PING_INVITE_ERROR, CGlobalSettings.BlankString);
                            }

                            return sReturnValue;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Catches anything not handled above, including failures from DeviceInfo and the
                // network check, and returns the raw message.
                logInfo.WriteExceptionLog(ex, RPSOnlineServiceConstants.PUSHCUSTOMERDEVICEDETAILS_METHOD_CALLER, RPSOnlineServiceConstants.PUSHCUSTOMERDEVICEDETAILS_METHOD_CALLER);
                return sReturnValue = ex.Message;
            }
            // Reached only when no branch returned early, so it holds an empty string.
            return sReturnValue;
        }
    }
}
