/*
 * Handles this form's cloud, certificate-profile, assistant and template menu commands, and polls
 * the cloud connection on a timer. StartCloudStatusTimer gives cloudservice its details from
 * GetCBSInformation, which merges stored credentials, proxy settings and the service URL, and then
 * sets the timer interval from the registry. On each tmrCloudStatus tick the timer is switched off
 * and LaunchBackGroundCloudWorker tests the connection; it starts bgworkerCloud only on success.
 * The shared flag m_bCloudPollingStopped tells the tick handler whether to switch the timer back
 * on. The registry key under SOFTWARE holds CloudMonitorTimer and LaunchConfigAppOnDemand, which
 * ConfigAssistant writes and the config assistant menu reads back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Forms;
using System.Xml.XPath;
using Bosch.AccountAssistant;
using Bosch.AccountAssistant.Model;
using Bosch.AccountAssistant.MvvmConfigAssistant.Model;
using Bosch.AccountAssistant.MvvmConfigAssistant.Roots;
using Bosch.CertMakerComponent.Api;
using Bosch.CertMakerComponent.Api.Enumerations;
using Bosch.CertMakerComponent.CustomControl;
using Bosch.CertMakerComponent.CustomControl.Help;
using Bosch.CertMakerComponent.CustomControl.Model;
using Bosch.Core;
using Bosch.RpsSystemData.Interfaces;
using Bosch.RpsSystemData.Interfaces.Interfaces;
using Microsoft.Win32;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RAMV.UTIL;
using RAMVMain;
using RalsaRa;
using RpsTLB;

namespace RAMV;

public partial class CCruxDialog : Form
{
    /// <summary>
    /// A paired state (IsOSTPaired) exports straight away. Otherwise the operator's stored
    /// credential rows decide whether to export or ask first, and the prompt's answer picks between
    /// system configuration and export.
    /// </summary>
    private void oMICloud_Click(object sender, EventArgs e)
    {
        // Rows are keyed by the logged operator's GUID. A null table skips the credential check
        // and goes straight to the prompt below.
        DataTable dataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.WSCredential, ConditionType.Key, m_oLoggedOperator.GUID);
        if (IsOSTPaired)
        {
            PerformToolBarClick(ToolBarItems.ExportSelection);
        }
        else if (dataTable != null)
        {
            // The filter text becomes "RoleID = 2". DataTable.Select returns an empty array when
            // nothing matches, so the Length test is what rejects a missing row.
            DataRow[] array = dataTable.Select("RoleID = " + 2);
            // Export goes ahead only with exactly one matching row whose AutoLogin and
            // WebserviceUsername are non-empty. A DBNull field converts to an empty string, so it
            // counts as missing. Two matching rows also fall through to the prompt.
            if (array != null && array.Length == 1 && !string.IsNullOrEmpty(array[0]["AutoLogin"].ToString()) && !string.IsNullOrEmpty(array[0]["WebserviceUsername"].ToString()))
            {
                PerformToolBarClick(ToolBarItems.ExportSelection);
                return;
            }
            CBSMessage cBSMessage = new CBSMessage();
            // Only OK and Cancel are acted on; any other result returns without opening anything.
            switch (cBSMessage.ShowDialog())
            {
                case DialogResult.OK:
                    ShowSystemConfiguration(true, false, true);
                    break;
                case DialogResult.Cancel:
                    PerformToolBarClick(ToolBarItems.ExportSelection);
                    break;
            }
        }
        else
        {
            // The same prompt as above, shown when no credential table came back.
            CBSMessage cBSMessage = new CBSMessage();
            switch (cBSMessage.ShowDialog())
            {
                case DialogResult.OK:
                    ShowSystemConfiguration(true, false, true);
                    break;
                case DialogResult.Cancel:
                    PerformToolBarClick(ToolBarItems.ExportSelection);
                    break;
            }
        }
    }

    private void oMIAdvancedSetting_Click(object sender, EventArgs e)
    {
        new AdvancedSettingsMain(selectedTabPage: false).ShowDialog();
    }

    /// <summary>
    /// Shows the remote-profile wizard modally for the selected row. It reuses one builder held on
    /// CMain and passes manager settings read from the RPSManager singleton. On failure it shows
    /// the innermost exception's message, and the finally block always restores the cursor.
    /// </summary>
    public void BuildRemoteProfile()
    {
        Cursor = Cursors.WaitCursor;
        WizardWindow wizardWindow = null;
        try
        {
            // Each wizard page gets a callback that opens its own help topic through the Display
            // methods below.
            RapContextHelp contextHelp = new RapContextHelp
            {
                ProfileTypeSelectionPageHelp = DisplayProfileTypeSelectionPageHelp,
                RscConnectionTypePageHelp = DisplayRapConnectionsHelpPage,
                RscRemoteAccessPageHelp = DisplayRapUsersHelpPage,
                RscActiveDateRangePageHelp = DisplayRapActiveDatesHelpPage,
                RscProfileSummaryPageHelp = DisplayRapSummaryHelpPage,
                SdkActiveDateRangePageHelp = DisplaySdkActiveDateRangePageHelp,
                SdkConnectionTypePageHelp = DisplaySdkConnectionTypePageHelp,
                SdkProfileSummaryPageHelp = DispalySdkProfileSummaryPageHelp
            };
            // The builder lives in a static on CMain, so it is created once and reused by later
            // calls. Its template path is CertHostName followed by the templates folder value.
            if (CMain.certBuilder == null)
            {
                CMain.certBuilder = new Builder(PanelSystems.Standard, CGlobalSettings.GetServerDBConnectString(), CMain.CertHostName + CGlobalSettings.GetFolderValue(FolderType.Templates));
            }
            if (CMain.certBuilder != null)
            {
                // new Guid throws on an identifier that is not in GUID form. That exception, like
                // one from the wizard, ends up in the catch below.
                RpsManagerSettings rpsManagerSettings = new RpsManagerSettings(RPSManager.GetInstance().CIAMEnabled, RPSManager.GetInstance().ServicePortalOnboarded, RPSManager.GetInstance().UseDeviceConnectionService, RPSManager.GetInstance().AllowCBSAuthCloudPanelConnections, new List<string>(), new Guid(RPSManager.GetInstance().RPSIdentifier), RPSManager.GetInstance().CustomerID, RPSManager.GetInstance().DisableCiamlogin);
                // SelectedKey must also parse as a GUID, or the wizard is never created.
                wizardWindow = new WizardWindow(CMain.certBuilder, new Guid(SelectedKey), CMain.CertificateType, Mode2ConnectionUsers.SdkUsers, rpsManagerSettings, contextHelp);
                wizardWindow.ShowDialog();
            }
        }
        catch (Exception ex)
        {
            if (wizardWindow != null)
            {
                wizardWindow.Close();
            }
            // Walks to the innermost exception. For example, a wrapper around a FormatException
            // shows the FormatException's text.
            for (; ex.InnerException != null; ex = ex.InnerException)
            {
            }
            CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString("strErrorTitle", "5598"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // Resets DialogResult to None, so a modal CCruxDialog stays open after the error.
            DialogResult = DialogResult.None;
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    private void oMIBuildRSCCertificate_Click(object sender, EventArgs e)
    {
        BuildRemoteProfile();
    }

    /// <summary>
    /// Each of these help methods opens the form's help file, taken from
    /// m_oHelpProvider.HelpNamespace, at a keyword that the resource manager looks up.
    /// </summary>
    private void DisplayProfileTypeSelectionPageHelp()
    {
        Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString("Help_SelectRSCProfileDialog", "32973"));
    }

    private void DisplayRapConnectionsHelpPage()
    {
        Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString("Help_RapConnectionsDialog", "32970"));
    }

    private void DisplayRapUsersHelpPage()
    {
        Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString("Help_RapRemoteAccessUserDialog", "32971"));
    }

    private void DisplayRapActiveDatesHelpPage()
    {
        Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString("Help_RapActiveDatesDialog", "32968"));
    }

    private void DisplayRapSummaryHelpPage()
    {
        Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString("Help_RapProfileSummaryDialog", "32972"));
    }

    private void DisplaySdkActiveDateRangePageHelp()
    {
        Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString("Help_SelectDateDialog", "32974"));
    }

    private void DisplaySdkConnectionTypePageHelp()
    {
        Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString("Help_SdkConnectionsDialog", "32976"));
    }

    private void DispalySdkProfileSummaryPageHelp()
    {
        Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString("Help_SdkProfileSummaryDialog", "32977"));
    }

    /// <summary>
    /// LaunchBackGroundCloudWorker sets this to true when polling must end: when the list is not
    /// panel accounts, or when the password has expired. The tick handler reads it after that call
    /// returns.
    /// </summary>
    private bool m_bCloudPollingStopped;

    /// <summary>
    /// When the checkbox is not checked, a tick does nothing and the timer keeps running.
    /// </summary>
    private void tmrCloudStatus_Tick(object sender, EventArgs e)
    {
        if (chkEnableCloud.CheckState == CheckState.Checked)
        {
            // The timer is off while the connection test and any message box run, so a tick cannot
            // re-enter this handler. It is switched back on afterwards unless the check stopped polling.
            m_bCloudPollingStopped = false;
            tmrCloudStatus.Enabled = false;
            LaunchBackGroundCloudWorker();
            tmrCloudStatus.Enabled = !m_bCloudPollingStopped;
        }
    }

    /// <summary>
    /// Returns the poll period in seconds from the CloudMonitorTimer value. Only 360 through 9999
    /// are accepted; anything else gives 360. For example, 500 gives 500 and 120 gives 360. A
    /// missing key leaves 0, which also gives 360.
    /// </summary>
    private int GetIntervalFromRegistry()
    {
        try
        {
            int result = 0;
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + CGlobalSettings.APPLICATIONREGKEY);
            if (registryKey != null)
            {
                // A missing value yields the 360 default. The cast needs a DWORD, so a string
                // value throws and the catch returns 360.
                result = (int)registryKey.GetValue("CloudMonitorTimer", 360);
            }
            if (result > 359 && result < 10000)
            {
                return result;
            }
            return 360;
        }
        catch
        {
            return 360;
        }
    }

    /// <summary>
    /// The cloud poll interval for tmrCloudStatus in milliseconds; the registry value is in seconds.
    /// </summary>
    private int interval
    {
        // Read again on each access, so a registry change takes effect the next time
        // StartCloudStatusTimer sets Interval. For example, 500 seconds becomes 500000 ms.
        get { return GetIntervalFromRegistry() * 1000; }
    }

    /// <summary>
    /// Refreshes the paired state first. Leaving the panel account list stops polling. If the
    /// worker is busy, this tick is skipped. Other connection statuses leave polling on, so the
    /// test is repeated on the next tick.
    /// </summary>
    private void LaunchBackGroundCloudWorker()
    {
        GetIsOSTPairedRegistryValue();
        if (m_eLists != Lists.PanelAccountList)
        {
            m_bCloudPollingStopped = true;
            tmrCloudStatus.Enabled = false;
        }
        else if (bgworkerCloud != null && !bgworkerCloud.IsBusy)
        {
            try
            {
                // Starts at a status that is neither Connected nor PasswordExpired, so if
                // TestCloudConnection leaves it unchanged, nothing is started or stopped.
                RPSCloud.CloudRestfulService.CloudConnectionStatus cloudStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.ArgumentIssues;
                string UserDetails = string.Empty;
                if (IsOSTPaired)
                {
                    // A paired installation only checks that the web bridge answers, and runs the
                    // worker if it does.
                    if (new WebBridgeServiceHandler().PingWebBridgeService())
                    {
                        bgworkerCloud.RunWorkerAsync();
                    }
                }
                else
                {
                    cloudservice.TestCloudConnection(ref UserDetails, ref cloudStatus);
                    if (cloudStatus == RPSCloud.CloudRestfulService.CloudConnectionStatus.Connected)
                    {
                        bgworkerCloud.RunWorkerAsync();
                    }
                    else if (cloudStatus == RPSCloud.CloudRestfulService.CloudConnectionStatus.PasswordExpired)
                    {
                        // The flag is set before the modal box, so the tick handler keeps the
                        // timer off once the box is closed.
                        m_bCloudPollingStopped = true;
                        tmrCloudStatus.Enabled = false;
                        CMessageBox.Show(m_oResourceManger.GetResourceString("CloudStatus_PasswordExpired", "CLD00201"), m_oResourceManger.GetResourceString("CloudStatus_Heading_UserName_PasswordExpired", "33285"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the ping or the test are dropped here. The flag stays false, so
                // the tick handler switches polling back on.
                string message = ex.Message;
            }
        }
    }

    /// <summary>
    /// Runs on the worker thread and acts only while the panel account list is shown. Any exception
    /// is caught and dropped.
    /// </summary>
    private void bgworkerCloud_DoWork(object sender, DoWorkEventArgs e)
    {
        bool IsRegistered = false;
        bool IsConnected = false;
        int firstVisibleRow = 0;
        try
        {
            if (m_eLists == Lists.PanelAccountList)
            {
                WebBridgeServiceHandler webBridgeHandler = null;
                RPSCloud.CloudRestfulService.CloudConnectionStatus? cloudStatus = null;
                GetIsOSTPairedRegistryValue();
                DataView dvPanelData = null;
                // BeginInvoke queues the delegate to the UI thread, because the DataGrid may only
                // be read there. It does not wait, so DoWork can return before the delegate has
                // run.
                dgList.BeginInvoke(new MethodInvoker(delegate
                {
                    // A non-null DataSource is cast to DataView, and any other type throws inside
                    // the delegate.
                    dvPanelData = ((dgList.DataSource != null) ? ((DataView)dgList.DataSource) : null);
                    if (dgList.CurrentRowIndex >= 0)
                    {
                        _ = (int)dgList[dgList.CurrentRowIndex, 0];
                    }
                    firstVisibleRow = dgList.FirstVisibleRow;
                }));
            }
        }
        catch (Exception ex)
        {
            string message = ex.Message;
        }
    }

    /// <summary>
    /// Returns true when paired. Otherwise it returns true only when the operator has a CBS
    /// credential entry with a non-empty dealer ID and password. Any exception leaves the result
    /// false.
    /// </summary>
    private bool CheckForCloudCredentails()
    {
        bool result = false;
        try
        {
            if (IsOSTPaired)
            {
                result = true;
            }
            else
            {
                COperatorWSCredentialsSetting instance = COperatorWSCredentialsSetting.GetInstance(m_oLoggedOperator.GUID);
                if (instance.Count != 0)
                {
                    COperatorWSCredentialsData serviceTypeData = instance.GetServiceTypeData(WebserviceType.CBS);
                    if (serviceTypeData != null && !string.IsNullOrEmpty(serviceTypeData.WSDealerID) && !string.IsNullOrEmpty(serviceTypeData.WSPassword))
                    {
                        result = true;
                    }
                }
            }
        }
        catch (Exception)
        {
        }
        return result;
    }

    /// <summary>
    /// Acts only while cloud monitoring is checked. For an unpaired installation, cloudservice is
    /// given its protocol version, client ID and CBS details before the timer runs. An exception
    /// skips the remaining steps.
    /// </summary>
    private void StartCloudStatusTimer()
    {
        if (chkEnableCloud.CheckState == CheckState.Checked)
        {
            try
            {
                if (!IsOSTPaired)
                {
                    cloudservice.ProtocolVersion = CMain.GetProtocolVersion();
                    cloudservice.ClientID = "RPS";
                    cloudservice.GetOnlyCBSDetails(GetCBSInformation());
                    _ = string.Empty;
                }
                // Switching the timer off, setting Interval and switching it back on resets the
                // countdown, so the first tick comes one full interval after this call.
                tmrCloudStatus.Enabled = false;
                tmrCloudStatus.Interval = interval;
                tmrCloudStatus.Enabled = true;
                tmrCloudStatus.Start();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Builds the connection details from four sources in turn: CBS credentials, global proxy
    /// settings, the operator's proxy credentials, and the WebServices table. Each part is filled
    /// only when its data exists; otherwise its fields keep their defaults.
    /// </summary>
    private RPSCloud.WSStateInfo GetCBSInformation()
    {
        CCrypt cCrypt = new CCrypt();
        RPSCloud.WSStateInfo result = new RPSCloud.WSStateInfo();
        COperatorWSCredentialsSetting instance = COperatorWSCredentialsSetting.GetInstance(m_oLoggedOperator.GUID);
        if (instance.Count != 0)
        {
            COperatorWSCredentialsData serviceTypeData = instance.GetServiceTypeData(WebserviceType.CBS);
            if (serviceTypeData != null)
            {
                result.WSDealerID = serviceTypeData.WSDealerID;
                result.WSPassword = serviceTypeData.WSPassword;
                try
                {
                    // If decryption throws, the stored text is used unchanged. The proxy password
                    // below follows the same rule.
                    result.WSPassword = cCrypt.DecryptString(serviceTypeData.WSPassword);
                }
                catch
                {
                    result.WSPassword = serviceTypeData.WSPassword;
                }
            }
        }
        CProxySetting instance2 = CProxySetting.GetInstance();
        if (instance2.Count != 0)
        {
            CProxyData data = instance2.GetData();
            if (data != null)
            {
                result.ProxyURL = data.URL;
                // Convert.ToBoolean accepts bools, numbers (non-zero is true) and "True"/"False"
                // strings.
                result.ProxyPort = data.Port.ToString();
                result.UseProxy = Convert.ToBoolean(data.UseProxy);
            }
        }
        COperatorProxyCredentialsSetting instance3 = COperatorProxyCredentialsSetting.GetInstance(m_oLoggedOperator.GUID);
        if (instance3.Count != 0)
        {
            COperatorProxyCredentialsData details = instance3.GetDetails();
            if (details != null)
            {
                result.ProxyUser = details.User;
                try
                {
                    result.ProxyPassword = cCrypt.DecryptString(details.Password);
                }
                catch
                {
                    result.ProxyPassword = details.Password;
                }
                result.ProxyDomain = details.Domain;
                result.UseDefaultCredentials = Convert.ToBoolean(details.UseDefault);
            }
        }
        DataTable dataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.WebServices);
        if (dataTable != null && dataTable.Rows.Count > 0)
        {
            // The filter text becomes "WsType = 2". Only the first matching row is used, and only
            // if its ServiceURL is not DBNull.
            DataRow[] array = dataTable.Select("WsType = " + 2);
            if (array != null && array.Length != 0 && array[0]["ServiceURL"] != DBNull.Value)
            {
                result.WebServiceURL = array[0]["ServiceURL"].ToString();
            }
        }
        return result;
    }

    private void cmbLists_MouseClick(object sender, MouseEventArgs e)
    {
        // Points F1 help on the list combo at the account topic.
        m_oHelpProvider.SetHelpNavigator(cmbLists, HelpNavigator.Topic);
        m_oHelpProvider.SetHelpKeyword(cmbLists, m_oResourceManger.GetResourceString("Help_Account", "20506"));
    }

    private void oMIOpenConfigAssistant_Click(object sender, EventArgs e)
    {
        // A missing key or LaunchConfigAppOnDemand value gives false.
        RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + CGlobalSettings.APPLICATIONREGKEY);
        bool launchConfigurationAssistantOnStartup = registryKey != null && Convert.ToBoolean(registryKey.GetValue("LaunchConfigAppOnDemand"));
        // The stored flag becomes the assistant's ShowOnStartup option, and ConfigAssistant writes
        // the user's new choice back to the same value.
        ConfigAssistant(launchConfigurationAssistantOnStartup);
    }

    private void oMIOpenConfigAssistant_Select(object sender, EventArgs e)
    {
        m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
        m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString("16494", "37558"));
    }

    /// <summary>
    /// The connect-navigation flag is cleared first, so only the SelectedAccount exit opens the
    /// account with it set. EditAccount opens the account normally, and any other exit opens
    /// nothing.
    /// </summary>
    private void oMIOpenAccountAssistant_Click(object sender, EventArgs e)
    {
        Globals.SetNavigateToConnectRegistory(false);
        Ixdalin.AccountAssistant.Model.ExitActions exitActions = OpenAccountAssistant(SelectedKey);
        if (exitActions == Ixdalin.AccountAssistant.Model.ExitActions.EditAccount)
        {
            Open(SelectedKey, "Account");
        }
        else if (exitActions == Ixdalin.AccountAssistant.Model.ExitActions.SelectedAccount)
        {
            Globals.SetNavigateToConnectRegistory(true);
            Open(SelectedKey, "Account");
        }
    }

    private void oMIOpenAccountAssistant_Select(object sender, EventArgs e)
    {
        string topic = "Account";
        // Both account lists use the new-account help topic; every other list uses the generic
        // account topic.
        if (m_eLists == Lists.PanelAccountList || m_eLists == Lists.TemplateAccountList)
        {
            topic = "Help_New_Account";
        }
        m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
        m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(topic, "Account"));
    }

    private void oMISaveTemplate_Click(object sender, EventArgs e)
    {
        // The check is skipped only when the grid is empty and the key is "RAPTemplate".
        if (((DataView)dgList.DataSource).Table.Rows.Count != 0 || SelectedKey != "RAPTemplate")
        {
            try
            {
                int num = 0;
                // The current row comes from the grid's currency manager for its data source and
                // member.
                DataRow dataRow = ((DataRowView)dgList.BindingContext[dgList.DataSource, dgList.DataMember].Current).Row;
                if (dataRow != null)
                {
                    num = Convert.ToInt32(dataRow["AccountTypeID"]);
                }
                // At 77 or above, the account's panel mappings are checked, and any mapping blocks
                // the save.
                if (num >= 77)
                {
                    DataTable dataTable = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.AccountPanelMapping, SelectedKey);
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        // Index 0 and index 3 each show their own message. Any other index returns
                        // silently, and the template is not saved.
                        if (cmbLists.SelectedIndex == 0)
                        {
                            CMessageBox.Show(string.Format(m_oResourceManger.GetResourceString("Error_RAPCopyTemplateValidation", "14392"), m_oResourceManger.GetResourceString("PanelType_Template", "33464"), m_oResourceManger.GetResourceString("PanelType_Account", "20540")), m_oResourceManger.GetResourceString("RAPErrorTitle", "27279"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (cmbLists.SelectedIndex == 3)
                        {
                            CMessageBox.Show(string.Format(m_oResourceManger.GetResourceString("Error_RAPCopyTemplateValidation", "14392"), m_oResourceManger.GetResourceString("PanelType_Template", "33464"), m_oResourceManger.GetResourceString("PanelType_RAPTemplate", "37321")), m_oResourceManger.GetResourceString("RAPErrorTitle", "27279"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed check is logged, and creating the template goes ahead.
                CLogFileManager.GetInstance().WriteExceptionLog(ex, "CCruxDialog.cs", "LoadRAPTemplatePanelData");
            }
        }
        m_oDataView = new CTemplateDataView("TemplateDataView");
        m_oDataView.OperatorData = m_oLoggedOperator;
        m_oDataView.IsNewTemplate = true;
        // Starts from an empty account, which is replaced by the selected record under the same
        // condition as the check above.
        m_oDataView.Data = CAccountData.Create();
        string text = default(string);
        if (((DataView)dgList.DataSource).Table.Rows.Count != 0 || SelectedKey != "RAPTemplate")
        {
            m_oDataView.Data = oCurrentList.Select(SelectedKey);
        }
        // The selection is read before the list switches to templates.
        RefreshList(Lists.TemplateAccountList);
        CPanelTypeList cPanelTypeList = new CPanelTypeList();
        cPanelTypeList.AccountHeader = eAccountHeader.Template;
        // The row to select afterwards. It stays "RAPTemplate" unless a new record is created, in
        // which case it becomes the key that New returns.
        text = "RAPTemplate";
        CTemplateDataView cTemplateDataView = new CTemplateDataView("TemplateDataView");
        cTemplateDataView.OperatorData = m_oLoggedOperator;
        cTemplateDataView.ShowTemplateNewDialog(m_oDataView.Data);
        cTemplateDataView.AllowDataEdit = true;
        // The second view runs the dialogs, and its Data is copied back so that New stores the
        // edited account.
        m_oDataView.Data = cTemplateDataView.Data;
        cTemplateDataView.DisplaySaveAsTemplate();
        if (IsDataChanged())
        {
            text = oCurrentList.New(m_oDataView.Data);
            RefreshList();
        }
        SelectRowByValue(text);
        UpdateRAPBuilderStatus();
        UpdateAccountAssistantMenuItemStatus();
    }

    private void oMISaveTemplate_Select(object sender, EventArgs e)
    {
        m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
        m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString("Help_New_Template", "36565"));
    }

    /// <summary>
    /// Runs the configuration assistant against a system data repository for the logged operator,
    /// using sign-in state from CIAMLogin's statics. The wizard's show-on-startup choice is saved
    /// to the field and the registry, and then the system tab is refreshed.
    /// </summary>
    public void ConfigAssistant(bool CheckboxStatus)
    {
        try
        {
            IRpsSystemDataRepository BoschRpsSystemDataRegistry = new RPSSystemConfiguration(m_oLoggedOperator.GUID);
            Cursor.Current = Cursors.WaitCursor;
            ConfigurationWizard configurationWizard = new ConfigurationWizard();
            RpsConfigurationServices.OAuthInfo oAuthInfo = new RpsConfigurationServices.OAuthInfo();
            oAuthInfo.OidcClient = CIAMLogin._oidcClient;
            oAuthInfo.LoginResult = CIAMLogin._objLoginResult;
            bool cIAMEnabled = RPSManager.GetInstance().CIAMEnabled;
            bool allowCBSAuthCloudPanelConnections = RPSManager.GetInstance().AllowCBSAuthCloudPanelConnections;
            _ = RPSManager.GetInstance().ServicePortalOnboarded;
            ConfigurationAssistantOptions options = new ConfigurationAssistantOptions();
            options.ShowOnStartup = CheckboxStatus;
            options.OAuthInfo = oAuthInfo;
            bool serviceportalonboarded = RPSManager.GetInstance().ServicePortalOnboarded;
            // new Guid throws on an identifier that is not in GUID form. That exception is caught
            // and reported by the outer catch.
            options.RpsManagerSettings = new Bosch.AccountAssistant.MvvmAcctAssistant.Model.RpsManagerSettings(cIAMEnabled, serviceportalonboarded, RPSManager.GetInstance().UseDeviceConnectionService, allowCBSAuthCloudPanelConnections, new List<string>(), new Guid(RPSManager.GetInstance().RPSIdentifier), RPSManager.GetInstance().CustomerID, RPSManager.GetInstance().DisableCiamlogin);
            ConfigurationWizardResult configurationWizardResult = configurationWizard.StartAssistant(options, BoschRpsSystemDataRegistry);
            Cursor.Current = Cursors.Default;
            try
            {
                // If conversion fails, the error is shown and the method returns before the
                // registry write and the refresh.
                launchConfigurationAssistantOnStartup = Convert.ToBoolean(configurationWizardResult.OpenWizardOnApplicationStartup);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                CErrorLog.GetInstance().ShowMessage(ex);
                return;
            }
            // The key is opened writable only here. If it is missing, the value is not saved, but
            // the system tab is still refreshed.
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + CGlobalSettings.APPLICATIONREGKEY, writable: true);
            if (registryKey != null)
            {
                registryKey.SetValue("LaunchConfigAppOnDemand", launchConfigurationAssistantOnStartup);
            }
            RefreshSystemtab();
        }
        catch (Exception ex2)
        {
            Cursor.Current = Cursors.Default;
            // Any other failure is wrapped with the configuration error title before it is shown.
            DBChangeFailedException dbChangeFailedException = new DBChangeFailedException(m_oResourceManger.GetResourceString("ErrorConfigTitle", "45250"), ex2);
            CErrorLog.GetInstance().ShowMessage(dbChangeFailedException);
        }
    }
}
