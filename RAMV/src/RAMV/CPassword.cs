/*
 * Shows a modal change-password dialog for one operator record and saves the new password once it
 * passes the checks. The caller sets Operator and then calls DisplayDialog, which loads localized
 * captions, lists the active password-policy rules (or compacts the layout when none apply) and
 * shows the form. On OK, the confirmation must be non-empty and equal to the new password, and
 * then UpdatePwd checks the old password and validates the new one through PasswordPolicyHandler.
 * On success it writes the updated record through CDatabaseManager. The policy handler, its policy
 * data, the resource manager and the log manager are fields shared by these steps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RAMV.Encryption;
using RAMV.UTIL;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RalsaRa;

namespace RAMV
{
    public class CPassword : System.Windows.Forms.Form
    {	
        #region Windows Controls
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblOldPassword;
        private System.Windows.Forms.TextBox txtOldPassword;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.TextBox txtConfirmPassword;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;       
        /// <summary>
        /// Assigned only in InitalizeScreenText, which DisplayDialog calls, so the OK handler
        /// depends on the dialog having been opened through DisplayDialog.
        /// </summary>
        CResourceManger m_oResourceManger;
        private System.Windows.Forms.TextBox txtNewPassword;
        private System.Windows.Forms.Label lblConfirmPassword;
        /// <summary>
        /// The operator record being edited, supplied through the Operator property. UpdatePwd
        /// reads it for the old-password check and then overwrites its password, date, checksum and
        /// force-change flag.
        /// </summary>
        private COperatorData m_oOperatorData;
        private CCrypt m_oEncryption;
        private System.Windows.Forms.Label lblPasswordData;
        PasswordPolicyHandler oPasswordPolicyHandler;
        PasswordPolicyErrorHandler oPasswordPolicyErrorHandler;
        /// <summary>
        /// After construction this holds the handler's PasswordPolicyData, so every Apply* flag
        /// read in this form comes from the same policy the handler validates against.
        /// </summary>
        CPasswordPolicy oPasswordPolicy;
        CLogFileManager ologinfo;
        /// <summary>
        /// A field rather than a local, so it keeps its value between OK clicks. UpdatePwd clears
        /// it after showing the rule message so the next attempt starts clean.
        /// </summary>
        bool bPasswordError;

        #endregion Windows Controls
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Constructor, Destructor and Initialization
        /// <summary>
        /// Creates the policy objects and the log manager up front, because both
        /// InitalizeScreenText and UpdatePwd read them without null checks (apart from the handler
        /// check in UpdatePwd).
        /// </summary>
        public CPassword() {
            InitializeComponent();
            m_oEncryption = new CCrypt();
            oPasswordPolicyHandler = new PasswordPolicyHandler();
            oPasswordPolicyErrorHandler = new PasswordPolicyErrorHandler();
            oPasswordPolicy = CPasswordPolicy.Create();
            // Replaces the freshly created policy with the handler's own policy data, so the
            // displayed rules match the rules enforced.
            oPasswordPolicy= oPasswordPolicyHandler.PasswordPolicyData;
            ologinfo = CLogFileManager.GetInstance();
            

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if (disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Fills every caption from the resource file and builds the rule summary shown in
        /// lblPasswordData. Any exception is logged and swallowed, so the form still opens with
        /// whatever text was set before the failure.
        /// </summary>
        public void InitalizeScreenText() {
            try
            {
                string sLabelMessage = Cons.GetEmptyConstant();
                m_oResourceManger = CResourceManger.GetInstance();
                this.Text = m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.Password_Title);
                btnOK.Text = m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.Password_OK) ;
                btnCancel.Text = m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.Password_Cancel);
                lblOldPassword.Text = m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.Password_OldPassword);
                lblNewPassword.Text = m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.Password_NewPassword);
                lblConfirmPassword.Text = m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.Password_ConfirmPassword);
                lblMsg.Text = m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.Password_Msg);
                
                // When neither the syntax rules nor the validity period apply, no summary is shown
                // and the inputs are moved up into the space the summary would have used.
                if(!oPasswordPolicyHandler.IsPasswordRulesApplicable() && !oPasswordPolicyHandler.PasswordValidityPeriodApplicable)
                {
                    sLabelMessage = Cons.GetEmptyConstant();
                    ResetControlSize();
                   
                }
                else
                {
                    sLabelMessage = Cons.GetEmptyConstant();
                    // The summary starts with a header. The minimum-length item follows on a new
                    // line and every later item is joined with Cons.GetSemiColonSpace(). For
                    // example, minimum length 8 plus the numeric rule gives header, newline, the
                    // minimum-length text, the colon separator, 8, the semicolon separator and the
                    // numeric-rule text. With minimum length off, the first item after the header
                    // is joined with the semicolon separator instead.
                    sLabelMessage=m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_SyntaxData);
                    if(oPasswordPolicy.ApplyMinimumLength)
                    {
                        sLabelMessage = sLabelMessage+Cons.GetNewLineconstant()+m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_MinimumLength) +Cons.GetColonSpace()+ oPasswordPolicy.MinimumLength.ToString();

                    }
                    if(oPasswordPolicy.ApplyValidityPeriod)
                    {
                        // The validity item is the rule text, the period number and the localized
                        // days word, joined by the colon separator.
                        sLabelMessage = sLabelMessage+Cons.GetSemiColonSpace()+m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_ValidityPeriod)+Cons.GetColonSpace()+oPasswordPolicy.ValidityPeriod.ToString()+Cons.GetColonSpace()+ m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_ValidityPeriod_Days);

                    }
                    if(oPasswordPolicy.ApplySingleSpecialCharacter)
                    {
                        sLabelMessage = sLabelMessage+Cons.GetSemiColonSpace()+m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_SingleSpecialCharacter);

                    }
                    if(oPasswordPolicy.ApplySingleNumericCharacter)
                    {
                        sLabelMessage = sLabelMessage+Cons.GetSemiColonSpace()+m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_SingleNumericCharacter);
                    }
                    if(oPasswordPolicy.ApplySingleUpperCaseCharacter)
                    {
                        sLabelMessage = sLabelMessage+Cons.GetSemiColonSpace()+m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_SingleUpperCaseCharacter);
                    }
                    if(oPasswordPolicy.ApplyUniquePassword)
                    {
                        sLabelMessage = sLabelMessage+Cons.GetSemiColonSpace()+m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_UniquePassword);

                    }
                }

                lblPasswordData.Text = sLabelMessage;
            }
            catch(Exception ex)
            {
                ologinfo.WriteExceptionLog(ex,Cons.GetClassConstant(),Cons.GetMethodsConstant());
            }
            }
        #endregion Constructor, Destructor and Initialization

        #region Public functions
        /// <summary>
        /// Must be called after Operator is set. It prepares icon, font, captions and F1 help, then
        /// blocks until the form closes. The result is OK only after a successful change, and
        /// Cancel from the Cancel button, the Escape key or closing the window.
        /// </summary>
        public DialogResult DisplayDialog() {
            this.Icon = CGlobalSettings.GetProjectIcon();
            // Applied before InitalizeScreenText so the localized captions are drawn with the
            // Unicode font.
            CUtility.SetUniCodeFont(this.Controls);
            InitalizeScreenText();

            HelpProvider oHelpProvider = new HelpProvider();
            oHelpProvider.HelpNamespace = CGlobalSettings.HelpNamespace;
            // Links F1 on this form to a topic whose keyword comes from the resource file, inside
            // the help file given by CGlobalSettings.HelpNamespace.
            oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            oHelpProvider.SetHelpKeyword(this,m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.Password_HelpID));
            return this.ShowDialog(this.Parent);
        }
        #endregion Public functions

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblOldPassword = new System.Windows.Forms.Label();
            this.txtOldPassword = new System.Windows.Forms.TextBox();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.txtConfirmPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblPasswordData = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(8, 8);
            this.lblMsg.Name = Cons.GetLblMsg();
            this.lblMsg.Size = new System.Drawing.Size(360, 56);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = Cons.GetPasswordPolicyRule();
            // 
            // lblOldPassword
            // 
            this.lblOldPassword.Location = new System.Drawing.Point(8, 145);
            this.lblOldPassword.Name = Cons.GetLblOldPassword();
            this.lblOldPassword.Size = new System.Drawing.Size(160, 23);
            this.lblOldPassword.TabIndex = 1;
            this.lblOldPassword.Text = "Old Password";
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.Location = new System.Drawing.Point(176, 145);
            this.txtOldPassword.MaxLength = 20;
            this.txtOldPassword.Name = Cons.GetTxtOldPassword();
            this.txtOldPassword.PasswordChar = '*';
            this.txtOldPassword.Size = new System.Drawing.Size(192, 20);
            this.txtOldPassword.TabIndex = 2;
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.Location = new System.Drawing.Point(8, 173);
            this.lblNewPassword.Name = Cons.GetLblNewPassword();
            this.lblNewPassword.Size = new System.Drawing.Size(160, 23);
            this.lblNewPassword.TabIndex = 3;
            this.lblNewPassword.Text = "New password";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(176, 173);
            this.txtNewPassword.MaxLength = 20;
            this.txtNewPassword.Name = Cons.GetTxtNewPassword();
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(192, 20);
            this.txtNewPassword.TabIndex = 4;
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.Location = new System.Drawing.Point(8, 205);
            this.lblConfirmPassword.Name = Cons.GetLblConfirmPassword();
            this.lblConfirmPassword.Size = new System.Drawing.Size(160, 23);
            this.lblConfirmPassword.TabIndex = 5;
            this.lblConfirmPassword.Text = "Confirm Password";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Location = new System.Drawing.Point(176, 205);
            this.txtConfirmPassword.MaxLength = 20;
            this.txtConfirmPassword.Name = Cons.GetTxtConfirmPassword();
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.Size = new System.Drawing.Size(192, 20);
            this.txtConfirmPassword.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(200, 230);
            this.btnOK.Name = Cons.GetBtnOK();
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(296, 230);
            this.btnCancel.Name = Cons.GetBtnCancel();
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            // 
            // lblPasswordData
            // 
            this.lblPasswordData.AutoSize = true;
            this.lblPasswordData.Location = new System.Drawing.Point(12, 40);
            this.lblPasswordData.Name = Cons.GetLblPasswordData();
            this.lblPasswordData.Size = new System.Drawing.Size(46, 17);
            this.lblPasswordData.TabIndex = 9;
            this.lblPasswordData.Text = Cons.GetEmptyConstant();
            // 
            // CPassword
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(378, 265);
            this.Controls.Add(this.lblPasswordData);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtConfirmPassword);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.txtNewPassword);
            this.Controls.Add(this.lblNewPassword);
            this.Controls.Add(this.txtOldPassword);
            this.Controls.Add(this.lblOldPassword);
            this.Controls.Add(this.lblMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Password";
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code


        /// <summary>
        /// Wired to the OK button, which is also the AcceptButton, so Enter triggers it too. Only a
        /// successful UpdatePwd sets DialogResult and closes the form. Every other path shows a
        /// message and leaves the dialog open for another try.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e) {

            // Only the confirmation box is tested for empty input. If it is non-empty and equals
            // the new password, the new password is non-empty as well.
            if (txtConfirmPassword.Text == Cons.GetEmptyConstant())
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.ChangePassword_ErrorMsg) , 
                    m_oResourceManger.GetResourceString(
                    GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.Password_Error)
                    ,MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                return;

            }
            if (txtNewPassword.Text == txtConfirmPassword.Text) {

                // UpdatePwd has already shown its own message on any nonzero result, so the
                // handler just returns.
                if (UpdatePwd(txtNewPassword.Text) != 0) {
                    return;
                }
                CMessageBox.Show(
                    m_oResourceManger.GetResourceString(
                    GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.ChangeSuccesfull_ErrorMsg),
                    m_oResourceManger.GetResourceString(
                    GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.ChangePassword_Error)
                    ,MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                
                // Setting DialogResult on a modal form closes it and makes ShowDialog in
                // DisplayDialog return OK.
                DialogResult = DialogResult.OK;
            } else {
                CMessageBox.Show(m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.NotExactMatch_ErrorMsg)
                    
                    , m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.ChangePassword_Error)
                    ,MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
            
        }

        /// <summary>
        /// Returns 0 after the record is saved and 1 on any rejection or exception. It checks the
        /// typed old password first, then the policy rules on sPassword, and saves only if both
        /// pass. Operator must be set first; otherwise the first member access throws, and the
        /// exception is logged and turned into 1 with no message shown.
        /// </summary>
        private int UpdatePwd(string sPassword) {

            try
            {
               string sCaption=Cons.GetEmptyConstant();

			

                    string Password = Cons.GetEmptyConstant();
                    // When the upper-case rule is active the old password is compared exactly.
                    // Otherwise it is uppercased here and compared against the uppercased stored
                    // password below. For example, stored "Abc1" and typed "aBC1" both become
                    // "ABC1" and match.
                    if(oPasswordPolicy.ApplySingleUpperCaseCharacter)
                    {
                        Password=txtOldPassword.Text;
                    }
                    else
                    {
                        Password = txtOldPassword.Text.ToUpper();
                    }
                    // Special case for the record whose GUID equals Cons.GetAdmin(). If its stored
                    // password matches Cons.GetDefaultPassword() ignoring case and the typed old
                    // password matches Cons.GetLocalAdmin() ignoring case, the expected value
                    // becomes Cons.GetDefaultPassword() instead of the typed text.
                    if((m_oOperatorData.GUID == Cons.GetAdmin())
                        && (string.Compare(Cons.GetDefaultPassword(),m_oOperatorData.Password,true) == 0)
                        && (string.Compare(txtOldPassword.Text,Cons.GetLocalAdmin(),true) == 0))
                    {
                        Password = Cons.GetDefaultPassword();
                    }

                    if(!oPasswordPolicy.ApplySingleUpperCaseCharacter)
                    {
                        if (m_oOperatorData.Password.ToUpper() != Password)
                        {
                            //Show error message and exit method.
                            sCaption = m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.OldPassword_NotExactMatch);
                            CMessageBox.Show(sCaption
                                , m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.ChangePassword_Error)
                                ,MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            return 1;
                        }
                    }
                    else
                    {
                        // A case-sensitive comparison, used only when the upper-case rule applies.
                        if (string.Compare(m_oOperatorData.Password, Password,false) != 0)
                        {
                            //Show error message and exit method.
                            sCaption = m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.OldPassword_NotExactMatch);
                            CMessageBox.Show(sCaption
                                , m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.ChangePassword_Error)
                                ,MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            return 1;
                        }
                    }
                    if(oPasswordPolicyHandler !=null)
                    {
                        // Policy checks run only when some rule or the validity period applies.
                        // With no handler or no applicable rules, the new password is saved after
                        // the old-password check alone.
                        if(oPasswordPolicyHandler.IsPasswordRulesApplicable() || oPasswordPolicyHandler.PasswordValidityPeriodApplicable)
                        {
                            ologinfo.WriteLog(Cons.GetClassConstant(),Cons.GetValidatePasswordPolicy(),Cons.GetStartMethod());
                            sCaption=Cons.GetEmptyConstant();
                            // The caption lists the active rules and is shown only if validation
                            // fails. Its separators differ from the on-screen summary: the
                            // minimum-length item uses the semicolon separator and the validity
                            // item starts on a new line.
                            sCaption=m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordPolicy_RuleMessage);
                            if(oPasswordPolicy.ApplyMinimumLength)
                            {
                                sCaption = sCaption+Cons.GetSemiColonSpace()+m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_MinimumLength) +Cons.GetColonSpace()+ oPasswordPolicy.MinimumLength.ToString();

                            }
                            if(oPasswordPolicy.ApplyValidityPeriod)
                            {
                                sCaption = sCaption+Cons.GetNewLineconstant()+m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_ValidityPeriod)+Cons.GetColonSpace()+oPasswordPolicy.ValidityPeriod.ToString()+Cons.GetColonSpace()+ m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_ValidityPeriod_Days);

                            }
                            if(oPasswordPolicy.ApplySingleSpecialCharacter)
                            {
                                sCaption = sCaption+Cons.GetSemiColonSpace()+m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_SingleSpecialCharacter);

                            }
                            if(oPasswordPolicy.ApplySingleNumericCharacter)
                            {
                                sCaption = sCaption+Cons.GetSemiColonSpace()+m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_SingleNumericCharacter);
                            }
                            if(oPasswordPolicy.ApplySingleUpperCaseCharacter)
                            {
                                sCaption = sCaption+Cons.GetSemiColonSpace()+m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_SingleUpperCaseCharacter);
                            }
                            if(oPasswordPolicy.ApplyUniquePassword)
                            {
                                sCaption = sCaption+Cons.GetSemiColonSpace()+m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.PasswordRule_UniquePassword);

                            }
							ologinfo.WriteLog(Cons.GetClassConstant(),Cons.GetValidatePasswordPolicy(),Cons.GetValidatePasswordPolicies());
                            // The handler's result replaces the field. Only its four length flags
                            // are consulted here, and a null result counts as no rule error.
                            oPasswordPolicyErrorHandler=oPasswordPolicyHandler.ValidatePasswordRules(sPassword);
                            if(oPasswordPolicyErrorHandler !=null)
                            {
                                if(oPasswordPolicyErrorHandler.MinimumLengthError || oPasswordPolicyErrorHandler.SpecialCharacterLengthError || oPasswordPolicyErrorHandler.NumericLengthError || oPasswordPolicyErrorHandler.UppercaseLengthError)
                                {
                                    bPasswordError=true;

                                }
                            }
                            // The uniqueness check only compares the new text with the operator's
                            // current stored password, and it is case-sensitive.
                            if(oPasswordPolicy.ApplyUniquePassword)
                            {
                                if(txtNewPassword.Text==m_oOperatorData.Password)
                                {

                                    bPasswordError=true;
                                }
                            }

                        }
                    }
                    // Any rule failure shows the full rule list rather than the specific failing
                    // rule, then clears the flag before returning 1.
                    if(bPasswordError)
                    {
                        CMessageBox.Show(sCaption
                            , m_oResourceManger.GetResourceString(GlobalSettings.CGlobalSettings.ResourceFileName,GlobalSettings.CGlobalSettings.ChangePassword_Error)
                            ,MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        bPasswordError=false;
                        return 1;
                    }
                    // The record is updated in memory before saving, so the checksum computed next
                    // covers the new password.
                    m_oOperatorData.Password = txtNewPassword.Text;
                    m_oOperatorData.PasswordModifyDate = System.DateTime.Now;
                    // The checksum encrypts the concatenation of user name, new password and
                    // authority level. For example, user "op1", password "Abc1" and level 2
                    // encrypt "op1Abc12". Any later change to one of these three fields without
                    // recomputing it leaves a stale checksum.
                    m_oOperatorData.CheckSum = m_oEncryption.EncryptString(m_oOperatorData.UserName
                        + m_oOperatorData.Password
                        + m_oOperatorData.AuthorityLevel.ToString());
                    // Clears the forced-change flag so the operator is not sent back here on the
                    // next login.
                    m_oOperatorData.ForceChangeAtNextLogin = false;
                    DataType nOpData = DataType.Operator;

                    // Saved as an Operator record type. If SetRecord throws, the catch below logs
                    // it and returns 1, but the in-memory record already holds the new values.
                    CDatabaseManager.GetInstance().SetRecord(nOpData,m_oOperatorData);
                    return 0;
                

            }
            catch(Exception ex)
            {
                ologinfo.WriteExceptionLog(ex,Cons.GetMethodsConstant(),Cons.GetValidatePasswordPolicy());
                return 1;
            }
        }

        #region Getter and Setter Methods
        /// <summary>
        /// The operator whose password is being changed. It must be set before DisplayDialog, and
        /// after a save it reflects the new password, date and checksum.
        /// </summary>
        public COperatorData Operator {
            get {
                return m_oOperatorData;
            }
            set {
                m_oOperatorData = value;
            }
        }

        #endregion
        /// <summary>
        /// If there are no policies to validate, resize the control
        /// </summary>
        private void ResetControlSize()
        {
            try
            {
                // Moves the three rows up so they start below lblMsg, in place of the hidden rule
                // summary, keeping the same x positions and sizes.
                ologinfo.WriteLog(Cons.GetClassConstant(),Cons.GetResetControlSize(),Cons.entering);
                //Resetting the label to be displayed on the form
                this.lblOldPassword.Location = new System.Drawing.Point(8, 52);
                this.lblOldPassword.Size = new System.Drawing.Size(160, 23);
                this.txtOldPassword.Location = new System.Drawing.Point(176, 52);
                this.txtOldPassword.Size = new System.Drawing.Size(192, 20);

                this.lblNewPassword.Location = new System.Drawing.Point(8, 84);
                this.lblNewPassword.Size = new System.Drawing.Size(160, 23);
                this.txtNewPassword.Location = new System.Drawing.Point(176, 84);
                this.txtNewPassword.Size = new System.Drawing.Size(192, 20);
                
                this.lblConfirmPassword.Location = new System.Drawing.Point(8, 116);
                this.lblConfirmPassword.Size = new System.Drawing.Size(160, 23);
                this.txtConfirmPassword.Location = new System.Drawing.Point(176, 116);
                this.txtConfirmPassword.Size = new System.Drawing.Size(192, 20);
                

                // Buttons move from y 230 to 140, just under the last row.
                this.btnOK.Location = new System.Drawing.Point(200, 140);
                this.btnCancel.Location = new System.Drawing.Point(296, 140);

                
                // Height shrinks from the designer's 265 to 171 to match the moved controls, while
                // the width stays 378.
                this.ClientSize = new System.Drawing.Size(378, 171);
            }
            catch(Exception ex)
            {
                ologinfo.WriteExceptionLog(ex,Cons.GetClassConstant(),Cons.GetResetControlSize());

            }
        }
    }
}
