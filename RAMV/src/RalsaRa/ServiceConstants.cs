// The constant holders part 011's handlers name. Texts (log labels and messages, resource ids and default
// texts, captions) are their own names: the resource texts are missing, and the resource manager gives the id
// back. Names the services, files and settings know have the values the calls send or read.
namespace RalsaRa
{
	/// <summary>The device service's REST calls (mobile users) and the JSON it sends.</summary>
	public static class RPSOnlineServiceConstants
	{
		/// <summary>
		/// These go out as JSON property names exactly as written, so each must match the service's
		/// field name letter for letter, case included.
		/// </summary>
		public const string PANEL_NAME = "panelName";
		public const string CUSTOMER_ID = "customer";
		public const string CONNECTIONITEMS = "connections";
		public const string DIRECTIPCONNECTION = "directIpConnection";
		public const string PANELDATA = "panelData";
		/// <summary>
		/// The key sent is "passcodes"; the suffix of the constant's name is not part of it.
		/// </summary>
		public const string PASSCODES_remoteapp = "passcodes";
		/// <summary>
		/// Values like this one equal their own names; they are plain literals, not nameof, so
		/// renaming the constant leaves the logged text unchanged.
		/// </summary>
		public const string RPSONLINESERVICE_EXCEPTION = "RPSONLINESERVICE_EXCEPTION";
		public const string UPLODREFSETTING_METHOD_CALLER = "UPLODREFSETTING_METHOD_CALLER";
		public const string NONETWORK = "NONETWORK";
		public const string PING_INVITE_ERROR = "PING_INVITE_ERROR";
		public const string PING_INVITE_FAILED_ERROR = "PING_INVITE_FAILED_ERROR";
		public const string UPDATEREFERENCEDATA_METHOD_CALLER = "UPDATEREFERENCEDATA_METHOD_CALLER";
		public const string PUBLISHCUSTOMERDEVICEDETAILS_METHOD_CALLER = "PUBLISHCUSTOMERDEVICEDETAILS_METHOD_CALLER";
		public const string REMOVEMOBILEUSER_METHOD_CALLER = "REMOVEMOBILEUSER_METHOD_CALLER";
		public const string RPSSERVCICE_METHOD_START = "RPSSERVCICE_METHOD_START";
		/// <summary>
		/// Ends in a slash so a device id can follow directly; with b2bConfig_APIKey and a request
		/// id after it, device D1 and request R7 give /api/v1/devices/D1/mobileusers?requestId=R7.
		/// </summary>
		public const string b2bMU_API_URL = "/api/v1/devices/";
		/// <summary>
		/// Ends with requestId= so the id is appended with no separator; an id with characters
		/// reserved in a URL query has to be escaped first.
		/// </summary>
		public const string b2bConfig_APIKey = "/mobileusers?requestId=";
		public const string URI_PARAMETER = "URI_PARAMETER";
		/// <summary>
		/// HTTP method names are case-sensitive, so these stay upper case.
		/// </summary>
		public const string httpWebRequest_DELETE = "DELETE";
		/// <summary>
		/// The media type of a JSON body, as a Content-Type header value.
		/// </summary>
		public const string httpWebRequest_Contenttype = "application/json";
		public const string GRAPHQL_CIAMKEY = "ixdalin-jwt";
		/// <summary>
		/// Header name and scheme; the scheme's trailing space lets the token follow directly, so
		/// token abc gives "Bearer abc".
		/// </summary>
		public const string httpWebRequest_haederkey = "Authorization";
		public const string httpWebRequest_haedervalue = "Bearer ";
		public const string RESPONSE_STATUS_CODE = "RESPONSE_STATUS_CODE";
		public const string RESPONSE_STATUS_DELETE = "RESPONSE_STATUS_DELETE";
		public const string ONLINE_SERVICE_INPUT = "ONLINE_SERVICE_INPUT";
		public const string RPSSERVICE_METHOD_END = "RPSSERVICE_METHOD_END";
		public const string GETMOBILEUSER_METHOD_CALLER = "GETMOBILEUSER_METHOD_CALLER";
		/// <summary>
		/// This is the path without the query part of b2bConfig_APIKey; after device D1 it gives
		/// /api/v1/devices/D1/mobileusers.
		/// </summary>
		public const string b2bMU_Getmobile_APIKey = "/mobileusers";
		public const string httpWebRequest_GET = "GET";
		/// <summary>
		/// An encoding name in the form System.Text.Encoding.GetEncoding accepts.
		/// </summary>
		public const string httpWebRequest_responseEncoding = "utf-8";
		public const string PUSHCUSTOMERDEVICEDETAILS_METHOD_CALLER = "PUSHCUSTOMERDEVICEDETAILS_METHOD_CALLER";
		public const string UPDATECUSTOMERDETAILS_METHOD_CALLER = "UPDATECUSTOMERDETAILS_METHOD_CALLER";
	}

