/*
 * Supplies compile-time string keys for the locate dialog and for the schedules it tells apart, as
 * const fields that callers read directly. Every value is the exact text of its own constant's
 * name, so a caller that passes one of these keys passes that name spelled out. Renaming a
 * constant leaves the key it carries unchanged, while editing the string changes the key for every
 * reader. Nothing here runs or holds state.
 */
namespace RAMV
{
	/// <summary>
	/// Resource ids of the locate dialog (CLocateDialog), and the names of the schedules it tells
	/// apart. An id, and a default text (the texts are missing), holds the id's own name.
	/// </summary>
	public static class CResourceDefine
	{
		/// <summary>
		/// Kept in alphabetical order of name. A new key can go in its place without touching the
		/// others, since each entry stands alone and no value is built from another.
		/// </summary>
		public const string STR_AREA_NAME = "STR_AREA_NAME";
		/// <summary>
		/// The label key and the text key for the same control are separate entries, so a caption
		/// and the content beside it never share one key.
		/// </summary>
		public const string STR_CABINET_LABEL = "STR_CABINET_LABEL";
		public const string STR_CABINET_TEXT = "STR_CABINET_TEXT";
		public const string STR_CAL_SCHNAME = "STR_CAL_SCHNAME";
		public const string STR_CLOSE_BUTTON_TEXT = "STR_CLOSE_BUTTON_TEXT";
		public const string STR_CLOSE_TEXT = "STR_CLOSE_TEXT";
		public const string STR_COMM_MODULENAME_LBL = "STR_COMM_MODULENAME_LBL";
		/// <summary>
		/// Schedule keys come as _CAL and _CALW pairs for daily open/close, daily test and the
		/// first random interval. The second random interval has only a _CAL key, and time-delay
		/// closure adds a _CAL_PILOT key beside its pair.
		/// </summary>
		public const string STR_DAILYOPENCLOSE_CAL = "STR_DAILYOPENCLOSE_CAL";
		public const string STR_DAILYOPENCLOSE_CALW = "STR_DAILYOPENCLOSE_CALW";
		public const string STR_DAILYTEST_CAL = "STR_DAILYTEST_CAL";
		public const string STR_DAILYTEST_CALW = "STR_DAILYTEST_CALW";
		public const string STR_GRPPANEL_LABEL = "STR_GRPPANEL_LABEL";
		public const string STR_LDGROUP_COMBO = "STR_LDGROUP_COMBO";
		public const string STR_LDGROUP_COMBO_TEXT = "STR_LDGROUP_COMBO_TEXT";
		public const string STR_LDGROUP_NAME = "STR_LDGROUP_NAME";
		public const string STR_LOCATE = "STR_LOCATE";
		public const string STR_LOCATE_BUTTON_TEXT = "STR_LOCATE_BUTTON_TEXT";
		public const string STR_LOCATE_DIALOG = "STR_LOCATE_DIALOG";
		public const string STR_LOCATE_FILTER_TEXT = "STR_LOCATE_FILTER_TEXT";
		public const string STR_LOCATE_HELP_TAG = "STR_LOCATE_HELP_TAG";
		public const string STR_LOCATE_HELP_TXT = "STR_LOCATE_HELP_TXT";
		public const string STR_LOCATE_HOTLIST_LABEL = "STR_LOCATE_HOTLIST_LABEL";
		public const string STR_LOCATE_HOTLIST_TEXT = "STR_LOCATE_HOTLIST_TEXT";
		public const string STR_MATCH_IF_TEXT = "STR_MATCH_IF_TEXT";
		public const string STR_MATCH_IF_TEXT_LABEL = "STR_MATCH_IF_TEXT_LABEL";
		public const string STR_PANEL_LABEL = "STR_PANEL_LABEL";
		public const string STR_PANEL_TEXT = "STR_PANEL_TEXT";
		public const string STR_PANNELNAME = "STR_PANNELNAME";
		public const string STR_RAMV_ACCOUNT_ADVANCE = "STR_RAMV_ACCOUNT_ADVANCE";
		public const string STR_RAMV_ACCOUNT_ADVANCE_TXT = "STR_RAMV_ACCOUNT_ADVANCE_TXT";
		public const string STR_RANDOMINTERVAL1_CAL = "STR_RANDOMINTERVAL1_CAL";
		public const string STR_RANDOMINTERVAL1_CALW = "STR_RANDOMINTERVAL1_CALW";
		public const string STR_RANDOMINTERVAL2_CAL = "STR_RANDOMINTERVAL2_CAL";
		public const string STR_RECRPT_FIELDSERVICE = "STR_RECRPT_FIELDSERVICE";
		public const string STR_RECRPT_GROUPNAME = "STR_RECRPT_GROUPNAME";
		public const string STR_RECRPT_GROUPNAME_TEXT = "STR_RECRPT_GROUPNAME_TEXT";
		public const string STR_RECRPT_PANELGROUP = "STR_RECRPT_PANELGROUP";
		public const string STR_SEARCH_FIELD_TEXT = "STR_SEARCH_FIELD_TEXT";
		public const string STR_SEARCH_FROM = "STR_SEARCH_FROM";
		public const string STR_SEARCH_FROM_TEXT = "STR_SEARCH_FROM_TEXT";
		public const string STR_SERACH_IN_TEXT = "STR_SERACH_IN_TEXT";
		public const string STR_TIME_DELAY_CLOSURE_CAL = "STR_TIME_DELAY_CLOSURE_CAL";
		public const string STR_TIME_DELAY_CLOSURE_CALW = "STR_TIME_DELAY_CLOSURE_CALW";
		public const string STR_TIME_DELAY_CLOSURE_CAL_PILOT = "STR_TIME_DELAY_CLOSURE_CAL_PILOT";
		/// <summary>
		/// The STR_VER_ keys end the list. Like the rest they are plain literals, so any comparison
		/// on them must match the name text exactly.
		/// </summary>
		public const string STR_VER_ACCOUNTNO = "STR_VER_ACCOUNTNO";
		public const string STR_VER_MARK = "STR_VER_MARK";
		public const string STR_VER_RANGE = "STR_VER_RANGE";
	}
}
