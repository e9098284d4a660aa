namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The dealer information settings (RSCDealerInfo). The configuration dialog keeps a field of this
	/// type and reads the dealer information through the database manager itself.
	/// </summary>
	public class CRSCDealerInfoSetting
	{
	}
}
