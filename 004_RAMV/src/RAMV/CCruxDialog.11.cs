using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

using RAMV.UTIL;
using RAMV.DataBaseManager;
using RAMV.ConfigurationSettings;
using RalsaRa;
using DataStorage;
using RamVTypeLib;

namespace RAMV
{
    public partial class CCruxDialog : System.Windows.Forms.Form
    {
        #region INIT and CONTROL MESSAGES
        private async System.Threading.Tasks.Task RefreshCellGridCloudStatus(int currentRow)
        {
            System.Data.DataView dataView = null;
            try
            {
                dataView = (System.Data.DataView)((System.Windows.Forms.DataGrid)dgList).DataSource;

                // Only rows already showing the uploaded state are queried. Every other row keeps
                // its status.
                if (dataView[currentRow][MessageBarStatus].ToString() != CloudStatusUploaded)
                    return;

                string panelproductid = dataView[currentRow][PanelProductID].ToString();
                if (string.IsNullOrEmpty(panelproductid))
                    return;

                var webBridgeHandler = new RalsaRa.WebBridgeServiceHandler();
                var cloudStatus = new RalsaRa.WebbridgeCloudStatus();

                // The status request runs on a worker thread so the window stays responsive. The
                // row is written after the await, on the caller's context.
                await System.Threading.Tasks.Task.Run(() =>
                {
                    cloudStatus = webBridgeHandler.GetDeviceOnlineStatus(panelproductid);
                });

                // A missing or empty status is shown as SavedToCloud, the same as an unrecognised
                // one.
                if (cloudStatus != null && !string.IsNullOrEmpty(cloudStatus.onlineStatus))
                {
                    if (cloudStatus.onlineStatus.ToUpper() == ONLINE)
                        dataView[currentRow][MessageBarStatus] = Uploaded;
                    else if (cloudStatus.onlineStatus.ToUpper() == OFFLINEWITHDATA)
                        dataView[currentRow][MessageBarStatus] = SavedAndUpdatedInTheCloud;
                    else
                        dataView[currentRow][MessageBarStatus] = SavedToCloud;
                }
                else
                    dataView[currentRow][MessageBarStatus] = SavedToCloud;
            }
            catch
            {
            }
            finally
            {
                // The row edit is committed even when the lookup threw.
                if (dataView != null)
                    dataView[currentRow].EndEdit();
            }
        }

        private async Task UpdateCurrentRowWithCloudStatus(int currRowIndex)
        {
            try
            {
                await Task.Run(() =>
                {
                    // Invoke runs the status update on the UI thread that owns the grid. The
                    // worker thread waits until it returns.
                    var result = (int)this.dgList.Invoke((Func<int>)delegate
                    {
                        return UpdateSelectedDeviceStatus(currRowIndex);
                    });
                });
            }
            catch (Exception ex)
            {

            }
        }

        private async void CCruxDialog_ResizeEnd(object sender, EventArgs e)
        {
            // Status refresh applies only to the CSV list with cloud enabled and no header
            // selected.
            if (chkEnableCloud.Checked && m_eLists == RPSList.CSV && !bHeaderSelected && this.dgList != null)
            {
                int currRowIndex = 0;
                try
                {
                    var cell = ((System.Windows.Forms.DataGrid)this.dgList).CurrentCell;
                    currRowIndex = cell.RowNumber;
                    // Paired and unpaired panels use different status updates.
                    if (IsOSTPaired)
                        await UpdateCurrentRowWithCloudStatus(currRowIndex);
                    else
                        await UpdateCurrentRowWithCloudStatusNoOST(currRowIndex);
                }
                catch (Exception)
                {
                    // No row's selected, do nothing
                }
            }
            else
                return;
        }
        private async Task UpdateCurrentRowWithCloudStatusNoOST(int currRowIndex)
        {
            try
            {
                await Task.Run(() =>
                {
                    var result = (int)this.dgList.Invoke((Func<int>)delegate
                    {
                        return UpdateSelectedDeviceStatusNoost(currRowIndex);
                    });
                });
            }
            catch (Exception ex)
            {
                
            }
        }         

