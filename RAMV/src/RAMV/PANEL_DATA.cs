namespace RAMV
{
	/// <summary>
	/// Slots of the panel type information CPanelDataView.RequestInfo fills, as the account list's
	/// print grid reads them. The cloud flag is RequestInfo's cloud slot; the panel types table
	/// holds no model, LEK or IP-setup flags, so those are slots RequestInfo fills with true.
	/// </summary>
	public enum PANEL_DATA
	{
		MODEL1 = 4,
		MODEL2024 = 5,
		IS_LEK_SUPPORTED = 6,
		IS_IP_EZSETUP_SUPPORTED = 7,
		IS_CLOUD_SUPPORTED = (int)CPanelDataView.eInfo.eCloudSupported
	}
}
