namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The cloud service's connection details the configuration dialog tests the cloud account with: the
	/// dialog fills them from its fields and the web service's URL (the WebServices table), and the cloud
	/// client reads them. Each GetInstance starts from empty details.
	/// </summary>
	public class CBSSettings
	{
		private readonly RPSCloud.WSStateInfo m_oCBSDetails = new RPSCloud.WSStateInfo();

		private CBSSettings()
		{
		}

		public static CBSSettings GetInstance()
		{
			return new CBSSettings();
		}

		public RPSCloud.WSStateInfo CBSDetails
		{
			get { return m_oCBSDetails; }
		}
	}
}
