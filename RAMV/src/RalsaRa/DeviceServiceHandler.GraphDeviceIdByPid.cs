/*
 * Looks up a device ID for the selected panel's product ID by sending a GraphQL query with a
 * bearer token, and stores the result in m_DeviceID for the caller to read. The request is built
 * first and serialized into m_sServiceInput only so that failure paths can log it, then an access
 * token is fetched and the query is posted synchronously. A null response or any GraphQL error
 * ends in an RPSOnlineServiceException, except when error parsing itself fails, which returns
 * quietly. Only a response with no errors and a readable result field sets m_DeviceID; every other
 * outcome leaves it empty.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Net;
using System.Xml;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Linq;
using GraphQL;
using GraphQL.Common.Request;
using GraphQL.Common.Response;
using GraphQL.Client;
namespace RalsaRa
{
    public partial class DeviceServiceHandler
    {
        /// <summary>
        /// Returns nothing; success is seen only through m_DeviceID, which stays empty when the
        /// lookup finds no ID.
        /// </summary>
        public void GetDeviceIDByPIDUsingGraphApi()
        {
            logInfo.WriteLog(DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI, FUNC_ENTRY);
             // Both fields are cleared at the start so a failed or empty lookup cannot leave
             // values from an earlier call behind.
             m_sServiceInput = string.Empty;
            
            try
            {
                m_DeviceID = string.Empty;
                
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, EMPTY, EMPTY, EMPTY);
               
                string query= GRAPH_DEVICEID_QUERY;              
                var request = new GraphQLRequest
                {
                    Query = query,
                    Variables = new { model = SelectedPanelInfo.panelProductId}
                };

                try
                {
                    // The serialized request is used only in log lines, so a serialization failure
                    // is swallowed and leaves m_sServiceInput empty instead of stopping the query.
                    m_sServiceInput = JObject.Parse(JsonConvert.SerializeObject(request, Newtonsoft.Json.Formatting.None)).ToString();
                }
                catch { }
                string strAccessToken = EMPTY;
                strAccessToken = objRPSOnlineServiceHandler.getAccessToken(graph_resource, client_id, client_secret, graphazure_url);
                var graphQLClient = new GraphQLClient(graphql_url);
                graphQLClient.DefaultRequestHeaders.Add(Authorization, BEARER  + strAccessToken);
                // Blocking on Result means a failed post surfaces as an AggregateException, which
                // the outer catch wraps in the generic service exception.
                var graphQLResponse = graphQLClient.PostAsync(request).Result;
                string sOutputTemp = string.Empty;
                if (graphQLResponse==null)
                {
                    logInfo.WriteLog(DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI, ERRORMSG);
                    logInfo.WriteLog(DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI, REQUEST + m_sServiceInput);

                    throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(OLS_GENERICUNKNOWNERRORMESSAGE, OLS_RELEASE_VERSION), new Exception(ERRORMSG));
                    
                }
                // Errors are checked before Data, and every path in this block throws or returns,
                // so data that arrives alongside errors is only logged, never stored in
                // m_DeviceID.
                if (graphQLResponse.Errors!=null)
                {
                    logInfo.WriteLog(DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI, REQUEST + m_sServiceInput);
                    try 
                    {
                        sOutputTemp = JsonConvert.SerializeObject(graphQLResponse.Data, Newtonsoft.Json.Formatting.None);
                        dynamic jObj = JObject.Parse(sOutputTemp);
                       
                        if (jObj[GRAPH_RESULT] != null && jObj[GRAPH_RESULT][DEVICE_ID] != null)
                            logInfo.WriteLog(DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI, TAG_DEVICEID + (string)jObj[GRAPH_RESULT][DEVICE_ID]);
                    }
                    catch { }
                    sOutputTemp = JsonConvert.SerializeObject(graphQLResponse.Errors , Newtonsoft.Json.Formatting.None);
                    logInfo.WriteLog(DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI, sOutputTemp);
                    try
                    {
                        int nCnt = graphQLResponse.Errors.Count();
                        // The first error whose message contains CONVERTTOCELLULARERROR throws the
                        // specific cellular exception. For example, with three errors and the
                        // marker in the second, the third is never examined.
                        for (int i = 0; i < nCnt; i++)
                        { 
                            dynamic jObj = JObject.Parse(JsonConvert.SerializeObject(graphQLResponse.Errors[i], Newtonsoft.Json.Formatting.None));
                            if (jObj[MESSAGE] != null)
                            {
                                String sConvertedMessage = (string)jObj[MESSAGE];
                                if (sConvertedMessage.Contains(CONVERTTOCELLULARERROR))
                                {
                                         throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(OLS_CELLULAR_CONVERTTOCELLULARERROR, OLS_ENGINEERING_VERSION), new Exception(sConvertedMessage)); 
                                    }
                            }
                            
                        }
                        // Strips REQUEST_ID from the serialized error text before it becomes the
                        // inner exception message of the generic error.
                        sOutputTemp = sOutputTemp.Replace(REQUEST_ID , EMPTY);
                        throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(OLS_GENERICUNKNOWNERRORMESSAGE, OLS_RELEASE_VERSION), new Exception(sOutputTemp));
                    }
                    catch (RPSOnlineServiceException ex) 
                    {
                        throw ex;
                    }
                    catch (Exception e)
                    {
                        // Any other failure while reading the errors is only logged, and the
                        // method returns normally with m_DeviceID empty, so the caller gets no
                        // exception.
                        logInfo.WriteExceptionLog(e, DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI);
                        return;
                    }
                }     
                // A response with neither errors nor data also returns normally, leaving
                // m_DeviceID empty.
                if(graphQLResponse.Data != null)
                {
                    sOutputTemp = JsonConvert.SerializeObject(graphQLResponse.Data, Newtonsoft.Json.Formatting.None);

                    dynamic jObject = JObject.Parse(sOutputTemp);

                    try
                    {
                        // Both the result object and its device ID field must be present; if
                        // either is missing, the ID stays empty and only the request is logged.
                        if(jObject[GRAPH_RESULT] != null && jObject[GRAPH_RESULT][DEVICE_ID] != null)
                        {
                            m_DeviceID = (string)jObject[GRAPH_RESULT][DEVICE_ID];

                            logInfo.WriteLog(DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI, TAG_DEVICEID + m_DeviceID);
                        }
                        else
                        {
                            logInfo.WriteLog(DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI, REQUEST + m_sServiceInput);
                        }
                    } catch (Exception ex) {
                        logInfo.WriteLog(DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI, REQUEST + m_sServiceInput);
                        logInfo.WriteExceptionLog(ex, TRY_CATCH, TRACE_ENTRY);
                    }
                }
            }
            catch (RPSOnlineServiceException ex)
            {
                logInfo.WriteLog(DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI, REQUEST + m_sServiceInput);
                throw ex;
            }
            catch (Exception exp)
            {
                logInfo.WriteLog(DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI, REQUEST + m_sServiceInput);
                logInfo.WriteExceptionLog(exp, DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI);
                // Failures that are not already service exceptions, such as token, proxy or
                // network errors, are wrapped in the generic message with the original kept as the
                // inner exception.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(OLS_GENERICUNKNOWNERRORMESSAGE, OLS_RELEASE_VERSION), exp);
            }
            finally
            {
                // Runs on every exit, including thrown exceptions and the early return in the
                // error branch, so each entry log line has a matching exit line.
                logInfo.WriteLog(DeviceServiceHandler.CONSTANTCLASSNAME, GETDEVICEIDBYPIDUSINGGRAPHAPI, FUNC_EXIT);
            }
         }

        }
}
