/*
 * Checks a panel's cloud connectivity and updates the dialog's status labels, the Register/Update
 * Token button and the shared AccountPanelMappingData. TestCBSConnectionAsync asks the web bridge
 * service for the panel's cloud registration status and returns CBSLegacyway, which it sets to
 * true whenever the caller should fall back to the legacy CBS path. panel_VisibleChanged tests the
 * proxy, then the cloud connection, then the subscription, and uses the flags registered and
 * bServiceResponseReceived to choose the button caption and state. Refresh_Click tests the proxy
 * and the cloud, and writes the panel name and account number back to the cloud when they differ
 * from the cloud's panel detail.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Net.Http;
using System.Globalization;


using RAMV.DataBaseManager;
using RAMV.UTIL;
using RAMV.Resources;
using RalsaRa;
using RPSCloud;
using RPSCloud.JSONObjects;
using RPSLicensing;

namespace RAMV
{
	public partial class CTemplateDataView : CBaseDataViewDialog
	{
		/// <summary>
		/// Refreshclick only controls whether message boxes are shown. The result is
		/// this.CBSLegacyway, which this method sets to true but never to false, so a true result
		/// may also come from an earlier call.
		/// </summary>
		private async Task<bool> TestCBSConnectionAsync(bool Refreshclick)
		{
			// This instance is replaced by the lambda at the Task.Run below, which writes the
			// captured local.
			WebbridgeCloudStatus cloudStatus = new WebbridgeCloudStatus();
			WebBridgeServiceHandler objWebBridgeServiceHandler = new WebBridgeServiceHandler();
			if (this.IsOSTPaired)
			{
				try
				{
					// A failed ping sets the legacy flag when allowed, then throws into the outer
					// catch, which marks the license as "Check with CLOUD" and shows the
					// legacy-way message on a refresh click.
					if (!objWebBridgeServiceHandler.PingWebBridgeService())
					{
						if (this.AllowCBSAuthCloudPanelConnections)
						{
							this.CBSLegacyway = true;
						}
						throw new Exception("Web Bridge Connection Failed");
					}
					// The registration lookup runs off the UI thread with the trimmed product ID.
					await Task.Run(() => cloudStatus = objWebBridgeServiceHandler.GetPanelCloudRegistrationStatus(this.txtPanelProductID.Text.Trim()));
					// The success path needs both a Success handler status and a non-empty
					// onlineStatus; anything else falls through to the failure handling below.
					if (objWebBridgeServiceHandler.status == WebBridgeServiceHandler.CloudConnectionStatus.Success && cloudStatus != null && !string.IsNullOrEmpty(cloudStatus.onlineStatus))
					{
						CLogFileManager.GetInstance().WriteLog("TestCBSConnectionAsync", "CTemplateDataView", "Update Cloud Connectiob Infro in Treeview");
						// Buttons are disabled while labels are updated and re-enabled in the
						// finally block according to m_bAllowDataEdit.
						this.btnRefresh.Enabled = false;
						this.btnMobileRegister.Enabled = false;
						this.Cursor = Cursors.WaitCursor;
						try
						{
							CultureInfo culture = CultureInfo.InvariantCulture;
							// The comparison is case-insensitive through ToUpper, so "online" and
							// "Online" both match; any other value such as "UNKNOWN" leaves
							// IsRegistered as it was.
							if (cloudStatus.onlineStatus.ToUpper() == "ONLINE")
							{
								this.m_oTemplateData.AccountPanelMappingData.IsConnected = true;
								this.lblConnectStatusValue.Text = "Online";
								this.lblLicenseStatusValue.Text = "Active";
								this.m_oTemplateData.AccountPanelMappingData.IsRegistered = true;
							}
							else if (cloudStatus.onlineStatus.ToUpper() == "OFFLINE")
							{
								this.m_oTemplateData.AccountPanelMappingData.IsConnected = false;
								this.lblConnectStatusValue.Text = "Offline";
								this.lblLicenseStatusValue.Text = "Active";
								this.m_oTemplateData.AccountPanelMappingData.IsRegistered = true;
							}
							else
							{
								this.lblLicenseStatusValue.Text = "Check with CLOUD";
								this.lblConnectStatusValue.Text = "Offline";
								this.m_oTemplateData.AccountPanelMappingData.IsConnected = false;
							}
							if (cloudStatus != null && !string.IsNullOrEmpty(cloudStatus.onlineStatus))
							{
								// The expiry date is parsed with the current culture; a value that
								// cannot be parsed throws into the catch below, leaving the status
								// labels already set.
								DateTime dateValue = Convert.ToDateTime(cloudStatus.licenseExpDate);
								this.m_oTemplateData.AccountPanelMappingData.LicenseExpire = new DateTime?(dateValue);
								this.lblLicExpireDatevalue.Text = dateValue.ToString();
							}
						}
						catch (Exception ex)
						{
							CLogFileManager.GetInstance().WriteExceptionLog(ex, "TestCBSConnectionAsync", "CTemplateDataView");
						}
						finally
						{
							this.pbCBSStatusWait.Visible = false;
							this.Cursor = Cursors.Default;
							this.btnMobileRegister.Enabled = this.m_bAllowDataEdit;
							this.btnRefresh.Enabled = this.m_bAllowDataEdit;
							// A stored PanelID that differs from the text box means the token
							// belongs to another panel, so it is replaced by GetEmptyToken()
							// before the caption is chosen from whether a token remains.
							if (!string.IsNullOrEmpty(this.m_oTemplateData.AccountPanelMappingData.PanelID) && this.m_oTemplateData.AccountPanelMappingData.PanelID != this.txtPanelProductID.Text)
							{
								this.m_oTemplateData.AccountPanelMappingData.RSCToken = this.GetEmptyToken();
							}
							if (!string.IsNullOrEmpty(this.m_oTemplateData.AccountPanelMappingData.RSCToken))
							{
								this.btnMobileRegister.Text = "Update Token";
							}
							else
							{
								this.btnMobileRegister.Text = "Register";
							}
						}
						// The success path does not touch CBSLegacyway, so it returns the value
						// already held.
						return this.CBSLegacyway;
					}
					// A null or empty status at this point is logged as a slow web bridge
					// response.
					if (cloudStatus == null || string.IsNullOrEmpty(cloudStatus.onlineStatus))
					{
						CLogFileManager.GetInstance().WriteLog("GetOnlyCBSDetails", "CTemplateDataView", "Webbridge Cloud status taking much time");
					}
					CLogFileManager.GetInstance().WriteLog("GetOnlyCBSDetails", "CTemplateDataView", "Return status from webbridge panel cloud status to proceed with UnableToconnect Status " + Convert.ToString(objWebBridgeServiceHandler.statusCode));
					// On failure, either the legacy fallback is enabled or, when it is not
					// allowed, the user is warned only if the call came from a refresh click.
					if (this.AllowCBSAuthCloudPanelConnections)
					{
						CLogFileManager.GetInstance().WriteLog("TestCBSConnectionAsync", "CTemplateDataView", "triggering GetOnlyCBSDetails with luagacy flow since Allow Authenticated CBS Refresh - true");
						this.CBSLegacyway = true;
					}
					else
					{
						if (Refreshclick)
						{
							CMessageBox.Show(this.m_oResourceManger.GetResourceString("ID_ERR_REFRESHING_REMOTESERVICE", "ID_DESC_REFRESHING_REMOTESERVICE"), this.m_oResourceManger.GetResourceString("ID_ERR_TEMPLATEDATA_TITLE", "ID_DSC_TEMPLATEDATA"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							CLogFileManager.GetInstance().WriteLog("TestCBSConnectionAsync", "CTemplateDataView", "Unable to connect..showing message");
						}
						this.lblLicenseStatusValue.Text = "Check with CLOUD";
					}
					return this.CBSLegacyway;
				}
				catch (Exception ex2)
				{
					this.lblLicenseStatusValue.Text = "Check with CLOUD";
					CLogFileManager.GetInstance().WriteExceptionLog(ex2, "TestCBSConnectionAsync", "CTemplateDataView");
					if (Refreshclick)
					{
						CMessageBox.Show(this.m_oResourceManger.GetResourceString("ID_ERR_RETRIEVING_REMOTESERVICE_LEGACYWAY", "ID_DESC_RETRIEVING_REMOTESERVICE_LEGACYWAY"), this.m_oResourceManger.GetResourceString("ID_ERR_TEMPLATEDATA_TITLE", "ID_DSC_TEMPLATEDATA"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					return this.CBSLegacyway;
				}
			}
			// An unpaired panel that is OSK-mapped falls back to the legacy path only when
			// allowed; any other unpaired panel always falls back.
			if (this.isOSKMapped)
			{
				if (this.AllowCBSAuthCloudPanelConnections)
				{
					this.CBSLegacyway = true;
				}
				else if (Refreshclick)
				{
					CMessageBox.Show(this.m_oResourceManger.GetResourceString("ID_ERR_REFRESHING_REMOTESERVICE", "ID_DESC_REFRESHING_REMOTESERVICE"), this.m_oResourceManger.GetResourceString("ID_ERR_TEMPLATEDATA_TITLE", "ID_DSC_TEMPLATEDATA"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					CLogFileManager.GetInstance().WriteLog("TestCBSConnectionAsync", "CTemplateDataView", "SPC panel is mapped to a OSK,there shouldnt be valid connection,CBSLegacyway is set to False with message to user");
				}
			}
			else
			{
				CLogFileManager.GetInstance().WriteLog("TestCBSConnectionAsync", "CTemplateDataView", "triggering GetOnlyCBSDetails with luagacy flow since No cloud Detail available for panel type");
				this.CBSLegacyway = true;
			}
			return this.CBSLegacyway;
		}

		/// <summary>
		/// Being async void, any exception here must be handled in its own catch, which restores
		/// the buttons.
		/// </summary>
		private async void panel_VisibleChanged(object sender, EventArgs e)
		{
			try
			{
				// Reset so the later branch reflects only this run's cloud response.
				this.bServiceResponseReceived = false;
				if (!string.IsNullOrEmpty(this.txtPanelProductID.Text.Trim()))
				{
					WebProxyTest proxyTest = new WebProxyTest();
					WSStateInfo csi = this.GetCBSInformation();
					WebProxyTest.ProxyConnectionStatus proxyStatus = WebProxyTest.ProxyConnectionStatus.Success;
					// Default credentials send no user or password but keep the domain; no domain
					// with both user and password sends all three; every remaining case sends no
					// user, password or domain.
					await Task.Run(() =>
					{
						if (csi.UseDefaultCredentials == true)
						{
							proxyStatus = proxyTest.TestProxyConnection(false, csi.UseProxy, csi.ProxyURL, csi.ProxyPort, csi.UseDefaultCredentials, null, null, csi.ProxyDomain);
						}
						else if (string.IsNullOrEmpty(csi.ProxyDomain) && !string.IsNullOrEmpty(csi.ProxyUser) && !string.IsNullOrEmpty(csi.ProxyPassword))
						{
							proxyStatus = proxyTest.TestProxyConnection(false, csi.UseProxy, csi.ProxyURL, csi.ProxyPort, csi.UseDefaultCredentials, csi.ProxyUser, csi.ProxyPassword, csi.ProxyDomain);
						}
						else
						{
							if (!string.IsNullOrEmpty(csi.ProxyDomain) && !string.IsNullOrEmpty(csi.ProxyUser) && !string.IsNullOrEmpty(csi.ProxyPassword) && csi.ProxyUser.Contains("\\"))
							{
								proxyStatus = proxyTest.TestProxyConnection(false, csi.UseProxy, csi.ProxyURL, csi.ProxyPort, csi.UseDefaultCredentials, null, null, null);
							}
							else
							{
								proxyStatus = proxyTest.TestProxyConnection(false, csi.UseProxy, csi.ProxyURL, csi.ProxyPort, csi.UseDefaultCredentials, null, null, null);
							}
						}
					});
					// The cloud checks run only after a successful proxy test; otherwise
					// registered keeps its value from an earlier run.
					if (proxyStatus == WebProxyTest.ProxyConnectionStatus.Success)
					{
						this.registered = false;
						CloudRestfulService cloudservice = new CloudRestfulService();
						cloudservice.ProtocolVersion = CRemoteAccountManager.ProtocolVersion;
						cloudservice.ClientID = CRemoteAccountManager.RPSClientID;
						await Task.Run(() => cloudservice.GetOnlyCBSDetails(csi));
						string errmessage = string.Empty;
						CloudRestfulService.CloudConnectionStatus status = CloudRestfulService.CloudConnectionStatus.UnableToConnect;
						// The out results land in the captured locals status and errmessage, which
						// are read after the await completes.
						await Task.Run(() => cloudservice.TestCloudConnection4mTreeview("PanelProductID", "ValidationCode", out errmessage, out status));

						if (status == CloudRestfulService.CloudConnectionStatus.Success)
						{
							this.bServiceResponseReceived = true;
							string[] AccountName_2 = this.m_oTemplateData.AccountID.Split(new char[]
							{
								','
							});
							// registered becomes true only when the connection succeeded and the
							// subscription check returns true.
							if (await CheckIfSubscriptionActivated())
							{
								this.registered = true;
							}
						}
						else if (status == CloudRestfulService.CloudConnectionStatus.AuthError)
						{
							// On an authentication error with CIAM enabled, the token is cleared
							// and the mapping saved unless its PanelID equals GetEmptyToken(); the
							// early return skips all caption logic below.
							if (CloudRestfulService.CIAMEnabled)
							{
								m_oTemplateData.AccountPanelMappingData.RSCToken = null;
								if (m_oTemplateData.AccountPanelMappingData.PanelID != GetEmptyToken())
								{
									CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, m_oTemplateData.AccountPanelMappingData);
								}
								btnMobileRegister.Enabled = false;
							}
							this.lblLicenseStatusValue.Text = "Authentication Failed";
							this.lblConnectStatusValue.Text = "Offline";
							return;
						}
					}

					if (this.registered)
					{
						this.SetCBSButtonText(this.m_oResourceManger.GetResourceString("ID_MSG_RETRIEVING_REMOTE_ACCOUNT", "ID_MSG_RETRIEVING_REMOTE_ACCOUNT"));
						if (!string.IsNullOrEmpty(this.m_oTemplateData.AccountPanelMappingData.PanelID) && this.m_oTemplateData.AccountPanelMappingData.PanelID != this.txtPanelProductID.Text)
						{
							this.m_oTemplateData.AccountPanelMappingData.RSCToken = this.GetEmptyToken();
						}
						if (!string.IsNullOrEmpty(this.m_oTemplateData.AccountPanelMappingData.RSCToken))
						{
							this.btnMobileRegister.Text = "Update Token";
						}
						else
						{
							this.btnMobileRegister.Text = "Register";
						}
						// The second assignment wins, so the final enabled state follows
						// m_bAllowDataEdit.
						this.btnMobileRegister.Enabled = true;
						this.btnMobileRegister.Enabled = this.m_bAllowDataEdit;
					}
					else
					{
						this.SetCBSButtonText(this.m_oResourceManger.GetResourceString("ID_MSG_REFRESH_REMOTE", "ID_MSG_REFRESH_REMOTE"));
						// A cloud response without an active subscription leaves Register
						// disabled; OSK-mapped panels also lose their token, which is saved the
						// same way as on an authentication error.
						if (this.bServiceResponseReceived)
						{
							this.btnMobileRegister.Text = "Register";
							this.btnMobileRegister.Enabled = false;
							if (this.isOSKMapped)
							{
								m_oTemplateData.AccountPanelMappingData.RSCToken = null;
								if (m_oTemplateData.AccountPanelMappingData.PanelID != GetEmptyToken())
								{
									CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, m_oTemplateData.AccountPanelMappingData);
								}
								btnMobileRegister.Enabled = false;
							}
						}
						else
						{
							// With no cloud response, the caption follows the same token rule as
							// the registered branch.
							if (!string.IsNullOrEmpty(this.m_oTemplateData.AccountPanelMappingData.PanelID) && this.m_oTemplateData.AccountPanelMappingData.PanelID != this.txtPanelProductID.Text)
							{
								this.m_oTemplateData.AccountPanelMappingData.RSCToken = this.GetEmptyToken();
							}
							if (!string.IsNullOrEmpty(this.m_oTemplateData.AccountPanelMappingData.RSCToken))
							{
								this.btnMobileRegister.Text = "Update Token";
							}
							else
							{
								this.btnMobileRegister.Text = "Register";
							}
							this.btnMobileRegister.Enabled = true;
							this.btnMobileRegister.Enabled = this.m_bAllowDataEdit;
						}
					}
				}
			}
			catch (Exception)
			{
				this.pbCBSStatusWait.Visible = false;
				this.btnRegister.Enabled = this.m_bAllowDataEdit;
				this.btnRefresh.Enabled = this.m_bAllowDataEdit;
				this.btnMobileRegister.Enabled = this.m_bAllowDataEdit;
				// When editing is allowed, each button is enabled only if the trimmed product ID
				// is not empty, so an ID of "  " disables all three.
				if (this.m_bAllowDataEdit)
				{
					this.btnRegister.Enabled = this.txtPanelProductID.Text.Trim() != string.Empty;
					this.btnRefresh.Enabled = this.txtPanelProductID.Text.Trim() != string.Empty;
					this.btnMobileRegister.Enabled = this.txtPanelProductID.Text.Trim() != string.Empty;
				}
			}
		}

		/// <summary>
		/// The proxy and cloud calls here run on the UI thread; only the subscription check is
		/// awaited. Any exception is swallowed, and the cursor is restored in finally.
		/// </summary>
		private async void Refresh_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				if (this.ValidateClouID())
				{
					CloudRestfulService cloudservice = new CloudRestfulService();
					cloudservice.ProtocolVersion = CRemoteAccountManager.ProtocolVersion;
					cloudservice.ClientID = CRemoteAccountManager.RPSClientID;
					WebProxyTest webProxyTest = new WebProxyTest();
					WSStateInfo csi = this.GetCBSInformation();
					// Unlike panel_VisibleChanged, the stored user, password and domain are passed
					// as they are.
					WebProxyTest.ProxyConnectionStatus result = webProxyTest.TestProxyConnection(false, csi.UseProxy, csi.ProxyURL, csi.ProxyPort, csi.UseDefaultCredentials, csi.ProxyUser, csi.ProxyPassword, csi.ProxyDomain);
					if (result != WebProxyTest.ProxyConnectionStatus.Success)
					{
						// A failed proxy test is mapped to a CBS status display; the return still
						// runs the finally block.
						this.ConvertProxystatustoCBSStatus(result);
						return;
					}
					else
					{
						cloudservice.GetOnlyCBSDetails(this.GetCBSInformation());
					}

					string message = string.Empty;
					CloudRestfulService.CloudConnectionStatus onlineStatus = CloudRestfulService.CloudConnectionStatus.UnableToConnect;
					cloudservice.TestCloudConnection(ref message, ref onlineStatus);
					if (onlineStatus == CloudRestfulService.CloudConnectionStatus.Success)
					{
						JSONPanelDetail panelInfo = cloudservice.GetCloudPanelDetails(this.txtPanelProductID.Text);
						if (panelInfo != null)
						{
							string currentAccountNumber = panelInfo.accountNumber;
							string currentPanelName = panelInfo.friendlyName;
							// Only the first comma-separated part of AccountID is compared, so
							// "123,ABC" gives "123".
							string[] AccountName_2 = this.m_oTemplateData.AccountID.Split(new char[]
							{
								','
							});
							// The cloud is updated only when the local panel name or account
							// number differs from the cloud's panel detail.
							if (this.txtPanelName.Text.ToString() != currentPanelName || AccountName_2[0] != currentAccountNumber)
							{
								bool bLicenseRegister = false;
								if (await CheckIfSubscriptionActivated())
								{
									bLicenseRegister = true;
								}
								else
								{
									bLicenseRegister = false;
								}
								WSStateInfo wsstateinfo = new WSStateInfo();
								CBSRESTful cbsrestFul = new CBSRESTful();
								wsstateinfo = this.GetCBSInformation();
								// A separate CBS client is set up with the dealer credentials, and
								// its Version must be set before SetPanelDetail sends the product
								// ID, name, account, destination and license flag.
								cbsrestFul.SetupWebServiceOnlyCBS(wsstateinfo.WebServiceURL, wsstateinfo.WSDealerID, wsstateinfo.WSPassword, false);
								cbsrestFul.Version = "V2.4";
								cbsrestFul.SetPanelDetail(this.txtPanelProductID.Text, this.txtPanelName.Text, AccountName_2[0], this.m_oTemplateData.PanelDestination, bLicenseRegister);
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
	}
}
