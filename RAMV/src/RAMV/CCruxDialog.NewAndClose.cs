/*
 * Runs the account list window's add, show-again, shutdown and selection logic. New shows a
 * data-entry dialog, saves any changes through the current list and reselects the resulting key.
 * It may also open the new entry once the assistant window exits. Three named memory-mapped files
 * publish cloud credential values to other processes. They are created, written or disposed to
 * match the credential handler's current values and released again when the window closes.
 * HideMainApp, the close handler and CleanUp drive restoring the window, refreshing the selected
 * row and tearing down the legacy objects. SelectedKey and SelectedKeys read and set the grid
 * selection through the current list's key column.
 */
using System;
using System.Collections;
using System.Data;
using System.IO.MemoryMappedFiles;
using System.IO.Ports;
using System.Reflection;
using System.ServiceProcess;
using System.Windows.Forms;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.RAMVControls;
using RAMV.UTIL;
using RpsTLB;
using ViperTLB;

namespace RAMV
{
	public partial class CCruxDialog : Form
	{
		private void New()
		{
			#region Variable for showing "Open" Button in Connection Dialog
			Globals.SetNavigateToConnectRegistory(false);
			#endregion

			// The current grid source is kept before the dialog runs, and obKey stays DBNull.Value
			// unless a record is saved or the assistant supplies an id.
			dVold = (DataView)dgList.DataSource;
			object obKey = DBNull.Value;
			m_bIsNew = true;
			m_bIsNewTemplate = true;
			CreateViewObject(StringConstants.ADD);

			m_oDataView.AllowDataEdit = true;
			m_oDataView.DisplayDialog();

			// The list is saved and refreshed only when the dialog reports edited data, so
			// cancelling leaves the list untouched.
			if (IsDataChanged())
			{
				obKey = oCurrentList.New(m_oDataView.Data);
				RefreshList();
			}

			#region To Open AA if status is valid after add
			// The assistant id takes over obKey and is cleared so it is handled once. The exit
			// action then decides whether Open also sets the registry navigation flag that was
			// reset at the start.
			if (Globals.IsAccountAssistantOpen && Globals.AccountAssistantConfigurationId != null)
			{
				RefreshList(); 
				obKey = Globals.AccountAssistantConfigurationId.ToString();
				Globals.AccountAssistantConfigurationId = null;
				if (Globals.ActionOnAccountAssistantExit == Bosch.AccountAssistant.Model.ExitActions.OpenConnectView)
				{
					Open(obKey, StringConstants.BLANK_STRING);
				}
				else if (Globals.ActionOnAccountAssistantExit == Bosch.AccountAssistant.Model.ExitActions.OpenRegistory)
				{
                    Globals.SetNavigateToConnectRegistory(true);
                    Open(obKey, StringConstants.BLANK_STRING);
                }
			}
			#endregion

			// The view dialog is destroyed only after the optional Open, and the row for obKey is
			// selected last so the refreshed list shows it.
			m_oDataView.DestroyDialog();
			SelectRowByValue(obKey.ToString());
			UpdateRAPBuilderStatus();
			UpdateAccountAssistantMenuItemStatus();
		}
		/// <summary>
		/// Reloads only when the panel account list is active; other lists are left as they are.
		/// </summary>
		public void ReloadPanelData()
		{
			if (m_eLists == Lists.PanelAccountList)
			{
				RefreshList();
			}
		}

