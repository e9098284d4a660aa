/*
 * Gathers agent and database-server diagnostics into one logged text block and fetches or
 * publishes the dealer's customer ID through the online dealer service. It also drives the splash
 * screen and the toolbar, shows the configuration dialog, opens a panel account and handles menu
 * logout. A toolbar click flows through PerformToolBarClick to Open(), which may run the account
 * assistant first and then calls Open(key, find). That method checks that no panel viewer is
 * running, writes registry flags, locks the panel, fills the operation-level array and hands the
 * panel to one of two viewers, hiding this form on success. The methods share the logged operator,
 * the login status, the static user-message lists, the memory-mapped token file and the current
 * panel lock, and many of them catch their own exceptions and report them through CErrorLog or the
 * log file.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Bosch.AccountAssistant.Model;
using Microsoft.Win32;
using NET_ViperLegacy;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.UTIL;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.RAMVTypeLib;
using RPSCloud;
using RalsaRa;
using ViperTLB;
using System.DirectoryServices;

namespace RAMV
{
	/// <summary>
	/// Supports the main dialog of RAMV application
	/// </summary>
	public partial class CCruxDialog : Form
	{
        /// <summary>
        /// Builds one diagnostic text block from registry values, the OS bitness and the first row
        /// of the server property table, writes it to the online-service log and returns it. Each
        /// section is a header constant, a new line, the value formatted through LOGKEYVALUE and
        /// the LIST_CLOSE marker. A section whose lookup throws still appears, with an empty value.
        /// The result is assigned only after every section is built, so a failure outside the
        /// per-section guards returns the empty string.
        /// </summary>
        public string BoschAgentInfo(string RPSManagerGUID)
        {   
            string BoschAgentLoggingInfo = string.Empty;
            CLogFileManager logger = CLogFileManager.GetInstance();
            try
            {
                string newLine = RPSConstants.NEW_LINE;                
                string listCloseError = RPSConstants.LIST_CLOSE;  

                StringBuilder BoschAgentLoggingBuilder = new StringBuilder();
               
                string BoschAgentVersion = RPSConstants.VERSION_FORMAT;
                // Opened once and reused by the first two sections. If the key is absent,
                // OpenSubKey returns null and the GetValue calls below throw into their local
                // catches, so both sections log an empty value.
                RegistryKey regRpsKey = Registry.LocalMachine.OpenSubKey(RPSConstants.RPSSOFTWAREPATH, true);
                try
                {
                    // A missing value makes GetValue return null and ToString throw; the catch
                    // then writes the same section with an empty value, so the block keeps a fixed
                    // layout.
                    BoschAgentVersion = BoschAgentVersion + newLine + String.Format(RPSConstants.LOGKEYVALUE, regRpsKey.GetValue(RPSConstants.BOSCHAGENTVERSION).ToString()) + listCloseError;
                }
                catch { BoschAgentVersion = BoschAgentVersion + newLine + String.Format(RPSConstants.LOGKEYVALUE, string.Empty) + listCloseError; }
                BoschAgentLoggingBuilder.Append(BoschAgentVersion);
               
                string IsBoschAgentInstalled = RPSConstants.BOSCH_AGENT_INSTALLED;
                try
                {
                    // The stored flag is compared with OPTION_YES as an exact, case-sensitive
                    // string; any other text logs the NO constant.
                    if (regRpsKey.GetValue(RPSConstants.OSTPAIRED).ToString() == RPSConstants.OPTION_YES)
                    {
                        IsBoschAgentInstalled = IsBoschAgentInstalled + newLine + String.Format(RPSConstants.LOGKEYVALUE, RPSConstants.YES) + listCloseError; ;
                    }
                    else
                    {
                        IsBoschAgentInstalled = IsBoschAgentInstalled + newLine + String.Format(RPSConstants.LOGKEYVALUE, RPSConstants.NO) + listCloseError; ;
                    }
                }
                catch { IsBoschAgentInstalled = IsBoschAgentInstalled + newLine + String.Format(RPSConstants.LOGKEYVALUE, string.Empty) + listCloseError; }
                BoschAgentLoggingBuilder.Append(IsBoschAgentInstalled);
               
                // The GUID comes from the caller, not the registry, so this section needs no guard
                // of its own.
                string rpsManagerGUID = RPSConstants.BOSCH_AGENT_GUID + newLine + String.Format(RPSConstants.LOGKEYVALUE, RPSManagerGUID) + listCloseError;
                BoschAgentLoggingBuilder.Append(rpsManagerGUID);
               
                string BoschInstallationType = RPSConstants.BOSCH_SERVICEMODE;
                try
                {
                    // A separate registry key. Its value is trimmed so surrounding whitespace in
                    // the stored text does not reach the log.
                    RegistryKey regSecKey = Registry.LocalMachine.OpenSubKey(RPSConstants.RPSSECURITYPATH);
                    BoschInstallationType = BoschInstallationType + newLine + String.Format(RPSConstants.LOGKEYVALUE, regSecKey.GetValue(RPSConstants.NETWORKINSTALLATION).ToString().Trim()) + listCloseError;
                }
                catch { BoschInstallationType = BoschInstallationType + newLine + String.Format(RPSConstants.LOGKEYVALUE, string.Empty) + listCloseError; }
                BoschAgentLoggingBuilder.Append(BoschInstallationType);
                
                string BoschOSArchitectureType = RPSConstants.BOSCH_OS_ARCHITECTURE;
                try
                {
                    // Is64BitOperatingSystem reports the operating system, not the process, so a
                    // 32-bit process on 64-bit Windows still logs the 64-bit constant.
                    if (!Environment.Is64BitOperatingSystem)
                    {
                        BoschOSArchitectureType = BoschOSArchitectureType + newLine + String.Format(RPSConstants.LOGKEYVALUE, RPSConstants.BOSCH_AGENT_32BIT) + listCloseError;
                    }
                    else
                    {
                        BoschOSArchitectureType = BoschOSArchitectureType + newLine + String.Format(RPSConstants.LOGKEYVALUE, RPSConstants.BOSCH_AGENT_64BIT) + listCloseError;
                    }
                }
                catch { BoschOSArchitectureType = BoschOSArchitectureType + newLine + String.Format(RPSConstants.LOGKEYVALUE, string.Empty) + listCloseError; }
                BoschAgentLoggingBuilder.Append(BoschOSArchitectureType);
                
                string DBServerInfo = RPSConstants.RPSMANAGER_SERVER;
                string IsLocalServer = RPSConstants.LOCALTYPESERVER;
                // Only the first row is read. An empty table takes the else branch and logs both
                // database sections with empty values.
                DataTable dtRPSManagerConfiguration = RAMV.DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(RAMV.DataBaseManager.TableType.ServerProperty);
                if (dtRPSManagerConfiguration.Rows.Count != 0)
                {
                    try
                    {
                        // Line breaks are replaced by EMPTY_SPACE, then only the text before any
                        // remaining '\n' and before the first ';' is kept. Example: a cell "A;B;C"
                        // logs "A".
                        DBServerInfo = DBServerInfo + newLine + String.Format(RPSConstants.LOGKEYVALUE, dtRPSManagerConfiguration.Rows[0][0].ToString().Replace(Environment.NewLine, RPSConstants.EMPTY_SPACE).Split('\n')[0].Split(';')[0]) + listCloseError;
                    }
                    catch { DBServerInfo = DBServerInfo + newLine +String.Format(RPSConstants.LOGKEYVALUE, string.Empty) + listCloseError; }
                    try
                    {
                        string ServerName = dtRPSManagerConfiguration.Rows[0][1].ToString();
                        // Column 1 equal to this machine's name (a case-sensitive comparison)
                        // marks the server as local without any network lookup.
                        if (!string.IsNullOrEmpty(ServerName) && ServerName.Equals(Environment.MachineName))
                        {
                            ServerName = RPSConstants.LOCALHOST;
                        }
                        else
                        {
                            // First IPv4 address of this host. If it has none, FirstOrDefault
                            // yields null, ToString throws, and the catch logs an empty value.
                            string localAddress = Dns.GetHostEntry(Dns.GetHostName()).
                            AddressList.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork).ToString();
                            string instanceName = dtRPSManagerConfiguration.Rows[0][2].ToString();
                            // Column 2 is compared with the local IPv4 text. An empty value gives
                            // REMOTE, an exact match gives LOCALHOST, and anything else gives
                            // REMOTEHOST.
                            if (string.IsNullOrEmpty(instanceName))
                            {
                                ServerName = RPSConstants.REMOTE;
                            }
                            else if (instanceName.Equals(localAddress))
                            {
                                ServerName = RPSConstants.LOCALHOST;
                            }
                            else
                            {
                                ServerName = RPSConstants.REMOTEHOST;
                            }
                        }
                        IsLocalServer = IsLocalServer + newLine + String.Format(RPSConstants.LOGKEYVALUE, ServerName) + listCloseError;
                    }
                    catch { IsLocalServer = IsLocalServer + newLine + String.Format(RPSConstants.LOGKEYVALUE, string.Empty) + listCloseError; }
                }
                else
                {
                    DBServerInfo = DBServerInfo + newLine + String.Format(RPSConstants.LOGKEYVALUE, string.Empty) + listCloseError;
                    IsLocalServer = IsLocalServer + newLine + String.Format(RPSConstants.LOGKEYVALUE, string.Empty) + listCloseError;
                }
                BoschAgentLoggingBuilder.Append(DBServerInfo);
                BoschAgentLoggingBuilder.Append(IsLocalServer);
                BoschAgentLoggingInfo = BoschAgentLoggingBuilder.ToString();
                // The same string that goes to the online-service log under the agent-info header
                // is returned to the caller.
                logger.WriteLog(RAMVConstants.RPSONLINESERVICEXMLFILENAME,
                                RPSConstants.BOSCH_AGENT_INFO_LOG_HEADER, BoschAgentLoggingInfo);
            }
            catch(Exception exception)
            {    
                // Failures outside the per-section guards, such as the database call, land here,
                // and the method then returns an empty string.
                logger.WriteExceptionLog(exception, RAMVConstants.RPSONLINESERVICEXMLFILENAME, RPSConstants.BOSCH_AGENT_INFO_LOG_HEADER);
            }
            return BoschAgentLoggingInfo;
        }

        //added for ftxnew_2609 -sync account
        /// <summary>
        /// Method to PublishDealerInfo
        /// </summary>
        public void PublishDealerInfo(string sapDealerID,string sapCustomerID)
        {
            // Synchronises the local dealer record with the online customer service, but only when
            // the local record has no customer ID yet. Outcomes are queued as user messages in
            // lstRPSManagerErrors rather than shown as dialogs, and each step writes a line to the
            // online-service log.
            CLogFileManager oLogFileManager = CLogFileManager.GetInstance();
            oLogFileManager.WriteLog(RAMVConstants.RPSONLINESERVICEXMLFILENAME,
                        RPSConstants.RPS_MANAGER_SYNC_LOG_HEADER, RPSConstants.PUBLISH_DEALER_DETAILS);
            try
            {
                // The form's cursor stays busy for the whole call and is restored in the finally
                // block, whatever path is taken.
                this.Cursor = Cursors.WaitCursor;
               
                DataTable dtRpsDealerInfo = CDatabaseManager.GetInstance().GetDataTable(TableType.RSCDealerInfo);
                CRASDealerInfoData objCRASDealerInfoData = CRASDealerInfoData.Create();

                // Rows[0] expects at least one row. On an empty table it throws, and that ends in
                // the general catch, which only logs it.
                if (dtRpsDealerInfo != null)
                    objCRASDealerInfoData.LoadData(dtRpsDealerInfo.Rows[0]);

                // A record that already has a customer ID skips everything below, so the call then
                // only logs its start line and resets the cursor.
                if (string.IsNullOrEmpty(objCRASDealerInfoData.CustomerID))
                {
                    oLogFileManager.WriteLog(RAMVConstants.RPSONLINESERVICEXMLFILENAME,
                                RPSConstants.RPS_MANAGER_SYNC_LOG_HEADER, RPSConstants.CHECK_CUSTOMERID_EXIST_RPSDATABASE);
                    // Checks run from cheapest outward: internet first, then a ping of the
                    // service, then the dealer lookup. Each failure queues its own message and
                    // stops the chain.
                    if (NetworkTest.CheckInternetavailability())
                    {
                        oLogFileManager.WriteLog(RAMVConstants.RPSONLINESERVICEXMLFILENAME,
                                RPSConstants.RPS_MANAGER_SYNC_LOG_HEADER, RPSConstants.CHECK_INTERNET_CONNECTIVITY_FOUND);
                        // One handler instance serves the ping, the lookup, the publish and the
                        // difference check in this call.
                        DealerServiceHandler dealerServiceHandler = new DealerServiceHandler();

                        if(dealerServiceHandler.PingCustomerManagerSVC())
                        {
                            oLogFileManager.WriteLog(RAMVConstants.RPSONLINESERVICEXMLFILENAME,
                                RPSConstants.RPS_MANAGER_SYNC_LOG_HEADER, RPSConstants.PING_CUSTOMERMANAGER_SUCCESS);
                                        

                            // Lookup by the caller's sapDealerID. A null result means the server
                            // has no such dealer, so a new one is published.
                            CRASDealerInfoData odealer = dealerServiceHandler.GetDealerInfoByDealerID(sapDealerID);

                            if (odealer == null)
                            {
                                oLogFileManager.WriteLog(RAMVConstants.RPSONLINESERVICEXMLFILENAME,
                                RPSConstants.RPS_MANAGER_SYNC_LOG_HEADER, RPSConstants.NOT_FOUND_ONSERVER_PUBLISH_NEW_CUSTOMERID);
                                // Publishing needs both a company and a contact name in the local
                                // row. If either is empty, an error message is queued and nothing
                                // is sent.
                                if (dtRpsDealerInfo != null && !string.IsNullOrEmpty(dtRpsDealerInfo.Rows[0][Schema.COMPANY].ToString() ) && !string.IsNullOrEmpty(dtRpsDealerInfo.Rows[0][Schema.CONTACTNAME].ToString() ))
                                {
                                    // Both caller IDs are copied into the loaded record before
                                    // publishing, so the server receives them together with the
                                    // local dealer details.
                                    objCRASDealerInfoData.SapDealerID = sapDealerID;
                                    objCRASDealerInfoData.SapCustomerID = sapCustomerID;
                                    if (dealerServiceHandler.PublishDealerInfo(objCRASDealerInfoData))
                                    {
                                        // Success queues an informational message, not an error,
                                        // in the same list the failures use.
                                        lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(ResourceConstants.INFO_MESSAGE_BOX, ResourceConstants.RPS_SYNC_INFO_MSG));
                                        oLogFileManager.WriteLog(RAMVConstants.RPSONLINESERVICEXMLFILENAME,
                                                        RPSConstants.RPS_MANAGER_SYNC_LOG_HEADER, RPSConstants.PUBLISH_FINISHED_SUCCESSFULLY);
                                    }
                                    else
                                    {
                                        lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(ResourceConstants.OSOLUTIONS_MSG_BOX, ResourceConstants.PUBLISH_DEALER_INFO_FAILED));
                                        oLogFileManager.WriteLog(RAMVConstants.RPSONLINESERVICEXMLFILENAME,
                                                        RPSConstants.RPS_MANAGER_SYNC_LOG_HEADER, RPSConstants.FAILED_TO_PUBLISH_CUSTOMERID);
                                    }

                                }
                                else
                                {
                                    oLogFileManager.WriteLog(RAMVConstants.RPSONLINESERVICEXMLFILENAME,
                                                    RPSConstants.RPS_MANAGER_SYNC_LOG_HEADER, RPSConstants.CHECK_DEALER_NAME_AVAILABLE);
                                    lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(ResourceConstants.ERROR_CUSTOMER_CONT,
                                      ResourceConstants.ERROR_CUSTOMER_CONT_INFO));
                                }
                               
                            }
                            else
                            {
                                oLogFileManager.WriteLog(RAMVConstants.RPSONLINESERVICEXMLFILENAME,
                                   RPSConstants.RPS_MANAGER_SYNC_LOG_HEADER, RPSConstants.CUSTOMERID_FOUND_LOCALLY_UPDATE);
                                // The server already knows this dealer, so its customer ID is
                                // copied into the local record, which is then saved.
                                objCRASDealerInfoData.CustomerID = odealer.CustomerID;
                                //bug fix: 367127
                                if (objCRASDealerInfoData.ID == -1)
                                {
                                    objCRASDealerInfoData.ID = 1;
                                }
                                CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.RSCDealer, objCRASDealerInfoData);
                                oLogFileManager.WriteLog(RAMVConstants.RPSONLINESERVICEXMLFILENAME,
                                        RPSConstants.RPS_MANAGER_SYNC_LOG_HEADER, RPSConstants.DEALER_CUSTOMERID_UPDATED);
                                lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(ResourceConstants.CUSTOMERID_PUBLISHED,
                                    ResourceConstants.CUSTOMERID_PUBLISHED_SUCCESSFULLY));
                                // After saving, the local and server records are compared. A
                                // difference only queues an informational message and changes no
                                // data.
                                if (dealerServiceHandler.IsDifferenceFound(objCRASDealerInfoData, odealer))
                                {
                                    lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(ResourceConstants.DEALERINFO_DIFFERENCE,
                                        ResourceConstants.DEALERINFO_DIFFERENCE_FOUND));
                                }
                            }
                            

                        }
                        else
                        {
                            oLogFileManager.WriteLog(RAMVConstants.RPSONLINESERVICEXMLFILENAME,
                                   RPSConstants.RPS_MANAGER_SYNC_LOG_HEADER, RPSConstants.PING_CUSTOMERMANAGER_FAILED);
                            // An unreachable service queues the ping-failed message, and no lookup
                            // is attempted.
                            lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(ResourceConstants.RPSMANAGER_PING_MESSAGE,
                        ResourceConstants.RPSMANAGER_PING_FAILED));
                        }

                    }
                    else
                    {
                        oLogFileManager.WriteLog(RAMVConstants.RPSONLINESERVICEXMLFILENAME,
                                RPSConstants.RPS_MANAGER_SYNC_LOG_HEADER, RPSConstants.CHECK_INTERNET_CONNECTIVITY_NOT_FOUND);
                        lstRPSManagerErrors.Add(
                        m_oResourceManger.GetResourceString(ResourceConstants.ERROR_INTERNET_NOT_AVAILABLE,
                        ResourceConstants.ERROR_DISPLAYED_INTERNETWARINING
                        ));
                    }
                }

            }
            catch (RalsaRa.RPSOnlineServiceException exp)
            {
                // Service errors queue the publish-failed message with the exception text
                // appended. This catch must stay before the general one.
                lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(ResourceConstants.OSOLUTIONS_MSG_BOX,
                       ResourceConstants.PUBLISH_DEALER_INFO_FAILED)+exp.Message);
            }
            catch (Exception e)
            {
                // Other exceptions are written to the manager log only, and no message is queued
                // for the user.
                oLogFileManager.WriteExceptionLog(e, RAMVConstants.RPSMANAGERLOGFILENAME,
                        RPSConstants.RPS_MANAGER_SYNC_LOG_HEADER);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }   

		/// <summary>
		/// Method to show SplashScreen
		/// </summary>
		/// <param name="sInitialStatus">
		///	Initial Status to be marked for Splash
		/// </param>
		/// <returns>
		///	void
		///	</returns>
		public void DisplaySplashScreen(string  sInitialStatus)
		{
			// The splash is created lazily, so repeated calls reuse one instance; its status text
			// is updated on every call.
			if (m_oSplash == null)
			{
				m_oSplash = new CSplash();
			}//end if
         
			m_oSplash.Display();
			// Update the status of the Loading 
			m_oSplash.UpdateOperation(sInitialStatus);
		}//end function

		/// <summary>
		/// Method to show SplashScreen
		/// </summary>
		/// <returns>
		///	void
		///	</returns>
		public void CreateSplashScreen()
		{
			// Creates the splash without showing it, so a later DisplaySplashScreen call reuses
			// this instance.
			if (m_oSplash == null)
			{
				m_oSplash = new CSplash();
			}//end if
		}//end function

		/// <summary>
		/// Method to destroy SplashScreen
		/// </summary>
		/// <returns>
		///	void
		///	</returns>
		public void DestroySplashScreen()
		{
			// Requires that DisplaySplashScreen or CreateSplashScreen ran first, because m_oSplash
			// is never created here.
			m_oSplash.Dismiss();
		}//end function

		/// <summary>
		/// Refresh ToolBar button status,according login status
		/// </summary>
		/// <returns>
		///	void
		///	</returns>
		private void RefreshMainToolBar()
		{
			// Every toolbar item gets the same enabled state from m_bLoginStatus: all on while
			// logged in, all off otherwise.
			for (int iCount =0;iCount < tbMain.Items.Count ;iCount++)
			{
                tbMain.Items[iCount].Enabled = m_bLoginStatus;
            }
        }//end function

		///<summary>
		///Changes cursor to wait cursor
		///
		///Returns void
		///</summary>
		private void SetBusyStatus()
		{
            // Sets the static Cursor.Current rather than this form's Cursor property.
            // SetNormalStatus undoes it.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        }

		///<summary>
		///Changes cursor to normal
		///
		///Returns void
		///</summary>
		private void SetNormalStatus()
		{
            // Counterpart of SetBusyStatus. Open(key, find) calls it from a finally block so every
            // exit path restores the cursor.
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

		/// <summary>
		/// Implements MenuExitButton click event
		/// </summary>
		/// <param name="oSender">
		/// System object
		/// </param>
		/// <param name="oEventArgs">
		/// Not used
		/// </param>
		/// <returns>
		/// void
		/// </returns>
		private void oMIExit_Click(
			//implicit
			object				oSender,
			EventArgs			oEventArgs
			)
		{
			try
            {
                // The exit is written to the activity log only when an operator is logged in,
                // because the entry text ends with that operator's user name.
                if (m_oLoggedOperator != null)
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(ConfigurationSettings.eActivityTypesID.ApplicationExit,
                        m_oResourceManger.GetResourceString(ResourceConstants.DEFAULT_USER_FIXED,ResourceConstants.DEFAULT_USER_FIXED_RESID),
                         m_oResourceManger.GetResourceString(ResourceConstants.MENU_EXIT,
                         ResourceConstants.EXIT_ACTIVITY_LOG) + RPSConstants.EMPTY_SPACE + m_oLoggedOperator.UserName);
                }//end if
				// Runs whether or not an operator was logged in. A failure in logging or closing
				// is shown to the user through CErrorLog.
				DestroyDialog();
			}//end try
			catch( Exception oExp )
			{
				CErrorLog.GetInstance().ShowMessage( oExp );
			}//end catch
		}//end function

		/// <summary>
		/// Implements MenuSystemConfiguration click event
		/// </summary>
		/// <param name="oSender">
		/// System object
		/// </param>
		/// <param name="oEventArgs">
		/// Not used
		/// </param>
		/// <returns>
		/// void
		/// </returns>
		private void oMISystemConfig_Click(
			//implicit
			object				oSender,
			EventArgs			oEventArgs
			)
		{
			// Opens the configuration dialog with all tab pages visible and automation off, and
			// ignores the returned result.
			ShowSystemConfiguration(true, false);
		}//end function

        //fix for bug 242489 
		/// <summary>
		/// Displays the System Configuration tabs
		/// </summary>
		/// <returns>
		/// true 
		/// </returns>
		public bool ShowSystemConfigurationForFirstTime(bool bTabPageVisiblity, bool bAutomation)
		{
			// Shows the configuration dialog without the cloud, migrate-button and logout handling
			// of ShowSystemConfiguration. It returns true once the dialog closes and false if
			// anything throws. On success the wait cursor is left set.
			try
			{
				// The resource manager field is refreshed before it supplies the fallback user
				// name below.
				m_oResourceManger = CResourceManger.GetInstance();

				CConfigurationDialog oConfigurationDialog = new CConfigurationDialog();
				//fix 290355 Not calling LoggedUser property if the operator in null
				if (m_oLoggedOperator != null)
				{
					oConfigurationDialog.LoggedUser = m_oLoggedOperator.UserName;
				}//end if
				else
				{
					// With no operator logged in, the dialog shows the fixed default user name
					// from resources.
					oConfigurationDialog.LoggedUser = m_oResourceManger.GetResourceString(ResourceConstants.DEFAULT_USER_FIXED,ResourceConstants.DEFAULT_USER_FIXED_RESID);
				}//end else
				oConfigurationDialog.TabPageVisiblity = bTabPageVisiblity;
				// When tab pages are hidden, the dialog is given its own taskbar entry.
				if( bTabPageVisiblity == false )
				{
					oConfigurationDialog.ShowInTaskbar	=	true;
				}//end if
				oConfigurationDialog.Automation = bAutomation;
				oConfigurationDialog.DisplayDialog();


				// Set after the dialog closes and not reset in this method.
				SetBusyStatus();
				return true;
			}//end try
			catch( Exception oExp )
			{
				// Errors are shown to the user and reported to the caller as false.
				CErrorLog.GetInstance().ShowMessage( oExp );
                
				return false;
			}//end catch
		}//end function
        /// <summary>
        /// Get the OST registry value
        /// </summary>
        public void GetIsOSTPairedRegistryValue()
        {
            try
            {
                // Opened with write access, though it is only read here. An absent key leaves
                // IsOSTPaired unchanged.
                RegistryKey rpsKey = Registry.LocalMachine.OpenSubKey(RPSConstants.RPSSOFTWAREPATH, true);
                if (rpsKey != null)
                {
                    // The value defaults to false when missing. A DWORD 1 or the string "True"
                    // gives true. Text that is not a boolean throws, and the empty catch swallows
                    // it, so IsOSTPaired keeps its old value.
                    IsOSTPaired = Convert.ToBoolean(rpsKey.GetValue(RPSConstants.ISOSTPAIRED, false));
                }
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Displays the System Configuration tabs
		/// </summary>
		/// <returns>
		/// true if login succeeds
		///	false otherwise
		/// </returns>
		public DialogResult ShowSystemConfiguration(bool bTabPageVisiblity, bool bAutomation, bool bCloud = false)
		{
			// Shows the configuration dialog. If the dialog requested logout, the application
			// ends; otherwise the cursor is restored, the panel list is refreshed when needed, and
			// the dialog's result is returned. Any exception is shown and returns Cancel.
			try
			{
				m_oResourceManger = CResourceManger.GetInstance();

				CConfigurationDialog oConfigurationDialog = new CConfigurationDialog();
                // bCloud only sets the dialog's ShowCloudConnectivity property and defaults to
                // false.
                oConfigurationDialog.ShowCloudConnectivity = bCloud;
                if (m_oLoggedOperator != null)
				{
					oConfigurationDialog.LoggedUser = m_oLoggedOperator.UserName;
					// The operator GUID is passed only when an operator is logged in; the
					// default-user branch leaves it unset.
					oConfigurationDialog.LoggedOperatorGUID = m_oLoggedOperator.GUID;
				}//end if
				else
				{
					oConfigurationDialog.LoggedUser = m_oResourceManger.GetResourceString(ResourceConstants.DEFAULT_USER_FIXED,ResourceConstants.DEFAULT_USER_FIXED_RESID);
				}//end else
				oConfigurationDialog.TabPageVisiblity = bTabPageVisiblity;
				// The migrate button follows the same flag as the tab pages.
				oConfigurationDialog.MigrateButtonVisiblity = bTabPageVisiblity;
				if( bTabPageVisiblity == false )
				{
					oConfigurationDialog.ShowInTaskbar	=	true;
				}//end if
				oConfigurationDialog.Automation = bAutomation;
				oConfigurationDialog.DisplayDialog();
                try
                {
                    // If the dealer info table has any row, the status bar shows the
                    // DEALERNAME_REQUIRED resource text; otherwise the text is cleared. Failures
                    // here are ignored so they cannot block the logout or refresh steps below.
                    if (RAMV.DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(RAMV.DataBaseManager.TableType.RSCDealerInfo).Rows.Count>0)
                        sbpProgress.Text = m_oResourceManger.GetResourceString(ResourceConstants.DEALERNAME_REQUIRED, ResourceConstants.DEALERNAME_npacset_REQUIRED_TEXT);
                    else
                        sbpProgress.Text = string.Empty;
                }
                catch (Exception) { }
				SetBusyStatus();

				// For a logout request, the message is shown only when tab pages were visible. The
				// application then cleans up, pauses 500 ms, restores the cursor, calls
				// SHShowFolder.LaunchApplication, ends the UI message loop and returns Cancel.
				if( oConfigurationDialog.LogoutApp == true )
				{
					if( bTabPageVisiblity == true )
					{
						//Fix for 290360 
						RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.INFO_SHUTDOWN_APP,
							ResourceConstants.INFO_SHUTDOWN_APP_TEXT),	
							m_oResourceManger.GetResourceString(ResourceConstants.INFO_MESSAGE_APPEXIT,
							ResourceConstants.INFO_MESSAGE_APPEXIT_TEXT),MessageBoxButtons.OK, MessageBoxIcon.Information, 
							MessageBoxDefaultButton.Button1,MessageBoxOptions.DefaultDesktopOnly);
					}//end if
					CleanUp();
					System.Threading.Thread.Sleep(500);
                    SetNormalStatus();
                    SHShowFolder.LaunchApplication();
					// ExitThread ends the message loop of the current thread only; code after it
					// still runs, so the return below is needed.
					Application.ExitThread();	
                    return DialogResult.Cancel;
				}//end if

				SetNormalStatus();
				// The list is reloaded only when the dialog reports panel changes and the panel
				// account list is the one shown.
				if (oConfigurationDialog.RefreshPanelList && m_eLists == Lists.PanelAccountList )
				{
					RefreshList();
				}//end if
				// The configuration dialog's own DialogResult is passed back to the caller.
				return oConfigurationDialog.DialogResult;
			}//end try
			catch( Exception oExp )
			{
				CErrorLog.GetInstance().ShowMessage(oExp);
                return DialogResult.Cancel;
			}//end catch
		}//end function

		/// <summary>
		/// Event handler for ToolBarButton Click
		/// </summary>
		/// <param name="oSender">
		///		ToolBarButton on which click event has occured
		/// </param>
		/// <param name="oToolBarButtonClickEventArgs">
		///		ToolBarButton click details
		///	</param>
		/// <returns>
		///		void
		///	</returns>
		private void tbMain_ButtonClick( object oSender, System.Windows.Forms.ToolStripItemClickedEventArgs oToolBarButtonClickEventArgs )
		{
            // Every toolbar click clears OpenExpertPanelView, so Open() may take the account
            // assistant route again.
            OpenExpertPanelView = false;

            // Each toolbar item's Tag must hold its ToolBarItems value. Any other Tag type makes
            // this cast throw, and this handler has no catch for it.
            ToolBarItems eSelectedMenu = (ToolBarItems)oToolBarButtonClickEventArgs.ClickedItem.Tag;

			PerformToolBarClick(eSelectedMenu);
		}//end function

		/// <summary>
		/// Performs action according to clicked toolbar button
		/// </summary>
		/// <param name="eSelectedMenu">
		///		ToolBar item which was clicked
		/// </param>
		/// <returns>
		///		void
		///	</returns>
		private void PerformToolBarClick( ToolBarItems eSelectedMenu )
		{
			try
			{
				// Values without a case do nothing. The View and ExportSelection cases share one
				// method and differ only in the format constant passed.
				switch ( eSelectedMenu )
				{
					case ToolBarItems.New:
                        pbShowtooltip.Visible = false;
						New();
						break;
					
					case ToolBarItems.View:
						View( RAMVConstants.PICTUREVIEW_NUMCGI );
						break;

					case ToolBarItems.Delete:
						Delete( DeleteItems.SelectedItems );
						break;

					case ToolBarItems.Locate:
						Locate();
						break;

					case ToolBarItems.Open:
                        Open();
                        
						break;

					case ToolBarItems.Filter:
						// The list is reloaded only when the filter dialog closes with OK.
						if ( Filter() == DialogResult.OK )
						{
							RefreshList();
						}//end if
						break;
					
					case ToolBarItems.DeleteView:
						// DeleteItems.All removes every listed item, while the Delete case passes
						// only the selected ones.
						Delete( DeleteItems.All );
						break;

					case ToolBarItems.EnterpriseSolution:
						EnterpriseSolution();
						break;


					case ToolBarItems.ExportSelection:
						View( RAMVConstants.PICTUREVIEW_HTML );
						break;
                    case ToolBarItems.RAPBuilder:
                        BuildRemoteProfile();
                        break;
                    case ToolBarItems.AccountAssistant:
                        // The AccountAssistant and SaveTemplate items only show a placeholder
                        // message.
                        MessageBox.Show(RAMVConstants.ACCOUNTASSISTANT_COMING_SOON);
                        break;
                    case ToolBarItems.SaveTemplate:
                        MessageBox.Show(RAMVConstants.BUT_COMING_SOON);
                        break;
                    case ToolBarItems.ManageBoschSecurityManager:
                            ManageIxdalinSecurityManager();
                        break;
                }//end switch
			}//end try
			catch( NoRecordException oExp )
			{
				// A missing record is shown and the list reloaded so the stale entry disappears.
				// This catch must precede the general one.
				CErrorLog.GetInstance().ShowMessage( oExp );
				RefreshList();
			}//end catch
			catch( Exception oExp )
			{
				CErrorLog.GetInstance().ShowMessage( oExp );
			}//end catch
		}//end function

        #region Memory Mapped File      

        /// <summary>
        /// This method will create a memory mapped file for Ciam access token if not exist
        /// </summary>
        public void CreateMemoryMappedFile()
        {
            // Shares the cloud access token with another process through a named memory-mapped
            // file, or releases the mapping when no token is held. Every exception is swallowed,
            // so a failed write is not reported to the caller.
            try
            {
                if (RPSCloud.CloudRestfulService.CiamAccessToken != RAMVConstants.STRING_EMPTY)
                {
                    // ASCII encoding turns characters outside 0–127 into '?'. The token is written
                    // with no length prefix and no terminator.
                    byte[] ciamaccesstoken = System.Text.Encoding.ASCII.GetBytes(RPSCloud.CloudRestfulService.CiamAccessToken);

                    // The mapping is created once per process and kept in mmf. A named mapping
                    // exists only while some handle to it is open, so the field keeps it reachable
                    // for other processes.
                    if (mmf == null)//starting panel application
                    {
                        // CreateOrOpen attaches to an existing mapping of this name, or creates
                        // one of 1,048,576 bytes (1 MiB).
                        mmf = MemoryMappedFile.CreateOrOpen(RAMVConstants.MMFILE_NAME, 1048576);

                    }
                    using (var accessor = mmf.CreateViewAccessor())
                    {
                        // The bytes go at offset 54 of the view. A token longer than the remaining
                        // capacity makes WriteArray throw into the empty catch. The accessor is
                        // disposed after each write; the mapping is not.
                        accessor.WriteArray(54, ciamaccesstoken, 0, ciamaccesstoken.Length);
                    }
                }
                else
                {
                    // With an empty token, this process drops its handle and clears mmf, so the
                    // next non-empty token creates or opens the mapping again.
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
        #endregion

        /// <summary>
        /// Opens the selected list entry. The account assistant runs first only for a panel account
        /// whose operator is logged in, whose PanelType is in list, while OpenExpertPanelView is
        /// false and iAppType is 0. Its exit action then decides whether the panel view opens. All
        /// other entries go straight to Open(key, find) with an empty find string.
        /// </summary>
        private void Open()
        {
            // Clearing this value when we launch panel other than using RAP builder
            //default value false.
            Globals.SetNavigateToConnectRegistory(false);

            // Nothing happens for an empty list, no selection, or a disabled Open button. The
            // button is found by casting ToolBarItems.Open to an index, so toolbar item order must
            // match the enum values.
            if ((dgList.DataSource as DataView).Table.Rows.Count == 0 || SelectedKey == RAMVConstants.STRING_EMPTY || tbMain.Items[(int)ToolBarItems.Open].Enabled == false)
            {
                return;
            }
            if (m_eLists == Lists.PanelAccountList)
            {

                // PanelType is checked against list here, while Open(key, find) picks the viewer
                // by the separate PanelSource property.
                int index = ((CAccountData)oCurrentList.Select(SelectedKey)).PanelType;
                DataTable dt = RAMV.DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(TableType.OperatorDetails);
                dt.TableName = RAMVConstants.TABLE_LOGIN_INFO;

                // The filter selects the logged operator's row by GUID, and [0] needs that row to
                // exist. The login-status column must equal STRING_YES exactly.
                if (dt.Select(RAMVConstants.TABLE_ROW_OPERATOR_GUID + m_oLoggedOperator.GUID + RAMVConstants.TABLE_ROW_OPERATOR_GUID_END_STRING)[0][RAMVConstants.TABLE_COLUMN_LOGIN_STATUS].ToString() == RAMVConstants.STRING_YES && list.Contains(index) &&  OpenExpertPanelView == false && iAppType == 0)
                {
                    if (RAMV.ConfigurationSettings.CSecuritySettings.GetInstance().OperationAllowed(RAMV.ConfigurationSettings.SecuredOperations.AccountAssistant))
                    {
                        // OpenExpert opens the panel view. OpenExpertConnectRegistry first sets
                        // the navigation flag cleared at the start of this method. Any other
                        // action only leaves the refreshed list.
                        Ixdalin.AccountAssistant.Model.ExitActions eExitAction = OpenAccountAssistant(SelectedKey);
                        // The list is refreshed before any panel view opens, so changes made in
                        // the assistant appear even when no panel is opened.
                        RefreshList();

                        if (eExitAction == Ixdalin.AccountAssistant.Model.ExitActions.OpenExpert)
                        {
                            Open(SelectedKey, RAMVConstants.STRING_EMPTY);
                        }
                        else if (eExitAction == Ixdalin.AccountAssistant.Model.ExitActions.OpenExpertConnectRegistry)
                        {
                            Globals.SetNavigateToConnectRegistory(true);
                            Open(SelectedKey, RAMVConstants.STRING_EMPTY);
                        }
                    }
                    else
                    {
                        // Without the AccountAssistant permission, the user gets an access-denied
                        // warning and the panel is not opened on this route at all.
                        RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.INFO_ACCESSDENIED_AA,
                        ResourceConstants.INFO_ACCESSDENIED_AA_TEXT) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(ResourceConstants.INFO_ACCESSDENIED_AA_2,
                            ResourceConstants.INFO_ACCESSDENIED_AA_2_TEXT), m_oResourceManger.GetResourceString(ResourceConstants.INFO_ACCESSDENIED,
                            ResourceConstants.INFO_ACCESSDENIED_TEXT), System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    Open(SelectedKey, RAMVConstants.STRING_EMPTY);
                }
            }
            else
            {
                Open(SelectedKey, RAMVConstants.STRING_EMPTY);
            }
        }

		/// <summary>
		/// Opens panel
		/// </summary>
		/// <param name="oSelectedKey">
		///		PanelGUID for the panel we need to open 
		/// </param>
		/// <returns>
		///		void
		/// </returns>
        private void Open( 
			//implicit
			object				oSelectedKey,
            string sFind)
		{
            // Before opening, the bounding rectangle of all screens is stored in the user config
            // registry for the panel view's placement. Any failure here is ignored and opening
            // goes on.
            try
            {
                #region Selecting location for ViperLegacy opening
                // In the seed rectangle, left and top are Int32.MaxValue, and right and bottom are
                // MaxValue + MinValue = -1. Each Union therefore keeps the smallest left and top
                // and the largest right and bottom among the screens.
                Rectangle rect = new Rectangle(
				  Int32.MaxValue,
				  Int32.MaxValue,
				  Int32.MinValue,
				  Int32.MinValue);

                foreach (Screen s in Screen.AllScreens)
                {
                    rect = Rectangle.Union(rect, s.Bounds);
                }
                // Stored as width, left, right, height, top and bottom joined by the separator.
                // Example: screens (0,0,1920,1080) and (1920,0,1280,1024) give width 3200, left 0,
                // right 3200, height 1080, top 0, bottom 1080.
                CGlobalSettings.WriteUserConfigRegKey(
                               RAMVConstants.EASYSERIESREGKEYEXPLORER,
                               RAMVConstants.EASYSERIESLOCATIONVALUE,
                             rect.Width.ToString()
                             + RAMVConstants.EASYSERIESLOCATIONSEPERATOR + rect.Left.ToString()
                             + RAMVConstants.EASYSERIESLOCATIONSEPERATOR + rect.Right.ToString()
                             + RAMVConstants.EASYSERIESLOCATIONSEPERATOR + rect.Height.ToString()
                             + RAMVConstants.EASYSERIESLOCATIONSEPERATOR + rect.Top.ToString()
                             + RAMVConstants.EASYSERIESLOCATIONSEPERATOR + rect.Bottom.ToString()
                                  );
                #endregion
            }
            catch (Exception)
            { 
            }


            try
            {
                // The finally block resets the cursor on every exit, including the early returns
                // below.
                SetBusyStatus();

                // The selected key must resolve to a CAccountData. Otherwise the casts below
                // throw, and the general catch handles it.
                IData oDataObject = (IData)(oCurrentList.Select(oSelectedKey));

                // PanelSource picks the viewer in the switch below. PanelType, a separate
                // property, only decides whether the ez-config prompt is shown.
                short iPanelType = ((CAccountData)oDataObject).PanelSource;
                string sPanelGUID = ((CAccountData)oDataObject).GUID;
                string sPanelName = ((CAccountData)oDataObject).Name;
                //added single instance logic
                if (iPanelType == (short)PanelConfiguration.ViperLegacy)
                {
                    // Only one panel view may run. If either viewer is already open, the user is
                    // told, and nothing is locked or written to the registry. When neither runs,
                    // this ViperLegacy path releases the mutex held by the NetViperLegacy object
                    // before continuing.
                    if (oViperLegacy.IsInstanceRunning())
                    {
                        RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.INFO_INSTANCE_ALREADY_RUNNING,
                            ResourceConstants.INFO_INSTANCE_PANELEASYEXPERT_ALREADY_RUNNING), 
                            m_oResourceManger.GetResourceString(ResourceConstants.DEFAULT_USER_FIXED,
                            ResourceConstants.DEFAULT_USER_FIXED_RESID),
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Information);
                        return;
                    }
                    else if (oNetViperLegacy.IsInstanceRunning())
                    {
                        RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.INFO_INSTANCE_ALREADY_RUNNING,
                            ResourceConstants.INFO_INSTANCE_PANELEASYEXPERT_ALREADY_RUNNING)
                            , m_oResourceManger.GetResourceString(ResourceConstants.DEFAULT_USER_FIXED,
                            ResourceConstants.DEFAULT_USER_FIXED_RESID), 
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        //release the mutex if already existed
                        //fix for bug 289222 When P-Control panel and Easy Expert panel opened at the same time, systray function abnormal
                       ((NET_ViperLegacy.clsPanelView)oNetViperLegacy).CloseRPSMutex();
                    }

                }
                else if (iPanelType == (short)PanelConfiguration.EasySeries)
                {
                    // The same single-instance check applies to EasySeries panels, without the
                    // mutex release.
                    if (oViperLegacy.IsInstanceRunning())
                    {
                        RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.INFO_INSTANCE_ALREADY_RUNNING,
                            ResourceConstants.INFO_INSTANCE_PANELEASYEXPERT_ALREADY_RUNNING),
                            m_oResourceManger.GetResourceString(ResourceConstants.DEFAULT_USER_FIXED,
                            ResourceConstants.DEFAULT_USER_FIXED_RESID), MessageBoxButtons.OK, 
                            MessageBoxIcon.Information);
                        return;
                    }
                    else if (oNetViperLegacy.IsInstanceRunning())
                    {
                        RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.INFO_INSTANCE_ALREADY_RUNNING,
                            ResourceConstants.INFO_INSTANCE_PANELEASYEXPERT_ALREADY_RUNNING),
                            m_oResourceManger.GetResourceString(ResourceConstants.DEFAULT_USER_FIXED,
                            ResourceConstants.DEFAULT_USER_FIXED_RESID), MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        return;
                    }
                }
                //changes for ftxnew_2555,seting the registry value to understand which panel is loaded
                // current added only for l 1000
                if (((CAccountData)oDataObject).PanelType == (int)RPSConstants.PanelConstants.ELPLUS || ((CAccountData)oDataObject).PanelType == (int)RPSConstants.PanelConstants.VERONA)
                {
                    // Only the ELPLUS and VERONA panel types get the ez-config prompt. A missing
                    // key just shows a message, and opening continues.
                    RegistryKey RpsKeyFlag = Registry.LocalMachine.OpenSubKey(RAMVConstants.RPSSOFTWAREPATH, true);
                    if (RpsKeyFlag == null)
                    {
                        MessageBox.Show(RAMVConstants.RPSMANAGER_REGISTRY_NOT_FOUND_MSG);
                    }
                    else
                    {
                        // The prompt appears only while the value equals FALSESTR. A missing value
                        // makes ToString throw into the general catch. Cancelling the prompt stops
                        // opening before any lock is taken.
                        if (RpsKeyFlag.GetValue(RAMVConstants.KEY_EZCONFIG).ToString() == RAMVConstants.FALSESTR)
                        {
                            CEzConf oDialog = new CEzConf();
                            if (oDialog.DisplayDialog() != DialogResult.OK)
                            {
                                return;
                            }
                            else
                            {
                                // Ticking the box stores TRUESTR, so the prompt is not shown again
                                // for later openings.
                                if (oDialog.Checked && RpsKeyFlag != null)
                                {
                                    RpsKeyFlag.SetValue(RAMVConstants.KEY_EZCONFIG, RAMVConstants.TRUESTR);
                                }
                            }
                        }
                    }
                    if (RpsKeyFlag != null)
                    {
                        // The writable key is closed once the prompt handling is done.
                        RpsKeyFlag.Close();
                    }
                }
                #region Panel Type settings
                if (iPanelType == (short)PanelConfiguration.ViperLegacy)
                {
                    // KEY_PANELTYPE records which viewer is opening: TRUESTR for the ViperLegacy
                    // source and FALSESTR for every other source.
                    CUOMSettings.WriteRegistry(RAMVConstants.RPSSOFTWAREPATH, RAMVConstants.KEY_PANELTYPE,
                        RAMVConstants.TRUESTR);
                }
                else
                {
                    CUOMSettings.WriteRegistry(RAMVConstants.RPSSOFTWAREPATH, RAMVConstants.KEY_PANELTYPE,
                        RAMVConstants.FALSESTR);
                }
                #endregion Panel Type settings

                // create object for panel unlock
                m_oLock_UnLock = new CLock_UnLock();
                // Call lock method
                bool block = m_oLock_UnLock.LockPanel(sPanelGUID, m_oLoggedOperator);

                // A new lock object replaces m_oLock_UnLock for each opening, and its LockPanel
                // result is handed to the viewer in slot 3 of operationLevel. A source matching
                // neither case shows no viewer and leaves the form visible, though the activity
                // entry below is still written.
                switch (iPanelType)//panel source i.e., 0 -> ViperLegacy, 2-> NETViper
                {
                    case (short)PanelConfiguration.ViperLegacy:
                        {
                            m_oLock_UnLock.ViperLegacyObject = oViperLegacy;
                            m_oLock_UnLock.PanelConfigurationObject = PanelConfiguration.ViperLegacy;
                            

                            CSecuritySettings oSecuritySettings = CSecuritySettings.GetInstance();
                            // The array length is the number of secured operations. This branch
                            // writes indexes 0–4, so Count must be at least 5. Unassigned slots
                            // stay 0.
                            short[] operationLevel = new short[(int)oSecuritySettings.Count];

                            // Slots 0–2 and 4 carry the minimum authority level of each listed
                            // operation; slot 3 carries the lock result instead.
                            operationLevel[0] = oSecuritySettings.Items((short)SecuredOperations.WriteToPanel).MinimumLevel;//modify logs
                            operationLevel[1] = oSecuritySettings.Items((short)SecuredOperations.ManageUsers).MinimumLevel;//manage users
                            operationLevel[2] = oSecuritySettings.Items((short)SecuredOperations.WriteToFile).MinimumLevel;//create file
                            operationLevel[4] = oSecuritySettings.Items((short)SecuredOperations.EnableMPECommands).MinimumLevel;//MPE commands

                            // setting the connection status for ExpertPanel 
                            if (block)
                            {
                                // 1 when LockPanel returned true, 0 otherwise.
                                operationLevel[3] = 1;
                            }//end if
                            else
                            {
                                operationLevel[3] = 0;
                            }//end else
                            #region Stop Cloud Polling
                            // Cloud polling stops before the viewer starts. CancelAsync only
                            // requests cancellation, and the worker stops when it checks for it.
                            // The OpenPanelViewException catch restarts polling only under its own
                            // conditions.
                            tmrCloudStatus.Enabled = false;

                            if (bgworkerCloud != null && bgworkerCloud.IsBusy)
                            {
                                bgworkerCloud.CancelAsync();
                            }
                            #endregion Stop Cloud Polling

                            //Memory mapped file for mySID launch
                            CreateMemoryMappedFile();

                            //Memory mapped file for clientId
                            CreateMemoryMappedFileForClientId();

                            //Memory mapped file for clientSecret  
                            CreateMemoryMappedFileForClientSecret();

                            //Memory mapped file for azureurl
                            CreateMemoryMappedFileForAzureUrl();
                          
                              // The viewer gets the panel GUID with sFind appended directly; with
                              // the empty sFind from Open() this is just the GUID. It also gets
                              // the operator's authority level and GUID and the level array.
                              int success =  oViperLegacy.DisplayPanelAccount(m_oCallBackHandler
                                                    ,sPanelGUID + sFind
                                                    ,m_oLoggedOperator.AuthorityLevel
                                                    ,m_oLoggedOperator.GUID
                                                    ,operationLevel);
                              
                              // This specific return code is handled like an already-running
                              // viewer: the lock is released, the message shown, and the method
                              // returns without hiding the form.
                              if (success == -2147218297L)
                              {
                                  //fix for bug 242676 Handling the case of failing to establishing network connection due to insecure connection.
                                  m_oLock_UnLock.ReleasePanel();
                                  //Fix for Bug no. 290286 
                                  RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.INFO_INSTANCE_ALREADY_RUNNING, 
                                      ResourceConstants.INFO_INSTANCE_PANELEASYEXPERT_ALREADY_RUNNING), m_oResourceManger.GetResourceString(ResourceConstants.DEFAULT_USER_FIXED,                                      ResourceConstants.DEFAULT_USER_FIXED_RESID), MessageBoxButtons.OK, MessageBoxIcon.Information);                                          
                               	  return;
                              }

                              // Any other nonzero code becomes an OpenPanelViewException. The
                              // first catch below turns it into a message, an optional cloud timer
                              // restart and a lock release.
                              if(success != 0)
                              {
                                  throw new OpenPanelViewException(m_oResourceManger.GetResourceString(ResourceConstants.INFO_CLOUDOPEN_FAILED,
                                      ResourceConstants.INFO_CLOUDOPEN_FAILED_TEXT));
                              }
                           
                            // The main form is hidden only after a zero return.
                            this.Visible = false;
                            break;
                        }
                    case (short)PanelConfiguration.EasySeries:
                        {
                            m_oLock_UnLock.NetViperLegacyObject = oNetViperLegacy;
                            m_oLock_UnLock.PanelConfigurationObject = PanelConfiguration.EasySeries;

                            CSecuritySettings oSecuritySettings = CSecuritySettings.GetInstance();
                            // This branch writes indexes 0–3, so Count must be at least 4. Slot 4
                            // stays 0 here.
                            short[] operationLevel = new short[(int)oSecuritySettings.Count];

                            operationLevel[0] = oSecuritySettings.Items((short)SecuredOperations.WriteToPanel).MinimumLevel;//modify logs
                            operationLevel[1] = oSecuritySettings.Items((short)SecuredOperations.ManageUsers).MinimumLevel;//manage users
                            operationLevel[2] = oSecuritySettings.Items((short)SecuredOperations.WriteToFile).MinimumLevel;//create file

                            // setting the connection status for easy series panel 
                            if (block)
                            {
                                operationLevel[3] = 1;
                            }//end if
                            else
                            {
                                operationLevel[3] = 0;
                            }//end else

                          
                            // Unlike the ViperLegacy branch, cloud polling keeps running here, and
                            // no memory-mapped files are written before this call.
                            int success = oNetViperLegacy.DisplayPanelAccount(m_oCallBackHandler
                                                    ,sPanelGUID + sFind
                                                    ,m_oLoggedOperator.AuthorityLevel
                                                    ,m_oLoggedOperator.GUID
                                                    ,operationLevel);
                            
                            if (success == -2147218297L)
                            {
                                m_oLock_UnLock.ReleasePanel();
                                //Fix for Bug no. 290286
                                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.INFO_INSTANCE_ALREADY_RUNNING, 
                                    ResourceConstants.INFO_INSTANCE_PANELEASYEXPERT_ALREADY_RUNNING), 
                                    m_oResourceManger.GetResourceString(ResourceConstants.DEFAULT_USER_FIXED,                                     
                                    ResourceConstants.DEFAULT_USER_FIXED_RESID),
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Information);                                          
                            	return;
                            }

                            if(success != 0)
                            {
                                throw new OpenPanelViewException(m_oResourceManger.GetResourceString(ResourceConstants.INFO_CLOUDOPEN_FAILED,ResourceConstants.INFO_CLOUDOPEN_FAILED_TEXT));
                            }
                            this.Visible = false;
                            break;
                        }
                }

                // The entry's activity type and text depend on whether the account's category
                // equals the cloud category; the panel GUID is attached in both cases.
                if (((CAccountData)oDataObject).Category == RAMVConstants.PANELCATEGORYCLOUD)
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(ConfigurationSettings.eActivityTypesID.ConnectCloudPanel,
                            m_oLoggedOperator.UserName, m_oResourceManger.GetResourceString(ResourceConstants.SUCCESS_PANELOPEN, ResourceConstants.SUCCESS_CLOUDPANELOPEN), sPanelGUID);
                }
                else
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(ConfigurationSettings.eActivityTypesID.ConnectLocalPanel,
                            m_oLoggedOperator.UserName, m_oResourceManger.GetResourceString(ResourceConstants.SUCCESS_PANELOPEN_LOCAL, ResourceConstants.SUCCESS_LOCALPANELOPEN), sPanelGUID);
                }
            }
            catch (OpenPanelViewException oExp)
            {
                // Shows the message carried by the thrown exception.
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(oExp);
                //The below check is to see if we are launching panel from cloud. 
                //In that case, if we are able to launch the panel then restart the cloud status.
                //However, if not panel has been launched, then the status poller will not startup.
                if (this.m_eLists == Lists.PanelAccountList && this.dgList.DataSource != null && (this.dgList.DataSource as DataView).Table.Rows.Count > 0 && CheckForCloudCredentails() && CConfigurationDialog.CloudConnectionTest)
                {
                    // The cloud status timer restarts only with a non-empty panel account list,
                    // stored cloud credentials and a passing cloud connection test.
                    StartCloudStatusTimer();
                }
                // The lock taken above is released so the panel can be opened again.
                m_oLock_UnLock.ReleasePanel();
            }
            catch (Exception oExp)
            {
                // SQL Server error number 1231 only gets the subscription message. Every other
                // error is shown, HideMainApp(false) is called and the lock released.
                try
                {
                    //to display errors raised from WCF during connecting to system to determine subscription need.
                    if (oExp is System.Data.SqlClient.SqlException && ((System.Data.SqlClient.SqlException)oExp).Number == 1231)
                    {
                        RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.INFO_SUBSCRIPTION_NEEDED, ResourceConstants.INFO_SUBSCRIPTION_NEEDED_TEXT), m_oResourceManger.GetResourceString(ResourceConstants.INFO_COULDNOT_CALCULATE, ResourceConstants.INFO_COULDNOT_CALCULATE_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(oExp);
                        this.HideMainApp(false);
                        m_oLock_UnLock.ReleasePanel();
                    }
                }
                catch
                {
                    // If the error handling itself throws, the only recovery is the same
                    // conditional cloud timer restart used above.
                    if (this.m_eLists == Lists.PanelAccountList && this.dgList.DataSource != null && (this.dgList.DataSource as DataView).Table.Rows.Count > 0 && CheckForCloudCredentails() && CConfigurationDialog.CloudConnectionTest)
                    {
                        StartCloudStatusTimer();
                    }
                }
            }
            finally
            {
                // Restores the cursor set by SetBusyStatus on every exit path.
                SetNormalStatus();
            }
        }

        /// <summary>
        /// Logs the operator out, first from the cloud identity service when a token exists and the
        /// user is logged in, then locally by saving settings, clearing state and calling
        /// PerformLogin. As an async void handler, it keeps the UI thread running during the
        /// awaited logout and handles exceptions itself.
        /// </summary>
        private async void oMILoginLogout_Click(object sender, EventArgs e)
        {
            // m_fileLogOut stays true for the whole menu logout and is reset on an early return or
            // in the last finally block.
            m_fileLogOut = true;
            // These two links and the menu item stay disabled while the cloud logout is awaited,
            // so a second click cannot start another logout. The finally below enables them again
            // on every exit, including the early returns.
            link_label_manage_onine.Enabled = false;
            link_display_errors.Enabled = false;
            oMILoginLogout.Enabled = false;
            try
            {
                // The cloud step runs only with a non-empty access token and an active login;
                // otherwise control goes straight to the local logout.
                if (CIAMLogin.CiamAccessToken != string.Empty && m_bLoginStatus)
                {
                    if (NetworkTest.CheckInternetavailability() == true)
                    {
                        var ciamLogin = new CIAMLogin();
                        // The code after await resumes on the UI thread, so the control updates
                        // below are allowed.
                        var isLogoutStatus = await ciamLogin.PerformCIAMLogout();
                        if (isLogoutStatus == true)
                        {
                            // On success the stored automation credentials and the status-bar user
                            // name are cleared. CreateMemoryMappedFile then rewrites or disposes
                            // the shared mapping according to the token CloudRestfulService now
                            // holds.
                            CCruxDialog.AutomateUserName = string.Empty;
                            CCruxDialog.AutomatePWD = string.Empty;
                            sbpUser.Text = string.Empty;
                            CreateMemoryMappedFile();
                        }
                        else
                        {
                            // A failed cloud logout keeps the local session: the flag is reset and
                            // the local logout below is skipped.
                            m_fileLogOut = false;
                            return;
                        }
                    }
                    else
                    {
                        // Without internet the user is told the logout failed, and the local
                        // session stays as it was.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(NETWORKISNOTAVAIABKE, FAILED_TO_LOGOUT) + Environment.NewLine +
                                       m_oResourceManger.GetResourceString(TRY_AGAIN_CONNECT_TO_VPN, TRY_AGAIN_RECONNECT_TO_VPN), Caption);
                        m_fileLogOut = false;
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
            // Reached after a successful cloud logout, when no cloud logout was needed, or after
            // an exception in the cloud step was swallowed.
            try
            {
                // Both static message lists are emptied, so they start empty for the next login.
                if (CCruxDialog.lstCIAMErrors.Count > 0)
                    CCruxDialog.lstCIAMErrors.Clear();
                if (CCruxDialog.lstRPSManagerErrors.Count > 0)
                    CCruxDialog.lstRPSManagerErrors.Clear();
                if (m_bLoginStatus)
                {
                    pbShowtooltip.Visible = false;
                    // Screen settings are saved for the list currently shown, before the login
                    // state changes.
                    SaveScreenSettings(m_eLists);
                    // m_bLoginStatus goes false before RefreshSettings and HandleLinksBar run, so
                    // both see the logged-out state.
                    m_bLoginStatus = false;
                    RefreshSettings();
                    HandleLinksBar();
                    // Log RPS - OFFLINE with the New User Name - Line + USERNAME
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.U_RPS_OFFLINE011, m_oLoggedOperator.UserName, m_oResourceManger.GetResourceString(RPSONLINE, USER) + Space + m_oLoggedOperator.UserName);
                    // PerformLogin runs only after the offline activity entry has been written
                    // with the current operator's name.
                    PerformLogin();
                }
                else
                {
                    // When not logged in, the status is forced false and the login flow starts
                    // directly, with no settings save and no activity entry.
                    m_bLoginStatus = false;
                    PerformLogin();
                }
            }
            catch (Exception oEx)
            {
                CErrorLog.GetInstance().ShowMessage(oEx);
            }
            finally
            {
                // m_fileLogOut is cleared on every exit from this part.
                m_fileLogOut = false;
            }
        }
	}//end class
}//end namespace RAMV