	/// <summary>Resource ids and log labels of the device service.</summary>
	public static class RPSConstants
	{
		/// <summary>What a line break in the server's version text becomes (nothing).</summary>
		public const string m_TwoQuotes = "";
		public const string XGR_COMM_LAN_WAN_FAILURE_TITLE = "XGR_COMM_LAN_WAN_FAILURE_TITLE";
		public const string XGR_COMM_COMMUNICATION_FAILURE_AFFIRMATION_MESSAGE = "XGR_COMM_COMMUNICATION_FAILURE_AFFIRMATION_MESSAGE";
		public const string DRSVRDEVDTLS_ERR_CPMMUNICATION_INTERRUPT_HEADERMSG = "DRSVRDEVDTLS_ERR_CPMMUNICATION_INTERRUPT_HEADERMSG";
		public const string DRSVRDEVDTLS_ERR_COMMUNICATION_INTERRUPTED_MSG = "DRSVRDEVDTLS_ERR_COMMUNICATION_INTERRUPTED_MSG";
		public const string XGR_REMOVE_USER_DELETE = "XGR_REMOVE_USER_DELETE";
		public const string RPSONLINE_SERVICE_UNKNOWN_ERROR = "RPSONLINE_SERVICE_UNKNOWN_ERROR";
		public const string XGR_USER_GET_GET = "XGR_USER_GET_GET";
		/// <summary>
		/// Stage and operation labels, each equal to its own name, so a label in the log leads
		/// straight back to the constant.
		/// </summary>
		public const string Stage_Device_APIOperation = "Stage_Device_APIOperation";
		public const string Device_Operation_Initizalize = "Device_Operation_Initizalize";
		public const string Operation_Device_GetDeviceIDByCloudID = "Operation_Device_GetDeviceIDByCloudID";
		public const string Device_Operation_InProgress = "Device_Operation_InProgress";
		public const string Failed = "Failed";
	}

	/// <summary>The limited device update (GraphQL): request, reply fields and log labels.</summary>
	public static class DeclareCL
	{
		public const string CALLED_BY = "CALLED_BY";
		public const string METHOD_INFO = "METHOD_INFO";
		public const string METHOD_ENTRY = "METHOD_ENTRY";
		public const string empty = "";
		public const string GW1_CATEGORY = "GW1";
		/// <summary>
		/// The same header name and scheme as the other holders; the trailing space separates the
		/// scheme from the token.
		/// </summary>
		public const string Auth = "Authorization";
		public const string Bearer = "Bearer ";
		public const string NO_RESPONSE = "NO_RESPONSE";
		public const string SERVICE_INPUT = "SERVICE_INPUT";
		public const string WEB_SERVICE_NO_RESPONSE = "WEB_SERVICE_NO_RESPONSE";
		public const string OTAU_API_FAILURE = "OTAU_API_FAILURE";
		/// <summary>
		/// Must stay equal to the field QueryConstructor.UpdateDeviceGraphQuery calls, because a
		/// GraphQL reply keys its data by that field's name.
		/// </summary>
		public const string updateDeviceInfo = "updateDeviceInfo";
		/// <summary>
		/// The only field the mutation selects ({ id } in
		/// QueryConstructor.UpdateDeviceGraphQuery1), so it is the one key the reply object can
		/// hold.
		/// </summary>
		public const string id = "id";
		public const string RESPONSE_INT = "RESPONSE_INT";
		/// <summary>
		/// The key under which a GraphQL error entry carries its additional, server-defined
		/// details.
		/// </summary>
		public const string extensions = "extensions";
		/// <summary>
		/// Input-check labels; each value equals its name.
		/// </summary>
		public const string INVALIDINPUT = "INVALIDINPUT";
		public const string INVALID_RPS_INPUT = "INVALID_RPS_INPUT";
		public const string INVALID_INPUT_FAILURE = "INVALID_INPUT_FAILURE";
		public const string extension = "extension";
		public const string LOGGER = "LOGGER";
		public const string RESPONSE = "RESPONSE";
		public const string METHOD_EXIT = "METHOD_EXIT";
	}

