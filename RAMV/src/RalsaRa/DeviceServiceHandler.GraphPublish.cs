/*
 * Sends the panel's device details to a GraphQL endpoint as an upsert mutation and, on success,
 * stores the returned device ID against the panel GUID. PublishDeviceInfoByGraphApi sets up the
 * proxy, builds the payload from DeviceInfo, trims it when RPS upload is not allowed, gets a
 * bearer token, posts synchronously, then checks errors before data. The serialized request is
 * kept in m_sServiceInput so each failure path can log it, and m_DeviceID is set from the
 * response. Failures usually surface as RPSOnlineServiceException, but some are only logged.
 */
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GraphQL.Client;
using GraphQL.Common.Request;
using System.Net;
using System.Net.Http;

namespace RalsaRa
{
    public partial class DeviceServiceHandler
    {
        
        /// <summary>
        /// This function is used to publish device detail to graph API by using graphQL.
        /// </summary>
        public void PublishDeviceInfoByGraphApi()
        {
            logInfo.WriteLog(CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL, CLSConstants.LOG_INFO);
            // Cleared first so failure logs never show a request from an earlier call; until the
            // request is serialized below, they log an empty input.
            m_sServiceInput = string.Empty;
            try
            {
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, string.Empty, string.Empty, string.Empty);
                panelConnector content = DeviceInfo();
                // Without upload permission a new object copies only the listed fields, and
                // customer and passcodes keep only CustomerId and RemoteApp, so all other fields
                // stay at their defaults. A null customer or passcodes makes this throw, and the
                // outer handler wraps that exception.
                if (!AllowRPSUploadtoService)
                {
                    content = new panelConnector()
                    {
                        panelProductId = content.panelProductId,
                        panelType = content.panelType,
                        firmwareVersion = content.firmwareVersion,
                        customer = new Customer() { CustomerId = content.customer.CustomerId },
                        connections = content.connections,
                        passcodes = new Passcodes() { RemoteApp = content.passcodes.RemoteApp },
                        sapCustomerId = content.sapCustomerId,
                        sapDealerId = content.sapDealerId,

                    };
                }
                else if (!string.IsNullOrEmpty(PanelName) && PanelCategory != OSDE)
                {
                    // Reached only when upload is allowed, the name is non-empty and the category
                    // is not OSDE.
                    content.panelName = PanelName;
                }

                string sAccessToken = String.Empty;
                // A token is requested on every call; nothing here caches it.
                sAccessToken = objRPSOnlineServiceHandler.getAccessToken(graph_resource, client_id, client_secret, graphazure_url);
                string query = @"mutation UpdateHardware($hardware: RPSHardwareInput!){
                    upsertRPSHardware(hardware: $hardware)}";

