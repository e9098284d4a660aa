/*
 * Partial-class members behind several tabs of the configuration dialog, covering the callback
 * settings tab, the web proxy test, the dealer info tab, grid header sorting and the dealer logo.
 * The Initialize methods fill captions and help text. Change handlers set the m_bDirty flags and
 * enable Apply, which UpdateCallBackSettingsTabData then reads and clears when saving the exposed
 * IP and port into the INI file. TestProxyConnection sends the proxy fields to
 * RPSCloud.CloudRestfulService and turns a failed status into a message through
 * GetProxyConnectionError. The logo handlers keep pbLogo and dealerLogoByteArray in step, so the
 * image shown and the stored bytes agree.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System;
using System.Linq;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Management;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using System.Security.Cryptography.X509Certificates;
using RAMV.ExceptionHandler;
using Ixdalin.RpsSystemData.Interfaces;
using Ixdalin.AccountAssistant;
using RAMV.GlobalSettings;
using RAMV.DatFileIntegration;
using RAMV.DataStorage;
using RAMV.ConfigurationSettings;
using RAMV.UTIL;
using RAMV.DataBaseManager;

namespace RAMV
{
	public partial class CConfigurationDialog : System.Windows.Forms.Form
	{
	         
		/// <summary>
		/// Sorts only when the click hits a column header; clicks on cells fall through with no
		/// effect. The cast needs the grid's DataSource to be a DataView, and this handler has no
		/// catch of its own.
		/// </summary>
		private void dgFirmwareFiles_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			System.Windows.Forms.DataGrid.HitTestInfo hitTest = dgFirmwareFiles.HitTest(e.X, e.Y);
			if (hitTest.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnHeader)
			{
			
				System.Data.DataView lstFirmwareFiles =(System.Data.DataView)dgFirmwareFiles.DataSource;
				ConfigSort(lstFirmwareFiles, hitTest.Column, lstFirmwareFiles.Sort, dgFirmwareFiles);
				
			}
		}

		/// <summary>
		/// Works the same way as the firmware grid handler, but on dgModem; both hand the real work
		/// to ConfigSort.
		/// </summary>
		private void dgModem_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
			System.Windows.Forms.DataGrid.HitTestInfo hitTest = dgModem.HitTest(e.X, e.Y);
			if (hitTest.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnHeader)
			{
				
				System.Data.DataView tlList = (System.Data.DataView)dgModem.DataSource;
				ConfigSort(tlList, hitTest.Column, tlList.Sort, dgModem);
			}
		}

		/// <summary>
		/// Toggles the sort direction of the clicked column and keeps the same record selected
		/// afterwards. It reads the key in column 0 of the current row, re-sorts the view, and then
		/// walks the view in its new order until it finds the row with that key again. When the
		/// grid has no current row (CurrentRowIndex is -1), the method does nothing, so the sort
		/// does not change either. Any failure is passed to CErrorLog rather than thrown.
		/// </summary>
		private void ConfigSort(System.Data.DataView oDataView, int iSelectedColumn, string OldSelectedSort,
			System.Windows.Forms.DataGrid oDataGrid)
		{
			string newSort = "";
			System.Data.DataTable dt = oDataView.Table;
			try
			{
				// Seed value for the key. It is replaced by the current row's column 0 whenever a
				// row is selected, which is the only path that goes on to use it.
				string asn = SR.GetRow0();
				if (oDataGrid.CurrentRowIndex != -1)
				{
					// The key is read from the binding context's current item, which is read
					// before the sort, so it still points at the user's record.
					asn = ((System.Data.DataRowView)oDataGrid.BindingContext[oDataView, oDataGrid.DataMember].Current).Row[0].ToString();
					// Only the last space-separated word of the old sort string is compared,
					// because the view's Sort has the form column, blank, direction. If that word
					// equals the SR.GetDESC value, the new direction becomes SR.GetASC; any other
					// value, an empty sort included, selects SR.GetDESC.
					if (OldSelectedSort.Split(' ').Last() == SR.GetDESC())
					{
						newSort = SR.GetASC();
					}
					else
					{
						newSort = SR.GetDESC();
					}

					// Sorts by the clicked column alone, so any earlier sort column is dropped.
					// Example: clicking column 2 while the sort ends in the DESC word produces
					// "<column 2 name>" plus a blank plus the ASC word.
					oDataView.Sort = dt.Columns[iSelectedColumn] + SR.GetBlankString() + newSort;

					int index = 0;
					if (oDataGrid.CurrentRowIndex != -1)
					{
						// Clears the old highlight first, because after re-sorting the old index
						// points at a different record.
						oDataGrid.UnSelect(oDataGrid.CurrentRowIndex);
					}

					// index always equals i here. The first view row whose column 0 matches the
					// saved key is selected and made current, and the loop stops. If no row
					// matches, nothing is selected.
					for (int i = 0; i < dt.Rows.Count; i++)
					{
						if (oDataView[i].Row[0].ToString() == asn)
						{
							oDataGrid.Select(index);
							oDataGrid.CurrentRowIndex = index;
							break;
						}
						index++;
					}
				}
			}
			catch (Exception ex)
			{
				RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(ex);
			}
		}

		/// <summary>
		/// Fills the captions of the CBS, web proxy and callback tabs through the resource manager,
		/// passing the default text as the second argument. It then sets a 9-point regular font in
		/// the application's FONTSTYLE on each help RichTextBox and loads its RTF content.
		/// </summary>
		private void InitializeScreenCBSTab()
		{
			// The tab page and its group box share the same resource pair, so both show the same
			// caption.
			this.tbpCBS.Text = m_oResourceManger.GetResourceString(ResourceIDs.CBS_SERVICE_DETAILS, ResourceIDs.DEFAULT_CELLULAR_SERVICE_DETAILS);
			this.gbCBSServiceDetails.Text = m_oResourceManger.GetResourceString(ResourceIDs.CBS_SERVICE_DETAILS, ResourceIDs.DEFAULT_CELLULAR_SERVICE_DETAILS);
			this.lblCBSEmailID.Text = m_oResourceManger.GetResourceString(ResourceIDs.CBS_SERVICE_EMAIL_ADDRESS, ResourceIDs.DEFAULT_SERVICE_EMAIL_ADDRESS);
			this.gbCBSWebProxy.Text = m_oResourceManger.GetResourceString(ResourceIDs.CBS_SERVICE_WEB_PROXY_DETAILS, ResourceIDs.DEFAULT_CELLULAR_SERVICE_WEB_PROXY_DETAILS);
			this.gbCBSGlobalExposedAddress.Text = m_oResourceManger.GetResourceString(ResourceIDs.MODEM_SETTINGS_GLOBAL_EXPOSED_ADDRESS, ResourceIDs.DEFAULT_MODEM_SETTINGS_GLOBAL_EXPOSED_ADDRESS);
			this.lblCBSPassword.Text = m_oResourceManger.GetResourceString(ResourceIDs.PASSWORD_LABEL, ResourceIDs.DEFAULT_PASSWORD_LABEL);
			this.chkCBSUseProxy.Text = m_oResourceManger.GetResourceString(ResourceIDs.USE_PROXY_CBS_LABEL, ResourceIDs.DEFAULT_USE_PROXY_CBS_LABEL);
			this.chkCBSUseDefaultCredentials.Text = m_oResourceManger.GetResourceString(ResourceIDs.USE_DEFAULT_CREDENTIAL_CBS_LABEL, ResourceIDs.DEFAULT_USE_DEFAULT_CREDENTIAL_CBS_LABEL);
			this.lblCBSProxyURL.Text = m_oResourceManger.GetResourceString(ResourceIDs.PROXY_URL_LABEL, ResourceIDs.DEFAULT_PROXY_URL_LABEL);
			this.lblCBSProxyPort.Text = m_oResourceManger.GetResourceString(ResourceIDs.MODEM_SETTINGS_GLOBAL_PORT, ResourceIDs.DEFAULT_MODEM_SETTINGS_GLOBAL_PORT);
			this.lblCBSProxyUserName.Text = m_oResourceManger.GetResourceString(ResourceIDs.USER_NAME_LABEL, ResourceIDs.DEFAULT_USER_NAME_LABEL);
			this.lblCBSProxyDomainName.Text = m_oResourceManger.GetResourceString(ResourceIDs.DOMAIN_NAME_LABEL, ResourceIDs.DEFAULT_DOMAIN_NAME_LABEL);
			this.lblCBSProxyPassword.Text = m_oResourceManger.GetResourceString(ResourceIDs.PASSWORD_LABEL, ResourceIDs.DEFAULT_PASSWORD_LABEL);			
			this.btnCBSWebProxyTest.Text = m_oResourceManger.GetResourceString(ResourceIDs.TEST_BUTTON_TEXT, ResourceIDs.DEFAULT_TEST_BUTTON_TEXT);
			this.lblCBSGlobalIPAddress.Text = m_oResourceManger.GetResourceString(ResourceIDs.GLOBAL_IP_ADDRESS_FIELD_NAME, ResourceIDs.DEFAULT_GLOBAL_IP_ADDRESS_FIELD_NAME);
			this.lblCBSGlobalPort.Text = m_oResourceManger.GetResourceString(ResourceIDs.MODEM_SETTINGS_GLOBAL_PORT, ResourceIDs.DEFAULT_MODEM_SETTINGS_GLOBAL_PORT);
			this.btnCBSDetailsTest.Text = m_oResourceManger.GetResourceString(ResourceIDs.TEST_BUTTON_TEXT, ResourceIDs.DEFAULT_TEST_BUTTON_TEXT);
			this.gbWebProxyHelpContent.Text = m_oResourceManger.GetResourceString(ResourceIDs.SELECTION_HELP_CONTENT_NAME, ResourceIDs.DEFAULT_SELECTION_HELP_CONTENT_NAME);
			this.gbCellularHelpContent.Text= m_oResourceManger.GetResourceString(ResourceIDs.SELECTION_HELP_CONTENT_NAME, ResourceIDs.DEFAULT_SELECTION_HELP_CONTENT_NAME);
			this.gbCBSHelpContent.Text = m_oResourceManger.GetResourceString(ResourceIDs.SELECTION_HELP_CONTENT_NAME, ResourceIDs.DEFAULT_SELECTION_HELP_CONTENT_NAME);
			this.gbCallBackSettingsHelpContent.Text = m_oResourceManger.GetResourceString(ResourceIDs.SELECTION_HELP_CONTENT_NAME, ResourceIDs.DEFAULT_SELECTION_HELP_CONTENT_NAME);

			gbCallBackSettingsHelpContent.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);

			gbWebProxyHelpContent.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);

			rtfCBSHelpContent_1.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
			// The RTF help content comes straight from the ResourceIDs constants, not through
			// m_oResourceManger, so it does not take part in the resource lookup used for the
			// captions.
			this.rtfCBSHelpContent_1.Rtf = ResourceIDs.DEFAULT_CBS_SERVICE_DETAILS_HELP_CONTENT_INFORMATION;

			rtfCBSHelpContent_2.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
			this.rtfCBSHelpContent_2.Rtf = ResourceIDs.DEFAULT_WEB_PROXY_STEPS_HELP_CONTENT_INFORMATION;

			rtfCBSHelpContent_3.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
			// rtfCBSHelpContent_3 and rtfCallBackSettingsHelpContent_4 load the same warning
			// constant, so a change to it shows up on both tabs.
			this.rtfCBSHelpContent_3.Rtf = ResourceIDs.DEFAULT_GLOBAL_EXPOSED_ADDRESS_WARNING_HELP_CONTENT_INFORMATION;

			rtfCBSHelpContent_4.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
			this.rtfCBSHelpContent_4.Rtf = ResourceIDs.DEFAULT_CBS_RETRY_DETAILS_HELP_CONTENT_INFORMATION;

			rtfCallBackSettingsHelpContent_1.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
			this.rtfCallBackSettingsHelpContent_1.Rtf = ResourceIDs.DEFAULT_CALLBACK_SETTINGS_CONSIDERATIONS_HELP_CONTENT_INFORMATION;
			rtfCallBackSettingsHelpContent_2.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
			this.rtfCallBackSettingsHelpContent_2.Rtf = ResourceIDs.DEFAULT_ENABLE_CALLBACK_HELP_CONTENT_INFORMATION;
			rtfCallBackSettingsHelpContent_3.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
			this.rtfCallBackSettingsHelpContent_3.Rtf = ResourceIDs.DEFAULT_GLOBAL_EXPOSED_ADDRESS_HELP_CONTENT_INFORMATION;
			rtfCallBackSettingsHelpContent_4.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
			this.rtfCallBackSettingsHelpContent_4.Rtf = ResourceIDs.DEFAULT_GLOBAL_EXPOSED_ADDRESS_WARNING_HELP_CONTENT_INFORMATION;
			rtfWebProxyHelpContent_1.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
		    this.rtfWebProxyHelpContent_1.Rtf = ResourceIDs.DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_1;

			rtfWebProxyHelpContent_2.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
		    this.rtfWebProxyHelpContent_2.Rtf = ResourceIDs.DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_2;

			rtfWebProxyHelpContent_3.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
		    this.rtfWebProxyHelpContent_3.Rtf = ResourceIDs.DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_3;

			rtfWebProxyHelpContent_4.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
		    this.rtfWebProxyHelpContent_4.Rtf = ResourceIDs.DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_4;
			rtfWebProxyHelpContent_5.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
			this.rtfWebProxyHelpContent_5.Rtf = ResourceIDs.DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_5;
			rtfWebProxyHelpContent_6.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
			this.rtfWebProxyHelpContent_6.Rtf = ResourceIDs.DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_6;
			rtfWebProxyHelpContent_7.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
			this.rtfWebProxyHelpContent_7.Rtf = ResourceIDs.DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_7;
			rtfWebProxyHelpContent_8.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 9,
				FontStyle.Regular);
			this.rtfWebProxyHelpContent_8.Rtf = ResourceIDs.DEFAULT_WEB_PROXY_HELP_CONTENT_INFOMATION_8;
			rtfNetworkProtocolHelpContent_1.Font = new Font(

				RAMVApplication.getInstance().FONTSTYLE, 9,FontStyle.Regular);

			this.rtfNetworkProtocolHelpContent_1.Rtf = ResourceIDs.DEFAULT_NETWORK_PROTOCOL_HELP_CONTENT_INFOMATION_1; 

			rtfNetworkProtocolHelpContent_2.Font = new Font(
				RAMVApplication.getInstance().FONTSTYLE
				, 9, FontStyle.Regular);
			this.rtfNetworkProtocolHelpContent_2.Rtf = ResourceIDs.DEFAULT_NETWORK_PROTOCOL_HELP_CONTENT_INFOMATION_2;
		}
		/// <summary>
		/// Sets the captions of the dealer info tab and gives each of the *Server labels an italic
		/// 8.25-point font in the application's FONTSTYLE.
		/// </summary>
		private void InitializeScreenDealerInfoTab()
		{
			// The tab page text is taken from the default constant directly, while the group box
			// below goes through the resource lookup with that same constant as its fallback.
			tbpDealerInfo.Text = ResourceIDs.DEFAULT_DEALERINFO_TAB_HEADING;
			this.gbDealerInfo.Text = m_oResourceManger.GetResourceString(ResourceIDs.DEALERINFO_TAB_HEADING,
																		ResourceIDs.DEFAULT_DEALERINFO_TAB_HEADING);
			lblDealerName.Text = m_oResourceManger.GetResourceString(ResourceIDs.DEALER_NAME_LABEL,
																		ResourceIDs.DEFAULT_DEALER_NAME_LABEL);
			lblContactName.Text = m_oResourceManger.GetResourceString(ResourceIDs.CONTACT_NAME_LABEL,
																		ResourceIDs.DEFAULT_CONTACT_NAME_LABEL);
			lblAddress.Text = m_oResourceManger.GetResourceString(ResourceIDs.ADDRESS_LABEL,
																		ResourceIDs.DEFAULT_ADDRESS_LABEL);
			lblEmail.Text = m_oResourceManger.GetResourceString(ResourceIDs.EMAIL_LABEL,
																		ResourceIDs.DEFAULT_EMAIL_LABEL);

			lblPhoneNumber.Text = m_oResourceManger.GetResourceString(ResourceIDs.PHONE_NUMBER_LABEL,
																		ResourceIDs.DEFAULT_PHONE_NUMBER_LABEL);
			lblWebsite.Text = m_oResourceManger.GetResourceString(ResourceIDs.WEBSITE_LABEL,
																		ResourceIDs.DEFAULT_WEBSITE_LABEL);
			lblLogo.Text = m_oResourceManger.GetResourceString(ResourceIDs.LOGO_LABEL,
																		ResourceIDs.DEFAULT_LOGO_LABEL);
			lblAddress2.Text = m_oResourceManger.GetResourceString(ResourceIDs.ADDRESS_2_LABEL,
																		ResourceIDs.DEFAULT_ADDRESS_2_LABEL);
			lblCity.Text = m_oResourceManger.GetResourceString(ResourceIDs.CITY_LABEL,
																		ResourceIDs.DEFAULT_CITY_LABEL);;
			lblPostalCode.Text = m_oResourceManger.GetResourceString(ResourceIDs.POSTAL_CODE_LABEL, ResourceIDs.DEFAULT_POSTAL_CODE_LABEL);
			lblState.Text = m_oResourceManger.GetResourceString(ResourceIDs.STATE_LABEL,
																		ResourceIDs.DEFAULT_STATE_LABEL);
			lblCountry.Text = m_oResourceManger.GetResourceString(ResourceIDs.COUNTRY_LABEL,
																		ResourceIDs.DEFAULT_COUNTRY_LABEL);

			lblDealerNameServer.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			lblContactNameServer.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			lblAddress1Server.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			lblAddress2Server.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			lblCityServer.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			lblPincodeServer.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			lblCountryServer.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			lblEmailServer.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			lblWebsiteServer.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			lblPhoneServer.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			lblStateServer.Font = new Font(RAMVApplication.getInstance().FONTSTYLE, 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));

		}

		/// <summary>
		/// Passing true makes a successful test show a confirmation box; other callers can pass
		/// false to get only the result.
		/// </summary>
		private void btnCBSWebProxyTest_Click(object sender, System.EventArgs e)
		{
			TestProxyConnection(true);
		}

		/// <summary>
		/// Returns true only when the service reports ProxyConnectionStatus.Success. Every other
		/// status, and any exception, shows an error box and returns false. The arguments are the
		/// raw texts of the form fields, apart from the trim used in the check below.
		/// </summary>
		private bool TestProxyConnection(bool showSuccess)
		{
			bool bAccountCreated = false;
			try
			{
				// Stops the test only when the proxy is enabled and both the URL and the port are
				// blank. If just one of them is filled, the test still goes to the service. This
				// path returns false without making any call.
				if (this.chkCBSUseProxy.Checked && this.txtCBSProxyURL.Text.Trim().Equals(string.Empty)
													&& this.txtCBSProxyPort.Text.Trim().Equals(string.Empty))
				{
					    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceIDs.SPECIFY_VALID_CRITERA,
											  ResourceIDs.MODEM_PROXY_TEST), RAMVApplication.getInstance().ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);					
				}
				else
				{
					// The cursor is switched to wait before the call, which runs on the UI thread,
					// and switched back afterwards, on the normal return path.
					Cursor.Current = Cursors.WaitCursor;
					this.UseWaitCursor = true;
					RPSCloud.CloudRestfulService objSierraService = new RPSCloud.CloudRestfulService();
					RPSCloud.WebProxyTest.ProxyConnectionStatus response = objSierraService.TestProxyConnection(this.chkCBSUseProxy.Checked, txtCBSProxyURL.Text,
																txtCBSProxyPort.Text, this.chkCBSUseDefaultCredentials.Checked, txtCBSProxyUserName.Text, 
																txtCBSProxyPassword.Text, txtCBSDomainName.Text);
					this.UseWaitCursor = false;
					Cursor.Current = Cursors.Default;
					if (response == RPSCloud.WebProxyTest.ProxyConnectionStatus.Success)
					{
						bAccountCreated = true;
						if (showSuccess)
						{
							CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceIDs.SERVER_PING_SUCCESSFUL,
											  ResourceIDs.DEVICE_CONNECTION_SUCCESS), m_oResourceManger.GetResourceString(ResourceIDs.WEB_PROXY_TEST_TITLEBAR,
											  ResourceIDs.DEVICE_CONNECTION_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					else
					{
						// Only non-success statuses reach here, so the Success branch of
						// GetProxyConnectionError is not used on this path.
						CMessageBox.Show(GetProxyConnectionError(response), m_oResourceManger.GetResourceString(ResourceIDs.WEB_PROXY_TEST_TITLEBAR,
										  ResourceIDs.DEVICE_CONNECTION_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Hand); 
					}
					// Runs after every completed test, whether it passed or failed.
					oCBSSettings = null;
				}
			}
			catch (Exception ex)
			{
				CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(ResourceIDs.WEB_PROXY_TEST_TITLEBAR,
												  ResourceIDs.DEVICE_CONNECTION_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// Clearing oCellularSettings makes the next UpdateCallBackSettingsTabData call
				// reload it from CellularSettings.GetInstance() and refresh objWSStateinfo.
				oCellularSettings = null;
				bAccountCreated = false;
			}

			return bAccountCreated;
		}

		/// <summary>
		/// Checking "use default credentials" makes the user name, password and domain boxes
		/// read-only. Unchecking makes them editable again.
		/// </summary>
		private void chkCBSUseDefaultCredentials_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkCBSUseDefaultCredentials.Checked)
			{
				OnCBSDefaultCredentilasStateChange(true);
			}
			else
			{
				OnCBSDefaultCredentilasStateChange(false);
			}
		}
		/// <summary>
		/// flag true locks the three credential boxes, and false unlocks them. The URL, port and
		/// test button are left alone.
		/// </summary>
		private void OnCBSDefaultCredentilasStateChange(bool flag)
		{
			this.txtCBSProxyUserName.ReadOnly = flag;
			this.txtCBSProxyPassword.ReadOnly = flag;
			this.txtCBSDomainName.ReadOnly = flag;			
		}

		private void chkCBSUseProxy_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkCBSUseProxy.Checked)
			{
				OnCBSUseProxyCredentialsStateChange(false);
			}
			else
			{
				OnCBSUseProxyCredentialsStateChange(true);
			}
		}
		/// <summary>
		/// flag is the reverse of the proxy checkbox: true means the proxy is off, so every proxy
		/// field becomes read-only and the default-credentials checkbox and the test button are
		/// disabled.
		/// </summary>
		private void OnCBSUseProxyCredentialsStateChange(bool flag)
		{
			this.txtCBSProxyURL.ReadOnly = flag;
			this.txtCBSProxyPort.ReadOnly = flag;
			this.chkCBSUseDefaultCredentials.Enabled = !flag;
			this.txtCBSProxyUserName.ReadOnly = flag;
			this.txtCBSProxyPassword.ReadOnly = flag;
			this.txtCBSDomainName.ReadOnly = flag;
			this.btnCBSWebProxyTest.Enabled = !flag;
			// Runs after the unlock above, and the order matters. With the proxy on and default
			// credentials checked, the credential boxes must stay locked, which matches what
			// chkCBSUseDefaultCredentials_CheckedChanged would set.
			if(!flag && chkCBSUseDefaultCredentials.Checked)
			{
				this.txtCBSProxyUserName.ReadOnly = true;
				this.txtCBSProxyPassword.ReadOnly = true;
				this.txtCBSDomainName.ReadOnly = true;
			}
		}
		/// <summary>
		/// Copies the CBS form fields into objCloud.CBSDetails and returns the same object it was
		/// given, changed in place. The URL, port, proxy user and domain are trimmed, while both
		/// passwords are kept exactly as typed. WSUser and WSDealerID both take the dealer ID text
		/// box.
		/// </summary>
		private CBSSettings UpdateCBSObject(CBSSettings objCloud)
		{
			objCloud.CBSDetails.WSPassword = this.txtCBSPassword.Text;
			objCloud.CBSDetails.WSUser = this.txtCBSDealerID.Text;
			objCloud.CBSDetails.WSDealerID = this.txtCBSDealerID.Text;
			objCloud.CBSDetails.UseProxy = chkCBSUseProxy.Checked;
			objCloud.CBSDetails.ProxyURL = txtCBSProxyURL.Text.Trim();
			objCloud.CBSDetails.ProxyPort = txtCBSProxyPort.Text.Trim();
			objCloud.CBSDetails.UseDefaultCredentials = chkCBSUseDefaultCredentials.Checked;
			objCloud.CBSDetails.ProxyUser = txtCBSProxyUserName.Text.Trim();
			objCloud.CBSDetails.ProxyPassword = txtCBSProxyPassword.Text;
			objCloud.CBSDetails.ProxyDomain = txtCBSDomainName.Text.Trim();

			// The web service URL is taken from the WebServices table, not from the form. If the
			// table is null or empty, or no row matches, WebServiceURL keeps whatever value
			// objCloud already had.
			System.Data.DataTable dtSettingsNVList = CDatabaseManager.GetInstance().GetDataTable(TableType.WebServices);
			if (dtSettingsNVList != null && dtSettingsNVList.Rows.Count > 0)
			{
				// The Select filter is COLUMN_NAMEID followed by the text "2", and only the first
				// matching row is used.
				DataRow[] dataRow = dtSettingsNVList.Select(RAMVApplication.getInstance().COLUMN_NAMEID + 2.ToString());
				if (dataRow != null && dataRow.Length > 0)
				{
					// A DBNull value also leaves WebServiceURL unchanged.
					if (dataRow[0][RAMVApplication.getInstance().COLUMN_NM_VALUE] != System.DBNull.Value)
						objCloud.CBSDetails.WebServiceURL = dataRow[0][RAMVApplication.getInstance().COLUMN_NM_VALUE].ToString();
				}
			}

			return objCloud;
		}
		/// <summary>
		/// Saves the callback settings, meaning the global exposed IP and port, into the INI file
		/// when the tab is dirty. It returns 0 when there was nothing to do or the save went
		/// through, and -1 on failure. On failure it sets DialogResult to None, so a modal dialog
		/// closed by an OK button stays open.
		/// </summary>
		private int UpdateCallBackSettingsTabData()
		{
			bool flag = false;
			try
			{
				if (m_bDirtyCallBackSettings)
				{
					try
					{
						// The flag is cleared before the work starts. The general catch below sets
						// it back to true, so a failed save stays pending for the next Apply.
						m_bDirtyCallBackSettings = false;
						// objWSStateinfo is refreshed only when oCellularSettings is null, for
						// example after TestProxyConnection cleared it. Otherwise the existing
						// objWSStateinfo is used as it is.
						if (oCellularSettings == null)
						{
							oCellularSettings = CellularSettings.GetInstance();
							objWSStateinfo = oCellularSettings.CellularDetails;
						}
						// A blank port skips the range check and is still compared and written
						// below. A value such as 70000 fails CUtility.IsNumberWithinRange(…, 0,
						// 65535), and the exception it raises is caught by the inner handlers, not
						// by the outer catch.
						if (this.txtCBSGlobalExposedAddressPort.Text.Trim() != string.Empty)
						{
							if (!CUtility.IsNumberWithinRange(this.txtCBSGlobalExposedAddressPort.Text, 0, 65535))
							{
								throw new RAMVGeneralException(m_oResourceManger.GetResourceString(ResourceIDs.INVALID_PORT_NUMBER,
																				  ResourceIDs.INVALID_PORT_NUMBER_MESSAGE));
							}
						}
						// Nothing is written unless the INI file exists. A missing file shows a
						// message and still returns 0.
						if (System.IO.File.Exists(objWSStateinfo.INIFilePath))
						{
							// Each value is written only when it differs from the one in
							// objWSStateinfo, and it is written encrypted with m_oEncryption. flag
							// collects whether either write happened.
							if (objWSStateinfo.GlobalIP != this.txtCBSGlobalExposedIP.Text.Trim())
							{
								objWSStateinfo.WriteSettingsIntoINI(RAMVApplication.getInstance().SECTION_CBS, RAMVApplication.getInstance().GLOB_IP_KEY, m_oEncryption.EncryptString(this.txtCBSGlobalExposedIP.Text.Trim()));
								flag = true;
							}
							if (objWSStateinfo.GlobalPort != this.txtCBSGlobalExposedAddressPort.Text.Trim())
							{
								objWSStateinfo.WriteSettingsIntoINI(RAMVApplication.getInstance().SECTION_CBS, RAMVApplication.getInstance().GLOB_PORT_KEY, m_oEncryption.EncryptString(this.txtCBSGlobalExposedAddressPort.Text.Trim()));
								flag = true;
							}
							// A single activity entry is logged for the user, whether one value
							// changed or both did.
							if (flag)
							{
								CActivityTypeSettings.GetInstance().WriteToActivity(RAMV.ConfigurationSettings.eActivityTypesID.CALLBACK_SETTING_UPDATED, LoggedUser, m_oResourceManger.GetResourceString(ResourceIDs.CALLBACK_SETTINGS, ResourceIDs.DEFAULT_CALLBACK_SETTINGS));
							}
						}
						else
						{
							CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceIDs.REREAD_FROM_MODEM_CELLULAR_CONFIGURATION, ResourceIDs.VALUE_NOT_EXIST_IN_DATABASE),
														m_oResourceManger.GetResourceString(ResourceIDs.CONFIGURATION_DIALOG_CUSTOM_SETTING_TAB,
														ResourceIDs.DEFAULT_CUSTOM_SETTING_TAB), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
					catch (FormatException)
					{
						CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceIDs.ONLY_DIGIT_ALLOWED,
													  ResourceIDs.ONLY_DIGIT_ALLOWED_MESSAGE), m_oResourceManger.GetResourceString(ResourceIDs.CONFIGURATION_DIALOG_CUSTOM_SETTING_TAB,
											 ResourceIDs.DEFAULT_CUSTOM_SETTING_TAB), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					
						// A non-digit entry gives the digits-only message and -1, and it does not
						// move focus or switch tabs.
						this.DialogResult = DialogResult.None;
						return -1;
					}
					catch (Exception ex)
					{
						// When bValidationFailed is set, the message and the tab switch are
						// skipped, though the method still returns -1. Otherwise the user is taken
						// to the callback settings tab with the port box focused.
						if (!bValidationFailed)
						{
							this.tbMasterConfig.SelectedTab = this.tbpWorkStationSpecific;
							this.tbWorkStationSpecific.SelectedTab = this.tbpCallbackSettings;
							txtCBSGlobalExposedAddressPort.Focus();
							CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(ResourceIDs.CONFIGURATION_DIALOG_CUSTOM_SETTING_TAB,
												 ResourceIDs.DEFAULT_CUSTOM_SETTING_TAB), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						m_bDirtyCallBackSettings = true;
						this.DialogResult = DialogResult.None;
						return -1;
					}
				}
			}
			catch (RAMVGeneralException ex)
			{
				RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(ex);
				this.DialogResult = DialogResult.None;
				return -1;
			}
			return 0;
		}
        /// <summary>
        /// Each of the handlers below marks one section dirty and enables Apply. The Apply logic
        /// decides what to save by reading those flags.
        /// </summary>
        private void OnCBSTextChange(object sender, System.EventArgs e)
        {
            this.m_bDirtyCBS = true;
            this.btnApply.Enabled = true;
        }
        private void OnCallBackSettingsTextChange(object sender, System.EventArgs e)
        {
            this.m_bDirtyCallBackSettings = true;
            this.btnApply.Enabled = true;
        }
        /// <summary>
        /// Dealer info edits also check rbToInstaller, the same as the logo buttons do.
        /// </summary>
        private void OnDealerInfoTextChange(object sender, System.EventArgs e)
        {
            this.m_bDirtyDealerInfo = true;
            this.btnApply.Enabled = true;
			this.rbToInstaller.Checked = true;
        }
        private void OnWebProxyConfigChange(object sender, System.EventArgs e)
        {
            this.m_bDirtyWebProxy = true;
            this.btnApply.Enabled = true;
        }
        private void OnOperatorProxyConfigChange(object sender, System.EventArgs e)
        {
            this.m_bDirtyOperatorProxy = true;
            this.btnApply.Enabled = true;
        }

		/// <summary>
		/// Maps a cloud connection status to a localized message, using the unknown-error text for
		/// any status not listed. Several statuses share a message: TIMEOUT, PROXY_TIMEOUT and
		/// PROXY_CONNECT_FAILURE all give the timeout text, and both certificate failures give the
		/// invalid-certificate text.
		/// </summary>
		string GetCBSConnectionError(RPSCloud.CloudRestfulService.CloudConnectionStatus cBSConnection)
		{
			string retText = m_oResourceManger.GetResourceString(ResourceIDs.UNKNOWN_CONNECT_ERROR, ResourceIDs.SERVER_CONNECT_FAIL);
			switch (cBSConnection)
			{
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.DNS_FAILURE:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.DNS_ERROR, ResourceIDs.DNS_ERROR_MESSAGE);
					break;
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.NETWORK_ERROR:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.NETWORK_ERROR, ResourceIDs.NETWORK_ERROR_MESSAGE);
					break;
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.SERVER_ERROR:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.SERVER_PING_ERROR, ResourceIDs.SERVER_ERROR_MESSAGE_NEW);
					break;
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.NETWORK_DISCONNECT:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.NETWORK_DISCONNECTED, ResourceIDs.DEVICE_CONNECTION_DISCONNECTED);
					break;
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.OTHERS:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.SERVER_PING_ERROR, ResourceIDs.SERVER_ERROR_MESSAGE);
					break;
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.PROXY_CONNECT_FAILURE:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.PING_TIMEOUT_ERROR, ResourceIDs.SERVER_TIMEOUT_ERROR_MESSAGE);
					break;
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.CONNECT_FAILURE:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.PING_TIMEOUT_ERROR, ResourceIDs.CONNECTIVITY_FAILURE_MESSAGE);
					break;
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.WEB_PROXY_AUTHENTICATION_FAILURE:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.PROXY_AUTH_FAILED, ResourceIDs.PROXY_AUTH_FAILED_MESSAGE);
					break;
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.NON_PROXY:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.SERVER_PING_ERROR, ResourceIDs.SERVER_ERROR_MESSAGE);
					break;
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.TIMEOUT:
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.PROXY_TIMEOUT:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.PING_TIMEOUT_ERROR, ResourceIDs.SERVER_TIMEOUT_ERROR_MESSAGE);
					break;
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.OPERATION_CANCELLED:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.OPERATION_CANCELLED, ResourceIDs.OPERATION_CANCELLED_MESSAGE);
					break;
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.FAILED_INVALID_CERTIFICATE:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.INVALID_CERT, ResourceIDs.INVALID_CERT_MESSAGE);
					break;
				case RPSCloud.CloudRestfulService.CloudConnectionStatus.FAILED_CERT_CHAIN_VERIFICATION:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.INVALID_CERT, ResourceIDs.INVALID_CERT_MESSAGE);
					break;
			}
			return retText;
		}
		/// <summary>
		/// Maps a proxy test status to a localized message. OTHERS and any unlisted value give the
		/// unknown-error text.
		/// </summary>
		string GetProxyConnectionError(RPSCloud.WebProxyTest.ProxyConnectionStatus cBSConnection)
		{
			string retText = m_oResourceManger.GetResourceString(ResourceIDs.UNKNOWN_CONNECT_ERROR, ResourceIDs.SERVER_CONNECT_FAIL);
			switch (cBSConnection)
			{
				case RPSCloud.WebProxyTest.ProxyConnectionStatus.NETWORK_DISCONNECT:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.NETWORK_ERROR, ResourceIDs.PROXY_CONNECTION_ERROR);
					break;
				case RPSCloud.WebProxyTest.ProxyConnectionStatus.FAILED_CREDENTIAL_MISSING:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.NETWORK_DISCONNECTED, ResourceIDs.CREDENTIAL_MISSING_FAIL);
					break;
				case RPSCloud.WebProxyTest.ProxyConnectionStatus.FAILED_SERVERREPLY_EXPIRIED:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.PROXY_VALIDATION_FAIL, ResourceIDs.PROXY_VALIDATION_FAIL_MESSAGE);
					break;
				case RPSCloud.WebProxyTest.ProxyConnectionStatus.FAILED_PROXY_AUTHENTICATION:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.PROXY_AUTH_FAILED, ResourceIDs.PROXY_CONNECTION_FAIL);
					break;
				case RPSCloud.WebProxyTest.ProxyConnectionStatus.Success:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.PING_TIMEOUT_ERROR, ResourceIDs.CONNECTIVITY_FAILURE_MESSAGE);
					break;
				case RPSCloud.WebProxyTest.ProxyConnectionStatus.OTHERS:
					retText = m_oResourceManger.GetResourceString(ResourceIDs.UNKNOWN_CONNECT_ERROR, ResourceIDs.SERVER_CONNECT_FAIL);
					break;
			}
			return retText;
		}

		private void dgFirmwareFiles_DoubleClick_1(object sender, EventArgs e)
		{

		}

		private void chkModembusyDisable_CheckedChanged_1(object sender, EventArgs e)
		{
			
		}
        /// <summary>
        /// Loads a user-chosen image into pbLogo, shrinks it when needed and stores its bytes in
        /// dealerLogoByteArray. Any failure, including a file that is not an image, shows the error
        /// in a message box. Because Image.FromFile runs before the dirty flags are set, a file
        /// that fails to load leaves the dialog's dirty state unchanged.
        /// </summary>
        private void btnChangeLogo_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog oFileOpenDialog = new OpenFileDialog();
                oFileOpenDialog.Filter = GetImageFilter();

                if (oFileOpenDialog.ShowDialog() == DialogResult.OK)
                {
                    pbLogo.Image = Image.FromFile(oFileOpenDialog.FileName);
                    this.m_bDirtyDealerInfo = true;
                    this.btnApply.Enabled = true;
                    this.rbToInstaller.Checked = true;
                    FileInfo logoInfo = new FileInfo(oFileOpenDialog.FileName);
                    long size = logoInfo.Length;
					if (pbLogo.Image != null)
					{
						// The image is resized when the file is larger than 15360 bytes or either
						// side is larger than the picture box. Example: a 20000-byte file that
						// fits the box is still resized, while a 10000-byte file that is 50 pixels
						// too wide is resized because of its width.
						if ((size > 15360)
							|| (pbLogo.Image.Height > pbLogo.Height) || (pbLogo.Image.Width > pbLogo.Width))
						{
							int newWidth = 0;
							int newHeight = 0;
							// calculateRatio returns the height first and the width second, and
							// ResizeImage takes them in the opposite order (width, height).
							calculateRatio(out newHeight, out newWidth);
							pbLogo.Image = ResizeImage(pbLogo.Image, newWidth, newHeight);
						}

						Bitmap bmpImageFromPanel = new Bitmap(pbLogo.Image);
						// The copy is converted to 16-bit RGB555 before it is encoded to bytes, so
						// the stored logo has that pixel format and not the one of the source
						// file.
						Bitmap newBmp = bmpImageFromPanel.Clone(new Rectangle(0, 0, bmpImageFromPanel.Width, bmpImageFromPanel.Height), System.Drawing.Imaging.PixelFormat.Format16bppRgb555);
						var imageConverter = new ImageConverter();
						byte[] logoByteArray = (byte[])imageConverter.ConvertTo(newBmp, typeof(byte[]));

						dealerLogoByteArray = logoByteArray;
					}
                }
            }
            catch (System.Exception ex)
            {
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(ResourceIDs.CONFIGURATION_DIALOG_CUSTOM_SETTING_TAB,
                                                ResourceIDs.DEFAULT_CUSTOM_SETTING_TAB), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
		/// <summary>
		/// Builds the filter string for the OpenFileDialog from the image encoders installed with
		/// GDI+. It puts one combined all-images entry first, then one entry per encoder, then an
		/// all-files entry last. All text and format strings come from SR.
		/// </summary>
		public string GetImageFilter()
		{
			StringBuilder allExtensionsBuilder = new StringBuilder();
			string delimiter = SR.GetNothing();
			ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
			Dictionary<string, string> namedFilters = new Dictionary<string, string>();

			foreach (var encoder in encoders)
			{
				// delimiter starts as SR.GetNothing and is set to SR.GetSemiColon after the first
				// encoder, so the separator goes only between extensions.
				allExtensionsBuilder.Append(delimiter);
				allExtensionsBuilder.Append(encoder.FilenameExtension);
				delimiter = SR.GetSemiColon();
				// Dictionary.Add throws ArgumentException if two encoders produce the same
				// formatted key. The exception would reach the caller's catch.
				namedFilters.Add(string.Format(SR.GetImageFileFormats(), encoder.FormatDescription, encoder.FilenameExtension),
					encoder.FilenameExtension);
			}

			var images = new StringBuilder();
			// With no encoders at all, the combined entry is left out and only the all-files entry
			// remains.
			if (allExtensionsBuilder.Length > 0)
			{
				images.AppendFormat(SR.GetAllImageFileFilter(), SR.GetAllImageFile(),
					allExtensionsBuilder.ToString());
			}

			namedFilters.Add(SR.GetAllFileFilter(), SR.GetAllFileFilterDescription());

			foreach (var pair in namedFilters)
			{
				images.AppendFormat(SR.GetFilterFormat(), pair.Key, pair.Value);
			}

			return images.ToString();
		}

        /// <summary>
        /// Clears the shown logo and its stored bytes together and resets image_Size. The change is
        /// marked dirty so that Apply saves the removal.
        /// </summary>
        private void btnClearLogo_Click(object sender, EventArgs e)
        {
            pbLogo.Image = null;
            this.m_bDirtyDealerInfo = true;
            this.btnApply.Enabled = true;
            this.rbToInstaller.Checked = true;
			image_Size = 0;
			dealerLogoByteArray = null;
        }
	}
}
