/*
 * A modal Windows Forms dialog for adding a VPN connection entry or editing one. An entry has a
 * connection name, a server name, a user name and a password. The caller sets the properties
 * first, VPNSettings included, and then calls DisplayDialog, which sets the screen text, fills the
 * boxes and picks add or save mode from whether VPNType is empty. On OK, all four fields must be
 * non-blank and the connection name must not match another entry. Add mode then appends a new
 * CVPNData with a fresh GUID to the settings, while edit mode writes the trimmed values back to
 * the properties. Test tries a live connection, reports its status, and always disconnects
 * afterwards.
 */
using System;
using System.Windows.Forms;
using RAMV.UTIL;
using RPSCellular;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.ConfigurationSettings;

namespace RAMV
{
    /// <summary>
    /// Description of EditVPNDetails.
    /// </summary>
    public class EditVPNDetails : System.Windows.Forms.Form
    {
        #region Private Variables

        //store VPN type
        private string m_sVPNType;
        //store VPN Name
        private string m_sVPNName;
        //store VPN User name
        private string m_sVPNUserName;
        //store VPN  Password
        private string m_sVPNPassword;
        //store VPN connection name
        private string m_sVPNConnectionName;

        //store VPN ID
        private string m_sVPNID;

        //VPN Service object
        private VPNService m_oVPNService;

        //get ResourceManger instance
        private CResourceManger m_oResourceManger = CResourceManger.GetInstance();

        //VPN Settings object
        private CVPNSettings m_oVPNSettings;

        //VPN Data object
        private RAMV.DataStorage.CVPNData objCVPNData;

        #endregion Private Variables

        #region Controls

        /// <summary>
        /// Disposed in Dispose only when non-null; InitializeComponent below never assigns it, so
        /// it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblVPNName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtVPNName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtConnectionName;
        private System.Windows.Forms.Label lblConnectionName;

        #endregion Controls

        #region C'Tors

        /// <summary>
        /// EditVPNDetails constructor
        /// </summary>
        public EditVPNDetails()
        {
            //initialize the variables
            m_sVPNType = string.Empty;
            // Empty defaults let DisplayDialog copy these into the text boxes directly, and an
            // untouched VPNType keeps the dialog in add mode.
            m_sVPNName = string.Empty;
            m_sVPNUserName = string.Empty;
            m_sVPNPassword = string.Empty;
            m_sVPNConnectionName = string.Empty;
            m_sVPNID = string.Empty;

            // Creates every control, so it must run before DisplayDialog or InitializeScreenText
            // touches any of them.
            InitializeComponent();
        }
        #endregion C'Tors

        #region Public Members

        /// <summary>
        /// VPN ID
        /// </summary>
        public string VPNID
        {
            // Used by CheckDuplicateConnectionName to skip the entry being edited; left empty in
            // add mode, it differs from any stored non-empty ID, so every name match counts as a
            // duplicate.
            get { return m_sVPNID; }
            set { m_sVPNID = value; }
        }

        /// <summary>
        /// VPN type
        /// </summary>
        public string VPNType
        {
            // Empty selects add mode in both DisplayDialog and OnOkClick, and any other value
            // selects edit mode; a null value would make the Equals calls there throw.
            get { return m_sVPNType; }
            set { m_sVPNType = value; }
        }

        /// <summary>
        /// VPN Connection Name
        /// </summary>
        public string VPNConnectionName
        {
            // In edit mode OnOkClick writes the trimmed box value back here, so after
            // DialogResult.OK the caller reads the edited values from these properties rather than
            // from VPNData.
            get { return m_sVPNConnectionName; }
            set { m_sVPNConnectionName = value; }
        }

        /// <summary>
        /// VPN Name
        /// </summary>
        public string VPNName
        {
            get { return m_sVPNName; }
            set { m_sVPNName = value; }
        }

        /// <summary>
        /// VPN User Name
        /// </summary>
        public string VPNUserName
        {
            get { return m_sVPNUserName; }
            set { m_sVPNUserName = value; }
        }

        /// <summary>
        /// VPN Password
        /// </summary>
        public string VPNPassword
        {
            get { return m_sVPNPassword; }
            set { m_sVPNPassword = value; }
        }

        /// <summary>
        /// VPN Data
        /// </summary>
        public CVPNData VPNData
        {
            // OnOkClick replaces this with a new CVPNData on every accepted OK in both modes, but
            // fills in its fields only in add mode.
            get { return objCVPNData; }
            set { objCVPNData = value; }
        }

