/*
 * Refreshes the cloud status shown for a device row in the list grid, and handles the
 * online-service link and the CIAM token timer. RefreshCellGridCloudStatus asks the web bridge for
 * a panel's online status on a pool thread and rewrites the row's MessageBarStatus cell. The
 * resize handler chooses between the OST-paired and unpaired update paths. Each of those paths
 * hops to a pool thread and then marshals straight back onto the grid's thread through Invoke. The
 * link handler keeps reopening the account assistant until it exits with an action that does not
 * loop back, and the timer either prepares OTP data for the service portal or fetches a user hub
 * access token.
 */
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
        /// <summary>
        /// Only rows whose status cell already reads CloudStatusUploaded and that have a non-empty
        /// panel product id are queried. An ONLINE status maps to Uploaded, OFFLINEWITHDATA maps to
        /// SavedAndUpdatedInTheCloud, and any other, null or empty status maps to SavedToCloud. Any
        /// exception is swallowed, so the row keeps its previous value.
        /// </summary>
        private async System.Threading.Tasks.Task RefreshCellGridCloudStatus(int currentRow)
        {
            System.Data.DataView dataView = null;
            try
            {
                // If dgList is not bound to a DataView, the cast throws and dataView stays null,
                // so the finally block skips EndEdit.
                dataView = (System.Data.DataView)((System.Windows.Forms.DataGrid)dgList).DataSource;

                if (dataView[currentRow][MessageBarStatus].ToString() != CloudStatusUploaded)
                    return;

                string panelproductid = dataView[currentRow][PanelProductID].ToString();
                if (string.IsNullOrEmpty(panelproductid))
                    return;

                var webBridgeHandler = new RalsaRa.WebBridgeServiceHandler();
                var cloudStatus = new RalsaRa.WebbridgeCloudStatus();

                // The status call runs off the calling thread, and the row is written after the
                // await resumes, using the status object assigned inside the lambda.
                await System.Threading.Tasks.Task.Run(() =>
                {
                    cloudStatus = webBridgeHandler.GetDeviceOnlineStatus(panelproductid);
                });

                if (cloudStatus != null && !string.IsNullOrEmpty(cloudStatus.onlineStatus))
                {
                    // The returned status is upper-cased before it is compared, so the casing sent
                    // by the service does not affect the match.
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
                // Runs after the early returns as well, committing any pending edit on the row.
                if (dataView != null)
                    dataView[currentRow].EndEdit();
            }
        }

        /// <summary>
        /// The pool thread only blocks on Invoke, so UpdateSelectedDeviceStatus itself runs on the
        /// grid's owning thread. Its int result is discarded, and exceptions are swallowed.
        /// </summary>
        private async Task UpdateCurrentRowWithCloudStatus(int currRowIndex)
        {
            try
            {
                await Task.Run(() =>
                {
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
            // The refresh only happens when cloud is enabled, the CSV list is shown and no header
            // is selected. Otherwise the handler does nothing.
            if (chkEnableCloud.Checked && m_eLists == RPSList.CSV && !bHeaderSelected && this.dgList != null)
            {
                int currRowIndex = 0;
                try
                {
                    var cell = ((System.Windows.Forms.DataGrid)this.dgList).CurrentCell;
                    // Reading CurrentCell with no row selected throws, and the catch below treats
                    // that as a no-op.
                    currRowIndex = cell.RowNumber;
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
        /// <summary>
        /// Same marshalling pattern as UpdateCurrentRowWithCloudStatus, but for devices that are
        /// not OST-paired.
        /// </summary>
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
            try
            {

                Cursor = Cursors.WaitCursor;
                object oSelectedKey;
                int iRet = 1;
                int countFound = 0;
                // FindRowByName writes the matching row index into iRet, and a negative value
                // means the online-service row was not found.
                FindRowByName(lstDevices, CResourceManger.GetInstance().GetResourceString(CCruxDialog.IDS_S_LT_O_ONLINE_SERVICE, CCruxDialog.IDS_S_LT_O_ONLINE_SERVICE), colName, ref iRet, ref countFound);
                if (iRet >= 0)
                {

                    m_oCurrentRow = iRet;
                    oSelectedKey = lstDevices.Item(m_oCurrentRow, colKey);
                    m_oCurrentCell = new CCellStructure(m_oCurrentRow, colKey);

                    bool accountAssistantExit = false;
                    // A FirmwareUpgrade exit opens the wiki and a ReportsToolTab exit selects the
                    // first tab, and both reopen the assistant. Any other exit ends the loop.
                    while (!accountAssistantExit)
                    {
                        Ixdalin.AccountAssistant.Model.ExitActions exitAssistantAction = OpenAccountAssistant(oSelectedKey);
                        if (exitAssistantAction == Ixdalin.AccountAssistant.Model.ExitActions.FirmwareUpgrade)
                        {
                            new ServicePortalHandler().VisitRPS2Wiki();
                        }
                        else if (exitAssistantAction == Ixdalin.AccountAssistant.Model.ExitActions.ReportsToolTab)
                        {
                            tabIndex.SelectedIndex = 0;
                        }
                        else
                        {
                            accountAssistantExit = true;
                        }
                    }
                    Cursor.Current = Cursors.Default;
                    return;

                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

            }
            catch (System.Exception ex)
            {
            }
            finally
            {
                // Restores the form cursor on every path, including when the assistant throws.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Acts only when CIAM is enabled, CIAM login is not disabled and a security token is
        /// present. The &amp; evaluates both manager flags before the token check.
        /// </summary>
        private async void tmrCIAMToken_Tick(object sender, EventArgs e)
        {
            //Enable check CIAM Login based on website portal configurations
            if (RPSManager.GetInstance().CIAMEnabled & !RPSManager.GetInstance().DisableCiamlogin && CIAMLogin.CIAMSecurityToken != AzureDevOpsConfig.Constants.EmptyString)
            {

                //Lets generate and store OTP token for ServicePortalUI.
  
                if (!CCruxDialog.CIAMSwitchtoUserHub)
                {
                
                try
                {
                   
                    //Lets get the user OTP details for PPS
                    UI.UIDelegates.CIAMLoginDelegate ciamDelegateFunction = new UI.UIDelegates.CIAMLoginDelegate(ServicePortalUI.SetInfoForServicePortal);
                    // The multicast delegate calls SetInfoForServicePortal and then
                    // DecryptandExtractUserOTPInformation, both with the same BosUUID.
                    ciamDelegateFunction += ServicePortalUI.DecryptandExtractUserOTPInformation;                 
                    ciamDelegateFunction(CIAMLogin.CIAMBosUUID );
                    // Added for getting the OTP for PPS ENDS                    
                }
                                catch(Exception ez)
                {
                    //Lets Log the Info
                    string loggedinBosUID = "Logged in BosUID is:" + CIAMLogin.CIAMBosUUID;                 
					
					try
                    {

						// When a login result exists, the logged id is read from its claim, and
						// otherwise a fixed id string is logged in its place.
						if(CIAMLogin._objLoginResult!=null)
						{
						  loggedinBosUID = "Logged in BosUID is:" + CIAMLogin._objLoginResult.User.FindFirst(AzureDevOpsConfig.Constants.LoggedInBosUID)?.Value;
						  CErrorLog.GetInstance().ShowMessage(new RAMVException(AzureDevOpsConfig.Constants.LoggedInBosUID+"nocontext_OTP Extraction timer",new Exception(loggedinBosUID)));
						}
						else
							{
									loggedinBosUID = "Logged in BosUID is:00000000-0000-0000-0000-000000000000";
									 CErrorLog.GetInstance().ShowMessage(new RAMVException(AzureDevOpsConfig.Constants.LoggedInBosUID+"nocontext_OTP Extraction timer",new Exception(loggedinBosUID)));
							}
						//Lets log the error to the Custom events API
						object[] parms;
						// The custom event carries the BosUUID and the RPS user name.
						parms = new object[] { CIAMLogin.CIAMBosUUID, RPSManager.GetInstance().UserName };                         
						LogEvent(AzureDevOpsConfig.Constants.ErrorinRetrievingOTP, parms, true, true);



                    }
					catch(Exception otpex)
					{
						// A failure while logging is itself logged here, so no exception leaves
						// the async void timer handler.
						string Exceptionmessage = "Error:"+otpex.Message;
						CErrorLog.GetInstance().ShowMessage(new RAMVException(otpex.StackTrace+" nocontext_OTP Extraction timer",new Exception(Exceptionmessage)));
					}
                }
                }
                else
                {
                     // When switched to the user hub, an access token is fetched instead of OTP
                     // details.
                     ServicePortalUI.GetUserPortalInfoAccessToken();
                }
            }
            //Enable Check CIAM Login based on Website portal configurations ENDS
        }


        #endregion
    }
}
