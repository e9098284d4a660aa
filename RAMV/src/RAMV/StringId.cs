using RAMV.GlobalSettings;

namespace RAMV
{
    /// <summary>
    /// The resource ids and default texts of the history event view (CHistoryDataView). An id holds its
    /// own name; a default text is the one the view's designer gives the same control.
    /// </summary>
    internal static class StringId
    {
        public const string IDH_HistoryDataview = "IDH_HistoryDataview";
        public const string IDS_EVENT_TITLETEXT = "IDS_EVENT_TITLETEXT";
        public const string IDS_CLEAR_CLOSE = "IDS_CLEAR_CLOSE";
        public const string IDS_EVENT_GROUPBOXTEXT = "IDS_EVENT_GROUPBOXTEXT";
        public const string IDS_EVENT_LBL_TIME = "IDS_EVENT_LBL_TIME";
        public const string IDS_EVENT_LBL_NAME = "IDS_EVENT_LBL_NAME";
        public const string IDS_EVENT_LBL_DEVICENAME = "IDS_EVENT_LBL_DEVICENAME";
        public const string IDS_EVENT_LBL_ACNO = "IDS_EVENT_LBL_ACNO";
        public const string IDS_EVENT_LBL_SYS = "IDS_EVENT_LBL_SYS";
        public const string IDS_EVENT_LBL_DETAIL = "IDS_EVENT_LBL_DETAIL";

        public const string DefaultHistoryEventTitle = "Event Details";
        public const string DefaultCloseLabelText = "OK";
        public const string DefaultEventInformationGroupboxText = "Event Information";
        public const string DefaultTime = "Time:";
        public const string DefaultNameText = "Name:";
        public const string DefaultPanelNameText = "Panel Name:";
        public const string DefaultAccountNoText = "Account Number:";
        public const string DefaultSYSText = "SYS:";
        public const string DefaultDetailSLabelText = "Details:";

        public const string NotAvailable = CGlobalSettings.sNAREPLACE;
    }
}
