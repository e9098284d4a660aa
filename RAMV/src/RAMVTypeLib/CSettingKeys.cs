namespace RAMV.RAMVTypeLib
{
	/// <summary>
	/// Resource ids (the _Culture members) of the reporting-destination warnings and the default
	/// text each passes to the resource manager. The texts are missing, so each default is its id.
	/// </summary>
	public static class CSettingKeys
	{
		public const string NumberRange_Cultrure = "NumberRange_Cultrure";
		public const string NumberRange = "NumberRange";
		public const string HostName_Culture = "HostName_Culture";
		public const string HostName = "HostName";
		public const string IP_Address_Culture = "IP_Address_Culture";
		public const string IP_Address = "IP_Address";
		public const string ASCIICharacter_Culture = "ASCIICharacter_Culture";
		public const string ASCIICharacter = "ASCIICharacter";
	}
}