	/// <summary>The limited device update's mutation, put together around the device id.</summary>
	public static class QueryConstructor
	{
		/// <summary>
		/// Joined in the order UpdateDeviceGraphQuery, this text with the id in {0}, global,
		/// UpdateDeviceGraphQuery1; id D1 gives "mutation updateDeviceInfo($ugpurgeUpdate:
		/// PanelConnectorUpdateInput) { updateDeviceInfo(deviceId: "D1", input: $ugpurgeUpdate) {
		/// id } }".
		/// </summary>
		public const string DeviceUpdateGraphGlobalId = "deviceId: \"{0}\"";
		/// <summary>
		/// Opens the brace and the parenthesis that UpdateDeviceGraphQuery1 closes, so the pieces
		/// only form valid GraphQL when all four are joined.
		/// </summary>
		public const string UpdateDeviceGraphQuery = "mutation updateDeviceInfo($ugpurgeUpdate: PanelConnectorUpdateInput) { updateDeviceInfo(";
		/// <summary>
		/// $ugpurgeUpdate must match the variable declared in UpdateDeviceGraphQuery, and the
		/// variables sent beside the query must use the key ugpurgeUpdate.
		/// </summary>
		public const string global = ", input: $ugpurgeUpdate";
		public const string UpdateDeviceGraphQuery1 = ") { id } }";
	}

