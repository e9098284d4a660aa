/*
 * Wraps one CBSRESTful client per instance and points it at the cloud service. A WSStateInfo,
 * given to the constructor, GetCBSDetails or GetOnlyCBSDetails, sets the client's URL, dealer
 * credentials, version and either the proxy or an access token. The other methods pass panel
 * queries, registration, relay URL lookups and token calls to that client. They turn its results,
 * and the HTTP codes of any CBSRestException, into CloudConnectionStatus values. The static fields
 * (CloudUrl, the CIAM flags and the token strings) are shared by every instance. Each setup
 * overwrites CloudUrl, and ReadCiamflagregistry overwrites the flags. IsNetworkAvailable and the
 * proxy test work without the client.
 */
using RPSCloud.JSONObjects;
using System;
using RPSCloud.Exceptions;
using System.Net;
using System.IO;

namespace RPSCloud
{
    public class CloudRestfulService
    {
        /// <summary>
        /// gets or sets ClientID
        /// </summary>
        public string ClientID { get; set; }

        /// <summary>
        /// gets or sets ProtocolVersion 
        /// </summary>
        public string ProtocolVersion { get; set; }

        /// <summary>
        /// Holds the settings the client was last set up from; the two-argument constructor and
        /// both Get...Details methods replace it, and TestCloudConnection returns its WSDealerID.
        /// </summary>
        private WSStateInfo wsInfo;
        public WSStateInfo WSServiceInfo
        {
            get { return wsInfo; }
        }

        // Reference to CBS RESTful webservice
        private CBSRESTful _cbsREST = null;

        /// <summary>
        /// gets or sets AccessToken
        /// </summary>
        public static string CiamAccessToken = "";

        /// <summary>
        /// gets or sets RefreshToken
        /// </summary>
        public static string CiamRefreshToken = "";

        /// <summary>
        /// gets or sets CIAMEnabled
        /// </summary>
        public static bool CIAMEnabled = false;

        /// <summary>
        /// gets or sets AllowCBSAuthCloudPanelConnections
        /// </summary>
        public static bool AllowCBSAuthCloudPanelConnections = true;

        /// <summary>
        /// gets the URL of the cloud service last set up
        /// </summary>
        public static string CloudUrl = "";
        /// <summary>
        /// These hold the same strings as CBSEnums.RelayProtocolRPS and
        /// CBSEnums.RelayProtocolMode2.
        /// </summary>
        public const string RELAY_PROTOCOL_RPS = "RPS";
        public const string RELAY_PROTOCOL_MODE2 = "Mode2";

        private string m_operatorGUID = string.Empty;

        /// <summary>
        /// gets or sets the cloud domain, and the consent the signed-in operator gave and the page that edits it,
        /// kept with the service (its requests carry none of them)
        /// </summary>
        public string DomainName { get; set; }
        public string ConsentData { get; set; }
        public string ConsentEditUrl { get; set; }

        /// <summary>
        /// gets or sets the signed-in operator's access token: when set, the requests of the service set up
        /// by GetOnlyCBSDetails carry it in place of the dealer's credentials
        /// </summary>
        public string Cidm_Access_Token { get; set; }

        public CloudRestfulService()
        {
            // The client is made once and kept; every later setup reconfigures this same object
            // rather than replacing it.
            _cbsREST = new CBSRESTful();

        }

        /// <summary>
        /// The chained default constructor must run first because SetupCloudService uses _cbsREST.
        /// ProtocolVersion must be set before the setup, which reads it into the client's version
        /// string ("1" gives "v1").
        /// </summary>
        public CloudRestfulService(WSStateInfo cloudInfo)
            : this()
        {
            this.wsInfo = cloudInfo;
            this.ProtocolVersion = "1";
            this.SetupCloudService();
        }

        public void ToggleValidatingCerts(bool allowBadCerts)
        {
            CBSRESTful.ToggleValidatingCerts(allowBadCerts);

        }

