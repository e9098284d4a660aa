namespace RAMV.UTIL
{
	/// <summary>Resource ids the online-service handlers (011) name: their own names (the resource texts are missing).</summary>
	public static class UtilConstants
	{
		public const string QP_XGR_GRAPH_API_PING_INVITE_SERVICE_ERROR_TITLE = nameof(QP_XGR_GRAPH_API_PING_INVITE_SERVICE_ERROR_TITLE);
	}
}