	/// <summary>The device service's settings: defaults, the INI file that overrides them (in the configuration folder), its keys, and request names.</summary>
	public static class CRpsOnlserviceVariableConstant
	{
		public const string ClientSecretDefault = "<client-secret>";
		public const string ClientIdDefaultValue = "<client-id>";
		public const string urlDefault = "https://device-service.example";
		public const string resourceDefault = "<resource-id>";
		public const string azure_url = "https://login.microsoftonline.com/<tenant-id>/oauth2/token";
		/// <summary>
		/// This is urlDefault with /graphql after it; the two are separate constants, so moving the
		/// service means changing both.
		/// </summary>
		public const string graphql_url = "https://device-service.example/graphql";
		public const string graph_resource = "<graph-resource-id>";
		/// <summary>
		/// Holds the same token address as azure_url; they are separate settings and can differ
		/// once either is overridden.
		/// </summary>
		public const string graphazure_url = "https://login.microsoftonline.com/<tenant-id>/oauth2/token";
		public const string UNDER_SCORE = "=";
		/// <summary>
		/// Starts with a backslash so it can follow a folder path that has no trailing separator:
		/// folder C:\Cfg gives C:\Cfg\DeviceService.ini.
		/// </summary>
		public const string urlconfigini = @"\DeviceService.ini";
		/// <summary>
		/// The section header is [DeviceService]; each key below is followed by a label constant of
		/// its own.
		/// </summary>
		public const string INI1_SECTION = "DeviceService";
		public const string URLVALUE = "url";
		public const string EMPTY_VALUE = "";
		public const string URL_EXCEPTION_STRING = "URL_EXCEPTION_STRING";
		public const string RESOURCE = "resource";
		public const string RESOURCE_EXCEPTION_STRING = "RESOURCE_EXCEPTION_STRING";
		/// <summary>
		/// azure_url, graphql_url, graph_resource and graphazure_url are spelled the same as the
		/// default constants above, so an INI line for one reads, for example, graphql_url=
		/// followed by the address.
		/// </summary>
		public const string AZURE_URL = "azure_url";
		public const string AZUREURL_EXCEPTION_STRING = "AZUREURL_EXCEPTION_STRING";
		public const string GRAPHQLURL = "graphql_url";
		public const string GOLBALAPI_EXCEPTION_STRING = "GOLBALAPI_EXCEPTION_STRING";
		public const string GRAPHQLRESOURCE = "graph_resource";
		public const string RESOURCEVALUE_EXCEPTION_STRING = "RESOURCEVALUE_EXCEPTION_STRING";
		public const string GRAPHQLAZURE_URL = "graphazure_url";
		public const string GRAPHQLAZUREULR_EXCEPTION_STRING = "GRAPHQLAZUREULR_EXCEPTION_STRING";
		/// <summary>
		/// The keys in the file are client_secret and client_id; the constants' names SECRET and ID
		/// are not what the file holds.
		/// </summary>
		public const string SECRET = "client_secret";
		public const string SCRETKEY_EXCEPTION_STRING = "SCRETKEY_EXCEPTION_STRING";
		public const string ID = "client_id";
		public const string IDKEY_EXCEPTION_STRING = "IDKEY_EXCEPTION_STRING";
		public const string INVALID_VALUE_MESSAGE = "INVALID_VALUE_MESSAGE";
		/// <summary>
		/// Matched by name, so it must equal the column name exactly as the data source spells it.
		/// </summary>
		public const string PANEL_PRODUCT_ID_COLUMN = "ProductID";
		public const string SERVICE_CLASS_NAME = "SERVICE_CLASS_NAME";
		/// <summary>
		/// Starts with a slash, so it joins an address that ends without one.
		/// </summary>
		public const string GRAPHQL_PING_PATH = "/ping";
		/// <summary>
		/// A const taken from another const: its value is compiled into this assembly, so this
		/// project must be rebuilt after RegistryFolderPath changes.
		/// </summary>
		public const string ONLINE_REGISTRY_KEY = RAMV.GlobalSettings.CGlobalSettings.RegistryFolderPath;
		/// <summary>
		/// The name of the registry value read under that key.
		/// </summary>
		public const string ONLINE_ENABLED_VALUE = "OSKMapped";
		/// <summary>
		/// This and the lines below repeat the values of RPSOnlineServiceConstants' path, method,
		/// content-type, header and encoding constants; they are separate copies, so a change to
		/// one set does not reach the other.
		/// </summary>
		public const string DEVICE_INFORMATION_PATH = "/api/v1/devices/";
		public const string REQUEST_METHOD_GET = "GET";
		public const string CONTENT_TYPE_JSON = "application/json";
		public const string AUTHORIZATION_HEADER = "Authorization";
		public const string BEARER_PREFIX = "Bearer ";
		public const string RESPONSE_ENCODING = "utf-8";
	}

	/// <summary>Log texts of the device service.</summary>
	public static class CLogMessageConstant
	{
		/// <summary>
		/// Log texts, each equal to its own name, so a line in the log can be traced back to its
		/// constant.
		/// </summary>
		public const string LOG_METHOD_STARTS = "LOG_METHOD_STARTS";
		public const string PING_INVITE_SVC_STARTS = "PING_INVITE_SVC_STARTS";
		public const string PING_INVITE_SVC_ENDS = "PING_INVITE_SVC_ENDS";
		public const string PING_GRAPHQL_API_STARTS = "PING_GRAPHQL_API_STARTS";
		public const string PING_GRAPHQL_API_ENDS = "PING_GRAPHQL_API_ENDS";
		public const string ONLINE_SERVICE_DISABLED = "ONLINE_SERVICE_DISABLED";
		public const string CIAM_TOKEN_EMPTY = "CIAM_TOKEN_EMPTY";
		public const string PANEL_PRODUCT_ID_EMPTY = "PANEL_PRODUCT_ID_EMPTY";
		public const string NO_INTERNET_CONNECTION = "NO_INTERNET_CONNECTION";
		public const string DEVICE_ID_INFO_STARTS = "DEVICE_ID_INFO_STARTS";
		public const string GRAPHQL_API_NOT_REACHABLE = "GRAPHQL_API_NOT_REACHABLE";
		public const string DEVICE_ID_FROM_DATABASE = "DEVICE_ID_FROM_DATABASE";
		public const string DEVICE_ID_INFO_ENDS = "DEVICE_ID_INFO_ENDS";
		public const string GET_DEVICE_INFORMATION_STARTS = "GET_DEVICE_INFORMATION_STARTS";
		/// <summary>
		/// Has the same name and value as RPSOnlineServiceConstants.RESPONSE_STATUS_CODE; both
		/// compile because each is reached through its own class.
		/// </summary>
		public const string RESPONSE_STATUS_CODE = "RESPONSE_STATUS_CODE";
	}

