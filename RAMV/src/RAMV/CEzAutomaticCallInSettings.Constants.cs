/*
 * Defines the automatic call-in dialog's constants as a nested private static class, so only
 * members of CEzAutomaticCallInSettings can use them. Each string's value, not the constant's
 * name, is what the resource lookup uses, so changing a value changes which resource is read.
 */
namespace RAMV
{
	public partial class CEzAutomaticCallInSettings
	{
		/// <summary>
		/// The automatic call-in dialog's resource ids and default texts (the texts are missing: each holds its own
		/// name, which the resource manager gives back).
		/// </summary>
		private static class ControlText
		{
			/// <summary>
			/// The entries come in pairs: each id has a companion ending in _DEF. Adding a control
			/// means adding both strings of its pair.
			/// </summary>
			public const string BUTTON_CANCEL = "BUTTON_CANCEL";
			public const string BUTTON_CANCEL_DEF = "BUTTON_CANCEL_DEF";
			public const string BUTTON_OK = "BUTTON_OK";
			public const string BUTTON_OK_DEF = "BUTTON_OK_DEF";
			/// <summary>
			/// The COMBOBOX_ pairs cover the dialog's combo entries: the frequency choices here and
			/// below (custom, daily, monthly, weekly), then the call-out methods (modem, phone/IP
			/// address).
			/// </summary>
			public const string COMBOBOX_CUSTOM = "COMBOBOX_CUSTOM";
			public const string COMBOBOX_CUSTOM_DEF = "COMBOBOX_CUSTOM_DEF";
			public const string COMBOBOX_DAILY = "COMBOBOX_DAILY";
			public const string COMBOBOX_DAILY_DEF = "COMBOBOX_DAILY_DEF";
			/// <summary>
			/// The seven day-of-week entries are kept in alphabetical order, not calendar order, so
			/// nothing here says in what order they appear in a combo.
			/// </summary>
			public const string COMBOBOX_FRIDAY = "COMBOBOX_FRIDAY";
			public const string COMBOBOX_FRIDAY_DEF = "COMBOBOX_FRIDAY_DEF";
			public const string COMBOBOX_MODEM = "COMBOBOX_MODEM";
			public const string COMBOBOX_MODEM_DEF = "COMBOBOX_MODEM_DEF";
			public const string COMBOBOX_MONDAY = "COMBOBOX_MONDAY";
			public const string COMBOBOX_MONDAY_DEF = "COMBOBOX_MONDAY_DEF";
			public const string COMBOBOX_MONTHLY = "COMBOBOX_MONTHLY";
			public const string COMBOBOX_MONTHLY_DEF = "COMBOBOX_MONTHLY_DEF";
			public const string COMBOBOX_PHONE_IP_ADDRESS = "COMBOBOX_PHONE_IP_ADDRESS";
			public const string COMBOBOX_PHONE_IP_ADDRESS_DEF = "COMBOBOX_PHONE_IP_ADDRESS_DEF";
			public const string COMBOBOX_SATURDAY = "COMBOBOX_SATURDAY";
			public const string COMBOBOX_SATURDAY_DEF = "COMBOBOX_SATURDAY_DEF";
			public const string COMBOBOX_SUNDAY = "COMBOBOX_SUNDAY";
			public const string COMBOBOX_SUNDAY_DEF = "COMBOBOX_SUNDAY_DEF";
			public const string COMBOBOX_THURSDAY = "COMBOBOX_THURSDAY";
			public const string COMBOBOX_THURSDAY_DEF = "COMBOBOX_THURSDAY_DEF";
			public const string COMBOBOX_TUESDAY = "COMBOBOX_TUESDAY";
			public const string COMBOBOX_TUESDAY_DEF = "COMBOBOX_TUESDAY_DEF";
			public const string COMBOBOX_WEDNESDAY = "COMBOBOX_WEDNESDAY";
			public const string COMBOBOX_WEDNESDAY_DEF = "COMBOBOX_WEDNESDAY_DEF";
			public const string COMBOBOX_WEEKLY = "COMBOBOX_WEEKLY";
			public const string COMBOBOX_WEEKLY_DEF = "COMBOBOX_WEEKLY_DEF";
			/// <summary>
			/// The group box and the LABEL_ pairs below name the dialog's captions: call-out
			/// method, day of month and week, minute spacing, phone/IP address, and start and stop
			/// time.
			/// </summary>
			public const string GROUP_AUTOMATIC_CALLOUT = "GROUP_AUTOMATIC_CALLOUT";
			public const string GROUP_AUTOMATIC_CALLOUT_DEF = "GROUP_AUTOMATIC_CALLOUT_DEF";
			public const string LABEL_CALLOUT_METHOD = "LABEL_CALLOUT_METHOD";
			public const string LABEL_CALLOUT_METHOD_DEF = "LABEL_CALLOUT_METHOD_DEF";
			public const string LABEL_DAY_OF_THE_MONTH = "LABEL_DAY_OF_THE_MONTH";
			public const string LABEL_DAY_OF_THE_MONTH_DEF = "LABEL_DAY_OF_THE_MONTH_DEF";
			public const string LABEL_DAY_OF_THE_WEEK = "LABEL_DAY_OF_THE_WEEK";
			public const string LABEL_DAY_OF_THE_WEEK_DEF = "LABEL_DAY_OF_THE_WEEK_DEF";
			public const string LABEL_MINUTE_SPACING = "LABEL_MINUTE_SPACING";
			public const string LABEL_MINUTE_SPACING_DEF = "LABEL_MINUTE_SPACING_DEF";
			public const string LABEL_PHONE_IP_ADDRESS = "LABEL_PHONE_IP_ADDRESS";
			public const string LABEL_PHONE_IP_ADDRESS_DEF = "LABEL_PHONE_IP_ADDRESS_DEF";
			public const string LABEL_START_TIME = "LABEL_START_TIME";
			public const string LABEL_START_TIME_DEF = "LABEL_START_TIME_DEF";
			public const string LABEL_STOP_TIME = "LABEL_STOP_TIME";
			public const string LABEL_STOP_TIME_DEF = "LABEL_STOP_TIME_DEF";
			/// <summary>
			/// This pair uses the LBL_ prefix rather than LABEL_; use the name exactly as written
			/// when looking it up.
			/// </summary>
			public const string LBL_FREQUENCY = "LBL_FREQUENCY";
			public const string LBL_FREQUENCY_DEF = "LBL_FREQUENCY_DEF";
		}
	}
}
