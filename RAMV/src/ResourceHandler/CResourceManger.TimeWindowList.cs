/*
 * Adds string constants to the partial CResourceManger, so callers reach them as, for example,
 * CResourceManger.NO_WINDOW_ERROR. GetResourceString(id) returns the id unchanged, so passing one
 * of them gives back its own text: GetResourceString(CResourceManger.TIME_WINDOW) yields
 * "TIME_WINDOW". They are const, so their values are compiled into the code that reads them, and a
 * changed value needs those callers rebuilt.
 */
namespace RAMV
{
	public partial class CResourceManger
	{
		// Resource ids the time-window list reads its headers, texts and messages by; each holds its
		// own name (the texts are missing).
		public const string ADDED_TIME_WINDOW_MSG = "ADDED_TIME_WINDOW_MSG";
		/// <summary>
		/// One pair of ids for the two states of a check box; FALSE_VALUE and TRUE_VALUE below are
		/// a separate pair with ids of their own.
		/// </summary>
		public const string CHECK_BOX_FALSE_LABEL = "CHECK_BOX_FALSE_LABEL";
		public const string CHECK_BOX_TRUE_LABEL = "CHECK_BOX_TRUE_LABEL";
		public const string CONFIG_MSG_LABEL = "CONFIG_MSG_LABEL";
		public const string CONFIRM_DELETE_LABEL = "CONFIRM_DELETE_LABEL";
		public const string CONFIRM_LABEL = "CONFIRM_LABEL";
		public const string DAILY_EVENT_WINDOW_LABEL = "DAILY_EVENT_WINDOW_LABEL";
		public const string DELETED_TIME_WINDOW_MSG = "DELETED_TIME_WINDOW_MSG";
		public const string DELETE_CAPTION_LABEL = "DELETE_CAPTION_LABEL";
		public const string DELETE_CONFIRM_CAPTION_LABEL = "DELETE_CONFIRM_CAPTION_LABEL";
		public const string DELETE_CONFIRM_LABEL = "DELETE_CONFIRM_LABEL";
		public const string DELETE_CONFIRM_TEXT_LABEL = "DELETE_CONFIRM_TEXT_LABEL";
		/// <summary>
		/// END_DATE and START_DATE are distinct ids from WINDOW_END_DATE_LABEL and
		/// WINDOW_START_DATE_LABEL; each returns its own text.
		/// </summary>
		public const string END_DATE = "END_DATE";
		public const string FALSE_VALUE = "FALSE_VALUE";
		public const string HOLIDAY_EVENT_WINDOW_LABEL = "HOLIDAY_EVENT_WINDOW_LABEL";
		/// <summary>
		/// ID and ID_LABEL are two different ids, so each gives back a different text.
		/// </summary>
		public const string ID = "ID";
		public const string ID_LABEL = "ID_LABEL";
		public const string MESSAGE_LABEL = "MESSAGE_LABEL";
		public const string MODIFIED_TIME_WINDOW_MSG = "MODIFIED_TIME_WINDOW_MSG";
		public const string NAME = "NAME";
		public const string NO_WINDOW_ERROR = "NO_WINDOW_ERROR";
		public const string PANEL_ATTACHED_MSG = "PANEL_ATTACHED_MSG";
		public const string PANEL_CONFIRM_LABEL = "PANEL_CONFIRM_LABEL";
		public const string PANEL_WARNING_MSG = "PANEL_WARNING_MSG";
		public const string PB_DELETE_TIMEWINDOW = "PB_DELETE_TIMEWINDOW";
		public const string START_DATE = "START_DATE";
		public const string TIME_WINDOW = "TIME_WINDOW";
		public const string TIME_WINDOW_LIST_TITLE_TEXT = "TIME_WINDOW_LIST_TITLE_TEXT";
		public const string TRUE_VALUE = "TRUE_VALUE";
		public const string USERFIELD_ITEM = "USERFIELD_ITEM";
		public const string WEEKLY_WINDOW_LABEL = "WEEKLY_WINDOW_LABEL";
		public const string WINDOW_DAY_EVENT_LABEL = "WINDOW_DAY_EVENT_LABEL";
		public const string WINDOW_END_DATE_LABEL = "WINDOW_END_DATE_LABEL";
		public const string WINDOW_ERROR_LABEL = "WINDOW_ERROR_LABEL";
		public const string WINDOW_HOLIDAY_EVENT_LABEL = "WINDOW_HOLIDAY_EVENT_LABEL";
		public const string WINDOW_START_DATE_LABEL = "WINDOW_START_DATE_LABEL";
		public const string WINDOW_WEEKLY_EVENT_LABEL = "WINDOW_WEEKLY_EVENT_LABEL";
	}
}