	/// <summary>Captions of the device service.</summary>
	public static class RPSOnlineServiceMessageConstants
	{
		public const string ERROR_CAPTION = "ERROR_CAPTION";
	}

	/// <summary>Resource ids and default texts of the device service.</summary>
	public static class ResourceData
	{
		/// <summary>
		/// Keys and default texts come in pairs; passed together to
		/// CResourceManger.GetResourceString(id, default), the default wins when it is not empty,
		/// so NoInternetKey with NoInternetMessage gives "NoInternetMessage".
		/// </summary>
		public const string PanelPIDChangeKey = "PanelPIDChangeKey";
		public const string PanelPIDChangeMessage = "PanelPIDChangeMessage";
		public const string RPSOnlineCaptionKey = "RPSOnlineCaptionKey";
		public const string RPSOnlineCaption = "RPSOnlineCaption";
		public const string PingServiceFailedKey = "PingServiceFailedKey";
		public const string PingServiceFailedMessage = "PingServiceFailedMessage";
		public const string LoginRequiredKey = "LoginRequiredKey";
		public const string LoginRequiredMessage = "LoginRequiredMessage";
		public const string PanelProductIdMissingKey = "PanelProductIdMissingKey";
		public const string PanelProductIdMissingMessage = "PanelProductIdMissingMessage";
		public const string NoInternetKey = "NoInternetKey";
		public const string NoInternetMessage = "NoInternetMessage";
		public const string ValidationFailedKey = "ValidationFailedKey";
		public const string ValidationFailedMessage = "ValidationFailedMessage";
		public const string DeviceInformationFailedKey = "DeviceInformationFailedKey";
		public const string DeviceInformationFailedMessage = "DeviceInformationFailedMessage";
	}

	/// <summary>Log levels.</summary>
	public static class Level
	{
		public const string INFO = "INFO";
	}

	/// <summary>Resource ids.</summary>
	public static class RIDNO
	{
		public const string strEX_NETWORK_ERROR = "strEX_NETWORK_ERROR";
		public const string NETWORK_ERROR_EN = "NETWORK_ERROR_EN";
	}

	/// <summary>Panels of a signed-in user (GraphQL) and the customer id: request, columns and log labels.</summary>
	public static class CommonConstants
	{
		/// <summary>
		/// Both column names are copied from DBConstants at compile time, so a change there needs
		/// this assembly rebuilt too.
		/// </summary>
		public const string C_COLUMN_CUSTOMERID = RAMV.RAMVTypeLib.DBConstants.fnDealerTable_CustomerID;
		public const string C_STR_RPSONLINESERVICE_MANAGER = "C_STR_RPSONLINESERVICE_MANAGER";
		public const string C_STR_SERVICE_NOTREADY = "C_STR_SERVICE_NOTREADY";
		public const string C_COLUMN_ID = RAMV.RAMVTypeLib.DBConstants.fnDealerTable_ID;
		public const string C_STR_METHOD_ENTRY = "C_STR_METHOD_ENTRY";
		public const string C_EMPTY_STR = "";
		/// <summary>
		/// $ixdalin_global_id is a non-null String, so the variables sent must carry that key with
		/// a value; the reply comes under panelConnector with the four selected fields, named as
		/// written.
		/// </summary>
		public const string C_QUERY_GETPANELINFOBYBOSCHGLOBALID = "query panelConnector($ixdalin_global_id: String!) { panelConnector(ixdalinGlobalId: $ixdalin_global_id) { deviceId cloudId panelName panelType } }";
		/// <summary>
		/// Header name Authorization and the scheme with its trailing space, which divides the
		/// scheme from the token.
		/// </summary>
		public const string C_STR_BEARERNAME = "Authorization";
		public const string C_STR_BEARERWITHSPACE = "Bearer ";
		public const string C_STR_SERVICE_EXCEPTION = "C_STR_SERVICE_EXCEPTION";
		public const string C_STR_SERVICE_DATA = "C_STR_SERVICE_DATA";
		public const string C_STR_TRYCATCH = "C_STR_TRYCATCH";
		public const string C_STR_DESERIALIZEOBJECT = "C_STR_DESERIALIZEOBJECT";
		public const string C_STR_METHOD_EXIT = "C_STR_METHOD_EXIT";
		// The configuration dialog's file-locations save: the drive letter of a local database folder.
		public const string EMPTY_STRING = "";
		public const string strDRIVE_LOCAL = "C";
		/// <summary>
		/// The default is the local drive itself, so changing strDRIVE_LOCAL changes both; the
		/// letter has no colon after it.
		/// </summary>
		public const string strDRIVE_DEFAULT = strDRIVE_LOCAL;
	}

