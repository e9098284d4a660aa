/*
 * Supplies the filter dialog's resource ids as constants, with a _DEF partner for many of them,
 * and one time text computed when the class is first used. The ids need no setup and no call
 * order. DateTime.MinValue is midnight, so CAPTION_FIRST_TIME reads "12:00:00 AM" under en-US and
 * "00:00:00" under a 24-hour culture. Being static readonly, it stays fixed at the culture current
 * when the class was initialized, even if the culture changes later.
 */
namespace RAMV
{
    /// <summary>
    /// Resource ids of the history and activity filter dialog (CFilterDialog). An id, and a default
    /// text (the texts are missing), holds the id's own name.
    /// </summary>
    public static class ApplicationMessages
    {
        public const string ACTIVITYCOLUMN_AREA_NO = "ACTIVITYCOLUMN_AREA_NO";
        public const string ALARM_TYPE = "ALARM_TYPE";
        public const string BTN_CANCEL_TEXT = "BTN_CANCEL_TEXT";
        public const string BTN_OK_TEXT = "BTN_OK_TEXT";
        public const string EVENT_NAME = "EVENT_NAME";
        public const string EVENT_NAME_PORP_TITLE = "EVENT_NAME_PORP_TITLE";
        public const string FIELD_GROUP = "FIELD_GROUP";
        public const string FILTER_ACCT_NO = "FILTER_ACCT_NO";
        /// <summary>
        /// A _DEF member holds the same text as its id, "FILTER_ACCT_NO" for both here. The two
        /// therefore compare equal, and a switch cannot list both as case labels.
        /// </summary>
        public const string FILTER_ACCT_NO_DEF = "FILTER_ACCT_NO";
        public const string FILTER_AREA_NO = "FILTER_AREA_NO";
        public const string FILTER_CAPTION = "FILTER_CAPTION";
        public const string FILTER_DATE = "FILTER_DATE";
        public const string FILTER_DATE_DEF = "FILTER_DATE";
        public const string FILTER_DETAILS = "FILTER_DETAILS";
        public const string FILTER_DETAILS_DEF = "FILTER_DETAILS";
        public const string FILTER_END_DATE = "FILTER_END_DATE";
        public const string FILTER_END_DATE_DEF = "FILTER_END_DATE";
        public const string FILTER_END_RANGE = "FILTER_END_RANGE";
        public const string FILTER_END_RANGE_DEF = "FILTER_END_RANGE";
        public const string FILTER_END_TIME = "FILTER_END_TIME";
        public const string FILTER_END_TIME_DEF = "FILTER_END_TIME";
        public const string FILTER_EVENT_GROUPS = "FILTER_EVENT_GROUPS";
        public const string FILTER_PANEL_NAME = "FILTER_PANEL_NAME";
        public const string FILTER_PANEL_NAME_DEF = "FILTER_PANEL_NAME";
        public const string FILTER_PANEL_TYPE = "FILTER_PANEL_TYPE";
        public const string FILTER_PANEL_TYPE_DEF = "FILTER_PANEL_TYPE";
        public const string FILTER_START_RANGE = "FILTER_START_RANGE";
        public const string FILTER_START_RANGE_DEF = "FILTER_START_RANGE";
        public const string FILTER_TIME = "FILTER_TIME";
        public const string FILTER_TIME_DEF = "FILTER_TIME";
        /// <summary>
        /// ACTIVITYCOLUMN_AREA_NO and HISTORYCOLUMN_AREA_NO are two distinct ids, one for each
        /// list.
        /// </summary>
        public const string HISTORYCOLUMN_AREA_NO = "HISTORYCOLUMN_AREA_NO";
        public const string INVALID_DATE_RANGE = "INVALID_DATE_RANGE";
        public const string INVALID_DATE_RANGE_DEF = "INVALID_DATE_RANGE";
        public const string MTITLE_CLEAR = "MTITLE_CLEAR";
        public const string MTITLE_CLEAR_DEF = "MTITLE_CLEAR";
        /// <summary>
        /// Some ids, such as MTITLE_FILTER_CONFIG, FILTER_AREA_NO and the RTITLE_ pair, have no
        /// _DEF partner.
        /// </summary>
        public const string MTITLE_FILTER_CONFIG = "MTITLE_FILTER_CONFIG";
        public const string RTITLE_EVENT_ACTIVITY = "RTITLE_EVENT_ACTIVITY";
        public const string RTITLE_EVENT_HISTORY = "RTITLE_EVENT_HISTORY";

        // The time both ends of the range start from (that of a new CFilterData's start), in the
        // machine's pattern.
        public static readonly string CAPTION_FIRST_TIME = System.DateTime.MinValue.ToLongTimeString();
    }
}
