/*
 * Shows a modal error dialog with an exception's message and the messages of its inner exceptions,
 * then records an error-severity audit entry. One instance is created lazily and reused for every
 * error. A caller gets it through GetInstance, may set UserName, and calls ShowMessage.
 * ShowMessage loads the localized texts, fills the controls and blocks in ShowDialog until OK
 * closes the form. It then reads any comment typed in the comments dialog and inserts the audit
 * record, but only when the database manager object exists. The details group box is hidden on
 * every show and is toggled by resizing the form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RAMV.DataStorage;
using RAMV.GlobalSettings;

namespace RAMV.DataBaseManager
{
    public class CErrorLog : Form
    {
        #region Private Data Members
        private Label lblErrorMessage;
        private Button btnDetails;
        private Button btnComments;
        private Button btnOK;
        private Container components;
        private GroupBox gbDetails;
        private TextBox txtDetails;
        private ArrayList m_oLogDataCollection;
        /// <summary>
        /// The one shared dialog. GetInstance creates it on first use, and every later call returns
        /// it, so all errors reuse the same form and controls.
        /// </summary>
        private static CErrorLog sm_oErrorLog;
        private PictureBox pictureBox1;
        /// <summary>
        /// The comments dialog. Each ShowMessage call sets it to null, and a Comments click creates
        /// it again, so only a comment entered during the current display reaches the audit record.
        /// </summary>
        private CComment m_oComment;
        private CResourceManger m_oResourceManger;
        /// <summary>
        /// Copied into the audit record's UserName. It stays empty until a caller sets the UserName
        /// property.
        /// </summary>
        private string m_sUserName = "";
        #endregion

        #region Private Methods
        /// <summary>
        /// Private, so GetInstance is the only way to create the form. The resource manager fetched
        /// here is fetched again in ShowMessage before any text is localized.
        /// </summary>
        private CErrorLog()
        {
            m_oLogDataCollection = new ArrayList();
            InitializeComponent();
            m_oResourceManger = CResourceManger.GetInstance();

        }
        #endregion



        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.Resources.ResourceManager(typeof (CErrorLog));
            lblErrorMessage = new Label();
            btnDetails = new Button();
            btnComments = new Button();
            btnOK = new Button();
            gbDetails = new GroupBox();
            txtDetails = new TextBox();
            pictureBox1 = new PictureBox();
            gbDetails.SuspendLayout();
            SuspendLayout();
            // 
            // lblErrorMessage
            // 
            lblErrorMessage.Location = new Point(72, 24);
            lblErrorMessage.Name = "lblErrorMessage";
            lblErrorMessage.Size = new Size(280, 120);
            lblErrorMessage.TabIndex = 7;
            lblErrorMessage.Text = "Error Message";
            // 
            // btnDetails
            // 
            btnDetails.Location = new Point(24, 168);
            btnDetails.Name = "btnDetails";
            btnDetails.Size = new Size(104, 23);
            btnDetails.TabIndex = 6;
            btnDetails.Text = "Details >>";
            btnDetails.Click += new EventHandler(btnDetails_Click);
            // 
            // btnComments
            // 
            btnComments.Location = new Point(248, 168);
            btnComments.Name = "btnComments";
            btnComments.Size = new Size(104, 23);
            btnComments.TabIndex = 5;
            btnComments.Text = "Comments";
            btnComments.Click += new EventHandler(btnComments_Click);
            // 
            // btnOK
            // 
            btnOK.Location = new Point(136, 168);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(104, 23);
            btnOK.TabIndex = 4;
            btnOK.Text = "Ok";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // gbDetails
            // 
            gbDetails.Controls.Add(txtDetails);
            gbDetails.Location = new Point(8, 208);
            gbDetails.Name = "gbDetails";
            gbDetails.Size = new Size(352, 128);
            gbDetails.TabIndex = 8;
            gbDetails.TabStop = false;
            gbDetails.Text = "Details";
            gbDetails.Visible = false;
            // 
            // txtDetails
            // 
            txtDetails.Dock = DockStyle.Fill;
            txtDetails.Location = new Point(3, 16);
            txtDetails.Multiline = true;
            txtDetails.Name = "txtDetails";
            txtDetails.ReadOnly = true;
            txtDetails.Size = new Size(346, 109);
            txtDetails.TabIndex = 0;
            txtDetails.Text = "";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = ((Image) (resources.GetObject("pictureBox1.Image")));
            pictureBox1.Location = new Point(24, 16);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(40, 32);
            pictureBox1.TabIndex = 9;
            pictureBox1.TabStop = false;
            // 
            // CErrorLog
            // 
            AutoScaleBaseSize = new Size(5, 13);
            AutoSize = true;
            ClientSize = new Size(370, 343);
            ControlBox = false;
            Controls.Add(pictureBox1);
            Controls.Add(gbDetails);
            Controls.Add(lblErrorMessage);
            Controls.Add(btnDetails);
            Controls.Add(btnComments);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "CErrorLog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Error";
            TopMost = true;
            gbDetails.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Every control text is replaced with the resource string for its key, and the designer's
        /// English text is passed as the second argument. The Details button and the group box
        /// share key R5M_ERRORLOG_4. btnDetails_Click later overwrites the button text with fixed
        /// "Details&gt;&gt;" or "Details&lt;&lt;" strings.
        /// </summary>
        public void InitializeScreenText()
        {
            Text = m_oResourceManger.GetResourceString("R5M_ERRORLOG_1", "Error");
            lblErrorMessage.Text = m_oResourceManger.GetResourceString("R5M_ERRORLOG_2", "Error Message");
            btnOK.Text = m_oResourceManger.GetResourceString("R5M_ERRORLOG_3", "Ok");
            btnDetails.Text = m_oResourceManger.GetResourceString("R5M_ERRORLOG_4", "Details");
            btnComments.Text = m_oResourceManger.GetResourceString("R5M_ERRORLOG_5", "Comments");
            gbDetails.Text = m_oResourceManger.GetResourceString("R5M_ERRORLOG_4", "Details");
        }

        public void ClearExceptions()
        {
            m_oLogDataCollection.Clear();
        }

        public void Display()
        {

        }

        #region Public Methods
        /// <summary>
        /// If the constructor throws, the field is reset to null and the exception is rethrown, so
        /// the next call tries to create the form again rather than returning a half-built one.
        /// </summary>
        public static CErrorLog GetInstance()
        {
            try
            {
                if (sm_oErrorLog == null)
                {
                    sm_oErrorLog = new CErrorLog();
                }
            }
            catch (Exception oException)
            {
                sm_oErrorLog = null;
                throw oException;
            }
            return sm_oErrorLog;
        }

        #endregion

        #region Event Handlers
        private void btnOK_Click(object oSender, EventArgs oEventArgs)
        {
            // A form shown with ShowDialog is hidden, not disposed, when closed, which is what
            // lets the single instance be shown again for the next error.
            Close();
        }

        /// <summary>
        /// Resizes the form instead of moving controls. The group box starts at y=208, and the
        /// buttons end at 168+23=191. A height of 232 therefore cuts the form off just below the
        /// buttons, and 376 makes room for the 128-pixel-tall box (208 to 336) plus the window
        /// frame.
        /// </summary>
        private void btnDetails_Click(object oSender, EventArgs oEventArgs)
        {
            if (gbDetails.Visible)
            {
                gbDetails.Visible = false;
                Height = 232;
                btnDetails.Text = "Details>>";
            }
            else
            {
                gbDetails.Visible = true;
                Height = 376;
                btnDetails.Text = "Details<<";
            }
        }

        /// <summary>
        /// The dialog is created once per ShowMessage and reused on later clicks, so a comment
        /// typed earlier in the same display is kept.
        /// </summary>
        private void btnComments_Click(object oSender, EventArgs oEventArgs)
        {
            if (m_oComment == null)
            {
                m_oComment = new CComment();
            }
            m_oComment.DisplayDialog();
        }

        public void ShowMessage(Exception oException)
        {
            m_oResourceManger = CResourceManger.GetInstance();
            CUtility.SetUniCodeFont(this.Controls);
            InitializeScreenText();
            string sSource = "";
            string sDetails = "";
            // Cleared here so a comment from an earlier error is not carried into this error's
            // audit record.
            m_oComment = null;
            // The top exception is skipped because its message goes on the label. Each inner
            // message is put in front of the text built so far, so the innermost comes first: for
            // Top→A→B the details read "B\r\nA\r\n".
            Exception oTempException = oException;
            if (oTempException != null)
                oTempException = oTempException.InnerException;
            while (oTempException != null)
            {
                sDetails = oTempException.Message + "\r\n" + sDetails;
                oTempException = oTempException.InnerException;
            }

            if (sDetails == "")
                sDetails = m_oResourceManger.GetResourceString("R5M_ERRORLOG_6", "No additional details available");
            // The stack trace of the top exception, not its inner ones, becomes the audit record's
            // detailed description.
            sSource = oException.StackTrace;
            gbDetails.Visible = false;
            try
            {
                // Only the direct inner exception is tested. When it is a SqlException with one of
                // the three listed error numbers, a fixed list of possible causes is appended to
                // the message. Any exception while building the label falls back to the plain
                // message.
                if(oException.InnerException as SqlException != null)
                { 
                    if (((SqlException)oException.InnerException).Number == 1225 || ((SqlException)oException.InnerException).Number == 10054 ||
                        ((SqlException)oException.InnerException).Number == 258)
                    {
                        lblErrorMessage.Text = oException.Message + Environment.NewLine + Environment.NewLine + "Possible reasons could be: " + Environment.NewLine +
                                                "1. SQL service is stopped." + Environment.NewLine +
                                                "2. RPS application and database is using different encryption versions(TLS/SSL).";
                    }
                    else
                        lblErrorMessage.Text = oException.Message;
                }
                else
                    lblErrorMessage.Text = oException.Message;
            }
            catch
            {
                lblErrorMessage.Text = oException.Message;
            }
            txtDetails.Text = sDetails;
            // Every display starts collapsed, whatever state the previous error left the details
            // panel in.
            Height = 232;
            // Blocks until the user closes the form. The audit record is written afterwards, so it
            // can include the comment typed during the display.
            ShowDialog();

            string strComment = "";
            if (m_oComment != null)
                strComment = m_oComment.Comment;

            //Create Audit Log Data to insert into database
            if (CDatabaseManager.GetDatabaseObject() != null)
            {
                var oAuditLogData = CAuditLogData.Create();
                oAuditLogData.Severity = (int)CAuditLogData.SEVERITY_TYPE.SEV_ERROR;
                oAuditLogData.DatailedDescription = sSource;
                oAuditLogData.UserComment = strComment;
                oAuditLogData.UserDescription = oException.Message;
                oAuditLogData.UserName = m_sUserName;
                oAuditLogData.WorkStation = SystemInformation.ComputerName;
                oAuditLogData.ApplicationName = m_oResourceManger.GetResourceString("R5M_SPLASH_8", "RPS");
                oAuditLogData.Version = CGlobalSettings.GetFolderValue(FolderType.RPSVersion);

                CDatabaseManager.GetInstance().InsertRecord(DataType.AuditLog, oAuditLogData);
            }
        }
        #endregion

        #region Public Accessors
        public string UserName
        {
            get { return this.m_sUserName; }
            set { this.m_sUserName = value; }
        }
        #endregion
    }
}
