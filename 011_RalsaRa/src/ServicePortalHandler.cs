namespace RalsaRa
{
    /// <summary>
    /// The panel the service portal is opened for: its device (cloud or cellular ID), name, account
    /// GUID and number, type and firmware.
    /// </summary>
    public class ServicePortalHandler
    {
        public string DeviceID { get; set; }
        public string PanelName { get; set; }
        public string AccountGUID { get; set; }
        public string AccountNumber { get; set; }
        public string Paneltype { get; set; }
        public string FirmwareVersion { get; set; }
    }
}
