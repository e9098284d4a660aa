using RAMV.GlobalSettings;

namespace RAMV
{
	/// <summary>
	/// Values the time-window list shows its rows with: the date format (the machine's) and the
	/// type name of its match conditions.
	/// </summary>
	public static class CProjectGlobalData
	{
		public const string StringSystemType = "System.String";

		public static string DateFormatString
		{
			get { return CUtility.GetPCDateTimeFormat(); }
		}
	}
}
