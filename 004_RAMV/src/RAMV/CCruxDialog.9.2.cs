using System;
using System.Data;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;

namespace RAMV
{
	/// <summary>
	/// The class that implements the functionality of the main RAMV GUI and interacts with UI
	/// widgets generally responds to events generated either by the user or the operating system.
	/// </summary>
	public partial class CCruxDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Update the status of a specific panel.
		/// </summary>
		private async System.Threading.Tasks.Task CheckCloudStatus(int currentRow)
		{
			System.Data.DataView dv = null;
			try
			{
				// The cast assumes the grid is bound to a DataView; any other source throws and is
				// swallowed by the empty catch, leaving the row unchanged.
				dv = (System.Data.DataView)((System.Windows.Forms.DataGrid)this.dgList).DataSource;
				string panelProductId = dv[currentRow][CDefinitions.cPRODUCT_ID_COL].ToString();

				// Panels without a product id have no cloud identity; the row is left untouched,
				// though the finally block still ends its edit.
				if (string.IsNullOrEmpty(panelProductId))
				{
					return;
				}

				var webBridgeHandler = new RalsaRa.WebBridgeServiceHandler();
				var cloudStatus = new RalsaRa.WebbridgeCloudStatus();

				await System.Threading.Tasks.Task.Run(async () =>
				{
					if (webBridgeHandler.PingWebbridgeService(CIAMLogin.CiamAccessToken))
					{
						// The lambda runs on a pool thread, so the grid row is written only after
						// the await returns to the UI context; if the ping fails, cloudStatus
						// keeps its fresh empty instance and the row is marked disconnected below.
						cloudStatus = await webBridgeHandler.GetCloudStatus(panelProductId);
					}
				});

				// A null status or an empty onlineStatus is treated the same as any unknown value:
				// the panel is shown as online but disconnected.
				if (cloudStatus != null && !string.IsNullOrEmpty(cloudStatus.onlineStatus))
				{
					// The comparison is upper-cased on this side only, so the handler constants
					// must be upper case for a match.
					if (cloudStatus.onlineStatus.ToUpper() == RalsaRa.WebBridgeServiceHandler.cOnline)
					{
						dv[currentRow][CDefinitions.cONNECTIVITY_COL] = CDefinitions.cREMOTE_ONLINE;
					}
					else if (cloudStatus.onlineStatus.ToUpper() == RalsaRa.WebBridgeServiceHandler.cUpdateInProgress)
					{
						dv[currentRow][CDefinitions.cONNECTIVITY_COL] = CDefinitions.cREMOTE_UPGRADECLOUD;
					}
					else
					{
						dv[currentRow][CDefinitions.cONNECTIVITY_COL] = CDefinitions.cREMOTE_ONLINEDISCONNECTED;
					}
				}
				else
				{
					dv[currentRow][CDefinitions.cONNECTIVITY_COL] = CDefinitions.cREMOTE_ONLINEDISCONNECTED;
				}
			}
			catch
			{
			}
			finally
			{
				if (dv != null)
				{
					// Runs even when the lookup or service call throws, so a row left in edit mode
					// by an earlier write is always committed; dv stays null only if the grid had
					// no data view, and then nothing is ended.
					dv[currentRow].EndEdit();
				}
			}
		}

		/// <summary>
		/// Load CIAM Login.
		/// </summary>
		/// <returns> bool </returns>
		private async System.Threading.Tasks.Task<bool> LoadCIAMLogin()
		{
			// A new login object replaces the field each time, so any state from a previous
			// sign-in attempt is dropped.
			ciamlogin = new CIAMLogin();

			var CIAMLoginResult = await ciamlogin.PerformCIAMLogin();

			return CIAMLoginResult;
		}

