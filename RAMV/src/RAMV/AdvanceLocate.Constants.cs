/*
 * Holds the advanced locate dialog's fixed values: resource ids for its caption, labels, radio
 * buttons, buttons, help and status texts, plus an empty text and the comma an account number is
 * split at. Both holders are private and nested, so only AdvanceLocate's own declarations can name
 * them.
 */
namespace RAMV
{
	public partial class AdvanceLocate : System.Windows.Forms.Form
	{
		/// <summary>
		/// Resource ids of the advanced locate dialog; each holds its own name (the texts are missing).
		/// </summary>
		private static class IDS
		{
			/// <summary>
			/// Members keep the spellings of their names, such as IDS_RADIO_FROM_BEGINING and
			/// IDS_SERACH_FROM_LABEL.
			/// </summary>
			public const string IDS_ADVANCED_LOCATE_HELP_INFO = "IDS_ADVANCED_LOCATE_HELP_INFO";
			public const string IDS_ADV_LOCATE_CAPTION = "IDS_ADV_LOCATE_CAPTION";
			public const string IDS_ADV_LOCATE_HELP_TOPIC_KEYWORD = "IDS_ADV_LOCATE_HELP_TOPIC_KEYWORD";
			public const string IDS_CANCEL_BUTTON = "IDS_CANCEL_BUTTON";
			public const string IDS_LABEL_LOCATE_WHAT = "IDS_LABEL_LOCATE_WHAT";
			public const string IDS_LABEL_MATCH_IF = "IDS_LABEL_MATCH_IF";
			public const string IDS_LOCATE_BUTTON = "IDS_LOCATE_BUTTON";
			public const string IDS_RADIO_ANY_PART_OF_THE_FIELD = "IDS_RADIO_ANY_PART_OF_THE_FIELD";
			public const string IDS_RADIO_ENTIRE_FIELD = "IDS_RADIO_ENTIRE_FIELD";
			public const string IDS_RADIO_FROM_BEGINING = "IDS_RADIO_FROM_BEGINING";
			public const string IDS_RADIO_FROM_CURRENT_RECORD = "IDS_RADIO_FROM_CURRENT_RECORD";
			public const string IDS_SERACH_FROM_LABEL = "IDS_SERACH_FROM_LABEL";
			public const string IDS_STATUS_ACCT_NUMBER_DESC = "IDS_STATUS_ACCT_NUMBER_DESC";
			public const string IDS_STATUS_PANEL_NAME_DESC = "IDS_STATUS_PANEL_NAME_DESC";
			public const string IDS_STATUS_PANEL_TYPE_DESC = "IDS_STATUS_PANEL_TYPE_DESC";
		}

		private static class ApplicationConstants
		{
			/// <summary>
			/// EMPTYSTRING is a const "", equal by value to string.Empty. Being const, it can serve
			/// as a default parameter value or a case label, which string.Empty cannot.
			/// </summary>
			public const string EMPTYSTRING = "";
			// An account number's own part ends at its first comma ("1234,2").
			public const char COMMA_CHARACTER = ',';
		}
	}
}
