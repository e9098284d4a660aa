/*
 * Builds a device update from the data that DeviceInfo returns, sends it as a GraphQL mutation
 * over HTTP with a bearer token, and turns the outcome into log entries, a changed m_DeviceID, or
 * an RPSOnlineServiceException. The mutation text is formatted from m_DeviceID, so that field must
 * hold the target ID before the call, and a successful response can overwrite it. m_sServiceInput
 * keeps the serialized request so that every failure path can log what was sent. An error list in
 * the response always ends the method, either by throwing or by returning early, so the response
 * data is read only when the error list is null.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GraphQL.Client;
using GraphQL.Common.Request;
using GraphQL.Common.Response;
using System.Linq;


namespace RalsaRa
{
    public partial class DeviceServiceHandler
    {
        /// <summary>
        /// Runs synchronously from start to finish, and every exit passes through the finally block
        /// that writes the OUT log entry.
        /// </summary>
        public void UpdateDeviceInfoByGraphApi()
        {
            logInfo.WriteLog(_UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi", "IN");
            // Clears the input left by an earlier call, so a failure that happens before
            // serialization logs an empty input rather than an old one.
            m_sServiceInput = string.Empty;
            try
            {
                // Sets up the proxy before either network call, the token request and the GraphQL
                // post.
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, string.Empty,
                    string.Empty, string.Empty);

                // Get Device Data
                string graphAccessToken1 = string.Empty;
                panelConnector oPanelConectorData;

                oPanelConectorData = DeviceInfo();

                //Assign specific fields to new panel connector object.
                panelConnectorUpdate oPanelConnectorUpdateDataForService = new panelConnectorUpdate();
                oPanelConnectorUpdateDataForService.firmwareVersion = oPanelConectorData.firmwareVersion;
                oPanelConnectorUpdateDataForService.panelType = oPanelConectorData.panelType;
                oPanelConnectorUpdateDataForService.customer = oPanelConectorData.customer;
                oPanelConnectorUpdateDataForService.connections = oPanelConectorData.connections;
                oPanelConnectorUpdateDataForService.passcodes = oPanelConectorData.passcodes;
                //Implemented for AtHomePanelApi webservice for PanelData
                oPanelConnectorUpdateDataForService.panelData = oPanelConectorData.panelData;
                //Implemented for AtHomePanelApi webservice for SAP Customer/ Dealer IDs
                oPanelConnectorUpdateDataForService.directIpConnection = oPanelConectorData.directIpConnection;
                oPanelConnectorUpdateDataForService.sapCustomerId = oPanelConectorData.sapCustomerId;
                oPanelConnectorUpdateDataForService.sapDealerId = oPanelConectorData.sapDealerId;

                // Programming system requires to set the custom name (system name) value. If it is not set in the service object,
                // the object may leave the field empty. However, the Service sets the system name value as a mandatory parameter 
                // and it becomes blank if the panel is not set up. Add Firmware version as well, if it is not present, the creator
                // fails to add the type/name combo

                if (!AllowRPSUploadtoService)
                {
                    // When RPS upload is not allowed, replaces the object with a reduced one. It
                    // drops panelData, directIpConnection and panelName, and keeps only CustomerId
                    // and RemoteApp from customer and passcodes. If customer or passcodes is null,
                    // the NullReferenceException reaches the outer catch and becomes CLI_101003.
                    oPanelConnectorUpdateDataForService = new panelConnectorUpdate()
                    {
                        panelType = oPanelConnectorUpdateDataForService.panelType,
                        firmwareVersion = oPanelConnectorUpdateDataForService.firmwareVersion,
                        customer = new Customer() { CustomerId = oPanelConnectorUpdateDataForService.customer.CustomerId },
                        //Customer ID is needed to search in Portal, PanelName need not be sent.
                        connections = oPanelConectorData.connections,
                        passcodes = new Passcodes() { RemoteApp = oPanelConnectorUpdateDataForService.passcodes.RemoteApp },
                        //Implemented for AtHomePanelApi webservice for SAP Customer/ Dealer IDs
                        sapCustomerId = oPanelConectorData.sapCustomerId,
                        sapDealerId = oPanelConectorData.sapDealerId
                    };
                }
                else if (!string.IsNullOrEmpty(PanelName) && PanelCategory != "MDS") {
                    // The panel name is sent only when upload is allowed, the name is non-empty
                    // and the category is not "MDS".
                    oPanelConnectorUpdateDataForService.panelName = PanelName;
                }

                //GraphQL tryout

                graphAccessToken1 = objRPSOnlineServiceHandler.getAccessToken(graph_resource, client_id, client_secret, graphazure_url);

                // Create the GraphQL Query
                string mutationName = string.Format(MUTATION_UPDATE_DEVICE, m_DeviceID);
                // For example, if m_DeviceID is "X1", the mutation text is Q_HEADER, then
                // MUTATION_UPDATE_DEVICE formatted with "X1", then Q_FOOTER.
                string queryString = Q_HEADER + mutationName + Q_FOOTER;
                GraphQLRequest request = new GraphQLRequest
                {
                    Query = queryString
                };

                // A non-empty string from DeviceServiceInputData takes priority over the typed
                // object as the mutation variables.
                string strServiceInput = DeviceServiceInputData(oPanelConnectorUpdateDataForService, AllowRPSUploadtoService);
                if (!string.IsNullOrEmpty(strServiceInput))
                {
                    // JsonConvert.DeserializeObject without a type yields a JToken tree. If the
                    // string is not valid JSON, the catch falls back to the typed object.
                    try
                    {
                        //Try converting string to JObject
                        request.Variables = new { objPanelConnectorData = JsonConvert.DeserializeObject(strServiceInput) };                                
                    }
                    catch
                    { request.Variables = new { objPanelConnectorData = oPanelConnectorUpdateDataForService }; }
                    
                }
                else 
                {
                    // A null or empty input string also falls back to the typed update object.
                    request.Variables = new { objPanelConnectorData = oPanelConnectorUpdateDataForService };
                }
                // Serializes the whole request, query and variables, for logging only. A failure
                // here is swallowed and m_sServiceInput stays empty.
                try
                {
                    //RPS UI needs to pass JSON with DOUBLE QUOTES
                    m_sServiceInput = JObject.Parse(JsonConvert.SerializeObject(request, Newtonsoft.Json.Formatting.None)).ToString();
                }
                catch { }

                // Make the call for the query
                GraphQLClient client = new GraphQLClient(graphql_url);
                // The token from getAccessToken is sent with the Bearer scheme on every request
                // this client makes.
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + graphAccessToken1);
                // Blocks on the async post. A transport failure comes out as an
                // AggregateException, which the outer generic catch wraps as CLI_101003.
                GraphQLResponse graphQLResponse = client.PostAsync(request).Result;

                string responseError = string.Empty;

                //Portal does not respond - typically a portal issue or dead lock
                if (graphQLResponse == null)
                {
                    // Logs both the null response and the request input before failing with the
                    // generic upload error.
                    logInfo.WriteLog(_UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi", "Service Response is Null");
                    logInfo.WriteLog(_UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi", "Service Input - " + m_sServiceInput);
                    throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString("RPSONLINECLI_ErrorUploadtoService", "CLI_101003"), new Exception("Service Response is Null"));
                }

                //Backend service returned an error. Convert all Service Exceptions to RPSOnlineServiceExceptions
                if (graphQLResponse.Errors != null)
                {
                    // Logs the input before any error handling, because each branch below either
                    // throws or returns.
                    logInfo.WriteLog(_UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi", "Service Input - " + m_sServiceInput);
                    try
                    {
                        // Reads the response data only to log an account number that may be
                        // present. Any parse failure is ignored.
                        responseError = JsonConvert.SerializeObject(graphQLResponse.Data, Newtonsoft.Json.Formatting.None);
                        dynamic responseErrorJson = JObject.Parse(responseError);
                        //Log the account number if the response still carries one
                        if (responseErrorJson != null && responseErrorJson["error"] != null
                            && responseErrorJson["error"]["WebserviceStatusDescription"] != null)
                        {
                            logInfo.WriteLog(_UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi", "Panel Account Number:" + (string)responseErrorJson["error"]["WebserviceStatusDescription"]);
                        }
                    }
                    catch { }
                    // responseError now holds the error list as JSON, replacing the data JSON that
                    // was used just above.
                    responseError = JsonConvert.SerializeObject(graphQLResponse.Errors, Newtonsoft.Json.Formatting.None);
                    logInfo.WriteLog(_UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi", responseError);

                    try
                    {
                        string serviceError = string.Empty;
                        // Checks the errors in order. The first message that contains "Duplicate
                        // Mac" throws CLI_101005 at once, and later errors are not looked at.
                        for (int i = 0; i < graphQLResponse.Errors.Count(); i++)
                        {
                            // Each error is turned back into JSON so that its message can be read
                            // by key. An entry that does not serialize to a JSON object makes
                            // JObject.Parse throw, which the generic catch below handles.
                            dynamic objError = JObject.Parse(JsonConvert.SerializeObject(graphQLResponse.Errors[i], Newtonsoft.Json.Formatting.None));
                            if (objError["message"] != null)
                            {
                                serviceError = (string)objError["message"];
                                if (serviceError.Contains("Duplicate Mac"))
                                {
                                    throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString("RPSONLINECLI_ErrorUploadtoService_Mac_Mismatch", "CLI_101005"), new Exception(serviceError));
                                }
                            }
                        }

                        //Strip out XML Tags from the responseError message before throwing RPSOnlineServiceException
                        responseError = responseError.Replace("\u003C/p\u003E\\r\\n", string.Empty);

                        // When no duplicate-MAC error is found, throws the generic upload error
                        // with the cleaned error JSON as the inner exception.
                        throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString("RPSONLINECLI_ErrorUploadtoService", "CLI_101003"), new Exception((string)responseError));
                    }
                    catch (RPSOnlineServiceException servEx)
                    {
                        // Passes both deliberate exceptions on to the outer catch, which logs the
                        // input again and rethrows.
                        throw servEx;
                    }
                    catch (System.Exception e)
                    {
                        // Any other failure while reading the errors is logged, and the method
                        // returns without throwing.
                        logInfo.WriteExceptionLog(e, _UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi");
                        return;
                    } 
                }

                // Reached only when the error list is null, since the block above always throws or
                // returns.
                if (graphQLResponse.Data != null)
                {
                    responseError = JsonConvert.SerializeObject(graphQLResponse.Data, Newtonsoft.Json.Formatting.None);
                    // This parse is outside the inner try. If the data does not serialize to a
                    // JSON object, the exception goes to the outer catch and becomes CLI_101003.
                    dynamic responseErrorJson = JObject.Parse(responseError);

                    try
                    {
                        //Split DeviceID from the response
                        if (responseErrorJson != null && responseErrorJson["error"] != null
                            && responseErrorJson["error"]["WebserviceStatusDescription"] != null)
                        {
                            // Overwrites m_DeviceID with the value returned in the response, so
                            // the next call formats its mutation with this new ID.
                            m_DeviceID = (string)responseErrorJson["error"]["WebserviceStatusDescription"];

                            logInfo.WriteLog(_UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi", "Panel Account Number:" + m_DeviceID);
                        }
                        else
                        {
                            // When no ID comes back, only the input is logged, and the method
                            // still ends normally.
                            logInfo.WriteLog(_UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi", "Service Input - " + m_sServiceInput);
                        }

                    }
                    catch (System.Exception e)
                    {
                        // A failure while reading the ID is logged but not rethrown, so the update
                        // still counts as successful.
                        logInfo.WriteLog(_UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi", "Service Input - " + m_sServiceInput);
                        logInfo.WriteExceptionLog(e, "UpdateDeviceInfoByGraphApi->", "CLIRPSONLINE");
                    }
                    
                }

                return;
                //GraphQL tryout end


            }
            catch (RPSOnlineServiceException servEx)
            {
                // Service errors raised in the try are logged with the input and rethrown
                // unchanged, keeping their specific resource codes.
                logInfo.WriteLog(_UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi", "Service Input - " + m_sServiceInput);
                throw servEx;
            }
            catch (System.Exception exp)
            {
                // Any other exception, including a failure to get the token or a failed post, is
                // logged and wrapped as the generic upload error CLI_101003.
                logInfo.WriteLog(_UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi", "Service Input - " + m_sServiceInput);
                logInfo.WriteExceptionLog(exp, _UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi");
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString("RPSONLINECLI_ErrorUploadtoService", "CLI_101003"), exp);
            }
            finally
            {
                // Written on every exit: normal return, early return and thrown exceptions.
                logInfo.WriteLog(_UpdRpsSrvConfig, "UpdateDeviceInfoByGraphApi", "OUT");
            }
        }
    }
}