        /// <summary>
        /// Unlike GetOnlyCBSDetails, this keeps the current ProtocolVersion. On an instance built
        /// with the default constructor that is still null, so the client's version becomes just
        /// "v".
        /// </summary>
        public void GetCBSDetails(WSStateInfo _wsinfo)
        {
            try
            {
                this.wsInfo = _wsinfo;
                this.SetupCloudService();
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Set Cidm_Access_Token before calling this; the setup only reads it once, right after the
        /// client is configured.
        /// </summary>
        public void GetOnlyCBSDetails(WSStateInfo _wsinfo)
        {
            try
            {
                this.wsInfo = _wsinfo;
                this.ProtocolVersion = "1";
                this.SetupCloudServiceOnlyCBS();
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Open Mapped File.
        /// </summary>
        public string OpenMappedfile()
        {
            // Returns the text stored in the shared memory mapping "CIAMAccesToken", or an empty
            // string on any failure, including when no mapping of that name exists.
            try
            {
                // Capacity for the shared memory
                int capacity = 1024 * 1024;

                //Create a block of data to hold the data for the message.
                byte[] buffer = new byte[capacity];

                using (System.IO.MemoryMappedFiles.MemoryMappedFile CTC = System.IO.MemoryMappedFiles.MemoryMappedFile.OpenExisting("CIAMAccesToken"))
                {
                   

                    // Copies up to 1 MiB, starting at offset 0x36 in the view, into the
                    // zero-filled buffer.
                    using (System.IO.MemoryMappedFiles.MemoryMappedViewAccessor accessor = CTC.CreateViewAccessor())
                    {
                        // Read the message from shared memory
                        int bytesRead = accessor.ReadArray<byte>(0x36, buffer, 0, buffer.Length);
                        
                    }
                }
                // The bytes are decoded as UTF-8, and TrimEnd drops the trailing zero bytes of the
                // unused buffer; for example, 40 bytes of text followed by zeros gives a
                // 40-character string. Zero bytes inside the text stay.
                return (System.Text.Encoding.UTF8.GetString(buffer).TrimEnd('\0'));
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Read ciamflag registry.
        /// </summary>
        public void ReadCiamflagregistry()
        {
            try
            {
                Microsoft.Win32.RegistryKey rkey;
            
                // Opens the setup key under LocalMachine read-only; this is null when the key is
                // absent, and then both static flags keep their current values.
                rkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ixdalin\\RPS\\Setup", false);
                
                if (rkey != null)
                {
                    // Convert.ToBoolean on the raw value gives false for a missing value (null),
                    // parses "True" or "false" in any case, and treats a nonzero DWORD as true.
                    // Other text throws FormatException, which the empty catch swallows. For
                    // example, if CiamEnabled reads fine but the next value is "yes", CIAMEnabled
                    // is updated and AllowCBSAuthCloudPanelConnections keeps its old value.
                    CIAMEnabled = Convert.ToBoolean(rkey.GetValue("CiamEnabled"));
                    AllowCBSAuthCloudPanelConnections = Convert.ToBoolean(rkey.GetValue("AllowCBSAuthCloudPanelConnections"));
                }
                
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Does nothing when wsInfo is null. Otherwise it publishes the URL in the static CloudUrl
        /// and configures the client's version, the dealer ID and password, and the proxy taken
        /// from wsInfo.
        /// </summary>
        private void SetupCloudService()
        {
            if (this.wsInfo != null)
            {
                // Passes false as allowBadCerts to the static CBSRESTful.ToggleValidatingCerts, so
                // the setting is not tied to this instance's client.
                this.ToggleValidatingCerts(false);
                CloudUrl = this.wsInfo.WebServiceURL;
                // Gives "v1" for ProtocolVersion "1"; a null ProtocolVersion gives "v".
                _cbsREST.Version = "v" + this.ProtocolVersion;
                _cbsREST.SetupWebService(this.wsInfo.WebServiceURL, 
                                         this.wsInfo.WSDealerID, 
                                         this.wsInfo.WSPassword, true);
                _cbsREST.SetupWebProxy(this.wsInfo.UseProxy,
                                        this.wsInfo.ProxyURL,
                                        this.wsInfo.ProxyPort,
                                        this.wsInfo.UseDefaultCredentials,
                                        this.wsInfo.ProxyUser,
                                        this.wsInfo.ProxyPassword,
                                        this.wsInfo.ProxyDomain);
            }
        }



        /// <summary>
        /// Differs from SetupCloudService in using SetupWebServiceOnlyCBS and in setting no proxy.
        /// When an operator token is present, it is applied after the service setup.
        /// </summary>
        private void SetupCloudServiceOnlyCBS()
        {
            if (this.wsInfo != null)
            {

                this.ToggleValidatingCerts(false);
                CloudUrl = this.wsInfo.WebServiceURL;
				_cbsREST.Version = "v" + this.ProtocolVersion;
                _cbsREST.SetupWebServiceOnlyCBS(this.wsInfo.WebServiceURL,
                                         this.wsInfo.WSDealerID,
                                         this.wsInfo.WSPassword, true);
                // A null or empty token skips the call, and the client keeps the dealer
                // credentials it was just given.
                if (!string.IsNullOrEmpty(this.Cidm_Access_Token))
                    _cbsREST.UseAccessToken(this.Cidm_Access_Token);
            }

        }

        /// <summary>
        /// Passes throwExceptions as false, so any failure comes back as a status rather than an
        /// exception.
        /// </summary>
        public WebProxyTest.ProxyConnectionStatus TestProxyConnection(bool useProxy, string proxyURL, string proxyPort, bool useDefaulatCredentials, string proxyuser, string password, string domain)
        {
            WebProxyTest wpt = new WebProxyTest();
            return wpt.TestProxyConnection(false, useProxy, proxyURL, proxyPort, useDefaulatCredentials, proxyuser, password, domain);
        }

        /// <summary>
        /// Negative values are credential, panel and licence failures, 0 is success, and positive
        /// values are other errors. Many names are aliases with the same value, so a switch can use
        /// only one name per value, == cannot tell aliases apart, and ToString on a shared value
        /// returns one of its names.
        /// </summary>
        public enum CloudConnectionStatus
        {
            INVALID_CREDENTIALS = -1,
            PANEL_NOT_FOUND = -2,
            PANEL_NOT_CONNECTED = -3,
            NO_LICENSE = -4,

            OK = 0,
            Success = OK,
            SUCCESS = OK,
            Connected = OK,
            NO_PROXY_CREDENTIALS = 1,
            WRONG_URL = 2,
            BAD_PROXY_PORT = 3,
            BAD_PROXY_CREDENTIALS = 4,
            ERROR = 5,
            UN_KNOWN = 6,
            PANEL_ASSIGNED_TO_OTHERCOMPANY = 7,
            NO_FREE_LICENSE_AVAILABLE = 8,
            RPSUSER_NOT_AUTHORIZED = 9,
            RPSRSC_CONFLICT = 10,
            NO_EXISTING_ACCOUNT = 11,
            USER_NOT_ACTIVATED = 12,
            TOKEN_ALREADY_ASSIGNED = 13,
            SUSPENDED_ACCOUNT = 14,
            ONLINESERVICETOKEN_NOTAVAILABLE = 15,

            // Names the panel view reads these statuses under.
            ConnectOk = OK,
            Statusok = OK,
            CloudPanelMappingSuccess = OK,
            Unauthorized = INVALID_CREDENTIALS,
            NotFound = PANEL_NOT_FOUND,
            NotLicensed = NO_LICENSE,
            PanelNotSubscribed = NO_LICENSE,
            ConfigureProxyCredentials = NO_PROXY_CREDENTIALS,
            NotConnectedToProxyServer = WRONG_URL,
            ProxyAuthenticationRequired = BAD_PROXY_CREDENTIALS,
            Failed = ERROR,
            CloudError = ERROR,
            CloudConnectionProblem = ERROR,
            UnhandledException = ERROR,
            Unknown = UN_KNOWN,
            UnknownError = UN_KNOWN,
            // Names the main window reads these statuses under: a connection not tested yet, the cloud
            // status test's outcomes, and a password the service reports expired (its own status; no reply
            // of the service the program calls gives it).
            ArgumentIssues = UN_KNOWN,
            CBS_STATUS_OK = OK,
            CBS_ERROR_INVALID_PRODUCTKEY = INVALID_CREDENTIALS,
            PasswordExpired = 16,
            AlreadyRegistered = PANEL_ASSIGNED_TO_OTHERCOMPANY,
            MaximumRegistrationExceeded = NO_FREE_LICENSE_AVAILABLE,
            Forbidden = RPSUSER_NOT_AUTHORIZED,

            // Statuses the panel view tells apart that this service does not report.
            OSKeyValidationFailed = 100,
            OSKeyAlreadyMapped = 101,
            OSKeyNotMapped = 102,
            OSKeyAlreadyApproved = 103,
            OSKeyPendingForApproval = 104,
            OSKeyProcessingInProgress = 105,
            AccountDisabled = 106,

            // Names the configuration dialog's cloud test reads these statuses under, and the ones it tells
            // apart that this service does not report.
            CONNECTED = OK,
            NONE = UN_KNOWN,
            NON_PROXY = NO_PROXY_CREDENTIALS,
            DNS_FAILURE = WRONG_URL,
            PROXY_CONNECT_FAILURE = BAD_PROXY_PORT,
            WEB_PROXY_AUTHENTICATION_FAILURE = BAD_PROXY_CREDENTIALS,
            NETWORK_ERROR = ERROR,
            SERVER_ERROR = UN_KNOWN,
            /// <summary>
            /// The numbers 110 to 117 each carry two names from different groups. For example,
            /// NETWORK_DISCONNECT and InvalidInstalledAccountPanelQueryVersion are both 110, so
            /// such pairs compare equal.
            /// </summary>
            NETWORK_DISCONNECT = 110,
            OTHERS = 111,
            CONNECT_FAILURE = 112,
            TIMEOUT = 113,
            PROXY_TIMEOUT = 114,
            OPERATION_CANCELLED = 115,
            FAILED_INVALID_CERTIFICATE = 116,
            FAILED_CERT_CHAIN_VERIFICATION = 117,
            AccountDeleted = 107,
            InvalidInstalledAccountPanelQueryID = 108,
            InvalidInstalledAccountPanelQueryKey = 109,
            InvalidInstalledAccountPanelQueryVersion = 110,
            ProtocolNotSupported = 111,
            PanelModelInstalledNotFound = 112,
            PanelModelInvalidPanelID = 113,
            ModelNotSelected = 114,
            DeviceInstalled = 115,
            CertificateNameMisMatch = 116,
            InvalidPanelInformation = 117,
            BadGateway = 118,
            Unavailable = 119,
            GatewayTimeout = 120,
            EmpytId = 121,

            // Names the template view reads these statuses under (a status before the test, and the results it
            // tests for), and the ones it tells apart that this service does not report.
            NoError = OK,
            ConnectionStatus_OK = OK,
            CONNECT_STATUS_CONNECTED = OK,
            InvalidCredentials = INVALID_CREDENTIALS,
            AuthError = INVALID_CREDENTIALS,
            CONNECT_CBS_INVALID_EMAIL = INVALID_CREDENTIALS,
            ServerCommunicationError = ERROR,
            /// <summary>
            /// TestCloudConnection4mTreeview starts from this status, so it is what callers see
            /// when the test gives a result that TestCloudConnection does not map.
            /// </summary>
            NotConnected = 200,
            UnableToConnect = NotConnected,
            CONNECT_ERROR_NOT_CONNECTED = NotConnected,
            ConnectionStatus_Inavlid_Script = 201,
            None = 202,
            SyncSucess = 203,
            SyncFailed = 204,
            RegisterSucess = 205,
            FailedWithoutMessage = 206,
            AlreadyRegisteredPS = 207,
            InvalidInstallerID = 208,
            ProductIDNotAvailable = 209,
            InvalidProductId = 210,
            InformationNotAvailable = 211,
            PanelNotAvailableForPairing = 212,
            NotPanelMaker = 213,
            NotAMappedUserAccount = 214,
            ProxyFailed = 215,
            ProxyInvalidCredentials = 216,
            ProxyAuthenticationFailed = 217,
            ProxyConfigurationFileNotFound = 218,
            ServerConnectionFailure = 219,
            ProxyAuthenticationFailure = 220,
            InvalidWebProxiesSettings = 221
        }


        /// <summary>
        /// Tests the dealer's connection to the service; returns the dealer ID it tested when the test
        /// succeeds, else an empty string.
        /// </summary>
        public string TestCloudConnection(ref string errorMessage, ref CloudConnectionStatus status)
        {
            // status is ref, and its incoming value stays whenever TestConnection returns a value
            // the switch has no case for, such as PanelNotConnected or RPSUserNotAuthorized. Only
            // CBSRestException is caught; any other exception reaches the caller.
            errorMessage = string.Empty;

            try
            {
                // Refreshes the static CIAM flags from the registry before each test; the outcome
                // below does not depend on them.
                ReadCiamflagregistry();

                switch (_cbsREST.TestConnection())
                {
                    case RPSCloud.Enums.CBSEnums.ConnectionStatus.Success:
                        status = CloudConnectionStatus.OK;
                        break;
                    // Both an unknown dealer and a missing account are reported as invalid
                    // credentials.
                    case RPSCloud.Enums.CBSEnums.ConnectionStatus.InvalidCredentials:
                    case RPSCloud.Enums.CBSEnums.ConnectionStatus.NoExistingAccount:
                        status = CloudConnectionStatus.INVALID_CREDENTIALS;
                        break;
                    case RPSCloud.Enums.CBSEnums.ConnectionStatus.InvalidProxy:
                        status = CloudConnectionStatus.BAD_PROXY_CREDENTIALS;
                        break;
                    case RPSCloud.Enums.CBSEnums.ConnectionStatus.InvalidURL:
                        status = CloudConnectionStatus.WRONG_URL;
                        break;
                    case RPSCloud.Enums.CBSEnums.ConnectionStatus.SuspendedAccount:
                        status = CloudConnectionStatus.SUSPENDED_ACCOUNT;
                        break;
                    case RPSCloud.Enums.CBSEnums.ConnectionStatus.UserIsNotActivated:
                        status = CloudConnectionStatus.USER_NOT_ACTIVATED;
                        break;
                    case RPSCloud.Enums.CBSEnums.ConnectionStatus.UnknownError:
                        status = CloudConnectionStatus.UN_KNOWN;
                        break;
                }
            }
            catch (CBSRestException e)
            {
                // The service's status text becomes the error message only on this path; on the
                // normal path errorMessage stays empty.
                errorMessage = e.StatusDescription;
                // Maps the HTTP code of the failed call. For example, 401 means the credentials
                // were refused, 407 means the proxy wants credentials, 404 means the URL is wrong,
                // and anything else, such as 500, becomes ERROR.
                switch ((uint)e.StatusCode)
                {
                    case 401:
                        status = CloudConnectionStatus.INVALID_CREDENTIALS;
                        break;
                    case 407:
                        status = CloudConnectionStatus.NO_PROXY_CREDENTIALS;
                        break;
                    case 404:
                        status = CloudConnectionStatus.WRONG_URL;
                        break;
                    default:
                        status = CloudConnectionStatus.ERROR;
                        break;
                }
            }
            // Returns the dealer ID only when the status is OK and settings exist. A test that
            // left status at NotConnected (200), for instance, returns an empty string.
            return status == CloudConnectionStatus.OK && this.wsInfo != null ? this.wsInfo.WSDealerID : string.Empty;
        }

        /// <summary>
        /// The connection test the tree view runs: the same test of the dealer's credentials (the panel's
        /// product ID and validation code it is given take no part in it).
        /// </summary>
        public void TestCloudConnection4mTreeview(string productID, string validationCode, out string errorMessage, out CloudConnectionStatus status)
        {
            errorMessage = string.Empty;
            // The out parameter must be assigned before it can be passed by ref, and NotConnected
            // is what remains if the test maps no result.
            status = CloudConnectionStatus.NotConnected;
            TestCloudConnection(ref errorMessage, ref status);
        }

        /// <summary>
        /// The panel's cloud details as the web bridge reports them (RalsaRa.WebBridgeServiceHandler): its
        /// service activated while the bridge gives it as ONLINE or OFFLINE, with the licence's expiry;
        /// connected when ONLINE; its wiring, micro-emissions limit and country. Null when the bridge has no answer.
        /// </summary>
        public JSONPanelDetail GetOnlyCBSDetailsFromWebBridge(string panelID)
        {
            RalsaRa.WebbridgeCloudStatus bridgeStatus = new RalsaRa.WebBridgeServiceHandler().GetPanelCloudRegistrationStatus(panelID);
            // A missing reply or an empty onlineStatus yields null rather than a detail with every
            // flag false.
            if (bridgeStatus == null || string.IsNullOrEmpty(bridgeStatus.onlineStatus))
                return null;
            // Upper-casing makes the comparisons case-insensitive, so "online" counts as ONLINE.
            string onlineStatus = bridgeStatus.onlineStatus.ToUpper();
            // connected is stored as bool.ToString ("True" or "False"), which
            // GetPanelCloudConnectionStatus can read back with Convert.ToBoolean. activated is
            // true for ONLINE or OFFLINE and false for any other text, and that first service
            // state is what hasValidLicense checks.
            return new JSONPanelDetail
            {
                cloudId = panelID,
                connected = (onlineStatus == "ONLINE").ToString(),
                serviceStates = new[] { new JSONServiceState { activated = onlineStatus == "ONLINE" || onlineStatus == "OFFLINE", expirationDate = bridgeStatus.licenseExpDate } },
                IsWiringActivated = bridgeStatus.isWiringActivated,
                isMicroemissionsLimit = bridgeStatus.isMicroemissionsLimit,
                countryCode = bridgeStatus.countryCode
            };
        }

        /// <summary>
        /// Fetches the panel's detail and maps it. A null detail gives NO_LICENSE. A connected
        /// value reading true gives OK, and one reading false gives PANEL_NOT_CONNECTED. Any
        /// exception gives ERROR, with its message in errorMessage.
        /// </summary>
        public CloudConnectionStatus GetPanelCloudConnectionStatus(string productID, ref string errorMessage)
        {
            errorMessage = string.Empty;

            try
            {
                JSONPanelDetail json_panel = _cbsREST.GetPanelDetail(productID);
                if (json_panel != null)
                {
                    // Convert.ToBoolean(string) turns a null connected into false, parses "True"
                    // or "false", and throws FormatException on other text, which the catch turns
                    // into ERROR.
                    if (Convert.ToBoolean(json_panel.connected))
                    {
                        return CloudConnectionStatus.OK;
                    }
                    else
                    {
                        return CloudConnectionStatus.PANEL_NOT_CONNECTED;
                    }
                }
                else
                {
                    return CloudConnectionStatus.NO_LICENSE;
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return CloudConnectionStatus.ERROR;
            }
        }

        /// <summary>
        /// Same fetch as GetPanelCloudConnectionStatus, but it checks hasValidLicense, which is
        /// "True" only when the first service state is activated. An inactive licence and a missing
        /// detail both give NO_LICENSE.
        /// </summary>
        public CloudConnectionStatus HasValidLicense(string productID, ref string errorMessage)
        {
            errorMessage = string.Empty;

            try
            {
                JSONPanelDetail json_panel = _cbsREST.GetPanelDetail(productID);
                if (json_panel != null)
                {
                    if (Convert.ToBoolean(json_panel.hasValidLicense))
                    {
                        return CloudConnectionStatus.OK;
                    }
                    else
                    {
                        return CloudConnectionStatus.NO_LICENSE;
                    }
                }
                else
                {
                    return CloudConnectionStatus.NO_LICENSE;
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return CloudConnectionStatus.ERROR;
            }
        }


        /// <summary>
        /// Reads the current detail and takes autoRenew from its first service state; with no
        /// detail or no states, autoRenew is false. SetPanelDetail runs only when autoRenew and
        /// grabLicense differ, and the panel is then read again. When they match, for example
        /// autoRenew true with grabLicense true, nothing is sent and the detail comes back as read,
        /// possibly null.
        /// </summary>
        public JSONPanelDetail RegisterCloudService(string cloudID, string panelName, string accountNumber,
                                                    string destination, bool grabLicense)
        {
            JSONPanelDetail json_panel = null;

            try
            {
                // GetCloudPanelDetails returns null rather than throwing when the read fails with
                // a CBSRestException, so a failed read is handled here like a panel with no
                // detail.
                json_panel = GetCloudPanelDetails(cloudID);

                bool autoRenew = false;

                if (json_panel != null)
                {
                    if (json_panel.serviceStates != null && json_panel.serviceStates.Length > 0)
                    {
                        autoRenew = Convert.ToBoolean(json_panel.serviceStates[0].autoRenew);
                    }
                }

                if ((autoRenew == false) & (grabLicense))
                {
                    json_panel = new JSONPanelDetail();
                    json_panel.cloudId = cloudID;

                    // The detail returned is whatever GetPanelDetail gives after the update, not
                    // the object built just above.
                    _cbsREST.SetPanelDetail(cloudID, panelName, accountNumber, destination, grabLicense);
                    json_panel = _cbsREST.GetPanelDetail(cloudID);
                }
                else if ((autoRenew == true) & (!grabLicense))
                {
                    json_panel = new JSONPanelDetail();
                    json_panel.cloudId = cloudID;

                    _cbsREST.SetPanelDetail(cloudID, panelName, accountNumber, destination, grabLicense);
                    json_panel = _cbsREST.GetPanelDetail(cloudID);
                }
            }
            catch (CBSRestException e)
            {
                throw e;
            }

            return json_panel;
        }

        /// <summary>
        /// Returns null both when the service has no detail and when the call throws
        /// CBSRestException; exceptions of other types reach the caller.
        /// </summary>
        public JSONPanelDetail GetCloudPanelDetails(string panelid)
        {
            JSONPanelDetail json_panelDetail = null;

            try
            {
                json_panelDetail = _cbsREST.GetPanelDetail(panelid);
            }
            catch (CBSRestException e)
            {
                string s = e.Message;
            }

            return json_panelDetail;

        }

        /// <summary>
        /// Any exception, not only CBSRestException, gives an empty string, so an empty result is
        /// the caller's only sign of failure.
        /// </summary>
        public string GetCloudServiceURL(string relayProtocol, string productID)
        {
            string cloudServiceURL = string.Empty;

            try
            {
                cloudServiceURL = _cbsREST.GetWebSocketURL(relayProtocol, productID);
            }
            catch (Exception)
            {
                cloudServiceURL = string.Empty;
            }

            return cloudServiceURL;
        }

        /// <summary>
        /// Exceptions from the client reach the caller: CBSRestException is rethrown and other
        /// types are not caught.
        /// </summary>
        public JSONAuthenticationToken GetAuthenticationToken(string panelid)
        {
            JSONAuthenticationToken at = null;
            try
            {
                at = _cbsREST.GetAuthenticationToken(panelid);

            }
            catch (CBSRestException e)
            {
                throw e;
            }

            return at;
        }
        public HttpStatusCode RevokeAuthenticationToken(string panelid)
        {
            HttpStatusCode statusCode =  HttpStatusCode.ServiceUnavailable;
            try
            {
                statusCode = _cbsREST.RevokeAuthenticationToken(panelid);

            }
            catch (CBSRestException e)
            {
                throw e;
            }

            return statusCode;
        }

        /// <summary>
        /// Returns false straight away when the platform reports no network. Otherwise it returns
        /// true at the first interface that is up and is not loopback, tunnel, negative-speed,
        /// named virtual or the loopback adapter; if every interface is filtered out, it returns
        /// false.
        /// </summary>
        public static bool IsNetworkAvailable()
        {
            if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()) 
                return false;

            foreach (System.Net.NetworkInformation.NetworkInterface item in
                System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (IsNetworkStatusStandard(item.OperationalStatus, item.NetworkInterfaceType) ||
                    IsNetworkSpeedLow(0, item.Speed) ||
                    IsVirtualCard(item.Description, item.Name) ||
                    item.Description.Equals("Microsoft Loopback Adapter",
                    StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                return true;
            }
            return false;
        }

        #region Static helper functions
        /// <summary>
        /// True means the interface should be skipped: it is down (any status other than Up) or it
        /// is a loopback or tunnel interface.
        /// </summary>
        private static bool IsNetworkStatusStandard(System.Net.NetworkInformation.OperationalStatus operationalStatus,
                                                    System.Net.NetworkInformation.NetworkInterfaceType networkInterfaceType)
        {
            return operationalStatus != System.Net.NetworkInformation.OperationalStatus.Up ||
                        networkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Loopback ||
                        networkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Tunnel;
        }

        /// <summary>
        /// Matches "virtual" anywhere in the description or name, ignoring case, so a description
        /// such as "Virtual Ethernet Adapter" is skipped.
        /// </summary>
        private static bool IsVirtualCard(string networkDescription, string networkName)
        {
            return networkDescription.IndexOf("virtual", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        networkName.IndexOf("virtual", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Called with a minimum of 0, so only an interface reporting a negative speed counts as
        /// low.
        /// </summary>
        private static bool IsNetworkSpeedLow(long minimumSpeed, long networkSpeed)
        {
            return networkSpeed < minimumSpeed;
        }
        #endregion

    }
}
