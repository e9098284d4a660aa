/*
 * Handles the sign-in link and the login/logout menu item, tying an online CIAM session to the
 * local operator session. Login checks the network and the CIAM certificate, awaits the CIAM
 * sign-in, then looks up which local user the CIAM global GUID maps to. If that user differs from
 * the one logged in, it logs the current operator out and calls PerformLogin with the mapped
 * credentials in AutomateUserName, AutomatePWD and AutomateRPSLogin. Logout ends the CIAM session
 * first. The menu item then also logs the local operator out. While an await is pending, the link,
 * the error link and the menu item stay disabled.
 */
using System;
using System.Data;
using System.Net.NetworkInformation;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Concurrent;
using RAMV.BackupRestore;
using RAMV.CrashPadTempLogMsgQ;
using RAMV.CrashReport;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.MailHandler;
using RAMV.RPSConfigService;
using RAMV.Security;
using RAMV.UTIL;
using RAMV.ConfigurationSettings;
using System.Net.Http;
using RAMV.DisplayOptions;
using RAMV.RPSOnlineService;
using RAMV.UpgradeDatFile;
using RAMV.UpgradeSoftware;
using RAMV.Configuration;
using RAMV.Diag;
using RAMV.SyncDBDataFiles;
using RAMV.RPSUploadToPanel;
using Microsoft.VisualBasic;
using RAMV.UpgradeConfiguration;
using RPSHelper;
using IDNAApplicationNET;
using static RAMV.RalsaRa.OnlineServiceManager;
using Newtonsoft.Json;
using RPSCloud;
using DatFileIntegration;
using RPSDownload;
using System.Xml.Schema;
using Exception = System.Exception;
using RalsaRa;
using RalsaRa.Models;
using RAMV.RPSOnlineService.Common;
using ActivityLog;
using PanelCmdzType=RAMV.DataBaseManager.PanelCmdzType;
namespace RAMV
{
	public partial class CCruxDialog : Form
	{
		private async void link_label_manage_onine_Click(object sender, EventArgs e)
		{
			// The caption picks the action, compared in upper case so any casing matches; any
			// other caption does nothing.
			if (link_label_manage_onine.Text.ToUpper() == "LOGIN")
			{
				try
				{
					// Disabling these before the first await stops a second click from starting
					// another login or logout meanwhile; the finally re-enables them, including
					// after the early returns below.
					link_label_manage_onine.Enabled = false;
					link_display_errors.Enabled = false;
					oMILoginLogout.Enabled = false;
					if (NetworkTest.CheckInternetavailability()!=true)
					{
						CMessageBox.Show(m_oResourceManger.GetResourceString("ID_STRING_INTERNET_NOT_AVAIL") , "ID_STRING_TITLE_ERROR");
						return;
					}
					if (CIAMLogin.IsValidCIAMCertificate() != true)
                    {
						CMessageBox.Show(m_oResourceManger.GetResourceString("ID_STRING_INVALID_CIAM_SERVICE_CERTIFICATE") , 
							"ID_STRING_TITLE_ERROR" , MessageBoxButtons.OK , MessageBoxIcon.Error);
						return;
					}
					// The mapping below runs only when sign-in succeeded and returned a non-empty
					// global GUID.
					bool logInCiam = await LoadCIAMLogin();
					if (logInCiam && CIAMLogin.CaimGlobalGUID != string.Empty)
					{
						int rowcount = 0;
						CDatabaseManager m_oDataBaseManager = CDatabaseManager.GetInstance();
						rowcount = m_oDataBaseManager.GetRowCount(TableType.OS_USER, CIAMLogin.CaimGlobalGUID);
						// If the GUID has no local user but the preferred GUID has exactly one,
						// the two are linked. For example, counts 0 then 1 leave rowcount at 1, so
						// the else branch runs.
						if (rowcount == 0 && CIAMLogin.Preferred_CaimGlobalGUID != string.Empty)
                        {
							rowcount = m_oDataBaseManager.GetRowCount(TableType.OS_USER, CIAMLogin.Preferred_CaimGlobalGUID);
							if (rowcount == 1)
                            {
								UpdateboschGlobalID(CIAMLogin.CaimGlobalGUID, CIAMLogin.Preferred_CaimGlobalGUID);
							}
						}
						// An unmapped GUID goes to PerformSoftmapping; any nonzero count reads the
						// stored mapping instead.
						if (rowcount == 0)
						{
							PerformSoftmapping(CIAMLogin.CaimGlobalGUID);
						}
						else
						{
							DataTable SoftmapDetails = (DataTable)m_oDataBaseManager.GetRecord(DataType.SOFT_USERS, CIAMLogin.CaimGlobalGUID);
							// Only the first mapped row is used; the password is stored encrypted
							// and decrypted here.
							AutomateUserName = SoftmapDetails.Rows[0]["username"].ToString();
							AutomatePWD = m_oEncryption.DecryptString(SoftmapDetails.Rows[0]["password"].ToString());
							// A mapped user other than the current operator triggers the same
							// local logout as the menu item, then PerformLogin with the automated
							// credentials.
							if (m_oLoggedOperator.UserName != AutomateUserName)
							{
								CMessageBox.Show(m_oResourceManger.GetResourceString("ID_STRING_CIAM_USER_MAPPED_LOG_OFF"), "ID_STRING_TITLE_ERROR");
								AutomateRPSLogin = true;
								pbShowtooltip.Visible = false;
								SaveScreenSettings(m_eLists);
								m_bLoginStatus = false;
								CCruxDialog.Login_status = m_bLoginStatus;
								RefreshSettings();
								HandleLinksBar();
								CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.USER_LOGOUT, m_oLoggedOperator.UserName, m_oResourceManger.GetResourceString("ID_STRING_ACTIVITY_USER_LOGOUT") + "-" + m_oLoggedOperator.UserName);

								PerformLogin();
							}
							else
							{
								// When the mapped user is already logged in, the automated
								// credentials are cleared so they are not reused.
								AutomateRPSLogin = false;
								AutomateUserName = string.Empty;
								AutomatePWD = string.Empty;
							}
						}
						// The token timer starts only when both the access and refresh tokens are
						// present.
						if(!string.IsNullOrEmpty(CIAMLogin.CiamAccessToken) && !string.IsNullOrEmpty(CIAMLogin.CiamRefreshToken))
						{
							tmrCIAMToken.Enabled = true;
						}
					}
					// These also run when sign-in failed, so the status bar reflects whatever
					// state resulted.
					UpdateStatusBarOnlineService();
					CreateMemoryMappedFile();
				}
				catch (Exception ex)
				{
					// Any failure ends the attempt quietly; the finally still restores the
					// controls.
					return;
				}
				finally
				{
					link_label_manage_onine.Enabled = true;
					link_display_errors.Enabled = true;
					oMILoginLogout.Enabled = true;
				}
			}
			else if(link_label_manage_onine.Text.ToUpper() == "LOGOUT")
			{
				link_label_manage_onine.Enabled = false;
				link_display_errors.Enabled = false;
				oMILoginLogout.Enabled = false;
				try
				{
					// Logout contacts the service only when an access token exists; otherwise only
					// the finally runs.
					if(CIAMLogin.CiamAccessToken != string.Empty)
					{
						if(NetworkTest.CheckInternetavailability()!=true)
						{
							CMessageBox.Show(m_oResourceManger.GetResourceString("ID_STRING_INTERNET_NOT_AVAIL") + Environment.NewLine 
								+ m_oResourceManger.GetResourceString("ID_STRING_CIAM_MANUAL_LOGOUT") , "ID_STRING_TITLE_ERROR");
							return;
						}
						CIAMLogin ciamlogin= new CIAMLogin();
						// Credentials and the status bar are cleared only if the service reports a
						// successful logout.
						if (await ciamlogin.PerformCIAMLogout())
						{
							AutomateUserName = string.Empty;
							AutomatePWD = string.Empty;
							sbpUser.Text = String.Empty;
							UpdateStatusBarOnlineService();
							CreateMemoryMappedFile();
						}
					}
				} 
				catch (Exception ex)
                {
					//ignore
				}
				finally
				{
					link_label_manage_onine.Enabled = true;
					link_display_errors.Enabled = true;
					oMILoginLogout.Enabled = true;
				}
			}
		}
		/// <summary>
		/// This menu item ends the online session first and then logs the local operator out.
		/// m_fileLogOut stays set for the whole sequence and is cleared on an early return or in the final finally.
		/// </summary>
		private async void oMILoginLogout_Click_1(object sender, EventArgs e)
		{
			try
			{
				m_fileLogOut = true;
				link_label_manage_onine.Enabled = false;
				link_display_errors.Enabled = false;
				oMILoginLogout.Enabled = false;
				// The online logout is attempted only with an access token and a logged-in
				// operator. If it cannot be done, the method returns before the local logout.
				if (CIAMLogin.CiamAccessToken != string.Empty && m_bLoginStatus)
				{
					if (NetworkTest.CheckInternetavailability() != true)
					{
						CMessageBox.Show(m_oResourceManger.GetResourceString("ID_STRING_INTERNET_NOT_AVAIL") + Environment.NewLine 
							+ m_oResourceManger.GetResourceString("ID_STRING_CIAM_MANUAL_LOGOUT"), "ID_STRING_TITLE_ERROR");
						m_fileLogOut = false;
						return;
					}
					CIAMLogin ciamlogin = new CIAMLogin();
					if (await ciamlogin.PerformCIAMLogout())
					{
						AutomateUserName = string.Empty;
						AutomatePWD = string.Empty;
						sbpUser.Text = String.Empty;
						CreateMemoryMappedFile();
					}
					else
					{
						m_fileLogOut = false;
						return;
					}
				}
			}
			catch (Exception ex)
			{
				//ignore
			}
			finally
			{
				link_label_manage_onine.Enabled = true;
				link_display_errors.Enabled = true;
				oMILoginLogout.Enabled = true;
			}
			// Reached only when the online part succeeded, was skipped, or threw, since its
			// failures return early.
			try
			{
				// Error lists from the previous session are emptied so they do not carry over to
				// the next operator.
				if (lstCIAMErrors.Count > 0)
				{
					lstCIAMErrors.Clear();
				}
				if (lstRPSManagerErrors.Count > 0)
				{
					lstRPSManagerErrors.Clear();
				}
				// Both branches end in PerformLogin; only a logged-in operator has settings saved
				// and a logout activity written.
				if (m_bLoginStatus)
				{
					pbShowtooltip.Visible = false;
					SaveScreenSettings(m_eLists);
					m_bLoginStatus = false;
					RefreshSettings();
					HandleLinksBar();
					CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.USER_LOGOUT, m_oLoggedOperator.UserName, m_oResourceManger.GetResourceString("ID_STRING_ACTIVITY_USER_LOGOUT") + "-" + m_oLoggedOperator.UserName);

					PerformLogin();
				}
				else
				{
					m_bLoginStatus = false;
					PerformLogin();
				}
			}
			catch (Exception ex)
			{
				CErrorLog.GetInstance().ShowMessage(ex);
			}
			finally
			{
				m_fileLogOut = false;
			}
		}
		/// <summary>
		/// Uses the instance field ciamlogin, not the locals of the same name above, and passes the
		/// static refresh token. The awaited result is discarded, and nothing happens while the
		/// field is null.
		/// </summary>
		private async void RefreshCIAMToken()
		{
			if (ciamlogin != null)
			{
				await ciamlogin.GetCIAMAccessTokenFromRefreshToken(CIAMLogin.CiamRefreshToken);
			}
		}
	}
}
