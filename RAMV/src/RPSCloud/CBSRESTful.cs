/*
 * Wraps a RestSharp client for a remote REST service whose routes sit under "/rest/intrusion". A
 * setup method builds the client with either a bearer token or basic e-mail/password credentials.
 * The request methods then read, update, activate and connect to panels, and turn each response
 * into a JSON object, a status enum or a thrown CBSRestException. The bearer token comes from the
 * shared CloudRestfulService statics or from a named memory-mapped file, and flags under HKLM
 * decide whether basic auth is allowed. A setup call must create _restClient before SetupWebProxy
 * or any request, and the Version setter must supply the path prefix that the panel routes use.
 */
using System;
using System.Linq;
using System.Text;
using RestSharp;
using RestSharp.Authenticators;
using System.Net;
using System.Net.Security;
using System.Web.Script.Serialization;
using RPSCloud.JSONObjects;
using RPSCloud.Exceptions;
using System.Runtime.Serialization.Json;
using System.IO.MemoryMappedFiles;
using System.Text;
using Microsoft.Win32;

namespace RPSCloud
{
    /// <summary>
    /// One instance holds one client, one protocol version and one last-error message between
    /// calls, so its methods depend on the setup calls made on that same instance.
    /// </summary>
    public class CBSRESTful
    {
        /// <summary>
        /// Most request methods set this to a general message before sending, and
        /// IsProtocolSupported may narrow it. Successful calls leave the general message in place,
        /// and GetLastError returns whatever is here.
        /// </summary>
        private string _errorString = string.Empty;
        /// <summary>
        /// Path prefix for the panel routes, empty until Version is set. For example, with Rel5_3_0
        /// a detail query goes to "v5.3.0/panels/{id}". Methods that check it skip the request
        /// while it is blank.
        /// </summary>
        private string _protocolVersion = String.Empty;

        /// <summary>The 5.3.0 release's resource path version, as Version takes it.</summary>
        public const string Rel5_3_0 = "v5.3.0";

        /// <summary>
        /// Base URL with RESTFULEXTENSION appended, so a base "B" becomes "B/rest/intrusion".
        /// UseAccessToken rebuilds the client from this, so a setup method must run first.
        /// </summary>
        private string _webServiceUrl;
        private const string RESTFULEXTENSION = "/rest/intrusion";
        /// <summary>
        /// Null until a setup method runs. SetupWebServiceOnlyCBS creates it only when basic auth
        /// is allowed; otherwise any earlier client, or null, remains.
        /// </summary>
        private RestClient _restClient;
        /// <summary>
        /// The token is resolved first: the shared CloudRestfulService token, or else the mapped
        /// file followed by a registry read. When CIAM is off, basic auth is forced on in memory
        /// and in the registry. The client is then built with a bearer header if a token exists,
        /// otherwise with basic credentials if they are allowed. If neither holds, the client
        /// carries no authentication.
        /// </summary>
        public void SetupWebService(string webServiceURL, string eMail, string webServicePassword, bool addServiceURL)
        {
            string accessToken=String.Empty;
            // Only an empty shared token triggers the file and registry reads. On the else path
            // the CIAM and basic-auth flags keep the values they already hold in memory.
            if (CloudRestfulService.CiamAccessToken == String.Empty)
            {
                // Returns "" on any failure, so a missing mapping leads to the basic-credentials
                // branch further down.
                accessToken = OpenMappedfile();
               
                // The flags are read here so that the CIAMEnabled check just below sees the stored
                // registry values rather than defaults.
                this.ReadCiamflagregistry();
            }
            else
            {
                accessToken = CloudRestfulService.CiamAccessToken;
            }
            // Without CIAM, basic auth is the only way in, so the allow flag is switched on before
            // the client is built. That makes the later credentials branch attach e-mail and
            // password.
            if(CloudRestfulService.CIAMEnabled == false)
            {
                if (CloudRestfulService.AllowCBSAuthCloudPanelConnections== false)
                {
                    // The in-memory flag is set before the registry write, so it stays true for
                    // this process even if the write fails.
                    CloudRestfulService.AllowCBSAuthCloudPanelConnections = true;
                    // Opening HKLM for writing needs sufficient rights. A missing key returns null
                    // and any exception is swallowed, and in both cases only the in-memory flag
                    // changes.
                    try
                    {
                        Microsoft.Win32.RegistryKey RPSRegistry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ixdalin\\RPS\\Setup", true);
                        if (RPSRegistry != null)
                        {
                            RPSRegistry.SetValue("AllowCBSAuthCloudPanelConnections", CloudRestfulService.AllowCBSAuthCloudPanelConnections);
                        }
                    }
                    catch (Exception ex)
                    {
                        
                    }
                }
                

            }
            
            // The extension is appended with no separator check, so the caller's URL should not
            // end in a slash if a doubled slash is unwanted.
            _webServiceUrl = webServiceURL;
            _webServiceUrl += RESTFULEXTENSION;
            // A new client replaces any earlier one, which drops a proxy set before this call, so
            // SetupWebProxy must run afterwards.
            _restClient = new RestClient(_webServiceUrl);
            
                // A non-empty token takes precedence: e-mail and password are used only when no
                // token was found.
                if (accessToken == String.Empty)
                {
                    if (CloudRestfulService.AllowCBSAuthCloudPanelConnections)
                    {

                        _restClient.Authenticator = new HttpBasicAuthenticator(eMail, webServicePassword);
                    }

                }
                else
                {
                     // Added as a default header parameter, so every request sent through this
                     // client carries the bearer token.
                     _restClient.AddDefaultParameter("Authorization", string.Format("Bearer {0}", accessToken), ParameterType.HttpHeader);
                }

            

            
        }


