namespace RAMV
{
	public partial class CHistoryList : CBaseList
	{
		/// <summary>
		/// The history list's entries in its table of supported operations (m_bOperationsSupport).
		/// </summary>
		private enum Operations
		{
			OPERATION_OPENTABLE,
			OPERATION_FILTER,
			OPERATION_LOCATE,
			OPERATION_DELETE,
			OPERATION_DELETEVIEW
		}
	}
}
