namespace RAMV
{
	/// <summary>
	/// The account types the template list tells apart by a template's AccountType column, in the
	/// order it names them (NETWORK_SYNC to NETWORK_SYNC_NO_PORT is a range). The numbers the
	/// program gives them are not in its files; the database manager's rows carry no such column.
	/// </summary>
	public enum AccountTypeEnum : short
	{
		SIA_BFSK,
		EVENT1,
		NETWORK_CELLULAR,
		NETWORK_POLLED,
		NETWORK_EVENT,
		NETWORK_SYNC,
		NETWORK_SYNC_NO_PORT
	}
}
