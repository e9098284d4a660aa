/*
 * Supplies the change-password dialog with fixed strings through static getters. Each getter
 * returns either a literal or a value read from AppResources when it is called. Nothing is stored
 * or changed, so the getters can be called in any order.
 */
namespace RAMV
{
    /// <summary>
    /// The strings of the change-password dialog (CPassword): separators, its control names, the
    /// names its log entries carry, and the unattended operator it lets in with the default
    /// password (the same operator and passwords CLoginDialog checks through AppResources).
    /// </summary>
    internal static class Cons
    {
        public const string entering = "entering";

        /// <summary>
        /// Returns string.Empty, the same value GetPasswordPolicyRule returns.
        /// </summary>
        public static string GetEmptyConstant() { return string.Empty; }
        /// <summary>
        /// Returns the platform's line break, which is "\r\n" on Windows.
        /// </summary>
        public static string GetNewLineconstant() { return System.Environment.NewLine; }
        public static string GetColonSpace() { return ": "; }
        public static string GetSemiColonSpace() { return "; "; }

        /// <summary>
        /// The three getters below read AppResources on each call: GetDefaultPassword returns
        /// UnattendedKey, and GetLocalAdmin returns DefaultPassword.
        /// </summary>
        public static string GetAdmin() { return AppResources.UnattendedUser; }
        public static string GetDefaultPassword() { return AppResources.UnattendedKey; }
        public static string GetLocalAdmin() { return AppResources.DefaultPassword; }

        /// <summary>
        /// These return literal control names; a string changed here no longer matches the name it
        /// stood for.
        /// </summary>
        public static string GetLblMsg() { return "lblMsg"; }
        public static string GetLblOldPassword() { return "lblOldPassword"; }
        public static string GetTxtOldPassword() { return "txtOldPassword"; }
        public static string GetLblNewPassword() { return "lblNewPassword"; }
        public static string GetTxtNewPassword() { return "txtNewPassword"; }
        public static string GetLblConfirmPassword() { return "lblConfirmPassword"; }
        public static string GetTxtConfirmPassword() { return "txtConfirmPassword"; }
        public static string GetLblPasswordData() { return "lblPasswordData"; }
        public static string GetBtnOK() { return "btnOK"; }
        public static string GetBtnCancel() { return "btnCancel"; }
        public static string GetPasswordPolicyRule() { return string.Empty; }

        /// <summary>
        /// GetClassConstant and GetMethodsConstant both return "CPassword".
        /// </summary>
        public static string GetClassConstant() { return "CPassword"; }
        public static string GetMethodsConstant() { return "CPassword"; }
        public static string GetValidatePasswordPolicy() { return "ValidatePasswordPolicy"; }
        public static string GetValidatePasswordPolicies() { return "ValidatePasswordPolicies"; }
        public static string GetResetControlSize() { return "ResetControlSize"; }
        /// <summary>
        /// Lower-case "start", unlike the method names above.
        /// </summary>
        public static string GetStartMethod() { return "start"; }
    }
}