        /// <summary>
        /// VPN Settings
        /// </summary>
        public CVPNSettings VPNSettings
        {
            // Write-only, and it must be set before OK is clicked, because both the duplicate
            // check and add mode read m_oVPNSettings.
            set { m_oVPNSettings = value; }
        }

        /// <summary>
        /// Display Dialog method
        /// </summary>
        /// <returns></returns>
        public DialogResult DisplayDialog()
        {
            //initialize screen text
            InitializeScreenText();

            // Both modes show the values the caller set: empty when adding, the entry's when editing.
            txtConnectionName.Text = VPNConnectionName;
            txtVPNName.Text = VPNName;
            txtUserName.Text = VPNUserName;
            txtPassword.Text = VPNPassword;

            //for adding VPN only
            if (VPNType.Equals(System.String.Empty))
            {
                // Add mode gets the add caption on the OK button and a help topic, while edit mode
                // gets the save caption and no help keyword.
                btnOk.Text = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_ADD_CAPTION, CStringKeeper.K_BTNOK);

                // A new HelpProvider is created on each add-mode call and attached to this form
                // with a topic keyword taken from resources.
                HelpProvider hp = new HelpProvider();
                hp.HelpNamespace = CGlobalSettings.HelpNamespace;
                hp.SetHelpNavigator(this, HelpNavigator.Topic);
                hp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_ADD_CAPTION_HELP, ConfigKeeper.CStrings.VPN_ADD_CAPTION_HELP));
            }
            else
            {
                btnOk.Text = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.BTN_SAVE, CStringKeeper.K_BTN_SAVE);
            }

            // Returns OK when OnOkClick set DialogResult, or Cancel through the cancel button's
            // DialogResult property.
            return ShowDialog((IWin32Window)this.Parent);
        }

        #endregion Public Members

        #region Event Handlers

        /// <summary>
        /// Function for OK button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOkClick(object sender, System.EventArgs e)
        {
            // Any exception in this block, including one raised while checking duplicates when
            // VPNSettings was never set, is shown in an error box and leaves the dialog open.
            try
            {
                // Trimmed values are tested, so a field with only spaces counts as empty. The
                // password is trimmed too, so any leading or trailing spaces in it are dropped
                // when saved.
                if ((txtConnectionName.Text.Trim() != string.Empty) && (txtVPNName.Text.Trim() != string.Empty) &&
                    (txtUserName.Text.Trim() != string.Empty) && (txtPassword.Text.Trim() != string.Empty))
                {
                    //if Connection Name does not duplicate
                    if (CheckDuplicateConnectionName() == false)
                    {
                        // A fresh object is made on each accepted OK, so data from an earlier
                        // click is never reused.
                        VPNData = CVPNData.Create();
                        // Set before Close so that ShowDialog returns OK to the caller.
                        DialogResult = DialogResult.OK;

                        if (VPNType.Equals(System.String.Empty))
                        {
                            // A new GUID string identifies the added entry, so it will not equal
                            // any existing entry's ID.
                            objCVPNData.VPNID = Guid.NewGuid().ToString();
                            objCVPNData.VPNConnectionName = txtConnectionName.Text.Trim();
                            objCVPNData.VPNServerName = txtVPNName.Text.Trim();
                            objCVPNData.VPNUserName = txtUserName.Text.Trim();
                            objCVPNData.VPNPassword = txtPassword.Text.Trim();
                            // Flags the record as an addition for whatever later processes the
                            // settings.
                            objCVPNData.OType = CVPNData.OperationType.ADD;

                            // The entry goes into the settings object shared with the caller, so
                            // later duplicate checks against that object see it.
                            m_oVPNSettings.AddData(objCVPNData);

                        }
                        else
                        {
                            // Edit mode leaves the settings untouched; applying these changes is
                            // up to the caller.
                            VPNConnectionName = txtConnectionName.Text.Trim();
                            VPNName = txtVPNName.Text.Trim();
                            VPNUserName = txtUserName.Text.Trim();
                            VPNPassword = txtPassword.Text.Trim();
                        }

                        //close dialog
                        Close();
                    }
                    else
                        MessageBox.Show(m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_DUPLICATE_CONN_NAME, ConfigKeeper.CStrings.VPN_DUPLICATE_CONN_NAME), m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.MESSAGE, CStringKeeper.K_MESSAGE), MessageBoxButtons.OK);
                }
                else
                    MessageBox.Show(m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_MANDATORY, ConfigKeeper.CStrings.VPN_MANDATORY), m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.MESSAGE, CStringKeeper.K_MESSAGE), MessageBoxButtons.OK);
            }
            catch (Exception Ptr_Exception)
            {
                //Set the message
                CMessageBox.Show(Ptr_Exception.Message, m_oResourceManger.GetResourceString(CStringKeeper.K_BTNOK, CStringKeeper.K_BTNOK), MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Function for Test button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTestClick(object sender, System.EventArgs e)
        {
            string sMessage = string.Empty;
            // A new service object is created on each click, and the finally block uses the same
            // instance to disconnect.
            m_oVPNService = new VPNService();

            try
            {
                if ((txtConnectionName.Text.Trim() != string.Empty) && (txtVPNName.Text.Trim() != string.Empty) &&
                    (txtUserName.Text.Trim() != string.Empty) && (txtPassword.Text.Trim() != string.Empty))
                {
                    // Only the server name, user name and password are used to connect; the
                    // connection name plays no part in the test.
                    Cellular.VPNConnectStatus lResult = m_oVPNService.ConnectToVPN(txtVPNName.Text.Trim(), txtUserName.Text.Trim(), txtPassword.Text.Trim());

                    // Each known status maps to its own resource string; a status not listed here
                    // leaves sMessage empty.
                    switch (lResult)
                    {
                        case Cellular.VPNConnectStatus.VPN_ERR_NOT_FOUND:
                            sMessage = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_NOT_FOUND, ConfigKeeper.CStrings.VPN_NOT_FOUND);
                            break;

                        case Cellular.VPNConnectStatus.VPN_ERR_IN_USE:
                            sMessage = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_IN_USE, ConfigKeeper.CStrings.VPN_IN_USE);
                            break;

                        case Cellular.VPNConnectStatus.VPN_OK:
                            sMessage = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_COMPLETE, ConfigKeeper.CStrings.VPN_COMPLETE);
                            break;

                        case Cellular.VPNConnectStatus.VPN_ERR_INVALID_PARAM:
                            sMessage = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_INVALID_PARAM, ConfigKeeper.CStrings.VPN_INVALID_PARAM);
                            break;

                        case Cellular.VPNConnectStatus.VPN_ERR_FAILED:
                            sMessage = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_FAILED, ConfigKeeper.CStrings.VPN_FAILED);
                            break;

                        case Cellular.VPNConnectStatus.VPN_ERR_OUT_OF_MEMORY:
                            sMessage = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_OUT_OF_MEMORY, ConfigKeeper.CStrings.VPN_OUT_OF_MEMORY);
                            break;

                        case Cellular.VPNConnectStatus.VPN_ERR_OUT_OF_CONNECTION:
                            sMessage = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_OUT_OF_CONNECTION, ConfigKeeper.CStrings.VPN_OUT_OF_CONNECTION);
                            break;

                        case Cellular.VPNConnectStatus.VPN_TIMED_OUT:
                            sMessage = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_TIMED_OUT, ConfigKeeper.CStrings.VPN_TIMED_OUT);
                            break;
                    }

                    // The chosen text is passed through GetResourceString again, as both its key
                    // and its default, before being shown under the connection-status caption.
                    CMessageBox.Show(m_oResourceManger.GetResourceString(sMessage, sMessage), m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_CONNECTION_STATUS, ConfigKeeper.CStrings.VPN_CONNECTION_STATUS));
                }
                else
                    MessageBox.Show(m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_MANDATORY, ConfigKeeper.CStrings.VPN_MANDATORY), m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.MESSAGE, CStringKeeper.K_MESSAGE), MessageBoxButtons.OK);
            }
            catch (Exception Ptr_Exception)
            {
                //Set the message
                CMessageBox.Show(Ptr_Exception.Message, m_oResourceManger.GetResourceString(CStringKeeper.K_BTNOK, CStringKeeper.K_BTNOK), MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                // Runs even when validation failed or the connect threw, and disconnects by the
                // server name currently in the box.
                m_oVPNService.DisconnectFromVPN(txtVPNName.Text.Trim());
            }
        }

        #endregion Event Handlers

        /// <summary>
        /// Left empty: the Cancel button closes the dialog through its DialogResult and the form's
        /// CancelButton setting, not through this handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        #region Private Methods

        /// <summary>
        /// Initialize screen text
        /// </summary>
        private void InitializeScreenText()
        {
            // Replaces the designer's default captions with resource strings each time
            // DisplayDialog runs.
            btnTest.Text = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.BTN_TEST, ConfigKeeper.CStrings.BTN_TEST);
            btnCancel.Text = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.BTN_CANCEL, CStringKeeper.K_BTN_CANCEL);
            lblConnectionName.Text = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.MDT_CONNECTION_NAME, ConfigKeeper.CStrings.MDT_CONNECTION_NAME);
            lblVPNName.Text = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.VPN_NAME, ConfigKeeper.CStrings.VPN_NAME);
            lblUserName.Text = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.USER_NAME, CStringKeeper.K_USER_NAME);
            lblPassword.Text = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.PASSWORD, CStringKeeper.K_PASSWORD);

            // The window title uses the same resource string as the connection-name label.
            Text = m_oResourceManger.GetResourceString(ConfigKeeper.CStrings.MDT_CONNECTION_NAME, ConfigKeeper.CStrings.MDT_CONNECTION_NAME);
        }

        /// <summary>
        /// Function for check duplicate connection name
        /// </summary>
        /// <returns></returns>
        private bool CheckDuplicateConnectionName()
        {
            // Stays false when the settings hold no items, so an empty list never blocks OK.
            bool bResult = false;

            // Linear scan over every stored entry, stopping at the first match.
            for (short lingIndex = 0; lingIndex < m_oVPNSettings.Count; lingIndex++)
            {
                // For example, with a stored "Office VPN" under ID A, typing " office vpn " in add
                // mode compares "office vpn" with "office vpn" and empty with A, so it counts as a
                // duplicate. Editing entry A itself matches on ID and passes. The stored name is
                // lowercased but not trimmed.
                if (m_oVPNSettings.Items(lingIndex).VPNConnectionName.ToLower().Equals(txtConnectionName.Text.ToLower().Trim()) && (VPNID != m_oVPNSettings.Items(lingIndex).VPNID))
                {
                    bResult = true;
                    break;
                }
            }

            return bResult;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose() and when the
            // container exists; the base call then releases the form and its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.lblVPNName = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtVPNName = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtConnectionName = new System.Windows.Forms.TextBox();
            this.lblConnectionName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblVPNName
            // 
            this.lblVPNName.AutoSize = true;
            this.lblVPNName.Location = new System.Drawing.Point(38, 66);
            this.lblVPNName.Name = "lblVPNName";
            this.lblVPNName.Size = new System.Drawing.Size(60, 13);
            this.lblVPNName.TabIndex = 9;
            this.lblVPNName.Text = "VPN Name";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(38, 105);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(60, 13);
            this.lblUserName.TabIndex = 10;
            this.lblUserName.Text = "User Name";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(38, 140);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 11;
            this.lblPassword.Text = "Password";
            // 
            // txtVPNName
            // 
            this.txtVPNName.Location = new System.Drawing.Point(145, 64);
            this.txtVPNName.MaxLength = 100;
            this.txtVPNName.Name = "txtVPNName";
            this.txtVPNName.Size = new System.Drawing.Size(136, 20);
            this.txtVPNName.TabIndex = 2;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(145, 102);
            this.txtUserName.MaxLength = 100;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(136, 20);
            this.txtUserName.TabIndex = 3;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(145, 137);
            this.txtPassword.MaxLength = 100;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(136, 20);
            this.txtPassword.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(318, 25);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(59, 26);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnOkClick);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(318, 65);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(59, 26);
            this.btnTest.TabIndex = 6;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.OnTestClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(318, 105);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(59, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtConnectionName
            // 
            this.txtConnectionName.Location = new System.Drawing.Point(145, 25);
            this.txtConnectionName.MaxLength = 100;
            this.txtConnectionName.Name = "txtConnectionName";
            this.txtConnectionName.Size = new System.Drawing.Size(136, 20);
            this.txtConnectionName.TabIndex = 1;
            // 
            // lblConnectionName
            // 
            this.lblConnectionName.AutoSize = true;
            this.lblConnectionName.Location = new System.Drawing.Point(38, 28);
            this.lblConnectionName.Name = "lblConnectionName";
            this.lblConnectionName.Size = new System.Drawing.Size(86, 13);
            this.lblConnectionName.TabIndex = 8;
            this.lblConnectionName.Text = "Connection Name";
            // 
            // EditVPNDetails
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 191);
            this.ControlBox = false;
            this.Controls.Add(this.txtConnectionName);
            this.Controls.Add(this.lblConnectionName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.txtVPNName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblVPNName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditVPNDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VPN Details";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
