/*
 * Shows read-only text with Accept and Decline choices. Decline starts checked, so Accepted is
 * false until the user picks Accept. Each change of the Accept button raises AcceptedChanged.
 */
using System;
using System.Windows.Forms;

namespace FirmwareUpdate
{
    /// <summary>
    /// The wizard's disclaimer page: the update goes on only once it is accepted.
    /// </summary>
    public class Disclaimer : UserControl
    {
        internal TextBox txtDisclaimer;
        internal RadioButton rbAccept;
        internal RadioButton rbDecline;

        /// <summary>Raised when the choice changes, so the wizard can offer Next or not.</summary>
        public event EventHandler AcceptedChanged;

        public Disclaimer()
        {
            InitializeComponent();
        }

        public bool Accepted
        {
            // Read from the button each time; no separate state is kept.
            get { return rbAccept.Checked; }
        }

        private void InitializeComponent()
        {
            txtDisclaimer = new TextBox();
            rbAccept = new RadioButton();
            rbDecline = new RadioButton();
            SuspendLayout();
            txtDisclaimer.Location = new System.Drawing.Point(0, 0);
            txtDisclaimer.Multiline = true;
            txtDisclaimer.Name = "txtDisclaimer";
            txtDisclaimer.ReadOnly = true;
            txtDisclaimer.ScrollBars = ScrollBars.Vertical;
            txtDisclaimer.Size = new System.Drawing.Size(375, 170);
            rbAccept.AutoSize = true;
            rbAccept.Location = new System.Drawing.Point(0, 180);
            rbAccept.Name = "rbAccept";
            rbAccept.Text = "I accept";
            rbAccept.CheckedChanged += new EventHandler(rbAccept_CheckedChanged);
            rbDecline.AutoSize = true;
            rbDecline.Checked = true;
            rbDecline.Location = new System.Drawing.Point(0, 205);
            rbDecline.Name = "rbDecline";
            rbDecline.Text = "I do not accept";
            Controls.Add(txtDisclaimer);
            Controls.Add(rbAccept);
            Controls.Add(rbDecline);
            Name = "Disclaimer";
            Text = "Disclaimer";
            Size = new System.Drawing.Size(380, 240);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The two buttons sit in one container, so choosing either one toggles Accept and the
        /// event fires in both directions.
        /// </summary>
        private void rbAccept_CheckedChanged(object sender, EventArgs e)
        {
            if (AcceptedChanged != null)
                AcceptedChanged(this, e);
        }
    }
}
