/*
 * Holds the texts and resource ids the operator view uses, as static readonly fields read by name.
 * Most entries come in pairs: a text field and a field ending in _ID. Every field is set once by
 * the type initializer when the class is first touched. From then on, the values copied from other
 * classes stay fixed for the life of the process: the date pattern, the not-available text and the
 * viewer default.
 */
using RAMV.GlobalSettings;

namespace RAMV
{
    /// <summary>
    /// The resource ids and default texts of the operator view (COperatorDataView). An id holds its own
    /// name; a default text is the one the view's designer gives the same control, else its own name.
    /// The created and modified dates are written in the machine's date-and-time pattern; the panel
    /// viewer setting (APP_TYPE under the key the view opens) defaults to the first viewer.
    /// </summary>
    internal static class CTSTextFileConstants
    {
        /// <summary>
        /// A text and its id are paired by name alone. ADDRESS_LABEL holds the readable text and
        /// ADDRESS_LABEL_ID the key; nothing in the code links the two beyond the suffix.
        /// </summary>
        public static readonly string ADDRESS_LABEL = "Address";
        public static readonly string ADDRESS_LABEL_ID = "ADDRESS_LABEL_ID";
        /// <summary>
        /// Punctuation and spacing pieces have no _ID partner: this one, COLON, SEMICOLON, SPACE,
        /// EMPTY_STRING and NEWLINE. In a WinForms caption an ampersand marks the next letter as
        /// the access key, as in the language label below.
        /// </summary>
        public static readonly string AMPERSAND_STRING = "&";
        public static readonly string APP_TYPE = "APP_TYPE";
        /// <summary>
        /// Copied from CGlobalSettings.TYPE_ZERO at initialisation, so changing TYPE_ZERO changes
        /// this value with no edit here.
        /// </summary>
        public static readonly string APP_TYPE_DEFAULT_VALUE = CGlobalSettings.TYPE_ZERO;
        /// <summary>
        /// Multi-word texts keep their spaces and capitals, as in Authority Level. The matching _ID
        /// field uses upper-case words joined by underscores.
        /// </summary>
        public static readonly string AUTHORITY_LEVEL_LABEL = "Authority Level";
        public static readonly string AUTHORITY_LEVEL_LABEL_ID = "AUTHORITY_LEVEL_LABEL_ID";
        /// <summary>
        /// CANCEL, EDIT and OK hold the plain button words. Their ids end in _BTN_ID rather than
        /// the _LABEL_ID of the labels.
        /// </summary>
        public static readonly string CANCEL = "Cancel";
        public static readonly string CANCEL_BTN_ID = "CANCEL_BTN_ID";
        /// <summary>
        /// CProjectGlobalData.DateFormatString asks CUtility on every read, but this field captures
        /// the pattern once, so any later change in what GetPCDateTimeFormat returns is not seen
        /// here. If that call throws, the first use of any field in this class fails with a
        /// TypeInitializationException.
        /// </summary>
        public static readonly string CFMT_DATE_LOGISTICS_LABEL = CUtility.GetPCDateTimeFormat();
        public static readonly string CFMT_DATE_LOGISTICS_LABEL_ID = "CFMT_DATE_LOGISTICS_LABEL_ID";
        public static readonly string COLON = ":";
        public static readonly string CONFIRM_PASSWORD_LABEL = "Confirm Password";
        public static readonly string CONFIRM_PASSWORD_LABEL_ID = "CONFIRM_PASSWORD_LABEL_ID";
        /// <summary>
        /// Only English(UK), English(US), French and Spanish hold readable language names here.
        /// Every other language field's value is its own name.
        /// </summary>
        public static readonly string CZECH_LANGUAGE_STRING = "CZECH_LANGUAGE_STRING";
        public static readonly string CZECH_LANGUAGE_STRING_ID = "CZECH_LANGUAGE_STRING_ID";
        public static readonly string DANISH_LANGUAGE_STRING = "DANISH_LANGUAGE_STRING";
        public static readonly string DANISH_LANGUAGE_STRING_ID = "DANISH_LANGUAGE_STRING_ID";
        public static readonly string DATE_CREATED_LABEL = "Date Created";
        public static readonly string DATE_CREATED_LABEL_ID = "DATE_CREATED_LABEL_ID";
        public static readonly string DESCRIPTION_LABEL = "Description";
        public static readonly string DESCRIPTION_LABEL_ID = "DESCRIPTION_LABEL_ID";
        public static readonly string EDIT = "Edit";
        public static readonly string EDIT_BTN_ID = "EDIT_BTN_ID";
        /// <summary>
        /// EDIT_MODE_LABEL, ENABLE_EDIT_MODE_LABEL and READ_ONLY_MODE_LABEL hold only their own
        /// names as text.
        /// </summary>
        public static readonly string EDIT_MODE_LABEL = "EDIT_MODE_LABEL";
        public static readonly string EDIT_MODE_LABEL_ID = "EDIT_MODE_LABEL_ID";
        public static readonly string EMPTY_STRING = "";
        public static readonly string ENABLE_EDIT_MODE_LABEL = "ENABLE_EDIT_MODE_LABEL";
        public static readonly string ENABLE_EDIT_MODE_LABEL_ID = "ENABLE_EDIT_MODE_LABEL_ID";
        /// <summary>
        /// The parentheses and the absence of a space are part of the text, so any comparison
        /// against these language names must match it exactly.
        /// </summary>
        public static readonly string ENGLISH_UK_LANGUAGE_STRING = "English(UK)";
        public static readonly string ENGLISH_UK_LANGUAGE_STRING_ID = "ENGLISH_UK_LANGUAGE_STRING_ID";
        public static readonly string ENGLISH_US_LANGUAGE_STRING = "English(US)";
        public static readonly string ENGLISH_US_LANGUAGE_STRING_ID = "ENGLISH_US_LANGUAGE_STRING_ID";
        public static readonly string FRENCH_LANGUAGE_STRING = "French";
        public static readonly string FRENCH_LANGUAGE_STRING_ID = "FRENCH_LANGUAGE_STRING_ID";
        public static readonly string FULLNAME_LABEL = "Full Name";
        public static readonly string FULLNAME_LABEL_ID = "FULLNAME_LABEL_ID";
        public static readonly string GERMAN_LANGUAGE_STRING = "GERMAN_LANGUAGE_STRING";
        public static readonly string GERMAN_LANGUAGE_STRING_ID = "GERMAN_LANGUAGE_STRING_ID";
        public static readonly string GREEK_LANGUAGE_STRING = "GREEK_LANGUAGE_STRING";
        public static readonly string GREEK_LANGUAGE_STRING_ID = "GREEK_LANGUAGE_STRING_ID";
        public static readonly string HUNGARIAN_LANGUAGE_STRING = "HUNGARIAN_LANGUAGE_STRING";
        public static readonly string HUNGARIAN_LANGUAGE_STRING_ID = "HUNGARIAN_LANGUAGE_STRING_ID";
        public static readonly string INDICATES_REQUIRED_FIELDS_LABEL = "Indicates required fields";
        public static readonly string INDICATES_REQUIRED_FIELDS_LABEL_ID = "INDICATES_REQUIRED_FIELDS_LABEL_ID";
        public static readonly string ITALIAN_LANGUAGE_STRING = "ITALIAN_LANGUAGE_STRING";
        public static readonly string ITALIAN_LANGUAGE_STRING_ID = "ITALIAN_LANGUAGE_STRING_ID";
        public static readonly string LAST_MODIFIED_LABEL = "Last Modified";
        public static readonly string LAST_MODIFIED_LABEL_ID = "LAST_MODIFIED_LABEL_ID";
        /// <summary>
        /// This field and NOT_AVAILABLE_LABEL both take CGlobalSettings.sNAREPLACE, so they always
        /// hold the same text and cannot be told apart by value.
        /// </summary>
        public static readonly string MODIFIED_NOT_AVAILABLE_LABEL = CGlobalSettings.sNAREPLACE;
        public static readonly string MODIFIED_NOT_AVAILABLE_LABEL_ID = "MODIFIED_NOT_AVAILABLE_LABEL_ID";
        /// <summary>
        /// MSGBOX_CAPTION, OP_PSWD_CHANGED_STRING and RPS_SECURITY_ALARM_TEXT have no _ID partner;
        /// each holds only its own name.
        /// </summary>
        public static readonly string MSGBOX_CAPTION = "MSGBOX_CAPTION";
        /// <summary>
        /// Environment.NewLine is read at initialisation; on Windows it is a carriage return
        /// followed by a line feed.
        /// </summary>
        public static readonly string NEWLINE = System.Environment.NewLine;
        public static readonly string NORWEGIAN_LANGUAGE_STRING = "NORWEGIAN_LANGUAGE_STRING";
        public static readonly string NORWEGIAN_LANGUAGE_STRING_ID = "NORWEGIAN_LANGUAGE_STRING_ID";
        public static readonly string NOTES_LABEL = "Notes";
        public static readonly string NOTES_LABEL_ID = "NOTES_LABEL_ID";
        public static readonly string NOT_AVAILABLE_LABEL = CGlobalSettings.sNAREPLACE;
        public static readonly string NOT_AVAILABLE_LABEL_ID = "NOT_AVAILABLE_LABEL_ID";
        public static readonly string OK = "OK";
        public static readonly string OK_BTN_ID = "OK_BTN_ID";
        /// <summary>
        /// When this text is a WinForms label caption, the ampersand makes L its Alt-key access
        /// key. Removing the ampersand removes that key.
        /// </summary>
        public static readonly string OPERATOR_DATA_VIEW_LANGUAGE_LABEL = "&Language";
        public static readonly string OPERATOR_DATA_VIEW_LANGUAGE_LABEL_ID = "OPERATOR_DATA_VIEW_LANGUAGE_LABEL_ID";
        /// <summary>
        /// This field and TST_OPERATOR_DATA_VIEW_DISPLAY_HELP_STRING share the text Operator
        /// Details, but as separate literals, so editing one does not change the other.
        /// </summary>
        public static readonly string OPERATOR_DETAILS_GROUP_BOX = "Operator Details";
        public static readonly string OPERATOR_DETAILS_GROUP_BOX_ID = "OPERATOR_DETAILS_GROUP_BOX_ID";
        public static readonly string OP_PSWD_CHANGED_STRING = "OP_PSWD_CHANGED_STRING";
        public static readonly string PASSWORD_LABEL = "Password";
        public static readonly string PASSWORD_LABEL_ID = "PASSWORD_LABEL_ID";
        public static readonly string POLISH_LANGUAGE_STRING = "POLISH_LANGUAGE_STRING";
        public static readonly string POLISH_LANGUAGE_STRING_ID = "POLISH_LANGUAGE_STRING_ID";
        public static readonly string PORTUGUESE_LANGUAGE_STRING = "PORTUGUESE_LANGUAGE_STRING";
        public static readonly string PORTUGUESE_LANGUAGE_STRING_ID = "PORTUGUESE_LANGUAGE_STRING_ID";
        /// <summary>
        /// PSWD_POLICY_LABEL and the tstPSWD_ group at the end are the password-rule entries, each
        /// again paired with an _ID field.
        /// </summary>
        public static readonly string PSWD_POLICY_LABEL = "PSWD_POLICY_LABEL";
        public static readonly string PSWD_POLICY_LABEL_ID = "PSWD_POLICY_LABEL_ID";
        public static readonly string READ_ONLY_MODE_LABEL = "READ_ONLY_MODE_LABEL";
        public static readonly string READ_ONLY_MODE_LABEL_ID = "READ_ONLY_MODE_LABEL_ID";
        public static readonly string RPS_SECURITY_ALARM_TEXT = "RPS_SECURITY_ALARM_TEXT";
        public static readonly string RUSSIAN_LANGUAGE_STRING = "RUSSIAN_LANGUAGE_STRING";
        public static readonly string RUSSIAN_LANGUAGE_STRING_ID = "RUSSIAN_LANGUAGE_STRING_ID";
        public static readonly string SEMICOLON = ";";
        public static readonly string SPACE = " ";
        public static readonly string SPAINISH_LANGUAGE_STRING = "Spanish";
        public static readonly string SPAINISH_LANGUAGE_STRING_ID = "SPAINISH_LANGUAGE_STRING_ID";
        public static readonly string SWEDISH_LANGUAGE_STRING = "SWEDISH_LANGUAGE_STRING";
        public static readonly string SWEDISH_LANGUAGE_STRING_ID = "SWEDISH_LANGUAGE_STRING_ID";
        /// <summary>
        /// Apart from TST_OPERATOR_DATA_VIEW_DISPLAY_HELP_STRING, every TST_ text field holds its
        /// own name.
        /// </summary>
        public static readonly string TST_CANT_SAVE_CTS_TITLE = "TST_CANT_SAVE_CTS_TITLE";
        public static readonly string TST_CANT_SAVE_CTS_TITLE_ID = "TST_CANT_SAVE_CTS_TITLE_ID";
        public static readonly string TST_CTS_USER_NAME_ALREADY_EXIST = "TST_CTS_USER_NAME_ALREADY_EXIST";
        public static readonly string TST_CTS_USER_NAME_ALREADY_EXIST_ID = "TST_CTS_USER_NAME_ALREADY_EXIST_ID";
        public static readonly string TST_INVALID_PASSWORD_TEXT = "TST_INVALID_PASSWORD_TEXT";
        public static readonly string TST_INVALID_PASSWORD_TEXT_ID = "TST_INVALID_PASSWORD_TEXT_ID";
        /// <summary>
        /// The help entries put the id before the string, unlike the other pairs, but they still
        /// pair by their shared prefix.
        /// </summary>
        public static readonly string TST_OPERATOR_DATA_MANAGEMENT_HELP_ID = "TST_OPERATOR_DATA_MANAGEMENT_HELP_ID";
        public static readonly string TST_OPERATOR_DATA_MANAGEMENT_HELP_STRING = "TST_OPERATOR_DATA_MANAGEMENT_HELP_STRING";
        public static readonly string TST_OPERATOR_DATA_VIEW_DISPLAY_HELP_ID = "TST_OPERATOR_DATA_VIEW_DISPLAY_HELP_ID";
        public static readonly string TST_OPERATOR_DATA_VIEW_DISPLAY_HELP_STRING = "Operator Details";
        public static readonly string TST_OPERATOR_EDIT_HELP_ID = "TST_OPERATOR_EDIT_HELP_ID";
        public static readonly string TST_OPERATOR_EDIT_HELP_STRING = "TST_OPERATOR_EDIT_HELP_STRING";
        public static readonly string TST_OPERATOR_VIEW_HELP_ID = "TST_OPERATOR_VIEW_HELP_ID";
        public static readonly string TST_OPERATOR_VIEW_HELP_STRING = "TST_OPERATOR_VIEW_HELP_STRING";
        public static readonly string TST_PASSWORD_CHANGED = "TST_PASSWORD_CHANGED";
        public static readonly string TST_PASSWORD_CHANGED_ID = "TST_PASSWORD_CHANGED_ID";
        public static readonly string TST_SOFTWARE_UPGRADATION_CRITICAL_INFO = "TST_SOFTWARE_UPGRADATION_CRITICAL_INFO";
        public static readonly string TST_SOFTWARE_UPGRADATION_CRITICAL_INFO_ID = "TST_SOFTWARE_UPGRADATION_CRITICAL_INFO_ID";
        public static readonly string TURKISH_LANGUAGE_STRING = "TURKISH_LANGUAGE_STRING";
        public static readonly string TURKISH_LANGUAGE_STRING_ID = "TURKISH_LANGUAGE_STRING_ID";
        public static readonly string USERNAME_LABEL = "User Name";
        public static readonly string USERNAME_LABEL_ID = "USERNAME_LABEL_ID";
        public static readonly string VOICE_PHONE_LABEL = "Phone";
        public static readonly string VOICE_PHONE_LABEL_ID = "VOICE_PHONE_LABEL_ID";
        /// <summary>
        /// These lower-case tstPSWD_ names sit after all the upper-case ones, which is the order an
        /// ordinal sort of the names gives.
        /// </summary>
        public static readonly string tstPSWD_DAYS = "tstPSWD_DAYS";
        public static readonly string tstPSWD_DAYS_ID = "tstPSWD_DAYS_ID";
        public static readonly string tstPSWD_MINLENGTH = "tstPSWD_MINLENGTH";
        public static readonly string tstPSWD_MINLENGTH_ID = "tstPSWD_MINLENGTH_ID";
        public static readonly string tstPSWD_NUM_CHAR = "tstPSWD_NUM_CHAR";
        public static readonly string tstPSWD_NUM_CHAR_ID = "tstPSWD_NUM_CHAR_ID";
        public static readonly string tstPSWD_RULES_VALIDATION = "tstPSWD_RULES_VALIDATION";
        public static readonly string tstPSWD_RULES_VALIDATION_ID = "tstPSWD_RULES_VALIDATION_ID";
        public static readonly string tstPSWD_SPECIAL_CHAR = "tstPSWD_SPECIAL_CHAR";
        public static readonly string tstPSWD_SPECIAL_CHAR_ID = "tstPSWD_SPECIAL_CHAR_ID";
        public static readonly string tstPSWD_UNIQUE = "tstPSWD_UNIQUE";
        public static readonly string tstPSWD_UNIQUE_ID = "tstPSWD_UNIQUE_ID";
        public static readonly string tstPSWD_UPPER_CHAR = "tstPSWD_UPPER_CHAR";
        public static readonly string tstPSWD_UPPER_CHAR_ID = "tstPSWD_UPPER_CHAR_ID";
        /// <summary>
        /// Every tstPSWD_ text is its own name, so each text and its id differ only by the _ID
        /// suffix.
        /// </summary>
        public static readonly string tstPSWD_VALIDITYPERIOD = "tstPSWD_VALIDITYPERIOD";
        public static readonly string tstPSWD_VALIDITYPERIOD_ID = "tstPSWD_VALIDITYPERIOD_ID";
    }
}
