using System;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using RAMV.UTIL;

namespace RAMVMain
{
    public partial class PanelBackupNameChange : Form
    {
        /// <summary>
        /// Private member variable for resource mgmt.
        /// </summary>
        private RAMV.CResourceManger m_oResourceManger;

        private string pnlName = string.Empty;

        private string pnlNameGuid = string.Empty;

        /// <summary>
        /// This is the dialog's own result field, not Form.DialogResult. DisplayDialog returns it.
        /// </summary>
        private DialogResult dialogResult;

        private string pnltype = string.Empty;
        private string pnlNameBackup = string.Empty;
        public PanelBackupNameChange()
        {
            InitializeComponent();
            Icon = RAMV.GlobalSettings.CGlobalSettings.GetProjectIcon();
            m_oResourceManger = RAMV.CResourceManger.GetInstance();
            Text = Constants.PanelLbl_PanelAccountBackupTitle;
            lblBackupAccountNameDescription.Text = Constants.PanelLbl_PanelAccountNameChange ;
        }

        /// <summary>
        /// Form closing handler.
        /// When the dialog is closed without confirming, the generated backup name is applied.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelClick(object sender, FormClosingEventArgs e)
        {
            if (dialogResult == DialogResult.Cancel)
            {
                pnlBackupAccountName = pnlNameGuid;
                txtbackUpAccountName.Text = pnlBackupAccountName;
                if (ValidateData())
                {
                    // The generated name is accepted as if the user had confirmed it.
                    dialogResult = DialogResult.OK;

                }
                else
                {
                    if (!ValidateData())
                    {
                        // The form still closes when the generated name fails validation. The
                        // result stays Cancel.
                        e.Cancel = false;
                    }

                }
            }
        }

        /// <summary>
        /// Continue Click Event Function
        /// This method implements continue button functionality for panel account backup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnContinueClick(object sender, EventArgs e)
        {
            if (ValidateData())
            {
                // The result must be set before Close(), so that the closing handler does not
                // overwrite the name with the generated one.
                dialogResult = DialogResult.OK;
                // The stored name is trimmed, and the property caps it at 32 characters.
                pnlBackupAccountName = txtbackUpAccountName.Text.Trim();
                Close();
                return;
            }
            txtbackUpAccountName.Focus();
        }

        /// <summary>
        /// To Reset Panel Name to Initial value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            txtbackUpAccountName.Text = pnlNameBackup;
            lblWarningMessage.Text = Constants.Label_Empty;
            lblBackupAccountNameDescription.Text = Constants.PanelLbl_PanelAccountNameDescription;
        }

        /// <summary>
        /// FUNCTION :	ValidateData
        /// DESCRIPTION :
        /// This method validates the data user types before saving the information to the database.
        /// It checks if the data input for panel account backup is an empty string or null value,
        /// Special characters, Duplicate panel name.
        /// </summary>
        /// <returns>bool</returns>
        private bool ValidateData()
        {
            bool validData = false;
            TableType t = TableType.Panel;
            try
            {

                if (txtbackUpAccountName.Text.Trim() == Constants.Label_Empty)
                {
                    throw new RAMVGeneralException(m_oResourceManger.GetResourceString(Constants.RId_PanelAccBackUp, Constants.AAId_PanelAccBackUp));
                }
                // The converted text is written back into the box, so the caller reads the
                // converted name.
                txtbackUpAccountName.Text = RAMV.GlobalSettings.CUtility.ConvertSpecialChars(txtbackUpAccountName.Text);
                txtbackUpAccountName.Text.Trim();

                txtbackUpAccountName.Text.Trim(Constants.PanelFilterChar.ToCharArray());
                // Any character from PanelFilterChar rejects the name. The message lists those
                // characters.
                if (txtbackUpAccountName.Text.Trim().IndexOfAny(Constants.PanelFilterChar.ToCharArray()) != -1)
                {
                    throw new RAMVGeneralException(m_oResourceManger.GetResourceString(Constants.RId_PanelAccBackupChar, Constants.AAId_PanelAccBackupChar) + Constants.PanelFilterChar);
                }

                // A false result is treated as "name already taken".
                if (!CDatabaseManager.GetInstance().CheckDuplicateRecord(t, txtbackUpAccountName.Text.Trim()))
                {
                    throw new RAMVGeneralException(m_oResourceManger.GetResourceString(Constants.RId_PanelAccBackupName, Constants.AAId_PanelAccBackupName));
                }
                validData = true;
                return validData;
            }
            catch (RAMVGeneralException ex)
            {
                lblWarningMessage.Text = Constants.Label_warning
                        + ex.Message.ToString();
                return validData;
            }
        }

        /// <summary>
        /// This method displays the dialog box for panel account backup.
        /// </summary>
        /// <returns>DialogResult</returns>
        public DialogResult DisplayDialog()
        {
            // Starts as Cancel. Only a valid name from Continue, or a valid generated name on
            // close, changes it to OK.
            dialogResult = DialogResult.Cancel;
            btnOK.Focus();
            // The generated name is the account type, then the separator, then the current date
            // and time, with its separators replaced. DateTime.Now.ToString() follows the current
            // culture, so its length and layout vary.
            pnlNameGuid = pnlBackupAccountType + Constants.PanelAccountBackupGuid

            + DateTime.Now.ToString().Replace(Constants.PanelAccountBackupDateJoinToReplace, Constants.PanelAccountBackupGuid)

.Replace(Constants.PanelAccountBackupTimeJoinToReplace, Constants.PanelAccountBackupGuid)

.Replace(Constants.PanelAccountBackupMonthJoinToReplace, Constants.PanelAccountBackupGuid);

            // The cap matches the text box MaxLength of 32. For example, a 40-character result
            // keeps only its first 32 characters, which may cut off part of the time.
            if (pnlNameGuid.Length > 32)
            {
                pnlNameGuid = pnlNameGuid.Substring(0, 32);
            }
            pnlBackupAccountName = pnlNameGuid;
            txtbackUpAccountName.Text = pnlBackupAccountName;
            ShowDialog(Parent);
            return dialogResult;
        }

        /// <summary>
        /// Gets or sets the panel name and ensures that if name
        /// length exceeds 32 characters, only first 32 characters are used.
        /// </summary>
        public string pnlBackupAccountName
        {
            get
            {
                return pnlName;
            }
            // Value must not be null, because Length is read right away. For example, a
            // 35-character value keeps characters 0 to 31.
            set
            {
                pnlName = value;
                if (pnlName.Length > 32)
                {
                    pnlName = pnlName.Substring(0, 32);
                }
            }
        }

        /// <summary>
        /// Gets or sets the panel account type.
        /// </summary>
        public string pnlBackupAccountType
        {
            get
            {
                return pnltype;
            }
            set
            {
                pnltype = value;
            }
        }
    }
}