	/// <summary>Method names the logs name.</summary>
	public static class RalsaRaMethodNames
	{
		/// <summary>
		/// Plain strings, not nameof, so they do not follow a rename of the methods they name.
		/// </summary>
		public const string GetCustomerID = "GetCustomerID";
		public const string GetPanelInfoByIxdalinGlobalID = "GetPanelInfoByIxdalinGlobalID";
	}

	/// <summary>Resource groups.</summary>
	public static class LocalizedResourceType
	{
		public const string STATUS_MESSAGES = "STATUS_MESSAGES";
	}

	/// <summary>Resource ids.</summary>
	public static class StringResourceId
	{
		public const string sCustomerManagerNotReady = "sCustomerManagerNotReady";
		public const string sErrorRetrievingCustomerID = "sErrorRetrievingCustomerID";
		public const string sQueryServiceError = "sQueryServiceError";
	}

	/// <summary>Publishing a device (GraphQL upsert): reply fields and log labels.</summary>
	public static class CLSConstants
	{
		/// <summary>
		/// Values that equal their own names are labels; only UPSERT_RPS_UNIT, DEVICE_ID and
		/// ERROR_EXTENSIONS hold names of reply fields.
		/// </summary>
		public const string PUBLISH_DEVICE_DETAIL = "PUBLISH_DEVICE_DETAIL";
		public const string PUBLISHING_DETAIL = "PUBLISHING_DETAIL";
		public const string LOG_INFO = "LOG_INFO";
		public const string RESPONSE_NULL = "RESPONSE_NULL";
		/// <summary>
		/// The field the publish reply holds its result under; DEVICE_ID below is the key inside
		/// it.
		/// </summary>
		public const string UPSERT_RPS_UNIT = "upsertRPSHardware";
		public const string DEVICE_ID = "deviceId";
		public const string PUBLISHED_DEVICE_ID = "PUBLISHED_DEVICE_ID";
		/// <summary>
		/// The same key as DeclareCL.extensions: the details part of a GraphQL error entry.
		/// </summary>
		public const string ERROR_EXTENSIONS = "extensions";
		public const string ERROR_MESSAGE = "ERROR_MESSAGE";
		public const string JSON_PARSING = "JSON_PARSING";
		public const string PUBLISH_DONE = "PUBLISH_DONE";
	}

	/// <summary>Panel categories the device service leaves the panel name out for.</summary>
	public static class EnumPanelCategory
	{
		public const string VISTA = "VISTA";
	}

	/// <summary>
	/// Panel types the panel engine hands to the IP-camera import: the panel families of the two PIF objects
	/// (PDUS1A: 59 and 8 cameras; PDUS1B_V2: 6, 4 and 2), numbered as DeviceServiceHandler.ePanelTypeId.
	/// </summary>
	public static class PanelConstants
	{
		/// <summary>
		/// As const ints they can serve as case labels; they do not follow the order of the names
		/// (US1B is 82, US1B_2 and US1B_3 are 79 and 80), so match them one by one rather than by
		/// range.
		/// </summary>
		public const int PNLT_US1A = 77;
		public const int PNLT_US1A_DUAL = 78;
		public const int PNLT_US1B = 82;
		public const int PNLT_US1B_2 = 79;
		public const int PNLT_US1B_3 = 80;
	}
}
