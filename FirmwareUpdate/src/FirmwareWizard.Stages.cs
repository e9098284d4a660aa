using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace FirmwareUpdate
{
    /// <summary>
    /// The wizard's steps, one page each, moved on by Next: welcome (-2), firmware file (0), disclaimer (1), sending
    /// the firmware (3), the panel updating its modules (4), reconnecting (5), the end (6), where a panel that changed
    /// firmware line has its account backed up and upgraded. The panel's answers come in through
    /// IFirmwareUpdate.DataReceived.
    /// </summary>
    public partial class FirmwareWizard
    {
        private const int STAGE_FILE = 0;
        private const int STAGE_DISCLAIMER = 1;
        private const int STAGE_SEND = 3;
        private const int STAGE_MODULES = 4;
        private const int STAGE_RECONNECT = 5;
        private const int STAGE_END = 6;

        /// <summary>How long the panel has to answer a packet or a command.</summary>
        private const int RESPONSE_TIMEOUT_MS = 10000;

        /// <summary>How many times the panel is asked to update its module before the update counts as failed.</summary>
        private const int MODULE_UPDATE_ATTEMPTS = 3;

        /// <summary>
        /// The host passes on an answer of the panel; the step waiting for it goes on.
        /// </summary>
        public void DataReceived(ref object pData)
        {
            m_oPanelResponceData = pData;
            m_PanelResponceDataBytes = pData as byte[];
            resetEventReceive.Set();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            switch (m_iCurrStage)
            {
                case -2:
                    // The panel the host connected to, its type and the ROM revision the database holds for it
                    m_sSelGUID = CFirmwareUpdate.PanelGUID;
                    m_iConnectionType = CFirmwareUpdate.ConnectionType;
                    m_iPanelType = ((CAccountData)CDatabaseManager.GetInstance().GetRecord(DataType.Account, m_sSelGUID)).PanelType;
                    m_vPanelFirmwareRevision = ToVersion(new clsCreateAccountBackup().GetPanelVersion(m_sSelGUID));
                    m_oFileSelectionBoxComponent.lblPanelRevision.Text = Convert.ToString(m_vPanelFirmwareRevision);
                    ShowStage(STAGE_FILE, m_oFileSelectionBoxComponent);
                    break;
                case STAGE_FILE:
                    if (LoadFirmware(m_oFileSelectionBoxComponent.txtFileName.Text))
                    {
                        ShowStage(STAGE_DISCLAIMER, m_oDisclaimerComponent);
                        btnNext.Enabled = m_oDisclaimerComponent.Accepted;
                    }
                    break;
                case STAGE_DISCLAIMER:
                    if (!m_oDisclaimerComponent.Accepted)
                        break;
                    ShowStage(STAGE_SEND, m_oDownloadComponent);
                    btnNext.Enabled = false;
                    StartUpdate();
                    break;
                case STAGE_RECONNECT:
                    btnNext.Enabled = false;
                    ReconnectPanel();
                    break;
                case STAGE_END:
                    m_bConfirmedExit = true;
                    Close();
                    break;
            }
        }

        private void m_oDisclaimerComponent_AcceptedChanged(object sender, EventArgs e)
        {
            if (m_iCurrStage == STAGE_DISCLAIMER)
                btnNext.Enabled = m_oDisclaimerComponent.Accepted;
        }

        private void ShowStage(int iStage, UserControl oPage)
        {
            m_iCurrStage = iStage;
            lblWelcome.Visible = false;
            lblClickOnNext.Visible = false;
            foreach (Control oControl in pnlContent.Controls)
            {
                if (oControl is UserControl)
                    oControl.Visible = oControl == oPage;
            }
            tbtitle.Text = oPage.Text;
        }

        private static Version ToVersion(string sVersion)
        {
            Version vVersion;
            return Version.TryParse(sVersion, out vVersion) ? vVersion : null;
        }

        /// <summary>
        /// Reads the firmware file; a missing or unreadable one is shown and the wizard stays on the page. A file the
        /// program keeps among its firmware files (LocalFirmwares) gives its version and module.
        /// </summary>
        private bool LoadFirmware(string sFileName)
        {
            try
            {
                m_obPayload = File.ReadAllBytes(sFileName);
            }
            catch (Exception oEx)
            {
                logInfo.WriteLog("FirmwareWizard", "LoadFirmware", oEx.Message);
                CErrorLog.GetInstance().ShowMessage(oEx);
                return false;
            }
            m_dImageLength = m_obPayload.Length;
            m_sModuleName = Path.GetFileName(sFileName);
            m_vSelFirmwareVersion = null;
            m_oFirmwareDataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.LocalFirmwares);
            DataRow[] aoFirmware = m_oFirmwareDataTable.Select("FileName = '" + m_sModuleName.Replace("'", "''") + "'");
            if (aoFirmware.Length > 0)
            {
                m_vSelFirmwareVersion = ToVersion(aoFirmware[0]["Version"].ToString());
                int.TryParse(aoFirmware[0]["GroupID"].ToString(), out m_iSelGroupId);
                m_sModuleName = aoFirmware[0]["Module_Name"].ToString();
            }
            // The two firmware lines of the GV4 panels are told apart by version
            m_bGV4_Upgrade_GV4V2 = m_vPanelFirmwareRevision != null && m_vSelFirmwareVersion != null
                && m_vPanelFirmwareRevision < m_vGV4_V2 && m_vSelFirmwareVersion >= m_vGV4_V2;
            m_bGV4V2_Downgrade_GV4 = m_vPanelFirmwareRevision != null && m_vSelFirmwareVersion != null
                && m_vPanelFirmwareRevision >= m_vGV4_V2 && m_vSelFirmwareVersion >= m_vGV4 && m_vSelFirmwareVersion < m_vGV4_V2;
            logInfo.WriteLog("FirmwareWizard", "LoadFirmware", sFileName + ": " + m_dImageLength + " bytes");
            return true;
        }

        /// <summary>
        /// The firmware goes to the panel on a thread of its own, while m_oWorker moves the progress bar.
        /// </summary>
        private void StartUpdate()
        {
            m_iImageOffset = 0;
            m_iPktNum = 0;
            m_iNumOfPkts = (m_dImageLength + supported_packetsize - 1) / supported_packetsize;
            m_oWorker = new BackgroundWorker();
            m_oWorker.WorkerReportsProgress = true;
            m_oWorker.WorkerSupportsCancellation = true;
            m_oWorker.DoWork += new DoWorkEventHandler(m_oWorker_DoWork);
            m_oWorker.ProgressChanged += new ProgressChangedEventHandler(m_oWorker_ProgressChanged);
            m_oWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_oWorker_RunWorkerCompleted);
            m_oWorker.RunWorkerAsync();
            Thread oUpdate = new Thread(SendFirmware);
            oUpdate.IsBackground = true;
            oUpdate.Start();
        }

        /// <summary>
        /// Sends the image in packets of supported_packetsize bytes, each once the panel has answered the one
        /// before, then asks the panel to update its module (m_sModuleName), up to MODULE_UPDATE_ATTEMPTS times.
        /// A packet or a module update the panel does not answer in time ends the update.
        /// </summary>
        private void SendFirmware()
        {
            string sError = null;
            try
            {
                while (m_iImageOffset < m_dImageLength && !m_bConfirmedExit)
                {
                    int iSize = Math.Min(supported_packetsize, m_dImageLength - m_iImageOffset);
                    byte[] abPacket = new byte[iSize];
                    Array.Copy(m_obPayload, m_iImageOffset, abPacket, 0, iSize);
                    m_iPktNum++;
                    if (!SendAndWait(abPacket))
                        throw new TimeoutException("The panel did not answer packet " + m_iPktNum + " of " + m_iNumOfPkts + ".");
                    m_iImageOffset += iSize;
                }
                logInfo.WriteLog("FirmwareWizard", "SendFirmware", m_iImageOffset + " bytes sent in " + m_iPktNum + " packets");
                OnWizard(delegate
                {
                    ShowStage(STAGE_MODULES, m_oProcessorComponent);
                    m_oProcessorComponent.lblModule.Text = m_sModuleName;
                });
                m_bIsModuleUpdate = false;
                for (m_iModuleUpdateStatusAttemptCount = 1; !m_bIsModuleUpdate && !m_bConfirmedExit
                    && m_iModuleUpdateStatusAttemptCount <= MODULE_UPDATE_ATTEMPTS; m_iModuleUpdateStatusAttemptCount++)
                {
                    m_bIsModuleUpdate = SendAndWait(Encoding.ASCII.GetBytes(m_sModuleName));
                }
                if (!m_bIsModuleUpdate)
                    throw new TimeoutException("The panel did not update " + m_sModuleName + ".");
            }
            catch (Exception oEx)
            {
                sError = oEx.Message;
                logInfo.WriteLog("FirmwareWizard", "SendFirmware", sError);
            }
            OnWizard(delegate
            {
                if (sError != null)
                {
                    Finish(sError);
                }
                else
                {
                    ShowStage(STAGE_RECONNECT, m_oAutoMaticReconnectComponent);
                    btnNext.Enabled = true;
                }
            });
        }

        /// <summary>
        /// Sends the bytes through the host and waits for the panel's answer; false when none came in time or the
        /// wizard is being left.
        /// </summary>
        private bool SendAndWait(byte[] abData)
        {
            resetEventReceive.Reset();
            m_oCommandByteObject = abData;
            return m_oCommUtil.SendData(ref m_oCommandByteObject) == abData.Length
                && resetEventReceive.WaitOne(RESPONSE_TIMEOUT_MS) && !m_bConfirmedExit;
        }

        /// <summary>
        /// Runs the step on the wizard's thread, unless the wizard has been left.
        /// </summary>
        private void OnWizard(MethodInvoker oStep)
        {
            if (m_bConfirmedExit)
                return;
            try
            {
                BeginInvoke(oStep);
            }
            catch (InvalidOperationException)
            {
                // the wizard has closed
            }
        }

        /// <summary>
        /// The panel restarts with the new firmware; the wizard waits the minutes chosen and reconnects through the
        /// host, where the host and the operator let it.
        /// </summary>
        private void ReconnectPanel()
        {
            m_bAutoReconnectRequired = m_oAutoMaticReconnectComponent.chkAutoReconnect.Checked;
            if (!CFirmwareUpdate.IsAutoConnectSupported || !m_bAutoReconnectRequired)
            {
                Finish(null);
                return;
            }
            m_iReconnectMinutes = (int)m_oAutoMaticReconnectComponent.nudMinutes.Value;
            System.Windows.Forms.Timer oWait = new System.Windows.Forms.Timer();
            oWait.Interval = Math.Max(1, m_iReconnectMinutes * 60000);
            oWait.Tick += delegate
            {
                oWait.Stop();
                oWait.Dispose();
                bool bConnected = m_oCommUtil.Reconnect();
                logInfo.WriteLog("FirmwareWizard", "ReconnectPanel", "Reconnected: " + bConnected);
                Finish(bConnected ? null : "The panel could not be reconnected.");
            };
            oWait.Start();
        }

        /// <summary>
        /// The last page: how the update ended.
        /// </summary>
        private void Finish(string sError)
        {
            if (sError == null && (m_bGV4_Upgrade_GV4V2 || m_bGV4V2_Downgrade_GV4))
                sError = UpgradeAccount();
            logInfo.WriteLog("FirmwareWizard", "Finish", sError ?? "Firmware upgrade completed");
            ShowStage(STAGE_END, m_oMsgBoardComponent);
            m_oMsgBoardComponent.lblMessage.Text = sError ?? "The firmware update is complete.";
            btnNext.Text = "Finish";
            btnNext.Enabled = true;
            btnCancel.Enabled = false;
        }

        /// <summary>
        /// The panel has moved to the other firmware line of the GV4 panels: its account is backed up first
        /// (name_back), then takes the panel type its new firmware is for. Gives back what stopped it, else null.
        /// </summary>
        private string UpgradeAccount()
        {
            int iPanelType = PanelTypeOfFirmware();
            if (iPanelType == 0)
                return null;
            m_bAutoAccountUpgrade = true;
            clsCreateAccountBackup oAccount = new clsCreateAccountBackup();
            logInfo.WriteLog("FirmwareWizard", "UpgradeAccount", "Backing up the account " + m_sSelGUID);
            if (!oAccount.CreateBackupAccount(m_sSelGUID))
                return "The firmware update is complete, but the account could not be backed up, so its panel type was not changed.";
            bool bRemoteUser = ((CAccountData)CDatabaseManager.GetInstance().GetRecord(DataType.Account, m_sSelGUID)).IsRemoteUserSupport;
            if (!oAccount.UpdatePanelTypeID(m_sSelGUID, iPanelType, m_iConnectionType, bRemoteUser))
                return "The firmware update is complete, but the account's panel type could not be changed.";
            m_iPanelType = iPanelType;
            return null;
        }

        /// <summary>
        /// The other panel type the firmware's module group is kept for (Panel_Module_ID_Grouping), else 0.
        /// </summary>
        private int PanelTypeOfFirmware()
        {
            using (SqlConnection oConnection = new SqlConnection(CGlobalSettings.GetServerDBConnectString()))
            {
                oConnection.Open();
                SqlCommand oCommand = new SqlCommand("SELECT PanelID FROM Panel_Module_ID_Grouping WHERE ModuleID = @ModuleID AND PanelID <> @PanelType", oConnection);
                oCommand.Parameters.AddWithValue("@ModuleID", m_iSelGroupId.ToString());
                oCommand.Parameters.AddWithValue("@PanelType", m_iPanelType);
                return Convert.ToInt32(oCommand.ExecuteScalar() ?? 0);
            }
        }

        private void FirmwareWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_bConfirmedExit)
            {
                ConfirmThread();
                e.Cancel = !m_bConfirmedExit;
            }
            if (!e.Cancel)
            {
                if (m_oWorker != null)
                    m_oWorker.CancelAsync();
                logInfo.WriteLog("FirmwareWizard", "FirmwareWizard_FormClosing", "Firmware upgrade process end");
            }
        }

        /// <summary>
        /// Stops the mode 2 worker and closes the mode 2 connection, where there are any.
        /// </summary>
        private void CloseMode2BackgroundWorkers()
        {
            if (m_oMode2Worker != null && m_oMode2Worker.IsBusy)
                m_oMode2Worker.CancelAsync();
            if (oNetworkMode2 != null)
            {
                oNetworkMode2.Close();
                oNetworkMode2 = null;
            }
        }
    }
}
