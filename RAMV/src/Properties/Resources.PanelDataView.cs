namespace RAMV.Properties
{
    // The program's resources that the panel view reads: a new panel's connection defaults, the
    // unattended mode that runs over the cloud, and the states it stores for it.
    internal static partial class Resources
    {
        internal static string DefaultTimeOut { get { return Constants.DEFAULT_PANEL_TIMEOUT; } }
        internal static string CAccountData_DefaultPanelPortString { get { return Constants.DEFAULT_PANEL_PORT; } }
        internal static string CPanelDataView_UnattenteModeOverCloud { get { return "Cloud DNA"; } }
        internal static string CPanelDataView_Status_ON { get { return "ON"; } }
        internal static string CPanelDataView_Status_OFF { get { return "OFF"; } }
    }
}