        private async void link_label_manage_onine_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link text holds the sign-in state: "LOGIN" starts a cloud sign-in, "LOGOUT"
            // signs out, and any other text does nothing. The comparison ignores case.
            if (link_label_manage_onine.Text.ToUpper() == "LOGIN")
            {
                // All three sign-in and sign-out controls are disabled while the handler awaits,
                // so a second click cannot start an overlapping request. The finally block turns
                // them back on for every path, including the early return on a certificate
                // failure.
                link_label_manage_onine.Enabled = false;
                link_display_errors.Enabled = false;
                oMILoginLogout.Enabled = false;
                try
                {
                    if (NetworkTest.CheckInternetavailability() == true)
                    {
                        if (!CIAMLogin.IsValidCIAMCertificate())
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(ApplicationName_RemoveWhiteSpace, SslLoadError), Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        if (await LoadCIAMLogin())
                        {
                            if (CIAMLogin.CaimGlobalGUID != string.Empty)
                            {
                                int iOperatorCount = 0;
                                CDatabaseManager oCDatabaseManager = CDatabaseManager.GetInstance();
                                // A cloud identity is matched to a local operator by its current
                                // global ID first. The preferred ID is tried only when that finds
                                // nothing. Exactly one match on the preferred ID re-links that
                                // operator row to the current ID.
                                iOperatorCount = oCDatabaseManager.GetRowCount(TableType.OPERATORUSERNAMECIAMGUID, CIAMLogin.CaimGlobalGUID);
                                if (iOperatorCount == 0 && CIAMLogin.Preferred_CaimGlobalGUID != string.Empty)
                                {
                                    iOperatorCount = oCDatabaseManager.GetRowCount(TableType.OPERATORUSERNAMECIAMGUID, CIAMLogin.Preferred_CaimGlobalGUID);
                                    if (iOperatorCount == 1)
                                    {
                                        UpdateboschGlobalID(CIAMLogin.CaimGlobalGUID, CIAMLogin.Preferred_CaimGlobalGUID);
                                    }
                                }
                                // No local operator is linked to this identity, so it goes through
                                // soft mapping.
                                if (iOperatorCount == 0)
                                {
                                    PerformSoftmapping(CIAMLogin.CaimGlobalGUID);
                                }
                                else
                                {
                                    DataTable currentOperatorInfo = (DataTable)oCDatabaseManager.GetRecord(DataType.OPERATORGLOBALGUID, CIAMLogin.CaimGlobalGUID);
                                    AutomateUserName = currentOperatorInfo.Rows[0][WELCOME_USERNAME].ToString();
                                    AutomatePWD = m_oEncryption.DecryptString(currentOperatorInfo.Rows[0][CFGPASSWORD].ToString());

                                    // The cloud identity belongs to a different local operator
                                    // than the one signed in. The current screen settings are
                                    // saved and the session is logged offline. Then the login
                                    // prompt runs with AutomateRPSLogin set and the matched
                                    // operator's name and decrypted password stored.
                                    if (m_oLoggedOperator.UserName != CCruxDialog.AutomateUserName)
                                    {
                                        CMessageBox.Show(m_oResourceManger.GetResourceString(StatusBarMessage.ONLINE_OFFLINE_MODE_RAMV_USER_CHANGE, RPS_USER_CHANGE), Caption);
                                        CCruxDialog.AutomateRPSLogin = true;

                                        //Saving current settings as there is user name change in RPS
                                        pbShowtooltip.Visible = false;
                                        SaveScreenSettings(m_eLists);
                                        m_bLoginStatus = false;
                                        CCruxDialog.Login_status = m_bLoginStatus;
                                        RefreshSettings();
                                        HandleLinksBar();
                                        // Log RPS - OFFLINE with the New User Name - Line + USERNAME
                                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.U_RPS_OFFLINE011, m_oLoggedOperator.UserName, m_oResourceManger.GetResourceString(RPSONLINE, USER) + Space + m_oLoggedOperator.UserName);
                                        PerformLogin();
                                    }
                                    else
                                    {
                                        // Same operator, so no switch is needed. The stored
                                        // credentials are cleared so they do not linger.
                                        CCruxDialog.AutomateRPSLogin = false;
                                        CCruxDialog.AutomateUserName = string.Empty;
                                        CCruxDialog.AutomatePWD = string.Empty;
                                    }

                                }
                                // The refresh timer starts only when both an access token and a
                                // refresh token were received.
                                if (!string.IsNullOrEmpty(CIAMLogin.CiamAccessToken) && !string.IsNullOrEmpty(CIAMLogin.CiamRefreshToken))
                                    tmrCIAMToken.Enabled = true;
                            }
                        }
                        // The status bar and the memory-mapped file are refreshed after every
                        // sign-in attempt made while the network is up, whether it succeeded or
                        // not.
                        UpdateStatusBarOnlineService();
                        CreateMemoryMappedFile();
                    }
                    else
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(NETWORKISNOTAVAIABKE, FAILED_TO_LOGIN), Caption);
                    }
                }
                catch (Exception ex)
                {

                }
                finally
                {
                    link_label_manage_onine.Enabled = true;
                    link_display_errors.Enabled = true;
                    oMILoginLogout.Enabled = true;
                }

            }

            else if (link_label_manage_onine.Text.ToUpper() == "LOGOUT")
            {

                link_label_manage_onine.Enabled = false;
                link_display_errors.Enabled = false;
                oMILoginLogout.Enabled = false;
                try
                {
                    // Sign-out is attempted only when an access token exists. Otherwise the
                    // controls are simply re-enabled.
                    if (CIAMLogin.CiamAccessToken != string.Empty)
                    {
                        if (NetworkTest.CheckInternetavailability() == true)
                        {
                            var ciamLogin = new CIAMLogin();
                            var isLogoutStatus = await ciamLogin.PerformCIAMLogout();
                            // Stored credentials and the user panel are cleared only when the
                            // service reports a successful logout.
                            if (isLogoutStatus == true)
                            {
                                CCruxDialog.AutomateUserName = string.Empty;
                                CCruxDialog.AutomatePWD = string.Empty;
                                sbpUser.Text = string.Empty;
                                UpdateStatusBarOnlineService();
                                CreateMemoryMappedFile();
                            }
                        }
                        else
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(NETWORKISNOTAVAIABKE, FAILED_TO_LOGOUT) + Environment.NewLine +
                                           m_oResourceManger.GetResourceString(TRY_AGAIN_CONNECT_TO_VPN, TRY_AGAIN_RECONNECT_TO_VPN), Caption);
                            return;
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    link_label_manage_onine.Enabled = true;
                    link_display_errors.Enabled = true;
                    oMILoginLogout.Enabled = true;
                }
            }

        }

        private async void TimerToken_Tick(object sender, EventArgs e)
        {
            // The refresh uses the static refresh token and is skipped while no login instance
            // exists.
            if (ciamlogin != null)
                await ciamlogin.GetCIAMAccessTokenFromRefreshToken(CIAMLogin.CiamRefreshToken);
        }

        #endregion
    }
}
