/*
 * Handles the register button of the panel data dialog. It clears the panel's connection and
 * licence state and checks internet access. It then runs the cloud status check, a proxy test and
 * a cloud connection test before fetching the panel's details by product ID. The fetched
 * connected, licence and expiry values are stored in m_oPanelData.AccountPanelMappingData and
 * turned into the connection and licence status labels, with a message box when no details come
 * back. Every exit after the internet check passes through one finally block that restores the
 * cursor and buttons. A separate message filter class drops the two message codes it checks when
 * they target a ComboBox.
 */
using RPSCloud;
using ConfigSettings;
using RAMV;
using RAMV.DataStorage;
using RAMV.UTIL;
using RPSCloud.Exceptions;
using RPSCloud.JSONObjects;
using RPSLicensing;
using RalsaRa;
using System;
using System.Windows.Forms;
using Ixdalin.AccountAssistant;
using GlobalSettings;
using Timer = System.Windows.Forms.Timer;
using RamVMain;
using CommonPanels;
using RpsConfigurationServices;
using System.Globalization;
using System.IO;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        /// <summary>
        /// Runs as an async void event handler, so nothing awaits it; every exception inside the
        /// try is caught here and shown in a message box rather than escaping. The awaits resume on
        /// the UI thread's synchronization context, which lets the label and button updates after
        /// them touch the controls directly.
        /// </summary>
        private async void btnRegister_ClickAsync(object sender, EventArgs e)
        {
            // The stored state and labels are reset first so that any early exit below leaves the
            // panel shown as not connected, unregistered and without an expiry date, instead of
            // showing the previous attempt's result.
            m_oPanelData.AccountPanelMappingData.IsConnected = false;
            m_oPanelData.AccountPanelMappingData.IsRegistered = false;
            lblLicenseStatusValue.Text = RAMVResources.LCC09_LicenseStatusValue;
            lblLicExpireDatevalue.Text = string.Empty;
            m_oPanelData.AccountPanelMappingData.LicenseExpire = null;
            lblConnectStatusValue.Text = RAMVResources.BGC11_ConStatusValueNone;

            // This check comes before the buttons are disabled and before the try block, so
            // returning here needs no cleanup and leaves the buttons as they were.
            if (!NetworkTest.CheckInternetavailability())
            {
                CMessageBox.Show(
                    m_oResourceManger.GetResourceString(
                        RAMVResources.DC07_WIFI_NO_INTERNET_ID,
                        RAMVResources.DC07_WIFI_NO_INTERNET),
                    RAMVDiagnostics.msgError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // Disabled to stop a second click from starting another registration while the awaits
            // below are pending; the finally block turns refresh and register back on.
            btnRegister.Enabled = false;
            btnRefresh.Enabled = false;
            btnMobileRegister.Enabled = false;

            Cursor = Cursors.WaitCursor;
            try
            {
                // If either the ID check or the cloud status check returns false, the method shows
                // nothing of its own and only the finally block runs.
                if (ValidateClouID())
                {
                    if (await GetCloudStatusUsingWebbridge(true))
                    {
                        // Making sure CBS is there and CBSDetails File is accessible and correct
                        CloudRestfulService oCBSRequestHandler = new CloudRestfulService();

                        oCBSRequestHandler.ProtocolVersion = RAMVDiagnostics.ProtocolVersion;
                        oCBSRequestHandler.ClientID = RAMVDiagnostics.RAMV;
                        // Final confirmation via basic proxy test using details from CBS.
                        WebProxyTest proxyTest = new WebProxyTest();
                        WSStateInfo cBSInformation = GetCBSInformation();
                        // The proxy test uses the proxy settings from the CBS information. Any
                        // result other than NONE is mapped to a cloud status, shown, and ends the
                        // attempt, and that return still runs the finally block.
                        WebProxyTest.ProxyConnectionStatus proxyConnectionstatus =
                            proxyTest.TestProxyConnection(
                            false,
                            cBSInformation.UseProxy,
                            cBSInformation.ProxyURL,
                            cBSInformation.ProxyPort,
                            cBSInformation.UseDefaultCredentials,
                            cBSInformation.ProxyUser,
                            cBSInformation.ProxyPassword,
                            cBSInformation.ProxyDomain);

                        if (proxyConnectionstatus != WebProxyTest.ProxyConnectionStatus.NONE)
                        {
                            CloudRestfulService.CloudConnectionStatus oCloudConnectionStatus = CloudRestfulService.CloudConnectionStatus.WS_UNKNOWN_ERROR;
                            oCloudConnectionStatus = ConvertProxystatustoCBSStatus(proxyConnectionstatus);
                            DisplayProxyStatus(oCloudConnectionStatus);
                            return;
                        }

                        // Passes the CBS information to the same handler that runs the connection
                        // test next.
                        oCBSRequestHandler.GetOnlyCBSDetails(GetCBSInformation());

                        string sConnectionError = string.Empty;
                        CloudRestfulService.CloudConnectionStatus oConnectionStatus = CloudRestfulService.CloudConnectionStatus.WS_UNKNOWN_ERROR;
                        // Both values are passed by ref and start as an empty message and
                        // WS_UNKNOWN_ERROR. If the test leaves them untouched, the attempt counts
                        // as a failure and takes the else branch at the end.
                        oCBSRequestHandler.TestCloudConnection(ref sConnectionError, ref oConnectionStatus);

                        if (oConnectionStatus == CloudRestfulService.CloudConnectionStatus.WS_NO_ERROR)
                        {
                            // Looked up by the product ID typed into the dialog; a null result
                            // takes the else branch that clears the state and shows a message.
                            JSONPanelDetail oPanelDetails = oCBSRequestHandler.GetCloudPanelDetails(txtPanelProductID.Text);

                            if (oPanelDetails != null)
                            {
                                m_oPanelData.AccountPanelMappingData.IsConnected =
                                           Convert.ToBoolean(oPanelDetails.connected);

                                m_oPanelData.AccountPanelMappingData.IsRegistered =
                                               Convert.ToBoolean(oPanelDetails.hasValidLicense);

                                CultureInfo provider = CultureInfo.InvariantCulture;
                                if (!string.IsNullOrEmpty(oPanelDetails.expirationDate))
                                {
                                    // The expiry text must match RAMVDiagnostics.FormatToParse
                                    // exactly under the invariant culture. A mismatch makes
                                    // ParseExact throw a FormatException, which the general catch
                                    // shows as an error message.
                                    DateTime dtValue = DateTime.ParseExact(oPanelDetails.expirationDate, RAMVDiagnostics.FormatToParse, provider);

                                    m_oPanelData.AccountPanelMappingData.LicenseExpire = dtValue;
                                }
                                else
                                {
                                    lblLicExpireDatevalue.Text = RAMVResources.LCC09_LicenseStatusValue;
                                    m_oPanelData.AccountPanelMappingData.LicenseExpire = null;
                                }

                                // The connected label needs both flags. For example, a panel that
                                // is connected but has no valid licence still shows the none
                                // status.
                                if (m_oPanelData.AccountPanelMappingData.IsRegistered &&
                                    m_oPanelData.AccountPanelMappingData.IsConnected)
                                {
                                    lblConnectStatusValue.Text = RAMVResources.BGC12_ConStatusValueConnected;
                                }
                                else
                                {
                                    lblConnectStatusValue.Text = RAMVResources.BGC11_ConStatusValueNone;
                                }
                                lblLicenseStatusValue.Text = RAMVResources.LCC09_LicenseStatusValue;
                                // An activated subscription takes priority over the expiry date
                                // checks below, which only run when CheckIfSubscriptionActivated
                                // returns false.
                                if (await CheckIfSubscriptionActivated())
                                {
                                    lblLicenseStatusValue.Text = RAMVResources.LCC10_LicenseStatusValue;
                                }
                                else if (oConnectionStatus == CloudRestfulService.CloudConnectionStatus.LICENSE_SERVER_Error)
                                {
                                    lblLicenseStatusValue.Text = RAMVResources.DC24_SYSTEM_TEST_SERVER_NO_RESPONSE;
                                }
                                else
                                {
                                    // With neither an expiry date nor a valid licence, the status
                                    // shows the server no-response text.
                                    if (!m_oPanelData.AccountPanelMappingData.LicenseExpire.HasValue && !m_oPanelData.AccountPanelMappingData.IsRegistered)
                                    {
                                        lblLicenseStatusValue.Text = RAMVResources.DC24_SYSTEM_TEST_SERVER_NO_RESPONSE;
                                    }
                                    else
                                    {
                                        // The lifted nullable comparison is false when
                                        // LicenseExpire is null, so a registered panel with no
                                        // expiry date gets the not active text. Comparing against
                                        // today at midnight keeps an expiry dated today in this
                                        // branch.
                                        if (m_oPanelData.AccountPanelMappingData.LicenseExpire >= DateTime.Now.Date)
                                        {
                                            var panelDate = m_oPanelData.AccountPanelMappingData.LicenseExpire;
                                            // Round-trips the nullable value through its string
                                            // form to get a plain DateTime for the subtraction
                                            // below.
                                            DateTime dtDate = Convert.ToDateTime(panelDate.ToString());
                                            // Example: an expiry five days after today gives 5,
                                            // and the label reads the not-expired text followed by
                                            // 5 and the SPL text. An expiry of today gives 0 and
                                            // shows the expired text. A time of day on the expiry
                                            // date makes the count fractional, such as 4.5.
                                            double days = (dtDate - DateTime.Now.Date).TotalDays;

                                            if (days > 0)
                                            {
                                                lblLicenseStatusValue.Text = RAMVResources.BGC14_LicenseStatusValueActiveNotExpire + days + RAMVResources.SPL;
                                            }
                                            else
                                                lblLicenseStatusValue.Text = RAMVResources.BGC13_LicenseStatusValueActiveExpire;
                                        }
                                        else
                                            lblLicenseStatusValue.Text = RAMVResources.BGC15_LicenseStatusValueNotActiveNotExpire;
                                    }
                                }
                            }
                            else
                            {
                                // No details came back for the product ID, so the same reset as at
                                // the start is repeated before the message box.
                                m_oPanelData.AccountPanelMappingData.IsConnected = false;
                                m_oPanelData.AccountPanelMappingData.IsRegistered = false;
                                lblLicenseStatusValue.Text = RAMVResources.LCC09_LicenseStatusValue;
                                lblLicExpireDatevalue.Text = string.Empty;
                                m_oPanelData.AccountPanelMappingData.LicenseExpire = null;
                                lblConnectStatusValue.Text = RAMVResources.BGC11_ConStatusValueNone;
                                // All three branches show the DC22 text with the product ID
                                // formatted in. Only when isOSKMapped is set and IsOSTPaired is
                                // not is the DC23 text appended, after a blank line made by the
                                // two line breaks.
                                if (isOSKMapped)
                                {
                                    if (IsOSTPaired)
                                    {
                                        CMessageBox.Show(string.Format(m_oResourceManger.GetResourceString(
                                            RAMVResources.DC22_OSKMAPPEDPHNO, RAMVResources.DC22_OSKMAPPEDPHNO_EN),
                                            txtPanelProductID.Text),
                                            m_oResourceManger.GetResourceString(
                                            RAMVResources.DC17_PLEASE_WAIT_ID, RAMVResources.DC17_PLEASE_WAIT),
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        CMessageBox.Show(string.Format(m_oResourceManger.GetResourceString(
                                            RAMVResources.DC22_OSKMAPPEDPHNO, RAMVResources.DC22_OSKMAPPEDPHNO_EN),
                                            txtPanelProductID.Text) + Environment.NewLine + Environment.NewLine +
                                            m_oResourceManger.GetResourceString(
                                            RAMVResources.DC23_PLEASE_OPEN_OST, RAMVResources.DC23_PLEASE_OPEN_OST_EN),
                                            m_oResourceManger.GetResourceString(
                                            RAMVResources.DC17_PLEASE_WAIT_ID, RAMVResources.DC17_PLEASE_WAIT),
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                }
                                else
                                {
                                    CMessageBox.Show(string.Format(m_oResourceManger.GetResourceString(
                                        RAMVResources.DC22_OSKMAPPEDPHNO,
                                        RAMVResources.DC22_OSKMAPPEDPHNO_EN),
                                        txtPanelProductID.Text),
                                        m_oResourceManger.GetResourceString(
                                        RAMVResources.DC17_PLEASE_WAIT_ID, RAMVResources.DC17_PLEASE_WAIT),
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                        else
                        {
                            // Any connection status other than WS_NO_ERROR shows the invalid ID or
                            // password text, then lets DisplayPanelCloudStatus report the specific
                            // status.
                            lblLicenseStatusValue.Text =
                                    RAMVResources.NC23_INVALID_PWDORID;
                            lblConnectStatusValue.Text = RAMVResources.BGC11_ConStatusValueNone;
                            DisplayPanelCloudStatus(oConnectionStatus);
                        }
                    }
                }
            }
            catch (CBSRestException exWS)
            {
                // This catch has to come before the general Exception catch, because C# rejects a
                // catch clause placed after one for its base type. The REST exception's status is
                // converted into a cloud status and displayed the same way as a failed connection
                // test.
                CloudRestfulService.CloudConnectionStatus oConnectionStatus = CloudRestfulService.CloudConnectionStatus.WS_UNKNOWN_ERROR;
                oConnectionStatus = ConvertConnectionStatustoCBSStatus(exWS.ConnectionStatus);
                DisplayPanelCloudStatus(oConnectionStatus);
            }
            catch (Exception ex)
            {
                // Only the exception whose message matches the resource error text produces a
                // maintenance warning. Any other exception shows its own message.
                if (ex != null && ex.Message == RAMVResources.BGC16_ErrorMessage)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(
                        RAMVResources.BC17_MAINTENANCE, RAMVResources.BC18_MAINTENANCE),
                        m_oResourceManger.GetResourceString(
                            RAMVResources.DC17_PLEASE_WAIT_ID, RAMVResources.DC17_PLEASE_WAIT),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                else
                {
                    // Parse failures from the expiry date above also land here and show their own
                    // message text.
                    CMessageBox.Show(ex.Message, RAMVDiagnostics.msgError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            finally
            {
                // Runs after every path through the try, including the early returns and both
                // catches, so the dialog does not stay stuck with the wait cursor or with register
                // and refresh disabled.
                Cursor = Cursors.Default;
                pbCBSStatusWait.Visible = false;
                btnRefresh.Enabled = true;
                btnRegister.Enabled = true;

                // The register button text is toggled only when CBSLegacyway is set.
                if (CBSLegacyway)
                {
                    ToggleRegisterButtonText();
                }
            }
        }
    }

    /// <summary>
    /// Can be added to the application's message loop through Application.AddMessageFilter, which
    /// hands it each message before the message is dispatched to its control.
    /// </summary>
    public class PanelMessageFilter : IMessageFilter
    {
        /// <summary>
        /// Returning true stops the message from being dispatched, and false lets it through. Only
        /// the two message codes below are ever candidates for blocking.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            // Suppress right-button clicks on ComboBoxes
            if (m.Msg == 0x0204 || m.Msg == 0x0206)
            {
                // FromChildHandle walks from the handle up through its parent windows to the
                // nearest control, so a message sent to an inner window of a ComboBox still
                // resolves to the ComboBox. It returns null when no control is found, and null
                // fails the type check below, letting the message pass.
                Control ctrl = Control.FromChildHandle(m.HWnd);
                if (ctrl is ComboBox)
                {
                    return true; // Block
                }
                else
                    return false;
            } else
                return false;
        }
    }
}
