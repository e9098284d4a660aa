/*
 * Runs the firmware update wizard form and hosts its shared state, which the communication utility
 * gets a reference to in the constructor. The constructor loads the language from the installation
 * settings, loads the two images and starts the application log. A BackgroundWorker produces a
 * timed percentage that the progress handler writes into the download component's bar and labels;
 * at stage 3 it also shows packet counters. ConfirmThread asks the user before quitting, worded by
 * m_iCurrStage and m_iCheckCnt. A Yes answer sets m_bConfirmedExit, releases anything waiting on
 * resetEventReceive and stops the Mode 2 workers.
 */
using RAMV;
using RAMV.GlobalSettings;
using RAMVDataLogger;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace FirmwareUpdate
{
    public partial class FirmwareWizard : Form, FirmwareManagerTypeLib.FirmwareManagerTypeLib.IFirmwareUpdate
    {
        private CResourceManger m_oResourceManger;
        private BackgroundWorker m_oWorker;
        private BackgroundWorker m_oMode2Worker;

        private bool m_bGV4_Upgrade_GV4V2;

        private bool m_bGV4V2_Downgrade_GV4;

        private Version m_vGV4 = new Version(1, 0);

        private Version m_vGV4_V2 = new Version(1, 99);

        private string m_sModuleName = "";

        public bool m_bAutoReconnectRequired = true;

        private string m_sRPSPassword = string.Empty;

        private string m_sIpAddress = string.Empty;

        private string m_sPort = string.Empty;

        private bool m_bCommandResponce = true;

        private FirmwareManagerTypeLib.FirmwareManagerTypeLib.ICommUtility m_oCommUtil;

        private FirmwareManagerTypeLib.FirmwareManagerTypeLib.ICommUtilityForMode2ForUS1Panels m_oCommUtilForMode2ForUS1Panels;

        /// <summary>
        /// Starts at 1460 and is only set here in the shown code.
        /// </summary>
        private int supported_packetsize = 1460;

        private int m_iCurrStage;

        private int m_iCheckCnt;

        private string m_sSelGUID;

        private Version m_vSelFirmwareVersion;

        private Version m_vPanelFirmwareRevision;

        private byte[] m_obPayload;

        private int m_dImageLength;

        private int m_iImageOffset;

        private int m_iPktNum;

        private int m_iNumOfPkts;

        private int m_iAwaitingNotification;

        private HelpProvider m_oHelp = new HelpProvider();

        private DataTable m_oFirmwareDataTable;

        private bool m_bConfirmedExit;

        private bool m_bReqAuthLoaded;

        private AutoResetEvent resetEventReceive = new AutoResetEvent(false);

        private int m_iSelGroupId;

        /// <summary>
        /// Starts at NoNakOrAckReceived until a panel reply changes it.
        /// </summary>
        private PanelResponseForMode2Cmd m_PanelResponseForMode2Cmd = PanelResponseForMode2Cmd.NoNakOrAckReceived;

        private int m_iPanelType;

        private DataTable m_oDTFirmwareTable;

        private DataTable m_oDTFirmwareTable_Temp;

        private bool m_bIsModuleUpdate;

        private int m_iReconnectMinutes;

        public bool m_bAutoAccountUpgrade = false;

        public bool m_bAutoAccountUpgradeCancel = false;

        /// <summary>
        /// Starts at 60 and is only set here in the shown code.
        /// </summary>
        private int m_iMode2ResponseProcessTimeoutForUS1Panels = 60;

        private RPSApplicationLogManager.RPSApplicationLogFileHandler logInfo;

        private DalleLix.Network oNetworkMode2;

        private object m_oPanelResponceData;

        private byte[] m_PanelResponceDataBytes;

        private object m_oCommandByteObject;

        private int m_iConnectionType;

        private bool m_bCancelRequest = false;

        private int m_iModuleUpdateStatusAttemptCount;

        private int m_iPreviousPercentageValue;

        private bool m_bUseMode2FirmwareSend;

        private int iPacketNumber;

        private bool m_bAvoidLogging;

        private bool m_bDoReceive;

        private bool bMode2AdditionalModuleFWUpdate;

        private bool bMode2RetryModuleFWUpdate;

        private IContainer components;

        private Panel panel1;

        private Panel pnlLeft;

        private PictureBox pbFileDownload;

        private Label lblTitle;

        private Panel pnlContent;

        public Button btnNext;

        public Button btnCancel;

        private Button btnRetest;

        private Label lblWelcome;

        private Label lblClickOnNext;

        private GroupBox groupBox1;

        private PictureBox pbleft;

        private TextBox tbtitle;

        private FileSelectionBox m_oFileSelectionBoxComponent;

        private Download m_oDownloadComponent;

        private MsgBoard m_oMsgBoardComponent;

        private Disclaimer m_oDisclaimerComponent;

        private Processor m_oProcessorComponent;

        private AutomaticReconnect m_oAutoMaticReconnectComponent;

        public FirmwareWizard(FirmwareManagerTypeLib.FirmwareManagerTypeLib.ICommUtility CommUtil)
        {
            InitializeComponent();
            m_oCommUtil = CommUtil;
            // Passing the form to the communication utility lets it call back into this wizard, so
            // m_oCommUtil must not be null.
            m_oCommUtil.setWizardObject(this);
            // -2 matches none of the stage numbers that ConfirmThread tests, so quitting before
            // any stage is set always gets the plain prompt.
            m_iCurrStage = -2;
            string sData1 = new CIni("RPS.sys").IniReadValue("Installation", "LangId");
            // Enum.Parse throws if the LangId value is missing or is not a Languages member name,
            // and the wizard is then never built.
            CResourceManger.LanguageSupport((Languages)Enum.Parse(typeof(Languages), sData1));
            m_oResourceManger = CResourceManger.GetInstance();
            // Path.Combine: the image loader (GDI+ under Mono) does not take a backslash as a folder separator.
            string text = Path.Combine(CGlobalSettings.GetResourcesFolder(), "fdownload.png");
            // Image.FromFile throws if the file is absent, so both images must exist in the
            // resources folder.
            pbFileDownload.Image = Image.FromFile(text);
            text = Path.Combine(CGlobalSettings.GetResourcesFolder(), "FW.bmp");
            pbleft.Image = Image.FromFile(text);
            m_bConfirmedExit = false;
            m_bReqAuthLoaded = false;
            m_bIsModuleUpdate = false;
            logInfo = new RPSApplicationLogManager.RPSApplicationLogFileHandler();
            logInfo.WriteLog("FirmwareWizard", "FirmwareWizard", "Firmware upgrade process start");
        }

        /// <summary>
        /// Runs whether the worker finished, was cancelled or failed, and in every case the Cancel
        /// button is turned off.
        /// </summary>
        private void m_oWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnCancel.Enabled = false;
        }

        private void m_oWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The value goes straight into the bar, so it must lie in the bar's range; DoWork
            // reports only 0 to 100.
            m_oDownloadComponent.pbProgress.Value = e.ProgressPercentage;
            // For 42 this gives "42% Complete" with the default resource text.
            m_oDownloadComponent.lblPercentage.Text = e.ProgressPercentage + m_oResourceManger.GetResourceString("R5M_FIRMWARE_UPDATE_38", "% Complete");
            // Stage 3 is the only stage that shows packet counters. It reads m_iPktNum and
            // m_iNumOfPkts when the report is handled, not when it was sent.
            if (m_iCurrStage == 3)
            {
                string resourceString = m_oResourceManger.GetResourceString("R5M_FIRMWARE_UPDATE_01", "Sending Item %CURRENT% of %TOTAL%");
                resourceString = resourceString.Replace("%CURRENT%", m_iPktNum.ToString());
                resourceString = resourceString.Replace("%TOTAL%", m_iNumOfPkts.ToString());
                m_oDownloadComponent.lblItemNum.Text = resourceString;
            }
        }

        private void m_oWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reports 0 to 99 at 100 ms steps, so a full run takes about 10 seconds.
            // ReportProgress throws unless the worker has WorkerReportsProgress enabled.
            for (int i = 0; i < 100; i++)
            {
                Thread.Sleep(100);
                m_oWorker.ReportProgress(i);
                // Cancellation is checked only after each sleep and report, so a cancel can take
                // up to about 100 ms to be seen.
                if (m_oWorker.CancellationPending)
                {
                    e.Cancel = true;
                    // Setting the bar back to 0 on cancel means a cancelled run does not leave a
                    // partial percentage showing.
                    m_oWorker.ReportProgress(0);
                    return;
                }
            }
            m_oWorker.ReportProgress(100);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            logInfo.WriteLog("FirmwareWizard", "btnCancel_Click", "Cancelled the firmware upgrade operation");
            // Close only starts closing the form, so any closing handlers still run after the log
            // entry is written.
            Close();
        }

        private void ConfirmThread()
        {
            BringToFront();
            DialogResult dialogResult;
            if (m_bUseMode2FirmwareSend)
            {
                // At stages 3, 4, 20 and 22 the disconnect note is always added. At stages 0, 1,
                // 8, 11 and 23 it is added only when m_iCheckCnt is 2. For example, stage 8 with a
                // check count of 1 gets the plain prompt.
                if (m_iCurrStage == 3 || m_iCurrStage == 4 || m_iCurrStage == 22 || m_iCurrStage == 20 || (m_iCurrStage == 0 && m_iCheckCnt == 2) || (m_iCurrStage == 1 && m_iCheckCnt == 2) || (m_iCurrStage == 11 && m_iCheckCnt == 2) || (m_iCurrStage == 8 && m_iCheckCnt == 2) || (m_iCurrStage == 23 && m_iCheckCnt == 2))
                {
                    // Button2 makes No the default, so pressing Enter keeps the wizard open.
                    dialogResult = MessageBox.Show(m_oResourceManger.GetResourceString("R5M_FIRMWARE_UPDATE_03", "Are you sure you want to quit the wizard?") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("R5M_FIRMWARE_UPDATE_88", "Note: RPS will automatically disconnect from the Panel"), m_oResourceManger.GetResourceString("R5M_FIRMWARE_UPDATE_39", "Firmware Update Wizard"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                }
                else
                {
                    dialogResult = MessageBox.Show(m_oResourceManger.GetResourceString("R5M_FIRMWARE_UPDATE_03", "Are you sure you want to quit the wizard?"), m_oResourceManger.GetResourceString("R5M_FIRMWARE_UPDATE_39", "Firmware Update Wizard"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                }
            }
            else
            {
                dialogResult = MessageBox.Show(m_oResourceManger.GetResourceString("R5M_FIRMWARE_UPDATE_03", "Are you sure you want to quit the wizard?"), m_oResourceManger.GetResourceString("R5M_FIRMWARE_UPDATE_39", "Firmware Update Wizard"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            }
            if (dialogResult == DialogResult.Yes)
            {
                // The flag is set before the event is signalled, so a thread woken by Set already
                // sees that the exit was confirmed.
                m_bConfirmedExit = true;
                try
                {
                    // Any exception from Set, such as the event having been disposed, is ignored
                    // so the Mode 2 workers are still closed.
                    resetEventReceive.Set();
                }
                catch
                {
                }
                CloseMode2BackgroundWorkers();
            }
            else
            {
                // Setting the flag to false on No clears any earlier confirmation, so a later
                // check sees the current answer.
                m_bConfirmedExit = false;
            }
        }
    }
}
