/*
 * Sends a limited set of panel details, taken from DeviceInfo, to a GraphQL endpoint as an update
 * for the device whose id is in m_DeviceID, then reads the result. The call is synchronous: a
 * token is fetched, the query text is assembled from QueryConstructor pieces, the variables come
 * from DeviceServiceInputData or from the typed update object, and the post blocks on its task.
 * m_sServiceInput holds the request JSON for logging, and m_DeviceID is replaced by the id the
 * service returns. Failures inside the main try leave as an RPSOnlineServiceException, and entry
 * and exit are logged around the work.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using GraphQL.Client;
using GraphQL.Common.Request;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using GraphQL.Common.Response;

namespace RalsaRa
{
    public partial class DeviceServiceHandler
    {
        public void UpdateLimitedDeviceInfoByGraphApi()
        {
            logInfo.WriteLog(DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO, DeclareCL.METHOD_ENTRY);
            // Cleared first so that, if the request JSON cannot be built below, the log lines that
            // append it show an empty value rather than the input of an earlier call.
            m_sServiceInput = string.Empty;
            try
            {
                //Assign proxy details
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, DeclareCL.empty, DeclareCL.empty, DeclareCL.empty);

                // Access token for the webservice
                string access_token = DeclareCL.empty;

                // DeviceInfo gathers the panel details; only the fields copied below go into the
                // update object.
                panelConnector objPanelInfo = DeviceInfo();
                panelConnectorUpdate objPanelConnectorUpdate = new panelConnectorUpdate();
                objPanelConnectorUpdate.firmwareVersion = objPanelInfo.firmwareVersion;
                objPanelConnectorUpdate.panelType = objPanelInfo.panelType;
                objPanelConnectorUpdate.connections = objPanelInfo.connections;
                objPanelConnectorUpdate.customer = new Customer
                {
                    CustomerId = objPanelInfo.customer.CustomerId,
                };


                objPanelConnectorUpdate.passcodes = new Passcodes
                {
                    RemoteApp = objPanelInfo.passcodes.RemoteApp,
                };

                // From here customer and passcodes refer to the same instances DeviceInfo
                // returned, so every field they carry is serialized with the update.
                objPanelConnectorUpdate.customer = objPanelInfo.customer;
                objPanelConnectorUpdate.passcodes = objPanelInfo.passcodes;
                objPanelConnectorUpdate.sapCustomerId = objPanelInfo.sapCustomerId;
                objPanelConnectorUpdate.sapDealerId = objPanelInfo.sapDealerId;

                // The panel name is sent only when upload to the service is allowed and the panel
                // is not of the GW1 category; otherwise panelName keeps the value a new
                // panelConnectorUpdate starts with.
                if (AllowRPSUploadtoService && PanelCategory != DeclareCL.GW1_CATEGORY)
                {
                    objPanelConnectorUpdate.panelName = PanelName;
                }

                // The token is fetched on every call and sent below as a bearer header; a failure
                // here reaches the general catch at the end and is wrapped.
                access_token = objRPSOnlineServiceHandler.getAccessToken(graph_resource, client_id, client_secret, graphazure_url);

                // GraphQL call to update device info
                // Construct URL
                string strGraphUrl = string.Format(QueryConstructor.DeviceUpdateGraphGlobalId, m_DeviceID);

                // Construct Query

                string strQuery = QueryConstructor.UpdateDeviceGraphQuery + strGraphUrl + QueryConstructor.global + QueryConstructor.UpdateDeviceGraphQuery1;

                // Construct request with query and variable
                var loadDeviceGraphQL = new GraphQLRequest
                {
                    Query = strQuery
                };

                // Assign device server input for which location it is getting updated.
                string strServiceInput = DeviceServiceInputData(objPanelConnectorUpdate, AllowRPSUploadtoService);
                // Variables always carry a single ugpurgeUpdate entry. A non-empty string from
                // DeviceServiceInputData is parsed as JSON and sent as is; if it is empty or not
                // valid JSON, for example plain text such as abc, the typed update object is sent
                // instead.
                if (!string.IsNullOrEmpty(strServiceInput))
                {
                    try
                    {
                        loadDeviceGraphQL.Variables = new
                        {
                            ugpurgeUpdate = JsonConvert.DeserializeObject(strServiceInput)
                        };
                    }
                    catch
                    {
                        loadDeviceGraphQL.Variables = new
                        {
                            ugpurgeUpdate = objPanelConnectorUpdate
                        };
                    }
                }
                else
                {
                    loadDeviceGraphQL.Variables = new
                    {
                        ugpurgeUpdate = objPanelConnectorUpdate
                    };
                }

                // To have formatted JSON Data We need to perform JsonSerializeObject -> Parse -> String

                try
                {
                    // Serializing and reparsing turns the whole request, query and variables, into
                    // indented JSON text used only by the log lines below. A failure is ignored
                    // and leaves m_sServiceInput empty, so it does not stop the update.
                    m_sServiceInput = JObject.Parse(JsonConvert.SerializeObject(loadDeviceGraphQL, Formatting.None)).ToString();
                }
                catch
                {
                }


                // Store device data in webservice 
                var response = new GraphQLClient(graphql_url) { DefaultRequestHeaders = { { DeclareCL.Auth, DeclareCL.Bearer + access_token } } }.PostAsync(loadDeviceGraphQL).Result;
                // The post above blocks on its task through Result; a transport failure surfaces
                // there as an exception and is wrapped by the general catch at the end.
                string strResponse = string.Empty;

                // check for empty response
                if (response == null)
                {
                    // A null response is logged with the request and reported as the no-response
                    // failure; the outer catch then logs the request again and rethrows it.
                    logInfo.WriteLog(DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO, DeclareCL.NO_RESPONSE);
                    logInfo.WriteLog(DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO, DeclareCL.SERVICE_INPUT + m_sServiceInput);
                    throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(DeclareCL.WEB_SERVICE_NO_RESPONSE, DeclareCL.OTAU_API_FAILURE), new Exception(DeclareCL.NO_RESPONSE));
                }
                // If error data exists
                if (response.Errors != null)
                {
                    // Once errors are present this branch always ends by throwing, so the data
                    // branch below runs only for responses without errors.
                    logInfo.WriteLog(DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO, DeclareCL.SERVICE_INPUT + m_sServiceInput);
                    try
                    {
                        // GraphQL can return data next to errors, so an id under updateDeviceInfo
                        // is still logged; any failure reading it is ignored and the error
                        // handling continues.
                        strResponse = JsonConvert.SerializeObject(response.Data, Formatting.None);
                        dynamic objData = JObject.Parse(strResponse);
                        if (objData != null && objData[DeclareCL.updateDeviceInfo] != null && objData[DeclareCL.updateDeviceInfo][DeclareCL.id] != null)
                            logInfo.WriteLog(DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO, DeclareCL.RESPONSE_INT + (string)objData[DeclareCL.updateDeviceInfo][DeclareCL.id]);
                    }
                    catch
                    {
                    }

                    strResponse = JsonConvert.SerializeObject(response.Errors, Formatting.None);
                    logInfo.WriteLog(DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO, strResponse);
                    try
                    {
                        // Each error is turned into a JObject and its extensions read as a string;
                        // the first one containing the invalid-input marker ends the loop with the
                        // invalid input exception. With three errors where only the second
                        // matches, the third is never inspected.
                        for (int i = 0; i < response.Errors.Count(); i++)
                        {
                            dynamic responseData = JObject.Parse(JsonConvert.SerializeObject(response.Errors[i], Formatting.None));
                            if (responseData[DeclareCL.extensions] != null)
                            {
                                string sCode = (string)responseData[DeclareCL.extensions];
                                if (sCode.Contains(DeclareCL.INVALIDINPUT))
                                {
                                    throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(DeclareCL.INVALID_RPS_INPUT, DeclareCL.INVALID_INPUT_FAILURE), new Exception(sCode));
                                }
                            }
                        }
                        // When no error carries the marker, the extension text is stripped from
                        // the serialized errors and the rest becomes the inner exception message
                        // of the generic failure.
                        strResponse = strResponse.Replace(DeclareCL.extension, DeclareCL.empty);
                        throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(DeclareCL.WEB_SERVICE_NO_RESPONSE, DeclareCL.OTAU_API_FAILURE), new Exception(strResponse));
                    }
                    catch (RPSOnlineServiceException ex)
                    {
                        // Passes the two exceptions raised above out without wrapping, so the
                        // catch below only handles failures met while reading the errors.
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        // Any other error met while reading the errors, such as extensions that
                        // cannot be read as a string, is logged here. It is then reported as the
                        // generic service failure, without storing an id.
                        logInfo.WriteExceptionLog(ex, DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO);
                        throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(DeclareCL.WEB_SERVICE_NO_RESPONSE, DeclareCL.OTAU_API_FAILURE), ex);
                    }
                }
                // If response data exists
                if (response.Data != null)
                {
                    // Response ID
                    strResponse = JsonConvert.SerializeObject(response.Data, Formatting.None);
                    // Parsing happens outside the inner try, so data that is not a JSON object
                    // goes to the outer catch and is wrapped, while failures reading the id are
                    // only logged.
                    dynamic objResponse = JObject.Parse(strResponse);
                    try
                    {
                        if (objResponse != null && objResponse[DeclareCL.updateDeviceInfo] != null && objResponse[DeclareCL.updateDeviceInfo][DeclareCL.id] != null)
                        {
                            // The returned id replaces m_DeviceID, which the next call formats
                            // into its request URL; when the id is missing, m_DeviceID stays as it
                            // was and only the request is logged.
                            m_DeviceID = (string)objResponse[DeclareCL.updateDeviceInfo][DeclareCL.id];
                            logInfo.WriteLog(DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO, DeclareCL.RESPONSE_INT + m_DeviceID);
                        }
                        else
                        {
                            logInfo.WriteLog(DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO, DeclareCL.SERVICE_INPUT + m_sServiceInput);
                        }
                    }
                    catch (Exception ex)
                    {
                        logInfo.WriteLog(DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO, DeclareCL.SERVICE_INPUT + m_sServiceInput);
                        logInfo.WriteExceptionLog(ex, DeclareCL.LOGGER, DeclareCL.RESPONSE);
                    }
                }
            }
            catch (RPSOnlineServiceException ex)
            {
                // Exceptions already shaped for callers are logged with the request and rethrown;
                // for null and error responses this is the second time the request is logged.
                logInfo.WriteLog(DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO, DeclareCL.SERVICE_INPUT + m_sServiceInput);
                throw ex;
            }
            catch (Exception ex)
            {
                // Anything else, such as a failed proxy setup, token fetch or post, is logged and
                // wrapped as the no-response failure with the original exception inside.
                logInfo.WriteLog(DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO, DeclareCL.SERVICE_INPUT + m_sServiceInput);
                logInfo.WriteExceptionLog(ex, DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO);
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(DeclareCL.WEB_SERVICE_NO_RESPONSE, DeclareCL.OTAU_API_FAILURE), ex);
            }
            finally
            {
                // Runs whether the try ends normally or by a throw, so the exit is logged on both
                // paths.
                logInfo.WriteLog(DeclareCL.CALLED_BY, DeclareCL.METHOD_INFO, DeclareCL.METHOD_EXIT);
            }
            return;
        }
    }
}
