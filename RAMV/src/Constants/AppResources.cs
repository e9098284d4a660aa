namespace RAMV
{
	/// <summary>
	/// The sign-in's constants (CLoginDialog, and CPassword through Cons). The built-in operator is the unattended
	/// user: the database ships it (RAMV/Database/IxdalinRPSConfig.sql) with DefaultUserName as its user name and
	/// UnattendedKey as its password. The sign-in's free-access link types DefaultUserName and DefaultPassword, which
	/// stands for UnattendedKey as long as the operator's password has not been changed (a new database, README).
	/// </summary>
	internal static class AppResources
	{
		public const string StringEmpty = "";
		public const string ClassName = "CLoginDialog";

		/// <summary>The built-in operator's GUID (Operator.GUID), as CLoginDialog and CDatabaseManager name it.</summary>
		public const string UnattendedUser = "{96A61CB2-0DE8-11D7-8D73-00400533224E}";
		public const string DefaultUserName = "Admin";
		public const string DefaultPassword = "Admin";
		public const string UnattendedKey = "UNATTENDED";
	}
}
