/*
 * Handles the main list dialog's create-new flow, showing and hiding the window, the exit prompt
 * and teardown, plus helpers that map grid rows to key values. New runs the data-entry dialog and
 * adds a record through the current list. It may then open a panel when the account assistant has
 * left a configuration id. Three methods publish credential-handler strings into named
 * memory-mapped files; these are held in fields that the closing handler disposes. HideMainApp,
 * when showing the window again, reloads the current row's account details and then either reloads
 * the list or queues the cloud status timer check. SelectedKey and SelectedKeys read and set grid
 * selection through the current list's key column.
 */
using Ixdalin.AccountAssistant;
using Ixdalin.AccountAssistant.Interfaces;
using Ixdalin.AccountAssistant.Model;
using Ixdalin.CertMakerComponent.Api;
using Ixdalin.CertMakerComponent.Api.Enums;
using Ixdalin.CertMakerComponent.Api.Exceptions;
using Ixdalin.CertMakerComponent.Api.Interface;
using Ixdalin.CertMakerComponent.CustomControl;
using Ixdalin.CertMakerComponent.CustomControl.ControlView;
using Ixdalin.CertMakerComponent.Interfaces;
using Ixdalin.PanelConfig.Interfaces;
using Ixdalin.RpsSystemData.Interfaces;
using CefSharp;
using Microsoft.IdentityModel.JsonWebTokens;
using Newtonsoft.Json;
using RAMV.Archive;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.GlobalSettings;
using RAMV.GlobalSwitches;
using RAMV.RAMVControls;
using RAMV.UTIL;
using RamVTypeLib;
using ReportEngine.Common;
using RPSCellular;
using RalsaRa;
using RalsaRa.TLMService;
using RPSStandards;
using RPSStandards.Enums;
using Rsi.DatFile;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IdentityModel.OidcClient;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace RAMV
{
	public partial class CCruxDialog : Form
	{
		/// <summary>
		/// The key that ends up in text selects the matching row after the dialog is destroyed.
		/// dVold keeps the grid's data view from before the dialog ran.
		/// </summary>
		private void New()
		{
			Globals.SetNavigateToConnectRegistory(false);
			dVold = (DataView)dgList.DataSource;
			// text starts empty, so SelectRowByValue gets an empty value when nothing was added
			// and no assistant id is present.
			string text = CUtil.GetInstance().StringStaticDataValueList.EmptyString;
			m_bIsNew = true;
			m_bIsNewTemplate = true;
			CreateViewObject(CUtil.GetInstance().AppDialogStringList.NewDialogName);
			m_oDataView.AllowDataEdit = true;
			m_oDataView.DisplayDialog();
			// A record is added only when the dialog reports changed data; text then holds what
			// oCurrentList.New returns.
			if (IsDataChanged())
			{
				text = oCurrentList.New(m_oDataView.Data);
				RefreshList();
			}
			// An account-assistant configuration id overrides text. It is set back to null so the
			// same id is consumed only once.
			if (Globals.IsAccountAssistantOpen && Globals.AccountAssistantConfigurationId.HasValue)
			{
				RefreshList();
				text = Globals.AccountAssistantConfigurationId.ToString();
				Globals.AccountAssistantConfigurationId = null;
				if (Globals.ActionOnAccountAssistantExit == ExitActions.OpenSelectedPanel)
				{
					Open(text, CUtil.GetInstance().StringStaticDataValueList.EmptyString);
				}
				else if (Globals.ActionOnAccountAssistantExit == ExitActions.OpenSelectedPanelFromSearch)
				{
					// This exit action differs from OpenSelectedPanel only by setting the navigate
					// flag to true before Open; New clears that flag to false at its start.
					Globals.SetNavigateToConnectRegistory(true);
					Open(text, CUtil.GetInstance().StringStaticDataValueList.EmptyString);
				}
			}
			// The dialog is destroyed after any Open call, so m_oDataView stays alive while Open
			// runs.
			m_oDataView.DestroyDialog();
			SelectRowByValue(text.ToString());
			UpdateRAPBuilderStatus();
			UpdateAccountAssistantMenuItemStatus();
		}

		public void ReloadPanelData()
		{
			if (m_eLists == Lists.PanelAccountList)
			{
				RefreshList();
			}
		}

		/// <summary>
		/// Encodes the client id as ASCII and writes it at byte offset 54 of a named 1,048,576-byte
		/// map, which is created once and reused across calls. For example, a 20-character id fills
		/// offsets 54 to 73. An empty id disposes the map and nulls the field, so a later non-empty
		/// id creates the map again. Exceptions are logged, not rethrown.
		/// </summary>
		public void CreateMemoryMappedFileForClientId()
		{
			try
			{
				if (CredentialServiceHandler.dynamic_client_id != CUtil.GetInstance().StringStaticDataValueList.EmptyString)
				{
					byte[] bytes = Encoding.ASCII.GetBytes(CredentialServiceHandler.dynamic_client_id);
					if (mmf_clientId == null)
					{
						mmf_clientId = MemoryMappedFile.CreateOrOpen(CUtil.GetInstance().StringStaticDataValueList.MemoryMappedClientId, 1048576L);
					}
					using (MemoryMappedViewAccessor memoryMappedViewAccessor = mmf_clientId.CreateViewAccessor())
					{
						memoryMappedViewAccessor.WriteArray(54L, bytes, 0, bytes.Length);
					}
				}
				else if (mmf_clientId != null)
				{
					mmf_clientId.Dispose();
					mmf_clientId = null;
				}
			}
			catch (Exception ex)
			{
				CLogFileManager.GetInstance().WriteExceptionLog(ex, CUtil.GetInstance().StringStaticDataValueList.CCruxDialogName, CUtil.GetInstance().StringStaticDataValueList.CallingMethodShared);
			}
		}

		/// <summary>
		/// Same pattern as CreateMemoryMappedFileForClientId, but with the client secret, its own
		/// map name and field, and its own log tag.
		/// </summary>
		public void CreateMemoryMappedFileForClientSecret()
		{
			try
			{
				if (CredentialServiceHandler.dynamic_client_secret != CUtil.GetInstance().StringStaticDataValueList.EmptyString)
				{
					byte[] bytes = Encoding.ASCII.GetBytes(CredentialServiceHandler.dynamic_client_secret);
					if (mmf_clientSecret == null)
					{
						mmf_clientSecret = MemoryMappedFile.CreateOrOpen(CUtil.GetInstance().StringStaticDataValueList.MemoryMappedClientSecret, 1048576L);
					}
					using (MemoryMappedViewAccessor memoryMappedViewAccessor = mmf_clientSecret.CreateViewAccessor())
					{
						memoryMappedViewAccessor.WriteArray(54L, bytes, 0, bytes.Length);
					}
				}
				else if (mmf_clientSecret != null)
				{
					mmf_clientSecret.Dispose();
					mmf_clientSecret = null;
				}
			}
			catch (Exception ex)
			{
				CLogFileManager.GetInstance().WriteExceptionLog(ex, CUtil.GetInstance().StringStaticDataValueList.CCruxDialogName, CUtil.GetInstance().StringStaticDataValueList.CallingMethodSecret);
			}
		}

		/// <summary>
		/// Same pattern for the URL value, kept in mmf_azureurl.
		/// </summary>
		public void CreateMemoryMappedFileForAzureUrl()
		{
			try
			{
				if (CredentialServiceHandler.dynamic_azure_url != CUtil.GetInstance().StringStaticDataValueList.EmptyString)
				{
					byte[] bytes = Encoding.ASCII.GetBytes(CredentialServiceHandler.dynamic_azure_url);
					if (mmf_azureurl == null)
					{
						mmf_azureurl = MemoryMappedFile.CreateOrOpen(CUtil.GetInstance().StringStaticDataValueList.MemoryMappedAzureUrl, 1048576L);
					}
					using (MemoryMappedViewAccessor memoryMappedViewAccessor = mmf_azureurl.CreateViewAccessor())
					{
						memoryMappedViewAccessor.WriteArray(54L, bytes, 0, bytes.Length);
					}
				}
				else if (mmf_azureurl != null)
				{
					mmf_azureurl.Dispose();
					mmf_azureurl = null;
				}
			}
			catch (Exception ex)
			{
				CLogFileManager.GetInstance().WriteExceptionLog(ex, CUtil.GetInstance().StringStaticDataValueList.CCruxDialogName, CUtil.GetInstance().StringStaticDataValueList.CallingMethodAzureUrl);
			}
		}

		/// <summary>
		/// Passing true only hides the window. Passing false minimizes the window, makes it
		/// visible, then restores the state captured on entry, releases the panel lock and
		/// refreshes the current grid row from the database.
		/// </summary>
		public void HideMainApp(bool bHide)
		{
			FormWindowState windowState = base.WindowState;
			if (!bHide)
			{
				base.WindowState = FormWindowState.Minimized;
			}
			base.Visible = !bHide;
			if (!bHide)
			{
				base.WindowState = windowState;
				m_oLock_UnLock.ReleasePanel();
				dgList.m_bDirty = true;
				// The row comes from the binding context's current position, the same row whose
				// key SelectedKey returns.
				DataRow row = ((DataRowView)dgList.BindingContext[dgList.DataSource, dgList.DataMember].Current).Row;
				try
				{
					// A Flags value of 83 reads the panel record from the template type; any other
					// value reads it from the panels type. Both branches write AccountID into the
					// Account column.
					if (row[CUtil.GetInstance().StringStaticDataValueList.Flags].ToString() == 83.ToString())
					{
						CPnlAcctsData cPnlAcctsData = (CPnlAcctsData)CDatabaseManager.GetInstance().GetRecord(DataType.AccountsPanelsTemplateType, SelectedKey);
						row[CUtil.GetInstance().StringStaticDataValueList.Account] = cPnlAcctsData.AccountID;
					}
					else
					{
						CPnlAcctsData cPnlAcctsData2 = (CPnlAcctsData)CDatabaseManager.GetInstance().GetRecord(DataType.AccountsPanelsType, SelectedKey);
						row[CUtil.GetInstance().StringStaticDataValueList.Account] = cPnlAcctsData2.AccountID;
					}
					CAccountData cAccountData = (CAccountData)CDatabaseManager.GetInstance().GetRecord(DataType.AccountType, SelectedKey);
					row[CUtil.GetInstance().StringStaticDataValueList.Revision] = cAccountData.RomRevision;
					// A year of 1899 is shown as an empty string in the display columns. The raw
					// DateTime values are still stored in LastCommunication and LastRecieve.
					if (cAccountData.LastCommunication.Year == 1899)
					{
						row[CUtil.GetInstance().StringStaticDataValueList.Modified] = CUtil.GetInstance().StringStaticDataValueList.EmptyString;
					}
					else
					{
						row[CUtil.GetInstance().StringStaticDataValueList.Modified] = cAccountData.LastCommunication.ToString();
					}
					if (cAccountData.LastRecieve.Year == 1899)
					{
						row[CUtil.GetInstance().StringStaticDataValueList.LastReceived] = CUtil.GetInstance().StringStaticDataValueList.EmptyString;
					}
					else
					{
						row[CUtil.GetInstance().StringStaticDataValueList.LastReceived] = cAccountData.LastRecieve.ToString();
					}
					row[CUtil.GetInstance().StringStaticDataValueList.LastCommunication] = cAccountData.LastCommunication;
					row[CUtil.GetInstance().StringStaticDataValueList.LastRecieve] = cAccountData.LastRecieve;
					// ShowLatestRev is set when the parsed revision is below 1.99 for panel type
					// 83, or below 3.2 for other types. For example, "1.98" or "3.1" sets it,
					// while "1.99" or "3.2" does not. An unparsable revision leaves result null
					// and the column untouched.
					Version.TryParse(cAccountData.RomRevision, out Version result);
					if (cAccountData.PanelType == 83 && result != null && (result.Major < 1 || (result.Major <= 1 && result.Minor < 99)))
					{
						row[CUtil.GetInstance().StringStaticDataValueList.ShowLatestRev] = CUtil.GetInstance().AppStringList.ShowLatestRevVisible;
					}
					else if (cAccountData.PanelType != 83 && result != null && (result.Major < 3 || (result.Major <= 3 && result.Minor < 2)))
					{
						row[CUtil.GetInstance().StringStaticDataValueList.ShowLatestRev] = CUtil.GetInstance().AppStringList.ShowLatestRevVisible;
					}
					// With RefreshPanelData set, the whole list is reloaded synchronously through
					// Invoke. Otherwise the cloud timer check is queued with BeginInvoke and runs
					// after this method returns.
					if (RefreshPanelData)
					{
						Invoke((MethodInvoker)delegate
						{
							ReloadPanelData();
						});
					}
					else
					{
						BeginInvoke((MethodInvoker)delegate
						{
							if (m_eLists == Lists.PanelAccountList && dgList.DataSource != null && ((DataView)dgList.DataSource).Table.Rows.Count > 0 && CheckForCloudCredentails() && CConfigurationDialog.CloudConnectionTest)
							{
								StartCloudStatusTimer();
							}
						});
					}
				}
				catch
				{
					// Any failure while refreshing the row skips the rest of the row update but
					// still queues the same cloud timer check. That check requires the panel
					// account list, a non-empty table, stored cloud credentials and the
					// CloudConnectionTest setting.
					BeginInvoke((MethodInvoker)delegate
					{
						if (m_eLists == Lists.PanelAccountList && CheckForCloudCredentails() && dgList.DataSource != null && ((DataView)dgList.DataSource).Table.Rows.Count > 0 && CConfigurationDialog.CloudConnectionTest)
						{
							StartCloudStatusTimer();
						}
					});
				}
			}
		}

		public void ViewHistory(string mPanelID, string sPanelName)
		{
			CUnitHistory cUnitHistory = new CUnitHistory();
			cUnitHistory.PanelID = mPanelID;
			cUnitHistory.PanelName = sPanelName;
			cUnitHistory.DisplayDialog();
			cUnitHistory.DestroyDialog();
		}

		/// <summary>
		/// The ref arguments are assigned only when the dialog returns OK. On any other result they
		/// keep the caller's values, and the caller must check the returned result.
		/// </summary>
		public DialogResult SelectPanel(int iPanelType, ref string sPanelID, ref string sPanelName, ref string sPifDatafile)
		{
			CSelectPanel cSelectPanel = new CSelectPanel();
			cSelectPanel.PanelType = iPanelType;
			cSelectPanel.DisplayDialog();
			if (cSelectPanel.DialogResult == DialogResult.OK)
			{
				sPanelID = cSelectPanel.PanelID;
				sPanelName = cSelectPanel.PanelName;
				sPifDatafile = cSelectPanel.PifDataFile;
			}
			return cSelectPanel.DialogResult;
		}

		private void CCrux_Resize(object oSender, EventArgs oEventArgs)
		{
			dgList.SetLastColumnMaxSize(bShowMap: false);
			// pnlLinks width is the form width less the widths of pnlLists, lblView and lblLinks.
			// tbLists leaves room for sbLinks plus 18 pixels, and sbLinks sits at tbLists' right
			// edge, 4 pixels below its top.
			pnlLinks.Size = new Size(Size.Width - pnlLists.Size.Width - lblView.Size.Width - lblLinks.Size.Width, pnlLists.Size.Height);
			tbLists.Size = new Size(pnlLinks.Size.Width - sbLinks.Width - 18, pnlLinks.Size.Height);
			sbLinks.Location = new Point(tbLists.Right, tbLists.Top + 4);
			HandleLinksBar();
			// The tenth toolbar item gets a left margin of the toolbar width minus 310, e.g. 690
			// for a 1000-pixel toolbar, which pushes it toward the right end.
			tbMain.Items[9].Margin = new Padding(tbMain.Width - 310, 4, 30, 4);
			tbMain.PerformLayout();
		}

		private void dgList_DoubleClick(object oSender, EventArgs oEventArgs)
		{
			OpenExpertPanelView = false;
			// Acts only when RowClicked is set; it then runs the list's default action and calls
			// Hide and RemoveAll on t.
			if (dgList.RowClicked)
			{
				PerformDefaultOperation();
				t.Hide(dgList);
				t.RemoveAll();
			}
		}

		/// <summary>
		/// Account lists open the selected item; history, operator, activity and time-window lists
		/// view it. Any other list does nothing.
		/// </summary>
		private void PerformDefaultOperation()
		{
			switch (m_eLists)
			{
			case Lists.PanelAccountList:
			case Lists.TemplateAccountList:
				PerformToolBarClick(ToolBarItems.Open);
				break;
			case Lists.HistoryList:
			case Lists.OperatorList:
			case Lists.ActivityList:
			case Lists.TimeWindowList:
				PerformToolBarClick(ToolBarItems.View);
				break;
			}
		}

		private void CCruxDialog_Closing(object oSender, CancelEventArgs oCancelEventArgs)
		{
			// When m_bLoginStatus is false, the form closes with no prompt and no cleanup.
			if (!m_bLoginStatus)
			{
				return;
			}
			// Answering No cancels the close. Answering Yes stops the cloud timer and worker,
			// hides the form, pumps messages, and saves settings and filters. It then runs CleanUp
			// and disposes the three memory-mapped files, ignoring any errors from the disposal.
			if (CMessageBox.Show(m_oResourceManger.GetResourceString(CUtil.GetInstance().StringStaticDataValueList.IDC_EXIT_CRUX, CUtil.GetInstance().StringStaticDataValueList.IDC_EXIT_CRUX_DEFAULT), m_oResourceManger.GetResourceString(CUtil.GetInstance().StringStaticDataValueList.IDC_EXIT_CAPTION, CUtil.GetInstance().StringStaticDataValueList.IDC_EXIT_CAPTION_DEFAULT), MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				tmrCloudStatus.Enabled = false;
				if (bgworkerCloud != null)
				{
					bgworkerCloud.CancelAsync();
				}
				Hide();
				Application.DoEvents();
				SaveScreenSettings(m_eLists);
				SerializeFilterData();
				CleanUp();
				try
				{
					if (mmf_azureurl != null)
					{
						mmf_azureurl.Dispose();
						mmf_azureurl = null;
					}
					if (mmf_clientId != null)
					{
						mmf_clientId.Dispose();
						mmf_clientId = null;
					}
					if (mmf_clientSecret != null)
					{
						mmf_clientSecret.Dispose();
						mmf_clientSecret = null;
					}
				}
				catch
				{
				}
			}
			else
			{
				oCancelEventArgs.Cancel = true;
			}
		}

		/// <summary>
		/// Terminates and drops both legacy objects and clears the lock helper's reference before
		/// forcing a collection. It then writes one activity entry whose message depends on
		/// m_bUnauthorizedLogin. If any step throws, the fallback only nulls oViperLegacy and the
		/// reporter fields, so the activity entry may be skipped.
		/// </summary>
		public void CleanUp()
		{
			try
			{
				if (oViperLegacy != null)
				{
					oViperLegacy.Terminate();
					oViperLegacy = null;
				}
				if (m_oLock_UnLock != null)
				{
					m_oLock_UnLock.ViperLegacyObject = null;
				}
				if (oNetViperLegacy != null)
				{
					oNetViperLegacy.Terminate();
					oNetViperLegacy = null;
				}
				GC.Collect();
				if (m_bUnauthorizedLogin)
				{
					CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.AttemptsActivityTypeID, m_oResourceManger.GetResourceString(CUtil.GetInstance().StringStaticDataValueList.IDS_AUTOMATIC_LOGOUT, CUtil.GetInstance().StringStaticDataValueList.IDS_AUTOMATIC_LOGOUT_DEFAULT), m_oResourceManger.GetResourceString(CUtil.GetInstance().StringStaticDataValueList.IDS_UNAUTHORIZED_AUTOMATIC_LOGIN_LOG_MESSAGE, CUtil.GetInstance().StringStaticDataValueList.IDS_UNAUTHORIZED_AUTOMATIC_LOGIN_LOG_MESSAGE_DEFAULT));
				}
				else
				{
					CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.AttemptsActivityTypeID, m_oResourceManger.GetResourceString(CUtil.GetInstance().StringStaticDataValueList.IDS_AUTOMATIC_LOGOUT, CUtil.GetInstance().StringStaticDataValueList.IDS_AUTOMATIC_LOGOUT_DEFAULT), m_oResourceManger.GetResourceString(CUtil.GetInstance().StringStaticDataValueList.IDS_AUTOMATIC_LOGIN_LOG_MESSAGE, CUtil.GetInstance().StringStaticDataValueList.IDS_AUTOMATIC_LOGIN_LOG_MESSAGE_DEFAULT));
				}
				m_oReporter = null;
				m_oReporterNet = null;
			}
			catch
			{
				try
				{
					oViperLegacy = null;
					m_oReporter = null;
					m_oReporterNet = null;
				}
				catch
				{
				}
			}
		}

		private string SelectedKey
		{
			// Returns the current list's key column of the binding context's current row,
			// converted to a string.
			get
			{
				return ((DataRowView)dgList.BindingContext[dgList.DataSource, dgList.DataMember].Current).Row[oCurrentList.KeyName].ToString();
			}
			// Each row's key is cast to string and compared with the value. A match becomes
			// CurrentRowIndex, and every non-matching row is unselected. With duplicates the last
			// match wins; with no match CurrentRowIndex keeps its old value, and that row is
			// selected.
			set
			{
				DataView obj = (DataView)dgList.DataSource;
				DataTable table = obj.Table;
				DataRow val = null;
				string keyName = oCurrentList.KeyName;
				for (int i = 0; i < obj.Count; i++)
				{
					val = obj[i].Row;
					if (value == (string)val[keyName])
					{
						dgList.CurrentRowIndex = i;
					}
					else
					{
						dgList.UnSelect(i);
					}
				}
				dgList.Select(dgList.CurrentRowIndex);
			}
		}

		/// <summary>
		/// DeleteItems.All returns every row's key in view order. Any other value returns only the
		/// rows the grid reports as selected, also in view order. An empty view gives an empty
		/// list.
		/// </summary>
		private ArrayList SelectedKeys(DeleteItems eDeleteItems)
		{
			ArrayList arrayList = new ArrayList();
			DataView obj = (DataView)dgList.DataSource;
			DataTable table = obj.Table;
			DataRow val = null;
			for (int i = 0; i < obj.Count; i++)
			{
				val = obj[i].Row;
				if (eDeleteItems == DeleteItems.All)
				{
					arrayList.Add(val[oCurrentList.KeyName].ToString());
				}
				else if (dgList.IsSelected(i))
				{
					arrayList.Add(val[oCurrentList.KeyName].ToString());
				}
			}
			return arrayList;
		}
	}
}
