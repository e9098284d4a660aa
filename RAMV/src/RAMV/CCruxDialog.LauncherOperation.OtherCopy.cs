/*
 * Refreshes one grid row's panel status from cloud panel details, and drives the application's
 * startup before and after the operator logs in. The startup routine loads RPSManager values from
 * the first shadow row and records the cloud-key state in the LocalMachine registry. It starts the
 * embedded browser for CIAM, then queries the credential service and the RPSManager service and
 * may run a CIAM sign-in that turns on automated login. It then closes the splash screen, shows
 * the modal login dialog and applies per-operator settings. The online steps share m_SapCompanyID,
 * AutomateRPSLogin, lstRPSManagerErrors and rpsm. The credential step must run before pairing so
 * that the SAP company ID can be copied into the dealer and customer IDs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Management;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;
using IdentityModel.OidcClient;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RPS.CellularODA;
using RPSCloud;
using RPSCloud.JSONObjects;
using RalsaRa;
using RAMV.ConfigurationSettings;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using Newtonsoft.Json.Schema;
using System.Linq;
using System.Diagnostics.Eventing.Reader;
using System.Security.Policy;
using CefSharp.WinForms;
using static CefSharp.DevTools.Page.CaptureScreenshotResponse;
using CefSharp;
using Microsoft.IdentityModel.Tokens;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using RPS.Communications;
using Bosch.Core.StringUtility;

namespace RAMV
{
	#region CCruxDialog class

	public partial class CCruxDialog : Form
	{


		/// <summary>
		/// Sets the status cell of one row in the grid's bound DataView, using the row's panel ID
		/// column as the argument to GetCloudPanelDetails. Rows whose status already equals the
		/// refreshing marker are left as they are. Every exception is swallowed, and the finally
		/// block calls EndEdit on the row so that any status written is committed.
		/// </summary>
		public async Task GetDataInspectorStatus(int currRowIndex)
		{
			try
			{
				DataView datamview = (DataView)this.dgList.DataSource;

				if (datamview[currRowIndex][Globals.DDstatus()].ToString() != Globals.DDrefreshing())
				{

					string strURL = datamview[currRowIndex][Globals.DDpanelID()].ToString();

					// A null result is treated the same as an unlicensed panel.
					JSONPanelDetail status = cloudservice.GetCloudPanelDetails(strURL);

					if (status != null)
					{

						// The local data_inspector holds the connected field and the local
						// connected holds hasValidLicense. The licence flag is checked first:
						// hasValidLicense false gives OffLicensed whatever the connection, and
						// hasValidLicense true with connected false gives Offline.
						bool data_inspector = System.Convert.ToBoolean(status.connected);
						bool connected = System.Convert.ToBoolean(status.hasValidLicense);

						datamview[currRowIndex].BeginEdit();
						if (connected)
						{
							if (data_inspector)
							{
								datamview[currRowIndex][Globals.DDstatus()] = Globals.Ready();
							}
							else
							{
								datamview[currRowIndex][Globals.DDstatus()] = Globals.Offline();
							}
						}
						else
						{
							datamview[currRowIndex][Globals.DDstatus()] = Globals.OffLicensed();
						}
					}
					else
					{
						datamview[currRowIndex][Globals.DDstatus()] = Globals.OffLicensed();
					}

				}
			}
			catch
			{
			}
			finally
			{
				DataView datamview = (DataView)this.dgList.DataSource;
				datamview[currRowIndex].EndEdit();
			}
		}

		/// <summary>
		/// Replaces the ciamlogin field with a new CIAMLogin on each call and returns
		/// PerformCIAMLogin's result. The startup caller ignores that flag and reads the token and
		/// GUID values through CIAMLogin instead.
		/// </summary>
		async Task<bool> LoadCIAMLogin()
		{
			ciamlogin = new CIAMLogin();
			return await ciamlogin.PerformCIAMLogin();
		}

		/// <summary>
		/// Runs as async void, so its caller cannot await it or observe its exceptions. After the
		/// awaited CIAM sign-in it resumes on the UI context, which lets it keep updating controls
		/// and show dialogs.
		/// </summary>
		async void LauncherOperationAsync()
		{
			m_oSplash.UpdateOperation(Globals.CheckingConnections());
			oMILoginLogout.Enabled = true;

			// If CheckDBExists reports no database, the system configuration dialog is shown
			// before any table is read below.
			CDatabaseManager.GetInstance().CloseConnection();
			UpdateStatusBar();
			if (CUtility.CheckDBExists() == false)
				ShowSystemConfiguration(false, false, false);
			try
			{
				// Only the first column of the first row of the global GUID table is checked. If
				// it does not contain the axCruxUIBGID marker, an informational migration notice
				// is shown; errors reading the table are ignored.
				string BGID = Globals.EmptyString();
				DataTable dataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.RPSShadowBoschGlobalGUID);
				if (dataTable.Rows.Count > 0)
				{
					BGID = dataTable.Rows[0][0].ToString();
				}
				if (!BGID.Contains(Globals.axCruxUIBGID()))
				{
					MessageBox.Show(m_oResourceManger.GetResourceString(Globals.DataMigrationAlert(), Globals.DataMigrationMessage()), Globals.CRUX(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
			}

			bool isCIAMFlagSet = false;
			DataTable dtShadow = CDatabaseManager.GetInstance().GetDataTable(TableType.RPSShadow);
			//Set RPSManager data based on shadows
			RPSManager rpsm = RPSManager.GetInstance();
			// Reads the first shadow row without checking the row count. The rpsm values loaded
			// here decide every later branch.
			rpsm.LoadData(dtShadow.Rows[0]);
			// The key length selects the path used throughout this method. A key longer than 256
			// characters, such as 300, sets the registry flag to true and later goes through the
			// credential service; a key of 256 characters or a null key sets it to false. Failures
			// opening or writing the LocalMachine key are ignored.
			if (rpsm.OnlineServiceKey != null && rpsm.OnlineServiceKey.Length > 256)
			{
				try
				{
					RegistryKey reg_key = Registry.LocalMachine.OpenSubKey(Globals.ComputerRegistrypath(), true);
					if (reg_key != null)
					{
						reg_key.SetValue(Globals.IsCloudAppUpdated(), true);
					}
				}
				catch (Exception exception)
				{
				}
			}
			else
			{
				try
				{
					RegistryKey reg_key = Registry.LocalMachine.OpenSubKey(Globals.ComputerRegistrypath(), true);

					if (reg_key != null)
					{
						reg_key.SetValue(Globals.IsCloudAppUpdated(), false);
					}
				}
				catch (Exception exception)
				{
				}
			}

			try
			{
				// The browser is initialised only when CIAM is enabled and m_fileLogOut is false,
				// with its cache under the local application data folder plus CIAMCache. CefSharp
				// allows one Initialize per process, so a failure here is logged and startup
				// continues.
				if (rpsm.CIAMEnabled && !m_fileLogOut)
				{
					CefSettings ciamsettings = new CefSettings();
					string cachepath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Globals.CIAMCache();
					ciamsettings.CachePath = cachepath;
					//OAuth 2.0 blocks requests from Chromium-based applications.
					//These command line flags allow the browser to authenticate with CIAM.
					ciamsettings.CefCommandLineArgs.Add(Globals.initoifagnosticua(), Globals.initoifagnosticvalue());
					ciamsettings.CefCommandLineArgs.Add(Globals.no_xss_auditor(), Globals.initoifagnosticvalue());
					Cef.Initialize(ciamsettings);
				}
			}
			catch (Exception ex)
			{
				CLogFileManager.GetInstance().WriteExceptionLog(ex, Globals.Crux(), Globals.CIAMCeferror());
			}
			// Writes the CIAM flags to the registry from the loaded values. It is called again
			// after the app settings are fetched or reset, so the registry ends up holding the
			// final values.
			SetCiamflagRegistryKey(rpsm.CIAMEnabled, rpsm.AllowCBSAuthCloudPanelConnections, rpsm.OSKMapped);
			bool DisableCIAMLogin = ReadDisableCiamloginPC();

			// The whole online block is skipped when AutomateRPSLogin is already true. Without
			// internet, only the connection errors in the else branch are queued.
			if (AutomateRPSLogin == false)
			{
				if (NetworkTest.CheckInternetavailability())
				{
					m_oSplash.UpdateOperation(Globals.CheckingCIAM());

					if (rpsm.OnlineServiceKey != null && rpsm.OnlineServiceKey.Length > 256)
					{
						CredentialServiceHandler csvchandler = new CredentialServiceHandler();
						// A ping failure, an empty response and a non-OK status each write a CIAM
						// log line and queue the same connection-error text in
						// lstRPSManagerErrors. A JSON parse error is only logged.
						if (csvchandler.PingCredentialSVC())
						{
							string response = csvchandler.GetCredentials(rpsm.OnlineServiceKey.ToString());

							if (response != "")
							{
								try
								{
									JObject jsonRes = JObject.Parse(response);
									// A missing status field makes the cast null, so ToLower
									// throws and the outer catch only logs it.
									if (((string)jsonRes[Globals.status()]).ToLower() == Globals.OKString())
									{
										try
										{
											// The SAP company ID read here later replaces the
											// dealer and customer IDs. A missing path is logged,
											// and the ID keeps its previous value.
											m_SapCompanyID = (string)jsonRes[Globals.customerProperties()][Globals.customer()][Globals.sapCompanyId()];
										}
										catch (Exception exception)
										{
											CLogFileManager.GetInstance().WriteExceptionLog(exception, Globals.CiamLog(), Globals.CiamExceptionLog());
										}

										try
										{
											string company_name = (string)jsonRes[Globals.customerProperties()][Globals.customer()][Globals.shopName()];
											// An empty shop name shows the not-available text and
											// queues a connection error. A name longer than 16
											// characters, say 20, shows its first 16 characters
											// plus ThreeDots, with the full name in a tooltip on
											// lblISstatus. Shorter names are shown unchanged.
											if (string.IsNullOrEmpty(company_name))
											{
												company_details = m_oResourceManger.GetResourceString(Globals.NACIAMIcelayer(), Globals.NACIAMIcelayer());
												lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(Globals.BoschIceLayer(), Globals.ConnectionError()));
												CLogFileManager.GetInstance().WriteLog(Globals.CiamLog(), Globals.CiamExceptionLog(), Globals.ShopNameEmpty());
											}
											else if (company_name.Length > 16)
											{
												company_details = company_name.Substring(0, 16) + Globals.ThreeDots();
												ToolTip tooltip = new ToolTip();
												tooltip.SetToolTip(lblISstatus, company_name);
											}
											else
											{
												company_details = company_name;
											}
											lblISstatus.Text = m_oResourceManger.GetResourceString(Globals.DDConnectedTo(), Globals.ConnectedTo()) + Globals.empty() + company_details;
										}
										catch (Exception exception)
										{
											CLogFileManager.GetInstance().WriteExceptionLog(exception, Globals.CiamLog(), Globals.CiamExceptionLog());
										}
										if (string.IsNullOrEmpty(m_SapCompanyID))
										{
											CLogFileManager.GetInstance().WriteLog(Globals.CiamLog(), Globals.CiamExceptionLog(), Globals.SapIDEmpty());
										}
										try
										{

											string client_id = (string)jsonRes[Globals.customerProperties()][Globals.customer()][Globals.client_id()];
											string client_secret = (string)jsonRes[Globals.customerProperties()][Globals.customer()][Globals.client_secret()];
											// Both values must be non-empty to replace the static
											// dynamic credentials on CredentialServiceHandler.
											// SetAttributesToRegistry is still called with the
											// fetched values and the current dynamic_azure_url
											// either way.
											if (!string.IsNullOrEmpty(client_id) && !string.IsNullOrEmpty(client_secret))
											{
												CredentialServiceHandler.dynamic_client_id = client_id;
												CredentialServiceHandler.dynamic_client_secret = client_secret;
											}
											else
											{
												CLogFileManager.GetInstance().WriteLog(Globals.CiamLog(), Globals.CiamExceptionLog(), Globals.ClientIDEmpty());
											}
											SetAttributesToRegistry(client_id, client_secret, CredentialServiceHandler.dynamic_azure_url);
										}
										catch (Exception exception)
										{
											CLogFileManager.GetInstance().WriteExceptionLog(exception, Globals.CiamLog(), Globals.CiamExceptionLog());
										}
									}
									else
									{
										CLogFileManager.GetInstance().WriteLog(Globals.CiamLog(), Globals.CiamExceptionLog(), Globals.ResponseNotOk());
										lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(Globals.BoschIceLayer(), Globals.ConnectionError()));
									}

								}
								catch (Exception exception)
								{
									CLogFileManager.GetInstance().WriteExceptionLog(exception, Globals.CiamLog(), Globals.CiamExceptionLog());
								}
							}
							else
							{
								CLogFileManager.GetInstance().WriteLog(Globals.CiamLog(), Globals.CiamExceptionLog(), Globals.ResponseEmpty());
								lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(Globals.BoschIceLayer(), Globals.ConnectionError()));
							}
						}
						else
						{
							CLogFileManager.GetInstance().WriteLog(Globals.CiamLog(), Globals.CiamExceptionLog(), Globals.PingCredentialServiceFailed());
							lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(Globals.BoschIceLayer(), Globals.ConnectionError()));
						}

					}
					else if (rpsm.OnlineServiceKey != null && rpsm.OnlineServiceKey.Length <= 256)
					{
						lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(Globals.BoschIceLayer(), Globals.ConnectionError()));
						lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(Globals.ERRCODETEXT_OSK(), Globals.ERRCODETEXT_OSK_TEXT()));
					}



					// AutomateRPSLogin becomes true again only after a CIAM sign-in whose GUID
					// matches a database row.
					AutomateRPSLogin = false;
					RPSManagerServiceHandler RPSManagerSVC = new
					RPSManagerServiceHandler(rpsm.OnlineServiceKey);

					// An unmapped key is paired with RPSIdentifier through the manager service.
					// For long keys, the dealer and customer IDs are first set to m_SapCompanyID.
					// On success, OSKMapped is saved with the RPSInternal record and the cursor
					// returns to the arrow.
					if (rpsm.OSKMapped == false && !string.IsNullOrEmpty(rpsm.OnlineServiceKey))
					{
						if (RPSManagerSVC.PingRPSManagerSVC())
						{
							Cursor = Cursors.WaitCursor;
							//OAuth updates (Cloud App side)
							if (!string.IsNullOrEmpty(rpsm.OnlineServiceKey) &&
							rpsm.OnlineServiceKey.Length > 256)
							{
								rpsm.DealerID = m_SapCompanyID;
								rpsm.CustomerID = m_SapCompanyID;
							}

							if (RPSManagerSVC.PairOSKwithRPSGuid(rpsm.RPSIdentifier, rpsm.OnlineServiceKey))
							{
								rpsm.OSKMapped = true;
								CDatabaseManager.GetInstance().SetRecord(DataType.RPSInternal, rpsm);

								Cursor = Cursors.Arrow;
							}
						}
					}
					else if (!string.IsNullOrEmpty(rpsm.OnlineServiceKey) &&
					rpsm.OnlineServiceKey.Length > 256)
					{
						try
						{
							//When Client transitions to or back to CBS, update the dealer and customer id with the sap company id.
							if (!string.IsNullOrEmpty(m_SapCompanyID) && m_SapCompanyID != rpsm.DealerID)
							{
								RPSManager rpsm_temp = RPSManager.GetInstance();
								rpsm_temp.DealerID = m_SapCompanyID;
								rpsm_temp.CustomerID = m_SapCompanyID;
								CDatabaseManager.GetInstance().SetRecord(DataType.RPSKey, rpsm_temp);
							}
						}
						catch (Exception exception)
						{
							CLogFileManager.GetInstance().WriteExceptionLog(exception, Globals.CiamLog(), Globals.CiamExceptionLog());
						}
					}


					// After GetAppSettings, the portal URL, profile URL and CIAM flags are read
					// back from RPSManager.GetInstance() and copied into static settings. A
					// non-empty URL overrides the current value, so empty values leave the
					// existing URLs in place.
					if (RPSManagerSVC.PingRPSManagerSVC())
					{
						m_boschAgent = BoschAgentInfo(rpsm.RPSIdentifier);
						RPSManagerSVC.GetAppSettings(rpsm.RPSIdentifier, rpsm.DealerID, m_boschAgent, rpsm.OnlineServiceKey);
						RPSManager rpsm_updated = RPSManager.GetInstance();
						CIAMSwitchtoUserHub = rpsm_updated.CIAMSwitchtoUserHub;
						ServicePortalURL = rpsm_updated.ServicePortalURL;
						if (!string.IsNullOrEmpty(ServicePortalURL))
						{
							ServicePortalUI.url = ServicePortalURL;
						}

						// The path is the catalog folder plus RPSConfigambPath. A non-empty
						// ServicePortalURL entry in its AppSettings section overrides the service
						// portal URL from the app settings.
						string path = GlobalSettings.CGlobalSettings.GetFolderValue(FolderType.CataLog) + Globals.RPSConfigambPath();
						Dictionary<string, string> keyValuePairs = RPSManagerSVC.ReadConfigSection(path, Globals.AppSettings());
						if (keyValuePairs.Count != 0)
						{
							try
							{
								if ((keyValuePairs.ContainsKey(Globals.ServicePortalURL())) && (keyValuePairs[Globals.ServicePortalURL()] != Globals.EmptyString()))
								{
									ServicePortalUI.url = keyValuePairs[Globals.ServicePortalURL()];
								}
							}
							catch (Exception ex)
							{
							}
						}

						SSOMyProfilePageURL = rpsm_updated.SSOMyProfilePageURL;
						if (!string.IsNullOrEmpty(SSOMyProfilePageURL))
						{
							ServicePortalHandler.SSOurl = SSOMyProfilePageURL;
						}
						CloudRestfulService.CIAMEnabled = rpsm_updated.CIAMEnabled;
						CloudRestfulService.AllowCBSAuthCloudPanelConnections = rpsm_updated.AllowCBSAuthCloudPanelConnections;
						SetCiamflagRegistryKey(CloudRestfulService.CIAMEnabled, CloudRestfulService.AllowCBSAuthCloudPanelConnections, rpsm.OSKMapped);

					}
					else
					{
						// When the service is unreachable and the online service TLS differs,
						// cloud features are turned off on rpsm. CIAM, the service portal and the
						// device connection service are disabled, CBS authentication is allowed,
						// and the key and both IDs are cleared. The same CIAM flags go to
						// CloudRestfulService and the registry.
						if (NetworkTest.OnlineServiceTLSDiffers)
						{
							bool isTorVersionShown = false;
							rpsm.CIAMEnabled = false;
							rpsm.ServicePortalOnboarded = false;
							rpsm.UseDeviceConnectionService = false;
							rpsm.AllowCBSAuthCloudPanelConnections = true;
							rpsm.OnlineServiceKey = null;
							rpsm.CustomerID = null;
							rpsm.DealerID = null;

							CloudRestfulService.CIAMEnabled = false;
							CloudRestfulService.AllowCBSAuthCloudPanelConnections = true;
							SetCiamflagRegistryKey(CloudRestfulService.CIAMEnabled, CloudRestfulService.AllowCBSAuthCloudPanelConnections, rpsm.OSKMapped);
							RegistryKey reg_key = Registry.LocalMachine.OpenSubKey(Globals.ComputerRegistrypath(), true);
							if (reg_key != null)
							{
								try
								{
									// The prompt is suppressed when the stored value equals the
									// marker. A missing value makes GetValue return null, and the
									// resulting exception is treated as not suppressed.
									if (reg_key.GetValue(Globals.disableCIAMVersionMessgaeSettings()).ToString() == Globals.initoifagnosticvalue())
									{
										isTorVersionShown = true;
									}
								}
								catch (Exception ex)
								{
									isTorVersionShown = false;
								}
								if (!isTorVersionShown)
								{
									try
									{
										// Answering No ends the process with exit code 1.
										// Answering Yes with the don't-show checkbox ticked stores
										// the marker, so the prompt is skipped on later launches.
										if (CMessageBoxExtended.Show(m_oResourceManger.GetResourceString(Globals.CIAMUpdatedConfigMessage(), Globals.CIAMUpdatedConfigMessageHeading()) + Environment.NewLine + m_oResourceManger.GetResourceString(Globals.CIAMUpdateRPSMsg(), Globals.CIAMUpdateRPSMsgHeading()) + Environment.NewLine + m_oResourceManger.GetResourceString(Globals.CIAMUpdateConfigMsg(), Globals.CIAMUpdateConfigMsgHeading()), Globals.AlertText(), MessageBoxButtons.YesNo, MessageBoxIcon.Information, true) == DialogResult.Yes)
										{
											if (CMessageBoxExtended.DontShowCheckboxChecked)
											{

												RegistryKey reg_key_torversion = Registry.LocalMachine.OpenSubKey(Globals.ComputerRegistrypath(), true);
												if (reg_key_torversion != null)
												{
													reg_key_torversion.SetValue(Globals.disableCIAMVersionMessgaeSettings(), Globals.initoifagnosticvalue());
												}
											}
										}
										else
										{
											Environment.Exit(1);
										}
									}
									catch (Exception ex)
									{

									}
								}
							}
						}
						else
						{
							lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(Globals.AccountCreationErrorCode(), Globals.LoopBackAccess()).ToString());
						}
					}

					m_oSplash.UpdateOperation(Globals.CheckingLogIn());
					// CIAM sign-in runs only if CIAM is still enabled and the value read earlier
					// by ReadDisableCiamloginPC is false. The login menu item is disabled while
					// the sign-in is awaited.
					if (rpsm.CIAMEnabled)
					{
						oMIExit.Text = m_oResourceManger.GetResourceString(Globals.SignCiam(), Globals.SignOutCiam());
						int res = 0;
						if (!DisableCIAMLogin)
						{
							try
							{
								oMILoginLogout.Enabled = false;
								await LoadCIAMLogin();
								oMILoginLogout.Enabled = true;
								string BoschGlobalID = Globals.EmptyString();
								// The token timer starts only when both the access token and the
								// refresh token are non-empty.
								if (!string.IsNullOrEmpty(CIAMLogin.CiamAccessToken) && !string.IsNullOrEmpty(CIAMLogin.CiamRefreshToken))
								{
									tmrCIAMToken.Enabled = true;
								}
								if (CIAMLogin.CaimGlobalGUID != Globals.EmptyString())
								{
									BoschGlobalID = CIAMLogin.CaimGlobalGUID;
									CDatabaseManager dBM = CDatabaseManager.GetInstance();
									// The signed-in GUID is counted in the global GUID table. With
									// no match and a preferred GUID present, the preferred GUID is
									// counted instead, and exactly one match updates the stored ID
									// to the new GUID. Any non-zero final count turns on automated
									// login.
									res = dBM.GetRowCount(TableType.RPSShadowBoschGlobalGUID, BoschGlobalID);
									//Afte ciam login the bpid needs to be updated to the new bpid  from old bpid.
									if (res == 0 && CIAMLogin.Preferred_CaimGlobalGUID != Globals.EmptyString())
									{
										res = dBM.GetRowCount(TableType.RPSShadowBoschGlobalGUID, CIAMLogin.Preferred_CaimGlobalGUID);
										if (res == 1)
										{
											UpdateboschGlobalID(CIAMLogin.CaimGlobalGUID, CIAMLogin.Preferred_CaimGlobalGUID);
										}
									}
									if (res == 0)
									{
										AutomateRPSLogin = false;

									}
									else
									{
										AutomateRPSLogin = true;
										// The first matching row supplies the user name and the
										// decrypted password for automated login. Exceptions in
										// this block are ignored, so a failure before this point
										// leaves AutomateRPSLogin false.
										DataTable data = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.RPSValidUserName, BoschGlobalID);
										AutomateUserName = data.Rows[0][Globals.UserName()].ToString();
										AutomatePWD = m_oEncryption.DecryptString(data.Rows[0][Globals.Password()].ToString());

									}
								}
							}
							catch (Exception)
							{
							}
						}
					}
				}
				else
				{
					lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(Globals.BoschIceLayer(), Globals.ConnectionError()));
					if (rpsm.OSKMapped)
					{
						lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(Globals.ERROR(), Globals.RPSManagerServiceErrorMsg()).ToString());
					}
				}
			}


			// The manage menu item follows OSKMapped, and the dealer and customer IDs are
			// published only when the key is mapped.
			if (rpsm.OSKMapped == true)
			{
				PublishDealerInfo(rpsm.DealerID, rpsm.CustomerID);
				oMIManageBoschSecurityManager.Visible = true;
			}
			else
			{
				oMIManageBoschSecurityManager.Visible = false;
			}
			
            // The exit text is set again from the current CIAMEnabled value, which may have been
            // cleared during the TLS reset above.
            if (RPSManager.GetInstance().CIAMEnabled)
            {
                oMIExit.Text = m_oResourceManger.GetResourceString(Globals.SignCiam(), Globals.SignOutCiam());
            }
			else
			{
                oMIExit.Text = m_oResourceManger.GetResourceString(Globals.ExitMenu(), Globals.ExitMenuText());
            }
            //***************************
            //Destroy Splash Screen
            //****************************
            DestroySplashScreen();
			//INTEGRATION CODE START
			Show();
			//INTEGRATION CODE END
			CLoginDialog oLoginForm = new CLoginDialog();
			// The splash is destroyed and the main form shown before this modal dialog opens. Its
			// result has three outcomes: OK logs the operator in, Abort exits, and anything else
			// stays logged out.
			oLoginForm.CruxObject = this;
			oLoginForm.StartPosition = FormStartPosition.CenterParent;
			DialogResult loginResult = oLoginForm.DisplayDialog();

			if (loginResult == DialogResult.OK)
			{
                if (rpsm.OSKMapped == true)
                {
                    oTBBManageBoschSecurityManager.Visible = true;
                }
                else
                {
                    oTBBManageBoschSecurityManager.Visible = false;
                }

                // Filter data is deserialized only when all three filter objects are still null.
                if (m_oFilterDataActivity == null && m_oFilterDataHistory == null && m_oFilterDataPanel == null)
				{
					DeSerializeFilterData();
				}

				m_bLoginStatus = true;
				Login_status = true;
				m_oLoggedOperator = oLoginForm.LoggedOpererator;
				CErrorLog.GetInstance().UserName = oLoginForm.LoggedOpererator.UserName;
				CSecuritySettings.GetInstance().SecurityLevel = m_oLoggedOperator.AuthorityLevel;


				AdministrativeAlerts();
				//Perform softmapping for CIAM enabled client when user logs in
				if (AutomateRPSLogin == false && CIAMLogin.CaimGlobalGUID != Globals.EmptyString())
				{
					// Soft mapping runs for a CIAM sign-in whose GUID did not enable automated
					// login.
					PerformSoftmapping(CIAMLogin.CaimGlobalGUID);
				}

				RegistryKey reg_key = Registry.LocalMachine.OpenSubKey(Globals.ComputerRegistrypath(), true);
				// Both the local default and the registry default are 1, so Filter runs unless
				// AutomaticFilterOnLoad exists with another value; 0, for example, skips it.
				int result = 1;
				if (reg_key != null)
				{
					result = System.Convert.ToInt32(reg_key.GetValue(Globals.AutomaticFilterOnLoad(), 1));

					// The configuration assistant flag is seeded from the operator's setting only
					// when the value is absent, so an existing value is kept.
					if (reg_key.GetValue(Globals.LaunchConfigurationAssistantOnStart()) == null)
					{
						//Set the reg key to the users profile settings
						reg_key.SetValue(Globals.LaunchConfigurationAssistantOnStart(), launchConfigurationAssistantOnStartup);
					}

					//Set so after import there are no paths to navigate to
					Globals.SetNavigateToConnectRegistory(false);
				}


				if (result == 1)
				{
					//Works on shadow data and display Filtered data on list
					Filter();
				}

				RefreshLinks();
				RefreshSettings();

				// Convert.ToBoolean of a missing value gives false. The assistant opens only for
				// an application launch when the flag is set and the operator's security level
				// allows it; otherwise a warning is shown.
				if (reg_key != null && System.Convert.ToBoolean(reg_key.GetValue(Globals.LaunchConfigurationAssistantOnStart())) == true && iAppType == (int)Globals.LaunchType.AppLaunch)
				{
					//Bring the config assistnat screen up automatically if the logged in user has rights
					if (CSecuritySettings.GetInstance().OperationAllowed(SecuredOperations.LaunchConfigurationAssistant))
					{
						ConfigAssistant(true);
					}
					else
					{
						CMessageBox.Show(m_oResourceManger.GetResourceString(Globals.ConfigAsstAlert(), Globals.ConfigAsstAlert1()) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(Globals.ConfigAsstAlert2(), Globals.ConfigAsstAlert3()), m_oResourceManger.GetResourceString(Globals.CruxTitle(), Globals.CruxTitleText()), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}



                // The cloud refresh checkbox mirrors the logged-in operator's EnableCloudRefresh
                // setting.
                if (m_oLoggedOperator.EnableCloudRefresh)
                {
                    chkEnableCloud.Checked = true;
                }
                else
                {
                    chkEnableCloud.Checked = false;
                }

            }
			else if (loginResult == DialogResult.Abort)
			{
				// Abort marks an unauthorized login. CleanUp runs and the error is shown before
				// m_bExit is set and ExitThread ends the UI message loop.
				m_bUnauthorizedLogin = true;
				CleanUp();
				CMessageBox.Show(m_oResourceManger.GetResourceString(Globals.LoginMultipleAttempt(), Globals.LoginMultipleAttempt1()), m_oResourceManger.GetResourceString(Globals.ErrorTitle(), Globals.ErrorTitleText()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				m_bExit = true;
				Application.ExitThread();
			}
			else
			{
				// Any other result leaves the form open with no operator, an empty error-log user
				// and refreshed settings.
				m_bLoginStatus = false;
				Login_status = false;
				m_oLoggedOperator = null;
				CErrorLog.GetInstance().UserName = Globals.EmptyString();
				RefreshSettings();
			}
			// The login dialog is destroyed after each of the three outcomes.
			oLoginForm.DestroyDialog();
		}

	}
	#endregion
}
