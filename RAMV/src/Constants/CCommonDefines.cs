namespace RAMV
{
	/// <summary>
	/// Resource ids and log labels the online-service handlers (011) name: their own names, as the resource
	/// texts are missing and the resource manager gives the id back.
	/// </summary>
	public static class CCommonDefines
	{
		public const string RPSExceptionsKey = nameof(RPSExceptionsKey);
		public const string strException70234 = nameof(strException70234);
		public const string strException70235 = nameof(strException70235);
		public const string strTraceException = nameof(strTraceException);
		public const string strMsg1 = nameof(strMsg1);
		public const string RPSMngrCommGUID = nameof(RPSMngrCommGUID);
		public const string strMRPStoRPS_AllowRPSUploadPanelInfo = nameof(strMRPStoRPS_AllowRPSUploadPanelInfo);
		public const string strMRPStoRPS_ServicePortalURL = nameof(strMRPStoRPS_ServicePortalURL);
		public const string strMRPStoRPS_SSOMyProfilePageURL = nameof(strMRPStoRPS_SSOMyProfilePageURL);
		public const string strMRPStoRPS_MobyURL = nameof(strMRPStoRPS_MobyURL);
	}
}
