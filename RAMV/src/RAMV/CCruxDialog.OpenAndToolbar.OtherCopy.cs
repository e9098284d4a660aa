/*
 * Builds status and dealer data for the management agent and the online dealer service, and
 * handles this form's splash screen, exit, login/logout, system configuration and toolbar
 * commands. BoschAgentInfo reads the registry, the OS bitness and the SSH status table into one
 * tagged string. PublishDealerInfo sends locally stored dealer details to the online dealer
 * service only while no customer ID is stored, and reports outcomes through lstRPSManagerErrors.
 * Opening a panel goes from the toolbar dispatcher through Open(), which may route through the
 * account assistant, to Open(key, find). That method locks the panel in m_oLock_UnLock, writes
 * shared memory-mapped data, and hands the account to one of two legacy viewer objects. The login
 * and logout handlers share m_oLoggedOperator and m_bLoginStatus, which drive the menu and toolbar
 * state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Linq;
using System.Runtime.CompilerServices;
using ActivityLog;
using d;
using Bosch.AccountAssistant.Model;
using Bosch.RpsSystemData;
using ConfigurationServices;
using RAMV.DataStorage;
using RAMV.DataBaseManager;
using DatFileIntegration;
using RAMV.ExceptionHandler;
using RAMV.RAMVControls;
using RAMV.RAMVTypeLib;
using RAMV.ConfigurationSettings;
using RalsaRa;
using Bosch.PanelConfig.Interfaces;
using System.Security.Cryptography;
using System.Management.Instrumentation;
using System.ServiceProcess;
using System.Security.Policy;
using System.Security.Principal;
using RPSCloud;
using RPSLicensing;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using System.IO.MemoryMappedFiles;
using System.DirectoryServices;
using RpsTLB;
using System.Drawing;
using ViperLegacy;
using Newtonsoft.Json;
using Microsoft.Win32;
namespace RAMV
{
	/// <summary>
	/// Summary description for CCruxDialog.
	/// </summary>
	public partial class CCruxDialog : System.Windows.Forms.Form
	{
        /// <summary>
        /// Returns seven fields appended in a fixed order: set-pairing value, paired state, manager
        /// GUID, version, AD state, BSM status and BSM reconfiguration state. Each field is a label
        /// constant, then rpsConst.cly, then the value formatted with rpsConst.czj, then
        /// rpsConst.czh. Each value read has its own catch that formats an empty value instead, so
        /// a missing registry value still yields all seven fields.
        /// </summary>
        public string BoschAgentInfo(string RPSManagerGUID)
        {
            // Stays empty when a failure escapes the inner catches, such as the status table call.
            // Callers then get string.Empty, not a partial string.
            string _BoschAgentInfo = string.Empty;
            CLogFileManager logFileMngr = CLogFileManager.GetInstance();
            try
            {
                string rpsConstClineTag = rpsConst.cly;
                string rpsConstczhTag = rpsConst.czh;
                StringBuilder builder = new StringBuilder();

                //Get OST was Paired or not.
                string setIsOSTPaired = rpsConst.czi;
                var rpsConstRegLocation = rpsConst.aiz;
                var rpsConstRegKeyName = rpsConst.czk;
                var rapsConstOSTPaired = rpsConst.czm;
                var rapsConstOSTNotPaired = rpsConst.ajp;
                
                // OpenSubKey returns null for a missing key. The GetValue calls on it then throw,
                // and the inner catches turn this into empty values for the first two fields.
                RegistryKey backgroundRegKey = Registry.LocalMachine.OpenSubKey(rpsConstRegLocation, true);
                try
                {
                    // A missing value makes GetValue return null, so ToString throws and the catch
                    // below writes the empty form of the field.
                    setIsOSTPaired = setIsOSTPaired + rpsConstClineTag + string.Format(rpsConst.czj, backgroundRegKey.GetValue(rpsConstRegKeyName).ToString()) + rpsConstczhTag;
                }
                catch
                {
                    setIsOSTPaired = setIsOSTPaired + rpsConstClineTag + string.Format(rpsConst.czj, string.Empty) +rpsConstczhTag;
                }
                builder.Append(setIsOSTPaired);
                string isOSTPaired = rpsConst.czl;
                try
                {
                    // Only a value whose text equals rpsConst.auc counts as paired. Any other
                    // value gives the not-paired text, and a missing key or value gives an empty
                    // field.
                    if (backgroundRegKey.GetValue(rpsConst.cvv).ToString() == rpsConst.auc)
                    {
                        isOSTPaired =isOSTPaired + rpsConstClineTag +  string.Format(rpsConst.czj,rapsConstOSTPaired)+rpsConstczhTag;
                    }
                    else
                    {
                        isOSTPaired =isOSTPaired + rpsConstClineTag + string.Format(rpsConst.czj,rapsConstOSTNotPaired) +rpsConstczhTag;
                    }
                }
                catch
                {
                    isOSTPaired =isOSTPaired+ rpsConstClineTag + string.Format(rpsConst.czj, string.Empty) +rpsConstczhTag;
                }
                builder.Append(isOSTPaired);

                //RPS Manager GUID
                string rpsManagerGUID = rpsConst.czn + rpsConstClineTag + string.Format(rpsConst.czj, RPSManagerGUID) +rpsConstczhTag;
                builder.Append(rpsManagerGUID);

                //RPS Version
                string RPSVersion = rpsConst.czo;
                var rpsConstRegLocation2 = rpsConst.czp;

                var rpsConstRPSAPPVersion = rpsConst.czq;
                try
                {
                    // This key is opened read-only, and the version text is trimmed before
                    // formatting.
                    RegistryKey regKey = Registry.LocalMachine.OpenSubKey(rpsConstRegLocation2);
                    RPSVersion = RPSVersion + rpsConstClineTag + string.Format(rpsConst.czj, regKey.GetValue(rpsConstRPSAPPVersion).ToString().Trim()) +rpsConstczhTag;
                }
                catch 
                {
                    RPSVersion = RPSVersion + rpsConstClineTag + string.Format(rpsConst.czj, string.Empty) +rpsConstczhTag;
                }
                builder.Append(RPSVersion);
                

                string isADConfigured = rpsConst.czr;

                var rpsConstStringADCon = rpsConst.czs;
                var rpsConstStringADNotCon = rpsConst.czt;
                try
                {
                    // This field depends only on Environment.Is64BitOperatingSystem: a 32-bit OS
                    // gives rpsConstStringADCon and a 64-bit OS gives rpsConstStringADNotCon.
                    if (!Environment.Is64BitOperatingSystem)
                    {
                        isADConfigured = isADConfigured + rpsConstClineTag + string.Format(rpsConst.czj, rpsConstStringADCon) +rpsConstczhTag;
                    }
                    else
                    {
                        isADConfigured =  isADConfigured +rpsConstClineTag+ string.Format(rpsConst.czj, rpsConstStringADNotCon) +rpsConstczhTag;
                    }
                }
                catch
                {
                    isADConfigured = isADConfigured +rpsConstClineTag+ string.Format(rpsConst.czj, string.Empty) +rpsConstczhTag;
                }
                builder.Append(isADConfigured);

                //Manage BSM status
                string managagedBSMStatus = rpsConst.czu;
                string managedBSMFailedStatus = rpsConst.czv;
                // A null table makes the Rows access throw into the outer catch, so the whole
                // method returns an empty string.
                DataTable dtSSHStatus = CDatabaseManager.GetInstance().GetDataTable(TableType.SSHStatus);

                if (dtSSHStatus.Rows.Count != 0)
                {
                    try
                    {
                        // Only row 0 is read. Windows CRLF pairs are replaced with rpsConst.zf
                        // first, so the split cuts only at a remaining bare line feed, and the
                        // text before it is kept.
                        managagedBSMStatus =  managagedBSMStatus + rpsConstClineTag + string.Format(rpsConst.czj, (dtSSHStatus.Rows[0][0].ToString()
                          .Replace(Environment.NewLine, rpsConst.zf)).Split('\n')[0]) +rpsConstczhTag;
                    }
                    catch
                    {
                        managagedBSMStatus = managagedBSMStatus + rpsConstClineTag + string.Format(rpsConst.czj, string.Empty) +rpsConstczhTag;
                    }
                    try
                    {
                        // Column 1 equal to this machine's name gives rpsConst.bei. Otherwise
                        // column 2 is compared with this host's first IPv4 address: empty gives
                        // rpsConst.aei, equal gives rpsConst.bei, and different gives
                        // rpsConst.czw.
                        string isBSMSelectionReconfigurationRequired = dtSSHStatus.Rows[0][1].ToString();
                        if (!string.IsNullOrEmpty(isBSMSelectionReconfigurationRequired) && isBSMSelectionReconfigurationRequired.Equals(Environment.MachineName))
                        {
                            isBSMSelectionReconfigurationRequired = rpsConst.bei;
                        }
                        else
                        {
                            // With no IPv4 address, FirstOrDefault returns null and ToString
                            // throws. The catch then writes an empty reconfiguration field.
                            var rpsIpvFourAddress = Dns.GetHostEntry(Dns.GetHostName()).AddressList
                        .FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork).ToString();
                            string secInfoBoschManagementSupportIp = dtSSHStatus.Rows[0][2].ToString();
                            if (string.IsNullOrEmpty(secInfoBoschManagementSupportIp))
                            {
                                isBSMSelectionReconfigurationRequired = rpsConst.aei;
                            }
                            else if (secInfoBoschManagementSupportIp.Equals(rpsIpvFourAddress))
                            {
                                isBSMSelectionReconfigurationRequired = rpsConst.bei;
                            }
                            else
                            {
                                isBSMSelectionReconfigurationRequired = rpsConst.czw;
                            }
                        }
                        managedBSMFailedStatus = managedBSMFailedStatus + rpsConstClineTag + string.Format(rpsConst.czj, isBSMSelectionReconfigurationRequired) +rpsConstczhTag;
                    }
                    catch
                    {
                        managedBSMFailedStatus = managedBSMFailedStatus + rpsConstClineTag + string.Format(rpsConst.czj, string.Empty) +rpsConstczhTag;
                    }
                }
                else
                {
                    // With no status rows, both BSM fields are still appended with empty values,
                    // so the field count stays at seven.
                    managagedBSMStatus = managagedBSMStatus + rpsConstClineTag + string.Format(rpsConst.czj, string.Empty) +rpsConstczhTag;
                    managedBSMFailedStatus = managedBSMFailedStatus + rpsConstClineTag + string.Format(rpsConst.czj, string.Empty) +rpsConstczhTag;
                }
                builder.Append(managagedBSMStatus);
                builder.Append(managedBSMFailedStatus);
                _BoschAgentInfo = builder.ToString();
                // The finished string is written to the log before it is returned.
                logFileMngr.WriteLog(rpsConst.cqp, rpsConst.czx, _BoschAgentInfo);
            }
            catch (Exception ex)
            {
                logFileMngr.WriteExceptionLog(ex, rpsConst.cqp, rpsConst.czx);
            }
            return _BoschAgentInfo;
        }

        /// <summary>
        /// Makes no change when the stored dealer row already has a customer ID. Otherwise it
        /// checks internet access and pings the service, stopping at the first failure. It then
        /// either publishes the local details, when the service has no dealer for sapDealerID, or
        /// copies the service's customer ID into the local record. Each outcome is reported by
        /// adding a resource string to lstRPSManagerErrors rather than by a return value.
        /// </summary>
        public void PublishDealerInfo(string sapDealerID, string sapCustomerID)
		{
			CLogFileManager logFileMngr = CLogFileManager.GetInstance();
			logFileMngr.WriteLog(rpsConst.cqp, rpsConst.czy, rpsConst.czz);
			try
			{
				this.Cursor = Cursors.WaitCursor;

				// A non-null table with no rows makes Rows[0] throw. The general catch only logs
				// it, and no message is added.
				DataTable myTableRASDetails = CDatabaseManager.GetInstance().GetDataTable(TableType.RemoteAccessServerDetails);
				CRASDealerInfoData rasDealerInfoDataObj = CRASDealerInfoData.Create();
				if (myTableRASDetails != null)
				{
					// With a null table, the object stays as CRASDealerInfoData.Create() built it,
					// and its empty CustomerID leads into the service path.
					rasDealerInfoDataObj.LoadData(myTableRASDetails.Rows[0]);
				}

				// If Customer ID is available it means customer already exist for current dealer
				if (String.IsNullOrEmpty(rasDealerInfoDataObj.CustomerID))
				{

					logFileMngr.WriteLog(rpsConst.cqp, rpsConst.czy, rpsConst.daa);

					if (NetworkTest.CheckInternetavailability())
					{
						logFileMngr.WriteLog(rpsConst.cqp, rpsConst.czy, rpsConst.bpk);
						DealerServiceHandler dealerServiceHandle = new DealerServiceHandler();

						if (dealerServiceHandle.PingCustomerManagerSVC())
						{
							logFileMngr.WriteLog(rpsConst.cqp, rpsConst.czy, rpsConst.bpl);

							// A null result means the service has no dealer for this ID, so the
							// local details are published. A non-null result supplies the customer
							// ID to store locally.
							CRASDealerInfoData resultDealerInfoDataObj = dealerServiceHandle.GetDealerInfoByDealerID(sapDealerID);

							if (resultDealerInfoDataObj == null)
							{
								logFileMngr.WriteLog(rpsConst.cqp, rpsConst.czy, rpsConst.dab);
								// Publishing needs a table whose row 0 has non-empty values in
								// columns rpsConst.ww and rpsConst.bvb. A null table or either
								// empty value only adds a message.
								if (myTableRASDetails != null && !string.IsNullOrEmpty(myTableRASDetails.Rows[0][rpsConst.ww].ToString()) && !string.IsNullOrEmpty(myTableRASDetails.Rows[0][rpsConst.bvb].ToString()))
								{
									// Export dealer details
									rasDealerInfoDataObj.SapDealerID = sapDealerID;
									// The IDs passed by the caller overwrite whatever LoadData
									// read, before the object is sent.
									rasDealerInfoDataObj.SapCustomerID = sapCustomerID;
									if (dealerServiceHandle.PublishDealerInfo(rasDealerInfoDataObj))
									{
										lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(rpsConst.bqa, rpsConst.bqb));
										logFileMngr.WriteLog(rpsConst.cqp, rpsConst.czy, rpsConst.bqf);
									}
									else
									{
										lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(rpsConst.bqd, rpsConst.bqe));
										logFileMngr.WriteLog(rpsConst.cqp, rpsConst.czy, rpsConst.bqg);
									}
								}
								else
								{
									logFileMngr.WriteLog(rpsConst.cqp, rpsConst.czy, rpsConst.dac);
									lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(rpsConst.dad, rpsConst.dae));
								}
							}
							else
							{
								logFileMngr.WriteLog(rpsConst.cqp, rpsConst.czy, rpsConst.bpy);

								// Saving the service's customer ID locally means the next call
								// finds a non-empty CustomerID and skips the whole service path.
								rasDealerInfoDataObj.CustomerID = resultDealerInfoDataObj.CustomerID;

								if (rasDealerInfoDataObj.ID == -1)
								{
									// A loaded ID of -1 is replaced by 1 before SetRecord, so the
									// record is written under ID 1.
									rasDealerInfoDataObj.ID = 1;
								}
								CDatabaseManager.GetInstance().SetRecord(DataType.RASDealerInfoType, rasDealerInfoDataObj);
								logFileMngr.WriteLog(rpsConst.cqp, rpsConst.czy, rpsConst.bvd);

								lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(rpsConst.bpq, rpsConst.bpr));
								// Runs after the local save. It only adds an extra message when
								// the service record differs from the local one, and changes
								// neither record.
								if (dealerServiceHandle.IsDifferenceFound(rasDealerInfoDataObj, resultDealerInfoDataObj))
								{
									lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(rpsConst.daf, rpsConst.dag));
								}
							}
						}
						else
						{
							logFileMngr.WriteLog(rpsConst.cqp, rpsConst.czy, rpsConst.bqh);
							lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(rpsConst.afi, rpsConst.bqi));
						}
					}
					else
					{
						logFileMngr.WriteLog(rpsConst.cqp, rpsConst.czy, rpsConst.bqj);
						lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(rpsConst.agm, rpsConst.agn));
					}
				}
			}
			catch (RalsaRa.RPSOnlineServiceException rasEx)
			{
				// Service exceptions add the user message with the exception text appended. All
				// other exceptions are only logged, with no user-facing message.
				lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(rpsConst.bqd, rpsConst.bqe) + rasEx.Message);

			}
			catch (Exception ex)
			{
				logFileMngr.WriteExceptionLog(ex, rpsConst.dah, rpsConst.czy);
			}
			finally
			{
				// Restores the cursor on every path, including the early exits and both catches.
				this.Cursor = Cursors.Default;
			}
		}

        /// <summary>
        /// To Display Splash Screen
        /// </summary>
        /// <param name="sInitialStatus"></param>
        public void DisplaySplashScreen(string sInitialStatus)
        {
            //Create Splash object only if it not created.
            if (m_oSplash == null)
            {
                // The splash object is created lazily and reused by later Display calls.
                m_oSplash = new CSplash();
            }

            m_oSplash.Display();
            // The status text is set after Display, on the already shown splash.
            m_oSplash.UpdateOperation(sInitialStatus);
        }


        /// <summary>
        /// To Create Splash Screen
        /// </summary>
        public void CreateSplashScreen()
        {
            //Create Splash object only if it not created.
            if (m_oSplash == null)
            {
                m_oSplash = new CSplash();
            }
        }

        /// <summary>
        /// To Destroy Splash Screen
        /// </summary>
        public void DestroySplashScreen()
        {
            // Needs CreateSplashScreen or DisplaySplashScreen to have run first. m_oSplash is not
            // cleared here, so a later Display reuses the same object.
            m_oSplash.Dismiss();
        }
        /// <summary>
        /// To Enable/Disable Main Toolbar items depending on Login/Logout
        /// </summary>
        private void RefreshMainToolBar()
        {
            // Every toolbar item gets the same state, m_bLoginStatus, so all items are enabled
            // while logged in and all are disabled after logout.
            for (int i = 0; i < tbMain.Items.Count; i++)
            {
				tbMain.Items[i].Enabled = m_bLoginStatus;
            }
        }

		private void SetBusyStatus()
		{
			// Paired with SetNormalStatus around long steps in Open and ShowSystemConfiguration.
			// It sets the application-wide Cursor.Current, not this form's Cursor property.
			Cursor.Current = Cursors.WaitCursor;
		}

		private void SetNormalStatus()
		{
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// An activity entry naming the operator is written only when someone is logged in.
		/// DestroyDialog then runs in both cases.
		/// </summary>
		private void oMIExit_Click(object oSender, System.EventArgs oEventArgs)
		{
			try
			{
				if (m_oLoggedOperator != null)
                {
					CActivityTypeSettings.GetInstance().WriteToActivity( eActivityTypesID.RAMVEventDebug, m_oResourceManger.GetResourceString(rpsConst.bwu, rpsConst.bwv), m_oResourceManger.GetResourceString(rpsConst.dai, rpsConst.daj) +  rpsConst.zf + m_oLoggedOperator.UserName);
                }
				DestroyDialog();
			}
			catch(Exception e)
			{
				//if the class is not initilised yet there will be Null pointer Exception in GetInstace
				CErrorLog.GetInstance().ShowMessage(e); 
			}
		}
		/// <summary>
		/// When a CIAM login is required and LoginAsync reports a non-empty status, the handler
		/// returns early and leaves the login state as it was. Every other path that finishes
		/// clears m_oLoggedOperator and m_bLoginStatus at the end, even after the login dialog
		/// returns OK.
		/// </summary>
		private async void oMILoginLogout_Click(object oSender, System.EventArgs oEventArgs)
		{
			// This sets the process-wide protocol for ServicePointManager connections before any
			// cloud call is made.
			System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
			string ciamToken = string.Empty;

			CLogFileManager rpsOnlineLogFileManager = CLogFileManager.GetInstance();
			rpsOnlineLogFileManager.WriteLog(rpsConst.aom, rpsConst.bew, rpsConst.yf);

			try
			{
				this.Cursor = Cursors.WaitCursor;
				bool result = false;

				// The CIAM requirement is queried only when rpsConst.yf does not start with
				// rpsConst.aom. Otherwise result stays false and the non-CIAM branch is logged.
				if (!rpsConst.yf.StartsWith(rpsConst.aom))
				{
					result = await CRalsaRa.GetInstance().IsCIAMAuthenticationRequired();
				}

				if (result)
				{
					rpsOnlineLogFileManager.WriteLog(rpsConst.aom, rpsConst.bew, rpsConst.bex + rpsConst.hstart + RPSCloud.CloudRestfulService.CloudUrl + rpsConst.hend);
					CiamAuthentication.Authentication ciamAuthenticationObject = new CiamAuthentication.Authentication();
					// An empty status means success, and AccessToken is then read. A non-empty
					// status ends the handler, and it is compared with rpsConst.camLogout only to
					// choose a log line.
					string ciamLoginStatus = await ciamAuthenticationObject.LoginAsync();

					if (!string.IsNullOrEmpty(ciamLoginStatus))
					{
						if (ciamLoginStatus.Equals(rpsConst.camLogout))
						{
							rpsOnlineLogFileManager.WriteLog(rpsConst.aom, rpsConst.bew, rpsConst.bfs);
						}
						this.Cursor = Cursors.Default;
						return;
					}

					ciamToken = ciamAuthenticationObject.AccessToken;
				}
				else
				{
					rpsOnlineLogFileManager.WriteLog(rpsConst.aom, rpsConst.bew, rpsConst.bez + rpsConst.hstart + RPSCloud.CloudRestfulService.CloudUrl + rpsConst.hend);
				}

				if (((RAMVTypeLib.IData)m_oLoggedOperator) != null)
				{
                 	rpsOnlineLogFileManager.WriteLog(rpsConst.aom, rpsConst.bew, rpsConst.bfa);
                        
					// The stored operator record is cleared before the login dialog is shown.
					CDatabaseManager.GetInstance().SetRecord(DataType.OperatorType, null);

					if (Config.GetInstance().ShowDevLoginDlg)
					{
                        rpsOnlineLogFileManager.WriteLog(rpsConst.aom, rpsConst.bew, rpsConst.bfb);
                        CSingleSignOnLoginDialog oLoginDialog = null;

						if (!rpsConst.yf.StartsWith(rpsConst.aom))
						{
							// A CIAM login passes true with the token just obtained. Otherwise
							// false is passed, with ciamToken still empty.
							if (result)
							{
								oLoginDialog = new CSingleSignOnLoginDialog(true, ciamToken);
							}
							else
							{
								oLoginDialog = new CSingleSignOnLoginDialog(false, ciamToken);
							}
						}

						DialogResult oDialogResult = oLoginDialog.DisplayMe();

						if (oDialogResult == DialogResult.OK)
						{
							rpsOnlineLogFileManager.WriteLog(rpsConst.aom, rpsConst.bew, rpsConst.bfc);
						}
						else
						{
							rpsOnlineLogFileManager.WriteLog(rpsConst.aom, rpsConst.bew, rpsConst.bfd);
						}
						oLoginDialog = null;
					}
				}

				// Resets the logged-out state: the menu text goes back to the rpsConst.bwu
				// resource and system configuration is disabled.
				m_oLoggedOperator = null;
				m_bLoginStatus = false;
				oMILoginLogout.Text = m_oResourceManger.GetResourceString(rpsConst.bwu, rpsConst.bwv);
				oMISystemConfig.Enabled = m_bLoginStatus;

				this.pbShowtooltip.Visible = false;
				this.pbShowtooltip.GetNextControl(this.pbShowtooltip, true);
				// Moves focus to the list grid after the tooltip picture box is hidden.
				this.dgList.Select();

				// Runs after m_bLoginStatus has been set to false, so it disables every toolbar
				// item.
				this.RefreshMainToolBar();
				this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				// There is no finally block here, so the cursor has to be reset in the catch as
				// well.
				this.Cursor = Cursors.Default;
				rpsOnlineLogFileManager.WriteExceptionLog(ex, rpsConst.aom, rpsConst.bew);
				CErrorLog.GetInstance().ShowMessage(ex);
			}
		}

		private void oMISystemConfig_Click(object oSender, System.EventArgs oEventArgs)
		{
			// Full tab pages, no automation and no cloud connectivity section.
			ShowSystemConfiguration(true, false);
		}

		/// <summary>
		/// A simpler variant of ShowSystemConfiguration. It passes no operator GUID, no
		/// migrate-button or cloud flag, and handles no logout. It returns true once the dialog
		/// closes and false if anything throws, and it leaves the wait cursor set for the caller to
		/// reset.
		/// </summary>
		public bool ShowSystemConfigurationForFirstTime(bool bTabPageVisiblity, bool bAutomation)
		{
			try
			{
				// Assigns the shared m_oResourceManger field, which other members of this form
				// then read.
				m_oResourceManger = CResourceManger.GetInstance();
				CConfigurationDialog dlg = new CConfigurationDialog();
				if (m_oLoggedOperator != null)
				{
					dlg.LoggedUser = m_oLoggedOperator.UserName;
				}
				else
				{
					dlg.LoggedUser = m_oResourceManger.GetResourceString(rpsConst.bwu, rpsConst.bwv);
				}
				dlg.TabPageVisiblity = bTabPageVisiblity;
				//Fixed:32392-set ShowInTaskbar=true, To enable closing of migrationtool window
				if (!bTabPageVisiblity)
				{
					dlg.ShowInTaskbar = true;
				}
				dlg.Automation = bAutomation;
				dlg.DisplayDialog();
				// The wait cursor is still set when this method returns true.
				SetBusyStatus(); //Show Wait cursor..
				return true;
			}
			catch (Exception ex)
			{
				//if the class is not initilised yet there will be Null pointer Exception in GetInstace
				CErrorLog.GetInstance().ShowMessage(ex);
				return false;
			}
		}

		/// <summary>
		/// Sets IsOSTPaired from registry value rpsConst.cjk, defaulting to false when the value is
		/// missing. A missing key leaves the property unchanged. Convert.ToBoolean accepts a DWORD
		/// 1 (true) or the text "true", but throws on text such as "1". That exception is
		/// swallowed, so the property also stays unchanged.
		/// </summary>
		public void GetIsOSTPairedRegistryValue()
		{
			try
			{
				//Get OST was Paired or not.
				RegistryKey backgroundRegKey = Registry.LocalMachine.OpenSubKey(rpsConst.aiz, true);
				if (backgroundRegKey != null)
				{
					IsOSTPaired = Convert.ToBoolean(backgroundRegKey.GetValue(rpsConst.cjk, false));
				}
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Returns the dialog's result. If the dialog asks for logout, it cleans up, relaunches the
		/// application, ends this UI thread's message loop and returns Cancel. Any exception is
		/// shown and also gives Cancel.
		/// </summary>
		public DialogResult ShowSystemConfiguration(bool bTabPageVisiblity, bool bAutomation, bool bCloud = false)
		{
			try
			{
				m_oResourceManger = CResourceManger.GetInstance();
				CConfigurationDialog dlg = new CConfigurationDialog();
				// The cloud connectivity section is shown only when bCloud is true.
				dlg.ShowCloudConnectivity = bCloud;
				if (m_oLoggedOperator != null)
				{
					dlg.LoggedUser = m_oLoggedOperator.UserName;
					dlg.LoggedOperatorGUID = m_oLoggedOperator.GUID;
				}
				else
				{
					dlg.LoggedUser = m_oResourceManger.GetResourceString(rpsConst.bwu, rpsConst.bwv);
				}
				dlg.TabPageVisiblity = bTabPageVisiblity;
				dlg.MigrateButtonVisiblity = bTabPageVisiblity;
				//Fixed:32392-set ShowInTaskbar=true, To enable closing of migrationtool window
				if (!bTabPageVisiblity)
				{
					dlg.ShowInTaskbar = true;
				}
				dlg.Automation = bAutomation;
				dlg.DisplayDialog();
				try
				{
					// After the dialog closes, the status bar shows the pending-cloud-operations
					// text when that table has rows, and is cleared otherwise. A failure here
					// leaves the text as it was.
					if (CDatabaseManager.GetInstance().GetDataTable(TableType.PendingCloudOperations).Rows.Count > 0)
					{
						sbpProgress.Text = m_oResourceManger.GetResourceString(rpsConst.cym, rpsConst.cyn);
					}
					else
					{
						sbpProgress.Text = string.Empty;
					}
				}
				catch (Exception)
				{
				}
				SetBusyStatus(); //Show Wait cursor..
				if (dlg.LogoutApp)
				{
					//#76209-Need not to display logout message during RPS launch as we directly invoke API.
					if (bTabPageVisiblity)
					{
						//#86248-need logout message in all other conditions.
						CMessageBox.Show(m_oResourceManger.GetResourceString(rpsConst.dak,rpsConst.dal), m_oResourceManger.GetResourceString(rpsConst.dam,rpsConst.dan), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
					}

					//cleanup all the models and observers in RPS
					CleanUp();
					// Blocks the calling thread for 500 ms between CleanUp and the relaunch.
					Thread.Sleep(500);
					SetNormalStatus();
					SHShowFolder.LaunchApplication();
					// Ends the message loop of the current thread, and Cancel is returned to the
					// caller.
					Application.ExitThread();
					return DialogResult.Cancel;
				}
				else
				{	
					SetNormalStatus();
					if (dlg.RefreshPanelList)
					{
						// Only the panel list is reloaded. For any other list type, the refresh
						// flag has no effect.
						switch(m_eLists)
						{
							case Lists.PanelList:
								RefreshList();
								break;
							default:
								break;
						}
					}
					return dlg.DialogResult;
				}
			}
			catch(Exception e)
			{
				CErrorLog.GetInstance().ShowMessage(e);
				return DialogResult.Cancel;
			}
		}

		private void tbMain_ButtonClick(object oSender, System.Windows.Forms.ToolStripItemClickedEventArgs oToolBarButtonClickEventArgs)
		{
			// Clearing this flag means a toolbar Open always goes through the account assistant
			// check in Open().
			OpenExpertPanelView = false;
			// The clicked item's Tag must hold a ToolBarItems value. The cast runs outside any
			// try, so any other Tag throws in the handler.
			ToolBarItems eSelectedMenu = (ToolBarItems)oToolBarButtonClickEventArgs.ClickedItem.Tag;
			PerformToolBarClick(eSelectedMenu);
		}

		/// <summary>
		/// Each toolbar command maps to one action. View is called with rpsConst.cms for View and
		/// rpsConst.ckt for ExportSelection, and Filter reloads the list only on OK. A
		/// NoRecordException shows its message and then reloads the list.
		/// </summary>
		private void PerformToolBarClick(ToolBarItems eSelectedMenu)
		{
			try
			{
				switch(eSelectedMenu)
				{
					case ToolBarItems.New:
                        //Fix for #98540
                        this.pbShowtooltip.Visible = false;
						New();
						break;
					case ToolBarItems.View:
						View(rpsConst.cms);
						break;
					case ToolBarItems.Delete:
						Delete(DeleteItems.SelectedItems);
						break;
					case ToolBarItems.Locate:
						Locate();
						break;
					case ToolBarItems.Open:
						Open();
						break;
					case ToolBarItems.Filter:
						if(Filter() == DialogResult.OK)
							RefreshList();
						break;
					case ToolBarItems.DeleteView:
						Delete(DeleteItems.All);
						break;
					case ToolBarItems.EnterpriseSolution:
						EnterpriseSolution();
						break;
					case ToolBarItems.ExportSelection:
						View(rpsConst.ckt);
						break;
					case ToolBarItems.RAPBuilder:
						BuildRemoteProfile();
						break;
					case ToolBarItems.AccountAssistant:
						MessageBox.Show(rpsConst.dao);
						break;
					case ToolBarItems.SaveTemplate:
						MessageBox.Show(rpsConst.cnr);
						break;
					case ToolBarItems.ManageBoschSecurityManager:
						ManageBoschSecurityManager();
						break;
					default:
						break;
				}
			}
			catch(NoRecordException nrEx)
			{
				CErrorLog.GetInstance().ShowMessage(nrEx);
				RefreshList();
			}
			catch (Exception ex)
			{
				CErrorLog.GetInstance().ShowMessage(ex);
			}
		}

		private void Open()
		{
			//#96264-As part of Open panel lock mechanism,set default value.
			//when user open RCP, we will navigate to registration page only if last logged in user is not consent person
			Globals.SetNavigateToConnectRegistory(false);

            // Does nothing when the grid is empty, when no key is selected (SelectedKey equals
            // rpsConst.ys), or when the fifth toolbar item is disabled.
            if (((DataView)dgList.DataSource).Table.Rows.Count == 0 || SelectedKey == rpsConst.ys || !(Convert.ToBoolean(tbMain.Items[4].Enabled)))
			{
				return;
			}
			switch(m_eLists)
			{
				case Lists.PanelList:
					int iPanelType = ((CAccountData)oCurrentList.Select(SelectedKey)).PanelType;
					// Select takes the first consent row for the logged-in operator's GUID. With
					// no such row, [0] throws, and PerformToolBarClick shows that error.
					var dtAssitanceConsent = CDatabaseManager.GetInstance().GetDataTable(TableType.AssistanceConsentForm);
					dtAssitanceConsent.TableName = rpsConst.dap;

					// The assistant path needs four things: the operator's rpsConst.dar consent
					// value equals rpsConst.auc, the panel type is in list, OpenExpertPanelView is
					// false and iAppType is 0. Any other case opens the panel directly.
					if (dtAssitanceConsent.Select(rpsConst.daq + m_oLoggedOperator.GUID + rpsConst.aow)[0][rpsConst.dar].ToString() == rpsConst.auc &&  list.Contains(iPanelType) && !OpenExpertPanelView && iAppType == 0)
					{
						if (RAMV.ConfigurationSettings.CSecuritySettings.GetInstance().OperationAllowed(SecuredOperations.AccountAssistance))
						{
							// The list is reloaded for any exit action. ContinueRunBackup opens
							// the panel, RunBackup first sets the navigate flag to true and then
							// opens it, and any other action opens nothing.
							ExitActions action = OpenAccountAssistant(SelectedKey);
							RefreshList();

							switch (action)
							{
								case ExitActions.ContinueRunBackup:
									Open(SelectedKey, rpsConst.ys);
									break;
								case ExitActions.RunBackup:
									Globals.SetNavigateToConnectRegistory(true);
									Open(SelectedKey, rpsConst.ys);
									break;
							}
						}
						else
						{
							// Without the account assistance permission, a warning is shown and
							// the panel is not opened.
							CMessageBox.Show(m_oResourceManger.GetResourceString(rpsConst.das, rpsConst.dat) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(rpsConst.dau, rpsConst.dav), m_oResourceManger.GetResourceString(rpsConst.daw, rpsConst.dax), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}												
					}
					else
					{
						Open(SelectedKey, rpsConst.ys);
					}
					break;
				default:
					Open(SelectedKey, rpsConst.ys);
					break;
			}
		}

		/// <summary>
		/// First stores the bounding rectangle of all screens in the user config registry as six
		/// values joined by rpsConst.app: width, left, right, height, top, bottom. For example, two
		/// 1920x1080 screens at (0,0) and (1920,0) give 3840, 0, 3840, 1080, 0, 1080. It then locks
		/// the panel and opens the account in the legacy viewer matching its PanelSource.
		/// </summary>
		private void Open(object oSelectedKey, string sFind)
        {
            try
            {
                // X and Y start at Int32.MaxValue, so the first Union takes the screen's left and
                // top. Width and Height of Int32.MinValue make the start's right and bottom -1 in
                // the Union's max.
                System.Drawing.Rectangle RACDialoguePostion= new System.Drawing.Rectangle(Int32.MaxValue, Int32.MaxValue, Int32.MinValue, Int32.MinValue);           

                foreach (System.Windows.Forms.Screen screen in System.Windows.Forms.Screen.AllScreens)
                {
                    RACDialoguePostion = System.Drawing.Rectangle.Union(RACDialoguePostion, screen.Bounds);
                }
                    RAMV.GlobalSettings.CGlobalSettings.WriteUserConfigRegKey(rpsConst.cqy, rpsConst.day, RACDialoguePostion.Width + rpsConst.app + RACDialoguePostion.Left.ToString() + rpsConst.app + RACDialoguePostion.Right + rpsConst.app + RACDialoguePostion.Height + rpsConst.app + RACDialoguePostion.Top + rpsConst.app + RACDialoguePostion.Bottom);
                   

             }
            catch(Exception)
            {

            }
			try
			{
				SetBusyStatus();
				// The selected record is cast to CAccountData, which assumes the current list
				// holds accounts.
				IData dataObject = (IData) oCurrentList.Select(oSelectedKey);
				short sPanelSource = ((CAccountData)dataObject).PanelSource;
				string sGUID = ((CAccountData) dataObject).GUID;
				string sCaption = ((CAccountData) dataObject).Name;
				//Check if a session already exists if so exit gracefully
				if (sPanelSource == (Int16)PanelConfiguration.ViperLegacy)
				{
					// For both legacy sources, opening is refused with a message while either
					// viewer object reports a running instance.
					if(oViperLegacy.IsInstanceRunning())
					{
						CMessageBox.Show(m_oResourceManger.GetResourceString(rpsConst.daz, rpsConst.dba), m_oResourceManger.GetResourceString(rpsConst.bwu, rpsConst.bwv),MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
					else if(oNetViperLegacy.IsInstanceRunning())
					{
						CMessageBox.Show(m_oResourceManger.GetResourceString(rpsConst.daz, rpsConst.dba), m_oResourceManger.GetResourceString(rpsConst.bwu, rpsConst.bwv),MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
					NET_ViperLegacy.clsPanelView PanelViewWrapper = (NET_ViperLegacy.clsPanelView)oNetViperLegacy;
					// Only for the ViperLegacy source is the .NET viewer object cast to its
					// wrapper type and its mutex closed.
					PanelViewWrapper.CloseRPSMutex();
				}
				else if(sPanelSource == (Int16)PanelConfiguration.EasySeries_ViperLegacy)
				{
					if(oViperLegacy.IsInstanceRunning())
					{
						CMessageBox.Show(m_oResourceManger.GetResourceString(rpsConst.daz, rpsConst.dba), m_oResourceManger.GetResourceString(rpsConst.bwu, rpsConst.bwv),MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
					else if(oNetViperLegacy.IsInstanceRunning())
					{
						CMessageBox.Show(m_oResourceManger.GetResourceString(rpsConst.daz, rpsConst.dba), m_oResourceManger.GetResourceString(rpsConst.bwu, rpsConst.bwv),MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
				}
				// 151034:This is done as a fix for the popup messege occurs when we open a panel view with BD250 or AD75 panel.
				if (((CAccountData)dataObject).PanelType == (int)PanelTypes.D7200 || ((CAccountData)dataObject).PanelType == (int)PanelTypes.B9512G)
				{
					// The key is opened writable because the dialog's check box stores the choice
					// back to it; a missing key only shows a message.
					RegistryKey easyConfKey = Registry.LocalMachine.OpenSubKey(rpsConst.dbb, true);
					if(easyConfKey == null)
					{
						MessageBox.Show(rpsConst.bnt);
					}
					else if (easyConfKey.GetValue(rpsConst.bnu).ToString() == rpsConst.adr)
					{
						CEzConf ezconfdialog = new CEzConf();
						if (ezconfdialog.DisplayDialog() != DialogResult.OK)
						{
							return;
						}
						if (ezconfdialog.Checked)
						{
							if (easyConfKey != null)
							{ 
								easyConfKey.SetValue(rpsConst.bnu,rpsConst.auc);
							}
						}
					}
					if (easyConfKey != null)
					{
						easyConfKey.Close();
					}
				}

				if (sPanelSource == (Int16)PanelConfiguration.ViperLegacy)
				{
					// Records the source kind: rpsConst.auc for ViperLegacy and rpsConst.adr for
					// every other source.
					CUOMSettings.WriteRegistry(rpsConst.dbb, rpsConst.dbc, rpsConst.auc);
				}
				else
				{
					CUOMSettings.WriteRegistry(rpsConst.dbb, rpsConst.dbc, rpsConst.adr);
				}

				m_oLock_UnLock = new CLock_UnLock();
				// The lock is kept in the m_oLock_UnLock field so that the error paths below can
				// release it. A true result maps to EditMode.Read in the settings sent to the
				// viewer.
				bool bIsPassiveLock = m_oLock_UnLock.LockPanel(sGUID, m_oLoggedOperator);

				switch(sPanelSource)
				{
					case (Int16)PanelConfiguration.ViperLegacy:
					{
						m_oLock_UnLock.ViperLegacyObject = oViperLegacy;
						
						m_oLock_UnLock.PanelConfigurationObject = PanelConfiguration.ViperLegacy;
						RAMV.ConfigurationSettings.CSecuritySettings oViperSecurity = RAMV.ConfigurationSettings.CSecuritySettings.GetInstance();
						// The array is sized by the security settings count and indexed by
						// ViperSetting. Entries not assigned stay 0, and AssistantMode is assigned
						// only in this ViperLegacy branch.
						short[] asViperSettings = new short[(int)oViperSecurity.Count];
						asViperSettings[(int)ViperSetting.CreateUser] = oViperSecurity.Items((short)SecuredOperations.CreateUser).MinimumLevel;
						asViperSettings[(int)ViperSetting.PanelPassword] = oViperSecurity.Items((short)SecuredOperations.PanelPassword).MinimumLevel;
						asViperSettings[(int)ViperSetting.EasyAccessPassword] = oViperSecurity.Items((short)SecuredOperations.EasyAccessPassword).MinimumLevel;
						if (bIsPassiveLock)
						{
							asViperSettings[(int)ViperSetting.PassiveEditMode] = (int)EditMode.Read;
						}
						else
						{
							asViperSettings[(int)ViperSetting.PassiveEditMode] = (int)EditMode.Write;
						}
						asViperSettings[(int)ViperSetting.AssistantMode] = oViperSecurity.Items((short)SecuredOperations.RemoteServiceAssistance).MinimumLevel;
						//if the cloud status timer is on the switching to a viperlegacy app then turn the current
						//cloud status timer off

						tmrCloudStatus.Enabled = false;
						if (bgworkerCloud != null && bgworkerCloud.IsBusy)
						{
							bgworkerCloud.CancelAsync();
						}

						// The four memory-mapped files are written before DisplayPanelAccount is
						// called. The EasySeries branch does not write them.
						CreateMemoryMappedFile();
						CreateMemoryMappedFileForClientId();
						CreateMemoryMappedFileForClientSecret();
						CreateMemoryMappedFileForAzureUrl();
						// The viewer receives the account GUID with sFind appended directly after
						// it.
						int iStatus = oViperLegacy.DisplayPanelAccount(m_oCallBackHandler, sGUID + sFind, m_oLoggedOperator.AuthorityLevel, m_oLoggedOperator.GUID,asViperSettings);
						// Status 0x80040C87 is handled like an already running instance: the lock
						// is released, the message is shown and the method returns. Any other
						// non-zero status throws OpenPanelViewException, and 0 hides this form.
						if(iStatus == unchecked((int)(0x80040C87)))
						{
							m_oLock_UnLock.ReleasePanel();
							CMessageBox.Show(m_oResourceManger.GetResourceString(rpsConst.daz, rpsConst.dba), m_oResourceManger.GetResourceString(rpsConst.bwu, rpsConst.bwv),MessageBoxButtons.OK,MessageBoxIcon.Information);
							return;
						}
						else if( iStatus != 0 )
						{
							throw new OpenPanelViewException(m_oResourceManger.GetResourceString(rpsConst.dbd, rpsConst.dbe));
						}
						this.Visible = false;
					}
						break;
					case (Int16)PanelConfiguration.EasySeries_ViperLegacy:
					{

						m_oLock_UnLock.NetViperLegacyObject = oNetViperLegacy;

						m_oLock_UnLock.PanelConfigurationObject = PanelConfiguration.EasySeries;
						RAMV.ConfigurationSettings.CSecuritySettings oViperNetSecurity = RAMV.ConfigurationSettings.CSecuritySettings.GetInstance();
						short[] asViperSettings = new short[(int)oViperNetSecurity.Count];
						asViperSettings[(int)ViperSetting.CreateUser] = oViperNetSecurity.Items((short) SecuredOperations.CreateUser).MinimumLevel;
						asViperSettings[(int)ViperSetting.PanelPassword] = oViperNetSecurity.Items((short)SecuredOperations.PanelPassword).MinimumLevel;
						asViperSettings[(int)ViperSetting.EasyAccessPassword] = oViperNetSecurity.Items((short)SecuredOperations.EasyAccessPassword).MinimumLevel;
						if (bIsPassiveLock)
						{
							asViperSettings[(int)ViperSetting.PassiveEditMode] = (int)EditMode.Read;
						}
						else
						{
							asViperSettings[(int)ViperSetting.PassiveEditMode] = (int)EditMode.Write;
						}
						int iNetStatus = oNetViperLegacy.DisplayPanelAccount(m_oCallBackHandler, sGUID + sFind, m_oLoggedOperator.AuthorityLevel, m_oLoggedOperator.GUID,asViperSettings);
						if(iNetStatus == unchecked((int)(0x80040C87)))
						{
							m_oLock_UnLock.ReleasePanel();
							CMessageBox.Show(m_oResourceManger.GetResourceString(rpsConst.daz, rpsConst.dba), m_oResourceManger.GetResourceString(rpsConst.bwu, rpsConst.bwv),MessageBoxButtons.OK,MessageBoxIcon.Information);
							return;
						}
						else if( iNetStatus != 0 )
						{
							throw new OpenPanelViewException(m_oResourceManger.GetResourceString(rpsConst.dbd, rpsConst.dbe));
						}
						this.Visible = false;
					}
						break;
				}

				// The activity type depends on whether the account's Category equals rpsConst.dbf.
				if (((CAccountData)dataObject).Category == rpsConst.dbf)
				{
					CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.ConnectToRegisteredPanel, m_oLoggedOperator.UserName, m_oResourceManger.GetResourceString(rpsConst.dbg, rpsConst.dbh), sGUID);
				}
				else
				{
					CActivityTypeSettings.GetInstance().WriteToActivity( eActivityTypesID.RPSActiveDeviceActivityCategory, m_oLoggedOperator.UserName, m_oResourceManger.GetResourceString(rpsConst.dbi, rpsConst.dbj), sGUID);
				}
			}
			catch(OpenPanelViewException openPanelEx)
			{

				CErrorLog.GetInstance().ShowMessage(openPanelEx);
				// Restarts the cloud status timer only for a non-empty panel list with cloud
				// credentials and a passing connection test. The lock is then released.
				if (m_eLists == Lists.PanelList && dgList.DataSource != null && ((DataView)dgList.DataSource).Table.Rows.Count > 0 && (CheckForCloudCredentails() && CConfigurationDialog.CloudConnectionTest))
				{
					StartCloudStatusTimer();
				}
				m_oLock_UnLock.ReleasePanel();
			}
			catch(Exception exc)
			{
				// If reporting the error or releasing the lock fails, the inner catch only
				// restarts the cloud status timer.
				try
				{
					// SQL error number 1231 gets its own message. On that path the lock is not
					// released and HideMainApp is not called.
					if (exc is SqlException && ((SqlException)exc).Number == 1231)
					{
						CMessageBox.Show(m_oResourceManger.GetResourceString(rpsConst.dbk, rpsConst.dbl), m_oResourceManger.GetResourceString(rpsConst.dbm, rpsConst.aas), MessageBoxButtons.OK, MessageBoxIcon.Hand);	
					}
					else
					{
						CErrorLog.GetInstance().ShowMessage(exc);
						HideMainApp(false);
						m_oLock_UnLock.ReleasePanel();
					}
				}
				catch
				{
					if(m_eLists == Lists.PanelList && dgList.DataSource != null && ((DataView)dgList.DataSource).Table.Rows.Count > 0 && (CheckForCloudCredentails()  == true && CConfigurationDialog.CloudConnectionTest == true))
					{
						StartCloudStatusTimer();
					}
				}
			}
			finally
			{
				// The normal cursor is restored on every path, including the early returns inside
				// the try.
				SetNormalStatus();
			}

		}

		/// <summary>
		/// When the CIAM token differs from rpsConst.ys, its ASCII bytes are written into the 1 MiB
		/// (1024 × 1024 bytes) shared map named rpsConst.dbn. Otherwise the map is disposed and the
		/// field cleared. The mmf field holds the handle, and a named map exists only while some
		/// handle is open. A token too long for the space after the offset throws inside
		/// WriteArray, and that exception is swallowed.
		/// </summary>
		public void CreateMemoryMappedFile()
		{
			try
			{
				if (CloudRestfulService.CiamAccessToken != rpsConst.ys)
				{
					byte[] pathBytes =  System.Text.Encoding.ASCII.GetBytes(CloudRestfulService.CiamAccessToken);
					if (mmf == null)
					{
						// Created once and reused on later calls, so each token write goes into
						// the same shared map.
						mmf = MemoryMappedFile.CreateOrOpen(rpsConst.dbn, 1048576);
					}
					using (MemoryMappedViewAccessor acessor = mmf.CreateViewAccessor())
					{
						// The token starts at byte offset 54. For example, a 1,200-character token
						// fills bytes 54 to 1253, and no length or terminator is written by this
						// method.
						acessor.WriteArray(54, pathBytes, 0, pathBytes.Length);
					}
				}
				else
				{
					if (mmf != null)
					{
						mmf.Dispose();
						mmf = null;
					}
				}
			}
			catch (Exception)
			{				
			}
		}										
	}
}
