namespace RAMV
{
	/// <summary>
	/// The template view's names: the columns of its data-plan table (as InitializeDataPlanTable names them), the
	/// cloud request's version and client, separators; resource ids and log names hold their own names.
	/// </summary>
	public static partial class Constants
	{
		// The data-plan table (PlanID, PlanSimpleName_2, PlanName_2, SimpleName, MaxData, MaxSMS, PollRate, WaitTime,
		// NumofRetries); SimpleName is the column the grid shows.
		public const string PLAN_DISPLAY = "SimpleName";
		public const string PLAN_ID = "PlanID";
		public const string SIMPLE_NAME = "PlanSimpleName_2";
		public const string NAME = "PlanName_2";
		public const string PLAN_DATA_MAX = "MaxData";
		public const string SMS_MAX = "MaxSMS";
		public const string POLLRATE = "PollRate";
		public const string ACKNOWLEDGE_WAIT_TIME = "WaitTime";
		public const string RETRY_COUNT = "NumofRetries";
		public const string STR_ZERO = "0";
		public const int INT_ZERO = 0;
		public const string STR_SPACE = " ";
		public const string STR_DASH = "-";

		// The cloud request's protocol version and client id (the cloud service serves version 1).
		public const string RPSCLOUD_PROTOCOL_VERSION = CRemoteAccountManager.ProtocolVersion;
		public const string RPSCLOUD_PROTOCOL_VERSION_V1 = "1";
		public const string RAMV = CRemoteAccountManager.RPSClientID;
		public const string strCBSDomainName = "strCBSDomainName";

		// Resource ids (each holds its own name) and log names.
		public const string strStaticText = "strStaticText";
		public const string strWarningText = "strWarningText";
		public const string strErrMsgs = "strErrMsgs";
		public const string strServerResponseErrorMsgs = "strServerResponseErrorMsgs";
		public const string strInfoLog = "strInfoLog";
		public const string strLogHeading_DatabaseError = "strLogHeading_DatabaseError";
		public const string strWARNING_TEXT_CAPTION = "strWARNING_TEXT_CAPTION";
		public const string strERR_INVALID_PANELID_FORMAT = "strERR_INVALID_PANELID_FORMAT";
		public const string STATIC_TEXT_ERROR = "STATIC_TEXT_ERROR";
		public const string STATIC_TEXT_DUPLICATE_RADIO = "STATIC_TEXT_DUPLICATE_RADIO";
		public const string STATIC_TEXT_CELLULAR_SERVICE_LCK = "STATIC_TEXT_CELLULAR_SERVICE_LCK";
		public const string STATIC_TEXT_SECONDARY_CELLULAR = "STATIC_TEXT_SECONDARY_CELLULAR";
		public const string STATIC_TEXT_SERVER_COMMUNICATION_ERROR = "STATIC_TEXT_SERVER_COMMUNICATION_ERROR";
		public const string STATIC_TEXT_INVALID_PROXY_CREDENTIALS = "STATIC_TEXT_INVALID_PROXY_CREDENTIALS";
		public const string STATIC_TEXT_PROXY_AUTHENTICATION_FAILURE = "STATIC_TEXT_PROXY_AUTHENTICATION_FAILURE";
		public const string STATIC_TEXT_INVALID_PROXY_CONFIUGRATION = "STATIC_TEXT_INVALID_PROXY_CONFIUGRATION";
		public const string SERVER_CONNECTION_ERROR_MESSAGE = "SERVER_CONNECTION_ERROR_MESSAGE";
		public const string PANELPRODUCTID_ALREADY_PASTING = "PANELPRODUCTID_ALREADY_PASTING";
		public const string PANEL_PRODUCTID_OVERWRITE_MESSAGE = "PANEL_PRODUCTID_OVERWRITE_MESSAGE";
		public const string UI2306_And = "UI2306_And";
	}
}
