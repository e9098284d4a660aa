/*
 * Refreshes the panel's cloud registration and licence state in this dialog through two routes:
 * the cloud REST service, and a local web bridge service that is used when the panel is paired.
 * CalculateStatus and UpdatePanelCloudStatus build a CloudRestfulService from GetCBSInformation,
 * test connectivity, and then read or change the panel's registration. GetCBSOnlineCloudStatus
 * asks the web bridge instead, and its result tells the caller whether to fall back to the legacy
 * REST route. All three write the same AccountPanelMappingData fields (IsConnected, IsRegistered,
 * LicenseExpire, RSCToken) and the status labels, and they enable or disable the Refresh, Register
 * and mobile buttons.
 */
using System;
using System.Windows.Forms;

using RPSCloud;
using RPSCloud.Exceptions;
using RAMV.UTIL;
using RAMV.DataStorage;
using RAMV.CConfigurationService;
using System.Globalization;
using RAMV.DataBaseManager;
using RPS.Singleton;
using System.Threading.Tasks;
using System.Management;
using Bosch.RpsSystemData.Interfaces;
using ConfigurationSettings;
using RalsaRa.ConstantValues;
using RPSCloud.JSONObjects;
using static RPSCloud.WebProxyTest;
using RalsaRa.ServiceHandlers;
using RalsaRa;
using System.Drawing.Imaging;
using CefSharp;
using static RPSCloud.CloudRestfulService;
using RPSCloud.Enums;

namespace RAMV
{
  public partial class CPanelDataView : CBaseDataViewDialog
  {
    /// <summary>
    /// Returns the autoRenew flag of the panel's first service state, and on the way refreshes
    /// IsConnected, IsRegistered and LicenseExpire. An empty product ID, a failed internet test or
    /// a null panel detail each leave the mapping untouched and return false.
    /// </summary>
    private async Task<bool> CalculateStatus()
    {
      bool CBS_Platform = false;
      // Check if input is valid
      if (!String.IsNullOrEmpty(this.txtPanelProductID.Text.Trim()))
      {
        RPSCloud.CloudRestfulService cloudservice = new RPSCloud.CloudRestfulService();
        cloudservice.ProtocolVersion = RalsaRa.ConstantValues.CloudConstants.CBS_PROTOCOL_VERSION;
        cloudservice.ClientID = RalsaRa.ConstantValues.CloudConstants.CLIENT_ID_VALUE;
        cloudservice.GetOnlyCBSDetails(this.GetCBSInformation());
        string errmessage = string.Empty;
        // The preset is written into the shared status field. GettestinternetConnection overwrites
        // it by reference, so the check below sees the outcome of the test.
        status = CloudConnectionStatus.Status_Unableto_Connect_Internet;

        // Task.Run moves the blocking network test off the UI thread. The awaited task has
        // finished before status is read.
        await Task.Run(() => { cloudservice.GettestinternetConnection(ref errmessage, ref this.status); });//Test internet connection with OST
        if (status == CloudConnectionStatus.Success)
        {
          RPSCloud.JSONObjects.JSONPanelDetail paneldetail = null;
          // Detecting Connected Service start
          await Task.Run(() => { paneldetail = cloudservice.GetJSONPanel(); });
          if (paneldetail != null)
          {
            // Only element 0 is consulted. A null or empty serviceStates array leaves the result
            // false even when the rest of the detail is applied.
            if(paneldetail.serviceStates != null && paneldetail.serviceStates.Length > 0)
              CBS_Platform = Convert.ToBoolean(paneldetail.serviceStates[0].autoRenew);

            m_oPanelData.AccountPanelMappingData.IsConnected = Convert.ToBoolean(paneldetail.connected);
            m_oPanelData.AccountPanelMappingData.IsRegistered = Convert.ToBoolean(paneldetail.hasValidLicense);
            CultureInfo culture = CultureInfo.InvariantCulture;
            if (!string.IsNullOrEmpty(paneldetail.expirationDate))
            {
              string formatString = "yyyy-MM-dd";
              // The exact format and the invariant culture make a value such as year-month-day in
              // four-two-two digits parse to midnight of that day. Text in any other shape throws
              // FormatException, and this method does not catch it.
              DateTime date = DateTime.ParseExact(paneldetail.expirationDate, formatString, culture);
              this.m_oPanelData.AccountPanelMappingData.LicenseExpire = date;
            }
            else
            {
              // A missing expiration clears LicenseExpire to null and shows the not-applicable
              // text, so that a stale date is not shown.
              this.lblLicExpireDatevalue.Text = RAMVConstants.CNotApplicable;
              this.m_oPanelData.AccountPanelMappingData.LicenseExpire = null;
            }
          }
          paneldetail = null;
        }
      }
      return CBS_Platform;
    }

