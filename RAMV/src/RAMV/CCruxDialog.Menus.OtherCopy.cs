/*
 * Handles the main form's menu events for the account list and the other lists. Most Select
 * handlers only point the form's HelpProvider at a topic chosen from the current list (m_eLists),
 * while Click handlers switch the language, write registry settings, export the selected rows or
 * change the sheet logo. Before the operations context menu opens, three Update methods enable or
 * disable its items based on the one selected account, its panel-type row (cached in m_oPanelType)
 * and the operator's list permissions in oListOperationSecurity. FindPegParameters runs the
 * advanced locate flow: it filters rows, shows CSearchItemsDialog, loops while the user picks
 * Report or View, and hands an Open choice to Open, sometimes through the Account Assistant.
 * View(Object, String) shows a detail dialog and writes edits back when IsDataChanged reports a
 * change.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ServiceProcess;
using Microsoft.Win32.SafeHandles;
using Microsoft.Win32;
using System.Data;
using System.Management;
using System.Runtime.CompilerServices;
using System.Net;
using System.Net.Http;

using IdentityModel.OidcClient;
using System.DirectoryServices;
using Ixdalin.AccountAssistant.Model;

namespace RAMV
{
	public partial class CCruxDialog : System.Windows.Forms.Form
	{
		#region Class Internal

		/// <summary>
		/// Sets the form's help topic while the delete menu item is highlighted, but only for a
		/// logged-in operator; when m_bLoginStatus is false the previous help keyword stays in
		/// place.
		/// </summary>
		private void oMIDelete_Select(object sender, System.EventArgs e)
		{

			if (this.m_bLoginStatus)
			{
				// Account and template-account lists share one resource-backed topic; every other
				// list supplies its own DeleteHelpString, which is used as the keyword directly
				// without going through m_oResourceManger.
				if (m_eLists == RAMV.Lists.AccountList || this.m_eLists == Lists.TemplateAccountList)
				{
					// The navigator is set to Topic before the keyword is assigned, so the keyword
					// is read as a topic name; the other help handlers repeat this order.
					this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
					this.m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(StringTable.AccountsDeleteHelpString, StringTable.AccountsDeleteHelpString));
				}
				else
				{
					this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
					this.m_oHelpProvider.SetHelpKeyword(this, this.oCurrentList.DeleteHelpString);
				}
			}
		}

		/// <summary>
		/// Chooses the help resource key from the current list: the history list gets the
		/// dynamic-alerts topic, account and template-account lists get the delete topic, and any
		/// other list keeps StringTable.MyComputer; only the chosen key is then resolved through
		/// GetResourceString.
		/// </summary>
		private void oMIDeleteView_Select(object sender, System.EventArgs e)
		{
		    string sHelpString = StringTable.MyComputer;
			if (this.m_eLists == RAMV.Lists.HistoryList)
			{
				sHelpString = StringTable.ActivityLogHelpStringDynamicAlerts;
			}
			else if (m_eLists == RAMV.Lists.AccountList || this.m_eLists == Lists.TemplateAccountList)
			{
				sHelpString = StringTable.AccountsDeleteHelpString;
			}
			else
			{
				sHelpString = StringTable.MyComputer;
			}
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(sHelpString, StringTable.MyComputer));
		}

		/// <summary>
		/// Uses the accounts locate topic whichever list is shown.
		/// </summary>
		private void oMILocate_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.AccountsLocateHelpString, StringTable.MyComputer));
		}

		/// <summary>
		/// There are only two outcomes: the history list gets its filter-option topic, and every
		/// other list, the account lists included, gets the accounts filter topic.
		/// </summary>
		private void oMIFilter_Select(object sender, System.EventArgs e)
		{
			string sHelpString = StringTable.MyComputer;
			if (this.m_eLists == RAMV.Lists.HistoryList)
			{
				sHelpString = StringTable.ActivityLogHelpStringFilterOption;
			}
			else
			{
				sHelpString = StringTable.AccountsFilterHelpString;
			}
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(sHelpString, StringTable.MyComputer));
		}

		private void oMIEnterpriseSoln_Select(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Only the plain account list gets the make-link topic; the template-account list and all
		/// other lists use the StringTable.MyComputer key.
		/// </summary>
		private void oMIMakeLink_Select(object sender, System.EventArgs e)
		{
			string sHelpString = StringTable.MyComputer;
			if (m_eLists == RAMV.Lists.AccountList)
			{
				sHelpString = StringTable.AccountMakeLinkHelp;
			}

			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(sHelpString, StringTable.MyComputer));
		}

        private void oMIBuildRSCCertificate_Select(object sender, System.EventArgs e)
        {
            this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.RAPBuilder, StringTable.RAPBuilderInformation));
        }


		private void oMICloud_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.CloudHelp, StringTable.CloudHelpString));
		}

        /// <summary>
        /// The enable and disable unattended items use different topic keys but pass the same
        /// second argument, StringTable.UnAttendedHelpEnable, to GetResourceString.
        /// </summary>
        private void oMIEnableUnAttended_Select(object sender, System.EventArgs e)
        {
            this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.UnAttendedEnableHelp, StringTable.UnAttendedHelpEnable));
        }


        private void oMIDisableUnattended_Select(object sender, System.EventArgs e)
        {
            this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.UnAttendedDisableHelp, StringTable.UnAttendedHelpEnable));
        }

		/// <summary>
		/// The panels, history, operators, templates and activities items each map to one fixed
		/// topic, independent of the current list.
		/// </summary>
		private void oMIPanels_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.AccountsHelpString, StringTable.MyComputer));
		}

		private void oMIHistory_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.ActivityLogHelp, StringTable.MyComputer));
		}

		private void oMIOperators_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.OperatorsHelp, StringTable.MyComputer));
		}

        private void oMITemplates_Select(object sender, System.EventArgs e)
        {
            this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.TemplatesHelp, StringTable.MyComputer));
        }

		private void oMIActivities_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.ActivityLogHelpSuperVisor, StringTable.MyComputer));
		}

		/// <summary>
		/// Unlike most handlers here, this one passes StringTable.TabularView instead of
		/// StringTable.MyComputer as the second argument.
		/// </summary>
		private void oMIWindows_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.WindowsHelp, StringTable.TabularView));
		}

		private void oMIRemoteProgrammerHelp_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.RMVOHelp, StringTable.MyComputer));
		}

		private void oMIAboutRemoteProgrammer_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.AboutRemoteProgrammer, StringTable.AboutRemaoteProgrammerHelp));
		}


		/// <summary>
		/// Function to reload the tab data  of the configuration form
		/// The activity type,securityandLockFile are reloaded by this function.
		/// </summary>
		private void ReloadConfigTabData()
		{
			// The three configuration settings reload one after another; nothing here catches an
			// exception, so a failure in one stops the later ones.
			RAMV.ConfigurationSettings.CActivityTypeSettings.ReloadData();
			RAMV.ConfigurationSettings.CSecuritySettings.ReloadData();
			RAMV.ConfigurationSettings.CDatalockSettings.ReloadData();
		}

		#endregion
		#region Event Handlers

		private void View(string type)
		{
            // Returns without action when the grid's view has no rows or when SelectedKey equals
            // StringTable.MyComputer. The cast requires dgList.DataSource to be a DataView; any
            // other source throws InvalidCastException here.
            if (((System.Data.DataView)dgList.DataSource).Table.Rows.Count == 0 || SelectedKey == StringTable.MyComputer)
            {
                return;
            }
			// Passes the current SelectedKey and the requested view type to the two-argument
			// overload.
			this.View(SelectedKey, type);
		}

		/// <summary>
		/// This function is used to View the selected device from itsdetails from th view dialog box.
		/// </summary>
		/// <param name="oSelectedKey">This parameter is used to select the GUID of asset selcted from the list</param>
		/// <param name="type">This is the parameter calls diffrent views</param>
		private void View(Object oSelectedKey, String type)
		{
			try
			{
				// The toolbar item at index 1 acts as the gate: when it is disabled the method
				// returns at once, and the finally block still calls SetNormalStatus even though
				// SetBusyStatus was never reached.
				System.Windows.Forms.ToolStripItem tbViewDetails = tbMain.Items[1];
				if (!tbViewDetails.Enabled)
				{
					return;//do nothing
				}

				this.SetBusyStatus();
				// Both new-item flags are cleared before CreateViewObject runs, so they are
				// already false when the dialog is built for an existing record.
				m_bIsNew = false;
				m_bIsNewTemplate = false;
				this.CreateViewObject(type);
				this.m_oDataView.OperatorData = this.m_oLoggedOperator;
				// The record is fetched by key from the current list, and data editing starts
				// disabled. EditAllowed comes from the single-selection operation table; its Edit
				// entry must be a bool, otherwise the cast throws InvalidCastException, which the
				// catch below does not handle.
				this.m_oDataView.Data = this.oCurrentList.Select(oSelectedKey);
				this.m_oDataView.AllowDataEdit = false;
				this.m_oDataView.EditAllowed = (bool)this.oCurrentList.GetListOperations(ItemsSelected.OneItemSelected)[ToolBarItems.Edit];
				this.m_oDataView.DisplayDialog();
				// Data is read back from m_oDataView and written to the list before DestroyDialog.
				// Refreshing the list and the links afterwards makes the grid and links show the
				// updated record.
				if (this.IsDataChanged())
				{
					this.oCurrentList.Update(this.m_oDataView.Data);
					this.m_oDataView.DestroyDialog();
					this.RefreshList();
					this.RefreshLinks();
				}
				else
				{
					this.m_oDataView.DestroyDialog();
				}
			}
			catch (FormatException oException)
			{
                // Only FormatException is reported through the error log; any other exception
                // propagates to the caller after the finally block restores the normal status.
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(oException);
			}
			finally
			{
				this.SetNormalStatus();
			}
		}
		#endregion

		#region Events

		/// <summary>
		/// Each language item follows the same steps: show busy status, apply the language by its
		/// ID, disable the chosen item and restore normal status. There is no try/finally, so
		/// SetNormalStatus runs only if SetLanguageParameters returns normally.
		/// </summary>
		private void oMIGreek_Click(object sender, System.EventArgs e)
		{
			this.SetBusyStatus();
			this.SetLanguageParameters(Languages.GreekLanguageID);
			oMIGreek.Enabled = false;
			this.SetNormalStatus();
		}

		private void oMIPolish_Click(object sender, System.EventArgs e)
		{
			this.SetBusyStatus();
			this.SetLanguageParameters(Languages.PolishLanguageID);
			oMIPolish.Enabled = false;
			this.SetNormalStatus();
		}

		private void oMIPortuguese_Click(object sender, System.EventArgs e)
		{
			this.SetBusyStatus();
			this.SetLanguageParameters(Languages.PortugueseLanguageID);
			oMIPortuguese.Enabled = false;
			this.SetNormalStatus();
		}

		private void oMIRussian_Click(object sender, System.EventArgs e)
		{
			this.SetBusyStatus();
			this.SetLanguageParameters(Languages.RussianLanguageID);
			oMIRussian.Enabled = false;
			this.SetNormalStatus();
		}
		
		private void oMITurkish_Click(object sender, System.EventArgs e)
		{
			this.SetBusyStatus();
			this.SetLanguageParameters(Languages.TurkishLanguageID);
			oMITurkish.Enabled = false;
			this.SetNormalStatus();
		}

		private void oMICzech_Click(object sender, System.EventArgs e)
		{
			this.SetBusyStatus();
			this.SetLanguageParameters(Languages.CzechLanguageID);
			oMICzech.Enabled = false;
			this.SetNormalStatus();
		}
		private void oMIDanish_Click(object sender, System.EventArgs e)
		{
			this.SetBusyStatus();
			this.SetLanguageParameters(Languages.DanishLanguageID);
			oMIDanish.Enabled = false;
			this.SetNormalStatus();
		}
		private void oMIHungarian_Click(object sender, System.EventArgs e)
		{
			this.SetBusyStatus();
			this.SetLanguageParameters(Languages.HungarianLanguageID);
			oMIHungarian.Enabled = false;
			this.SetNormalStatus();
		}
		private void oMIDutch_Click(object sender, System.EventArgs e)
		{
			this.SetBusyStatus();
			this.SetLanguageParameters(Languages.DutchLanguageID);
			oMIDutch.Enabled = false;
			this.SetNormalStatus();
		}

		/// <summary>
		/// To Display the administrative alerts pop up window
		/// </summary>
		private void AdministrativeAlerts()
		{
			// Only operators with an AuthorityLevel of 15 or more are checked; lower levels never
			// see the alert.
			if (m_oLoggedOperator.AuthorityLevel >= 15)
			{
				System.Data.DataTable dtAdminAlert = RAMV.DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(RAMV.DataBaseManager.TableType.GeneralInfo);
				// The first column of the first GeneralInfo row is cast straight to bool, so a
				// DBNull or non-bool value throws; an empty table skips the alert.
				if (dtAdminAlert.Rows.Count > 0 && (bool)dtAdminAlert.Rows[0][0])
				{
					object oTemp = new object();
					// The GeneralInfo record is written with a new plain object before the message
					// box is shown, so the write happens whether or not the user reads the
					// message.
					RAMV.DataBaseManager.CDatabaseManager.GetInstance().SetRecord(RAMV.DataBaseManager.DataType.GeneralInfo, oTemp);
					RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(StringTable.AdministrativeAlerts, StringTable.CruxDialogBoxCaption), m_oResourceManger.GetResourceString(StringTable.InformationMessage, StringTable.CruxDialogBoxCaption), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
		    // Update the context menu acccording to the Unattended status
        private void UpdateUnattendedStatus()
        {
            // Works only for the plain account list with exactly one selected key; any other state
            // disables the two unattended items and the make-link item. Any exception is
            // swallowed, leaving the items in whatever state they had reached.
            try
            {
                if (m_eLists == RAMV.Lists.AccountList && SelectedKeys(DeleteItems.SelectedItems).Count == 1)
                {
                    #region Update Enable and Disable according to the Unattended Authorization status
                    this.oMIMakeLink.Enabled = true;
                    // This if has no braces, so it governs only the switch, and the else further
                    // down pairs with it. When the file named by StringTable.UOMReciever is
                    // missing from the DesktopManager folder, the unattended items and their
                    // separator are hidden instead of being enabled or disabled.
                    if(System.IO.File.Exists(RAMV.GlobalSettings.CGlobalSettings.GetFolderValue(RAMV.GlobalSettings.FolderType.DesktopManager) + StringTable.UOMReciever))
                    switch (this.UnAttendedStatus())
                    {
                        case -1://no connection
                            oMIEnableUnAttended.Enabled = false;
                            oMIDisableUnattended.Enabled = false;
                            
                            break;
                        case 0://not assigned
                            // Enable is offered only when the account's TimeWindowAssignment is
                            // neither StringTable.EmptyGuidString nor StringTable.MyComputer and
                            // PanelSyncOption is nonzero. For example, an assignment key with
                            // PanelSyncOption 0 leaves Enable off, and the same key with
                            // PanelSyncOption 1 turns it on. Disable stays off.
                            RAMV.DataStorage.CAccountData oCurrentItemData = (RAMV.DataStorage.CAccountData)oCurrentList.Select(SelectedKey);

                            if (oCurrentItemData.TimeWindowAssignment == StringTable.EmptyGuidString || oCurrentItemData.PanelSyncOption == 0)//no Assign
                                oMIEnableUnAttended.Enabled = false;
                            else
                                oMIEnableUnAttended.Enabled = true;

                            

                            oMIDisableUnattended.Enabled = false;

                            if (oCurrentItemData.TimeWindowAssignment == StringTable.MyComputer)
                            {
                                oMIEnableUnAttended.Enabled = false;
                            }
                            break;
                        case 1://Enabled
                            oMIEnableUnAttended.Enabled = false;
                            oMIDisableUnattended.Enabled = true;


                            RAMV.DataStorage.CAccountData oCurrentAccountData = (RAMV.DataStorage.CAccountData)oCurrentList.Select(SelectedKey);

                            // Disable is offered by default, but when the assignment is not
                            // StringTable.MyComputer and the UnattendedConnections table has no
                            // rows for it, both items are turned off.
                            if (oCurrentAccountData.TimeWindowAssignment == StringTable.MyComputer || (RAMV.DataBaseManager.CDatabaseManager.GetInstance().GetRowCount(RAMV.DataBaseManager.TableType.UnattendedConnections, oCurrentAccountData.TimeWindowAssignment) > 0))
                            {
                            }
                            else
                            {
                                //Disable the Items
                                oMIEnableUnAttended.Enabled = false;
                                oMIDisableUnattended.Enabled = false;

                            }

                            break;
                        // Code 2 applies exactly the same rules as code 0.
                        case 2://not Enabled
                            RAMV.DataStorage.CAccountData oAccountData1 = (RAMV.DataStorage.CAccountData)oCurrentList.Select(SelectedKey);

                            if (oAccountData1.TimeWindowAssignment == StringTable.EmptyGuidString || oAccountData1.PanelSyncOption == 0)//no Assign
                                oMIEnableUnAttended.Enabled = false;
                            else
                                oMIEnableUnAttended.Enabled = true;

                            oMIDisableUnattended.Enabled = false;
                            if (oAccountData1.TimeWindowAssignment == StringTable.MyComputer)
                            {
                                oMIEnableUnAttended.Enabled = false;
                            }
                            break;
                        // Code 3 applies exactly the same rules as code 1.
                        case 3://need to disable
                            oMIEnableUnAttended.Enabled = false;
                            oMIDisableUnattended.Enabled = true;

                            RAMV.DataStorage.CAccountData oCurrentAccountData1 = (RAMV.DataStorage.CAccountData)oCurrentList.Select(SelectedKey);

                            if (oCurrentAccountData1.TimeWindowAssignment == StringTable.MyComputer || (RAMV.DataBaseManager.CDatabaseManager.GetInstance().GetRowCount(RAMV.DataBaseManager.TableType.UnattendedConnections, oCurrentAccountData1.TimeWindowAssignment) > 0))
                            {
                            }
                            else
                            {
                                //Disable the Items
                                oMIEnableUnAttended.Enabled = false;
                                oMIDisableUnattended.Enabled = false;

                            }
                            break;
                    }
                    #endregion

                    #region Hide if No Unattended option in the settings
                    else
                    {
                        // Only Visible is changed here, and this method never sets Visible back to
                        // true for these items.
                        oMIEnableUnAttended.Visible = false;
                        oMIDisableUnattended.Visible = false;
                        oMISeparatorUnAttended.Visible = false;
                    }
                    #endregion
                }
                else
                {
                   oMIEnableUnAttended.Enabled = false;
                   oMIDisableUnattended.Enabled = false;
                   oMIMakeLink.Enabled = false;
                }
            }
            catch
            {
            }
       }

        private void UpdateCloudSatus()
        {
            // Applies to account and template-account lists with exactly one selection. The cloud
            // item is disabled first, so an exception anywhere later leaves it disabled when the
            // empty catch swallows it.
            try
            {
                if ((m_eLists == RAMV.Lists.AccountList || m_eLists == Lists.TemplateAccountList) && SelectedKeys(DeleteItems.SelectedItems).Count == 1)
                {
                    RAMV.ConfigurationSettings.CSecuritySettings oSecurity = RAMV.ConfigurationSettings.CSecuritySettings.GetInstance();
                    oMICloud.Enabled = false;
                    //If enterprise update not disabled in Authorization module, check if Remotely updatable is set for that order
                    RAMV.DataStorage.CAccountData oCurrentAccountData = (RAMV.DataStorage.CAccountData)oCurrentList.Select(SelectedKey);

                    // m_oPanelType is loaded from the database once and then reused by this method
                    // and UpdateRAPBuilderStatus; the new empty DataTable is replaced right away
                    // by the loaded one.
                    if (m_oPanelType == null)
                    {
                        m_oPanelType = new System.Data.DataTable();
                        m_oPanelType = DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.PanelType);
                    }
                    // The filter compares the panel-type code column with the account's PanelType
                    // as a number; for PanelType 12 the expression is StringTable.PanelTypeCode
                    // followed by =12.
                    System.Data.DataRow[] DataRows = m_oPanelType.Select("" + StringTable.PanelTypeCode + "=" + oCurrentAccountData.PanelType.ToString());
                    // The item is enabled only if the operator may use the enterprise solution,
                    // exactly one panel-type row matches, and that row's RemotelyUpdateable value
                    // converts to true; zero matching rows or several keep it disabled.
                    if (oSecurity.OperationAllowed(RAMV.ConfigurationSettings.SecuredOperations.EnterpriseSolution) && DataRows!=null && DataRows.Length==1 && Convert.ToBoolean(DataRows[0][StringTable.RemotelyUpdateable]))
                    {
                        oMICloud.Enabled = true;
                    }
                }
                else
                {
                    oMICloud.Enabled = false;
                }
            }
            catch
            {
            }
        }

        public void UpdateRAPBuilderStatus()
        {
            try
            {
                // Unlike the cloud check, only the plain account list qualifies. The menu item and
                // toolbar item 7 are disabled first and re-enabled together, so they end in the
                // same state whenever the method finishes without an exception.
                if (m_eLists == RAMV.Lists.AccountList && SelectedKeys(DeleteItems.SelectedItems).Count == 1)
                {
                    this.oMIBuildRSCCertificate.Enabled = false;
                    tbMain.Items[7].Enabled = false;
                    string SelectedProductName = StringTable.EmptyGuidString;
                    // The product code comes from the grid's current binding position, not from
                    // SelectedKey, and is kept as text. When no row is current, it stays
                    // StringTable.EmptyGuidString and goes into the filter as is.
                    System.Data.DataRow ItemRow = ((System.Data.DataRowView)this.dgList.BindingContext[dgList.DataSource, dgList.DataMember].Current).Row;
                    if (ItemRow != null)
                    {
                        SelectedProductName = ItemRow[StringTable.Product].ToString();

                    }
                    
                    if (m_oPanelType == null)
                    {
                        m_oPanelType = new System.Data.DataTable();
                        m_oPanelType = DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.PanelType);
                    }
                    System.Data.DataRow[] DataRows = m_oPanelType.Select("" + StringTable.PanelTypeCode + "=" + SelectedProductName);
                    // The is-bool test keeps a missing or non-bool RAPBuilder entry from throwing.
                    // The item is enabled only for an allowed operator, a single matching
                    // panel-type row and a code listed in ProductID.
                    if (oListOperationSecurity[ToolBarItems.RAPBuilder] is bool && (bool)oListOperationSecurity[ToolBarItems.RAPBuilder] &&  DataRows!=null && DataRows.Length==1 && ProductID.Contains(Convert.ToInt32(DataRows[0][StringTable.PanelTypeCode].ToString())))
                    {
                        this.oMIBuildRSCCertificate.Enabled = true;
                        tbMain.Items[7].Enabled = true;
                    }
                }
                else
                {
                    this.oMIBuildRSCCertificate.Enabled = false;
                    tbMain.Items[7].Enabled = false;
                }
            }
            catch
            {
            }
            
        }

        public void UpdateAccountAssistantMenuItemStatus()
        {
            // Only the account list with exactly one selection is evaluated; in any other state
            // this method leaves the Account Assistant item as it was.
            try
            {
                if (m_eLists == RAMV.Lists.AccountList && SelectedKeys(DeleteItems.SelectedItems).Count == 1)
                {
                    this.oMIOpenAccountAssistant.Enabled = false;
                    int nPanelType = 0;                    
                    System.Data.DataRow ItemRow = ((System.Data.DataRowView)this.dgList.BindingContext[dgList.DataSource, dgList.DataMember].Current).Row;
                    if (ItemRow != null)
                    {
                        // Convert.ToInt32 throws FormatException for a non-numeric product value;
                        // the empty catch then leaves the item disabled, since it was turned off
                        // just before.
                        nPanelType = Convert.ToInt32(ItemRow[StringTable.Product].ToString());
                    }
                    
                    // Requires a true bool AccountAssistant permission, a panel type contained in
                    // list, and iAppType equal to 0.
                    if (oListOperationSecurity[ToolBarItems.AccountAssistant] is bool && (bool)oListOperationSecurity[ToolBarItems.AccountAssistant] && list.Contains(nPanelType) && iAppType == 0)
                    {
                        this.oMIOpenAccountAssistant.Enabled = true;
                    }
                    else
                    {
                        this.oMIOpenAccountAssistant.Enabled = false;
                    }
                }
            }
            catch
            {
            }

        }


        /// <summary>
        /// Runs each time the operations menu opens, so the unattended, cloud and RAP builder items
        /// match the selection at that moment; the Account Assistant item is not refreshed here.
        /// </summary>
        private void oMIOperations_Popup(object sender, System.EventArgs e)
        {
            UpdateUnattendedStatus();
            UpdateCloudSatus();// Update the context menu acccording to the cloud enterprise solution status
            UpdateRAPBuilderStatus();
        }

		private void oMILanguages_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.Languages, StringTable.MyComputer));
		}


		private void oMIStartUOM_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The UOM registry location is created before each write, and the StatusActivity
				// value is set to Start; any exception is caught and not reported.
				RAMV.GlobalSettings.CUOMSettings.CreateUOMRegistry(); 
				RAMV.GlobalSettings.CUOMSettings.WriteInUOMRegistry(@"StatusActivity", "Start");
			}
			catch (Exception ex)
			{
				ex.ToString();
			}
		}

		private void oMIStopUOM_Click(object sender, System.EventArgs e)
		{
			try
			{
				RAMV.GlobalSettings.CUOMSettings.CreateUOMRegistry(); 
				// Stopping writes StringTable.EmptyGuidString to the same StatusActivity value
				// that the start item sets.
				RAMV.GlobalSettings.CUOMSettings.WriteInUOMRegistry(@"StatusActivity", StringTable.EmptyGuidString);

			}
			catch (Exception ex)
			{
				ex.ToString();
			}
		}



		/// <summary>
		/// Same sequence as the other language items earlier in the class.
		/// </summary>
		private void oMINorwegian_Click(object sender, System.EventArgs e)
		{
			this.SetBusyStatus();
			this.SetLanguageParameters(Languages.NorwegianLanguageID);
			oMINorwegian.Enabled = false;
			this.SetNormalStatus();
		}

		private void oMINorwegian_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.Languages, StringTable.MyComputer));
		}

		/// <summary>
		/// Returns false only after an Open choice in the search dialog. A cancel, an empty search
		/// from the start, the end of the Report and View loop, and any exception all return true.
		/// </summary>
		private bool FindPegParameters(System.Data.DataTable oDataTable, System.Data.DataTable oViewedDataTable, CLocateDialog.AdvanceOptions m_sAdvanceOptions)
		{
			try
			{
				System.Data.DataRow[] oDataRows = null;
				short nMatchIfIndex = m_sAdvanceOptions.A_MatchIfIndex;
				short nLocateWhatLength = m_sAdvanceOptions.A_LocateWhatLength;
				int nSearchCriterio = m_sAdvanceOptions.A_SearchCriterio;
				// Single quotes in the search text are replaced with StringTable.DoubleSingleQuote
				// before the text is used in the search dialog and row filters.
				string sSearchText = m_sAdvanceOptions.A_LocateWhat.Replace(StringTable.SingleQuote, StringTable.DoubleSingleQuote);
				string sStartLocate = m_sAdvanceOptions.A_SearchFrom;
				CLocateDialog oLocate = new CLocateDialog();
				// A nonzero criterion reloads the whole list with the advanced filter applied and
				// takes every row of the resulting TableData. GetAllData is reset in finally even
				// if loading throws, while AdvancedLocate stays set.
				if (nSearchCriterio != 0)
				{
					try
					{
						this.oCurrentList.GetAllData = true;
						oCurrentList.AdvancedLocate = true;
						((CAccountList)oCurrentList).AdvanceLocateFilter(m_sAdvanceOptions);
						oViewedDataTable = oCurrentList.TableData;
						oDataRows = oViewedDataTable.Select();
					}
					finally
					{
						this.oCurrentList.GetAllData = false;
					}
				}
				else
				{
					// With criterion 0, the filter text from AdvanceLocateFilter is rewritten by
					// three replacements and applied to the table passed in. Both branches cast
					// oCurrentList to CAccountList, so any other list type throws
					// InvalidCastException, which the outer catch reports.
					string sFilterString = ((CAccountList)oCurrentList).AdvanceLocateFilter(m_sAdvanceOptions);
					sFilterString = sFilterString.Replace(StringTable.AdvanceLocateFilterPrefix, StringTable.MyComputer);
					sFilterString = sFilterString.Replace(StringTable.LocateFilterOldPattern, StringTable.LocateFilterNewPattern);
					sFilterString = sFilterString.Replace(StringTable.LocateFilterOldChar, StringTable.LocateFilterNewChar);
					oDataRows = oViewedDataTable.Select(sFilterString);
				}
				//No rows in search the locate string
				if (oViewedDataTable != null && oViewedDataTable.Rows.Count == 0 && sStartLocate == StringTable.LocateFromStart)
				{
					return true;
				}
				CSearchItemsDialog oSearchItemsDialog = new CSearchItemsDialog();
				oSearchItemsDialog.TableStyle = this.oCurrentList.TableStyle;
				SearchItemsDialogResult oSearchItemsDialogResult = SearchItemsDialogResult.Cancel;
				oSearchItemsDialog.SetOperations(this.oListOperationSecurity);
				oSearchItemsDialog.CurrentList = this.m_eLists;
				oSearchItemsDialog.OperatorGUID = this.m_oLoggedOperator.GUID;
				// The first display passes false for both flags; the loop below redisplays with
				// true for both.
				oSearchItemsDialogResult = oSearchItemsDialog.DisplayDialogwithProgressBar(oDataRows, oDataTable, oViewedDataTable, sSearchText, false, false, nMatchIfIndex, nLocateWhatLength);
				bool bFirstTime = false;
				// The first pass handles the result of the display above, and later passes show
				// the dialog again. For example, choosing View and then Cancel runs View on pass
				// one, redisplays on pass two, gets Cancel, matches no case and leaves through the
				// while condition, returning true.
				do
				{
					if (oSearchItemsDialogResult == SearchItemsDialogResult.Cancel)
					{
						return true;
					}

					if (bFirstTime)
					{
						oSearchItemsDialogResult = oSearchItemsDialog.DisplayDialogwithProgressBar(oDataRows, oDataTable, oViewedDataTable, sSearchText, true, true, nMatchIfIndex, nLocateWhatLength);
					}
					else
					{
						bFirstTime = true;
					}
					oSearchItemsDialog.SetOperations(this.oListOperationSecurity);
					oSearchItemsDialog.CurrentList = this.m_eLists;

					// SelectedKey is updated on every pass from the dialog's current choice,
					// including a pass that ends in Cancel after a redisplay.
					SelectedKey = oSearchItemsDialog.GetSelectedKey(this.oCurrentList.KeyName);

					switch (oSearchItemsDialogResult)
					{
						case RAMV.SearchItemsDialogResult.Open:
                            if (this.m_eLists == RAMV.Lists.AccountList)
                            {
                                #region Account Assistant Code
                                // The connect-navigation flag is reset before each Open, so only a
                                // RAWCONNECTION result from the Account Assistant sets it.
                                Globals.SetNavigateToConnectRegistory(false);
                                int nPanelType = ((RAMV.DataStorage.CAccountData)(RAMV.RAMVTypeLib.IData)this.oCurrentList.Select(oSearchItemsDialog.GetSelectedKey(this.oCurrentList.KeyName))).PanelType;
                                System.Data.DataTable dtGlobalConfig = RAMV.DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.GlobalConfigData);
                                dtGlobalConfig.TableName = StringTable.GlobalConfigurationList;
                                // The Account Assistant path is taken when the operator's
                                // GlobalConfigData row has AccountAssistance equal to
                                // StringTable.EmptyGuidString, the panel type is in list, and
                                // iAppType is 0. If no row matches the operator, indexing [0]
                                // throws and the catch returns true.
                                if (dtGlobalConfig.Select(StringTable.OperatorGUID + this.m_oLoggedOperator.GUID + StringTable.SingleQuote)[0][StringTable.AccountAssistance].ToString() == StringTable.EmptyGuidString && list.Contains(nPanelType) && iAppType == 0)
                                {
                                    if (RAMV.ConfigurationSettings.CSecuritySettings.GetInstance().OperationAllowed(RAMV.ConfigurationSettings.SecuredOperations.AccountAssistant) == true) 
                                    {
                                        // The list is refreshed whatever the assistant returned;
                                        // only SUCCESS and RAWCONNECTION go on to open the
                                        // account, and any other result opens nothing.
                                        ExitActions AAReturn = this.OpenAccountAssistant(oSearchItemsDialog.GetSelectedKey(this.oCurrentList.KeyName));

                                        this.RefreshList();
                                        if (AAReturn == ExitActions.SUCCESS)
                                        {
                                            this.Open(oSearchItemsDialog.GetSelectedKey(this.oCurrentList.KeyName), sSearchText);
                                        }
                                        else if (AAReturn == ExitActions.RAWCONNECTION)
                                        {
                                            Globals.SetNavigateToConnectRegistory(true);
                                            this.Open(oSearchItemsDialog.GetSelectedKey(this.oCurrentList.KeyName), sSearchText);
                                        }
                                    }
                                    else 
                                    {
                                        // A denied operator gets a warning, and the method still
                                        // returns false below although nothing was opened.
                                        RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(StringTable.AAAccessDenied, StringTable.AAAccessDeniedString) + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(StringTable.ContactSupervisor, StringTable.ContactSupervisor), m_oResourceManger.GetResourceString(StringTable.SaveConfiguration, StringTable.AccountAssistant), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                                else
                                {
                                    #endregion
                                    this.Open(oSearchItemsDialog.GetSelectedKey(this.oCurrentList.KeyName), sSearchText);
                                }
                            }
                            else
                            {
                                this.Open(oSearchItemsDialog.GetSelectedKey(this.oCurrentList.KeyName), sSearchText);
                            }
							// Open ends the locate flow at once, while Report and View go back to
							// the dialog.
							return false;
						case RAMV.SearchItemsDialogResult.Report:
							PanelReportClick(oSearchItemsDialog.GetSelectedKey(this.oCurrentList.KeyName));
							break;
						case RAMV.SearchItemsDialogResult.View:
							View(oSearchItemsDialog.GetSelectedKey(this.oCurrentList.KeyName));
							break;
					}
				} while ((oSearchItemsDialogResult == RAMV.SearchItemsDialogResult.Report) || (oSearchItemsDialogResult == RAMV.SearchItemsDialogResult.View));
				return true;
			}
			catch (Exception ex)
			{
				RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(ex);
                return true;
			}
		}

		private void ExportSelection()
		{
			// Builds the export-selected menu label from two resource strings joined by
			// StringTable.sSpace, then replaces StringTable.MenuAccelerator with
			// StringTable.MyComputer. The MenuItem(string, EventHandler) constructor wires the
			// handler to Click, so oMIExportSelected_Select runs when the item is clicked.
			string strMsg = m_oResourceManger.GetResourceString(StringTable.Export, StringTable.WinstationPort) + StringTable.sSpace + m_oResourceManger.GetResourceString(StringTable.Selected, StringTable.FTPAccount);
			strMsg = strMsg.Replace(StringTable.MenuAccelerator, StringTable.MyComputer);
			oMIExportSelected = new System.Windows.Forms.MenuItem(strMsg, new System.EventHandler(this.oMIExportSelected_Select));
		}

		private void oMIExportSelected_Select(object sender, System.EventArgs e)
		{
            this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.ExportHelp, StringTable.MyComputer));
            // Besides setting the help topic, this handler runs the whole export. The result of
            // ShowDialog is ignored; a FileName equal to StringTable.MyComputer is what stops the
            // export.
            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog1.Filter = StringTable.RAMVArchiveFiles;
            saveFileDialog1.Title = m_oResourceManger.GetResourceString(StringTable.ExportToFile, StringTable.ExportToFileTitle);
            saveFileDialog1.ShowDialog();

            // If the file name is an empty string there is nothing to save.
            if (saveFileDialog1.FileName == StringTable.MyComputer)
            {
                return;
            }
            RAMV.Archive.CExport oExport = null;
            // The extension check compares the upper-cased file name, so it can only match if
            // StringTable.ExportFileExtension is upper case; when it does not match,
            // StringTable.AdvancedFilterFileExtension is appended.
            if (!saveFileDialog1.FileName.ToUpper(new System.Globalization.CultureInfo(StringTable.MyComputer)).EndsWith(StringTable.ExportFileExtension))
            {
                saveFileDialog1.FileName += StringTable.AdvancedFilterFileExtension;
            }
            // A new CExportXML is created on each call, so the Oncomplete handler is attached once
            // to a fresh exporter.
            oExport = new RAMV.Archive.CExportXML();
            System.Collections.ArrayList alPanelList = this.SelectedKeys(DeleteItems.SelectedItems);

            // Combo index 3 marks the export as a template export.
            if (cmbLists.SelectedIndex == 3)
            {
                oExport.ExportTemplate = true;

            }
            oExport.LoggedUser = this.m_oLoggedOperator.UserName;
            oExport.PanelList = alPanelList;
            // Controls are disabled before the export starts and re-enabled by oExport_Oncomplete;
            // the handler is attached before ExportData, so it is in place even if the export
            // finishes within the call.
            this.DisabletheControls();
            oExport.Oncomplete += new RAMV.Archive.EnableControls(this.oExport_Oncomplete);
            oExport.ExportData(saveFileDialog1.FileName);
        }

		private void oExport_Oncomplete(System.EventArgs e)
		{
			this.EnabletheControls();
		}

        private void CCruxDialog_SizeChanged(object sender, System.EventArgs e)
        {
        }

		private void CCruxDialog_ResizeBegin(object sender, EventArgs e)
		{
			// The window position is saved under StringTable.CCruxDesktopManager as X, Y, width
			// and height joined by StringTable.Comma; for Location (100, 50) and size 800 by 600
			// the four parts are 100, 50, 800 and 600.
			if (this.WindowState == FormWindowState.Maximized || this.WindowState == FormWindowState.Minimized)
			{
				RAMV.GlobalSettings.CGlobalSettings.WriteUserConfigRegKey(StringTable.CCruxDesktopManager, StringTable.WindowPosition, Location.X + StringTable.Comma + Location.Y + StringTable.Comma + Width + StringTable.Comma + Height);
			}
		}

		private void CCruxDialog_ResizeEnd(object sender, EventArgs e)
		{
			// Writes the same four-part value under the same key as ResizeBegin, using the
			// Location and size at the end of the resize.
			if (this.WindowState != FormWindowState.Maximized || this.WindowState != FormWindowState.Minimized)
			{
				RAMV.GlobalSettings.CGlobalSettings.WriteUserConfigRegKey(StringTable.CCruxDesktopManager, StringTable.WindowPosition, Location.X + StringTable.Comma + Location.Y + StringTable.Comma + Width + StringTable.Comma + Height);
			}
		}

        /// <summary>
        /// To change the ramv logo in the RAMVSheets
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void oMIChangeLogo_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only an OK result writes the chosen path to the IMAGE_PATH registry value and
                // flips the two logo checkmarks; cancelling changes nothing. If the registry write
                // throws, the checkmarks stay as they were.
                System.Windows.Forms.OpenFileDialog OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
                OpenFileDialog.Filter = "Image Files(*.GIF;*.TIF;*.JPG;*.BMP)|*.GIF;*.TIF;*.JPG;*.BMP|All files (*.*)|*.*";
                OpenFileDialog.Title = "Select Logo";
                if(OpenFileDialog.ShowDialog() == DialogResult.OK)//Show dialog and names the choosen image file
                {
                    RAMV.GlobalSettings.CUOMSettings.WriteRegistry("HKEY_CURRENT_USER\\SOFTWARE\\IXDALIN\\RAMV DESKTOP MANAGER", "IMAGE_PATH", OpenFileDialog.FileName);
                     
                    // The two logo items act as a pair: after either click succeeds, exactly one
                    // of them is checked.
                    oMIChangeLogo.Checked=true;              // Set MenuItem Change logo
                    oMIUseIxdalinLogo.Checked = false;         // Reset MenuItem Default Logo
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        /// <summary>
        /// To set the default logo to RAMVSheets
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void oMIUseIxdalinLogo_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The built-in image path is the DesktopManager folder joined to a fixed relative
                // path, and it goes to the same IMAGE_PATH value that a custom logo uses.
                RAMV.GlobalSettings.CUOMSettings.WriteRegistry("HKEY_CURRENT_USER\\SOFTWARE\\IXDALIN\\RAMV DESKTOP MANAGER", "IMAGE_PATH", (RAMV.GlobalSettings.CGlobalSettings.GetFolderValue(RAMV.GlobalSettings.FolderType.DesktopManager) + "\\REMOTEPROGRAMMER/COMMON/External_Files/Sheet_Formation/RAMV_LOGO.jpg"));
                oMIChangeLogo.Checked = false;                                              // Reset MenuItem Change logo
                oMIUseIxdalinLogo.Checked = true;                                             // Set MenuItem Default Logo
                
            }
            catch(Exception ex)
            {
                ex.ToString();
            }
        }
        private void oMICustomText_Click(object sender, System.EventArgs e)
        {
            // The dialog is shown modally, and nothing is read back from it here.
            CustomTextDetails ctd = new CustomTextDetails();
            ctd.ShowDialog();
        }
        #region Context menu select
		/// <summary>
		/// All three logo items share the Logo topic; the custom text item has its own.
		/// </summary>
		private void oMILogo_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.Logo, StringTable.MyComputer));
		}

		private void oMIChangeLogo_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.Logo, StringTable.MyComputer));
		}

		private void oMIUseIxdalinLogo_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.Logo, StringTable.MyComputer));
		}
		private void oMICustomText_Select(object sender, System.EventArgs e)
		{
			this.m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			this.m_oHelpProvider.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(StringTable.CustomText, StringTable.MyComputer));
		}
        #endregion
		#endregion
	}
}
