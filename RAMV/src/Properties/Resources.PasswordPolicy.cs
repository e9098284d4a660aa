/*
 * Gives PasswordPolicyHandler two regular-expression character classes and a set of fixed names,
 * each returned by a read-only property that yields the same literal on every get, with no state
 * and no call order.
 */
namespace RAMV.Properties
{
    // The program's resources that PasswordPolicyHandler reads: the patterns its numeric and
    // upper-case rules count matches of, and the names its log entries carry.
    internal static partial class Resources
    {
        /// <summary>
        /// [A-Z] matches one ASCII capital and [0-9] one ASCII digit. Counting matches in
        /// "Pass1Word" gives 2 capitals and 1 digit, while "É" or a full-width digit counts for
        /// neither.
        /// </summary>
        internal static string UpperCaseChar { get { return "[A-Z]"; } }
        internal static string NumericChar { get { return "[0-9]"; } }

        /// <summary>
        /// Each name property returns its own name, including ValidatePasswordRulseEnd and
        /// ValidatePasswordValityPeriod as spelled, so a log search for these entries must use the
        /// same spellings.
        /// </summary>
        internal static string ValidatePasswordRules { get { return "ValidatePasswordRules"; } }
        internal static string ValidatePasswordRulesBegin { get { return "ValidatePasswordRulesBegin"; } }
        internal static string ValidatePasswordRulseEnd { get { return "ValidatePasswordRulseEnd"; } }
        internal static string ValidatePasswordValityPeriod { get { return "ValidatePasswordValityPeriod"; } }
        internal static string ValidatePasswordValityPeriodBegin { get { return "ValidatePasswordValityPeriodBegin"; } }
        internal static string GetPasswordPolicy { get { return "GetPasswordPolicy"; } }
        internal static string GetPasswordPolicyBegin { get { return "GetPasswordPolicyBegin"; } }
        internal static string GetOperatorDetails { get { return "GetOperatorDetails"; } }
        internal static string GetOperatorDetailsBegin { get { return "GetOperatorDetailsBegin"; } }
        internal static string IsPasswordRuleApplicable { get { return "IsPasswordRuleApplicable"; } }
        internal static string IsPasswordRulesApplicableStatus { get { return "IsPasswordRulesApplicableStatus"; } }
    }
}
