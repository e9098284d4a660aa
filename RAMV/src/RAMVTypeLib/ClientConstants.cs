namespace RAMV.RAMVTypeLib
{
	/// <summary>
	/// Plain values the data classes start from or compare with.
	/// </summary>
	public static class ClientConstants
	{
		public const string EmptyString = "";
		public const string TrueString = "True";
		public const string FalseString = "False";
		public const string str_0 = "0";

		// The machine-wide switch that turns the CIAM sign-in off, beside the program's other
		// settings.
		public const string DisableCiamlogin_CommonRegistryLocation = @"SOFTWARE\Ixdalin\RPS\Setup";
		public const string DisableCiamlogin_CommonRegName = "DisableCiamlogin";
	}

	/// <summary>
	/// Default values of the data classes' fields.
	/// </summary>
	public static class CONST
	{
		public static class Default
		{
			public const string String = "";
		}
	}
}