        /// <summary>
        /// Copies a fixed-size block from the named memory mapping into a new buffer, decodes it as
        /// UTF-8 and strips trailing zero bytes, leaving just the token text. Any exception, such
        /// as the mapping not existing, yields "".
        /// </summary>
        public string OpenMappedfile()
        {
            try
            {
                // 1048576 bytes (1 MiB) is the largest token this can return. The buffer starts
                // zeroed, so unfilled bytes become the NUL padding trimmed below.
                Byte[] mappedData = new Byte[1048576];

                using (MemoryMappedFile mappedFile = MemoryMappedFile.OpenExisting("CIAMAccesToken"))
                {
                    using (MemoryMappedViewAccessor accessor = mappedFile.CreateViewAccessor())
                    {
                        // Reads from a fixed offset into the view and fills the buffer from index
                        // 0.
                        accessor.ReadArray(6 * 9, mappedData, 0, mappedData.Length);
                    }


                }
                // Trimming NUL characters turns, for example, the bytes of "abc" followed by zeros
                // into "abc". A mapping that holds no text decodes to "".
                return UTF8Encoding.UTF8.GetString(mappedData).TrimEnd('\u0000');
            }
            catch (Exception ex)
            {
                return "";
            }
        }


        /// <summary>
        /// Loads both flags from HKLM with read-only access. A missing value reaches
        /// Convert.ToBoolean as null and becomes false, and a stored "True" string becomes true. A
        /// missing key leaves both flags unchanged. An unconvertible value throws and is swallowed,
        /// which leaves later assignments skipped.
        /// </summary>
        public void ReadCiamflagregistry()
        {
            try
            {
                Microsoft.Win32.RegistryKey RPSRegistry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ixdalin\\RPS\\Setup", false);
                if (RPSRegistry != null)
                {
                    // Assigned before the second flag, so a conversion failure here leaves
                    // AllowCBSAuthCloudPanelConnections at its previous value.
                    CloudRestfulService.CIAMEnabled = Convert.ToBoolean(RPSRegistry.GetValue("CiamEnabled"));
                    CloudRestfulService.AllowCBSAuthCloudPanelConnections = Convert.ToBoolean(RPSRegistry.GetValue("AllowCBSAuthCloudPanelConnections"));

                }
            }
            catch(Exception ex)
            {

            }
        }

        /// <summary>
        /// Credentials-only setup with no token lookup. The registry is read first so the allow
        /// flag reflects stored settings. When basic auth is not allowed, no client is created here
        /// and _webServiceUrl is still updated.
        /// </summary>
        public void SetupWebServiceOnlyCBS(string webServiceURL, string eMail, string webServicePassword, bool addServiceURL)
        {
            ReadCiamflagregistry();
            _webServiceUrl = webServiceURL;
            _webServiceUrl += RESTFULEXTENSION;
            if (CloudRestfulService.AllowCBSAuthCloudPanelConnections)
            {
                // The client is created only inside this branch; later request calls need
                // _restClient to exist from this or another setup call.
                _restClient = new RestClient(_webServiceUrl);

                _restClient.Authenticator = new HttpBasicAuthenticator(eMail, webServicePassword);
            }   
        }

        /// <summary>
        /// Has every request carry the given bearer token (a signed-in operator's) in place of the dealer's
        /// credentials.
        /// </summary>
        public void UseAccessToken(string accessToken)
        {
            // Builds a fresh client on the stored URL, which drops any basic authenticator and
            // proxy from the previous client. Call SetupWebProxy again afterwards if a proxy is
            // needed.
            _restClient = new RestClient(_webServiceUrl);
            // The token goes in as a default Authorization header, the same form SetupWebService
            // uses.
            _restClient.AddDefaultParameter("Authorization", string.Format("Bearer {0}", accessToken), ParameterType.HttpHeader);
        }

