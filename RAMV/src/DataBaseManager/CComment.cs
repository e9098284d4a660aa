/*
 * A modal dialog that edits one comment. DisplayDialog loads the last accepted text into the box
 * and shows it. OK copies the box back into m_sComment; Cancel closes without copying, so Comment
 * returns the text from the last OK. The caption and OK label come from resource strings, with
 * English fallbacks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RAMV.DataBaseManager
{
    /// <summary>
    /// The comment dialog CErrorLog opens from its Comments button; the text typed here goes into
    /// the audit log record with the error.
    /// </summary>
    public class CComment : Form
    {
        private TextBox txtComment;
        private Button btnOK;
        private Button btnCancel;
        private string m_sComment = "";

        public CComment()
        {
            InitializeComponent();
            CResourceManger oResourceManger = CResourceManger.GetInstance();
            Text = oResourceManger.GetResourceString("R5M_ERRORLOG_5", "Comments");
            btnOK.Text = oResourceManger.GetResourceString("R5M_ERRORLOG_3", "Ok");
        }

        private void InitializeComponent()
        {
            txtComment = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            txtComment.Location = new Point(8, 8);
            txtComment.Multiline = true;
            txtComment.Name = "txtComment";
            txtComment.ScrollBars = ScrollBars.Vertical;
            txtComment.Size = new Size(344, 120);
            txtComment.TabIndex = 0;
            btnOK.Location = new Point(168, 136);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(88, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "Ok";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(264, 136);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(88, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(360, 168);
            Controls.Add(txtComment);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CComment";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Comments";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Shows the dialog with the comment typed so far; OK keeps the edited text, Cancel the old.
        /// </summary>
        public void DisplayDialog()
        {
            // Reloading the box on each call throws away edits left by a Cancel.
            txtComment.Text = m_sComment;
            ShowDialog();
        }

        private void btnOK_Click(object oSender, EventArgs oEventArgs)
        {
            // The comment is stored before the dialog closes, so Comment can read it after
            // ShowDialog returns.
            m_sComment = txtComment.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        public string Comment
        {
            get { return m_sComment; }
        }
    }
}
