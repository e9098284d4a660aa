/*
 * Shows a modal login form that checks a typed operator name and password against the operator
 * record from the database manager, then applies password policy before accepting the login.
 * DisplayDialog sets the screen text and resets the attempt counter. It then either validates the
 * automation credentials directly or shows the form, whose OK button runs ValidateLogin and closes
 * with OK on success or Abort on the third failed attempt. The matched record stays in
 * m_oOperator, exposed through LoggedOpererator, and its language is passed to the CCruxDialog
 * instance. A first-time-user balloon tip appears on the user name box while the database holds at
 * most two operators, no activity rows and an unattended operator still holding its initial key.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.ConfigurationSettings;
using RAMV.GlobalSettings;
using System.Globalization;
using System.ServiceProcess;

namespace RAMV
{
    /// <summary>
    /// Login dialog.
    /// </summary>
    public class CLoginDialog: System.Windows.Forms.Form
    {
      
        #region Declarations

        private Button btnOk;           // Show OK button.
        private Button btnCancel;       // Show Cancel button
        private TextBox txtPassword;    // Show password text box
        private ImageList imageListLogin; // Image list reference.
        private System.ComponentModel.IContainer components; // Recource manage container.
        private CDatabaseManager m_oDatabase;   // reference to the database manager
        private Label lblHeading;       // Heading image label
        private Label lblUserName;      // Label to display user name in the login dialog
        private Label lblPassword;      // Label to display password in the login dialog
        private TextBox txtUserName;    // Show user name text box
        /// <summary>
        /// Set by every ValidateLogin lookup, before the name, password and checksum comparisons,
        /// so it can hold the record of a failed attempt; null until the first lookup.
        /// </summary>
        private COperatorData m_oOperator;  // Reference to the logged COperatorData instance.
        private Label lblFreePass;                           // free Access
        private CResourceManger m_oResourceManger;              //Resource manager.
        /// <summary>
        /// One tooltip instance is shared by the key press, text changed, move and mouse capture
        /// handlers.
        /// </summary>
        private ToolTip tooltip = new ToolTip();               // tool tip for first time user help message
        private const string CLASS_NAME = "CLogin";             // Login Class name.
        private const short MAX_LOGIN = 3;                      // Number of maximum login allowed.
        /// <summary>
        /// Starts at -1 and is reset to 0 by DisplayDialog, so btnOk_Click counts the attempts of
        /// one display as 1, 2, 3.
        /// </summary>
        private short m_iLoginCounter = -1;                       // Login counter.
        private CCrypt m_oEncryption;                           // CCrypt class instance.
        private CCruxDialog m_oCrux;                            // Instance of CCruxCentral       
        /// <summary>
        /// Created anew for each policy-checked login in ValidateLogin; oCheckRulesApplied is a
        /// separate instance read only for the upper-case rule that decides case sensitivity.
        /// </summary>
        PasswordPolicyHandler oPasswordPolicyHandler = null;    // Instance of PasswordPolicyHandler class
        PasswordPolicyErrorHandler oPasswordPolicyError = null; // Instance of PasswordPolicyErrorHandler
        PasswordPolicyHandler oCheckRulesApplied = null;        // Instance of PasswordPolicyHandler class

        // Instance of the LogFileManager Class
        private RalsaRa.CLogFileManager ologInfo;   
        private const string UnattendedUser = "{96A61CB2-0DE8-11D7-8D73-00400533224E}";
        /// <summary>
        /// Set once the key press tooltip has been attached, so later key presses do not attach it
        /// again.
        /// </summary>
        public bool isHandled = false;                  //  Indicates that the login window is hanlded but close x button is clicked
        /// <summary>
        /// Set once the TextChanged handler has shown the balloon; the Move handler hides the
        /// balloon only when this is true.
        /// </summary>
        public bool isHandledInTextChanged = false;     //  Indicates that the login tooltip is handled in the textchanged event and displayed again on form move
        /// <summary>
        /// Set by the Move handler and cleared by the MouseCaptureChanged handler after it re-shows
        /// the balloon.
        /// </summary>
        public bool isLoginWindowMoved = false;         //  Indicates that the login window is moved
        #endregion Declarations

        #region Constructors

        /// <summary>
        /// Constructor of the LoginDialog Class.
        /// </summary>
        public CLoginDialog()
        {
            //
            // Required for Windows Form Designer support
            //
           
            InitializeComponent();
            // Used to rebuild the record checksum in ValidateLogin and to decrypt the unattended
            // operator's password in CheckforFirstTimeUser.
            m_oEncryption = new CCrypt();
            // Receives the logged operator's language in SetPreferredLanguage; CruxObject can
            // replace it only while it is non-null.
            m_oCrux = new CCruxDialog();
            ologInfo = RalsaRa.CLogFileManager.GetInstance();

            // Start the App Service Controler :
            System.ServiceProcess.ServiceController oSc;
            // Constructing the controller does not contact the service; the Status read below
            // does, and it raises an exception when no service with this name exists, which the
            // catch below handles.
            oSc = new ServiceController("Service 3.0");

            // Just call Start component method of service, it will call 
            // OnStart of your service
            try
            {
                // Start is requested only for a stopped service; one that is running or in a
                // pending state is left alone.
                if (oSc != null && oSc.Status == ServiceControllerStatus.Stopped)
                {
                    oSc.Start();
                }
            }
            catch
            {
                // If the start failed but the service now reports Running, no message is shown.
                if (oSc.Status != ServiceControllerStatus.Running)
                {
                    String outMsg = "Ram V Service not running. Please restart your Ram V app !";
                    // Fetched here because this path runs before InitalizeScreenText assigns
                    // m_oResourceManger.
                    m_oResourceManger = CResourceManger.GetInstance();
                    String str1 = m_oResourceManger.GetResourceString(IxdalinResourceID.Color_ColorCode_Ok, outMsg);                    
                    String str2 = m_oResourceManger.GetResourceString(IxdalinResourceID.Message_Information, CConstantStrings.STR_INFORMATION);
             
                    System.Windows.Forms.MessageBoxButtons oButtons;
                    oButtons = System.Windows.Forms.MessageBoxButtons.OK;
                    System.Windows.Forms.MessageBox.Show(str1, str2, oButtons, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
        }
        #endregion Constructors

        #region Destructor

        /// <summary>
        /// Destructor of the LoginDialog Class.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // When disposing is true the designer container, which owns imageListLogin, is
            // released; the base Form cleanup runs in both cases.
            if ( disposing )
            {
                if (components != null) 
                {
					components.Dispose();
                    
                }
            }
            base.Dispose( disposing );
        }

        #endregion Destructor
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Login Dialog creator.
        /// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.imageListLogin = new System.Windows.Forms.ImageList(this.components);
            this.lblHeading = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblFreePass = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtUserName
            // 
            this.txtUserName.AcceptsReturn = true;
            this.txtUserName.AcceptsTab = true;
            this.txtUserName.Location = new System.Drawing.Point(136, 56);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(136, 20);
            this.txtUserName.TabIndex = 2;
            this.txtUserName.MaxLength = 12;
            this.txtUserName.Tag = AppResources.StringEmpty;            
            this.txtUserName.KeyPress += new KeyPressEventHandler(txtUserName_KeyPress);
            this.txtUserName.TextChanged += new EventHandler(txtUserName_TextChanged);
            this.txtUserName.MouseClick += new MouseEventHandler(txtUserName_MouseClick);
            // 
            // txtPassword
            // 
            this.txtPassword.AcceptsReturn = true;
            this.txtPassword.AcceptsTab = true;
            this.txtPassword.Location = new System.Drawing.Point(136, 88);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(136, 20);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.TextChanged += new EventHandler(txtPassword_TextChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(104, 128);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = AppResources.StringEmpty;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(200, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = AppResources.StringEmpty;            
            // 
            // imageListLogin
            // 
            this.imageListLogin.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListLogin.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListLogin.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblHeading
            // 
            this.lblHeading.Location = new System.Drawing.Point(8, 4);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(304, 44);
            this.lblHeading.TabIndex = 0;
            this.lblHeading.Text = AppResources.StringEmpty;
            
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(6, 56);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(124, 30);
            this.lblUserName.TabIndex = 1;
            this.lblUserName.Text = AppResources.StringEmpty;
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.TopRight;
          
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(6, 88);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(124, 32);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = AppResources.StringEmpty;
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
           
            // 
            // lblFreePass
            // 
            this.lblFreePass.Location = new System.Drawing.Point(16, 128);
            this.lblFreePass.Name = "lblFreePass";
            this.lblFreePass.Size = new System.Drawing.Size(64, 24);
            this.lblFreePass.TabIndex = 7;
            this.lblFreePass.Text = CConstantStrings.LABEL_TEXT_FREE_ACCESS;
            this.lblFreePass.Visible = false;
            this.lblFreePass.Click += new System.EventHandler(this.lblFreePass_Click);
            // 
            // CLoginDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(314, 159);
            this.ControlBox = false;
            this.Controls.Add(this.lblFreePass);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUserName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.MaximizeBox = false;
            this.Name = AppResources.ClassName;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = CConstantStrings.FORM_TEXT_AUTHENTICATION;
            this.MouseCaptureChanged += new System.EventHandler(this.CLoginDialog_MouseCaptureChanged);
            this.Move += new System.EventHandler(this.CLoginDialog_Move);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region Event'sMethods
        /// <summary>
        /// Handles login code development and database part for logging in RPS software.
        /// </summary>
        /// <param name="oSender">Source of the Ok Authenticate button click event.</param>
        /// <param name="oEventArgs">Event information of the Ok Authenticate button click event.</param>
        private void btnOk_Click( object oSender, System.EventArgs oEventArgs)
        {
            // The name is trimmed but the password is passed exactly as typed, so leading or
            // trailing spaces in it count toward the match.
            string sUserName = txtUserName.Text.Trim();
            string sPassword = txtPassword.Text;
            bool bIsValidationSuccess = ValidateLogin(sUserName, sPassword);

            // Every click counts as an attempt, whether validation succeeded or not, including one
            // with both boxes empty.
            m_iLoginCounter++;

            if (bIsValidationSuccess)
            {
                // The activity entry names the stored user as actor and adds " As (" and the typed
                // name upper-cased, e.g. typed "admin" ends the text with "As (ADMIN".
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.UserLogin, m_oOperator.UserName, m_oResourceManger.GetResourceString(IxdalinResourceID.General_LoggedInString, CConstantStrings.LOGGED_IN) + " As (" + sUserName.ToUpper());
                // Setting DialogResult on the modal form closes it, and ShowDialog in
                // DisplayDialog returns OK.
                DialogResult = DialogResult.OK;
                return;
            }

            // Failures at counts 1 and 2 leave the form open; the third failed click closes it
            // with Abort, which the caller receives from ShowDialog.
            if (m_iLoginCounter == 3)
            {
                DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
        }

        /// <summary>
        /// Dialog load of the login screen and set the resource text.
        /// </summary>
        public void InitalizeScreenText()
        {
            // Assigns m_oResourceManger, which ValidateLogin, the tooltip handlers and
            // DisplayDialog use afterwards, so this must run before them; each text is requested
            // by resource ID with a constant string as the second argument.
            m_oResourceManger = CResourceManger.GetInstance();
            Text = m_oResourceManger.GetResourceString((IxdalinResourceID)CResourceId.Window_Login_Name, CConstantStrings.FORM_TEXT_AUTHENTICATION);
            lblHeading.Text = m_oResourceManger.GetResourceString(IxdalinResourceID.Menu_UserAccountSettings, CConstantStrings.DLG_TEXT_AUTHENTICATION);
            lblPassword.Text = m_oResourceManger.GetResourceString(IxdalinResourceID.MButton_Password_Label, CConstantStrings.LABEL_TEXT_PASSWORD);
            lblUserName.Text = m_oResourceManger.GetResourceString(IxdalinResourceID.User_Name, CConstantStrings.LABEL_TEXT_USER_NAME);
            btnOk.Text = m_oResourceManger.GetResourceString(IxdalinResourceID.Ok_Btn, CConstantStrings.BUTTON_TEXT_OK);
            btnCancel.Text = m_oResourceManger.GetResourceString(IxdalinResourceID.Cancel_Btn, CConstantStrings.BUTTON_TEXT_CANCEL);
            lblFreePass.Text = m_oResourceManger.GetResourceString((IxdalinResourceID)CResourceId.Label_LoginFreePass_Name, CConstantStrings.LABEL_TEXT_FREE_ACCESS); 
        }

        /// <summary>
        /// Displays login dialog.
        /// </summary>
        public DialogResult DisplayDialog()
        {
            this.Icon = CGlobalSettings.GetProjectIcon();
            // Resets the counter for this display so btnOk_Click reaches 3 on the third attempt.
            m_iLoginCounter = 0;
            // Fonts are set on the controls before their texts are assigned below.
            CUtility.SetUniCodeFont(Controls);
            InitalizeScreenText();
           
            // F1 on the form opens the help topic whose keyword comes from the resources, in the
            // help file named by CGlobalSettings.HelpNamespace.
            System.Windows.Forms.HelpProvider oHelpProvider = new System.Windows.Forms.HelpProvider();
            oHelpProvider.HelpNamespace = CGlobalSettings.HelpNamespace;
            oHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(IxdalinResourceID.TabPage_Authentication_Name, CConstantStrings.TAG_TEXT_AUTHENTICATION_SCREEN));
            txtUserName.Focus();            
            // Moves the mouse pointer to a fixed screen position before the form appears.
            Cursor.Position = new System.Drawing.Point(900, 420);
            // OK starts disabled on an empty form; the TextChanged handlers enable it through
            // SetOkButton once both boxes hold text.
            if (txtUserName.Text == AppResources.StringEmpty && txtPassword.Text == AppResources.StringEmpty)
            {
                btnOk.Enabled = false;
            }

            // With automation on, the stored credentials are validated without showing the form
            // and the caller gets OK or Abort directly; ValidateLogin clears the flag for
            // non-empty credentials, so a later call shows the form unless it is set again.
            if (CCruxDialog.AutomateRPSLogin)
            {
                if (ValidateLogin(CCruxDialog.AutomateUserName, CCruxDialog.AutomatePWD))
                {
                    return DialogResult.OK;
                }
                else return DialogResult.Abort;
            }
            else
                return ShowDialog(this.Parent);
         }

        /// <summary>
        /// Click event of the default username link label.
        /// </summary>
        /// <param name="oSender">Source of the default username link label click event.</param>
        /// <param name="oEventArgs">Event information of the default username link label click event.</param>
        private void lblFreePass_Click(object oSender, System.EventArgs oEventArgs)
        {
            // Fills in the default account and clicks OK in code, so this goes through btnOk_Click
            // and counts as one attempt; the label starts hidden in InitializeComponent.
            txtUserName.Text = AppResources.DefaultUserName;
            txtPassword.Text = AppResources.DefaultPassword;
            btnOk.PerformClick();
        }

        /// <summary>
        /// This method will close the login window.
        /// </summary>
        public void DestroyDialog()
        {
            // For a form shown through ShowDialog, closing ends the modal loop so that ShowDialog
            // returns to the caller.
            Close();
        }

        #endregion Event's Methods

        #region Methods

        /// <summary>
        /// Validate the login user name and password.
        /// </summary>
        /// <param name="sUserName">User name.</param>
        /// <param name="sPassword">Password.</param>
        /// <returns>true if user is validated, false otherwise.</returns>
        private bool ValidateLogin(string sUserName, string sPassword)
        {
            // Shows the wait cursor while the database lookup and policy checks run;
            // SetNormalStatus restores it at the end.
            SetBusyStatus();
            bool bIsValid = false;
            bool isForcedPasswordChange = false;
            bool isIgnorecaseError = false;
            
            try
            {
                try
                { 
                    // With both inputs empty no lookup is made and the result stays false; if only
                    // one is empty the lookup and comparisons still run.
                    if (sUserName == AppResources.StringEmpty && sPassword == AppResources.StringEmpty)
                    {
                        btnOk.Enabled = false;
                    }
                    else
                    {
                        m_oDatabase = CDatabaseManager.GetInstance();
                        // Any non-empty attempt clears the automation flag, so the next
                        // DisplayDialog shows the form unless the flag is set again.
                        CCruxDialog.AutomateRPSLogin = false;
                        // A missing user raises NoRecordException, which the inner catch turns
                        // into the invalid-user-name LoginException.
                        m_oOperator = (COperatorData)m_oDatabase.GetRecord(DataType.OperatorName, sUserName.ToString());
                        // For the unattended operator whose stored password equals the unattended
                        // key, typing the default password in any case is replaced by that key, so
                        // the password comparison below then matches the stored value.
                        if (m_oOperator.GUID == AppResources.UnattendedUser && string.Compare(AppResources.UnattendedKey, m_oOperator.Password, true) == 0 && string.Compare(sPassword, AppResources.DefaultPassword, true) == 0)
                        {
                            sPassword = AppResources.UnattendedKey;                        
                        }

						oCheckRulesApplied = new PasswordPolicyHandler();

						// When the policy requires an upper-case character the password comparison
						// is case-sensitive, otherwise it ignores case, e.g. typed "Secret"
						// against stored "secret" passes only when the rule is off.
						if (oCheckRulesApplied.PasswordPolicyData.ApplySingleUpperCaseCharacter)
						{
							isIgnorecaseError = false;
						}
						else
						{
							isIgnorecaseError = true;
						}

                        // The name match ignores case under the invariant culture, which an empty
                        // culture name selects; a mismatch of name or password throws the
                        // credentials-mismatch LoginException.
                        if (string.Compare(sUserName, m_oOperator.UserName, true, new System.Globalization.CultureInfo(AppResources.StringEmpty)) == 0
							&& string.Compare(sPassword, m_oOperator.Password, isIgnorecaseError) == 0)
						{
							// The stored checksum must equal the encryption of name, password and
							// authority level joined, e.g. user "OP", password "pw" and level 2
							// encrypt "OPpw2"; a record whose fields no longer match it is refused
							// with the invalid-password message.
							if (m_oOperator.CheckSum == m_oEncryption.EncryptString(m_oOperator.UserName + m_oOperator.Password + m_oOperator.AuthorityLevel.ToString()))
							{
								// The unattended operator skips all password policy checks and
								// goes straight to success.
								if (m_oOperator.GUID != AppResources.UnattendedUser)
								{
									oPasswordPolicyHandler = new PasswordPolicyHandler();
									oPasswordPolicyError = new PasswordPolicyErrorHandler();
									
									ologInfo.WriteLog(AppResources.ClassName, CConstantStrings.METHOD_INFORMATION, CConstantStrings.PasswordPolicy_Log);
									// Three checks decide whether a change is required, in this
									// order: the record's force-change flag, the validity period,
									// then the password rules; each later check is skipped once an
									// earlier one has required a change.
									if (m_oOperator.ForceChangeAtNextLogin)
									{
										isForcedPasswordChange = true;
									}

									if ((!isForcedPasswordChange) && oPasswordPolicyHandler.PasswordValidityPeriodApplicable)
									{
										ologInfo.WriteLog(AppResources.ClassName, CConstantStrings.METHOD_INFORMATION, CConstantStrings.PasswordValidityCheck_Log);
										oPasswordPolicyError = oPasswordPolicyHandler.ValidatePasswordValidityPeriod(sUserName);
										// A null result from the validity check is treated as no
										// error.
										if (oPasswordPolicyError != null && (oPasswordPolicyError.ValidityPeriodError == true))
										{
											isForcedPasswordChange = true;
										}
									}

									if ((!isForcedPasswordChange) && oPasswordPolicyHandler.IsPasswordRulesApplicable())
									{
										// The rules are checked on the password as typed or on the
										// substituted unattended key; any of the four length or
										// character-class errors forces a change.
										oPasswordPolicyError = oPasswordPolicyHandler.ValidatePasswordRules(sPassword);

										if (oPasswordPolicyError.MinimumLengthError ||
											(oPasswordPolicyError.SpecialCharacterLengthError == true) ||
											(oPasswordPolicyError.NumericLengthError == true) ||
											(oPasswordPolicyError.UppercaseLengthError == true))
										{
											isForcedPasswordChange = true;
										}
									}

									// A required change opens the password dialog on the details
									// loaded by GetOperatorDetails; only OK lets the login
									// continue, copying the new password into m_oOperator and
									// clearing its force-change flag, while any other result fails
									// the login without a message.
									if (isForcedPasswordChange)
									{
										isForcedPasswordChange = false;
										ologInfo.WriteLog(AppResources.ClassName, CConstantStrings.METHOD_INFORMATION, CConstantStrings.PasswordRulesVerify_Log);

										CPassword oPassword = new CPassword();
                                        oPasswordPolicyHandler.GetOperatorDetails(m_oOperator.UserName);
										oPassword.Operator = oPasswordPolicyHandler.LoggedOperatorData;
										if (oPassword.DisplayDialog() == DialogResult.OK)
										{
											LoggedOpererator.Password = oPassword.Operator.Password;
											LoggedOpererator.ForceChangeAtNextLogin = false;
										}
										else
										{
											return false;
										}
									}
								}

								// Success also applies the operator's stored language before true
								// is returned.
								bIsValid = true;                                // Validation success

								SetPreferredLanguage(m_oOperator);
							}
							else
								throw new LoginException(m_oResourceManger.GetResourceString(IxdalinResourceID.ExceptionHander_InvalidPassword, CExceptionMessageStrings.EXCEPTION_INVALID_PASSWORD));
						}
						else
						{
							throw new LoginException(m_oResourceManger.GetResourceString(IxdalinResourceID.ExceptionHander_CredentialsNotMatch, CExceptionMessageStrings.EXCEPTION_CREDENTIAL_NOT_MATCH));
						}
                    }
                }
                catch (NoRecordException oNoRecordException)
                {
                    bIsValid = false;
                    // Wrapping the missing record lets the outer catch handle it like any other
                    // login failure.
                    throw new LoginException(m_oResourceManger.GetResourceString(IxdalinResourceID.ExceptionHander_InvalidUserName, CExceptionMessageStrings.EXCEPTION_INVALID_USER_NAME), oNoRecordException);
                }
            }
            catch (LoginException oLoginException)
            {
                // Every LoginException ends here: the error log gets the trimmed typed name, the
                // message is shown, and the result is false; other exception types are not caught.
                CErrorLog.GetInstance().UserName = txtUserName.Text.Trim();
                CErrorLog.GetInstance().ShowMessage(oLoginException);
                bIsValid = false;
            }
            SetNormalStatus();
            return bIsValid;
        }

        /// <summary>
        /// Set the busy message in the Cursor.
        /// </summary>
        private void SetBusyStatus()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Set back the cursor to normal.
        /// </summary>
        private void SetNormalStatus()
        {
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Press Return to Empty Username for Free Access ToolTip Display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtUserName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The database query in CheckforFirstTimeUser runs before the flag is tested, so it
            // happens on each key press until the tooltip has been attached once.
            if (CheckforFirstTimeUser() == true && isHandled == false)
            {                
                tooltip.SetToolTip(txtUserName, m_oResourceManger.GetResourceString((IxdalinResourceID)CResourceId.IxdalinResource_EmptyUserName_Tooltip, CConstantStrings.MSG_TEXT_FOR_FIRST_TIME_USER)
                    + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(IxdalinResourceID.Label_TextChanged_Text, CConstantStrings.LABEL_TEXT_PRESS_RETURN));
                tooltip.IsBalloon = true;
                tooltip.ShowAlways = true;                
                isHandled = true;
            }
        }        

        /// <summary>
        /// To enable or disable OK button
        /// </summary>
        private void SetOkButton()
        {
            // OK is enabled only when both boxes are non-empty; spaces count as text here even
            // though btnOk_Click trims the name.
            if (txtUserName.Text != AppResources.StringEmpty && txtPassword.Text != AppResources.StringEmpty)
            {
                btnOk.Enabled = true;
            }
            else
            {
                btnOk.Enabled = false;
            }
        }

        /// <summary>
        /// Text changed event of user name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtUserName_TextChanged(object sender, System.EventArgs e)
        {
            // Runs the same first-time check as the key press, but also shows the balloon
            // immediately with the first-time-user text, once per dialog.
            if (CheckforFirstTimeUser() == true && isHandledInTextChanged == false)
            {
                tooltip.SetToolTip(txtUserName, m_oResourceManger.GetResourceString((IxdalinResourceID)CResourceId.IxdalinResource_EmptyUserName_Tooltip, CConstantStrings.MSG_TEXT_FOR_FIRST_TIME_USER)
                + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(IxdalinResourceID.Label_TextChanged_Text, CConstantStrings.LABEL_TEXT_FIRST_TIME_USER));
                // The balloon is offset 8 pixels right and 40 up from the box's position on the
                // form, with the offset passed relative to the text box itself.
                tooltip.Show(m_oResourceManger.GetResourceString((IxdalinResourceID)CResourceId.IxdalinResource_EmptyUserName_Tooltip, CConstantStrings.MSG_TEXT_FOR_FIRST_TIME_USER) +
                Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(IxdalinResourceID.Label_TextChanged_Text, CConstantStrings.LABEL_TEXT_FIRST_TIME_USER),
                txtUserName, txtUserName.Location.X + 8, txtUserName.Location.Y - 40);
                tooltip.IsBalloon = true;
                isHandledInTextChanged = true;
            }
            // Runs on every change so the OK button follows the current contents of both boxes.
            SetOkButton();
        }

        /// <summary>
        /// Text changed event of password text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPassword_TextChanged(object sender, System.EventArgs e)
        {
            SetOkButton();
        }

        #endregion Methods

        #region Properties
        /// <summary>
        /// Gets the logged user information
        /// </summary>
        public COperatorData LoggedOpererator
        {
            get
            {
                // Returns the record of the last ValidateLogin lookup, which may belong to a
                // failed attempt.
                return m_oOperator;
            }
        }

        /// <summary>
        /// Gets or sets the instance of CCruxDialog.
        /// </summary>
        public CCruxDialog CruxObject
        {
            get
            {
                return m_oCrux;
            }
            set
            {
                // A new value is stored only while the current instance is non-null; once null has
                // been assigned, later assignments are ignored.
                if (m_oCrux != null)
                    m_oCrux = value;
                else return;
            }
        }
        #endregion Properties

        #region CRUX Interface

        /// <summary>
        /// Method is used to make a call to CCrux's SetLanguageParameters().
        /// It sets preferred language.
        /// </summary>
        /// <param name="oOperatorData"></param>
        private void SetPreferredLanguage(COperatorData oOperatorData)
        {
            // Casts the operator's stored language number to LanguageIndex and passes the matching
            // Languages value to m_oCrux; for Spanish, Polish and Portuguese a regional variant is
            // chosen.
            switch ((LanguageIndex)oOperatorData.Language)
            {

                case LanguageIndex.English: // English
                    
                    m_oCrux.SetLanguageParameters(Languages.English);
                    break;
                case LanguageIndex.Spanish: // Spanish
                    
                    m_oCrux.SetLanguageParameters(Languages.Spanish_Spain);
                    break;
                case LanguageIndex.Swedish: // Swedish
                    
                    m_oCrux.SetLanguageParameters(Languages.Swedish);
                    break;
                case LanguageIndex.French: // French
                    
                    m_oCrux.SetLanguageParameters(Languages.French);
                    break;
                case LanguageIndex.German: // German
                    
                    m_oCrux.SetLanguageParameters(Languages.German);
                    break;
                case LanguageIndex.Italian: // Italian
                    
                    m_oCrux.SetLanguageParameters(Languages.Italian);
                    break;
                case LanguageIndex.Greek: // Greek
                    
                    m_oCrux.SetLanguageParameters(Languages.Greek);
                    break;
                case LanguageIndex.Polish: // Polish
                    
                    m_oCrux.SetLanguageParameters(Languages.Polish_Standard);
                    break;
                case LanguageIndex.Portuguese: // Portuguese
                    
                    m_oCrux.SetLanguageParameters(Languages.Portuguese_Portugal);
                    break;
                case LanguageIndex.Russian: // Russian
                    
                    m_oCrux.SetLanguageParameters(Languages.Russian);
                    break;
                case LanguageIndex.Czech: // Czech
                    
                    m_oCrux.SetLanguageParameters(Languages.Czech);
                    break;
                case LanguageIndex.Danish: // Danish
                    
                    m_oCrux.SetLanguageParameters(Languages.Danish);
                    break;
                case LanguageIndex.Hungarian: // Hungarian
                    
                    m_oCrux.SetLanguageParameters(Languages.Hungarian);
                    break;
                case LanguageIndex.Dutch: // Dutch
                    
                    m_oCrux.SetLanguageParameters(Languages.Dutch);
                    break;
                case LanguageIndex.Turkish: // Turkish
                    
                    m_oCrux.SetLanguageParameters(Languages.Turkish);
                    break;
                case LanguageIndex.Norwegian: // Norwegian
                    
                    m_oCrux.SetLanguageParameters(Languages.Norwegian);
                    break;
                // Any other index leaves the current language parameters unchanged.
                default:
                    break;

            }
        }

        #endregion CRUX Interface

       
        /// <summary>
        /// Event handler for the mouse click in username field
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtUserName_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Flags the login dialog first time user
        /// </summary>
        /// <returns></returns>
        public bool CheckforFirstTimeUser()
        {
            m_oDatabase = CDatabaseManager.GetInstance();
            DataTable MainRegistration;
            DataTable MButtonTable;
            // Get the main registration and MButton Access tables
			MainRegistration = m_oDatabase.GetDataTable(TableType.OperatorDetails);
            
            MButtonTable = m_oDatabase.GetDataTable(TableType.Activity);
   
    			// E.g. 2 operator rows and 0 activity rows lead to the password check; 3 operator
    			// rows, or any activity row, return false at once.
    			if ((MainRegistration != null && MainRegistration.Rows.Count > 2) ||                   
                    (MButtonTable != null && MButtonTable.Rows.Count != 0))
            {
                return false;
            }
            else
            {
                string strGUID = AppResources.UnattendedUser;
                // The row is found with a DataTable.Select filter on KeyValue equal to the
                // unattended GUID, and only the first match is examined.
                DataRow[] EmptyRow = MainRegistration.Select("KeyValue = '" + strGUID + "'");
                // True only while the unattended operator's decrypted password still equals the
                // unattended key.
                if(m_oEncryption.DecryptString(EmptyRow[0]["Password"].ToString()) == AppResources.UnattendedKey)
                {
                    return true;
                }
                else return false;
            }
        }

		/// <summary>
		/// Based on tool tip displaying , it is used to rehandle first time user tip , if items got moved
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CLoginDialog_Move(object sender, EventArgs e)
        {
            // Exceptions while hiding the tooltip are swallowed so a window move never fails.
            try
            {
                // Only the balloon shown by the TextChanged handler is hidden; the moved flag
                // tells MouseCaptureChanged to show it again.
                if(isHandledInTextChanged == true)
                {
                    tooltip.Hide(txtUserName);
                    isLoginWindowMoved = true;
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Based on tool tip displaying , it is used to rehandle first time user tip , if items got moved
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CLoginDialog_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                // After a move, the next mouse capture change re-shows the same balloon at the
                // same offset and clears the flag so it is shown once per move; exceptions here
                // are swallowed.
                if (isLoginWindowMoved == true)
                {
                    tooltip.SetToolTip(txtUserName, m_oResourceManger.GetResourceString((IxdalinResourceID)CResourceId.IxdalinResource_EmptyUserName_Tooltip, CConstantStrings.MSG_TEXT_FOR_FIRST_TIME_USER)
                    + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(IxdalinResourceID.Label_TextChanged_Text, CConstantStrings.LABEL_TEXT_FIRST_TIME_USER));
                    tooltip.Show(m_oResourceManger.GetResourceString((IxdalinResourceID)CResourceId.IxdalinResource_EmptyUserName_Tooltip, CConstantStrings.MSG_TEXT_FOR_FIRST_TIME_USER) +
                     Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(IxdalinResourceID.Label_TextChanged_Text, CConstantStrings.LABEL_TEXT_FIRST_TIME_USER),
                     txtUserName, txtUserName.Location.X + 8, txtUserName.Location.Y - 40);
                    tooltip.IsBalloon = true;
                    isLoginWindowMoved = false;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
