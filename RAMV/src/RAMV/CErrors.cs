namespace RAMV
{
	/// <summary>
	/// The texts the locate dialog puts before an error's message; each holds its own name (the
	/// texts are missing).
	/// </summary>
	public static class CErrors
	{
		public const string COMMON_ERR = "COMMON_ERR";
	}
}
