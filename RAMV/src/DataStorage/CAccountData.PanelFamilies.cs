namespace RAMV.DataStorage
{
	/// <summary>
	/// What the account list (CAccountList) asks of an account that no other file holds.
	/// </summary>
	public partial class CAccountData
	{
		/// <summary>
		/// Sources of an account whose panel data file the account list names otherwise (New,
		/// Update). Their numbers are not in the program's files or in the database it creates, so
		/// each holds one no panel type's PanelSource takes.
		/// </summary>
		public enum PANEL_SOURCE
		{
			MCM = -1,
			ROVING = -2,
			IMPORTED = -3
		}

		/// <summary>
		/// Stores a new remote-app passcode of the account list's newer panel families. Nothing sets
		/// IsRemotePasswordNew, and the program's files do not say where the passcode goes: it keeps
		/// nothing.
		/// </summary>
		public void UpdateRemoteAppPasscode(string sGUID, short iPanelType)
		{
		}
	}
}
