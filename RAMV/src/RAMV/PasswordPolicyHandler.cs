/*
 * Checks a password against the rules of a policy stored in the database, and tells whether a
 * user's password has outlived the policy's validity period, reporting results as boolean flags.
 * The constructor loads the policy once into a CPasswordPolicy object, which backs both
 * PasswordPolicyData and PasswordValidityPeriodApplicable. ValidatePasswordRules and
 * ValidatePasswordValidityPeriod write into one PasswordPolicyErrorHandler held by the handler and
 * return that same object, so a flag set by one call stays visible to later calls until it is
 * overwritten. Exceptions are logged and swallowed, and the current flags or false are returned
 * instead.
 */
using System;
using System.Linq;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RalsaRa;
using System.Data;
using System.Text.RegularExpressions;

namespace RAMV
{
    /// <summary>
    /// Holds one flag per rule, where true means the rule was broken; the constructor starts every
    /// flag at false.
    /// </summary>
    public class PasswordPolicyErrorHandler
    {
        public PasswordPolicyErrorHandler()
        {
            MinimumLengthError = false;
            SpecialCharacterLengthError = false;
            NumericLengthError = false;
            UppercaseLengthError = false;
            ValidityPeriodError = false;
        }
        public bool MinimumLengthError { get; set; }
        public bool SpecialCharacterLengthError { get; set; }
        public bool NumericLengthError { get; set; }
        public bool UppercaseLengthError { get; set; }
        public bool ValidityPeriodError { get; set; }
    }
    /// <summary>
    /// Works on the policy read at construction, so a database change is seen only by a new
    /// instance or through the PasswordPolicyData setter.
    /// </summary>
    class PasswordPolicyHandler
    {
        /// <summary>
        /// Scratch counters for the character checks; ValidatePasswordRules sets each back to zero
        /// on both outcomes of its check, so no count carries into the next call.
        /// </summary>
        private int iSpecialCharacterCount;
        private int iNumericCharacterCount;
        private int iUpperCaseCharacterCount;
        /// <summary>
        /// Whole days between now and the later of the policy date and the password change date,
        /// from the latest ValidatePasswordValidityPeriod call.
        /// </summary>
        private int dateDifferenceCount;
        private COperatorData m_oOperator;
        private CPasswordPolicy oPasswordPolicy;
        /// <summary>
        /// The single result object returned by both validation methods.
        /// </summary>
        private PasswordPolicyErrorHandler  oPasswordPolicyError;

        private CPasswordPolicy m_oPasswordPolicydata;
        private CLogFileManager logInfo;
        /// <summary>
        /// Regex patterns read from resources; a check passes when its pattern matches at least
        /// once in the password.
        /// </summary>
        private string validUpperCaseCharacters = Properties.Resources.UpperCaseChar;
        private string validNumericCharacters = Properties.Resources.NumericChar;
             
