/*
 * Resolves the customer GUID for this installation and fetches a panel list from a GraphQL
 * service, as part of the partial DeviceServiceHandler. GetCustomerID reads the stored dealer-info
 * row first. It contacts the customer manager service only when that lookup yields nothing usable,
 * then writes any ID it receives back to the database. GetPanelInfoByIxdalinGlobalID configures
 * the proxy, builds a GraphQL query, gets a bearer token, posts the query synchronously and
 * deserializes the returned data into panels. Both methods use the shared oDatabase, logInfo and
 * resource manager fields, and the panel query keeps its request text in m_sServiceInput for
 * failure logs.
 */
using GraphQL.Client;
using GraphQL.Common.Request;
using GraphQL.Common.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Data;
using RAMV;
using RAMV.DataBaseManager;

namespace RalsaRa
{
  
    public partial class DeviceServiceHandler
    {
        /// <summary>
        /// Gets the GUID corresponding to the Customer.
        /// </summary>
        /// <returns>Returns a string object containing the GUID for the current customer</returns>
        public string GetCustomerID()
        {
            // Stays empty when the service returns no dealer data or an empty customer ID, so
            // callers receive an empty string rather than an exception in that case.
            string sCustomerID = string.Empty;

            DataTable oTable = oDatabase.GetDataTable(TableType.RSCDealerInfo);
            // Only the first row of the dealer-info table is read, so a non-null table is expected
            // to hold at least one row.
            if (oTable != null && oTable.Rows[0][CommonConstants.C_COLUMN_CUSTOMERID] != DBNull.Value)
            {
                // Retrieve Customer Id from the database
                sCustomerID = oTable.Rows[0][CommonConstants.C_COLUMN_CUSTOMERID].ToString();
            }
            else
            {
                // Get Customer Guid from Customer Manager Service
                try
                {
                    DealerServiceHandler oRPSOnlineServiceHandler = new DealerServiceHandler();
                    // Pinging first lets an unreachable service surface as the localized not-ready
                    // message instead of a lower-level failure from the lookup call.
                    if (!oRPSOnlineServiceHandler.PingCustomerManagerSVC())
                    {
                        logInfo.WriteLog(CommonConstants.C_STR_RPSONLINESERVICE_MANAGER, RalsaRaMethodNames.GetCustomerID,
                                         CommonConstants.C_STR_SERVICE_NOTREADY);
                        // Throw exception as the service is not up
                        throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(LocalizedResourceType.STATUS_MESSAGES,
                                                            StringResourceId.sCustomerManagerNotReady));
                    }
                    // Get the value of the RPS_REF_DEALER field in order to determine the DealerId
                    RAMV.DataStorage.RPSManager rpsManager = RAMV.DataStorage.RPSManager.GetInstance();
                    // The RPSManager singleton is loaded from the first row of its table so that
                    // DealerID reflects the stored reference dealer before the lookup.
                    DataTable oRefTable = oDatabase.GetDataTable(TableType.RPSManager);
                    rpsManager.LoadData(oRefTable.Rows[0]);

                    var oDealerData = oRPSOnlineServiceHandler.GetDealerInfoByDealerID(rpsManager.DealerID);
                    if (oDealerData != null && !String.IsNullOrEmpty(oDealerData.CustomerID))

                    {
                            sCustomerID = oDealerData.CustomerID;
                            //Set the GUID to database as well for later use
                            var dbCustomerData = RAMV.DataStorage.CRASDealerInfoData.Create();
                            dbCustomerData.CustomerID = oDealerData.CustomerID;
                            // The record reuses the ID of the existing dealer-info row, so
                            // SetRecord updates that row; the next call then finds the customer ID
                            // locally and skips the service.
                            dbCustomerData.ID = Convert.ToInt32(oTable.Rows[0][CommonConstants.C_COLUMN_ID]);
                            oDatabase.SetRecord(DataType.RSCDealer, dbCustomerData);
                        
                    }
                }
                catch (RPSOnlineServiceException rpsOnlineException)
                {
                    // Service exceptions, including the not-ready one above, are rethrown so the
                    // general handler below does not wrap them a second time.
                    throw rpsOnlineException;
                }
                catch (Exception exc)
                {
                    // Any other failure, such as a database or conversion error, is logged and
                    // wrapped with the localized retrieval message, so callers only see one
                    // exception type.
                    logInfo.WriteExceptionLog(exc, CommonConstants.C_STR_RPSONLINESERVICE_MANAGER, RalsaRaMethodNames.GetCustomerID);
                    throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(LocalizedResourceType.STATUS_MESSAGES,
                                                                                            StringResourceId.sErrorRetrievingCustomerID), exc);
                }
            }
            return sCustomerID;
        }

        /// <summary>
        /// Gets the list of Panel info by global ID.
        /// </summary>
        /// <param name="ixdalinGlobalID"></param>
        /// <param name="ciamToken"></param>
        /// <returns>Returns a list of Panel info</returns>
        public BindingList<PanelType> GetPanelInfoByIxdalinGlobalID(string ixdalinGlobalID, string ciamToken)
        {
            // Cleared on entry so that, if serialization below fails, failure logs never show the
            // request text from a previous call.
            m_sServiceInput = string.Empty;
            logInfo.WriteLog(CommonConstants.C_STR_RPSONLINESERVICE_MANAGER,
                             RalsaRaMethodNames.GetPanelInfoByIxdalinGlobalID,
                             CommonConstants.C_STR_METHOD_ENTRY);
            BindingList<PanelType> panelList = new BindingList<PanelType>();
            try
            {
                // The proxy is set up before any network traffic, since both the token request and
                // the GraphQL post follow.
                NetworkTest.SetUpProxy(UseProxy, ProxyURL,
                    ProxyPort,
                    true,
                    CommonConstants.C_EMPTY_STR,
                    CommonConstants.C_EMPTY_STR,
                    CommonConstants.C_EMPTY_STR);

                string sQuery = CommonConstants.C_QUERY_GETPANELINFOBYBOSCHGLOBALID;

                var request = new GraphQLRequest
                {
                    Query = sQuery,
                    Variables = new
                    {
                        ixdalin_global_id = ixdalinGlobalID,
                    }
                };
                try
                {
                    // The request is serialized and reparsed only to get readable JSON for the
                    // logs; the empty catch keeps a formatting failure from stopping the query.
                    m_sServiceInput = JObject.Parse(JsonConvert.SerializeObject(request, Newtonsoft.Json.Formatting.None)).ToString();
                }
                catch
                {
                    // Do not want WriteException to throw any errors in case failure in converting string to JO
                }

                string accessToken = CommonConstants.C_EMPTY_STR;
                // The service token comes from a separate handler using the configured resource,
                // client credentials and URL. It is sent as the bearer header, while the caller's
                // token travels separately in the ixdalin-jwt header.
                accessToken = objRPSOnlineServiceHandler.getAccessToken(graph_resource,
                    client_id,
                    client_secret,
                    graphazure_url);

                var graphQLClient = new GraphQLClient(graphql_url);

                graphQLClient.DefaultRequestHeaders.Add("ixdalin-jwt", ciamToken);
                graphQLClient.DefaultRequestHeaders.Add(CommonConstants.C_STR_BEARERNAME, CommonConstants.C_STR_BEARERWITHSPACE + accessToken);

                // Result blocks the calling thread until the post completes; a failed task
                // surfaces as an exception that the general catch below logs and wraps.
                GraphQLResponse response = graphQLClient.PostAsync(request).Result;
                string strResponse = string.Empty;

                // There are three outcomes: no response, a response with errors, or a response
                // with data. If neither Errors nor Data is set, the initial empty list is
                // returned.
                if (response == null)
                {
                    logInfo.WriteLog(CommonConstants.C_STR_RPSONLINESERVICE_MANAGER,
                                     RalsaRaMethodNames.GetPanelInfoByIxdalinGlobalID,
                                     CommonConstants.C_STR_SERVICE_EXCEPTION);
                    logInfo.WriteLog(CommonConstants.C_STR_RPSONLINESERVICE_MANAGER,
                                     RalsaRaMethodNames.GetPanelInfoByIxdalinGlobalID,
                                     CommonConstants.C_STR_SERVICE_DATA + m_sServiceInput);
                    throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(LocalizedResourceType.STATUS_MESSAGES,
                                                                                            StringResourceId.sQueryServiceError),
                                                        new Exception(CommonConstants.C_STR_SERVICE_EXCEPTION));
                }
                else if (response.Errors != null)
                {
                    logInfo.WriteLog(CommonConstants.C_STR_RPSONLINESERVICE_MANAGER,
                                      RalsaRaMethodNames.GetPanelInfoByIxdalinGlobalID,
                                      CommonConstants.C_STR_SERVICE_DATA + m_sServiceInput);
                    // The errors are serialized once, logged, and reused as the inner exception
                    // message so the caller sees the same text as the log.
                    strResponse = JsonConvert.SerializeObject(response.Errors, Newtonsoft.Json.Formatting.None);
                    logInfo.WriteLog(CommonConstants.C_STR_RPSONLINESERVICE_MANAGER,
                                          RalsaRaMethodNames.GetPanelInfoByIxdalinGlobalID,
                                          strResponse);
                    throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(LocalizedResourceType.STATUS_MESSAGES,
                                                                                            StringResourceId.sQueryServiceError),
                                                                                            new Exception(strResponse));
                }
                else if (response.Data != null)
                {
                    // The data is serialized back to text and round-tripped through JObject, so
                    // the typed deserialization below works on well-formed JSON.
                    strResponse = JsonConvert.SerializeObject(response.Data, Newtonsoft.Json.Formatting.None);

                    // form a JSON object
                    var panelConnectorResult = Convert.ToString(JObject.Parse(strResponse));
                    try
                    {
                        // Deserialization failures are caught, logged together with the request
                        // text and swallowed, so malformed data yields an empty list rather than
                        // an exception.
                        PanelConnectorWrapper panelConnectorWrapper = (!string.IsNullOrEmpty(panelConnectorResult)) ?
                            JsonConvert.DeserializeObject<PanelConnectorWrapper>(panelConnectorResult) : (PanelConnectorWrapper)null;

                        // A missing or empty PanelConnector collection leaves the initial empty
                        // list in place.
                        if (panelConnectorWrapper != null && panelConnectorWrapper.PanelConnector != null && panelConnectorWrapper.PanelConnector.Count > 0)
                        {
                            panelList = panelConnectorWrapper.PanelConnector;
                        }

                    }
                    catch (Exception exc)
                    {
                      
                        logInfo.WriteExceptionLog(exc, CommonConstants.C_STR_TRYCATCH, CommonConstants.C_STR_DESERIALIZEOBJECT);
                        logInfo.WriteLog(CommonConstants.C_STR_RPSONLINESERVICE_MANAGER,
                                RalsaRaMethodNames.GetPanelInfoByIxdalinGlobalID,
                                CommonConstants.C_STR_SERVICE_DATA + m_sServiceInput);
                    }

                   
                }
            }
            catch (RPSOnlineServiceException rpsOnlineException)
            {
                // Let the caller function catch and handle this exception
                logInfo.WriteLog(CommonConstants.C_STR_RPSONLINESERVICE_MANAGER,
            RalsaRaMethodNames.GetPanelInfoByIxdalinGlobalID,
            CommonConstants.C_STR_SERVICE_DATA + m_sServiceInput);
                // The request text is logged before rethrowing so the failing query can be traced,
                // while the exception reaches the caller unwrapped.
                throw rpsOnlineException;
            }
            catch (Exception exc)
            {
                logInfo.WriteLog(CommonConstants.C_STR_RPSONLINESERVICE_MANAGER,
           RalsaRaMethodNames.GetPanelInfoByIxdalinGlobalID,
           CommonConstants.C_STR_SERVICE_DATA + m_sServiceInput);
                logInfo.WriteExceptionLog(exc, CommonConstants.C_STR_RPSONLINESERVICE_MANAGER,
                RalsaRaMethodNames.GetPanelInfoByIxdalinGlobalID);
                // Any other failure, including one from the token call or the blocking post, is
                // wrapped with the localized query error message.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(LocalizedResourceType.STATUS_MESSAGES,
                                                                                        StringResourceId.sQueryServiceError), exc);
            }
            finally
            {
                // The exit entry is written on every path, including the ones that throw.
                logInfo.WriteLog(CommonConstants.C_STR_RPSONLINESERVICE_MANAGER,
                                 RalsaRaMethodNames.GetPanelInfoByIxdalinGlobalID,
                                 CommonConstants.C_STR_METHOD_EXIT);
            }
            // Never null on a normal return: either the initial empty list or a non-empty
            // deserialized collection.
            return panelList;
        }
    }
}