        /// <summary>
        /// Applies a proxy to the existing client; it needs _restClient created beforehand. When
        /// useProxy is false nothing changes, so a proxy set earlier on the same client stays.
        /// </summary>
        public void SetupWebProxy(bool useProxy, string proxyURL, string proxyPort,
            bool useDefaultCredentials, string proxyUser, string proxyPassword, string proxyDomain)
        {
            // The REST client goes through the proxy with the credentials given, as WebProxyTest tests it.
            if (useProxy)
            {
                // The port starts at 0 so a failed parse leaves 0.
                int port = 0;
                // For example "8080" gives 8080, while "" or "abc" leaves 0.
                int.TryParse(proxyPort, out port);
                WebProxy proxy = new WebProxy(proxyURL, port);
                // Default credentials use the process identity; otherwise the explicit user,
                // password and domain form the NetworkCredential.
                if (useDefaultCredentials)
                    proxy.UseDefaultCredentials = true;
                else
                    proxy.Credentials = new NetworkCredential(proxyUser, proxyPassword, proxyDomain);
                // The proxy is bound to this client instance only, so it is lost when a setup
                // method or UseAccessToken builds a new client.
                _restClient.Proxy = proxy;
            }
        }


        /// <summary>
        /// Queries the unversioned "protocol_support" route and maps its "state" string onto the
        /// enum. The default result is Unsupported, which is returned when an argument is blank (no
        /// request is made), the body is empty, the state is unrecognised, or the status is one the
        /// handler lets through without throwing. For example, a 204 reaches the handler, which
        /// returns quietly, and the result stays Unsupported.
        /// </summary>
        public Enums.CBSEnums.ProtocolSupportEnum IsProtocolSupported(string protocolVersion, string clientID)
        {
            Enums.CBSEnums.ProtocolSupportEnum panelState = Enums.CBSEnums.ProtocolSupportEnum.Unsupported;

            // This general message remains for every path except the UNSUPPORTED and DEPRECATED
            // cases, which replace it.
            _errorString = "General Error attempting to query protocol support.";

            if (!string.IsNullOrWhiteSpace(protocolVersion) && !string.IsNullOrWhiteSpace(clientID))
            {
                var request = new RestRequest(string.Format("protocol_support"), Method.GET);
                // On a GET, RestSharp sends these parameters in the query string.
                request.AddParameter("protocolVersion", protocolVersion);
                request.AddParameter("clientId", clientID);

                // Execute does not throw on HTTP errors. Failures show up in the response status,
                // which the branches below inspect.
                var response = _restClient.Execute(request);

                if (response != null)
                {
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        if (!string.IsNullOrWhiteSpace(response.Content))
                        {
                            string retVal = response.Content;
                            JavaScriptSerializer j = new JavaScriptSerializer();
                            // Malformed JSON makes the serializer throw, and nothing here catches
                            // it, so the exception reaches the caller.
                            CBSProtocolSupported cbsPanelSupport = j.Deserialize<CBSProtocolSupported>(retVal);
                            if (cbsPanelSupport != null)
                            {
                                // Matching is exact and case-sensitive; a value such as
                                // "supported" falls to the default case.
                                switch (cbsPanelSupport.State)
                                {
                                    case "SUPPORTED":
                                        {
                                            panelState = Enums.CBSEnums.ProtocolSupportEnum.Supported;
                                            break;
                                        }

                                    case "UNSUPPORTED":
                                        {
                                            _errorString = string.Format("There is no support for this protocol {0} and client {1}.", protocolVersion, clientID);
                                            panelState = Enums.CBSEnums.ProtocolSupportEnum.Unsupported;
                                            break;
                                        }
                                    case "DEPRECATED":
                                        {
                                            _errorString = string.Format("Support for this protocol {0} and client {1} has been deprecated.", protocolVersion, clientID);
                                            panelState = Enums.CBSEnums.ProtocolSupportEnum.Deprecated;
                                            break;
                                        }
                                    // Leaves the result at Unsupported with the general error
                                    // message.
                                    default:
                                        {
                                            break;
                                        }
                                }
                            }
                        }
                    }
                    else
                    {
                        RestResponseExceptionHandler(response);
                    }
                }
                else
                {
                    RestResponseExceptionHandler(response);
                }
            }

            return panelState;
        }

