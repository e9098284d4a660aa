/*
 * Refreshes a panel row's connectivity column from a cloud bridge status, and runs the CIAM
 * sign-in that loads the operator's profile and SSH public key. CheckCloudStatus reads the product
 * ID from the grid's DataView row and queries the bridge on a pool thread. It then maps the
 * reported status to one of three connectivity values and ends the row edit. LoadCIAMLogin repeats
 * Azure initialization, polls a user service until the profile fields are filled, logs the
 * operator in, and polls the database until a public key is stored. The key lookup reads the email
 * and GUID held in static CIAMLogin fields, so the profile step must come first.
 */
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
			// Declared outside the try so the finally block can still end the row edit when a
			// later step throws.
			System.Data.DataView dv = null;
			try
			{
				// The grid's data source is cast to a DataView, so currentRow is a position in the
				// view's current order, not in the underlying table.
				dv = (System.Data.DataView)((System.Windows.Forms.DataGrid)this.dgList).DataSource;
				string panelProductId = dv[currentRow][CDefinitions.cPRODUCT_ID_COL].ToString();

				// A row with no product ID is left unchanged, though the finally block still ends
				// its edit.
				if (string.IsNullOrEmpty(panelProductId))
				{
					return;
				}

				var webBridgeHandler = new RalsaRa.WebBridgeServiceHandler();
				var cloudStatus = new RalsaRa.WebbridgeCloudStatus();

				// The ping and the status request run off the UI thread; if the ping fails,
				// cloudStatus keeps the freshly constructed object.
				await System.Threading.Tasks.Task.Run(async () =>
				{
					if (webBridgeHandler.PingWebbridgeService(CIAMLogin.CiamAccessToken))
					{
						cloudStatus = await webBridgeHandler.GetCloudStatus(panelProductId);
					}
				});

				// The reported status is upper-cased before it is compared with the handler's
				// constants.
				if (cloudStatus != null && !string.IsNullOrEmpty(cloudStatus.onlineStatus))
				{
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
						// Any other non-empty status, such as an unrecognised value, is shown as
						// disconnected.
						dv[currentRow][CDefinitions.cONNECTIVITY_COL] = CDefinitions.cREMOTE_ONLINEDISCONNECTED;
					}
				}
				else
				{
					// A null result or an empty status is also shown as disconnected.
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
					// Ending the edit commits the connectivity value written to the DataRowView.
					dv[currentRow].EndEdit();
				}
			}
		}

		public async Task<bool> LoadCIAMLogin()
		{
		    // The activity log callback is attached before Azure initialization so messages raised
		    // during sign-in reach this dialog.
		    CIAMInstance.SendActivityLogEntry = AddActivityLogEntry;
		    bool success = false;
		    m_bCiamResult = false;
		    try
		    {
		        ServicePointManager.SecurityProtocol = RpsController.RpsProtocol;
		        await Task.Run(async () =>
		        {
		            // The body runs at least once and repeats while m_bRefreshCiamLoginPage stays
		            // true.
		            do
		            {

		                CIAMInstance.InitializeAzureInstance();

		            } while (m_bRefreshCiamLoginPage);

		            if (CIAMInstance.AzureADAccessToken != null)
		            {
		                m_bCiamResult = true;
		                CIAMLogin.CIAMLoginProfileID = CIAMInstance.LoginProfileID;
		                await Task.Run(() =>
		                {
		                    // Polls until all four profile fields are non-empty. A response
		                    // without the submitted code waits ten seconds and retries, a null
		                    // response stops polling, and an exception is shown and the request
		                    // retried at once.
		                    while (string.IsNullOrEmpty(CIAMLogin.CIAMUserEmailAddress) || string.IsNullOrEmpty(CIAMLogin.CIAMPreferredFamilyName) || string.IsNullOrEmpty(CIAMLogin.CIAMPreferredUserName) || string.IsNullOrEmpty(CIAMLogin.CIAMPreferredFirstName))
		                    {
		                        try
		                        {
		                            var request = new HttpRequestMessage();
		                            request.RequestUri = new Uri(m_soscrucisburl100 + m_sUserClient);
		                            request.Method = HttpMethod.Get;
		                            request.Headers.Add("Authorization", "Bearer " + CIAMInstance.AzureADAccessToken);
		                            IAssistanceResponse oAssistanceResponse = null;
		                            bool Result = CIDamAuthenticationWebService.GetResponse(request, out oAssistanceResponse);
		                            if (oAssistanceResponse != null)
		                            {
		                                if (Result && oAssistanceResponse.ResponseCode == IAuthWebServiceMessageCodeCode.msg_account_assistant_request_submitted)
		                                {
		                                    CIAMUserResponseBody CiamProfiledetails = oAssistanceResponse.ResponseBody as CIAMUserResponseBody;
		                                    CIAMLogin.CIAMUserEmailAddress = CiamProfiledetails.CaimIdentities.Email;
		                                    CCruxDialog.m_CiamdeviceEmailid = CiamProfiledetails.CaimIdentities.Email;
		                                    CIAMLogin.CiamDeviceaccountId = CiamProfiledetails.CaimIdentities.AcctId;

		                                    // Empty preferred names fall back to the plain CIAM
		                                    // names, and the preferred user name is always the
		                                    // email.
		                                    CIAMLogin.CIAMPreferredFamilyName = string.IsNullOrEmpty(CiamProfiledetails.PreferredFamilyName) ? CIAMLogin.CIAMFamilyName : CiamProfiledetails.PreferredFamilyName;
		                                    CIAMLogin.CIAMPreferredUserName = CIAMLogin.CIAMUserEmailAddress;
		                                    CIAMLogin.CIAMPreferredFirstName = string.IsNullOrEmpty(CiamProfiledetails.PreferredFirstName) ? CIAMLogin.CIAMFirstName : CiamProfiledetails.PreferredFirstName;
		                                    break;
		                                }
		                                else
		                                {
		                                    Thread.Sleep(10000);
		                                }
		                            }
		                            else
		                            {
		                                break;
		                            }
		                        }
		                        catch (Exception oEx)
		                        {
		                            CErrorLog.GetInstance().ShowMessage(oEx);
		                        }
		                    }
		                });
		            }
		        });
		        // success becomes true here, so later exceptions other than cancellation are shown
		        // but do not reset it.
		        RegisterUUIACallBack();
		        success = true;
		        //OperatorSshKey
		        m_oUserProfileStatus = LoginAttempt(CIAMLogin.CaimGlobalGUID, CIAMLogin.CIAMUserEmailAddress, CIAMLogin.CIAMWebCenterCode, out m_sErrorMessage);
		        m_oLoginData = CDatabaseManager.GetInstance().GetDataTable(TableType.OperatorDetails);
		        // If the stored operator row has no SSH public key, a remote programmer user is
		        // added with a new GUID and the login is attempted again.
		        if (m_oLoginData.Rows.Count > 0)
		        {
		            if (m_oLoginData.Rows[0][Operator.OPERATORSSHPUBLICKEY].ToString().Length <= 0)
		            {
		                CDatabaseManager.GetInstance().AddRemoteProgrammerUser(CIAMLogin.CIAMUserEmailAddress, Guid.NewGuid().ToString(), CIAMLogin.CIAMWebCenterCode, CIAMLogin.EntitlementStartDate, CIAMLogin.EntitlementEndDate, CIAMLogin.CIAMPreferredFamilyName, CIAMLogin.CIAMPreferredFirstName, CIAMLogin.CaimGlobalGUID, CIAMLogin.LocalUserGUID);
		                m_oUserProfileStatus = LoginAttempt(CIAMLogin.CaimGlobalGUID, CIAMLogin.CIAMUserEmailAddress, CIAMLogin.CIAMWebCenterCode, out m_sErrorMessage);
		            }
		        }

		        //OperatorSshKey
		        m_sUsersshPublicKey = m_oLoginData.Rows[0][ConfigurationSettings.CSecuritySettings.COLUMN_OPERATORSSHPUBLICKEY].ToString();

		        // When the key is still empty, the operator information is reloaded once a second
		        // until the key column is non-empty.
		        if (m_sUsersshPublicKey.Length <= 0)
		        {
		            await Task.Run(() =>
		            {
		                do
		                {
		                    CDatabaseManager.GetInstance().GetOperatorInformation(CIAMLogin.CaimGlobalGUID, CIAMLogin.CIAMUserEmailAddress);
		                    m_oLoginData = CDatabaseManager.GetInstance().GetDataTable(TableType.OperatorDetails);
		                    m_sUsersshPublicKey = m_oLoginData.Rows[0][ConfigurationSettings.CSecuritySettings.COLUMN_OPERATORSSHPUBLICKEY].ToString();
		                    Thread.Sleep(1000);
		                } while (m_sUsersshPublicKey.Length <= 0);
		            });
		        }
		        CIAMLogin.OneSKKeyGen = m_sUsersshPublicKey;

		        // CreateUser runs only for a new user, after the key has been stored in CIAMLogin.
		        if (CIAMLogin.New_User)
		        {
		            CreateUser();
		        }
		        m_bIsCiamLoginSuccessful = true;
		    }
		    catch (OperationCanceledException)
		    {
		        // A cancelled sign-in returns false, while any other exception is shown and the
		        // method returns whatever success already held.
		        success = false;
		    }
		    catch (Exception oEx)
		    {
		        CErrorLog.GetInstance().ShowMessage(oEx);
		    }
		    return success;
		}

	}
}
