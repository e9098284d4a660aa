/*
 * Implements the account form's cloud and assistant menu commands, and the timer-driven polling
 * that marks grid rows as present at the cloud. A WinForms timer tick calls
 * LaunchBackGroundCloudWorker, which probes either the web bridge (when IsOSTPaired) or
 * cloudservice and starts bgworkerCloud only after that probe succeeds. DoWork makes the network
 * call off the UI thread and marshals every grid change back with Invoke. For the unpaired path,
 * StartCloudStatusTimer loads credentials, proxy and service URL into cloudservice through
 * GetCBSInformation before the timer starts. The remaining handlers open the certificate wizard
 * and the configuration and account assistants, save a row as a template and set F1 help topics,
 * sharing SelectedKey, m_oLoggedOperator and the Constants.RAMVREGISTRYPATH registry key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using Microsoft.Win32;
using RAMV.UTIL;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.ConfigurationSettings;
using Ixdalin.CertMakerComponent.Api;
using Ixdalin.CertMakerComponent.Api.Enumerations;
using Ixdalin.Core.Enumerations;
using Ixdalin.CertMakerComponent.CustomControl;
using Ixdalin.AccountAssistant;
using System.Windows.Forms;
using Ixdalin.RpsSystemData.Interfaces;
using Ixdalin.RpsSystemData.Interfaces.Interfaces;
using CommonPanel;
using Ixdalin.AccountAssistant.MvvmConfigAssistant.Model;
using Ixdalin.AccountAssistant.MvvmConfigAssistant.Roots;
using static RpsConfigurationServices.RPSSystemConfigureInfo;
using Ixdalin.AccountAssistant.Model;
using Ixdalin.CertMakerComponent.CustomControl.Help;
using Ixdalin.CertMakerComponent.CustomControl.Model;
using CefSharp.DevTools.Network;
using RpsConfigurationServices;
using static RPSCloud.CloudRestfulService;
using Ixdalin.AccountAssistant.MvvmAcctAssistant;
using Ixdalin.AccountAssistant.MvvmAcctAssistant.Model;
using RAMV.RAMVControls;
using RalsaRa;

namespace RAMV
{
    /// <summary>
    /// Summary description for CruxDialog.
    /// </summary>
    public partial class CCruxDialog : System.Windows.Forms.Form
    {

        #region GenerateCloudCertificate
        /// <summary>
        /// Chooses between exporting directly and first asking the operator to set up cloud
        /// credentials. Paired mode skips the credential check. Otherwise the status table must
        /// hold exactly one Cloud row whose client ID and password are both non-empty. A missing
        /// table, no matching row, two or more matching rows, or an empty field all show
        /// CBSMessage: OK opens system configuration, Cancel still exports, and any other result
        /// does nothing.
        /// </summary>
        private void oMICloud_Click(object sender, EventArgs e)
        {
            
            // The status table is read by operator, using the logged-in operator's GUID as the
            // condition.
            DataTable dtStatusData = CDatabaseManager.GetInstance().GetDataTable(TableType.CloudStatusTable, ConditionType.ByOperator, m_oLoggedOperator.GUID);
            if(IsOSTPaired)
            {
                PerformToolBarClick(ToolBarItems.ExportSelection);
            }
            else
            { 
            if (dtStatusData != null)
            {
                // Only rows of the Cloud service type are kept, and the check below accepts the
                // result only when Length is exactly 1.
                DataRow[] row = dtStatusData.Select(Constants.CloudTableServiceTypeColumn + "=" + WebserviceType.Cloud);
                if (row != null && row.Length == 1 && !string.IsNullOrEmpty(row[0][Constants.CloudTableClientIDColumn].ToString()) && !string.IsNullOrEmpty(row[0][Constants.CloudTableClientPasswordColumn].ToString()))
                {
                    PerformToolBarClick(ToolBarItems.ExportSelection);
                }
                else
                {
                    RAMVMain.CBSMessage CBSMessageDlg = new RAMVMain.CBSMessage();
                    DialogResult result = CBSMessageDlg.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        ShowSystemConfiguration(true, false, true);
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        PerformToolBarClick(ToolBarItems.ExportSelection);
                    }
                }
            }
            else
            {
                RAMVMain.CBSMessage CBSMessageDlg = new RAMVMain.CBSMessage();
                DialogResult result = CBSMessageDlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    ShowSystemConfiguration(true, false, true);
                }
                else if (result == DialogResult.Cancel)
                {
                    PerformToolBarClick(ToolBarItems.ExportSelection);
                }
            }
            }
        }
        #endregion

        private void oMIAdvancedSetting_Click(object sender, EventArgs e)
        {
            // Shown modally with Constants.CloudAdvancedSetting; nothing is read back from the
            // dialog here.
            RAMVMain.AdvancedSettingsMain AdvSetting = new RAMVMain.AdvancedSettingsMain(Constants.CloudAdvancedSetting);
            AdvSetting.ShowDialog();
        }

        #region RSC Certificate Builder
        /// <summary>
        /// Build an RSC RAP or SDK profile.
        /// </summary>
        public void BuildRemoteProfile()
        {
            // The wait cursor is restored in the finally block on both success and failure.
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // Keep track of the WizardWindow in case something bad happens and we need to close it.
            WizardWindow wizardWindow = null;
            try
            {
                // Make RapContextHelp object that implements IRapContextHelp.
                RapContextHelp helpr = new RapContextHelp
                {
                    RscConnectionTypePageHelp = DisplayRapConnectionsHelpPage,
                    RscRemoteAccessPageHelp = DisplayRapUsersHelpPage,
                    RscActiveDateRangePageHelp = DisplayRapActiveDatesHelpPage,
                    RscProfileSummaryPageHelp = DisplayRapSummaryHelpPage,
                    SdkActiveDateRangePageHelp = DisplaySdkActiveDateRangePageHelp,
                    SdkConnectionTypePageHelp = DisplaySdkConnectionTypePageHelp,
                    SdkProfileSummaryPageHelp = DispalySdkProfileSummaryPageHelp,
                    ProfileTypeSelectionPageHelp = DisplayProfileTypeSelectionPageHelp
                };
                // The builder is created once and kept in the shared CMain.certBuilder, so later
                // calls reuse the connection string and content path read the first time.
                if (CMain.certBuilder == null)
                {
                    // The content location is CertHostName followed directly by the Content folder
                    // value, with no separator added here.
                    CMain.certBuilder = new Builder(PanelSystems.None,
                        GlobalSettings.CGlobalSettings.GetServerDBConnectString(),
                        CMain.CertHostName + GlobalSettings.CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.Content));
              
                }
                if (CMain.certBuilder != null)
                {
                    // A snapshot of the current RPSManager flags and identifiers. new Guid throws
                    // a FormatException if RPSIdentifier is not a GUID string, and that exception
                    // lands in the catch below.
                    Ixdalin.CertMakerComponent.CustomControl.Model.RpsManagerSettings RSCSettings = new Ixdalin.CertMakerComponent.CustomControl.Model.RpsManagerSettings(
                        RPSManager.GetInstance().CIAMEnabled,
                        RPSManager.GetInstance().ServicePortalOnboarded,
                        RPSManager.GetInstance().UseDeviceConnectionService,
                        RPSManager.GetInstance().AllowCBSAuthCloudPanelConnections,
                        new List<string>(),
                        new Guid(RPSManager.GetInstance().RPSIdentifier),
                        RPSManager.GetInstance().CustomerID,
                        RPSManager.GetInstance().DisableCiamlogin
                    );
                   
                    // SelectedKey must also parse as a GUID. ShowDialog blocks until the wizard
                    // closes, and meanwhile the helpr callbacks open the help topic for whichever
                    // page asks for it.
                    wizardWindow = new WizardWindow(CMain.certBuilder, new Guid(SelectedKey), CMain.CertificateType, Mode2ConnectionUsers.Static, RSCSettings ,helpr);
                    wizardWindow.ShowDialog();
                }
            }
            catch (Exception ex)
            {
               
                // wizardWindow is non-null only if its constructor succeeded, so a failure during
                // ShowDialog closes the window, while an earlier failure has nothing to close.
                if (wizardWindow != null)
                {
                    wizardWindow.Close();
                }
                // Walks down to the innermost exception, so the message box shows the root cause
                // rather than an outer wrapper's message.
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(Constants.ERROR, Constants.BUILDCERTERROR),
                    System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                // None is the DialogResult value that leaves this form open when it is shown
                // modally.
                DialogResult = DialogResult.None;
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }

        }
        private void oMIBuildRSCCertificate_Click(object sender, EventArgs e)
        {
            BuildRemoteProfile();
        }

        /// <summary>
        /// Each page-help callback below opens the help file named by m_oHelpProvider.HelpNamespace
        /// at a keyword looked up from resources; only the resource section and target differ
        /// between them.
        /// </summary>
        private void DisplayProfileTypeSelectionPageHelp()
        {
            Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString(Constants.RSCPROFILETYPESELECTION, Constants.RSCPROFILETYPESELECTIONHELP));
        }

        private void DisplayRapConnectionsHelpPage()
        {
            Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString(Constants.CONNECTIONPAGEHELP, Constants.CONNECTIONPAGEHELPTARGET));
        }
        private void DisplayRapUsersHelpPage()
        {
            Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString(Constants.USERPAGEHELP, Constants.USERPAGEHELPTARGET));
        }
        private void DisplayRapActiveDatesHelpPage()
        {
            Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString(Constants.ACTIVEDATESPAGEHELP, Constants.ACTIVEDATESPAGEHELPTARGET));
        }
        private void DisplayRapSummaryHelpPage()
        {
            Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString(Constants.SUMMARYPAGEHELP, Constants.SUMMARYPAGEHELPTARGET));
        }
        private void DisplaySdkActiveDateRangePageHelp()
        {
            Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString(Constants.ACTIVEDATERANGEPAGEHELP, Constants.ACTIVEDATERANGEPAGEHELPTARGET));
        }

        private void DisplaySdkConnectionTypePageHelp()
        {
            Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString(Constants.SDKCONNECTIONTYPEPAGEHELP, Constants.SDKCONNECTIONTYPEPAGEHELPTARGET));
        }

        private void DispalySdkProfileSummaryPageHelp()
        {
            Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString(Constants.SDKSUMMARYPAGEHELP, Constants.SDKSUMMARYPAGEHELPTARGET));
        }

        #endregion


        #region CloudStatus
        /// <summary>
        /// Set by LaunchBackGroundCloudWorker when polling must stop; the tick handler reads it
        /// right after that call to decide whether to turn the timer back on.
        /// </summary>
        private bool m_bCloudPollingStopped = false;
        /// <summary>
        /// Polls only while chkEnableCloud is checked; when it is unchecked the tick returns and
        /// the timer stays enabled. The timer is off for the length of the launch, so no further
        /// tick can run, even during the modal warning the launch may show. It is turned back on
        /// only if the launch did not stop polling.
        /// </summary>
        private void tmrCloudStatus_Tick(object sender, System.EventArgs e)
        {
            if (chkEnableCloud.CheckState == CheckState.Checked)
            {
                // Cleared before each launch, so a stop recorded on an earlier tick does not carry
                // over.
                m_bCloudPollingStopped = false;
                tmrCloudStatus.Enabled = false;
                LaunchBackGroundCloudWorker();
                if (!m_bCloudPollingStopped)
                {
                    tmrCloudStatus.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Reads the cloud status interval from HKLM and falls back to a default. Worked cases: a
        /// stored 500 returns 500; 359 or 10000 return 360, because the accepted range is 360 to
        /// 9999; a missing key leaves interval at 0 and returns 360; a missing value takes the
        /// GetValue default of 360; a value not stored as an integer makes the cast throw, and the
        /// catch returns 360.
        /// </summary>
        int GetIntervalFromRegistry()
        {
            try
            {
                int interval = 0;
                RegistryKey oKey = Registry.LocalMachine.OpenSubKey(Constants.RAMVREGISTRYPATH);
                if (oKey != null)
                {
                    interval = (int)oKey.GetValue(Constants.CloudStatusUpdateIntervalText, 360);
                }
                // default interval of 360 seconds is used if the registry key value is not between 360 and 10000 seconds.
                if (interval > 359 && interval < 10000)
                {
                    return interval;
                }
                // default interval of 360 seconds is used if the registry key value is not between 360 and 10000 seconds.
                else 
                {
                    return 360;
                }
            }
            // default interval of 360 seconds is used if the registry key value is not between 360 and 10000 seconds.
            catch
            {
                return 360;
            }
        }

        /// <summary>
        /// Called on each enabled tick, and starts bgworkerCloud only after a probe succeeds.
        /// Leaving the account list stops polling until the timer is enabled again, for example by
        /// StartCloudStatusTimer. A busy worker turns this tick into a no-op, so probes never
        /// overlap a running DoWork.
        /// </summary>
        private void LaunchBackGroundCloudWorker()
        {
            GetIsOSTPairedRegistryValue();
            if (m_eLists != Lists.AccountList)
            {
                m_bCloudPollingStopped = true;
                tmrCloudStatus.Enabled = false;
                return;
            }
            if (bgworkerCloud != null)
            {
                if (!bgworkerCloud.IsBusy)
                {
                    try
                    {
                        RPSCloud.CloudRestfulService.CloudConnectionStatus cloudConnectionStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.Undefine;
                        string str = string.Empty;
                        if (IsOSTPaired)
                        {
                            // In paired mode a failed ping skips only this tick; the timer stays
                            // on and the ping is retried on the next one.
                            WebBridgeServiceHandler webBridgeHandler = new WebBridgeServiceHandler();
                            bool connectionValue = webBridgeHandler.PingWebBridgeService();
                            if (connectionValue)
                            {
                                this.bgworkerCloud.RunWorkerAsync();
                            }
                        }
                        else
                        {
                            // The outcome comes back through the ref status, which starts as
                            // Undefine. Only Success starts the worker. CredentialsInvalid stops
                            // polling and warns, and does so once until polling is restarted. Any
                            // other status leaves the timer running, so the test repeats on the
                            // next tick.
                            cloudservice.TestCloudConnection(ref str, ref cloudConnectionStatus);
                            if (cloudConnectionStatus == RPSCloud.CloudRestfulService.CloudConnectionStatus.Success)
                            {
                                this.bgworkerCloud.RunWorkerAsync();
                            }
                            else if (cloudConnectionStatus == RPSCloud.CloudRestfulService.CloudConnectionStatus.CredentialsInvalid)
                            {
                                m_bCloudPollingStopped = true;
                                tmrCloudStatus.Enabled = false;
                                CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.CLOUDCARDTIMERROR, Constants.CLOUDCARDTIMERRORTARGET), m_oResourceManger.GetResourceString(Constants.WARNINGS, Constants.WARNINGSTARGET),
                                       System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions from the probe or from RunWorkerAsync end up here, after
                        // which the tick handler re-enables the timer unless
                        // m_bCloudPollingStopped was already set.
                        string res = e.Message;
                    }

                }
            }
        }
        #endregion

        #region Cloud Background worker task
        /// <summary>
        /// Runs on the worker thread. Network calls happen before the Invoke, so the UI thread is
        /// held only for the grid update. In paired mode the web bridge returns the panel summaries
        /// used to mark rows; in unpaired mode test panel registration must succeed before
        /// AtCloudPanel is called.
        /// </summary>
        private void bgworkerCloud_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            bool IsRegistered = false;
            bool IsConnected = false;
            // These three locals keep their initial values and are passed as they are to every
            // AtCloudPanel call below; cloudStatus likewise stays null.
            int firstVisibleRow = 0;
            try
            {
                if (m_eLists == Lists.AccountList)
                {
                    WebBridgeServiceHandler webBridgeHandler = null;
                    RPSCloud.CloudRestfulService.CloudConnectionStatus? cloudStatus = null;
                    GetIsOSTPairedRegistryValue();
                    DataView dvPanelData = null;

                    // The grid's DataSource is read and written only on the UI thread, so the
                    // grid work is marshalled with Invoke after the network calls have run on the
                    // DoWork thread, which waits for this delegate to finish.
                    bool bPaired = IsOSTPaired;
                    ValidateRegisterOSTResult objValidateRegisterOSTRes = null;
                    bool bTestPanelRegistered = false;
                    // bPaired is copied once, so the worker-thread branch and the UI-thread
                    // delegate follow the same mode even if IsOSTPaired is reloaded in between.
                    if (bPaired)
                    {
                        webBridgeHandler = new WebBridgeServiceHandler();
                        objValidateRegisterOSTRes = webBridgeHandler.ExecuteGetRegisterAndLoginOST();
                    }
                    else
                    {
                        try
                        {
                            // Sets the client ID before RegisterTestPanel is called with argument
                            // 0. If the call throws, bTestPanelRegistered stays false and the
                            // delegate makes no AtCloudPanel call.
                            cloudservice.ClientID = Constants.NASPPHONE;
                            string info;
                            cloudservice.RegisterTestPanel(0, out info);
                            bTestPanelRegistered = true;
                        }
                        catch (Exception ex)
                        {
                            var msg = ex.Message;
                        }
                    }
                    // Invoke blocks this worker thread until the delegate has finished on the
                    // thread that owns dgList.
                    dgList.Invoke(new MethodInvoker(delegate ()
                    {
                        // The DataSource is cast to DataView, so the grid must be bound to one
                        // when this runs.
                        dvPanelData = (DataView)dgList.DataSource;
                        if (bPaired)
                        {
                            // Code 0 takes the row-marking path; any other code goes to the error
                            // path below.
                            if (objValidateRegisterOSTRes.Code == 0)
                            {
                                //Make all of the grid rows as At Cloud by those internal guid received from the cloud information.
                                for (int i = 0; i < dvPanelData.Count; i++)
                                {
                                    // Every grid row is compared with every returned summary, so 3
                                    // rows and 2 summaries make 6 comparisons. Rows with no match
                                    // keep the cloud column values they already had.
                                    List<PanelSummay> listPanelSummary = objValidateRegisterOSTRes.PanelSummaryList;
                                    foreach (PanelSummay data in listPanelSummary)
                                    {
                                        // Each grid row index i is compared against every panel
                                        // summary returned by the cloud.
                                        if (dvPanelData[i][Constants.AccountTableInternalGuidColumn].Equals(new Guid(data.InternalID)))
                                        {
                                            // new Guid parses the cloud's InternalID string so it
                                            // can equal the Guid held in the internal GUID column.
                                            // A matched row gets the panel ID, the cloud status
                                            // flag and the lock state derived from IsSmartLock
                                            // together.
                                            dvPanelData[i][Constants.AccountTableCloudPanelIdColumn] = data.PanelID;
                                            dvPanelData[i][Constants.AccountTableCloudStatusColumn] = Constants.CLOUDSTATUSTRUE;
                                            dvPanelData[i][Constants.AccountTableCloudAccountStatusColumn] = GetPanelLockStatus(data.IsSmartLock);
                                        }
                                    }
                                }
                                // Receives the CIAM state list from the same response as the panel
                                // summaries.
                                AtCloudPanel(firstVisibleRow, IsRegistered, IsConnected, e, objValidateRegisterOSTRes.CIAMStateList, cloudStatus);
                                CResourceManger.GetInstance().GetResourceString(Constants.MAINCRUX, Constants.CLOUDLOGINSUCCESS);
                            }
                            else
                            {
                                // The numeric code is followed by SpaceConstant and the text from
                                // HandleErrorResponse, so code 5 gives "5", the separator, then
                                // that text.
                                string errMessage = webBridgeHandler.HandleErrorResponse(objValidateRegisterOSTRes.Code, objValidateRegisterOSTRes.ErrMessage);
                                // Whenever the paired call fails, the first status column header
                                // changes to the not-at-cloud resource text.
                                gdCloudStatus.Columns[0].HeaderText = m_oResourceManger.GetResourceString(Constants.MAINCRUX, Constants.NOTATCLOUD);
                                configureOSTStatus = new ConfigureOSTStatus();
                                configureOSTStatus.Code = objValidateRegisterOSTRes.Code.ToString() + Constants.SpaceConstant + errMessage;
                                
                                // When HrStatus is absent, only Code is set on configureOSTStatus
                                // and AtCloudPanel is not called.
                                if (objValidateRegisterOSTRes.HrStatus != null)
                                {
                                    configureOSTStatus.ErrorDescription = objValidateRegisterOSTRes.HrStatus.ErrorDescription;
                                    configureOSTStatus.TraceCorrelationId = objValidateRegisterOSTRes.HrStatus.TraceCorrelationId + CResourceManger.GetInstance().GetResourceString(Constants.MAINCRUX, Constants.FORSupport);

                                        // AtCloudPanel still runs on failure when the description
                                        // either lacks DefaultString and contains a space, or
                                        // contains DefaultString without being exactly equal to
                                        // it. A description identical to DefaultString, or a
                                        // single word that lacks it, skips the call.
                                        // ErrorDescription must be non-null here, because Contains
                                        // is called on it.
                                        if (((!objValidateRegisterOSTRes.HrStatus.ErrorDescription.Contains(Constants.DefaultString)) && (objValidateRegisterOSTRes.HrStatus.ErrorDescription.Contains(Constants.SpaceConstant))) || ((objValidateRegisterOSTRes.HrStatus.ErrorDescription.Contains(Constants.DefaultString)) && (objValidateRegisterOSTRes.HrStatus.ErrorDescription != Constants.DefaultString)))
                                      {
                                        AtCloudPanel(firstVisibleRow, IsRegistered, IsConnected, e, objValidateRegisterOSTRes.CIAMStateList, cloudStatus);
                                        // This return leaves only the anonymous delegate; DoWork
                                        // ends once Invoke returns.
                                        return;
                                       }
                                }
                                
                            }
                        }
                        else
                        {
                            m_oResourceManger.GetResourceString(Constants.MAINCRUX, Constants.CLOUDLOGINSUCCESS);
                            try
                            {
                                // Unpaired mode marks panels only when RegisterTestPanel succeeded
                                // on the worker thread, and it passes a null CIAM list.
                                if (bTestPanelRegistered)
                                {
                                    AtCloudPanel(firstVisibleRow, IsRegistered, IsConnected, e, null, cloudStatus);
                                    m_oResourceManger.GetResourceString(Constants.MAINCRUX, Constants.CLOUDLOGINSUCCESS);
                                }
                            }
                            catch (Exception ex)
                            {
                                var msg = ex.Message;
                            }
                        }
                    }));
                }
            }
            catch (Exception Ex)
            {
                // Any exception that reaches this point is caught, so DoWork never ends with an
                // error for bgworkerCloud to report.
                string msg = Ex.Message;
            }
        }
        #endregion

        /// <summary>
        /// Reports whether cloud credentials are available. Paired mode always counts as having
        /// them. Otherwise the operator's Cloud web service entry needs both a non-empty dealer ID
        /// and a non-empty password. No settings, no Cloud entry, or any exception gives false.
        /// </summary>
        private bool CheckForCloudCredentails()
        {
            bool creentailValue = false;
            try
            {
                if (IsOSTPaired)
                {
                    creentailValue = true;
                }
                else
                {
                    COperatorWSCredentialsSetting oSetting = COperatorWSCredentialsSetting.GetInstance(m_oLoggedOperator.GUID);

                    if (oSetting.Count != 0)
                    {
                        COperatorWSCredentialsData oOperatorCredentials = oSetting.GetServiceTypeData(WebserviceType.Cloud);
                        if (oOperatorCredentials != null)
                        {
                            if (!string.IsNullOrEmpty(oOperatorCredentials.WSDealerID) && !string.IsNullOrEmpty(oOperatorCredentials.WSPassword))
                            {
                                creentailValue = true;
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
            }
            return creentailValue;
        }

        /// <summary>
        /// Starts polling only when chkEnableCloud is checked. In unpaired mode cloudservice first
        /// gets CloudProtocolVersionOne, the NASPPHONE client ID and the details from
        /// GetCBSInformation. If any of that throws, the catch skips the timer lines and polling
        /// does not start. The timer is disabled before Interval is set, then enabled again with
        /// this.interval.
        /// </summary>
        private void StartCloudStatusTimer()
        {

            if (this.chkEnableCloud.CheckState == CheckState.Checked)
            {
                try
                {
                    if (!IsOSTPaired)
                    {
                        cloudservice.ProtocolVersion = Constants.CloudProtocolVersionOne;
                        cloudservice.ClientID = Constants.NASPPHONE;
                        cloudservice.GetOnlyCBSDetails(GetCBSInformation());
                        string returnMessage = string.Empty;
                    }
                    
                    tmrCloudStatus.Enabled = false;
                    tmrCloudStatus.Interval = this.interval;
                    tmrCloudStatus.Enabled = true;
                    tmrCloudStatus.Start();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Assembles connection details from four sources: the logged-in operator's Cloud web
        /// service credentials, the proxy setting (which is not per operator), the operator's proxy
        /// credentials and the web service URL row of the configuration table. Each source is
        /// optional; a missing one leaves its fields at the WSStateInfo defaults.
        /// </summary>
        private RPSCloud.WSStateInfo GetCBSInformation()
        {
            CCrypt encryptdecrypt = new CCrypt();
            RPSCloud.WSStateInfo objWSInfo = new RPSCloud.WSStateInfo();

            COperatorWSCredentialsSetting oSetting = COperatorWSCredentialsSetting.GetInstance(m_oLoggedOperator.GUID);
            if (oSetting.Count != 0)
            {
                COperatorWSCredentialsData oOperatorCredentials = oSetting.GetServiceTypeData(WebserviceType.Cloud);
                if (oOperatorCredentials != null)
                {
                    objWSInfo.WSDealerID = oOperatorCredentials.WSDealerID;
                    objWSInfo.WSPassword = oOperatorCredentials.WSPassword;
                    try
                    {
                        // Decryption is tried; if DecryptString throws, the catch falls back to
                        // the stored text.
                        objWSInfo.WSPassword = encryptdecrypt.DecryptString(oOperatorCredentials.WSPassword);
                    }
                    catch
                    {
                        objWSInfo.WSPassword = oOperatorCredentials.WSPassword;
                    }

                }
            }

            CProxySetting procSetting = CProxySetting.GetInstance();
            if (procSetting.Count != 0)
            {
                CProxyData oProxy = procSetting.GetData();
                if (oProxy != null)
                {
                    objWSInfo.ProxyURL = oProxy.URL;
                    // Port is passed on as text. UseProxy goes through Convert.ToBoolean, and an
                    // exception there is not caught in this method, so it reaches the caller;
                    // StartCloudStatusTimer catches it.
                    objWSInfo.ProxyPort = oProxy.Port.ToString();
                    objWSInfo.UseProxy = Convert.ToBoolean(oProxy.UseProxy);
                }
            }

            COperatorProxyCredentialsSetting oCrdSetting = COperatorProxyCredentialsSetting.GetInstance(m_oLoggedOperator.GUID);
            if (oCrdSetting.Count != 0)
            {
                COperatorProxyCredentialsData oCrd = oCrdSetting.GetDetails();
                if (oCrd != null)
                {
                    objWSInfo.ProxyUser = oCrd.User;
                    try
                    {
                        // The proxy password follows the same rule as the service password:
                        // decrypt, or keep the stored text if decryption throws.
                        objWSInfo.ProxyPassword = encryptdecrypt.DecryptString(oCrd.Password);
                    }
                    catch
                    {
                        objWSInfo.ProxyPassword = oCrd.Password;
                    }
                    objWSInfo.ProxyDomain = oCrd.Domain;
                    objWSInfo.UseDefaultCredentials = Convert.ToBoolean(oCrd.UseDefault);
                }
            }

            DataTable configTable = CDatabaseManager.GetInstance().GetDataTable(TableType.Configuration);
            if (configTable != null && configTable.Rows.Count > 0)
            {
                // The row is found by key column equal to WebServiceUrlConfigId. Only the first
                // match is used, and a DBNull value leaves WebServiceURL unset.
                DataRow[] rows = configTable.Select(Constants.ConfigurationTableKeyColumn + "=" + CConfigId.WebServiceUrlConfigId);
                if (rows != null && rows.Length > 0 && rows[0][Constants.ConfigurationTableValueColumn] != DBNull.Value)
                {
                    objWSInfo.WebServiceURL = rows[0][Constants.ConfigurationTableValueColumn].ToString();
                }
            }
            return objWSInfo;
        }
        #region Combobox Help 

        /// <summary>
        /// Each click on the list selector points its F1 help at the main page topic, looked up
        /// from resources at that moment.
        /// </summary>
        private void cmbLists_MouseClick(object sender, MouseEventArgs e)
        {
            m_oHelpProvider.SetHelpNavigator(cmbLists, HelpNavigator.Topic);
            m_oHelpProvider.SetHelpKeyword(cmbLists,
            m_oResourceManger.GetResourceString(Constants.MAINCRUXPAGE, Constants.MAINCRUXPAGETAGET));
        }
        #endregion

        #region Open Configuration Assistant
        private void oMIOpenConfigAssistant_Click(object sender, System.EventArgs e)
        {
            // The key is opened read-only; a missing registry path gives an unchecked status.
            RegistryKey oKey = Registry.LocalMachine.OpenSubKey(Constants.RAMVREGISTRYPATH);
            // Convert.ToBoolean reads a missing value (null) as false. ConfigAssistant writes this
            // same value name after the assistant closes, and here the value becomes the
            // assistant's ShowOnStartup option.
            bool CheckboxStatus = oKey != null && Convert.ToBoolean(oKey.GetValue(Constants.NoCloudConnection));
            ConfigAssistant(CheckboxStatus);
        }

        private void oMIOpenConfigAssistant_Select(object sender, System.EventArgs e)
        {
            // Selecting the menu item points the form's F1 help at the configuration assistant
            // topic.
            m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            m_oHelpProvider.SetHelpKeyword(this,
            m_oResourceManger.GetResourceString(Constants.CONFIGASSISTANTPAGE, Constants.CONFIGASSISTANTPAGETARGET));
        }
        #endregion

        #region Open Account Assistant
        /// <summary>
        /// The navigate flag is cleared first, so only a COMMANDDIALCHECKCONNECTION result leaves
        /// it true when Open runs. Both handled results reopen the selected account with
        /// CommandDialConnect; any other exit action does nothing further.
        /// </summary>
        private void oMIOpenAccountAssistant_Click(object sender, System.EventArgs e)
        {
            Globals.SetNavigateToConnectRegistory(false);
            ExitActions retResult = OpenAccountAssistant(SelectedKey);
            if (retResult == ExitActions.COMMANDDIALCONNECT)
            {
                this.Open(SelectedKey, Constants.CommandDialConnect);
            }
            else if (retResult == ExitActions.COMMANDDIALCHECKCONNECTION)
            {
                Globals.SetNavigateToConnectRegistory(true);
                this.Open(SelectedKey, Constants.CommandDialConnect);
            }
        }

        private void oMIOpenAccountAssistant_Select(object sender, System.EventArgs e)
        {
            // The resource section defaults to CommandDialConnect and becomes CLOUDICON on the
            // account and template lists; the target passed is CommandDialConnect either way.
            string targetValue = Constants.CommandDialConnect;

            if (m_eLists == Lists.AccountList || m_eLists == Lists.TemplateAccountList)
            {
                targetValue = Constants.CLOUDICON;
            }

            m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            m_oHelpProvider.SetHelpKeyword(this,
            m_oResourceManger.GetResourceString(targetValue, Constants.CommandDialConnect));
        }
        #endregion

        #region Account List

        #region SaveAsTemplate
        /// <summary>
        /// Copies the selected account into a new template. An account whose hardware revision is
        /// 77 or above and whose record GetRecord finds is refused: list index 0 or 3 shows
        /// MSG_UNPAIREDTEMPLATE formatted with the TEMPLATE or ARCHIVE resource, and any other
        /// index returns without a message. For example, revision 80 on index 0 shows the message,
        /// while revision 76 goes on to the template dialog.
        /// </summary>
        private void oMISaveTemplate_Click(object sender, System.EventArgs e)
        {
            // The check runs when the grid has rows or a key other than CommandDialConnect is
            // selected; with an empty grid and that default key, the handler goes straight to a
            // blank template.
            if (((DataView)dgList.DataSource).Table.Rows.Count != 0 || SelectedKey != Constants.CommandDialConnect)
            {
                try
                {
                    int accountHwType = 0;
                    // Reads the current row through the grid's BindingContext. A revision stored
                    // as DBNull makes Convert.ToInt32 throw, and the catch logs that exception.
                    DataRow row = ((DataRowView)dgList.BindingContext[dgList.DataSource, dgList.DataMember].Current).Row;
                    if (row != null)
                        accountHwType = Convert.ToInt32(row[Constants.AccountTableAccountHardwareRevisionColumn]);
                    if(accountHwType >= 77)
                    {
                    DataTable oTable = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.Account,
                                                             SelectedKey);
                    if ((oTable != null) && (oTable.Rows.Count > 0))
                    {
                        if (cmbLists.SelectedIndex == 0)
                        {

                            CMessageBox.Show(string.Format(Constants.MSG_UNPAIREDTEMPLATE, m_oResourceManger.GetResourceString(Constants.SAVETEMPLATE, Constants.SAVETEMPLATETARGET), m_oResourceManger.GetResourceString(Constants.TEMPLATE, Constants.TemplateTarget)), m_oResourceManger.GetResourceString(Constants.ERROR, Constants.ERRORTARGET),
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (cmbLists.SelectedIndex == 3)
                        {
                            CMessageBox.Show(string.Format(Constants.MSG_UNPAIREDTEMPLATE, m_oResourceManger.GetResourceString(Constants.SAVETEMPLATE, Constants.SAVETEMPLATETARGET), m_oResourceManger.GetResourceString(Constants.ARCHIVE, Constants.ARCHIVETARGET)), m_oResourceManger.GetResourceString(Constants.ERROR, Constants.ERRORTARGET),
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return;
                    }
                }
                }
                catch (Exception ex)
                {
                    // Logged exceptions do not stop the handler; template creation below still
                    // runs.
                    CLogFileManager.GetInstance().WriteExceptionLog(ex, Constants.MAINCRUXPAGE,
                                                                   Constants.SAVEASTEMPLATE);
                }
            }

            // m_oDataView starts from a blank account and is replaced by the selected record when
            // the same condition as above holds.
            m_oDataView = new CTemplateDataView(Constants.NEWTMP);
            m_oDataView.OperatorData = m_oLoggedOperator;
            m_oDataView.IsNewTemplate = true;
            m_oDataView.Data = CAccountData.Create();
            if (((DataView)dgList.DataSource).Table.Rows.Count != 0 || SelectedKey != Constants.CommandDialConnect)
            {
                object oSelectedKey = SelectedKey;
                // The copy is taken from oCurrentList before
                // RefreshList(Lists.TemplateAccountList) is called.
                m_oDataView.Data = oCurrentList.Select(oSelectedKey);
            }
            RefreshList(Lists.TemplateAccountList);

            CPanelTypeList oPanelTypeList = new CPanelTypeList();
            oPanelTypeList.AccountHeader = eAccountHeader.Template;

            // key stays CommandDialConnect unless the data changed, in which case oCurrentList.New
            // returns the new template's key.
            string key = Constants.CommandDialConnect;
            CTemplateDataView oTemplateDataView = new CTemplateDataView(Constants.NEWTMP);
            oTemplateDataView.OperatorData = m_oLoggedOperator;
            oTemplateDataView.ShowTemplateNewDialog(m_oDataView.Data);
            oTemplateDataView.AllowDataEdit = true;
            // The dialog's data replaces m_oDataView.Data before IsDataChanged is checked, so the
            // edited data is what New saves.
            m_oDataView.Data = oTemplateDataView.Data;
            oTemplateDataView.DisplaySaveAsTemplate();
            if (this.IsDataChanged())
            {
                key = oCurrentList.New(m_oDataView.Data);
                this.RefreshList();
            }
            // The selection afterwards is the new template, or the CommandDialConnect key when
            // nothing was saved; the two update calls then refresh toolbar state for that
            // selection.
            SelectRowByValue(key.ToString());
            UpdateRAPBuilderStatus();
            UpdateAccountAssistantMenuItemStatus();//Display template assistant button in toolstrip 



        }

        private void oMISaveTemplate_Select(object sender, System.EventArgs e)
        {
            m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            m_oHelpProvider.SetHelpKeyword(this,
            m_oResourceManger.GetResourceString(Constants.SAVEASNEWTEMPLATE, Constants.SAVEASNEWTEMPLATETARGET));
        }
        #endregion
        #endregion Account List

        #region Configuration Assistant

        /// <summary>
        /// Runs the configuration assistant with the current login and RPSManager settings. After
        /// it returns, the show-on-startup choice is stored under NoCloudConnection in HKLM and the
        /// system tab is refreshed. A failure in setup or in the assistant is wrapped as
        /// DBChangeFailedException and shown, and the cursor is reset on every exit path.
        /// </summary>
        public void ConfigAssistant(bool CheckboxStatus)
        {
            try
            {
                IRpsSystemDataRepository dialogSource = new RPSSystemConfiguration(m_oLoggedOperator.GUID);
                Cursor.Current = Cursors.WaitCursor;
                ConfigurationWizard wizColl = new ConfigurationWizard();
                OAuthInfo oAuthInfo = new OAuthInfo();
                // The OIDC client and login result come from static fields of CIAMLogin, so the
                // assistant receives the login the application already holds.
                oAuthInfo.OidcClient = CIAMLogin._oidcClient;
                oAuthInfo.LoginResult = CIAMLogin._objLoginResult;



                bool isPanelAreCIAMEnabled = RPSManager.GetInstance().CIAMEnabled;
                ConfigurationAssistantOptions configurationAssistantOptions = new ConfigurationAssistantOptions()
                {
                    ShowOnStartup = CheckboxStatus,
                    OAuthInfo = oAuthInfo,
                    RpsManagerSettings = new Ixdalin.AccountAssistant.MvvmAcctAssistant.Model.RpsManagerSettings(
                    isPanelAreCIAMEnabled,
                    RPSManager.GetInstance().ServicePortalOnboarded,
                    RPSManager.GetInstance().UseDeviceConnectionService,
                    RPSManager.GetInstance().AllowCBSAuthCloudPanelConnections,
                    new List<string>(),
                    new Guid(RPSManager.GetInstance().RPSIdentifier),
                    RPSManager.GetInstance().CustomerID,
                    RPSManager.GetInstance().DisableCiamlogin)
                };

                //Invoke the configuration assistant DLL
                ConfigurationWizardResult configWiz = wizColl.StartAssistant(configurationAssistantOptions, dialogSource);
                Cursor.Current = Cursors.Default;

                //Get the OpenConfigWizardOnApplicationStartup value on assistant close
                try
                {
                    // If StartAssistant returned null, reading this property throws; the message
                    // is shown and the method returns before the registry write and the refresh.
                    launchConfigurationAssistantOnStartup = configWiz.OpenWizardOnApplicationStartup;

                }
                catch (Exception ex)
                {
                    Cursor.Current = Cursors.Default;
                    CErrorLog.GetInstance().ShowMessage(ex);
                    return;
                }
                //Set the flag to HKey_Local_Machine
                RegistryKey registrykey = Registry.LocalMachine.OpenSubKey(Constants.RAMVREGISTRYPATH, true);
                // Opened writable under HKLM. If the key is absent the flag is not saved, and a
                // permission failure while opening it throws into the outer catch.
                if (registrykey != null)
                {
                    // oMIOpenConfigAssistant_Click reads this value back and passes it in as
                    // CheckboxStatus.
                    registrykey.SetValue(Constants.NoCloudConnection, launchConfigurationAssistantOnStartup);
                }

                //Refresh the form after closing the Config Assistant to show the cloud credentials value
                this.RefreshSystemtab();

            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                // This could be because database access failed.
                RAMV.ExceptionHandler.DBChangeFailedException ex2 = new ExceptionHandler.DBChangeFailedException(
                    m_oResourceManger.GetResourceString(Constants.ERROR, Constants.DATABASESELECTIONFAILED),
                    ex);
                CErrorLog.GetInstance().ShowMessage(ex2);
            }
        }
        #endregion

    }
}