        /// <summary>
        /// Fetches one page of panels, for example start 0 and count 50 asks for the first 50.
        /// Returns null when the handler passes a non-OK status without throwing. 403 maps to
        /// PanelAssigendToOtherCompany and 412 to NoFreeLicenseAvailable. The path uses
        /// _protocolVersion as it stands, even when empty.
        /// </summary>
        public JSONListOfPanels GetAllPanels(int start, int count, out int last)
        {
            JSONListOfPanels panelList = null;

            // Assigned up front so the out parameter has a value on every path, including the
            // throwing ones.
            last = 0;

            var request = new RestRequest(string.Format("{0}/panels", _protocolVersion), Method.GET);
            request.AddParameter("firstResult", start);
            request.AddParameter("maxResult", count);

            var response = _restClient.Execute(request);

            if (response != null)
            {
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string retVal = response.Content;
                    try
                    {
                        JavaScriptSerializer j = new JavaScriptSerializer();
                        panelList = j.Deserialize<JSONListOfPanels>(retVal);
                    }
                    catch (Exception ex)
                    {
                        // Deserialization failures are passed on to the caller.
                        throw ex;
                    }
                }
                else
                {
                    if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                    {
                        throw new CBSRestException()
                        {
                            StatusCode = response.StatusCode,
                            ConnectionStatus = Enums.CBSEnums.ConnectionStatus.PanelAssigendToOtherCompany
                        };
                    }
                    else if (response.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                    {
                        throw new CBSRestException()
                        {
                            StatusCode = response.StatusCode,
                            ConnectionStatus = Enums.CBSEnums.ConnectionStatus.NoFreeLicenseAvailable
                        };
                    }
                    else
                    {
                        RestResponseExceptionHandler(response);
                    }
                }
            }
            else
            {
                RestResponseExceptionHandler(response);
            }
            return panelList;
        }