		/// <summary>
		/// Startup code to kick off CRUX RAMV UI.
		/// </summary>
		private async void Start()
		{
			m_oSplash.UpdateOperation(CDefinitions.cSPLASH_APPSTART);
			oMILoginLogout.Enabled = true;
			CDatabaseManager.GetInstance().CloseConnection();
			UpdateStatusBar();

			if (!CUtility.CheckDBExists())
			{
				ShowSystemConfiguration(false, false, false);
			}

			try
			{
				string StrSOver = CDefinitions.cEMPTYSTR;
				System.Data.DataTable obj = (System.Data.DataTable)CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.SYSTEM);
				if (obj.Rows.Count != 0)
				{
					//Check for Canada Release
					StrSOver = obj.Rows[0][0].ToString();
				}

				if (!StrSOver.Contains(CDefinitions.cRELEASE_TYPE_RAMVCANADA))
				{
					System.Windows.Forms.MessageBox.Show(m_oResourceManger.GetResourceString(CDefinitions.cRAMV_INSUFFICIENT_RIGHTS_INFO_ID,
						CDefinitions.cRAMV_INSUFFICIENT_RIGHTS_INFO), CDefinitions.cAPP_NAME, System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Information);
				}
			}
			catch (System.Exception)
			{
			}

			bool isDisableCiamlogin = false;
			System.Data.DataTable objDataTable = (System.Data.DataTable)CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.RPSMANAGER);
			DataStorage.RPSManager oRPSMananger = DataStorage.RPSManager.GetInstance();
			oRPSMananger.LoadData(objDataTable.Rows[0]);

			// The key length alone decides between the two modes: more than 256 characters is
			// treated as a company-bound online service key, anything shorter or null is not. The
			// same threshold is repeated further down and must stay in step.
			if (oRPSMananger.OnlineServiceKey != null && oRPSMananger.OnlineServiceKey.Length > 256)
			{
				try
				{
					Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CDefinitions.cREGISTRY_RPS_SUBKEY, true);
					if (registryKey != null)
					{
						registryKey.SetValue(CDefinitions.cREGISTRY_RPS_RESTORE_IS_COMPANYID, true);
					}
				}
				catch (System.Exception)
				{
				}
			}
			else
			{
				try
				{
					Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CDefinitions.cREGISTRY_RPS_SUBKEY, true);
					if (registryKey != null)
					{
						registryKey.SetValue(CDefinitions.cREGISTRY_RPS_RESTORE_IS_COMPANYID, false);
					}
				}
				catch (System.Exception)
				{
				}
			}

			try
			{
				// Cef.Initialize may only run once per process, so it is skipped after a
				// file-triggered logout, when the browser is already initialised.
				if (oRPSMananger.CIAMEnabled && (m_fileLogOut == false))
				{
					CefSharp.WinForms.CefSettings settings = new CefSharp.WinForms.CefSettings();
					string appDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + System.IO.Path.DirectorySeparatorChar + CDefinitions.cRAMV_INSTALLER_FOLDERNAME_VENDORNAME + System.IO.Path.DirectorySeparatorChar + CDefinitions.cRAMV_INSTALLER_FOLDERNAME_PRODUCTNAME + System.IO.Path.DirectorySeparatorChar + CDefinitions.cCIAM_WEBCACHE;
					settings.CachePath = appDataPath;
					settings.CefCommandLineArgs.Add(CDefinitions.cCEF_SUPPORT_MULTIPLE_PROVIDERS, CDefinitions.cREGISTRY_SET);
					settings.CefCommandLineArgs.Add(CDefinitions.cCEF_ENABLE_PLATFORM_AUTH_INTEGRATION, CDefinitions.cREGISTRY_SET);
					CefSharp.Cef.Initialize(settings);
				}
			}
			catch (System.Exception E1)
			{
				RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(E1, CDefinitions.cLOG_MODULE_LOGIN, CDefinitions.cCEF_INITIALISATION_EXCEPTION);
			}

			// Written here from the stored database values so the registry is consistent even when
			// the online service is unreachable; it is written again below once the service has
			// returned fresh settings.
			SetCiamflagRegistryKey(oRPSMananger.CIAMEnabled, oRPSMananger.AllowCBSAuthCloudPanelConnections, oRPSMananger.OSKMapped);

			isDisableCiamlogin = ReadDisableCiamloginPC();
			if (!AutomateRPSLogin)
			{
				if (RalsaRa.NetworkTest.CheckInternetavailability())
				{
					m_oSplash.UpdateOperation(CDefinitions.cSPLASH_CHECK_SVCAVAILABILITY);

					if (oRPSMananger.OnlineServiceKey != null && oRPSMananger.OnlineServiceKey.Length > 256)
					{
						var objCredentialServiceHandler = new RalsaRa.CredentialServiceHandler();
						if (objCredentialServiceHandler.PingCredentialSVC())
						{
							string strCredential = objCredentialServiceHandler.GetCredentials(oRPSMananger.OnlineServiceKey);
							if (strCredential != string.Empty)
							{
								try
								{
									Newtonsoft.Json.Linq.JObject jsonObject = Newtonsoft.Json.Linq.JObject.Parse(strCredential);

									if (((string)jsonObject[CDefinitions.cJSON_STATUS_VALUES]).ToLower() == CDefinitions.cJSON_STATUS_SUCCESS_VALUE)
									{
										try
										{
											// Company id and name are read in separate try blocks
											// so a missing company id does not prevent the name
											// from being shown, and the reverse.
											this.m_SapCompanyID = (string)jsonObject[CDefinitions.cJSON_RESPONSE_VALUES][CDefinitions.cJSON_RESPONSE_VALUES_SUB_COMPANYINFORM][CDefinitions.cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_COMPANYID];
										}
										catch (System.Exception E)
										{
											RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(E, CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION);
										}

										try
										{
											company_details = (string)jsonObject[CDefinitions.cJSON_RESPONSE_VALUES][CDefinitions.cJSON_RESPONSE_VALUES_SUB_COMPANYINFORM][CDefinitions.cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_COMPANYNAME];

											if (String.IsNullOrEmpty(company_details))
											{
												company_details = m_oResourceManger.GetResourceString(CDefinitions.cUNAVAILABLE, CDefinitions.cUNAVAILABLE);
												lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cAPP_INFORMATION,
													CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH_WARNING));
												//write log to inform about the ID and key mismatch.
												RalsaRa.CLogFileManager.GetInstance().WriteLog(CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION, CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH);
											}
											else
											{
												// Names longer than 16 characters are cut to 16 plus
												// an ellipsis, with the full name kept in a tooltip;
												// a 20-character name shows its first 16 characters
												// followed by the ellipsis.
												if (company_details.Length > 16)
												{
													company_details = String.Concat(company_details.Substring(0, 16), CDefinitions.cELIPSIS_STR);
													//ToolTip for reference.
													ToolTip toolTip = new ToolTip();
													toolTip.SetToolTip(lblISstatus, (string)jsonObject[CDefinitions.cJSON_RESPONSE_VALUES][CDefinitions.cJSON_RESPONSE_VALUES_SUB_COMPANYINFORM][CDefinitions.cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_COMPANYNAME]);
												}
												else
												{
													company_details = (string)jsonObject[CDefinitions.cJSON_RESPONSE_VALUES][CDefinitions.cJSON_RESPONSE_VALUES_SUB_COMPANYINFORM][CDefinitions.cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_COMPANYNAME];
												}
											}

											lblISstatus.Text = m_oResourceManger.GetResourceString(CDefinitions.cINFO_COMPANY, CDefinitions.cINFO_COMPANY1) + CDefinitions.cSUB_PANEL_COMPANYINFO_ID_NAME_SPACER + company_details;
										}
										catch (System.Exception E1)
										{
											RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(E1, CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION);
										}

										if (string.IsNullOrEmpty(m_SapCompanyID))
										{
											RalsaRa.CLogFileManager.GetInstance().WriteLog(CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION, CDefinitions.cRPS_COMPANY_ID_EMPTY);
										}

										#region AAD Dynamic Enrollment Registry Settings
										try
										{
											string clientID = (string)jsonObject[CDefinitions.cJSON_RESPONSE_VALUES][CDefinitions.cJSON_RESPONSE_VALUES_SUB_COMPANYINFORM][CDefinitions.cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_AADCLIENTID];
											string secretID = (string)jsonObject[CDefinitions.cJSON_RESPONSE_VALUES][CDefinitions.cJSON_RESPONSE_VALUES_SUB_COMPANYINFORM][CDefinitions.cJSON_RESPONSE_VALUES_SUBCOMAPANYINFORM_AADSECRETID];

											// The dynamic credentials are only replaced when both
											// parts are present, so a half-filled response leaves
											// any earlier pair intact.
											if (!string.IsNullOrEmpty(clientID) && !string.IsNullOrEmpty(secretID))
											{
												RalsaRa.CredentialServiceHandler.dynamic_client_id = clientID;
												RalsaRa.CredentialServiceHandler.dynamic_client_secret = secretID;
											}
											else
											{
												RalsaRa.CLogFileManager.GetInstance().WriteLog(CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION, CDefinitions.cRPS_AAD_INFO_EMPTY);
											}
										}
										catch (System.Exception E1)
										{
											RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(E1, CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION);
										}
										#endregion
									}
									else
									{
										RalsaRa.CLogFileManager.GetInstance().WriteLog(CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION, CDefinitions.cRPS_COMPANY_ID_ERROR);
										lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cAPP_INFORMATION,
											CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH_WARNING));
									}
								}
								catch (System.Exception E)
								{
									RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(E, CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION);
								}
							}
							else
							{
								RalsaRa.CLogFileManager.GetInstance().WriteLog(CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION, CDefinitions.cRPS_CREDENTISALS_EMPTY);
								lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cAPP_INFORMATION,
									CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH_WARNING));
							}

						}
						else
						{
							RalsaRa.CLogFileManager.GetInstance().WriteLog(CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION, CDefinitions.cRPS_CREDENSITIAL_SVC_NOTACCESSIBLE);

							lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cAPP_INFORMATION,
								CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH_WARNING));
						}
					}
					else if (oRPSMananger.OnlineServiceKey != null && oRPSMananger.OnlineServiceKey.Length <= 256)
					{
						lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cAPP_INFORMATION,
							CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH_WARNING));
						lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cRPSMANAGER_REGISTRATION_INFO_ID,
							CDefinitions.cRPSMANAGER_REGISTRATION_INFO));
					}

					// Always start in offline mode (no Automation)
					AutomateRPSLogin = false;
					RalsaRa.RPSManagerServiceHandler objRPSMSHandler =
						new RalsaRa.RPSManagerServiceHandler(oRPSMananger.OnlineServiceKey);

					// Pairing is attempted only while the key is not yet mapped; once OSKMapped is
					// saved, later starts take the else branch and only refresh the dealer and
					// customer ids.
					if (!oRPSMananger.OSKMapped && !string.IsNullOrEmpty(oRPSMananger.OnlineServiceKey))
					{
						if (objRPSMSHandler.PingRPSManagerSVC())
						{
							this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

							if (!string.IsNullOrEmpty(oRPSMananger.OnlineServiceKey) && oRPSMananger.OnlineServiceKey.Length > 256)
							{
								// Dealer and customer ids are set before pairing so the record
								// saved after a successful pairing carries the company id just
								// fetched.
								oRPSMananger.DealerID = this.m_SapCompanyID;
								oRPSMananger.CustomerID = this.m_SapCompanyID;
							}
							//uses RPSGUID and saves RPSGUID as OSK in RegistrationService of RPSManagerSVC.
							if (objRPSMSHandler.PairOSKwithRPSGuid(oRPSMananger.RPSIdentifier, oRPSMananger.OnlineServiceKey))
							{
								oRPSMananger.OSKMapped = true;
								CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.RPSMANAGER, oRPSMananger);

								// The wait cursor is restored only when pairing succeeds; a failed
								// pairing leaves it set.
								this.Cursor = System.Windows.Forms.Cursors.Arrow;
							}
						}
					}
					else if (!string.IsNullOrEmpty(oRPSMananger.OnlineServiceKey) && oRPSMananger.OnlineServiceKey.Length > 256)
					{
						// Update CompanyID and DealerID if RPS has been registered and CompanyID could be obtained 
						try
						{
							// Written only when the service returned an id that differs from the
							// stored one, to avoid a database write on every start.
							if (!string.IsNullOrEmpty(this.m_SapCompanyID) && this.m_SapCompanyID != oRPSMananger.DealerID)
							{
								var newRpsManager = RPSManager.GetInstance();
								newRpsManager.DealerID = this.m_SapCompanyID;
								newRpsManager.CustomerID = this.m_SapCompanyID;
								CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.RPSMANAGER_DEALERINFO, newRpsManager);
							}
						}
						catch (System.Exception E1)
						{
							RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(E1, CDefinitions.cLOGIN_MODULE, CDefinitions.cGET_COMPANY_ID_EXCEPTION);
						}
					}

					if (objRPSMSHandler.PingRPSManagerSVC())
					{
						//Get the agent name
						this.m_ixdalinAgent = this.IxdalinAgentInfo(oRPSMananger.RPSIdentifier);

						// Fills RPSManager with the service's application settings, which the
						// following lines read back from the same instance.
						objRPSMSHandler.GetAppSettings(oRPSMananger.RPSIdentifier, oRPSMananger.DealerID, this.m_ixdalinAgent, oRPSMananger.OnlineServiceKey);

						RPSManager oRPSMan = RPSManager.GetInstance();
						CIAMSwitchtoUserHub = oRPSMan.CIAMSwitchtoUserHub;
						ServicePortalURL = oRPSMan.ServicePortalURL;

						//Load url for servicePortal Configuration
						if (!String.IsNullOrEmpty(ServicePortalURL))
						{
							ServicePortalUI.url = ServicePortalURL;
						}
						string configFilePath = CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.CONFIG) + CDefinitions.cDEFAULT_CONFIG_FILE;
						var configcache = objRPSMSHandler.ReadConfigSection(configFilePath, CDefinitions.cRAMV_END_ROOT_TAG);
						if (configcache.Count != 0)
						{
							try
							{
								// A non-empty installation entry in the local configuration file
								// overrides the service portal URL that the service returned.
								if (configcache.ContainsKey(CDefinitions.cRAMV_END_INSTALLATION_ID) && configcache[CDefinitions.cRAMV_END_INSTALLATION_ID] != CDefinitions.cEMPTYSTR)
								{
									ServicePortalUI.url = configcache[CDefinitions.cRAMV_END_INSTALLATION_ID];
								}
							}
							catch (System.Exception)
							{
							}
						}

						//Load Url for ServicePortalHandler
						SSOMyProfilePageURL = oRPSMan.SSOMyProfilePageURL;
						if (!String.IsNullOrEmpty(SSOMyProfilePageURL))
						{
							ServicePortalHandler.SSOurl = SSOMyProfilePageURL;
						}

						RPSCloud.CloudRestfulService.CIAMEnabled = oRPSMan.CIAMEnabled;
						RPSCloud.CloudRestfulService.AllowCBSAuthCloudPanelConnections = oRPSMan.AllowCBSAuthCloudPanelConnections;
						SetCiamflagRegistryKey(RPSCloud.CloudRestfulService.CIAMEnabled, RPSCloud.CloudRestfulService.AllowCBSAuthCloudPanelConnections, oRPSMananger.OSKMapped);

					}
					else
					{
						///This Flow is to handle the case where RPS is not currently connected
						///But the data in RPS database suggests oskmapped is true or false, ciamflag is true or false
						///But it has been failed becuase of few cases below
						///  a. Registration Table does not have data for configuration, so it could not read, RPS connection will fail as well
						///  b. TLS connection is not there, this another case.
						///This Flow is for case b above
						if (RalsaRa.NetworkTest.OnlineServiceTLSDiffers) // If TLS are different, ignore the flags from database
						{
							//to avoid the message force registry value
							bool dontShowMessageFlag = false;
							// With a TLS mismatch the stored cloud flags and key cannot be
							// trusted, so they are cleared in memory only; OSKMapped is kept and
							// the registry is updated from these cleared values.
							oRPSMananger.CIAMEnabled = false;
							oRPSMananger.ServicePortalOnboarded = false;
							oRPSMananger.UseDeviceConnectionService = false;
							oRPSMananger.AllowCBSAuthCloudPanelConnections = true;

							oRPSMananger.OnlineServiceKey = null;
							oRPSMananger.CustomerID = null;
							oRPSMananger.DealerID = null;

							//sync will be taken care based on oskmapped flag.
							//Even if OSKMapped is true, it will br resolved property from registry and databse.
							RPSCloud.CloudRestfulService.CIAMEnabled = false;
							RPSCloud.CloudRestfulService.AllowCBSAuthCloudPanelConnections = true;

							SetCiamflagRegistryKey(RPSCloud.CloudRestfulService.CIAMEnabled, RPSCloud.CloudRestfulService.AllowCBSAuthCloudPanelConnections, oRPSMananger.OSKMapped);

							Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CDefinitions.cREGISTRY_RPS_SUBKEY, true);
							if (registryKey != null)
							{
								try
								{
									// A missing value makes GetValue return null, and the
									// resulting exception is caught, so the message is shown by
									// default.
									if (registryKey.GetValue(CDefinitions.cREGISTRY_RPS_TLS_DIFFERS_DONTSHOWMSG).ToString() == CDefinitions.cREGISTRY_SET)
									{
										dontShowMessageFlag = true;
									}
								}
								catch (System.Exception)
								{
									//ignore
								}

								if (!dontShowMessageFlag)
								{

									try
									{
										if (CMessageBoxExtended.Show(m_oResourceManger.GetResourceString(CDefinitions.cDIFF_SECURITYSETTINGS_TITLE,
											CDefinitions.cDIFF_SECURITYSETTINGS_BODY) + System.Environment.NewLine + m_oResourceManger.GetResourceString(CDefinitions.cDIFF_SECURITYSETTINGS_TITLE1,
											CDefinitions.cDIFF_SECURITYSETTINGS_BODY1) + System.Environment.NewLine + m_oResourceManger.GetResourceString(CDefinitions.cDIFF_SECURITYSETTINGS_TITLE2,
											CDefinitions.cDIFF_SECURITYSETTINGS_BODY2), CDefinitions.cWARNING, MessageBoxButtons.YesNo,
											MessageBoxIcon.Asterisk, true) == DialogResult.Yes)
										{
											if (CMessageBoxExtended.DontShowCheckboxChecked)
											{
												Microsoft.Win32.RegistryKey regKeyTLSDiffExitApp = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CDefinitions.cREGISTRY_RPS_SUBKEY, true);
												if (regKeyTLSDiffExitApp != null)
												{
													regKeyTLSDiffExitApp.SetValue(CDefinitions.cREGISTRY_RPS_TLS_DIFFERS_DONTSHOWMSG, CDefinitions.cREGISTRY_SET);
												}
											}
										}
										else
										{
											// Declining the warning ends the process at once with
											// exit code 1, before any login is shown.
											System.Environment.Exit(1);
										}
									}
									catch (System.Exception) { }
								}
							}
						}
						else
						{
							lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cCUSTOMER_IDS,
								CDefinitions.cCUSTOMER_INFORM_UPDATED).ToString());
						}
					}

					m_oSplash.UpdateOperation(CDefinitions.cSPLASH_APPLAUNCH);

					if (oRPSMananger.CIAMEnabled)
					{
						//change exit string to sign out 
						oMIExit.Text = m_oResourceManger.GetResourceString(CDefinitions.cRAMV_SIGNOUT_ITEM1, CDefinitions.cRAMV_SIGNOUT_ITEM2);

						int caimloginRowCount = 0;

						if (isDisableCiamlogin == false) // Do not perform ciamlogin auto when disabled
						{
							try
							{
								// Start with Offline Login
								oMILoginLogout.Enabled = false;

								// The login menu item is disabled while the embedded sign-in runs
								// so the operator cannot start a second login at the same time.
								await LoadCIAMLogin();

								// restore Login button
								oMILoginLogout.Enabled = true;

								string strGlobalID = CDefinitions.cEMPTYSTR;
								// The token refresh timer is started only when both tokens exist;
								// with only an access token the session is not refreshed.
								if (!String.IsNullOrEmpty(CIAMLogin.CiamAccessToken) && (!String.IsNullOrEmpty(CIAMLogin.CiamRefreshToken))) //Check AccessToken and RefreshToken
								{
									// update timer to proceed with token refresh
									tmrCIAMToken.Enabled = true;
								}

								// check if GlobalID is available 
								if (CIAMLogin.CaimGlobalGUID != CDefinitions.cEMPTYSTR)  // Check UserID
								{
									strGlobalID = CIAMLogin.CaimGlobalGUID;

									CDatabaseManager iDBManager = CDatabaseManager.GetInstance();
									caimloginRowCount = iDBManager.GetRowCount(DataBaseManager.TableType.CIAMLOGIN, strGlobalID);

									// Search for preferred id if user login id not found in db
									if (caimloginRowCount == 0 && CIAMLogin.Preferred_CaimGlobalGUID != CDefinitions.cEMPTYSTR)
									{
										caimloginRowCount = iDBManager.GetRowCount(DataBaseManager.TableType.CIAMLOGIN, CIAMLogin.Preferred_CaimGlobalGUID);

										if (caimloginRowCount == 1)
										{
											// convert the user login id to the preferred id
											this.UpdateboschGlobalID(CIAMLogin.CaimGlobalGUID, CIAMLogin.Preferred_CaimGlobalGUID);
										}
									}

									// check for valid stored credentials to proceed with Auto-Login
									// reset the flag to force manual LogIn
									if (caimloginRowCount == 0)
									{
										AutomateRPSLogin = false;
									}
									else
									{
										// online service credentials are available -> automate login!!
										AutomateRPSLogin = true;

										// read back stored credentials and try online login!!
										System.Data.DataTable dtCaimLogin = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataBaseManager.DataType.CIAMLOGIN,
																			strGlobalID);

										// load stored login information to automate login
										AutomateUserName = dtCaimLogin.Rows[0][CDefinitions.cACCOUNTNAME_COL].ToString();
										AutomatePWD = this.m_oEncryption.DecryptString(dtCaimLogin.Rows[0][CDefinitions.cPASSWORD_COL].ToString());
									}
								}
							}
							catch (System.Exception)
							{
								//ignore
							}
						}
					}
				}
				else
				{
					lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cAPP_INFORMATION,
						CDefinitions.cLICENSE_IXDALIN_KEY_MISMATCH_WARNING));

					if (oRPSMananger.OSKMapped)
					{
						lstRPSManagerErrors.Add(m_oResourceManger.GetResourceString(CDefinitions.cLICENSE_REVALIDATION_WARNING_ID,
							CDefinitions.cLICENSE_REVALIDATION_WARNING).ToString());
					}
				}
			}

			//CIAM Profile - RPS Online Registration 
			if (oRPSMananger.OSKMapped) // only in RPS Online mode
			{
				PublishDealerInfo(oRPSMananger.DealerID, oRPSMananger.CustomerID);
				oMIManageIxdalinSecurityManager.Visible = true;
			}
			else
			{
				oMIManageIxdalinSecurityManager.Visible = false;
			}

			// Read again from the singleton because the TLS branch may have turned CIAM off after
			// the earlier menu text change.
			if (RAMV.DataStorage.RPSManager.GetInstance().CIAMEnabled)
			{
				//change exit string to sign out 
				oMIExit.Text = m_oResourceManger.GetResourceString(CDefinitions.cRAMV_SIGNOUT_ITEM1, CDefinitions.cRAMV_SIGNOUT_ITEM2);
			}
			else
			{
				//change exit string to exit
				oMIExit.Text = m_oResourceManger.GetResourceString(CDefinitions.cRAMV_EXIT_ITEM1, CDefinitions.cRAMV_EXIT_ITEM2);
			}

			DestroySplashScreen();

			this.Show();

			CLoginDialog objLoginDialog = new CLoginDialog();
			objLoginDialog.CruxObject = this;
			objLoginDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			System.Windows.Forms.DialogResult result = objLoginDialog.DisplayDialog();

			if (result == System.Windows.Forms.DialogResult.OK)
			{

				if (oRPSMananger.OSKMapped)
				{
					oTBBManageIxdalinSecurityManager.Visible = true;
				}
				else
				{
					oTBBManageIxdalinSecurityManager.Visible = false;
				}

				// Filter data is loaded only when none of the three filters exist, so filters set
				// during this session survive a relogin.
				if (m_oFilterDataActivity == null && m_oFilterDataHistory == null && m_oFilterDataPanel == null)
				{
					DeSerializeFilterData();
				}

				m_bLoginStatus = true;
				Login_status = true;
				m_oLoggedOperator = objLoginDialog.LoggedOpererator;

				CErrorLog.GetInstance().UserName = objLoginDialog.LoggedOpererator.UserName;

				ConfigurationSettings.CSecuritySettings.GetInstance().SecurityLevel = m_oLoggedOperator.AuthorityLevel;

				AdministrativeAlerts();

				// Soft mapping runs only for a manual login by a CIAM user; an automated login
				// already matched stored credentials.
				if (!AutomateRPSLogin && CIAMLogin.CaimGlobalGUID != CDefinitions.cEMPTYSTR)
				{
					PerformSoftmapping(CIAMLogin.CaimGlobalGUID);
				}

				Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CDefinitions.cREGISTRY_RPS_SUBKEY, true);
				int autoActivition = 1;

				if (registryKey != null)
				{
					//restore the program automatically saved settings
					autoActivition = System.Convert.ToInt32(registryKey.GetValue(CDefinitions.cAUTO_ACTIVITION, 1));//1 to is auto discovery

					// The launch option is written only when absent, so a value chosen by the
					// operator is never overwritten at startup.
					if (registryKey.GetValue(CDefinitions.cLAUNCH_CFG_ASSIST_ON_STARTUP) == null)
					{
						registryKey.SetValue(CDefinitions.cLAUNCH_CFG_ASSIST_ON_STARTUP, launchConfigurationAssistantOnStartup);
					}
					Globals.SetNavigateToConnectRegistory(false);
				}

				if (autoActivition == 1)
				{
					Filter();
				}

				RefreshLinks();
				RefreshSettings();

				// Launch Configuration Manager shortcut on app startup as per "Connect panel" page option.
				if (registryKey != null && System.Convert.ToBoolean(registryKey.GetValue(CDefinitions.cLAUNCH_CFG_ASSIST_ON_STARTUP)) &&
					this.iAppType == 0)
				{
					if (RAMV.ConfigurationSettings.CSecuritySettings.GetInstance().OperationAllowed(
						ConfigurationSettings.SecuredOperations.CONFIGURATION_ASSISTANT))
					{
						ConfigAssistant(true);
					}
					else
					{
						UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(CDefinitions.cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT,
							CDefinitions.cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT1) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(CDefinitions.cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT2,
							CDefinitions.cWARN_NOT_ALLOWED_LAUNCH_CONFIGURATION_ASSISTANT3), m_oResourceManger.GetResourceString(CDefinitions.cAPP_WARNING,
							CDefinitions.cAPP_WARNING1), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}

				if (this.m_oLoggedOperator.EnableCloudRefresh)
				{
					this.chkEnableCloud.Checked = true;
				}
				else
				{
					this.chkEnableCloud.Checked = false;
				}
			}
			else if (result == System.Windows.Forms.DialogResult.Abort)
			{
				// Abort means repeated failed logins; the form is cleaned up before the message
				// and the application thread is ended afterwards.
				m_bUnauthorizedLogin = true;
				this.CleanUp();
				UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(CDefinitions.cAPP_MULTIPLE_LOGIN_FAILED_WARNING_ID,
					CDefinitions.cAPP_MULTIPLE_LOGIN_FAILED_WARNING), m_oResourceManger.GetResourceString(CDefinitions.cAPP_DENIED,
					CDefinitions.cAPP_DENIED1), MessageBoxButtons.OK, MessageBoxIcon.Error);

				m_bExit = true;
				System.Windows.Forms.Application.ExitThread();
			}
			else // in case user clicks on cancel button
			{
				// Cancel keeps the window open but logged out, with the operator and error-log
				// user cleared.
				m_bLoginStatus = false;
				Login_status = false;
				m_oLoggedOperator = null;

				CErrorLog.GetInstance().UserName = CDefinitions.cEMPTYSTR;

				RefreshSettings();
			}

			objLoginDialog.DestroyDialog();
		}
	}
}
