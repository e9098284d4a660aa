/*
 * Sends a reduced copy of the panel's device info to a GraphQL createPanel mutation and keeps the
 * device GUID that comes back. The method sets up the proxy, builds a trimmed panelConnector from
 * DeviceInfo(), fetches a bearer token, serializes the request into m_sServiceInput, posts it
 * synchronously and then branches on a null response, a response with errors, or a response with
 * data. m_sServiceInput is shared state: it is cleared on entry, logged on the failure paths and
 * stripped out of error text. On success m_DeviceID is set and saved through oDatabase.SetRecord
 * alongside PanelGuid. Failures surface as RPSOnlineServiceException carrying a resource message.
 */
using System;
using System.Linq;
using System.Reflection;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using GraphQL.Client;
using GraphQL.Common.Request;
using GraphQL.Common.Response;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RalsaRa
{
    public partial class DeviceServiceHandler
    {
        public void PublishLimitedDeviceInfoByGraphApi()
        {
            logInfo.WriteLog(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "*** Starting PublishLimitedDeviceInfoByGraphApi Method to publish the limited panel info.***");
            // Cleared first so that a failure before serialization logs an empty input rather than
            // the input from an earlier call.
            m_sServiceInput = string.Empty;
            try
            {
                // Called before any network call in this method, so the token request and the
                // GraphQL post both come after it.
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, string.Empty, string.Empty, string.Empty);

                #region Prepare panelConnector input params for createPanel API
                panelConnector limitedDeviceInfo = DeviceInfo();
                // Copies only the listed fields into a fresh object; customer keeps just
                // CustomerId and passcodes just RemoteApp, and every other field stays at its
                // default. If customer or passcodes is null here, the NullReferenceException
                // reaches the outer generic catch and becomes a 1005 error.
                limitedDeviceInfo = new panelConnector
                {
                    panelProductId = limitedDeviceInfo.panelProductId,
                    panelType = limitedDeviceInfo.panelType,
                    firmwareVersion = limitedDeviceInfo.firmwareVersion,
                    customer = new Customer { CustomerId = limitedDeviceInfo.customer.CustomerId },                    
                    connections = limitedDeviceInfo.connections,
                    passcodes = new Passcodes { RemoteApp = limitedDeviceInfo.passcodes.RemoteApp },
                    sapCustomerId = limitedDeviceInfo.sapCustomerId,
                    sapDealerId = limitedDeviceInfo.sapDealerId
                };


                /**For manual, if user selects upload panel data to service is unchecked
                    * then panelName will be empty
                    **/
                if (PanelCategory != EnumPanelCategory.VISTA && AllowRPSUploadtoService)
                {
                    // panelName is set only for non-VISTA panels when upload is allowed; otherwise
                    // it stays at its default.
                    limitedDeviceInfo.panelName = PanelName;
                }

                string m_strToken = string.Empty;
                // A new token is requested on every call and sent as the Bearer header on the
                // post.
                m_strToken = objRPSOnlineServiceHandler.getAccessToken(graph_resource, client_id, client_secret, graphazure_url);
                
                // The mutation asks only for deviceGUID, which is the single field read back from
                // the response.
                string query = @"mutation createPanel($input: PanelInputConnector) {createPanel(input: $input) {deviceGUID}}";

                var request = new GraphQLRequest
                {
                    Query = query ,
                    Variables = new
                    {
                        input = limitedDeviceInfo
                    }
                };

                try
                {
                    // The JSON is used only for logging and for removing echoed input from error
                    // messages, so a serialization failure is swallowed and m_sServiceInput stays
                    // empty.
                    m_sServiceInput = JObject.Parse(JsonConvert.SerializeObject(request, Formatting.None)).ToString();
                }
                catch { };

                var graphQLClient = new GraphQLClient(graphql_url);
                graphQLClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + m_strToken);
                // Blocking on Result wraps a failed post in an AggregateException, which the outer
                // generic catch turns into a 1005 error.
                GraphQLResponse response = graphQLClient.PostAsync(request).Result;
                string m_sServiceOutput = string.Empty;
                // A null response is treated as a call failure and raised as resource message
                // 1005.
                if (response == null)
                {
                    logInfo.WriteLog(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Error Occured while calling the graphql");
                    logInfo.WriteLog(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Post Service Input Data:" + m_sServiceInput);
                    throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString("cMessage.txt", "1005"), new Exception("Error Occured while calling the graphql"));
                }

                // Errors take precedence over Data: a deviceGUID returned together with errors is
                // only logged and is never stored.
                if(response.Errors!=null)
                {
                    logInfo.WriteLog(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Post Service Input Data:" + m_sServiceInput);
                    try
                    {
                        m_sServiceOutput = JsonConvert.SerializeObject(response.Data, Formatting.None);
                        var post_m_sServiceOutput_token = JObject.Parse(m_sServiceOutput);
                        if (post_m_sServiceOutput_token != null && post_m_sServiceOutput_token["createPanel"] != null && post_m_sServiceOutput_token["createPanel"]["deviceGUID"] != null)
                        {
                            logInfo.WriteLog(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Device ID : " + (string)post_m_sServiceOutput_token["createPanel"]["deviceGUID"]);
                        }
                    }
                    catch
                    {
                    }
                    m_sServiceOutput = JsonConvert.SerializeObject(response.Errors, Formatting.None);
                    logInfo.WriteLog(this.GetType().Name, MethodBase.GetCurrentMethod().Name, m_sServiceOutput);
                    try
                    {
                        // Each error is scanned for the version message; the first match throws
                        // 2007, and if none matches the loop ends and the full errors JSON is
                        // thrown as 1005.
                        int recordCount = response.Errors.Count();
                        for (int i = 0; i < recordCount;i++)
                        {
                            var error = JObject.Parse(JsonConvert.SerializeObject(response.Errors[i], Formatting.None));
                            if (error?["message"] != null)
                            {
                                var errorMessage = (string)error["message"];
                                if (errorMessage.Contains("Version is not valid for the device"))
                                {
                                    // Removes the serialized request text from the message, so a
                                    // message like "Version is not valid for the device {input}"
                                    // keeps only the text around the input.
                                    errorMessage = errorMessage.Replace(m_sServiceInput, string.Empty);
                                    throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString("cMessage.txt", "2007"), new Exception(errorMessage));

                                }
                            }
                        }
                        m_sServiceOutput= m_sServiceOutput.Replace(m_sServiceInput, string.Empty);
                        throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString("cMessage.txt", "1005"), new Exception(m_sServiceOutput));
                    }
                    catch(RPSOnlineServiceException ex)
                    {
                        // Lets the 2007 and 1005 exceptions built above pass through to the outer
                        // handler, which logs the input again and rethrows.
                        throw ex;
                    }
                    catch(Exception ex)
                    {
                        // Any other failure while reading the errors, such as a parse problem, is
                        // logged and the method returns without throwing, so the caller sees no
                        // error.
                        logInfo.WriteExceptionLog(ex, GetType().Name, MethodBase.GetCurrentMethod().Name);
                        return;
                    }                
                
                }
                else if (response.Data != null)
                {
                    m_sServiceOutput = JsonConvert.SerializeObject(response.Data, Formatting.None);
                    // An exception from parsing here is outside the inner try and reaches the
                    // outer generic catch as a 1005 error.
                    var post_m_sServiceOutput_token = JObject.Parse(m_sServiceOutput);
                    
                    try
                    {
                        if (post_m_sServiceOutput_token != null && post_m_sServiceOutput_token["createPanel"] != null && post_m_sServiceOutput_token["createPanel"]["deviceGUID"] != null)
                        {
                            // The returned GUID becomes m_DeviceID and is saved under
                            // DataType.PanelProductID together with PanelGuid.
                            m_DeviceID = (string)post_m_sServiceOutput_token["createPanel"]["deviceGUID"];
                            logInfo.WriteLog(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Device ID : " + m_DeviceID);
                            CPanelDeviceData oPanelData = new CPanelDeviceData();
                            oPanelData.DeviceID = m_DeviceID;
                            oPanelData.GUID = PanelGuid;
                            oDatabase.SetRecord(DataType.PanelProductID, oPanelData);
                        }
                        else
                        {
                            // When the response has no deviceGUID, the input is logged but nothing
                            // is thrown and m_DeviceID keeps its previous value.
                            logInfo.WriteLog(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Post Service Input Data:" + m_sServiceInput);
                        }
                    }
                    catch (Exception ex)
                    {
                        logInfo.WriteLog(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Post Service Input Data:" + m_sServiceInput);
                        logInfo.WriteExceptionLog(ex, GetType().Name, MethodBase.GetCurrentMethod().Name + " Exception while getting device guid");
                    }
                   
                }

                #endregion
            }
            catch (RPSOnlineServiceException expRPSOnline)
            {
                // Adds the request input to the log before rethrowing the service exception
                // unchanged.
                logInfo.WriteLog(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Post Service Input Data:" + m_sServiceInput);
                throw expRPSOnline;
            }
            catch (Exception ex)
            {
                logInfo.WriteLog(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Post Service Input Data:" + m_sServiceInput);
                logInfo.WriteExceptionLog(ex, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
                // Wraps any other exception as 1005, keeping the original as the inner exception.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString("cMessage.txt", "1005"), ex);
            }
            finally
            {
                // Runs on every exit, including the paths that throw.
                logInfo.WriteLog(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "*** Ended successfully ***");
            }
        }
    }
}