        /// <summary>
        /// logInfo and oPasswordPolicy must be assigned before GetPasswordPolicy runs, because that
        /// method logs through the first and loads data into the second.
        /// </summary>
        public PasswordPolicyHandler()
        {
            iSpecialCharacterCount = 0;
            iNumericCharacterCount = 0;
            iUpperCaseCharacterCount = 0;
            logInfo = CLogFileManager.GetInstance();
            oPasswordPolicy = CPasswordPolicy.Create();
            PasswordPolicyData = GetPasswordPolicy();
            oPasswordPolicyError = new PasswordPolicyErrorHandler();
        }
        /// <summary>
        /// Runs the enabled checks in a fixed order: length, special character, digit, then upper
        /// case. It returns at the first failure, so later checks are skipped and their flags keep
        /// whatever value they had before.
        /// </summary>
        public PasswordPolicyErrorHandler  ValidatePasswordRules(string userPassword)
        {
            try
            {
                if (PasswordPolicyData != null)
                {
                    logInfo.WriteLog(Properties.Settings.Default.PasswordPolicyHandler,Properties.Resources.ValidatePasswordRules,Properties.Resources.ValidatePasswordRulesBegin);
                    if (PasswordPolicyData.ApplyMinimumLength == true)
                    {
                        // For example, "Pass1" has length 5; with MinimumLength 8, 5 < 8 sets the
                        // flag, and no other rule is checked.
                        if (userPassword.Length < PasswordPolicyData.MinimumLength)
                        {
                            oPasswordPolicyError.MinimumLengthError = true;
                            logInfo.WriteLog(Properties.Settings.Default.PasswordPolicyHandler, Properties.Resources.ValidatePasswordRules, Properties.Resources.ValidatePasswordRulseEnd);
                            return oPasswordPolicyError;
                        }
                        else
                        {
                            oPasswordPolicyError.MinimumLengthError = false;
                        }
                    }
                    if (PasswordPolicyData.ApplySingleSpecialCharacter == true)
                    {
                        foreach (char c in userPassword.ToCharArray())
                        {
                            // Any character that is neither a letter nor a digit counts, except a
                            // backslash; so "ab!c" passes, while "ab\c" does not.
                            if (!char.IsLetterOrDigit(c) && c != '\\')
                            {
                                iSpecialCharacterCount=iSpecialCharacterCount+1;
                                // The count is at least 1 right after the increment, so the loop
                                // stops at the first special character found.
                                if(iSpecialCharacterCount>0)
                                break;
                            }
                        }
                        if (iSpecialCharacterCount < 1)
                        {
                            iSpecialCharacterCount=0;
                            oPasswordPolicyError.SpecialCharacterLengthError = true;
                            logInfo.WriteLog(Properties.Settings.Default.PasswordPolicyHandler, Properties.Resources.ValidatePasswordRules, Properties.Resources.ValidatePasswordRulseEnd);
                            return oPasswordPolicyError;
                        }
                        else
                        {
                            iSpecialCharacterCount = 0;
                            oPasswordPolicyError.SpecialCharacterLengthError = false;
                        }
                    }
                    if (PasswordPolicyData.ApplySingleNumericCharacter == true)
                    {
                        // Only whether there is at least one match matters, not how many matches
                        // there are.
                        iNumericCharacterCount = Regex.Matches(userPassword, validNumericCharacters).Count;
                        if (iNumericCharacterCount < 1)
                        {
                            iNumericCharacterCount = 0;
                            oPasswordPolicyError.NumericLengthError = true;
                            logInfo.WriteLog(Properties.Settings.Default.PasswordPolicyHandler, Properties.Resources.ValidatePasswordRules, Properties.Resources.ValidatePasswordRulseEnd);
                            return oPasswordPolicyError;
                        }
                        else
                        {
                            iNumericCharacterCount = 0;
                            oPasswordPolicyError.NumericLengthError = false;
                        }
                    }
                    if (PasswordPolicyData.ApplySingleUpperCaseCharacter == true)
                    {
                        iUpperCaseCharacterCount = Regex.Matches(userPassword, validUpperCaseCharacters).Count;
                        if (iUpperCaseCharacterCount < 1)
                        {
                            iUpperCaseCharacterCount = 0;
                            oPasswordPolicyError.UppercaseLengthError = true;
                            logInfo.WriteLog(Properties.Settings.Default.PasswordPolicyHandler, Properties.Resources.ValidatePasswordRules, Properties.Resources.ValidatePasswordRulseEnd);
                            return oPasswordPolicyError;
                        }
                        else
                        {
                            iUpperCaseCharacterCount = 0;
                            oPasswordPolicyError.UppercaseLengthError = false;
                        }
                    }
                    // Reached only when every enabled check passed; flags for disabled rules are
                    // left as they were.
                    return oPasswordPolicyError;
                }
                else
                {
                    // With no policy loaded, nothing is checked and the flags are returned
                    // unchanged.
                    return oPasswordPolicyError;
                }
            }
            catch (Exception ex)
            {
                // A null password throws in whichever check runs first and ends here, with the
                // flags unchanged; if no rule is enabled, a null password passes.
                logInfo.WriteExceptionLog(ex, Properties.Settings.Default.PasswordPolicyHandler, Properties.Resources.ValidatePasswordRules);
                return oPasswordPolicyError;
            }
        }

