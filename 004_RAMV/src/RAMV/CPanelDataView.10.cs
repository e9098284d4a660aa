using System;
using System.Windows.Forms;
using RAMV.UTIL;
using ExceptionHandler;
using System.Management;
using RalsaRa;
using RPSCloud.Exceptions;
using RPSCloud.JSONObjects;
using RPSCloud;
using RPSCloud.Enums;
using System.Net.Http;
using static System.Collections.Specialized.BitVector32;
using RAMV.ControlLib;
using RAMV.ControlLib.Core;
using CertMakerComponent.Api;
using Bosch.CertMakerComponent.Api;
using RQA.GlobalSettings;
using System.Runtime.InteropServices.ComTypes;
using System.Dynamic;
using RAMV.DataBaseManager;
using static RAMV.UTIL.CMessageBox;
using System.Security.AccessControl;
using System.Globalization;
using CefSharp.DevTools.CacheStorage;
using CefSharp.DevTools.Security;
using RAMV.DataStorage;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        #region Panel Validate Button

        /// <summary>
        /// Validates the entered panel and registers it with the cloud service, then refreshes the
        /// connection and licence labels. Every exit inside the try still runs the finally, which
        /// restores the cursor and buttons.
        /// </summary>
        public async void EventPanelValidate()
        {
            bool m_blMailSent = true;
            RPSCloud.JSONObjects.JSONPanelDetail m_Responses = null;
            string[] accountid;

            #region Validate connection to portal server with CBS Service.
            // This check runs before any button is disabled, so returning here leaves the UI
            // untouched.
            if (!CloudRestfulService.AllowCBSAuthCloudPanelConnections)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString("GlobalConstants", "ADDITIONAL_AUTH_METHOD_NOT_ALLOWED"), GlobalConstants.MessageBoxCaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion

            // A token stored for a different panel ID must not be reused for the panel now
            // entered, so it is cleared.
            if (!string.IsNullOrEmpty(m_oPanelData.AccountPanelMappingData.PanelID) && m_oPanelData.AccountPanelMappingData.PanelID != txtPanelProductID.Text)
            {
                m_oPanelData.AccountPanelMappingData.RSCToken = GlobalConstants.Null_String;
            }
            // These stay disabled until the finally block, so the handler cannot be started a
            // second time while it awaits.
            btnRefresh.Enabled = false;
            btnRegister.Enabled = false;
            btnMobileRegister.Enabled = false;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                if (txtPanelName.Text == GlobalConstants.Null_String)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("GlobalConstants", "CLOUND_PANELNAME_EMPTY"), m_oResourceManger.GetResourceString("GlobalConstants", "MB_CAP_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // With no internet there is only a message; control falls through to the finally.
                if (NetworkTest.CheckInternetavailability() == false)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("GlobalConstants", "INTERNET_ATMPT"), GlobalConstants.MessageBoxCaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {

                    if (ValidateClouID() == false)
                    {
                        return;
                    }
                    WebProxyTest _objWebProxytest = new WebProxyTest();

                    // The proxy test uses the same CBS settings that the REST client loads below.
                    WSStateInfo _objCBSCurrentSetting = GetCBSInformation();
                    WebProxyTest.ProxyConnectionStatus _objConnectionStatus = new WebProxyTest.ProxyConnectionStatus();
                    _objConnectionStatus = _objWebProxytest.TestProxyConnection(false, _objCBSCurrentSetting.UseProxy, _objCBSCurrentSetting.ProxyURL, _objCBSCurrentSetting.ProxyPort, _objCBSCurrentSetting.UseDefaultCredentials, _objCBSCurrentSetting.ProxyUser, _objCBSCurrentSetting.ProxyPassword, _objCBSCurrentSetting.ProxyDomain);
                    if (_objConnectionStatus != WebProxyTest.ProxyConnectionStatus.Statusok)
                    {
                        CloudRestfulService.CloudConnectionStatus _objConvertedConnectionSatus = CloudRestfulService.CloudConnectionStatus.UnhandledException;
                        // Proxy failures are converted to the cloud status type so that a single
                        // display routine handles both kinds of failure.
                        _objConvertedConnectionSatus = this.ConvertProxystatustoCBSStatus(_objConnectionStatus);
                        DisplayPanelCloudStatus(_objConvertedConnectionSatus);
                    }
                    else
                    {
                        CloudRestfulService objCBSrestAPI;
                        objCBSrestAPI = new CloudRestfulService();
                        objCBSrestAPI.ProtocolVersion = GlobalConstants.CBSProtocalVersion;
                        objCBSrestAPI.ClientID = GlobalConstants.ServiceClientID;

                        objCBSrestAPI.GetOnlyCBSDetails(GetCBSInformation());

                        string CallId = string.Empty;
                        CloudRestfulService.CloudConnectionStatus TestStatus = CloudRestfulService.CloudConnectionStatus.UnhandledException;
                        // TestCloudConnection reports its result through the ref parameters.
                        // TestStatus starts as UnhandledException.
                        objCBSrestAPI.TestCloudConnection(ref CallId, ref TestStatus);

                        if (TestStatus == CloudRestfulService.CloudConnectionStatus.Statusok)
                        {

                            try
                            {
                                // Only the first comma-separated account ID is sent. An ID with no
                                // comma is used whole.
                                accountid = m_oPanelData.AccountID.Split(',');
                                // When the subscription is already activated, registration passes
                                // false and a "registered" message follows. Otherwise it passes
                                // true and the "not activated" message follows.
                                if (await CheckIfSubscriptionActivated())
                                {
                                    // In mobile-setup mode the user must confirm conversion to a
                                    // normal panel. Cancel returns without registering.
                                    if (btnMobileRegister.Text == "Mobile Setup")
                                    {
                                        DialogResult _objResult = MessageBox.Show(m_oResourceManger.GetResourceString("GlobalConstants", "INFORM_MSG_CONVERT_NORMAL_PANEL"), GlobalConstants.MessageBoxCaptionInformation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                                        if (_objResult == DialogResult.OK)
                                        {
                                            m_Responses = objCBSrestAPI.RegisterCloudService(txtPanelProductID.Text, txtPanelName.Text, accountid[0], m_oPanelData.PanelDestination, false);
                                            m_blMailSent = false;
                                            DeleteTokenFromCBS(objCBSrestAPI);
                                            btnMobileRegister.Text = m_oResourceManger.GetResourceString("GlobalConstants", "MOBILE_SETUP");

                                            // The mapping is only written to the database when a
                                            // panel ID is stored.
                                            if (m_oPanelData.AccountPanelMappingData.PanelID == GlobalConstants.Null_String)
                                            {
                                                //do_nothing
                                            }
                                            else
                                            {
                                                CDatabaseManager.GetInstance().SetRecord(DataType.ACCOUNTPANELMAPPING, m_oPanelData.AccountPanelMappingData);
                                            }
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        m_Responses = objCBSrestAPI.RegisterCloudService(txtPanelProductID.Text, txtPanelName.Text, accountid[0], m_oPanelData.PanelDestination, false);
                                        m_blMailSent = false;
                                    }
                                }
                                else
                                {
                                    m_Responses = objCBSrestAPI.RegisterCloudService(txtPanelProductID.Text, txtPanelName.Text, accountid[0], m_oPanelData.PanelDestination, true);
                                    m_blMailSent = true;
                                }
                            }
                            catch (CBSRestException oCBSRestException)
                            {
                                // An unreachable service still marks the panel as registered but
                                // not connected. m_Responses stays null and m_blMailSent keeps its
                                // initial true, so only the "not activated" message follows. Any
                                // other status is rethrown to the outer handler.
                                if (oCBSRestException.ConnectionStatus == CBSEnums.ConnectionStatus.CBSNotReachable)
                                {
                                    m_oPanelData.AccountPanelMappingData.IsConnected = false;
                                    m_oPanelData.AccountPanelMappingData.IsRegistered = true;
                                    lblLicenseStatusValue.Text = GlobalConstants.Null_String;
                                    TestStatus = ConvertConnectionStatustoCBSStatus(oCBSRestException.ConnectionStatus);
                                    DisplayPanelCloudStatus(TestStatus);
                                }
                                else
                                {
                                    throw;
                                }
                            }

                            if (m_Responses != null)
                            {

                                // Connected and registered are both overwritten from the service
                                // response.
                                m_oPanelData.AccountPanelMappingData.IsConnected = Convert.ToBoolean(m_Responses.connected);
                                m_oPanelData.AccountPanelMappingData.IsRegistered = Convert.ToBoolean(m_Responses.hasValidLicense);

                                if (m_oPanelData.AccountPanelMappingData.IsRegistered == true)
                                {
                                    CultureInfo InvC = System.Globalization.CultureInfo.InvariantCulture;
                                    if (!string.IsNullOrEmpty(m_Responses.expirationDate))
                                    {
                                        // Parsing throws unless the text matches the configured
                                        // date format followed by " HH:mm:ss" exactly. The
                                        // exception is then swallowed by the outer catch-all.
                                        DateTime expDateFromReg = DateTime.ParseExact(m_Responses.expirationDate, (RAMV.TimeAndDateSettings.DateFomat + " HH:mm:ss"), InvC);
                                        m_oPanelData.AccountPanelMappingData.LicenseExpire = expDateFromReg;
                                    }
                                    else
                                    {
                                        lblLicExpireDatevalue.Text = GlobalConstants.Null_String;
                                        m_oPanelData.AccountPanelMappingData.LicenseExpire = null;
                                    }
                                }
                                // The label shows "connected" only when the panel is both licensed
                                // and connected.
                                if (m_oPanelData.AccountPanelMappingData.IsRegistered && m_oPanelData.AccountPanelMappingData.IsConnected == true)
                                {

                                    lblConnectStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "STR_CONNECTED");
                                }
                                else
                                {
                                    lblConnectStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "STR_NOTCONNECTED");
                                }

                                lblLicenseStatusValue.Text = GlobalConstants.Null_String;
                                // Activation is queried again after registration, and pending
                                // activation takes priority over every other licence text.
                                if (await CheckIfSubscriptionActivated())
                                {
                                    lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "PENDING_ACTIVATION");
                                }
                                else
                                {
                                    if (TestStatus == CloudRestfulService.CloudConnectionStatus.PanelNotSubscribed)
                                    {
                                        lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "STR_PANEL_NOT_REGISTED");
                                        return;
                                    }
                                    else if (m_oPanelData.AccountPanelMappingData.LicenseExpire != null && m_oPanelData.AccountPanelMappingData.LicenseExpire.Value >= DateTime.Now.Date)
                                    {
                                        // The count runs from today's midnight to the expiry. An
                                        // expiry two days ahead at 00:00:00 gives 2. An expiry
                                        // today at 00:00:00 gives 0 and the "today" text. A time
                                        // part on the expiry gives a fractional count.
                                        TimeSpan span = Convert.ToDateTime(m_oPanelData.AccountPanelMappingData.LicenseExpire.ToString()) - DateTime.Now.Date;
                                        Double totalDays = span.TotalDays;
                                        if (totalDays > 0)
                                        {
                                            lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "LICENSE_WILL_EXPIRE_IN") + totalDays.ToString() + m_oResourceManger.GetResourceString("GlobalConstants", "STR_DAYS");
                                        }
                                        else
                                        {
                                            lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "LICENSE_WILL_EXPIRE_TODAY");
                                        }
                                    }
                                    else
                                    {
                                        // A missing or past expiry date falls back to the plain
                                        // "registered" text.
                                        lblLicenseStatusValue.Text = m_oResourceManger.GetResourceString("GlobalConstants", "STR_PANEL_REGISTED");
                                    }
                                }
                            }
                            if (m_blMailSent == true)
                            {
                                CMessageBox.Show(String.Format(m_oResourceManger.GetResourceString("GlobalConstants", "INFO_PANELNOTACTIVATED"), txtPanelProductID.Text), m_oResourceManger.GetResourceString("GlobalConstants", "MB_CAP_INFO"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                CMessageBox.Show(String.Format(m_oResourceManger.GetResourceString("GlobalConstants", "INFO_PANELREGISTERED"), txtPanelProductID.Text), m_oResourceManger.GetResourceString("GlobalConstants", "MB_CAP_INFO"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            m_Responses = null;
                            accountid = null;
                        }
                        else DisplayPanelCloudStatus(TestStatus);

                        objCBSrestAPI = null;
                    }
                }
            }
            catch (CBSRestException oex)
            {
                // Any CBS failure not handled above, including the one rethrown by the inner
                // catch, ends up displayed as a connection status.
                CloudRestfulService.CloudConnectionStatus convertedStatus = CloudRestfulService.CloudConnectionStatus.UnhandledException;
                convertedStatus = ConvertConnectionStatustoCBSStatus(oex.ConnectionStatus);
                DisplayPanelCloudStatus(convertedStatus);
            }
            catch (Exception oException)
            {
                //do_nothing;
            }
            finally
            {
                // This also runs after the early returns for an empty name, an invalid ID or a
                // cancelled conversion.
                this.Cursor = System.Windows.Forms.Cursors.Default;
                btnRefresh.Enabled = true;
                btnRegister.Enabled = true;
                ToggleRegisterButtonText();
            }
        }

        #endregion
    }
}
