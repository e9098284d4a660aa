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
	}
}
