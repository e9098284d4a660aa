/*
 * Adds the change-password dialog's resource ids to the partial settings class, as const strings
 * in name order. ResourceFileName differs from the rest: it is the first argument of each lookup,
 * while every other constant is the id of one text. A new dialog text therefore needs only a new
 * constant here whose value equals its name.
 */
namespace RAMV.GlobalSettings
{
	public partial class CGlobalSettings
	{
		// The resource ids of the change-password dialog (CPassword), which reads each as
		// GetResourceString(ResourceFileName, id); an id holds its own name.
		public const string ChangePassword_Error = "ChangePassword_Error";
		public const string ChangePassword_ErrorMsg = "ChangePassword_ErrorMsg";
		public const string ChangeSuccesfull_ErrorMsg = "ChangeSuccesfull_ErrorMsg";
		public const string NotExactMatch_ErrorMsg = "NotExactMatch_ErrorMsg";
		public const string OldPassword_NotExactMatch = "OldPassword_NotExactMatch";
		public const string PasswordPolicy_RuleMessage = "PasswordPolicy_RuleMessage";
		/// <summary>
		/// The PasswordRule_ ids form one sorted run, and ValidityPeriod_Days follows
		/// ValidityPeriod because the shorter name sorts first.
		/// </summary>
		public const string PasswordRule_MinimumLength = "PasswordRule_MinimumLength";
		public const string PasswordRule_SingleNumericCharacter = "PasswordRule_SingleNumericCharacter";
		public const string PasswordRule_SingleSpecialCharacter = "PasswordRule_SingleSpecialCharacter";
		public const string PasswordRule_SingleUpperCaseCharacter = "PasswordRule_SingleUpperCaseCharacter";
		public const string PasswordRule_SyntaxData = "PasswordRule_SyntaxData";
		public const string PasswordRule_UniquePassword = "PasswordRule_UniquePassword";
		public const string PasswordRule_ValidityPeriod = "PasswordRule_ValidityPeriod";
		public const string PasswordRule_ValidityPeriod_Days = "PasswordRule_ValidityPeriod_Days";
		public const string Password_Cancel = "Password_Cancel";
		public const string Password_ConfirmPassword = "Password_ConfirmPassword";
		public const string Password_Error = "Password_Error";
		public const string Password_HelpID = "Password_HelpID";
		public const string Password_Msg = "Password_Msg";
		public const string Password_NewPassword = "Password_NewPassword";
		public const string Password_OK = "Password_OK";
		public const string Password_OldPassword = "Password_OldPassword";
		public const string Password_Title = "Password_Title";
		/// <summary>
		/// Placed last only by name order; it names where texts are looked up, not a text to show.
		/// </summary>
		public const string ResourceFileName = "ResourceFileName";
	}
}
