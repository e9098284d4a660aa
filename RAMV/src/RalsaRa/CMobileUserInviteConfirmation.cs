/*
 * Shows a confirmation dialog for inviting, revoking or removing a mobile user's access to an
 * account, and reports the choice through DialogResult: Yes for the OK button, No for Cancel. The
 * constructor builds the controls first, then fills the panel labels, message, note and button
 * texts from the account data and the chosen ConfirmType. Last, it sizes the window to fit the
 * note. Localized strings come from the shared resource manager, with an English default for each
 * key.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Localization;
using RAMV.DataStorage;
using RAMV.GlobalSettings;

namespace RalsaRa
{
    public class CMobileUserInviteConfirmation : Form
    {
        #region "Fields"
        /// <summary>
        /// Set inside InitializeTextFields, so it is null until that method runs.
        /// </summary>
        private RAMV.CResourceManger m_oResourceManger;
        private System.ComponentModel.IContainer components;
        private Label lblNote;
        private Label lblUserMessage;
        private Button btnOk;
        private Button btnCancel;
        private Label lbPanelDescription;
        private Label lbPanelAccount;
        private Label lbPanelType;
        private Label lbPanelName;
        /// <summary>
        /// REMOVE_USER has the same value as Remove, so it takes exactly the Remove branches.
        /// </summary>
        public enum ConfirmType
        {
            Invite,
            Remove,
            RemoveFromDealerView,
            // The name the program's mobile-user management removes a user under.
            REMOVE_USER = Remove
        }
        #endregion

        #region "C'tor, D'tor"

        /// <summary>
        /// The order matters: InitializeComponent must create the labels before they are filled,
        /// and Height is computed last because InitializeTextFields may move lblNote. For example,
        /// with an email under 70 characters the note sits at Y 120, so Height = 120 + 92 + 100 =
        /// 312; otherwise it stays at 114, giving 306.
        /// </summary>
        public CMobileUserInviteConfirmation(ConfirmType cType, string firstName, string lastName, string email, CAccountData oAccountData)
        {
            InitializeComponent();
            Icon = CGlobalSettings.GetProjectIcon();
            CUtility.SetUniCodeFont(Controls);            
            InitializeTextFields(cType, firstName, lastName, email, oAccountData);

            Height = lblNote.Location.Y + lblNote.Height + 100;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Private Methods"
        /// <summary>
        /// If an exception occurs, such as a null email or null account fields, it is caught here
        /// and filling stops at that point. The dialog still opens, showing the texts set so far
        /// and the designer defaults for the rest.
        /// </summary>
        public void InitializeTextFields(ConfirmType cType, string firstName, string lastName, string email, CAccountData oAccountData)
        {
            try
            {
                m_oResourceManger = RAMV.CResourceManger.GetInstance();
                SetToolTipToControls(oAccountData);

                // Names longer than 14 characters are cut. A 17-character name becomes "Panel: "
                // plus its first 14 characters and "...". The full name remains in the tooltip.
                if (oAccountData.Name.Length > 14)
                {
                    lbPanelName.Text = "Panel: " + oAccountData.Name.Substring(0, 14) + "...";
                }
                else
                {
                    lbPanelName.Text = "Panel: " + oAccountData.Name;
                }

                lbPanelType.Text = "Type: " + oAccountData.Type;

                if (cType == ConfirmType.RemoveFromDealerView)
                {
                    lbPanelAccount.Visible = false;
                    lbPanelDescription.Visible = false;
                }
                else
                {
                    lbPanelAccount.Visible = true;
                    lbPanelDescription.Visible = true;
                    string fullDescription = "Description";
                    bool isEquipID = false;
                    // Only the part before the first comma is shown, so "1234,5678" displays as
                    // "Account: 1234".
                    lbPanelAccount.Text = "Account: " + oAccountData.AccountID.Split(',').ElementAt(0);

                    // For EquipID descriptions, only the first line is kept. Substring(0, index -
                    // 1) drops the newline and the one character before it. If there is no
                    // newline, or it is the first character, the whole description is used.
                    if (oAccountData.Description.Contains("EquipID:"))
                    {
                        int lineBreakIndex = oAccountData.Description.IndexOf('\n');
                        fullDescription = lineBreakIndex > 0 ? oAccountData.Description.Substring(0, lineBreakIndex - 1) : oAccountData.Description;
                        isEquipID = true;
                    }
                    else
                    {
                        fullDescription = oAccountData.Description;
                    }
                    // A description over 23 characters shows its first 20 characters plus "...".
                    // One of 21 to 23 characters is shown whole. A shorter EquipID first line
                    // still gets "..." to mark the dropped lines.
                    if (fullDescription.Length > 23)
                    {
                        lbPanelDescription.Text = "Description: " + fullDescription.Substring(0, 20) + "...";
                    }
                    else if(isEquipID)
                    {
                        lbPanelDescription.Text = "Description: " + fullDescription+ "...";
                    }
                    else
                    {
                        lbPanelDescription.Text = "Description: " + fullDescription;
                    }
                }

                // For an email of 70 characters or more, the note keeps its designer position at
                // (16, 114).
                if (email.Length < 70)
                {
                    lblNote.Location = new System.Drawing.Point(12, 120);
                }

                // Each type sets its own texts in a separate branch. RemoveFromDealerView sets no
                // title, so it keeps the designer title.
                if (cType == ConfirmType.Invite)
                {
                    Text = m_oResourceManger.GetResourceString("IDS_MBS_USER_PERMISSION_TITLE", "User Permission");
                    lblUserMessage.Text = m_oResourceManger.GetResourceString("IDS_MBS_USER_INVITE_CONFIRMATION_MSG", "Do you want to allow this user access to this account?");
                    lblNote.Text = m_oResourceManger.GetResourceString("IDS_MBS_NOTE", "NOTE :") + " " + 
                        m_oResourceManger.GetResourceString("IDS_MBS_ALREADY_REGISTERED", "If this is an existing RPS Mobile User : ") + " " +
                        m_oResourceManger.GetResourceString("IDS_MBS_USER_IS_ALREADY_LOGGED_INTO_MOBILE", "This user will loose all RPS Mobile access for ALL their accounts") + " " +                        
                        m_oResourceManger.GetResourceString("IDS_MBS_IF_NEW_USER", "If this is a NEW RPS Mobile User : ") + " " +
                        m_oResourceManger.GetResourceString("IDS_MBS_EMAIL_WILL_BE_SENT_MSG", "An email will be sent with a temporary password");
                    btnOk.Text = m_oResourceManger.GetResourceString("IDS_BUTTON_OKAY", "Ok");
                    btnCancel.Text = m_oResourceManger.GetResourceString("IDS_BUTTON_CANCEL", "Cancel");

                }

                if (cType == ConfirmType.Remove)
                {
                    Text = m_oResourceManger.GetResourceString("IDS_MBS_REVOKE_CONFIRMATION_TITLE", "Revoke Confirmation");
                    lblUserMessage.Text = m_oResourceManger.GetResourceString("IDS_MBS_USER_REVOKE_CONFIRMATION_MSG", "Do you want to revoke this users access to this account?");
                    lblNote.Text = m_oResourceManger.GetResourceString("IDS_MBS_NOTE", "NOTE :") + " " + m_oResourceManger.GetResourceString("IDS_MBS_USER_REVOKE_LOSTACCESS_MSG", "This user will lose all RPS Mobile access for this account");
                    btnOk.Text = m_oResourceManger.GetResourceString("IDS_MBS_REVOKE_BUTTON", "Revoke");
                    btnCancel.Text = m_oResourceManger.GetResourceString("IDS_BUTTON_CANCEL", "Cancel");
                }

                if (cType == ConfirmType.RemoveFromDealerView)
                {
                    lblUserMessage.Text = firstName + " " + lastName + "(" + email + ")"+ " " + m_oResourceManger.GetResourceString("IDS_MBS_USER_REMOVE_FROM_DEALER_VIEW", "will be unable to login to RPS Mobile until you add them again to this account ,Are you sure you want to continue?");
                    lblNote.Text = m_oResourceManger.GetResourceString("IDS_MBS_NOTE", "NOTE :") + " " + m_oResourceManger.GetResourceString("IDS_MBS_LOSE_ACCESS", "This user will lose all RPS Mobile access for all accounts");
                    btnOk.Text = m_oResourceManger.GetResourceString("IDS_MBS_REVOKE_BUTTON", "Revoke");
                    btnCancel.Text = m_oResourceManger.GetResourceString("IDS_BUTTON_CANCEL", "Cancel");
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The tooltips carry the full, untruncated name, type and description. The account tooltip
        /// shows only the first comma-separated part. If the account is null, no tooltips are
        /// added.
        /// </summary>
        private void SetToolTipToControls(CAccountData oAccountData)
        {
            try
            {
                if(oAccountData != null)
                {
                    ToolTip yourToolTip = new ToolTip();
                    yourToolTip.SetToolTip(lbPanelName, oAccountData.Name);
                    yourToolTip.SetToolTip(lbPanelType, oAccountData.Type);
                    yourToolTip.SetToolTip(lbPanelAccount, oAccountData.AccountID.Split(',').ElementAt(0));
                   yourToolTip.SetToolTip(lbPanelDescription, oAccountData.Description );
                   
                }
            }
            catch (Exception ex)
            {

            }


        }

        /// <summary>
        /// The buttons are anchored bottom-right, so they follow the height set in the constructor.
        /// The border is fixed, with no minimize or maximize box.
        /// </summary>
        private void InitializeComponent()
        {
            lblNote = new Label();
            lblUserMessage = new Label();
            btnOk = new Button();
            btnCancel = new Button();
            lbPanelDescription = new Label();
            lbPanelAccount = new Label();
            lbPanelType = new Label();
            lbPanelName = new Label();
            SuspendLayout();

            lblNote.Font = new System.Drawing.Font(StringTable.LookupText903(), 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblNote.ForeColor = System.Drawing.Color.Black;
            lblNote.Location = new System.Drawing.Point(16, 114);
            lblNote.Margin = new Padding(4, 0, 4, 0);
            lblNote.Name = StringTable.LookupText1100();
            lblNote.Size = new System.Drawing.Size(703, 92);
            lblNote.TabIndex = 9;
            lblNote.Text = StringTable.LookupText1101();

            lblUserMessage.AutoSize = true;
            lblUserMessage.Location = new System.Drawing.Point(16, 69);
            lblUserMessage.Margin = new Padding(4, 0, 4, 0);
            lblUserMessage.MaximumSize = new System.Drawing.Size(640, 0);
            lblUserMessage.Name = StringTable.LookupText1102();
            lblUserMessage.Size = new System.Drawing.Size(81, 17);
            lblUserMessage.TabIndex = 8;
            lblUserMessage.Text = StringTable.LookupText1103();

            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new System.Drawing.Point(511, 234);
            btnOk.Margin = new Padding(4, 4, 4, 4);
            btnOk.Name = StringTable.LookupText1104();
            btnOk.Size = new System.Drawing.Size(100, 28);
            btnOk.TabIndex = 7;
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(619, 234);
            btnCancel.Margin = new Padding(4, 4, 4, 4);
            btnCancel.Name = StringTable.LookupText901();
            btnCancel.Size = new System.Drawing.Size(100, 28);
            btnCancel.TabIndex = 6;
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);

            lbPanelDescription.AutoSize = true;
            lbPanelDescription.Location = new System.Drawing.Point(329, 39);
            lbPanelDescription.Margin = new Padding(4, 0, 4, 0);
            lbPanelDescription.Name = StringTable.LookupText1036();
            lbPanelDescription.Size = new System.Drawing.Size(54, 17);
            lbPanelDescription.TabIndex = 34;
            lbPanelDescription.Text = StringTable.LookupText1037();

            lbPanelAccount.AutoSize = true;
            lbPanelAccount.Location = new System.Drawing.Point(329, 11);
            lbPanelAccount.Margin = new Padding(4, 0, 4, 0);
            lbPanelAccount.Name = StringTable.LookupText1038();
            lbPanelAccount.Size = new System.Drawing.Size(50, 17);
            lbPanelAccount.TabIndex = 33;
            lbPanelAccount.Text = StringTable.LookupText1039();

            lbPanelType.AutoSize = true;
            lbPanelType.Location = new System.Drawing.Point(16, 39);
            lbPanelType.Margin = new Padding(4, 0, 4, 0);
            lbPanelType.Name = StringTable.LookupText1040();
            lbPanelType.Size = new System.Drawing.Size(51, 17);
            lbPanelType.TabIndex = 32;
            lbPanelType.Text = StringTable.LookupText1041();

            lbPanelName.AutoSize = true;
            lbPanelName.Location = new System.Drawing.Point(16, 11);
            lbPanelName.Margin = new Padding(4, 0, 4, 0);
            lbPanelName.Name = StringTable.LookupText1042();
            lbPanelName.Size = new System.Drawing.Size(59, 17);
            lbPanelName.TabIndex = 31;
            lbPanelName.Text = StringTable.LookupText1043();

            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(740, 273);
            Controls.Add(lbPanelDescription);
            Controls.Add(lbPanelAccount);
            Controls.Add(lbPanelType);
            Controls.Add(lbPanelName);
            Controls.Add(lblNote);
            Controls.Add(lblUserMessage);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(4, 4, 4, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.LookupText1105();
            Text = StringTable.LookupText1106();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region "Event Handlers"
        /// <summary>
        /// Setting DialogResult to Yes is the confirmation signal the caller reads. The cursor is
        /// reset after Close.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            DialogResult = DialogResult.Yes;
            Close();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// No tells the caller the action was declined.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
        #endregion       
    }
}
