using System.Drawing;
using System.Windows.Forms;

namespace FirmwareUpdate
{
    public partial class FirmwareWizard
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picture on the left, the title with its icon above the page, the pages (one shown at a time) and
        /// the buttons below.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panel1 = new Panel();
            groupBox1 = new GroupBox();
            btnRetest = new Button();
            btnNext = new Button();
            btnCancel = new Button();
            pnlLeft = new Panel();
            pbleft = new PictureBox();
            pnlContent = new Panel();
            lblTitle = new Label();
            pbFileDownload = new PictureBox();
            tbtitle = new TextBox();
            lblWelcome = new Label();
            lblClickOnNext = new Label();
            m_oFileSelectionBoxComponent = new FileSelectionBox();
            m_oDisclaimerComponent = new Disclaimer();
            m_oDownloadComponent = new Download();
            m_oProcessorComponent = new Processor();
            m_oAutoMaticReconnectComponent = new AutomaticReconnect();
            m_oMsgBoardComponent = new MsgBoard();
            panel1.SuspendLayout();
            pnlLeft.SuspendLayout();
            pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbleft).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbFileDownload).BeginInit();
            SuspendLayout();

            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(560, 2);
            btnRetest.Location = new Point(220, 12);
            btnRetest.Name = "btnRetest";
            btnRetest.Size = new Size(90, 23);
            btnRetest.Text = "Retest";
            btnRetest.Visible = false;
            btnNext.Location = new Point(370, 12);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(85, 23);
            btnNext.Text = "Next >";
            btnNext.Click += new System.EventHandler(btnNext_Click);
            btnCancel.Location = new Point(465, 12);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(85, 23);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            panel1.Controls.Add(groupBox1);
            panel1.Controls.Add(btnRetest);
            panel1.Controls.Add(btnNext);
            panel1.Controls.Add(btnCancel);
            panel1.Dock = DockStyle.Bottom;
            panel1.Name = "panel1";
            panel1.Size = new Size(560, 45);

            pbleft.Dock = DockStyle.Fill;
            pbleft.Name = "pbleft";
            pbleft.SizeMode = PictureBoxSizeMode.StretchImage;
            pnlLeft.Controls.Add(pbleft);
            pnlLeft.Dock = DockStyle.Left;
            pnlLeft.Name = "pnlLeft";
            pnlLeft.Size = new Size(150, 315);

            lblTitle.AutoSize = true;
            lblTitle.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            lblTitle.Location = new Point(10, 10);
            lblTitle.Name = "lblTitle";
            lblTitle.Text = "Firmware Update Wizard";
            pbFileDownload.Location = new Point(362, 6);
            pbFileDownload.Name = "pbFileDownload";
            pbFileDownload.Size = new Size(32, 32);
            pbFileDownload.SizeMode = PictureBoxSizeMode.StretchImage;
            tbtitle.BorderStyle = BorderStyle.None;
            tbtitle.Location = new Point(10, 40);
            tbtitle.Name = "tbtitle";
            tbtitle.ReadOnly = true;
            tbtitle.Size = new Size(380, 20);
            tbtitle.TabStop = false;
            lblWelcome.Location = new Point(10, 70);
            lblWelcome.Name = "lblWelcome";
            lblWelcome.Size = new Size(380, 60);
            lblClickOnNext.AutoSize = true;
            lblClickOnNext.Location = new Point(10, 140);
            lblClickOnNext.Name = "lblClickOnNext";
            pnlContent.Controls.Add(lblTitle);
            pnlContent.Controls.Add(pbFileDownload);
            pnlContent.Controls.Add(tbtitle);
            pnlContent.Controls.Add(lblWelcome);
            pnlContent.Controls.Add(lblClickOnNext);
            foreach (UserControl oPage in new UserControl[] { m_oFileSelectionBoxComponent, m_oDisclaimerComponent, m_oDownloadComponent,
                m_oProcessorComponent, m_oAutoMaticReconnectComponent, m_oMsgBoardComponent })
            {
                oPage.Location = new Point(10, 70);
                oPage.Visible = false;
                pnlContent.Controls.Add(oPage);
            }
            m_oDisclaimerComponent.AcceptedChanged += new System.EventHandler(m_oDisclaimerComponent_AcceptedChanged);
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Name = "pnlContent";

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(560, 360);
            Controls.Add(pnlContent);
            Controls.Add(pnlLeft);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FirmwareWizard";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Firmware Update Wizard";
            FormClosing += new FormClosingEventHandler(FirmwareWizard_FormClosing);
            panel1.ResumeLayout(false);
            pnlLeft.ResumeLayout(false);
            pnlContent.ResumeLayout(false);
            pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbleft).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbFileDownload).EndInit();
            ResumeLayout(false);
        }
    }
}