        /// <summary>
        /// Returns a new, empty JSONPanelDetail when the id or version is blank, when the body is
        /// blank, or when the handler passes the status without throwing. Callers cannot tell those
        /// cases from real data by the return value alone.
        /// </summary>
        public JSONPanelDetail GetPanelDetail(string panelID)
        {
            JSONPanelDetail panelDetail = new JSONPanelDetail();

            _errorString = string.Empty;

            // Replaces the empty string set just before, so GetLastError reports this message
            // after any outcome of this call.
            _errorString = "General Error attempting to query panel detail.";
            if (!string.IsNullOrWhiteSpace(panelID) && !string.IsNullOrWhiteSpace(_protocolVersion))
            {
                var request = new RestRequest(string.Format("{0}/panels/{1}", _protocolVersion, panelID), Method.GET);


                var response = _restClient.Execute(request);

                if (response != null)
                {
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        try
                        {
                            string retVal = response.Content;
                            if (!string.IsNullOrWhiteSpace(retVal))
                            {

                                JavaScriptSerializer j = new JavaScriptSerializer();
                                panelDetail = j.Deserialize<JSONPanelDetail>(retVal);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Deserialization errors are rethrown as a plain Exception with a
                            // prefixed message, so callers catching CBSRestException will not see
                            // them.
                            throw new Exception(string.Format(" CBSRESTful - Exception: {0}", ex.Message));
                        }
                    }
                    else
                    {
                        // 403 and 412 are turned into typed connection states before the generic
                        // handler, which would otherwise throw without a ConnectionStatus.
                        if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.PanelAssigendToOtherCompany
                            };
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.NoFreeLicenseAvailable
                            };
                        }
                        else
                        {
                            RestResponseExceptionHandler(response);
                        }
                    }
                }
                else
                {
                    RestResponseExceptionHandler(response);
                }
            }

            return panelDetail;
        }

        /// <summary>
        /// Sends a PUT that updates name, account number and destination, and on 200 or 204 goes
        /// straight on to ActivatePanelService with grabLicense as its autoRenew. One call can
        /// therefore make two requests, and an activation failure surfaces from here even though
        /// the update succeeded.
        /// </summary>
        public void SetPanelDetail(string cloudID, string panelName, string accountNumber, string destination
            , bool grabLicense)
        {
            _errorString = "General Error attempting to query panel detail.";
            if (!string.IsNullOrWhiteSpace(cloudID) && !string.IsNullOrWhiteSpace(_protocolVersion))
            {
                var request = new RestRequest(string.Format("{0}/panels/{1}", _protocolVersion, cloudID), Method.PUT);
                // The JSON content type and format make AddBody serialize the object as JSON
                // rather than as form data.
                request.AddHeader("Content-Type", "application/json");
                request.RequestFormat = DataFormat.Json;

                JSONPanelUpdate newPanels = new JSONPanelUpdate();
                newPanels.friendlyName = panelName;
                newPanels.accountNumber = accountNumber;
                newPanels.destination = destination;

                // Only the three fields set above are placed in the body.
                request.AddBody(newPanels);

                var response = _restClient.Execute(request);

                // With no braces, the inner if/else forms this if's body and the final else pairs
                // with this null test, so a null response reaches the handler.
                if (response != null)

                    if (response.StatusCode == System.Net.HttpStatusCode.OK || response.StatusCode == System.Net.HttpStatusCode.NoContent)
                    {
                        // successful 
                        ActivatePanelService(cloudID, grabLicense);
                    }
                    else
                    {
                        // On the update call, 403 means the panel belongs to another company and
                        // 412 means no free licence. Activation maps the same codes differently.
                        if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.PanelAssigendToOtherCompany
                            };
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.NoFreeLicenseAvailable
                            };
                        }
                        else
                        {
                            RestResponseExceptionHandler(response);
                        }
                    }
                else
                {
                    RestResponseExceptionHandler(response);
                }
            }
        }

        /// <summary>
        /// POSTs an activation of the "REMOTE_CONNECT" service with the given auto-renew flag. It
        /// is reached only from SetPanelDetail after a successful update. Blank id or version skips
        /// the request silently. On success the response body is not used.
        /// </summary>
        private void ActivatePanelService(string cloudID, bool autorenew)
        {
            _errorString = "General Error attempting to activate service";
            if (!string.IsNullOrWhiteSpace(cloudID) && !string.IsNullOrWhiteSpace(_protocolVersion))
            {
                var request = new RestRequest(string.Format("{0}/panels/{1}/activate", _protocolVersion, cloudID), Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.RequestFormat = DataFormat.Json;

                JSONPanelActivate newPanels = new JSONPanelActivate();
                // The service name is fixed, so every activation requests the same service.
                newPanels.serviceName = "REMOTE_CONNECT";
                newPanels.autoRenew = autorenew;
                request.AddBody(newPanels);

                var response = _restClient.Execute(request);

                if (response != null)
                {
                    if (response.StatusCode == System.Net.HttpStatusCode.OK || response.StatusCode == System.Net.HttpStatusCode.NoContent)
                    {
                        string retVal = response.Content;
                        if (!string.IsNullOrWhiteSpace(retVal))
                        {
                        }
                    }
                    else
                    {
                        // For activation, 403 is treated as a suspended account and 412 as the
                        // panel not being connected, which differs from the mappings used for the
                        // panel routes.
                        if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.SuspendedAccount
                            };
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.PanelNotConnected
                            };
                        }
                        else
                        {
                            RestResponseExceptionHandler(response);
                        }
                    }
                }
                else
                {
                    RestResponseExceptionHandler(response);
                }
            }
        }

        /// <summary>
        /// Turns a response into a CBSRestException or returns quietly. A null response throws with
        /// StatusCode 0. Statuses 100, 101, 200–204, 302, 304 and 306 return, and so do any others
        /// listed without throwEx; all remaining codes, including unknown ones, throw. Callers
        /// reach this only after their own success checks fail, so a quiet return lets them fall
        /// back to their default result.
        /// </summary>
        private void RestResponseExceptionHandler(IRestResponse response)
        {
            string errorText;
            if(response == null)
            {
                errorText = string.Format("Empty Response from CBS");
                throw new CBSRestException(errorText)
                {
                    StatusCode = 0,
                    StatusDescription = errorText
                };
            }

            bool throwEx = false;
            string extraInfo = string.Empty;
            // A transport failure, which RestSharp reports as status 0, matches no case and falls
            // to the default, so it throws.
            switch (response.StatusCode)
            {
                #region All The Work We Don't Care About
                case System.Net.HttpStatusCode.Continue:
                case System.Net.HttpStatusCode.SwitchingProtocols:
                case System.Net.HttpStatusCode.OK:
                case System.Net.HttpStatusCode.Created:
                case System.Net.HttpStatusCode.Accepted:
                case System.Net.HttpStatusCode.NonAuthoritativeInformation:
                case System.Net.HttpStatusCode.NoContent:
                    break;
                // 205 and 206 are not treated as success here, unlike the other 2xx codes.
                case System.Net.HttpStatusCode.ResetContent:
                case System.Net.HttpStatusCode.PartialContent:
                    throwEx = true;
                    break;
                case System.Net.HttpStatusCode.MultipleChoices:
                case System.Net.HttpStatusCode.MovedPermanently:
                case System.Net.HttpStatusCode.SeeOther:
                case System.Net.HttpStatusCode.UseProxy:
                case System.Net.HttpStatusCode.TemporaryRedirect:
                    throwEx = true;
                    break;
                #endregion
                case System.Net.HttpStatusCode.BadRequest:
                case System.Net.HttpStatusCode.Unauthorized:
                case System.Net.HttpStatusCode.PaymentRequired:
                case System.Net.HttpStatusCode.Forbidden:
                case System.Net.HttpStatusCode.NotFound:
                case System.Net.HttpStatusCode.MethodNotAllowed:
                case System.Net.HttpStatusCode.NotAcceptable:
                case System.Net.HttpStatusCode.ProxyAuthenticationRequired:
                case System.Net.HttpStatusCode.RequestTimeout:
                case System.Net.HttpStatusCode.Conflict:
                case System.Net.HttpStatusCode.Gone:
                case System.Net.HttpStatusCode.LengthRequired:
                case System.Net.HttpStatusCode.PreconditionFailed:
                case System.Net.HttpStatusCode.RequestEntityTooLarge:
                case System.Net.HttpStatusCode.RequestUriTooLong:
                case System.Net.HttpStatusCode.UnsupportedMediaType:
                case System.Net.HttpStatusCode.RequestedRangeNotSatisfiable:
                case System.Net.HttpStatusCode.ExpectationFailed:
                    throwEx = true;
                    break;
                case System.Net.HttpStatusCode.InternalServerError:
                case System.Net.HttpStatusCode.NotImplemented:
                case System.Net.HttpStatusCode.BadGateway:
                case System.Net.HttpStatusCode.ServiceUnavailable:
                    throwEx = true;
                    break;
                case System.Net.HttpStatusCode.GatewayTimeout:
                    throwEx = true;
                    extraInfo = "Please ensure the URL is valid.";
                    break;
                case System.Net.HttpStatusCode.HttpVersionNotSupported:
                    throwEx = true;
                    break;
                // 302, 304 and 306 return without throwing, unlike the other 3xx codes listed
                // above.
                case System.Net.HttpStatusCode.Found:
                case System.Net.HttpStatusCode.NotModified:
                case System.Net.HttpStatusCode.Unused:
                    break;
                default:
                    throwEx = true;
                    break;
            }

            // The message puts the numeric code first. For example, a 504 gives "504 {description}
            // Please ensure the URL is valid.", and a 404 with no error message gives "404 "
            // followed by nothing.
            if (throwEx)
            {
                string errorMsg = "";
                if (!string.IsNullOrWhiteSpace(extraInfo))
                {
                    // Convert.ToInt32 on the enum gives the numeric HTTP code, such as 504, rather
                    // than its name.
                    errorMsg = string.Format("{0} {1} {2}", Convert.ToInt32(response.StatusCode), response.StatusDescription, extraInfo);
                }
                else
                {
                    // This branch uses RestSharp's ErrorMessage instead of the status description.
                    // ErrorMessage is often empty for plain HTTP errors and filled for transport
                    // failures.
                    errorMsg = string.Format("{0} {1} ", Convert.ToInt32(response.StatusCode), response.ErrorMessage);
                }

                throw new CBSRestException(errorMsg)
                {
                    StatusCode = response.StatusCode,
                    StatusDescription = errorMsg
                };
            }
            else
            {
                // All good so far
            }

        }


        /// <summary>
        /// POSTs the requested relay protocol to the panel's connections route and returns the
        /// relayAddress from the reply. Returns "" when any argument is blank (no request is made),
        /// when the body is empty, or when a status passes the handler without throwing. 403, 412
        /// and 409 each throw with their own ConnectionStatus.
        /// </summary>
        public string GetWebSocketURL(string relayProtocol, string panelID)
        {
            _errorString = string.Empty;
            string wsRelayAddress = string.Empty;


            _errorString = "General Error attempting to get Web Socket URL.";

            if (!string.IsNullOrWhiteSpace(panelID) && !string.IsNullOrWhiteSpace(_protocolVersion) && !string.IsNullOrWhiteSpace(relayProtocol))
            {
                var request = new RestRequest(string.Format("{0}/panels/{1}/connections", _protocolVersion, panelID), Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.RequestFormat = DataFormat.Json;
                // The body carries only the relay protocol name.
                JSONRelayProtocol newRelayProtocol = new JSONRelayProtocol();
                newRelayProtocol.relayProtocol = relayProtocol;
                request.AddBody(newRelayProtocol);

                var response = _restClient.Execute(request);

                if (response != null)
                {
                    // Only 200 is read as success here; any other 2xx goes to the handler, which
                    // returns quietly, leaving "" as the result.
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        if (!string.IsNullOrWhiteSpace(response.Content))
                        {
                            JavaScriptSerializer j = new JavaScriptSerializer();
                            JSONRelayAddress j2 = j.Deserialize<JSONRelayAddress>(response.Content);
                            if (j2 != null)
                            {
                                wsRelayAddress = j2.relayAddress;
                            }
                        }
                    }
                    else
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.PanelAssigendToOtherCompany
                            };
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.PanelNotConnected
                            };
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.Conflict)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.RPSRSCConflict
                            };
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.SuspendedAccount
                            };
                        }
                        else
                        {
                            RestResponseExceptionHandler(response);
                        }
                    }
                }
                else
                {
                    RestResponseExceptionHandler(response);
                }
            }

            return wsRelayAddress;
        }

        /// <summary>
        /// Returns the stored message, or "" when it is null or empty.
        /// </summary>
        public string GetLastError()
        {
            string errorString = string.Empty;
            if (!string.IsNullOrEmpty(_errorString))
            {
                errorString = _errorString;
            }
            return errorString;
        }


        /// <summary>
        /// Write-only. Assign it, for example with Rel5_3_0, before any panel call, since those
        /// calls build their paths from it.
        /// </summary>
        public string Version
        {
            set
            {
                _protocolVersion = value;
            }
        }

        /// <summary>
        /// POSTs to the panel's token route and deserializes the reply only on 201 Created. Unlike
        /// most methods, it never uses the shared handler: 403 maps to RPSUserNotAuthorized, 409 to
        /// TokenAlreadyAssigned, and every other status, even 200, throws UnknownError. A blank id
        /// or version throws instead of returning. A null response returns the empty token object.
        /// </summary>
        public JSONAuthenticationToken GetAuthenticationToken(string panelID)
        {
            JSONAuthenticationToken authenticationToken = new JSONAuthenticationToken();

            _errorString = string.Empty;

            _errorString = "General Error attempting to get panel token.";
            if (!string.IsNullOrWhiteSpace(panelID) && !string.IsNullOrWhiteSpace(_protocolVersion))
            {
                var request = new RestRequest(string.Format("{0}/panels/{1}/token", _protocolVersion, panelID), Method.POST);

                var response = _restClient.Execute(request);

                if (response != null)
                {
                    // Only 201 counts as success, so a 200 from the server goes to the
                    // UnknownError branch.
                    if (response.StatusCode == System.Net.HttpStatusCode.Created)
                    {
                        string retVal = response.Content;
                        if (!string.IsNullOrWhiteSpace(retVal))
                        {
                            JavaScriptSerializer j = new JavaScriptSerializer();
                            authenticationToken = j.Deserialize<JSONAuthenticationToken>(retVal);
                        }
                    }
                    else
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.RPSUserNotAuthorized
                            };
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.Conflict)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.TokenAlreadyAssigned
                            };
                        }
                        else
                        {
                            throw new CBSRestException(string.Format("Unsupported StatusCode from CBS: {0}", response.StatusCode))
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.UnknownError
                            };
                        }
                    }
                
                }
            }
            else
            {

                // The message includes both values, so a blank panel id or an unset Version shows
                // up directly in the exception text.
                throw new CBSRestException(string.Format("Panel ID and CBS Version incorrect.: {0}, {1}", panelID, _protocolVersion))
                {
                    StatusCode = 0,
                    ConnectionStatus = Enums.CBSEnums.ConnectionStatus.UnknownError
                };
            }

            return authenticationToken;
        }

        /// <summary>
        /// DELETEs the panel's token and returns the HTTP status. 204 is the success case and 403
        /// throws RPSUserNotAuthorized. Other codes go to the handler, so a 200 returns 200 without
        /// throwing. A blank id or version returns Forbidden without sending anything.
        /// </summary>
        public HttpStatusCode RevokeAuthenticationToken(string panelID)
        {
            HttpStatusCode retCode = HttpStatusCode.Forbidden;
            JSONAuthenticationToken authenticationToken = new JSONAuthenticationToken();

            _errorString = string.Empty;

            _errorString = "General Error attempting to revoke panel token.";
            if (!string.IsNullOrWhiteSpace(panelID) && !string.IsNullOrWhiteSpace(_protocolVersion))
            {
                var request = new RestRequest(string.Format("{0}/panels/{1}/token", _protocolVersion, panelID), Method.DELETE);


                var response = _restClient.Execute(request);

                if (response != null)
                {
                    // Captured before the branches, so any status the handler lets through is
                    // still the one returned.
                    retCode = response.StatusCode;
                    if (response.StatusCode == System.Net.HttpStatusCode.NoContent)
                    {
                        // Success
                    }
                    else
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.RPSUserNotAuthorized
                            };
                        }
                        else
                        {
                            RestResponseExceptionHandler(response);
                        }
                    }
                }
                else
                {
                    RestResponseExceptionHandler(response);
                }
            }

            return retCode;
        }


        /// <summary>
        /// Sets the process-wide ServicePointManager callback to null, which restores default
        /// certificate validation for every HttpWebRequest-based connection in the process, not
        /// just this client.
        /// </summary>
        public static void ToggleValidatingCerts(bool allowBadCerts)
        {
            // Standard validation
            ServicePointManager.ServerCertificateValidationCallback = null;
        }

        /// <summary>
        /// Accepts a certificate only when SslPolicyErrors is None, the same outcome as default
        /// validation.
        /// </summary>
        private static bool AcceptAllCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// GETs the versioned "user_evaluator" route and maps its status to an account state: 204
        /// means Success, 401 NoExistingAccount, 424 UserIsNotActivated and 403 SuspendedAccount.
        /// Other codes go to the handler, and any it lets through, such as 200, leave UnknownError
        /// as the result.
        /// </summary>
        public Enums.CBSEnums.ConnectionStatus TestConnection()
        {
            Enums.CBSEnums.ConnectionStatus retVal = Enums.CBSEnums.ConnectionStatus.UnknownError;

            var request = new RestRequest(string.Format("{0}/user_evaluator", _protocolVersion), Method.GET);
            retVal = Enums.CBSEnums.ConnectionStatus.UnknownError;
            var response = _restClient.Execute(request);

            Exception e = response.ErrorException;
            if (response != null)
            {
                if (response.StatusCode == System.Net.HttpStatusCode.NoContent)
                {
                    retVal = Enums.CBSEnums.ConnectionStatus.Success;
                }
                else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    retVal = Enums.CBSEnums.ConnectionStatus.NoExistingAccount;
                }
                else if ((int)response.StatusCode == 424) // WebDAV Status Code
                {
                    retVal = Enums.CBSEnums.ConnectionStatus.UserIsNotActivated;
                }
                else if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                {
                    retVal = Enums.CBSEnums.ConnectionStatus.SuspendedAccount;
                }
                else
                {
                    RestResponseExceptionHandler(response);
                }
            }
            else
            {
                RestResponseExceptionHandler(response);
            }
            return retVal;
        }

        /// <summary>
        /// POSTs a callback request for the panel whose body carries the given IP and port, with
        /// options.tcp set to false. A blank cloud id or version skips the request silently. 200
        /// and 204 are success, 403 throws PanelNotConnected and 412 throws NoFreeLicenseAvailable;
        /// other codes go to the handler.
        /// </summary>
        public void SendCallBackRequest(string relayProtocol, string cloudID, bool usePayload, string value, string IP, int port)
        {
            // Sets the same general message as the panel-detail calls, so GetLastError cannot tell
            // this call's failure apart from theirs.
            _errorString = "General Error attempting to query panel detail.";
            if (!string.IsNullOrWhiteSpace(cloudID) && !string.IsNullOrWhiteSpace(_protocolVersion))
            {
                var request = new RestRequest(string.Format("{0}/panels/{1}/callback", _protocolVersion, cloudID), Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.RequestFormat = DataFormat.Json;

                JSONCloudCallback cloudCallback = new JSONCloudCallback();
                cloudCallback.options.tcp = false;
                cloudCallback.ip = IP;
                cloudCallback.port = port;

                request.AddBody(cloudCallback);

                var response = _restClient.Execute(request);

                // As in SetPanelDetail, the brace-less inner if/else is this test's body, and the
                // later else pairs with the null check, so a null response reaches the handler.
                if (response != null)

                    if (response.StatusCode != System.Net.HttpStatusCode.OK && response.StatusCode != System.Net.HttpStatusCode.NoContent)
                    {
                        // On the callback route, 403 is read as the panel not being connected.
                        if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                        {
                            var ex = new CBSRestException();
                            ex.StatusCode = response.StatusCode;
                            ex.ConnectionStatus = Enums.CBSEnums.ConnectionStatus.PanelNotConnected;
                            throw ex;
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                        {
                            throw new CBSRestException()
                            {
                                StatusCode = response.StatusCode,
                                ConnectionStatus = Enums.CBSEnums.ConnectionStatus.NoFreeLicenseAvailable
                            };
                        }
                        else
                        {
                            RestResponseExceptionHandler(response);
                        }
                    }
                    else
                    {
                        // Success!
                    }


                else
                {
                    RestResponseExceptionHandler(response);
                }
            }

        }
    }
}
