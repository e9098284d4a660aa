namespace RAMV.GlobalSettings
{
	/// <summary>
	/// The cloud web service's sign-in values: the signed-in operator's access token (the one the sign-in hands
	/// the cloud client, CloudRestfulService.CiamAccessToken), and the consent given with the page that edits
	/// it, the values ConsentData and ConsentEditUrl under the program's key (empty when absent).
	/// </summary>
	public class CWebServiceSettings
	{
		public class CWebServiceToken
		{
			public string CidmToken { get; set; }
			public string ConsentData { get; set; }
			public string ConsentEditUrl { get; set; }
		}

		public CWebServiceToken GetTokenValue()
		{
			return new CWebServiceToken
			{
				CidmToken = RPSCloud.CloudRestfulService.CiamAccessToken,
				ConsentData = CGlobalSettings.ReadSetupValue("ConsentData"),
				ConsentEditUrl = CGlobalSettings.ReadSetupValue("ConsentEditUrl")
			};
		}
	}
}