        /// <summary>
        /// This function will validate the Password Validity date by loggeding Operator and Policy validity period
        /// </summary>
        public PasswordPolicyErrorHandler ValidatePasswordValidityPeriod(string userName)
        {
            System.DateTime passwordValidityDate = new DateTime();
            try
            {
                logInfo.WriteLog(Properties.Settings.Default.PasswordPolicyHandler, Properties.Resources.ValidatePasswordValityPeriod, Properties.Resources.ValidatePasswordValityPeriodBegin);
                // Refreshes LoggedOperatorData; if the lookup throws, the field keeps its earlier
                // value, which is null on first use.
                GetOperatorDetails(userName);
                if (LoggedOperatorData != null && PasswordPolicyData!=null)
                {
                    // A positive Compare means the policy date is the later one, so the countdown
                    // runs from whichever date is more recent.
                    if (DateTime.Compare(PasswordPolicyData.ValidityPeriodDate, LoggedOperatorData.PasswordModifyDate) > 0)
                    {
                        passwordValidityDate = PasswordPolicyData.ValidityPeriodDate;
                    }
                    else
                    {
                        passwordValidityDate = LoggedOperatorData.PasswordModifyDate;
                    }
                    // Days truncates toward zero; a password 90 days and 23 hours old counts as 90
                    // days.
                    TimeSpan ts = System.DateTime.Now - passwordValidityDate;
                    dateDifferenceCount = ts.Days;
                    // The comparison is strict: with ValidityPeriod 90, 90 days passes and 91 days
                    // sets the flag.
                    if (dateDifferenceCount > PasswordPolicyData.ValidityPeriod)
                    {
                        // This class only ever sets this flag to true, so once set it stays true
                        // for the life of the handler.
                        oPasswordPolicyError.ValidityPeriodError = true;
                    }
                    return oPasswordPolicyError;
                }
                else
                {
                    return oPasswordPolicyError;
                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, Properties.Settings.Default.PasswordPolicyHandler, Properties.Resources.ValidatePasswordValityPeriod);
                return oPasswordPolicyError;
            }
        }
        /// <summary>
        /// This function will fetch the PasswordPolicy from Database
        /// </summary>
        public CPasswordPolicy GetPasswordPolicy()
        {
            try
            {
                logInfo.WriteLog(Properties.Settings.Default.PasswordPolicyHandler,Properties.Resources.GetPasswordPolicy,Properties.Resources.GetPasswordPolicyBegin);
                DataTable oPasswordPolicyTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PasswordPolicy);

                if (oPasswordPolicyTable != null)
                {
                    // Only the first row is read; an empty table throws here, and the catch
                    // returns the policy object without data loaded.
                    oPasswordPolicy.LoadData(oPasswordPolicyTable.Rows[0]);
                }
                return oPasswordPolicy;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, Properties.Settings.Default.PasswordPolicyHandler, Properties.Resources.GetPasswordPolicy);
                return oPasswordPolicy;
            }
        }


        /// <summary>
        /// This will fetch logged Operator Data 
        /// </summary>
        /// <param name="sLoggedinUserName"></param>
        public void GetOperatorDetails(string sLoggedinUserName)
        {
            try
            {
                logInfo.WriteLog(Properties.Settings.Default.PasswordPolicyHandler,Properties.Resources.GetOperatorDetails,Properties.Resources.GetOperatorDetailsBegin);
                // A null record gives a null operator, and a record of another type throws
                // InvalidCastException, which the catch logs.
                m_oOperator = (COperatorData)CDatabaseManager.GetInstance().GetRecord(DataType.OperatorName, sLoggedinUserName);
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, Properties.Settings.Default.PasswordPolicyHandler, Properties.Resources.GetOperatorDetails);
            }
        }
        /// <summary>
        /// property to contain the operator information
        /// </summary>
        public COperatorData LoggedOperatorData
        {
            get
            {
                return m_oOperator;
            }
            set
            {
                m_oOperator = value;
            }
        }
        /// <summary>
        /// Property Hold the active Password Policy
        /// </summary>
        public CPasswordPolicy PasswordPolicyData
        {
            get
            {
                return m_oPasswordPolicydata;
            }
            set
            {
                m_oPasswordPolicydata = value;
            }
        }

        /// <summary>
        /// This function will validate whether Password policy has to be applied for password changes
        /// </summary>
        public bool IsPasswordRulesApplicable()
        {
            try
            {
                logInfo.WriteLog(Properties.Settings.Default.PasswordPolicyHandler, Properties.Resources.IsPasswordRuleApplicable, Properties.Resources.IsPasswordRulesApplicableStatus);
                // ApplyUniquePassword counts here even though ValidatePasswordRules does not test
                // it. A null policy throws, and the catch turns that into false.
                if (PasswordPolicyData.ApplyMinimumLength == true || PasswordPolicyData.ApplySingleSpecialCharacter == true
                    || PasswordPolicyData.ApplySingleNumericCharacter == true || PasswordPolicyData.ApplySingleUpperCaseCharacter == true
                    || PasswordPolicyData.ApplyUniquePassword == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, Properties.Settings.Default.PasswordPolicyHandler, Properties.Resources.IsPasswordRuleApplicable);
                return false;
            }
        }

        public bool PasswordValidityPeriodApplicable
        { 
            get
            {
                // Reads the object loaded in the constructor rather than PasswordPolicyData, so
                // the two can differ only after the setter has assigned a different object.
                return oPasswordPolicy.ApplyValidityPeriod;
            }
        }
    }
}
