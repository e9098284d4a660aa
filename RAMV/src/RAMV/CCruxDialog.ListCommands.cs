using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RAMV.RAMVTypeLib;
using RAMV.UTIL;
using RalsaRa;
using RpsTLB;

namespace RAMV
{
	public partial class CCruxDialog : Form
	{
		#region Public Methods

		/// <summary>
		/// To filter the data
		/// </summary>
		/// <returns>Returns DialogResult.OK or DialogResult.Cancel</returns>
		private DialogResult Filter()
		{
			try
			{
				CFilterData oFilterData = null;
				CFilterDataPanel oFilterDataPanel = null;
				DialogResult oDialogResult = DialogResult.Cancel;

				CFilterDialog oFilterDialog = new CFilterDialog(m_eLists);
				CFilterDialogPanel oFilterDialogPanel = new CFilterDialogPanel(m_eLists);

				// The key is opened writable, and a missing key leaves ShowDialogOnStartup at the
				// dialog's own default. When the value is absent, the default of 1 means the panel
				// filter box is shown on startup.
				RegistryKey oRegistryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RAMV.DataStorage.RPSRegistry.BKEY_LOCAL_MACHINE_RPS_162, true);
                if (oRegistryKey != null)
				{
					// The value is written back as a string ("1" or "0"), so it is converted to an
					// int and then to a bool. Any nonzero number means true, and text that is not
					// a number throws into the catch below.
					int iValue = System.Convert.ToInt32(oRegistryKey.GetValue(RAMV.DataStorage.RPSRegistry.BPAN_RPS_DISPLAY_GDPR_FILTERBOX, 1));                  
					oFilterDialogPanel.ShowDialogOnStartup = System.Convert.ToBoolean(iValue);
				}
				//QC 453 - End               

				switch (m_eLists)
				{
					case Lists.HistoryList:
						// Each list keeps its own filter data in a field created on first use, so
						// the criteria last between openings of the dialog for the life of this
						// form.
						if (m_oFilterDataHistory == null)
						{
							m_oFilterDataHistory = new CFilterData();
						}
						oFilterData = m_oFilterDataHistory;
						oFilterDialog.FilterData = oFilterData;
						oDialogResult = oFilterDialog.DisplayDialog();
						break;

					case Lists.ActivityList:
						if (m_oFilterDataActivity == null)
						{
							m_oFilterDataActivity = new CFilterData();
						}
						oFilterData = m_oFilterDataActivity;
						oFilterDialog.FilterData = oFilterData;
						oDialogResult = oFilterDialog.DisplayDialog();
						break;

					case Lists.PanelAccountList:
						if (m_oFilterDataPanel == null)
						{
							m_oFilterDataPanel = new CFilterDataPanel();
						}
						oFilterDataPanel = m_oFilterDataPanel;
						oFilterDialogPanel.FilterData = oFilterDataPanel;
						oDialogResult = oFilterDialogPanel.DisplayDialog();
						break;
				}

				// Filter status fields change only when the dialog is confirmed. Cancel leaves the
				// previous status and criteria as they were.
				if (oDialogResult == DialogResult.OK)
				{
					if (m_eLists.Equals(Lists.PanelAccountList))
					{//QC 453 - start.Added to check the save click of the filter box.. 
						oFilterDataPanel = oFilterDialogPanel.FilterData;
						// The status is read from the stored field, which is the same object
						// handed to the dialog above, so edits made in the dialog are already
						// visible here.
						if (m_oFilterDataPanel != null && m_oFilterDataPanel.IsFileterON)
						{
							m_iPanelFilterStatus = FilterStatus.FilterOn;
						}
						else
						{
							m_iPanelFilterStatus = FilterStatus.FilterOff;
						}

                        RegistryKey oRegistryKeySave = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RAMV.DataStorage.RPSRegistry.BKEY_LOCAL_MACHINE_RPS_162,true);
                        if (oRegistryKeySave != null)
                        {
                            // Stored as REG_SZ to match the Convert-based read at the top of this
                            // method.
                            oRegistryKeySave.SetValue(RAMV.DataStorage.RPSRegistry.BPAN_RPS_DISPLAY_GDPR_FILTERBOX, oFilterDialogPanel.ShowDialogOnStartup ? "1" : "0", RegistryValueKind.String);                           
                            oRegistryKeySave.Close();
                        }
					}//QC 453 - End.
					else
					{
						oFilterData = oFilterDialog.FilterData;

					//VSTS Item 25 start
					if (m_eLists == Lists.ActivityList)
					{
						//QC 457 - may be a request to filter 
						if (m_oFilterDataActivity != null && m_oFilterDataActivity.IsFileterON)
							m_iActivityFilterStatus = FilterStatus.FilterOn;
						else
							m_iActivityFilterStatus = FilterStatus.FilterOff;
					}
					else if(m_eLists == Lists.HistoryList)
					{
						//QC 457 - may be a request to filter 
						if (m_oFilterDataHistory != null && m_oFilterDataHistory.IsFileterON)
							m_iHistoryFilterStatus = FilterStatus.FilterOn;
						else
							m_iHistoryFilterStatus = FilterStatus.FilterOff;
					}
					//VSTS Item 25 end
					}
				}
				else
				{
					if (oCurrentList != null)
					{
						bool bIsEmptyFilterString = (oCurrentList.FilterString == RAMV.Res.RFilters.RFilterAllEntries);
					}
				}
				return oDialogResult;
			}
			catch (Exception oException)
			{
				// Any failure here is reported to the user, and the caller then receives OK.
				CErrorLog.GetInstance().ShowMessage(oException);
				return DialogResult.OK;
			}
		}




		private void oMIHistory_Click(object sender, System.EventArgs e)
		{
			// The filter dialog is requested only on the first visit, while no history filter data
			// exists yet. Later visits refresh with the stored criteria.
			if (m_oFilterDataHistory == null)
			{
				m_bShowFilterForHistory = true;
			}
			RefreshList(Lists.HistoryList);
		}

		private void oMIOperators_Click(object sender, System.EventArgs e)
		{
			RefreshList(Lists.OperatorList);
		}

		/// <summary>
		/// Refreshes the list for time window
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void oMIWindows_Click(object sender, System.EventArgs e)
		{
			RefreshList(Lists.TimeWindowList);
		}

		/// <summary>
		/// Reports whether the current list's data object has unsaved edits. Each case casts Data
		/// to the type that CreateViewObject assigns for that list, so the two switches must stay
		/// in step. ActivityList has no case and always reports false.
		/// </summary>
		private bool IsDataChanged()
		{
			switch (m_eLists)
			{
				case Lists.TimeWindowList:
					if (((CTimeWindowData)m_oDataView.Data).Dirty)
						return true;
					break;

				case Lists.HistoryList:
					if (((CHistoryData)m_oDataView.Data).Dirty)
						return true;
					break;

				case Lists.OperatorList:
					if (((COperatorData)m_oDataView.Data).Dirty)
						return true;
					break;

				case Lists.PanelAccountList:
					if (((CAccountData)m_oDataView.Data).Dirty)
						return true;
					break;

				case Lists.TemplateAccountList:
					if (((CAccountData)m_oDataView.Data).Dirty)
						return true;
					break;
			}

			return false;
		}

		/// <summary>
		/// The filter box is requested only when the panel list is opened with no panel filter yet.
		/// </summary>
		private void oMIPanels_Click(object sender, System.EventArgs e)
		{
			if (m_oFilterDataPanel == null)
			{
				m_bShowFilterForPanel = true;
			}
			RefreshList(Lists.PanelAccountList);
		}

		private void oMIActivities_Click(object sender, System.EventArgs e)
		{
			if (m_oFilterDataActivity == null)
			{
				m_bShowFilterForActivity = true;
			}
			RefreshList(Lists.ActivityList);

		}

        /// <summary>
        /// Manages the Ixdalin Security Manager on Cloud
        /// </summary>
        private void ManageIxdalinSecurityManager()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The connection is checked first, so the settings request below is never sent
                // while offline.
                if(!NetworkTest.CheckInternetavailability())
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBNetworkConnectionFailed, RAMV.Res.RMessageBoxes.RMBNetworkConnectionFailedDef),
                        RPSVersion.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                RPSManager oManager = RPSManager.GetInstance();

                // The portal URL is fetched only once and kept on the RPSManager singleton.
                // GetAppSettings is expected to fill it, so it is checked again afterwards and an
                // empty result stops here with a warning.
                if (string.IsNullOrEmpty(oManager.MobyURL))
                {
                    RPSManagerServiceHandler oManagerServiceHandler = new RPSManagerServiceHandler(oManager.OnlineServiceKey);
                    oManagerServiceHandler.GetAppSettings(oManager.RPSIdentifier, oManager.DealerID, m_ixdalinAgent, oManager.OnlineServiceKey);

                    if (string.IsNullOrEmpty(oManager.MobyURL))
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBSecurityMgrURLNull, RAMV.Res.RMessageBoxes.RMBSecurityMgrURLNullDef),
                            RPSVersion.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }                
                
                // The browser launch has its own catch so a failed start is logged and shown with
                // the same URL message. The finally below still restores the cursor after every
                // early return.
                try
                {
                    System.Diagnostics.Process.Start(oManager.MobyURL);
                }
                catch (Exception exception)
                {
                    CLogFileManager.GetInstance().WriteExceptionLog(exception, RAMV.Res.RSettings.MODULE_NAME, RAMV.Res.RLog.propertyText);
                    CErrorLog.GetInstance().ShowMessage(new Exception(m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBSecurityMgrURLNull, RAMV.Res.RMessageBoxes.RMBSecurityMgrURLNullDef), exception));
                }
            }
            catch (Exception oException)
            {
                CLogFileManager.GetInstance().WriteExceptionLog(oException, RAMV.Res.RSettings.MODULE_NAME, RAMV.Res.RLog.propertyText);
                CErrorLog.GetInstance().ShowMessage(new Exception(m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBSecurityMgrURLNull, RAMV.Res.RMessageBoxes.RMBSecurityMgrURLNullDef), oException));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// To delete the record(s)
        /// </summary>
        /// <param name="eDeleteItems">To be deleted</param>
        private void Delete(DeleteItems eDeleteItems)
		{
			ArrayList oKeys = new ArrayList();

			// Screen settings are saved before deleting, because RefreshList rebuilds the grid.
			SaveScreenSettings(m_eLists);

			// For All, an empty key list is passed to oCurrentList.Delete. No selection is read
			// and no logged-in operator check is made on this path.
			if (eDeleteItems == DeleteItems.All)
			{
				oCurrentList.Delete(oKeys);
				RefreshList();
				RefreshLinks();
			}
			else
			{
				oKeys = SelectedKeys(eDeleteItems);
				//Case 505 Offline Database Synchronization improvements for Account Manager - START
				//In case of offline global operator will be removed from internal RAMV Db.
 				//further if we synchronize database first time, global operator is added again in internal RAMV Db.
                //QC - 501(VSTS) - Logged in operator can be delete from RPS application, hence stored logged in operator object to delete locally - START
				//Case 587, Deleting system operator button should be disabled in RPS Account manager
				if (oCurrentList.TableName == RAMV.DataBaseManager.TableNames.SEC_OPERATORS && oKeys.Contains(m_oLoggedOperator.GUID))
				{
					// The logged-in operator is dropped from the selection and the other selected
					// operators are still deleted. If it was the only key, the count becomes zero
					// and nothing is deleted.
					CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBLoggedInOperator, RAMV.Res.RMessageBoxes.RMBLoggedInOperatorDef), m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBRPS1191, RAMV.Res.RMessageBoxes.RMBRPS1191Def), MessageBoxButtons.OK, MessageBoxIcon.Information);
					oKeys.Remove(m_oLoggedOperator.GUID);
				}
				//Case 505 Offline Database Synchronization improvements for Account Manager - END
				if (oKeys.Count != 0)
				{
					// The help keyword is set to the list's delete topic before Delete runs, so
					// help requested during the delete points there.
					m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
					m_oHelpProvider.SetHelpKeyword(this, oCurrentList.DeleteHelpString);

					oCurrentList.Delete(oKeys);
					RefreshList();
					RefreshLinks();
				}
			}
		}

		private void EnterpriseSolution()
		{
		}

		private void oMITemplates_Click(object sender, System.EventArgs e)
		{
			RefreshList(Lists.TemplateAccountList);
		}



		//Checks the string representing date and time for validity.
		//Returns true if the date time is invalid. Finally display a Message Box if required.
		public static bool ValidateDateTime(string sDateTime, bool bDisplayMessageBox)
		{
			DateTime dt;

			try
			{
				dt = DateTime.Parse(sDateTime);
				return false;
			}
			catch (Exception ex)
			{
				if (bDisplayMessageBox)
				{
					CErrorLog oErrorLog = CErrorLog.GetInstance();
					oErrorLog.ShowMessage(ex);
				}
				return true;
			}
		}

		private void oMISystemNote_Click(object sender, System.EventArgs e)
		{
			try
			{
				CSystemNotes oSystemNotes = new CSystemNotes();
				oSystemNotes.DisplayDialog();
			}
			catch (Exception ex)
			{
				CErrorLog oErrorLog = CErrorLog.GetInstance();
				oErrorLog.ShowMessage(ex);
			}
		}

		private void oMIChangePassword_Click(object sender, System.EventArgs e)
		{
			try
			{
				CPassword oPassword = new CPassword();
				oPassword.Operator = m_oLoggedOperator;
				oPassword.DisplayDialog();
			}
			catch (Exception ex)
			{
				CErrorLog oErrorLog = CErrorLog.GetInstance();
				oErrorLog.ShowMessage(ex);
			}
		}

		#endregion

		#region Private Methods

		private void tbQuickTraverse_ButtonClick(object oSender, ToolBarButtonClickEventArgs oToolBarButtonClickEventArgs)
		{
			// The button Tag holds a Lists value boxed as int. Any other boxed type throws
			// InvalidCastException on unboxing.
			int iTag = (int)oToolBarButtonClickEventArgs.Button.Tag;

			// For the three filterable lists, the filter dialog is requested only when that list
			// has no filter data yet, the same as the menu handlers.
			if (iTag == (int)Lists.ActivityList)
			{
				if (m_oFilterDataActivity == null)
				{
					m_bShowFilterForActivity = true;
				}
			}

			if (iTag == (int)Lists.HistoryList)
			{
				if (m_oFilterDataHistory == null)
				{
					m_bShowFilterForHistory = true;
				}
			}

			if (iTag == (int)Lists.PanelAccountList)
			{
				if (m_oFilterDataPanel == null)
				{
					m_bShowFilterForPanel = true;
				}
			}

			RefreshList((Lists)iTag);
		}

		private void UpdateListChange(int iTag)
		{
			RefreshList((Lists)iTag);
		}

		private void cmbLists_SelectedIndexChanged(object oSender, System.EventArgs oEventArgs)
		{
			// The quick-access bar sets this flag before changing the combo in code. One change
			// event is swallowed and the flag is reset, so the next change made by the user is
			// handled.
			if (m_bFromQuickAccessBar)
			{
				m_bFromQuickAccessBar = false;
				return;
			}

			string sText = cmbLists.Text;
			int iIndex = -1;
			// The caption is matched against the localized resource text, and the index is then
			// cast to Lists in RefreshList, so it is the list's Lists value.
			if (m_oResourceManger.GetResourceString(RAMV.Res.RCaptions.RCPanelListCaption, RAMV.Res.RCaptions.RCPanelListCaptionDef) == sText)
			{
				iIndex = (int)Lists.PanelAccountList;
			}
			else if (m_oResourceManger.GetResourceString(RAMV.Res.RCaptions.RCTemplateListCaption, RAMV.Res.RCaptions.RCTemplateListCaptionDef) == sText)
			{
				iIndex = (int)Lists.TemplateAccountList;
			}
			else if (m_oResourceManger.GetResourceString(RAMV.Res.RCaptions.RCWindowsList, RAMV.Res.RCaptions.RCWindowsListDef) == sText)
			{
				iIndex = (int)Lists.TimeWindowList;
			}
			else if (m_oResourceManger.GetResourceString(RAMV.Res.RCaptions.RCOperatorListCaption, RAMV.Res.RCaptions.RCOperatorListCaptionDef) == sText)
			{
				iIndex = (int)Lists.OperatorList;
			}
			else if (m_oResourceManger.GetResourceString(RAMV.Res.RCaptions.RCActivityListCaption, RAMV.Res.RCaptions.RCActivityListCaptionDef) == sText)
			{
				iIndex = (int)Lists.ActivityList;
			}
			//for VSTS item 13311
			else if (m_oResourceManger.GetResourceString(RAMV.Res.RCaptions.RCHistoryListCaption, RAMV.Res.RCaptions.RCHistoryListCaptionDef) == sText)
			{
				iIndex = (int)Lists.HistoryList;
			}

            // Only the panel list takes its View/Open captions from RAMV.Res.RMenus. Every
            // other index, including -1 for unmatched text, uses RPSRMenus. The captions are
            // updated even when no list change follows.
            if (iIndex == (int)Lists.PanelAccountList)
            {
                oMIView.Text = m_oResourceManger.GetResourceString(RAMV.Res.RMenus.RMVIView, RAMV.Res.RMenus.RMVIViewDef);
                oMIOpen.Text = m_oResourceManger.GetResourceString(RAMV.Res.RMenus.RMVIOpen, RAMV.Res.RMenus.RMVIOpenDef);
            }
            else
            {
                oMIView.Text = m_oResourceManger.GetResourceString(RPSRMenus.RMVIView, RPSRMenus.RMVIViewDef);
                oMIOpen.Text = m_oResourceManger.GetResourceString(RPSRMenus.RMVIOpen, RPSRMenus.RMVIOpenDef);
            }

            if (iIndex != -1)
			{
				UpdateListChange(iIndex);
			}
		}

		private void dgList_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// The hit test is done before the button checks, because both the right-click and
				// the header-sort branches use it.
				DataGrid.HitTestInfo oInfo = dgList.HitTest(e.X, e.Y);
				if (e.Button == MouseButtons.Right)
				{
					t.Hide(dgList);
					t.RemoveAll();
					if (oInfo.Row != -1)
					{
						ArrayList oKeys = SelectedKeys(DeleteItems.SelectedItems);
						// The selection moves to the clicked row only when exactly one row is
						// selected. A multi-row selection is kept, so the context menu acts on all
						// of its rows.
						if (oKeys.Count == 1)
						{
							DataGridCell oDataGridCell = dgList.CurrentCell;
							dgList.UnSelect(dgList.CurrentCell.RowNumber);

							dgList.Select(oInfo.Row);
							dgList.CurrentCell = new DataGridCell(oInfo.Row, oInfo.Column);
						}
					}

				}
				// Clicks on a column border are ignored, so resizing a column does not also sort
				// it.
				if (oInfo.Type != DataGrid.HitTestType.ColumnResize)
				{
					if (oInfo.Type == DataGrid.HitTestType.ColumnHeader)
					{
						bHeaderSelected = true;
						// The clicked column becomes the sort field before ViewSort builds the
						// sort expression from it.
						oCurrentList.SortField = oInfo.Column;
						ViewSort();
					}
				}

				//QC 778 - For popup menu display in list when we click on right mouse button on column  
				if (oInfo.Type == DataGrid.HitTestType.RowHeader)
					bHeaderSelected = false;
				else
					bHeaderSelected = true;

				//if e.Button is Right then the popup will be displayed irrespective of where the mouse click is taking place in the Data Grid.
				if (e.Button == MouseButtons.Right)
					bHeaderSelected = true;

			}
			catch (Exception oException)
			{
				CErrorLog oErrorLog = CErrorLog.GetInstance();
				oErrorLog.ShowMessage(oException);
			}
		}

		/// <summary>
		/// Re-sorts the grid by the current sort field and direction while keeping the selected
		/// record.
		/// </summary>
		private void ViewSort()
		{
			DataView oView = (DataView)dgList.DataSource;
			DataTable oTable = oView.Table;
			// The selected key is captured before sorting, because changing Sort reorders the
			// rows. It is skipped on an empty table, where there is nothing to reselect.
			string sKey = RAMV.Res.RStrings.RHNullString;
			if (oTable.Rows.Count != 0)
			{
				sKey = SelectedKey;
			}
			// Builds an expression of column name, a space and direction. For example, a column
			// "Name" with SortBy "DESC" gives "Name DESC".
			oView.Sort = oTable.Columns[oCurrentList.SortField] + RAMV.Res.RStrings.RSSpace + oCurrentList.SortBy;
			if (sKey != RAMV.Res.RStrings.RHNullString)
			{
				SelectRowByValue(sKey);
			}
			UpdateStatusBar();
		}

		/// <summary>
		/// Builds the view object for m_eLists. The type argument is used only by the panel and
		/// template views. Each view gets the logged operator and the new-record flags before Data
		/// is assigned.
		/// </summary>
		private void CreateViewObject(string type)
		{
			switch (m_eLists)
			{
				case Lists.PanelAccountList:
					m_oDataView = new CPanelDataView(type);
					m_oDataView.OperatorData = m_oLoggedOperator;
					m_oDataView.IsNew = m_bIsNew;								//QC 499
					m_oDataView.Data = CAccountData.Create();
					break;
				case Lists.TemplateAccountList:
					m_oDataView = new CTemplateDataView(type);
					m_oDataView.OperatorData = m_oLoggedOperator;
					m_oDataView.IsNewTemplate = m_bIsNewTemplate;
					m_oDataView.Data = CAccountData.Create();
					break;
				case Lists.OperatorList:
					m_oDataView = new COperatorDataView();
					m_oDataView.OperatorData = m_oLoggedOperator;
					m_oDataView.Data = COperatorData.Create();
					break;
				case Lists.HistoryList:
					m_oDataView = new CHistoryDataView();
					m_oDataView.OperatorData = m_oLoggedOperator;
					m_oDataView.Data = CHistoryData.Create();
					break;
				case Lists.ActivityList:
					m_oDataView = new CActivityDataView();
					m_oDataView.OperatorData = m_oLoggedOperator;
					m_oDataView.Data = CActivityData.Create();
					break;

				case Lists.TimeWindowList:
					m_oDataView = new CTimeWindowDataViewDialog();
					m_oDataView.OperatorData = m_oLoggedOperator;
					m_oDataView.Data = CTimeWindowData.Create();
					break;
			}
		}

		#endregion

		private void oMIAboutRemoteProgrammer_Click(object sender, System.EventArgs e)
		{
			try
			{
				CAbout oAbout = new CAbout();
				oAbout.DisplayDialog();
			}
			catch (Exception ex)
			{
				CErrorLog oErrorLog = CErrorLog.GetInstance();
				oErrorLog.ShowMessage(ex);
			}
		}

		/// <summary>
		/// Key navigation changes the selection without a mouse click, so the selection-dependent
		/// menus are refreshed here as well.
		/// </summary>
		private void dgList_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				UpdateListOperationSecurity();
				UpdateRAPBuilderStatus();
                UpdateAccountAssistantMenuItemStatus();	//bug fix number 504
                // The click handler is reused with null arguments, so it must not rely on sender
                // or e.
                dglist_Clicked(null, null);
            }
			catch (Exception oException)
			{
				CErrorLog oErrorLog = CErrorLog.GetInstance();
				oErrorLog.ShowMessage(oException);
			}
		}

		#region Menu Events

		private void oMINew_Click(object sender, System.EventArgs e)
		{
			PerformToolBarClick(ToolBarItems.New);
		}

		/// <summary>
		/// Lists-> Refresh: reads the shown list again.
		/// </summary>
		private void oMIRefresh_Click(object sender, System.EventArgs e)
		{
			RefreshList();
		}

		private void oMIView_Click(object sender, System.EventArgs e)
		{
			PerformToolBarClick(ToolBarItems.View);
		}

		private void oMIDelete_Click(object sender, System.EventArgs e)
		{
			PerformToolBarClick(ToolBarItems.Delete);
		}

		private void oMILocate_Click(object sender, System.EventArgs e)
		{
			PerformToolBarClick(ToolBarItems.Locate);
		}

		private void oMIOpen_Click(object sender, System.EventArgs e)
		{
			//QC 457 - Open panel in advance view. 
			//This check determines whether to open expert panel view or not. An operator can see initialized and synchronized indicators.
			OpenExpertPanelView = true;
			PerformToolBarClick(ToolBarItems.Open);
		}

		private void oMIFilter_Click(object sender, System.EventArgs e)
		{
			PerformToolBarClick(ToolBarItems.Filter);
		}

		private void oMIEnterpriseSoln_Click(object sender, System.EventArgs e)
		{
			PerformToolBarClick(ToolBarItems.EnterpriseSolution);
		}

		private void oMIDeleteView_Click(object sender, System.EventArgs e)
		{
			PerformToolBarClick(ToolBarItems.DeleteView);
		}

		#endregion

		#region Data Grid Methods

		private void dgList_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				DataGrid.HitTestInfo hit = dgList.HitTest(e.X, e.Y);

				// The menu state is refreshed on every mouse up, so it matches the selection made
				// by the mouse down.
				UpdateListOperationSecurity();
				UpdateRAPBuilderStatus();
                UpdateAccountAssistantMenuItemStatus();

				//QC 778 - For popup menu display in list when we click on right mouse button on a cell
				if (hit.Type == DataGrid.HitTestType.Cell && e.Button == MouseButtons.Right)
					{
						UpdateUnattendedStatus();
						UpdateCloudSatus();
						UpdateRAPBuilderStatus();
                        UpdateAccountAssistantMenuItemStatus();

						// A new context menu is built for each right click on a cell, so it
						// reflects the menu states just updated.
						System.Windows.Forms.ContextMenu cmsDataView = new System.Windows.Forms.ContextMenu();

						foreach (MenuItem oMenu in oMIOperations.MenuItems)
						{
                            //Security Manager menu should only appear in the menu bar
                            if (!oMenu.Equals(oMIManageIxdalinSecurityManager))
                            {
                                // Clones are added because a MenuItem can belong to only one menu.
                                // Adding the original items would remove them from the Operations
                                // menu.
                                cmsDataView.MenuItems.Add(oMenu.CloneMenu());
                            }
						}
						//for VSTS Item 83 9b starts
						if (m_eLists == Lists.PanelAccountList || m_eLists == Lists.TemplateAccountList)
						{
							cmsDataView.MenuItems.Add(oMIListsSeparator.CloneMenu());
							cmsDataView.MenuItems.Add(oMIExportSelected.CloneMenu());
						}
						//for VSTS Item 83 9b ends.

						cmsDataView.Show(dgList, new Point(e.X, e.Y));

					}
			}
			catch (Exception oException)
			{
				CErrorLog oErrorLog = CErrorLog.GetInstance();
				oErrorLog.ShowMessage(oException);
			}
		}

		#endregion
		#region Link Information
		private void oMIMakeLink_Click(object sender, System.EventArgs e)
		{
			try
			{
				string sLinkCaption = RAMV.Res.RStrings.RHNullString;

				// The link caption is the selected account's name. The cast assumes the current
				// list holds CAccountData records.
				sLinkCaption = ((CAccountData)oCurrentList.Select(SelectedKey)).Name;

				ArrayList oKeys = new ArrayList();
				oKeys.Add(sLinkCaption);
				oKeys.Add(m_oLoggedOperator.GUID);

				try
				{
					// The lookup uses the caption and the operator GUID. If a link already exists
					// nothing happens, so each operator gets at most one link per caption.
					CDatabaseManager.GetInstance().GetRecord(DataType.Links, oKeys);
				}
				catch (NoRecordException)
				{
					// NoRecordException is the "not found" signal here, and only then is a new
					// link created.
					CLinksData oLink = CLinksData.Create();
					oLink.OperatorGUID = m_oLoggedOperator.GUID;
					oLink.GUID = CUtility.GetGUID();
					oLink.Key = RAMV.Res.RStrings.RSRoundBracketOpen + sLinkCaption + RAMV.Res.RStrings.RSRoundBracketOpen;
					oLink.Caption = sLinkCaption;

					CDatabaseManager.GetInstance().InsertRecord(DataType.Links, oLink);
					RefreshLinks();
				}
			}
			catch (Exception oException)
			{
				CErrorLog oErrorLog = CErrorLog.GetInstance();
				oErrorLog.ShowMessage(oException);
			}
		}

		#endregion

		#region Preserved Code

		private void dgList_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

			// Enter on the grid runs the same default action as a double click would trigger
			// through PerformDefaultOperation.
			if (e.KeyChar == '\r')
			{
				PerformDefaultOperation();
			}
		}

		#endregion

		#region Help

		private void oMIRemoteProgrammerHelp_Click(object sender, System.EventArgs e)
		{
			// The context keyword is cleared so ShowHelp opens the general help, then restored so
			// that F1 context help still points at the current topic afterwards.
			string sHelpKeyword = m_oHelpProvider.GetHelpKeyword(this);
			m_oHelpProvider.SetHelpKeyword(this, RAMV.Res.RStrings.RHNullString);
			//VSTS ITEM 465
			Help.ShowHelp(this, m_oHelpProvider.HelpNamespace, m_oHelpProvider.GetHelpNavigator(this));
			m_oHelpProvider.SetHelpKeyword(this, sHelpKeyword);

		}

		#endregion

		#region Reporting

		private void oMISystemNoteReport_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Busy status is set first. SetNormalStatus is called on both the success path and
				// the catch path, because this method has no finally.
				SetBusyStatus();
               
				//QC 691 - Report generation should not be allowed if System Notes is empty
				if (CDatabaseManager.GetInstance().GetDataTable(TableType.PanelNotes, ConditionType.Key, CAccountData.BKEY_WHERECLAUSE_ARRIVALCOD).Rows.Count == 0)
				{
					SetNormalStatus();
					CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBSystemNoteEmpty, RAMV.Res.RMessageBoxes.RMBSystemNoteEmptyDef), m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBRPS1191, RAMV.Res.RMessageBoxes.RMBRPS1191Def), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				//If everything goes well we are good to go
				//This is basically negation of resetting the UOM on startup. Now if we use the reporter we can have 
				//at least the last printout with appropriate UOM settings. And Reset upon each startup.
				CUOMSettings.WriteRegistry(RAMV.Res.RStrings.RHRAMV162, RAMV.Res.RStrings.RPANRPSFontWatch, RAMV.Res.RStrings.RPSTRUE);

				InitiaiseReporter_NET();
				m_oReporterNet.StartSystemNoteReport();
				// The reporter reference is dropped and a collection is forced after each report,
				// so no reporter instance carries over to the next one.
				m_oReporterNet = null;
				System.GC.Collect();
				SetNormalStatus();
			}
			catch (Exception oException)
			{
				SetNormalStatus();
				CErrorLog.GetInstance().ShowMessage(oException);
			}
		}
		private void oMIAccountNoteReport_Click(object sender, System.EventArgs e)
		{
			try
			{
				// An empty grid is rejected before SelectedKey is read, so there is always a
				// selected record when the code below runs.
				if (((DataView)dgList.DataSource).Table.Rows.Count == 0)
				{
					CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBNoPanelDataAvail, RAMV.Res.RMessageBoxes.RMBNoPanelDataAvailDef), m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBRPS1191, RAMV.Res.RMessageBoxes.RMBRPS1191Def), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				SetBusyStatus();

				// The selected record is assumed to be a CAccountData, and it is cast to that type
				// throughout this method.
				IData oPanel = (IData)oCurrentList.Select(SelectedKey);

				// to find out where the panel was loaded from. 0 -dat 2-database
				if (((CAccountData)oPanel).PanelSource == 0)
				{
					m_oHelpProvider.SetShowHelp(this, false);
					string sPanelGUID = ((CAccountData)oPanel).GUID;
					try
					{
						// The record is looked up by GUID and 2. A NoRecordException aborts with
						// the no-data message before any reporter is created.
						ArrayList oKeys = new ArrayList();
						oKeys.Add(sPanelGUID);
						oKeys.Add(2);
						CDatabaseManager.GetInstance().GetRecord(DataType.SystemNotes, oKeys);
					}
					catch (NoRecordException)
					{
						CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBNoPanelDataAvail, RAMV.Res.RMessageBoxes.RMBNoPanelDataAvailDef), m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBRPS1191, RAMV.Res.RMessageBoxes.RMBRPS1191Def), MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					//It is safe, no validation required


					//This is basically negation of resetting the UOM on startup. Now if we use the reporter we can have 
					//at least the last printout with appropriate UOM settings. And Reset upon each startup.
					CUOMSettings.WriteRegistry(RAMV.Res.RStrings.RHRAMV162, RAMV.Res.RStrings.RPANRPSFontWatch, RAMV.Res.RStrings.VALUE_FALSE);
					InitiaiseReporter(sPanelGUID);
					m_oReporter.PanelGUID = sPanelGUID;
					m_oReporter.StartAccountNoteReport();
					m_oReporter = null;
					GC.Collect();
				}
				else if (((CAccountData)oPanel).PanelSource == 2)
				{
					string sPanelGUID = ((CAccountData)oPanel).GUID;
					try
					{
						ArrayList oKeys = new ArrayList();
						oKeys.Add(sPanelGUID);
						oKeys.Add(2);
						CDatabaseManager.GetInstance().GetRecord(DataType.SystemNotes, oKeys);
					}
					catch (NoRecordException)
					{
						CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBNoPanelDataAvail, RAMV.Res.RMessageBoxes.RMBNoPanelDataAvailDef), m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBRPS1191, RAMV.Res.RMessageBoxes.RMBRPS1191Def), MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;

					}

					//This is basically negation of resetting the UOM on startup. Now if we use the reporter we can have 
					//at least the last printout with appropriate UOM settings. And Reset upon each startup.
					CUOMSettings.WriteRegistry(RAMV.Res.RStrings.RHRAMV162, RAMV.Res.RStrings.RPANRPSFontWatch, RAMV.Res.RStrings.RPSTRUE);
					InitiaiseReporter_NET();
					m_oReporterNet.PanelGUID = sPanelGUID;
					m_oReporterNet.StartAccountNoteReport();
					m_oReporterNet = null;
					System.GC.Collect();
				}
				else
				{
					CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBNonManagedPanel, RAMV.Res.RMessageBoxes.RMBNonManagedPanelDef), m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBRPS1191, RAMV.Res.RMessageBoxes.RMBRPS1191Def), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				// The finally still runs after this return and after the early returns above, so
				// busy status is always cleared.
				return;
			}
			catch (Exception oException)
			{
				CErrorLog oErrorLog = CErrorLog.GetInstance();
				oErrorLog.ShowMessage(oException);
			}
			finally
			{
				SetNormalStatus();
			}
		}

		private void oMIPanelReport_Click(object sender, System.EventArgs e)
		{
			// The same empty-grid guard as the note report, so PanelReportClick always receives a
			// valid selected key.
			if (((DataView)dgList.DataSource).Table.Rows.Count == 0)
			{
				CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBNoPanelDataAvail, RAMV.Res.RMessageBoxes.RMBNoPanelDataAvailDef), m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBRPS1191, RAMV.Res.RMessageBoxes.RMBRPS1191Def), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			PanelReportClick(SelectedKey);
		}
		/// <summary>
		/// Runs the panel report for one key. The reporter is chosen by PanelSource as in the
		/// account note report, but this method has no AccountSections check.
		/// </summary>
		private void PanelReportClick(object oSelectedKey)
		{
			try
			{
				SetBusyStatus();

				IData oPanel = (IData)oCurrentList.Select(oSelectedKey);
				string sPanelGUID = ((CAccountData)oPanel).GUID;

				// The legacy reporter is initialised with the panel GUID, and PanelGUID is then
				// set again on the instance.
				if (((CAccountData)oPanel).PanelSource == 0)
				{
					//This is basically negation of resetting the UOM on startup. Now if we use the reporter we can have 
					//at least the last printout with appropriate UOM settings. And Reset upon each startup.
					CUOMSettings.WriteRegistry(RAMV.Res.RStrings.RHRAMV162, RAMV.Res.RStrings.RPANRPSFontWatch, RAMV.Res.RStrings.VALUE_FALSE);

					m_oHelpProvider.SetShowHelp(this, false);
					InitiaiseReporter(sPanelGUID);
					m_oReporter.PanelGUID = sPanelGUID;
					m_oReporter.StartPanelReport();
					m_oReporter = null;
					GC.Collect();
				}
				else if (((CAccountData)oPanel).PanelSource == 2)
				{
					//This is basically negation of resetting the UOM on startup. Now if we use the reporter we can have 
					//at least the last printout with appropriate UOM settings. And Reset upon each startup.
					CUOMSettings.WriteRegistry(RAMV.Res.RStrings.RHRAMV162, RAMV.Res.RStrings.RPANRPSFontWatch, RAMV.Res.RStrings.RPSTRUE);
					InitiaiseReporter_NET();
					m_oReporterNet.PanelGUID = sPanelGUID;
					m_oReporterNet.StartPanelReport();
					m_oReporterNet = null;
					System.GC.Collect();
				}
				else
				{
					CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBNonManagedPanel, RAMV.Res.RMessageBoxes.RMBNonManagedPanelDef), m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBRPS1191, RAMV.Res.RMessageBoxes.RMBRPS1191Def), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				return;
			}
			catch (Exception oException)
			{
				CErrorLog oErrorLog = CErrorLog.GetInstance();
				oErrorLog.ShowMessage(oException);
			}
			finally
			{
				SetNormalStatus();
			}
		}
		private void oMIPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				//QC 486 - Avoid printing of an empty table. A user may still want to print column headers with a blank list.
				if (((DataView)dgList.DataSource).Table.Rows.Count == 0)
				{
					CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBNoPanelDataAvail, RAMV.Res.RMessageBoxes.RMBNoPanelDataAvailDef), m_oResourceManger.GetResourceString(RAMV.Res.RMessageBoxes.RMBRPS1191, RAMV.Res.RMessageBoxes.RMBRPS1191Def), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				// The legacy reporter is initialised with an empty GUID before the list report
				// options dialog is shown.
				InitiaiseReporter(string.Empty);

				if (oCurrentList.ListReportDialog() == DialogResult.OK)
				{
					SetBusyStatus();
					// Print options are written to the registry only when the options dialog is
					// confirmed.
					oCurrentList.WritePrintStatusToRegistry();

					// The grid contents are copied into the flex array and passed to the .NET
					// reporter as an object.
					SFlexArray oFlexArray = FillvsFlexArray();
					object oFlexArray1 = new object();

					oFlexArray1 = oFlexArray;

					string sReportName = m_oResourceManger.GetResourceString(oCurrentList.TitleText, RAMV.Res.RStrings.RHNullString);
					//This is basically negation of resetting the UOM on startup. Now if we use the reporter we can have 
					//at least the last printout with appropriate UOM settings. And Reset upon each startup.
					CUOMSettings.WriteRegistry(RAMV.Res.RStrings.RHRAMV162, RAMV.Res.RStrings.RPANRPSFontWatch, RAMV.Res.RStrings.RPSTRUE);

					InitiaiseReporter_NET();
					m_oReporterNet.StartListReport(oFlexArray1, sReportName);
				}
				// Both reporter references are released whether or not the dialog was confirmed.
				m_oReporter = null;
				m_oReporterNet = null;
				System.GC.Collect();
				return;
			}
			catch (Exception oException)
			{
				CErrorLog oErrorLog = CErrorLog.GetInstance();
				oErrorLog.ShowMessage(oException);
			}
			finally
			{
				SetNormalStatus();
			}
		}

		#endregion
	}
}
