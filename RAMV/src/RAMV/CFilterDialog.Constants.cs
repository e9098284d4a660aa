namespace RAMV
{
    public partial class CFilterDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// The names the history and activity filter dialog reads its control names, defaults, columns
        /// and resource ids through. A resource id holds its own name (the texts are missing).
        /// </summary>
        private static class RPSConstants
        {
            // Control names

            public const string FILTER_FRANGE_START = "fraRangeStart";
            public const string FILTER_LBL_TIME_START = "lblTimeStart";
            public const string FILTER_LBL_DATE_START = "lblDateStart";
            public const string FILTER_DTP_TIME_START = "dtpTimeStart";
            public const string FILTER_DTP_DATE_START = "dtpDateStart";
            public const string FILTER_FRAME_CAPTION = "fraCaption";
            public const string FILTER_CMD_ACCTNO = "cmbAcctNo";
            public const string FILTER_CMB_PANELNAME = "cmbPanelName";
            public const string FILTER_LBL_ACCTNO = "lblAcctNo";
            public const string FILTER_TXT_PANEL_TYPE = "txtPanelType";
            public const string FILTER_TXT_DETAILS = "txtDetails";
            public const string FILTER_TXT_AREA_NO = "txtAreaNo";
            public const string FILTER_LBL_DETAILS = "lblDetails";
            public const string FILTER_LBL_AREA_NO = "lblAreaNo";
            public const string FILTER_LBL_PANEL_TYPE = "lblPanelType";
            public const string LABEL_PANEL_NAME = "lblPanelName";
            public const string FILTER_CMD_CLEAR = "cmdClear";
            public const string FILTER_CMD_OK = "cmdOK";
            public const string BUTTON_CMD_CANCEL = "cmdCancel";
            public const string FILTER_FRANGE_END = "fraRangeEnd";
            public const string FILTER_LBL_END_TIME = "lblEndTime";
            public const string FILTER_LBL_DATE_END = "lblDateEnd";
            public const string FILTER_DTP_TIME_END = "dtpTimeEnd";
            public const string FILTER_DTP_DATE_END = "dtpDateEnd";
            public const string FILTER_LST_EVENTGROUPS = "lstEventGroups";
            public const string FILTER_LBL_GROUPS = "lblGroups";
            public const string FILTER_C_FILTER_DIALOG = "CFilterDialog";

            // Empty text boxes and date formats; the default range is that of a new CFilterData,
            // written in the machine's pattern as the date pickers read it.
            public const string INTENDED_NO_STRING = "";
            public static readonly string CAPTION_FIRST_DATE = new System.DateTime(1900, 1, 1).ToShortDateString();
            public static readonly string CAPTION_LAST_DATE = new System.DateTime(2039, 1, 1).ToShortDateString();

            // Columns of the panel names and account numbers the database manager reads
            // (TableType.HistoryFilter_PanelName, ActivityFilter_AcctNo, ...).
            public const string PANEL_DATABASE_NAME = "PanelName";
            public const string ALIAS = "AccountNum";

            // Resource ids
            public const string HELP_CONFIGURATION_FILTER = "HELP_CONFIGURATION_FILTER";
            public const string HELP_ROLLUP_ACTIVITY_FOLDER = "HELP_ROLLUP_ACTIVITY_FOLDER";
            public const string HELP_ROLLUP_HISTORY_FOLDER = "HELP_ROLLUP_HISTORY_FOLDER";
            public const string OK = "OK";
            public const string CANCEL = "CANCEL";
            public const string VALID_AND_INVALID = "VALID_AND_INVALID";
            public const string INVALID = "INVALID";
        }
    }
}
