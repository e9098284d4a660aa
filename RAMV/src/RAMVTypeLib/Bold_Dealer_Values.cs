namespace RAMV.RAMVTypeLib
{
	/// <summary>
	/// Values the firmware lists filter by.
	/// </summary>
	public static class Bold_Dealer_Values
	{
		/// <summary>
		/// The firmware groups (LocalFirmwares.GroupID) of the panel families that share their
		/// firmware across panel types: the B8512 family's group and the B9512 family's group.
		/// </summary>
		public enum PanelTypeCategory : short
		{
			PanelType = 1,
			Category = 2
		}
	}
}