		/// <summary>
		/// Creates ClientID memory mapped file.
		/// </summary>
		public void CreateMemoryMappedFileForClientId()
		{
			try
			{
				// A non-blank value is written and a blank one releases this process's handle, so
				// the named map follows the handler's current value.
				if (RalsaRa.CredentialServiceHandler.dynamic_client_id != BlankString)
				{
					// Encoding.ASCII turns any non-ASCII character into '?'.
					byte[] buffer = System.Text.Encoding.ASCII.GetBytes(RalsaRa.CredentialServiceHandler.dynamic_client_id);
					
					if (mmf_clientId is null)
					{
						// CreateOrOpen attaches to an existing map of the same name, which lets
						// other processes read it. A new map gets a capacity of 1,048,576 bytes.
						mmf_clientId = MemoryMappedFile.CreateOrOpen(MemoryMappedFileNameForClientId, 1048576L);
					}

					// Create an accessor to write the array of bytes to the file
					using (MemoryMappedViewAccessor accessor = mmf_clientId.CreateViewAccessor())
					{
						// Write the array of bytes to the file
						accessor.WriteArray(54, buffer, 0, buffer.Length);						
					}
				}
				else 
				{
					if (!(mmf_clientId is null))
					{
						mmf_clientId.Dispose();
						mmf_clientId = null;
					}					
				}
			}
			catch(Exception er)
			{
				// Failures are logged and not rethrown, so a map error does not stop the caller.
				RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(er, GetType().FullName, MethodBase.GetCurrentMethod().ToString());
			}
		}

		/// <summary>
		/// Creates ClientSecret memory mapped file.
		/// </summary>
		public void CreateMemoryMappedFileForClientSecret()
        {
			try
			{
                // Same steps as the client id map but for the secret, using its own field and map
                // name.
                if (RalsaRa.CredentialServiceHandler.dynamic_client_secret != BlankString)
				{
					byte[] buffer = System.Text.Encoding.ASCII.GetBytes(RalsaRa.CredentialServiceHandler.dynamic_client_secret);
					
                    if (mmf_clientSecret == null)
					{
                        mmf_clientSecret = MemoryMappedFile.CreateOrOpen(MemoryMappedFileNameForClientSecret, 1048576L);
					}

					// Create an accessor to write the array of bytes to the file
					using (MemoryMappedViewAccessor accessor = mmf_clientSecret.CreateViewAccessor())
					{
						// Write the array of bytes to the file
						accessor.WriteArray(54, buffer, 0, buffer.Length);
					}
				}
				else
				{
					if (!(mmf_clientSecret is null))
						{
						mmf_clientSecret.Dispose();
						mmf_clientSecret = null;
					}					
				}
			}
			catch(Exception er)
			{
				RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(er, GetType().FullName, MethodBase.GetCurrentMethod().ToString());
			}
		}

		/// <summary>
		/// Creates AzureUrl memory mapped file.
		/// </summary>
		public void CreateMemoryMappedFileForAzureUrl()
		{
			try
			{
				// Same steps again for the URL value and its own named map.
				if (!(RalsaRa.CredentialServiceHandler.dynamic_azure_url == BlankString))
				{
					byte[] buffer = System.Text.Encoding.ASCII.GetBytes(RalsaRa.CredentialServiceHandler.dynamic_azure_url);
					
					if (mmf_azureurl is null)
					{
						mmf_azureurl = MemoryMappedFile.CreateOrOpen(
							MemoryMappedFileNameForAzureUrl, 1048576L);
					}

					// Create an accessor to write the array of bytes to the file
					using (MemoryMappedViewAccessor accessor = mmf_azureurl.CreateViewAccessor())
					{
						// Write the array of bytes to the file
						accessor.WriteArray(54, buffer, 0, buffer.Length);						
					}
				}
				else
				{
					if (!(mmf_azureurl is null))
					{
						mmf_azureurl.Dispose();
						mmf_azureurl = null;
					}					
				}
			}
			catch(Exception er)
			{
				RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(er, GetType().FullName, MethodBase.GetCurrentMethod().ToString());
			}
		}