                // The panelConnector object becomes the $hardware variable of the
                // upsertRPSHardware mutation.
                var request = new GraphQLRequest
                {
                    Query = query,
                    Variables = new
                    {
                        hardware = content
                    }
                };
                try
                {
                    // Serialized only for logging; the empty catch keeps a logging problem from
                    // stopping the publish and leaves m_sServiceInput empty.
                    m_sServiceInput = (JObject.Parse(JsonConvert.SerializeObject(request)).ToString());
                }
                catch { }
                var graphQLClient = new GraphQLClient(graphql_url);
                graphQLClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + sAccessToken);
                // Result blocks until the post finishes; a failed task throws an
                // AggregateException, which the outer general handler logs and wraps.
                var graphQLResponse = graphQLClient.PostAsync(request).Result;
                string sJsonResponse = string.Empty;
                if (graphQLResponse == null)
                {
                    logInfo.WriteLog(CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL, CLSConstants.RESPONSE_NULL);
                    logInfo.WriteLog(CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL, CLS_RECORD_TABLE + m_sServiceInput);
                    // A null response counts as a publish failure; the outer handler logs the
                    // input again and rethrows.
                    throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(PUBLISH_DEVICE_ERROR, ERROR_CAUSE), new Exception(CLSConstants.RESPONSE_NULL));
                }
                // Errors are checked before data, so a response carrying both never stores a
                // device ID; any ID in it is only logged.
                if (graphQLResponse.Errors != null)
                {
                    logInfo.WriteLog(CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL, CLS_RECORD_TABLE + m_sServiceInput);
                    try
                    {
                        sJsonResponse = JsonConvert.SerializeObject(graphQLResponse.Data);
                        JObject joData = JObject.Parse(sJsonResponse);

                        // Each level is checked for null because a missing key on a JObject gives
                        // null rather than throwing.
                        if (joData != null && joData[CLSConstants.UPSERT_RPS_UNIT] != null && joData[CLSConstants.UPSERT_RPS_UNIT][CLSConstants.DEVICE_ID] != null)
                        {
                            logInfo.WriteLog(CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL, CLSConstants.PUBLISHED_DEVICE_ID + (string)joData[CLSConstants.UPSERT_RPS_UNIT][CLSConstants.DEVICE_ID]);
                        }
                    }
                    catch { }
                    sJsonResponse = JsonConvert.SerializeObject(graphQLResponse.Errors);
                    logInfo.WriteLog(CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL, sJsonResponse);
                    try
                    {
                        int iResponseCount = graphQLResponse.Errors.Count();
                        // The first error whose extensions text contains ERROR_CODE raises the
                        // service-not-found message; if none does, the whole error list is raised
                        // as a general publish failure.
                        for (int iIndex = 0; iIndex < iResponseCount; iIndex++)
                        {
                            JObject joErrorResponse = JObject.Parse(JsonConvert.SerializeObject(graphQLResponse.Errors[iIndex]));
                            if (joErrorResponse[CLSConstants.ERROR_EXTENSIONS] != null)
                            {
                                string errorExtensions = joErrorResponse[CLSConstants.ERROR_EXTENSIONS].ToString();
                                if ((errorExtensions.Contains(ERROR_CODE)))
                                {
                                    // Strips line breaks so the indented JSON fits on one line in
                                    // the exception message.
                                    errorExtensions = errorExtensions.Replace("\r\n", String.Empty);
                                    throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(CLSConstants.ERROR_MESSAGE, SERVICE_NOT_FOUND), new Exception(errorExtensions));
                                }
                            }
                        }
                        sJsonResponse = sJsonResponse.Replace("\r\n", String.Empty);
                        throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(PUBLISH_DEVICE_ERROR, ERROR_CAUSE), new Exception(sJsonResponse));

                    }
                    catch (RPSOnlineServiceException ex)
                    {
                        // Lets the exceptions raised above skip the general catch below, which
                        // would otherwise swallow them.
                        throw ex;
                    }
                    catch(Exception ex)
                    {
                        logInfo.WriteExceptionLog(ex, CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL);
                        // Any other failure while reading the errors is logged and the method
                        // returns normally without storing anything.
                        return;
                    }
                }
                // Only reached when Errors is null.
                if (graphQLResponse.Data != null)
                {
                    sJsonResponse = JsonConvert.SerializeObject(graphQLResponse.Data);
                    JObject joData = JObject.Parse(sJsonResponse);
                    try
                    {
                        if (joData != null && joData[CLSConstants.UPSERT_RPS_UNIT] != null && joData[CLSConstants.UPSERT_RPS_UNIT][CLSConstants.DEVICE_ID] != null)
                        {
                            // m_DeviceID changes only when the response holds an ID; it is then
                            // saved with PanelGuid under DataType.PanelProductID.
                            m_DeviceID = (string)joData[CLSConstants.UPSERT_RPS_UNIT][CLSConstants.DEVICE_ID];
                            logInfo.WriteLog(CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL, CLSConstants.PUBLISHED_DEVICE_ID + m_DeviceID);
                            CPanelDeviceData cpdPanelDeviceData = new CPanelDeviceData();
                            cpdPanelDeviceData.DeviceID = m_DeviceID;
                            cpdPanelDeviceData.GUID = PanelGuid;
                            oDatabase.SetRecord(DataType.PanelProductID, cpdPanelDeviceData);
                        }
                        else
                        {
                            // A response without an ID logs the request but raises nothing.
                            logInfo.WriteLog(CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL, CLS_RECORD_TABLE + m_sServiceInput);
                        }
                    }
                    catch (Exception ex)
                    {
                        logInfo.WriteLog(CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL, CLS_RECORD_TABLE + m_sServiceInput);
                        // Failures in reading or storing the ID are logged, not rethrown; a failed
                        // parse of the data above sits outside this try and goes to the outer
                        // handler.
                        logInfo.WriteExceptionLog(ex, "parsing Json", CLSConstants.JSON_PARSING);
                    }

                }
            }
            catch (RPSOnlineServiceException ex)
            {
                logInfo.WriteLog(CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL, CLS_RECORD_TABLE + m_sServiceInput);
                // Logs the request once more before passing the exception on unchanged.
                throw ex;
            }
            catch (Exception ex)
            {
                logInfo.WriteLog(CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL, CLS_RECORD_TABLE + m_sServiceInput);
                logInfo.WriteExceptionLog((ex), CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL);
                // Wraps any other exception, keeping it as the inner exception.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(PUBLISH_DEVICE_ERROR, ERROR_CAUSE), ex);
            }
            finally
            {
                // Runs on every exit, including the early return and all throws.
                logInfo.WriteLog(CLSConstants.PUBLISH_DEVICE_DETAIL, CLSConstants.PUBLISHING_DETAIL, CLSConstants.PUBLISH_DONE);
            }
        }
    }
}
