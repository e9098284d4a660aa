namespace RalsaRa
{
    public partial class ServicePortalHandler
    {
        /// <summary>
        /// Opens the service portal at the panel the account assistant set up: its cloud ID where it has
        /// one, else its cellular device's.
        /// </summary>
        public void StartSPForCloudAndCellularAA(ServicePortalHandler oPanel, string sCellularDeviceID, string sCloudPanelID)
        {
            oPanel.DeviceID = string.IsNullOrEmpty(sCloudPanelID) ? sCellularDeviceID : sCloudPanelID;
            new RAMV.ServicePortalUI(oPanel).OpenServicePortalInDefaultBrowser();
        }
    }
}