		/// <summary>
		/// Hide/Show Main application.
		/// </summary>
		/// <param name="bHide">TRUE/FALSE</param>
		public void HideMainApp(bool bHide)
		{
			// The state is saved first because the window is minimized before it becomes visible
			// and then put back to this state.
			FormWindowState oState = this.WindowState;

			if (!bHide)
			{
				this.WindowState = FormWindowState.Minimized;
			}
 
			this.Visible = !bHide;

			if (!bHide)
			{
				this.WindowState = oState;
				// On showing, the panel lock is released and the grid is marked dirty. The
				// selected row is then refreshed from the panel and account records for
				// SelectedKey.
				m_oLock_UnLock.ReleasePanel();
				dgList.m_bDirty = true;

				DataRow oRow = ((DataRowView)dgList.BindingContext[dgList.DataSource,dgList.DataMember].Current).Row;
				// Any failure while refreshing the row jumps to the catch, which still tries to
				// start the cloud status timer.
				try
				{
					if (oRow[StringConstants.DATAGRID_SERVER_LADDERTYPE].ToString() == "S")
					{
						CPnlAcctsData oPanelData = (CPnlAcctsData)CDatabaseManager.GetInstance().GetRecord(DataType.PnlActs, this.SelectedKey); 
						oRow[StringConstants.DATAGRID_SERVER_PORT] = oPanelData.AccountID;
					}
					else
					{
						CPnlAcctsData oPanelData = (CPnlAcctsData)CDatabaseManager.GetInstance().GetRecord(DataType.PnlActs, this.SelectedKey);
						oRow[StringConstants.DATAGRID_SERVER_PORT] = oPanelData.AccountID;
					}

                    CAccountData oAccountData = (CAccountData)CDatabaseManager.GetInstance().GetRecord(DataType.Account, this.SelectedKey);
                    oRow[StringConstants.DATAGRID_FIRMWARE_REVISION] = oAccountData.RomRevision;

                    // A date whose year is 1899 is shown as blank text. The sort columns below
                    // always receive the raw DateTime so ordering still works.
                    if (oAccountData.LastCommunication.Year == 1899)
                    {
                    	oRow[StringConstants.DATAGRID_LAST_COMMUNICATION] = StringConstants.BLANK_STRING;
                    }
                    else
                    {
                    	oRow[StringConstants.DATAGRID_LAST_COMMUNICATION] = oAccountData.LastCommunication.ToString();
                    }

                    if (oAccountData.LastRecieve.Year == 1899)
                    {
                    	oRow[StringConstants.DATAGRID_LAST_REVIEWED] = StringConstants.BLANK_STRING;
                    }
                    else
                    {
                    	oRow[StringConstants.DATAGRID_LAST_REVIEWED] = oAccountData.LastRecieve.ToString();
                    }

                    oRow[StringConstants.LAST_COMMUNICATION_SORT] = oAccountData.LastCommunication;
                    oRow[StringConstants.LAST_RECEIVED_SORT] = oAccountData.LastRecieve;

                    #region Code for version update warning icon in account list
                    Version oVersion;
                    // When TryParse fails, oVersion is null and the warning column is left
                    // unchanged.
                    Version.TryParse(oAccountData.RomRevision, out oVersion);

                    if (oAccountData.PanelType == 'S')
                    {
                        if (oVersion != null)
                        {
                            // Type 'S' is flagged below 1.99: "1.98" and "0.5" get the icon, while
                            // "1.99" and "2.0" do not.
                            if (oVersion.Major < 1 || (oVersion.Major <= 1 && oVersion.Minor < 99))
                            {
                                oRow[StringConstants.DATAGRID_ADD_UPDATE_WARN_COLUMN] = StringConstants.SVT_LOGO_FILE_NAME;
                            }
                        }
                    }
                    else
                    {
                        if (oVersion != null)
                        {
                            // Other types are flagged below 3.2: "3.1" gets the icon, while "3.2"
                            // and "4.0" do not.
                            if (oVersion.Major < 3 || (oVersion.Major <= 3 && oVersion.Minor < 2))
                            {
                                oRow[StringConstants.DATAGRID_ADD_UPDATE_WARN_COLUMN] = StringConstants.SVT_LOGO_FILE_NAME;
                            }
                        }
                    }
                    #endregion

                    if (RefreshPanelData)
                    {
	                    // Invoke runs the reload synchronously on the UI thread, whereas the other
	                    // branch only queues its work with BeginInvoke.
	                    this.Invoke((MethodInvoker)delegate { ReloadPanelData(); });
                    }
                    else
                    {
                        this.BeginInvoke((MethodInvoker)delegate
                        {
	                        // The queued work checks again that the panel list is active and has
	                        // rows before starting the cloud timer and reselecting the current
	                        // row.
	                        if (m_eLists == Lists.PanelAccountList && dgList.DataSource != null && ((DataView)dgList.DataSource).Table.Rows.Count > 0)
	                        {
		                        if (CheckForCloudCredentails() && CConfigurationDialog.CloudConnectionTest)
		                        {
			                        StartCloudStatusTimer();
		                        }

		                        if (((DataView)dgList.DataSource).Table.Rows.Count > 0)
		                        {
			                        this.SelectRow(dgList.CurrentRowIndex);
		                        }
	                        }
                        });
					}	
				}
				catch
				{
					this.BeginInvoke((MethodInvoker)delegate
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
			CUnitHistory oUnitHistory = new CUnitHistory();
			oUnitHistory.PanelID = mPanelID;
			oUnitHistory.PanelName = sPanelName;
			oUnitHistory.DisplayDialog();
			oUnitHistory.DestroyDialog();
		}

		/// <summary>
		/// The ref arguments are overwritten only when the picker returns OK; otherwise the
		/// caller's values stay as they were.
		/// </summary>
		public DialogResult SelectPanel(int iPanelType, ref string sPanelID, ref string sPanelName, ref string sPifDatafile)
		{
			CSelectPanel oSelectPanel = new CSelectPanel();

			oSelectPanel.PanelType = iPanelType;
			oSelectPanel.DisplayDialog();

			if (oSelectPanel.DialogResult == DialogResult.OK)
			{
				sPanelID = oSelectPanel.PanelID;
				sPanelName = oSelectPanel.PanelName;
				sPifDatafile = oSelectPanel.PifDataFile;
			}

			return oSelectPanel.DialogResult;
		}

		private void CCrux_Resize(object oSender, System.EventArgs oEventArgs)
		{
			dgList.SetLastColumnMaxSize(false);
			// The links panel takes the form width minus the list panel and both labels. The
			// toolbar list then fills it, leaving room for the scroll control and 18 pixels, and
			// the scroll control sits at its right edge.
			pnlLinks.Size = new System.Drawing.Size((Size.Width - pnlLists.Size.Width) - lblView.Size.Width - lblLinks.Size.Width, pnlLists.Size.Height);
			tbLists.Size = new System.Drawing.Size((pnlLinks.Size.Width - sbLinks.Width) - 18, pnlLinks.Size.Height);
			sbLinks.Location = new System.Drawing.Point(tbLists.Right, tbLists.Top + 4);
			HandleLinksBar();

			// A left margin of toolbar width minus 310 pushes item 9 toward the right end. For
			// example, a width of 1000 gives a margin of 690.
			tbMain.Items[9].Margin = new Padding(tbMain.Width - 310, 4, 30, 4);
			tbMain.PerformLayout();
		}

		private void dgList_DoubleClick(object oSender, EventArgs oEventArgs)
		{
			OpenExpertPanelView = false;
			// Only a double-click on a row triggers the default action, after which the tooltip is
			// hidden and cleared.
			if (dgList.RowClicked)
			{
				PerformDefaultOperation();

                t.Hide(dgList);
                t.RemoveAll();
            }
		}

		private void PerformDefaultOperation()
		{
			// Account lists open the item, the history, operator, activity and time window lists
			// view it, and any other list does nothing.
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

				default: return;
			}
		}

		private void CCruxDialog_Closing(object oSender, System.ComponentModel.CancelEventArgs oCancelEventArgs)
		{
			// The exit prompt appears only after a successful login; otherwise the form closes
			// without asking.
			if (m_bLoginStatus)
			{
				if (CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.EXIT_APPLICATION, StringConstants.BLANK_STRING), m_oResourceManger.GetResourceString(ResourceConstants.EXIT_APPLICATION_TITEL, StringConstants.BLANK_STRING), MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// The timer is stopped and the worker is asked to cancel before teardown.
					// CancelAsync only requests a stop and does not wait for it.
					tmrCloudStatus.Enabled = false;

					if (bgworkerCloud != null)
					{
						bgworkerCloud.CancelAsync();
					}

					// Hide and DoEvents make the window disappear before the slower save and
					// cleanup work runs.
					Hide();
					System.Windows.Forms.Application.DoEvents();

					SaveScreenSettings(m_eLists);
					SerializeFilterData();

					CleanUp();

					try
					{
						// Each map is disposed and nulled, and errors are ignored so closing goes
						// ahead anyway.
						if (!(mmf_azureurl is null))
						{
							mmf_azureurl.Dispose();
							mmf_azureurl = null;
						}

						if (!(mmf_clientId is null))
						{
							mmf_clientId.Dispose();
							mmf_clientId = null;
						}

						if (!(mmf_clientSecret is null))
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
					// Answering No cancels the close and the window stays open.
					oCancelEventArgs.Cancel = true;
				}
			}
		}

		public void CleanUp()
		{			
			try
			{
				// Each legacy object is terminated and nulled, and the lock object's reference is
				// cleared as well.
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
				// The closing entry in the activity log records whether the session ended for an
				// unauthorized user.
				if (m_bUnauthorizedLogin)
				{
					CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.Authorization, m_oResourceManger.GetResourceString(ResourceConstants.AUTHORIZATION, StringConstants.BLANK_STRING), m_oResourceManger.GetResourceString(ResourceConstants.APPLICATION_CLOSED_UNAUTHORIZED_USER, StringConstants.BLANK_STRING));
				}
				else
				{
					CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.Authorization, m_oResourceManger.GetResourceString(ResourceConstants.AUTHORIZATION, StringConstants.BLANK_STRING), m_oResourceManger.GetResourceString(ResourceConstants.APPLICATION_CLOSED, StringConstants.BLANK_STRING));
				}
				m_oReporter = null;
				m_oReporterNet = null;
			}
			catch
			{
				// If anything above throws, the references are still dropped and any further error
				// is ignored.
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
			// Returns the key column of the grid's current row as a string. The key column comes
			// from the current list's KeyName.
			get{return ((DataRowView)dgList.BindingContext[dgList.DataSource,dgList.DataMember].Current).Row[oCurrentList.KeyName].ToString();}
			set
			{
				DataView oDataView = (DataView)dgList.DataSource;
				DataTable oDataTable = oDataView.Table;
				DataRow	oDataRow = null;
				string sKeyName = oCurrentList.KeyName;

				// Every row in the view is visited. A matching row becomes current and every other
				// row is unselected, so with duplicate keys the last match wins.
				for (int iCount = 0; iCount < oDataView.Count; iCount++)
				{
					oDataRow = oDataView[iCount].Row;

					if (value == (string)oDataRow[sKeyName])
						dgList.CurrentRowIndex = iCount;
					else
						dgList.UnSelect(iCount);
				}
				// With no match, CurrentRowIndex keeps its old value but that row is also
				// unselected before being selected again here.
				dgList.Select(dgList.CurrentRowIndex);
			}
		}

		private ArrayList SelectedKeys(DeleteItems eDeleteItems)
		{
			ArrayList oKeys = new ArrayList();
			DataView oDataView = (DataView)dgList.DataSource;
			DataTable oDataTable = oDataView.Table;
			DataRow	oDataRow = null;
			
			// Rows are walked in view order, so the keys follow the grid's current sort and
			// filter. An empty view gives an empty list.
			for (int iCount = 0; iCount < oDataView.Count; iCount++)
			{
				oDataRow = oDataView[iCount].Row;

				// DeleteItems.All collects every row's key; any other value collects only the rows
				// selected in the grid.
				if (eDeleteItems == DeleteItems.All)
				{
					oKeys.Add(oDataRow[oCurrentList.KeyName].ToString());
				}
				else if (dgList.IsSelected(iCount))
				{
					oKeys.Add(oDataRow[oCurrentList.KeyName].ToString());
				}
			}

			return oKeys;
		}
	}
}
