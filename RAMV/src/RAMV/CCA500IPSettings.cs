namespace RAMV
{
	/// <summary>
	/// The IP settings of the SIA options mask (a template's UOM ActionMask) as the template list
	/// reads them. The program's files do not give the mask's bit layout: each mask here is one bit,
	/// in the order the list reads them.
	/// </summary>
	public static class CCA500IPSettings
	{
		public static class SIAOptionsMaskEnum
		{
			public const int DHCP_MASK = 0x0001;
			public const int NO_DHCP_MASK = 0x0002;
			public const int SUBNET_MASK_MSB_MASK = 0x0004;
			public const int SUBNET_MASK_START_POSITION_MASK = 0x0008;
			public const int SUBNET2_MASK_MSB_MASK = 0x0010;
			public const int SUBNET2_MASK_START_POSITION_MASK = 0x0020;
			public const int SUBNET3_MASK_MSB_MASK = 0x0040;
			public const int SUBNET3_MASK_START_POSITION_MASK = 0x0080;
			public const int GATEWAY1_MASK_MSB_MASK = 0x0100;
			public const int GATEWAY1_MASK_START_POSITION_MASK = 0x0200;
			public const int PRIMARY_DNS_SERVER_MASK_MSB_MASK = 0x0400;
			public const int PRIMARY_DNS_SERVER_MASK_START_POSITION_MASK = 0x0800;
			public const int BACKUP_DNS_SERVER_MASK_MSB_MASK = 0x1000;
			public const int BACKUP_DNS_SERVER_MASK_START_POSITION_MASK = 0x2000;
		}
	}
}