    /// <summary>
    /// Registers or unregisters the panel with the cloud and then shows the resulting connection
    /// and licence state. The method is async void, so every failure after the early guard has to
    /// be handled by the catch blocks here. The finally block restores the cursor and the buttons
    /// on every exit path inside the try, including the early returns.
    /// </summary>
    private async void UpdatePanelCloudStatus()
    {
      // This guard returns before any button is disabled or the cursor is changed, so there is
      // nothing to restore.
      if (!RPSCloud.CloudRestfulService.AllowCBSAuthCloudPanelConnections)
      {
        RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceStringKeys.OST_NOT_CONNECTED_KEY, ResourceStringKeys.OST_NOT_CONNECTED_TEXT), RAMVConstants.CProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      // A stored token belongs to the stored panel ID. When the product ID in the text box
      // differs, the token is cleared so the mobile button is not left offering Unregister for
      // the wrong panel.
      if (!string.IsNullOrEmpty(this.m_oPanelData.AccountPanelMappingData.PanelID) && this.m_oPanelData.AccountPanelMappingData.PanelID != this.txtPanelProductID.Text)
      {
        this.m_oPanelData.AccountPanelMappingData.RSCToken = string.Empty;
      }
      // These buttons stay disabled for the whole operation. The finally block re-enables Refresh
      // and Register and hands the mobile button's text to ToggleRegisterButtonText.
      btnRefresh.Enabled = false;
      btnRegister.Enabled = false;
      btnMobileRegister.Enabled = false;
      this.Cursor = Cursors.WaitCursor;
      
      // Selects which closing message is shown: the registered one when true, the unregistered one
      // when false. It is changed only in the branches that call RegisterCloudService.
      bool isregistered = true;

      try
      {
        // A panel name equal to the not-applicable marker stops the operation. Because the return
        // is inside the try, the finally still runs.
        if (this.txtPanelName.Text == RAMVConstants.CNotApplicable)
        {
          RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceStringKeys.REGISTER_PANEL_NAME_INVALID, ResourceStringKeys.REGISTER_PANEL_NAME_INVALID_Text), m_oResourceManger.GetResourceString(ResourceStringKeys.REGISTER_PROBLEM_KEY, ResourceStringKeys.REGISTER_PROBLEM_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        if (!RalsaRa.NetworkTest.CheckInternetavailability())
        {
          RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceStringKeys.OST_CLOUDPINGFAILED_KEY, ResourceStringKeys.OST_CLOUDPINGFAILED_Text), RAMVConstants.CProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        if(!this.ValidateClouID()) return;
        RPSCloud.WebProxyTest webproxy = new RPSCloud.WebProxyTest();
        WSStateInfo cbsdetail = this.GetCBSInformation();
        // The proxy settings come from the same CBS information that the cloud service uses later.
        // A proxy failure is translated into a cloud status, so it is displayed the same way as a
        // REST failure.
        RPSCloud.WebProxyTest.ProxyConnectionStatus proxystatus = webproxy.TestProxyConnection(false, cbsdetail.UseProxy, cbsdetail.ProxyURL, cbsdetail.ProxyPort, cbsdetail.UseDefaultCredentials, cbsdetail.ProxyUser, cbsdetail.ProxyPassword, cbsdetail.ProxyDomain);
        if (proxystatus != ProxyConnectionStatus.Success)
        {
          var proxystatustoCBSStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.Status_Unknown;
          proxystatustoCBSStatus = this.ConvertProxystatustoCBSStatus(proxystatus);
          this.DisplayPanelCloudStatus(proxystatustoCBSStatus);
          return;
        }
        RPSCloud.CloudRestfulService cloudservice = new RPSCloud.CloudRestfulService();
        cloudservice.ProtocolVersion = RalsaRa.ConstantValues.CloudConstants.CBS_PROTOCOL_VERSION;
        cloudservice.ClientID = RalsaRa.ConstantValues.CloudConstants.CLIENT_ID_VALUE;
        cloudservice.GetOnlyCBSDetails(this.GetCBSInformation());
        string errmessage = string.Empty;
        CloudConnectionStatus status;
        status = CloudConnectionStatus.Status_Unableto_Connect_Internet;
        // This connection test runs synchronously on the UI thread. Any result other than Success
        // is displayed and ends the method, so status is Success from here on.
        cloudservice.TestCloudConnection(ref errmessage, ref status);
        if (status != CloudConnectionStatus.Success)
        {
          this.DisplayPanelCloudStatus(status);
          return;
        }

        JSONPanelDetail paneldetail = null;

        // Only the first comma-separated account ID is sent. An AccountID with no comma gives a
        // one-element array that holds the whole string.
        string[] accountids = m_oPanelData.AccountID.Split(',');
        try
        {
          // The last argument to RegisterCloudService is false when the subscription is activated
          // and true when it is not, and it always matches the value given to isregistered.
          if (await CheckIfSubscriptionActivated())
          {
            // Registering Panel
            if (this.btnMobileRegister.Text == RAMVConstants.BtnTextUnregister)
            {
              // Choosing Cancel returns with nothing changed. The finally block still restores the
              // buttons and the cursor.
              if (MessageBox.Show(m_oResourceManger.GetResourceString(ResourceStringKeys.PANEL_UNREGISTER_KEY, ResourceStringKeys.PANEL_UNREGISTER_QUESTION), ResourceStringKeys.REGISTER_PROBLEM_TEXT, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
              {
                paneldetail = cloudservice.RegisterCloudService(txtPanelProductID.Text, txtPanelName.Text, accountids[0], m_oPanelData.PanelDestination, false);
                isregistered = false;
                // The token is removed before the button is switched back to Register, so the
                // mobile button no longer offers Unregister.
                this.DeleteTokenFromCBS(cloudservice);
                this.btnMobileRegister.Text = RAMVConstants.BtnTextRegister;
                // The mapping is saved to the database only when it carries a real panel ID, not
                // the not-applicable marker.
                if (this.m_oPanelData.AccountPanelMappingData.PanelID != RAMVConstants.CNotApplicable)
                {
                  RAMV.DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataType.ACCOUNT_PANEL_MAPPING, this.m_oPanelData.AccountPanelMappingData);
                }
              }
              else
              {
                return;
              }
            }
            else
            {
              paneldetail = cloudservice.RegisterCloudService(txtPanelProductID.Text, txtPanelName.Text, accountids[0], m_oPanelData.PanelDestination, false);
              isregistered = false;
            }
          }
          else
          {
            paneldetail = cloudservice.RegisterCloudService(txtPanelProductID.Text, txtPanelName.Text, accountids[0], m_oPanelData.PanelDestination, true);
            isregistered = true;
          }
        }
        catch (CBSRestException cbsexp)
        {

          // An expired or invalid auth token is reported here and the method returns without the
          // final message box. Every other REST error is
          // rethrown to the outer handler, which shows its status.
          if (cbsexp.ConnectionStatus == CBSEnums.ConnectionStatus.AuthToken_Expired_OR_Not_Valid)
          {
            this.m_oPanelData.AccountPanelMappingData.IsConnected = false;
            this.m_oPanelData.AccountPanelMappingData.IsRegistered = true;
            this.lblLicenseStatusValue.Text = RAMVConstants.CNotApplicable;
            status = this.ConvertConnectionStatustoCBSStatus(cbsexp.ConnectionStatus);
            this.DisplayPanelCloudStatus(status);
            return;
          }
          else
          {
            throw;
          }
        }

        // When RegisterCloudService returns null, the labels keep their earlier text, but the
        // closing registered or unregistered message is still shown.
        if (paneldetail != null)
        {
          this.m_oPanelData.AccountPanelMappingData.IsConnected = Convert.ToBoolean(paneldetail.connected);
          this.m_oPanelData.AccountPanelMappingData.IsRegistered = Convert.ToBoolean(paneldetail.hasValidLicense);
          CultureInfo culture = CultureInfo.InvariantCulture;
          // The expiry is re-read only for a valid licence. Otherwise LicenseExpire keeps whatever
          // value it held before.
          if (this.m_oPanelData.AccountPanelMappingData.IsRegistered)
          {
            if (!string.IsNullOrEmpty(paneldetail.expirationDate))
            {
              string formatString = "yyyy-MM-dd";
              DateTime date = DateTime.ParseExact(paneldetail.expirationDate, formatString, culture);
              this.m_oPanelData.AccountPanelMappingData.LicenseExpire = date;
            }
            else
            {
              this.lblLicExpireDatevalue.Text = RAMVConstants.CNotApplicable;
              this.m_oPanelData.AccountPanelMappingData.LicenseExpire = null;
            }
          }

          // The Connected text needs both a valid licence and a live connection. Either one
          // missing shows Not Connected.
          if (this.m_oPanelData.AccountPanelMappingData.IsRegistered && this.m_oPanelData.AccountPanelMappingData.IsConnected)
          {
            this.lblConnectStatusValue.Text = ResourceStringKeys.CONNECT_STATUS_CONNECTED_Text;
          }

          else
          {
            this.lblConnectStatusValue.Text = ResourceStringKeys.CONNECT_STATUS_NOT_CONNECTED_Text;
          }

          this.lblLicenseStatusValue.Text = RAMVConstants.CNotApplicable;
          // The subscription state is fetched again here and is not reused from the first call, so
          // it reflects the registration change that was just made.
          if (await CheckIfSubscriptionActivated())
          {
            this.lblLicenseStatusValue.Text = ResourceStringKeys.CBSOST_ACTIVATED_VALUE;
          }
          else
          {
            // This branch returns before the closing message box.
            if (status == CloudConnectionStatus.Service_Not_Activated)
            {
              this.lblLicenseStatusValue.Text = ResourceStringKeys.CBSOST_NOTACTIVATED_VALUE;
              return;
            }
            else if (this.m_oPanelData.AccountPanelMappingData.LicenseExpire >= DateTime.Now.Date)
            {
              var TodaysDate = DateTime.Now.Date;
              System.DateTime expiredate = Convert.ToDateTime(this.m_oPanelData.AccountPanelMappingData.LicenseExpire.ToString());
              // LicenseExpire is nullable, so a null expiry makes the comparison above false and
              // the text falls through to Registration Required. With an expiry ten days after
              // today at midnight, diff is 10 and the label reads the active text, a space, 10,
              // then the day suffix. An expiry equal to today gives 0 and shows Registration
              // Required.
              var diff = (expiredate - TodaysDate.Date).TotalDays;
              
              if(diff > 0)
              {
                this.lblLicenseStatusValue.Text = ResourceStringKeys.REGISTER_STATUS_ACTIVE_Text + " " + diff + RAMVConstants.CDayupto;
              }
              else
              {
                
                this.lblLicenseStatusValue.Text = ResourceStringKeys.REGISTER_STATUS_REQUIRED_Text;
              }
              
            }
            else
            {
              this.lblLicenseStatusValue.Text = ResourceStringKeys.REGISTER_STATUS_REQUIRED_Text;
            }
          }
        }

        // This message is reached only when none of the earlier branches returned.
        if (isregistered)
        {
          RAMV.UTIL.CMessageBox.Show(string.Format(m_oResourceManger.GetResourceString(ResourceStringKeys.PANEL_REGISTERED_KEY, ResourceStringKeys.PANEL_REGISTERED_QUESTION), txtPanelProductID.Text), m_oResourceManger.GetResourceString(ResourceStringKeys.REGISTER_PROBLEM_KEY, ResourceStringKeys.REGISTER_PROBLEM_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          RAMV.UTIL.CMessageBox.Show(string.Format(m_oResourceManger.GetResourceString(ResourceStringKeys.PANEL_UNREGISTERED_KEY, ResourceStringKeys.PANEL_UNREGISTERED_QUESTION), txtPanelProductID.Text), m_oResourceManger.GetResourceString(ResourceStringKeys.REGISTER_PROBLEM_KEY, ResourceStringKeys.REGISTER_PROBLEM_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        paneldetail = null;
        accountids = null;
        cloudservice = null;
      }
      catch (CBSRestException ce)
      {
        // A REST error rethrown from the inner handler, or raised by a later call, is converted
        // and shown as a connection status without being logged.
        var status = RPSCloud.CloudRestfulService.CloudConnectionStatus.Status_Unknown;
        status = this.ConvertConnectionStatustoCBSStatus(ce.ConnectionStatus);
        this.DisplayPanelCloudStatus(status);

      }
      catch (Exception er)
      {
        // Any other failure is written to the exception log and its message is shown to the user.
        CLogFileManager.GetInstance().WriteExceptionLog(er, CDataViewConstants.CLogNameCPanelDataView, CDataViewConstants.CLogMessageGetCloudDetailsSuccess);
        RAMV.UTIL.CMessageBox.Show(er.Message, RAMVConstants.CProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        this.Cursor = Cursors.Default;
        this.btnRefresh.Enabled = true;
        this.btnRegister.Enabled = true;
        // The mobile register button's text and state are left to ToggleRegisterButtonText rather
        // than being set here.
        this.ToggleRegisterButtonText();


      }


    }

    /// <summary>
    /// Reads the panel's online state from the web bridge service. It returns CBSLegacyway, which
    /// is true when the caller should use the legacy REST route instead. Refreshclick only controls
    /// whether warnings are shown to the user. Each path logs and updates the labels and never lets
    /// an exception escape.
    /// </summary>
    private async Task<bool> GetCBSOnlineCloudStatus(bool Refreshclick)
    {
      var objWebbridgeCloudStatus = new WebbridgeCloudStatus();
      var objWebBridgeServiceHandler = new WebBridgeServiceHandler();
      // The flag is reset on each call, so only the branches below can set it to true for this
      // call.
      this.CBSLegacyway = false;
      if (IsOSTPaired)
      {
        try
        {
          if (!objWebBridgeServiceHandler.PingWebBridgeService())
          {
            if (this.AllowCBSAuthCloudPanelConnections)
            {
              this.CBSLegacyway = true;
            }
            // Throwing here sends control to the outer catch. Because CBSLegacyway was set first,
            // a permitted fallback suppresses the lost-task warning there.
            throw new Exception(RalsaRa.ConstantValues.CloudConstants.WB_SERVICE_NOT_RUNNING);
          }
          else
          {
            // GetCloudPanelDetails returns a task. Reading .Result inside Task.Run blocks a pool
            // thread rather than the UI thread.
            await Task.Run(() => objWebbridgeCloudStatus = objWebBridgeServiceHandler.GetCloudPanelDetails(this.txtPanelProductID.Text).Result);
            // Success needs all three conditions: a Success status from the handler, a non-null
            // reply, and a non-empty onlineStatus.
            if (objWebBridgeServiceHandler.status == WebBridgeServiceHandler.CloudConnectionStatus.Success && objWebbridgeCloudStatus != null && !string.IsNullOrEmpty(objWebbridgeCloudStatus.onlineStatus))
            {
              CLogFileManager.GetInstance().WriteLog(CDataViewConstants.CLogNameCPanelDataView, CDataViewConstants.CLogMessageGetCloudDetailsSuccess, CDataViewConstants.CLogMessageRunningInWebBridge);
              btnRefresh.Enabled = false;
              btnMobileRegister.Enabled = false;
              this.Cursor = Cursors.WaitCursor;
              try
              {
                // onlineStatus is upper-cased before it is compared with each of the two
                // constants.
                if (objWebbridgeCloudStatus.onlineStatus.ToUpper() == RalsaRa.ConstantValues.WSServiceConstants.W_REGISTER)
                {
                  this.m_oPanelData.AccountPanelMappingData.IsConnected = true;
                  this.lblConnectStatusValue.Text = ResourceStringKeys.CONNECT_STATUS_CONNECTED_Text;
                  this.lblLicenseStatusValue.Text = ResourceStringKeys.CBSOST_ACTIVATED_VALUE;
                  this.m_oPanelData.AccountPanelMappingData.IsRegistered = true;
                }
                else if (objWebbridgeCloudStatus.onlineStatus.ToUpper() == RalsaRa.ConstantValues.WSServiceConstants.W_REGISTERNOTCONNECT)
                {
                  this.m_oPanelData.AccountPanelMappingData.IsConnected = false;
                  this.lblConnectStatusValue.Text = ResourceStringKeys.CONNECT_STATUS_NOT_CONNECTED_Text;
                  this.lblLicenseStatusValue.Text = ResourceStringKeys.CBSOST_ACTIVATED_VALUE;
                  this.m_oPanelData.AccountPanelMappingData.IsRegistered = true;
                }
                else
                {
                  // Any other status clears only IsConnected. IsRegistered keeps its previous
                  // value in this case.
                  this.lblConnectStatusValue.Text = ResourceStringKeys.CONNECT_STATUS_NOT_CONNECTED_Text;
                  this.lblLicenseStatusValue.Text = ResourceStringKeys.REGISTER_STATUS_REQUIRED_Text;
                  this.m_oPanelData.AccountPanelMappingData.IsConnected = false;
                }

                if (objWebbridgeCloudStatus != null && !string.IsNullOrEmpty(objWebbridgeCloudStatus.onlineStatus))
                {
                  // The expiry shown here comes from the CConstants value and not from the web
                  // bridge reply.
                  var expiredate = Convert.ToDateTime(CConstants.LicenseExpireDate);
                  this.m_oPanelData.AccountPanelMappingData.LicenseExpire = expiredate;
                  this.lblLicExpireDatevalue.Text = expiredate.ToString();
                }

              }
              catch (Exception re)
              {
                // Failures while applying the status are only logged. No message is shown, and the
                // finally block still restores the controls.
                CLogFileManager.GetInstance().WriteExceptionLog(re, CDataViewConstants.CLogNameCPanelDataView, CDataViewConstants.CLogMessageGetCloudDetailsSuccess);
              }
              finally
              {
                this.pbCBSStatusWait.Visible = false;
                this.Cursor = Cursors.Default;
                // The buttons come back only if the dialog allows editing, as given by
                // m_bAllowDataEdit.
                this.btnMobileRegister.Enabled = m_bAllowDataEdit;
                this.btnRefresh.Enabled = m_bAllowDataEdit;

                // This keeps the same token rule used before registering: a token kept for a
                // different panel ID is cleared.
                if (!string.IsNullOrEmpty(this.m_oPanelData.AccountPanelMappingData.PanelID) && this.m_oPanelData.AccountPanelMappingData.PanelID != this.txtPanelProductID.Text)
                {
                  this.m_oPanelData.AccountPanelMappingData.RSCToken = string.Empty;
                }

                // The mobile button offers Unregister only while a token remains after the
                // panel-ID check above.
                if (!String.IsNullOrEmpty(this.m_oPanelData.AccountPanelMappingData.RSCToken))
                  this.btnMobileRegister.Text = RAMVConstants.BtnTextUnregister;
                else
                  this.btnMobileRegister.Text = RAMVConstants.BtnTextRegister;

              }
            }
            else
            {
              if (objWebbridgeCloudStatus == null || (string.IsNullOrEmpty(objWebbridgeCloudStatus.onlineStatus)))
              {
                CLogFileManager.GetInstance().WriteLog(CDataViewConstants.CLogNameCPanelDataView, CDataViewConstants.CLogMessageGetCloudDetailsSuccess, CDataViewConstants.CLogMessageNotCBSregisterd);
              }
              // The handler's status code is logged on every unsuccessful reply, after the extra
              // not-registered entry for a null or empty reply.
              CLogFileManager.GetInstance().WriteLog(CDataViewConstants.CLogNameCPanelDataView, CDataViewConstants.CLogMessageGetCloudDetailsSuccess, CDataViewConstants.CLogMessageNotSuccessInWebBridge + Convert.ToString(objWebBridgeServiceHandler.statusCode));
              if (this.AllowCBSAuthCloudPanelConnections)
              {
                CLogFileManager.GetInstance().WriteLog(CDataViewConstants.CLogNameCPanelDataView, CDataViewConstants.CLogMessageGetCloudDetailsSuccess, CDataViewConstants.CLogMessageCBSlegacymethod);

                this.CBSLegacyway = true;
              }
              else
              {
                // The warning dialog appears only for a user-triggered refresh. The licence label
                // is set to Registration Required either way.
                if (Refreshclick)
                {
                  RAMV.UTIL.CMessageBox.Show(this.m_oResourceManger.GetResourceString(CDataViewConstants.CNVGetCloudStatusFailedKey, CDataViewConstants.CNVGetCloudStatusFailedText), this.m_oResourceManger.GetResourceString(ResourceStringKeys.REGISTER_PROBLEM_KEY, ResourceStringKeys.REGISTER_PROBLEM_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  CLogFileManager.GetInstance().WriteLog(CDataViewConstants.CLogNameCPanelDataView, CDataViewConstants.CLogMessageGetCloudDetailsSuccess, CDataViewConstants.CLogMessageNotCBSCpanelconnect);
                }

                this.lblLicenseStatusValue.Text = ResourceStringKeys.REGISTER_STATUS_REQUIRED_Text;
              }
            }
          }
        }
        catch (Exception ce)
        {
          // Any failure in the paired path marks the licence as Registration Required and logs the
          // exception. The user sees the lost-task warning only on a refresh that is not falling
          // back to the legacy route.
          this.lblLicenseStatusValue.Text = ResourceStringKeys.REGISTER_STATUS_REQUIRED_Text;
          CLogFileManager.GetInstance().WriteExceptionLog(ce, CDataViewConstants.CLogNameCPanelDataView, CDataViewConstants.CLogMessageGetCloudDetailsSuccess);
          if (Refreshclick && !this.CBSLegacyway)
            RAMV.UTIL.CMessageBox.Show(this.m_oResourceManger.GetResourceString(CDataViewConstants.CNVKeyosttaskLost, CDataViewConstants.CNVValueosttaskLost), this.m_oResourceManger.GetResourceString(ResourceStringKeys.REGISTER_PROBLEM_KEY, ResourceStringKeys.REGISTER_PROBLEM_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      else
      {
        // The panel is not paired here. A mapped panel falls back to the legacy route only when
        // that is allowed, and otherwise warns the user on a refresh.
        if (this.isOSKMapped)
        {
          // The else belongs to this if, so the refresh warning is shown only when the legacy
          // fallback is not allowed.
          if (this.AllowCBSAuthCloudPanelConnections)
            this.CBSLegacyway = true;
          else
          if (Refreshclick)
          {
            RAMV.UTIL.CMessageBox.Show(this.m_oResourceManger.GetResourceString(CDataViewConstants.CNVGetCloudStatusFailedKey, CDataViewConstants.CNVGetCloudStatusFailedText), this.m_oResourceManger.GetResourceString(ResourceStringKeys.REGISTER_PROBLEM_KEY, ResourceStringKeys.REGISTER_PROBLEM_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            CLogFileManager.GetInstance().WriteLog(CDataViewConstants.CLogNameCPanelDataView, CDataViewConstants.CLogMessageGetCloudDetailsSuccess, CDataViewConstants.CLogMessageOSTNotpaired);
          }
        }
        else
        {
          // An unmapped panel always selects the legacy route, with no message to the user.
          CLogFileManager.GetInstance().WriteLog(CDataViewConstants.CLogNameCPanelDataView, CDataViewConstants.CLogMessageGetCloudDetailsSuccess, CDataViewConstants.CLogMessageOSTNotmapped);
          this.CBSLegacyway = true;
        }
      }
      // The flag is true only on the paths above that chose the legacy fallback, and false
      // otherwise.
      return this.CBSLegacyway;
    }

  }
}
