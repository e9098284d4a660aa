namespace RalsaRa
{
    /// <summary>How many texts of each kind a panel type holds (DeviceServiceHandler reads that many from its PIF).</summary>
    public class PanelParameterMeasurements
    {
        public string PanelTypeID { get; set; }
        public int TotalAreaTextCount { get; set; }
        public int TotalDoorsTextCount { get; set; }
        public int TotalOutputsTextCount { get; set; }
        public int TotalPointsTextCount { get; set; }
        public int TotalIPCameraTextCount { get; set; }
        public int TotalCustomeFunctionTextCount { get; set; }
        public int TotalAccountsDataCount { get; set; }
    }
}
