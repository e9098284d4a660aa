#region using directives

using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Xml.XPath;
using System.Management;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.RAMVTypeLib;
using Microsoft.Win32;
using RAMV.UTIL;
using RAMV.GlobalSettings;
using RAMV.ExceptionHandler;
using RAMV.Archive;
using Ixdalin.AccountAssistant.Model;
using RAMV.GlobalHeader;
#endregion

namespace RAMV
{
    /// <summary>
    /// User Interface class for this dialog.
    /// </summary>
    public partial class CCruxDialog : System.Windows.Forms.Form
    {
        /// <summary>
	/// Event By Client from OpenMenu Drop down
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIOpen_Select(object sender, System.EventArgs e) {
		// Activity and template lists use the edit topic. Every other list uses the search topic.
		string sTopic = GlobalHeaderManager.DESKTOP_SEARCH;
		if ((m_eLists == Lists.ActivityList) || (m_eLists == Lists.TemplateAccountList))
			sTopic = GlobalHeaderManager.DESKTOP_EDIT;
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(sTopic, GlobalHeaderManager.DESKTOP_SEARCH));
	}
	/// <summary>
	/// Event By Client from DeleteMenu Drop down
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIDelete_Select(object sender, System.EventArgs e)
	{
		//Delete help is shown only when an operator is logged in
		if (m_bLoginStatus == true)
		{
		// With no operator logged in, the help keyword is left unchanged. Other lists supply their
		// own delete help string, with no resource lookup.
		if ((m_eLists == Lists.ActivityList) || (m_eLists == Lists.TemplateAccountList))
		{
			m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.DESKTOP_DELETE, GlobalHeaderManager.DESKTOP_EDIT));
		}
		else
		{
			m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			m_oHelpProvider.SetHelpKeyword(this, oCurrentList.DeleteHelpString);
		}
		}
	}
	/// <summary>
	/// Event By Client from view menu Drop down
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIDeleteView_Select(object sender, System.EventArgs e)
	{
		String sTopic = GlobalHeaderManager.DESKTOP_SEARCH;
		// History maps to its own topic, and activity and template lists map to the delete topic.
		// Every other list falls back to search.
		if (m_eLists == Lists.HistoryList)
			sTopic = GlobalHeaderManager.DESKTOP_HISTORY;
		else if ((m_eLists == Lists.ActivityList) || (m_eLists == Lists.TemplateAccountList))
			sTopic = GlobalHeaderManager.DESKTOP_DELETE;
		else
			sTopic = GlobalHeaderManager.DESKTOP_SEARCH;
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(sTopic, GlobalHeaderManager.DESKTOP_SEARCH));	
	}
	/// <summary>
	/// Event By Client from Locate Drop down
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMILocate_Select(object sender, System.EventArgs e)
	{
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.DESKTOP_LOCATE,GlobalHeaderManager.DESKTOP_SEARCH));
	}
	/// <summary>
	/// Event By Client from Filter Drop down
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIFilter_Select(object sender, System.EventArgs e)
	{
		String sTopic = GlobalHeaderManager.DESKTOP_SEARCH;
		if (m_eLists == Lists.HistoryList)
			sTopic = GlobalHeaderManager.DESKTOP_FILTER;
		else
			sTopic = GlobalHeaderManager.DESKTOP_FILTER;
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(sTopic,GlobalHeaderManager.DESKTOP_SEARCH));
	}
	/// <summary>
	/// Event By Client from Tools Drop down
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIEnterpriseSoln_Select(object sender, System.EventArgs e)
	{	
	}
	
	
	/// <summary>
	/// Event By Client from MakeDirectLink Drop down
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIMakeLink_Select(object sender, System.EventArgs e)
	{	
		string sTopic = GlobalHeaderManager.DESKTOP_SEARCH;
		// Only the activity list gets the make-link topic.
		if (m_eLists == Lists.ActivityList)
			sTopic = GlobalHeaderManager.MENU_MAKELINK;
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(sTopic, GlobalHeaderManager.DESKTOP_SEARCH));
	}
    /// <summary>
    /// Event BY Client from BuildInstallation
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
	private void oMIBuildRSCCertificate_Select(object sender, System.EventArgs e)
	{
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_BUILDRAP, GlobalHeaderManager.APP_RAPBUILDER));
	}
	/// <summary>
	/// Cloud Help Menu Selection
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMICloud_Select(object sender, System.EventArgs e)
	{
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_CLOUDONLY, GlobalHeaderManager.MENU_CLOUD));
	}

    /// <summary>
    /// Unattended Enable Help Menu Selection
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
	private void oMIEnableUnAttended_Select(object sender, System.EventArgs e)
	{
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_UNATTENDEDON, GlobalHeaderManager.MENU_UNATTENDED));
	}

    /// <summary>
    /// Unattended Disable Help Menu Selection
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
	private void oMIDisableUnattended_Select(object sender, System.EventArgs e)
	{
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_UNATTENDEDOFF, GlobalHeaderManager.MENU_UNATTENDED));
	}

    /// <summary>
    /// SYstem->Panels Help Menu Selection
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
	private void oMIPanels_Select(object sender, System.EventArgs e)
	{
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_PANELS, GlobalHeaderManager.DESKTOP_SEARCH));
	}

    /// <summary>
    /// System->History Help Menu Selection
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
	private void oMIHistory_Select(object sender, System.EventArgs e)
	{
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_HISTORY, GlobalHeaderManager.DESKTOP_SEARCH));
	}

    /// <summary>
    /// System->Operators Help Menu Selection
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
	private void oMIOperators_Select(object sender, System.EventArgs e)
	{
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_OPERATORS, GlobalHeaderManager.DESKTOP_SEARCH));
	}

    /// <summary>
    /// System->Templates Help Menu Selection
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
	private void oMITemplates_Select(object sender, System.EventArgs e)
	{
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_TEMPLATES, GlobalHeaderManager.DESKTOP_SEARCH));
	}

    /// <summary>
    /// System->Activities Help Menu Selection
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
	private void oMIActivities_Select(object sender, System.EventArgs e)
	{
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_ACTIVITYTYPES, GlobalHeaderManager.DESKTOP_SEARCH));
	}
	/// <summary>
	/// windows selection
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIWindows_Select(object sender, System.EventArgs e)
	{
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.WINDOWS_ACCOUNTPANEL, GlobalHeaderManager.WINDOWS_ACCOUNTPANEL));
	}
	/// <summary>
	/// About Remote Programmer Help Menu Selection
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIRemoteProgrammerHelp_Select(object sender, System.EventArgs e)
	{	
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.ABOUT_RAMVI_HELP, GlobalHeaderManager.DESKTOP_SEARCH));
	}

	/// <summary>
	/// About Remote Programmer Menu select
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIAboutRemoteProgrammer_Select(object sender, System.EventArgs e)
	{
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.ABOUT_ABOUTRAMVI, GlobalHeaderManager.ABOUT_ABOUTRAMVI));	
	}

	/// <summary>
	/// Reloads the activity type, security and data lock settings so that later reads see the
	/// stored values.
	/// </summary>
	private void ReloadConfigTabData()
	{
	       //loading the XML for the activities types
	       CActivityTypeSettings.ReloadData();
	       CSecuritySettings.ReloadData();
	       CDatalockSettings.ReloadData();
	}
	/// <summary>
	/// The Selected Record in the main window is sent to CDataView for editing
	/// </summary>
	/// <param name="type">presentlyonly 1 type -- edit</param>
	private void View(string type)
	{
		// Both checks must pass before anything opens: the grid must hold at least one row and a
		// key must be selected. The cast requires dgList.DataSource to be a DataView.
		if (((DataView)(dgList.DataSource)).Table.Rows.Count == 0 || SelectedKey == string.Empty)
			return;
		View(SelectedKey,type);
	}
	/// <summary>
	/// The Selected Record in the main window is sent to CDataView for editing
	/// </summary>
	/// <param name="type">presentlyonly 1 type -- edit</param>
	private void View(object oSelectedKey, string type)
	{
		try
		{
			// The second toolbar button acts as the gate for viewing. If it is disabled, the
			// dialog is not opened, even when a key is passed in.
			if (!tbMain.Items[1].Enabled)
				return;
			SetBusyStatus();

			// Both "new" flags are cleared before the view object is built, so the dialog treats
			// the data as an existing record and not as a new account or template.
			m_bIsNew = false;
			m_bIsNewTemplate = false;
			CreateViewObject(type);
			m_oDataView.OperatorData = (COperatorData)m_oLoggedOperator;
			m_oDataView.Data = (IData)oCurrentList.Select(oSelectedKey);
			// Editing starts switched off in the dialog. EditAllowed records whether the list
			// allows Edit for a single selected item, for the dialog to use.
			m_oDataView.AllowDataEdit = false;
			m_oDataView.EditAllowed = (bool)(oCurrentList.GetListOperations(ItemsSelected.OneItemSelected))[ToolBarItems.Edit];
			
			m_oDataView.DisplayDialog();

			// The update is written and the list and links refreshed only when IsDataChanged
			// reports a change. An unchanged dialog is just destroyed.
			if (IsDataChanged())
			{
				oCurrentList.Update(m_oDataView.Data);
				//Refresh Data only if there is real changes made to the dialog 
				m_oDataView.DestroyDialog();
				RefreshList();
				RefreshLinks();
			}
			else
				m_oDataView.DestroyDialog();
		}
		catch(System.FormatException va)
		{
			// Only FormatException is caught here. Other exceptions propagate, but the finally
			// block still restores the normal status.
			CErrorLog.GetInstance().ShowMessage(va);
		}
		finally
		{
			SetNormalStatus();
		}
	}

	#region Language Menu Event Handling
	/// <summary>
	/// Event By Client from Language->Greek
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIGreek_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		//Changing the Textual content of the dialog in GREEK language
		SetLanguageParameters(Languages.GREEK);
		// The chosen language item is disabled after the switch, so the active language cannot be
		// picked again.
		oMIGreek.Enabled = false;
		SetNormalStatus();
	}
	/// <summary>
	/// Event By Client from Language->Polish
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIPolish_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		//Changing the Textual content of the dialog in Polish language
		SetLanguageParameters(Languages.POLISH);
		oMIPolish.Enabled = false;
		SetNormalStatus();
	}
	/// <summary>
	/// Event By Client from Language-> Portuguese
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIPortuguese_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		//Changing the Textual content of the dialog in Portuguese language
		SetLanguageParameters(Languages.PORTUGUESE);
		oMIPortuguese.Enabled = false;
		SetNormalStatus();
	}
	/// <summary>
	/// Event By Client from Language-> Russian
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIRussian_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		//Changing the Textual content of the dialog in RUSSIAN language
		SetLanguageParameters(Languages.RUSSIAN);
		oMIRussian.Enabled = false;
		SetNormalStatus();
	}
	
	/// <summary>
	/// Event By Client from Language-> Turkish
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMITurkish_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		//Changing the Textual content of the dialog in Turkish language
		SetLanguageParameters(Languages.TURKISH);
		oMITurkish.Enabled = false;
		SetNormalStatus();
	}
	/// <summary>
	/// Event By Client from Language-> english
	/// </summary>
	private void oMIEnglish_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		SetLanguageParameters(Languages.ENGLISH);
		oMIEnglish.Enabled = false;
		SetNormalStatus();
	}
	/// <summary>
	/// Event By Client from Language-> spanish
	/// </summary>
	private void oMISpanish_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		SetLanguageParameters(Languages.SPANISH);
		oMISpanish.Enabled = false;
		SetNormalStatus();
	}
	/// <summary>
	/// Event By Client from Language-> swedish
	/// </summary>
	private void oMISwedish_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		SetLanguageParameters(Languages.SWEDISH);
		oMISwedish.Enabled = false;
		SetNormalStatus();
	}
	/// <summary>
	/// Event By Client from Language-> french
	/// </summary>
	private void oMIFrench_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		SetLanguageParameters(Languages.FRENCH);
		oMIFrench.Enabled = false;
		SetNormalStatus();
	}
	/// <summary>
	/// Event By Client from Language-> german
	/// </summary>
	private void oMIGerman_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		SetLanguageParameters(Languages.GERMAN);
		oMIGerman.Enabled = false;
		SetNormalStatus();
	}
	/// <summary>
	/// Event By Client from Language-> italian
	/// </summary>
	private void oMIItalian_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		SetLanguageParameters(Languages.ITALIAN);
		oMIItalian.Enabled = false;
		SetNormalStatus();
	}
	/// <summary>
	/// Event By Client from Language-> czech
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMICzech_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		//Changing the Textual content of the dialog in czech language
		SetLanguageParameters(Languages.CZECH);
		oMICzech.Enabled = false;
		SetNormalStatus();
	}
	/// <summary>
	/// Event By Client from Language-> DANISH
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIDanish_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		//Changing the Textual content of the dialog in DANISH language
		SetLanguageParameters(Languages.DANISH);
		oMIDanish.Enabled = false;
		SetNormalStatus();
	}
	/// <summary>
	/// Event By Client from Language-> HUNGARIAN
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIHungarian_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		//Changing the Textual content of the dialog in Hungarian language
		SetLanguageParameters(Languages.HUNGARIAN);
		oMIHungarian.Enabled = false;
		SetNormalStatus();
	}
	/// <summary>
	/// Event By Client from Language->Dutch
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMIDutch_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		//Changing the Textual content of the dialog in dutch language
		SetLanguageParameters(Languages.DUTCH);
		oMIDutch.Enabled = false;
		SetNormalStatus();
	}
	#endregion
		/// <summary>
		/// This method is to getting the entries from database table and send it as administrator aleart
		/// </summary>
		private void AdministrativeAlerts()
		{	
			// Only operators at Administrator level or above receive the alert.
			if(m_oLoggedOperator.AuthorityLevel >= (byte)OperatorLevel.Administrator)
			{
				DataTable oDataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.WorkListAlerts);
				// The flag is read from the first column of the first row. An empty table means no
				// alert, and the cast requires that cell to hold a bool.
				if (oDataTable.Rows.Count > 0 && (bool)oDataTable.Rows[0][0] == true)
				{
					object m_oDataObject = new object(); 
                        // The record is written before the message box is shown, so it happens
                        // however the box is dismissed.
                        CDatabaseManager.GetInstance().SetRecord(DataType.WorkListAlert, m_oDataObject);

					CMessageBox.Show(m_oResourceManger.GetResourceString(GlobalHeaderManager.ONLINE_SERVICE,GlobalHeaderManager.ONLINE_SERVICE_ADMINISTRATOR ), 
						m_oResourceManger.GetResourceString(GlobalHeaderManager.LOGIN_VALIDATION, GlobalHeaderManager.LOGIN_REMOTE_OPERATOR), 
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
			}
		}
		/// <summary>
		/// This method is to update the unattended menu item u/a or not based on the whether RAP Package is installed or not
		/// </summary>
		private void UpdateUnattendedStatus()
		{
			try
			{
			// The unattended items depend on exactly one account being selected in the panel list
			// (the account is read as a CAccountData below). Any other selection disables them,
			// together with Make Link.
			if (m_eLists == Lists.PanelAccountList && (SelectedKeys(DeleteItems.SelectedItems)).Count == 1)
			{
					oMIMakeLink.Enabled = true;
				
					// If the program file is missing from the console bin folder, the unattended
					// items and their separator are hidden instead of disabled.
					if (File.Exists(CGlobalSettings.GetFolderValue(FolderType.ConsoleInstallationBin)+ @DBmanage.sByRAPFileName))
					{
						switch (UnAttendedStatus())
						{
							case((int)UnAttendedMode.NA):
								oMIEnableUnAttended.Enabled = false;
								oMIDisableUnattended.Enabled = false;
								break;
							case((int)UnAttendedMode.Enabled):
							case((int)UnAttendedMode.DorminantActual):
								// From here on the selected account, read through SelectedKey,
								// must be a CAccountData.
								CAccountData oAccountdetails = (CAccountData) this.oCurrentList.Select(SelectedKey);
							
								// Enable needs both a time window assignment and a non-zero panel
								// sync option. Disable is never offered in these modes.
								if (oAccountdetails.TimeWindowAssignment == string.Empty || oAccountdetails.PanelSyncOption == 0)
								{
									oMIEnableUnAttended.Enabled = false;
								}
								else  
								{
									oMIEnableUnAttended.Enabled = true;
								}
								oMIDisableUnattended.Enabled = false;
								//'Enable' is not available when there is no time window associated to the account
								if(oAccountdetails.TimeWindowAssignment == string.Empty)
								{
									oMIEnableUnAttended.Enabled = false;
								}
								break;
							case((int)UnAttendedMode.EnabledActual):
							case((int)UnAttendedMode.EnabledSynchronizedinProgress):
							case((int)UnAttendedMode.EnabledActualSynchronisationinProgress):
							case((int)UnAttendedMode.DisabledSynchronizedinProgress):
								oMIEnableUnAttended.Enabled = false;
								oMIDisableUnattended.Enabled = true;
								oAccountdetails = (CAccountData) this.oCurrentList.Select(SelectedKey);
								
								// If the assigned time window has no row in the TimeWindow table,
								// both Enable and Disable are turned off.
								if(oAccountdetails.TimeWindowAssignment!=string.Empty &&
									CDatabaseManager.GetInstance().GetRowCount(TableType.TimeWindow, oAccountdetails.TimeWindowAssignment)<=0)
								{
									oMIEnableUnAttended.Enabled = false;
									oMIDisableUnattended.Enabled = false;
								}
								// The cloud status text is cleared on the account object returned
								// by Select.
								oAccountdetails.UnattendedOverCloudStatus = string.Empty;

								break;
						}
					}
					else
					{
						oMIEnableUnAttended.Visible = false;
						oMIDisableUnattended.Visible = false;
						oMISeparatorUnAttended.Visible = false;
					}
			}
			else
			{
				oMIEnableUnAttended.Enabled = false;
				oMIDisableUnattended.Enabled = false;
					oMIMakeLink.Enabled = false;
			}
			}
			catch
			{}
		}

		/// <summary>
		/// This method is to update the cloud status u/a or not based on the whether RAP Package is installed or not
		/// </summary>
		private void UpdateCloudSatus()
		{
			try
			{
			// The cloud item depends on exactly one account being selected in the activity list or
			// the template list.
			if ((m_eLists == Lists.ActivityList || m_eLists == Lists.TemplateAccountList) 
				&& (SelectedKeys(DeleteItems.SelectedItems)).Count == 1)
			{
				CSecuritySettings oSecurity = CSecuritySettings.GetInstance();
				// The item is disabled first and is enabled again only when every condition below
				// holds.
				oMICloud.Enabled = false;
				CAccountData oAccountDetails = (CAccountData) this.oCurrentList.Select(SelectedKey);
				// The panel table is loaded once and kept in m_oPanelType. UpdateRAPBuilderStatus
				// reuses the same cached table.
				if(m_oPanelType == null)
				{
					m_oPanelType = new DataTable();
					m_oPanelType =  CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType);
				}
				// The panel type is appended unquoted, so the filter compares numbers. For a panel
				// type of 12 the filter reads "PanelID = 12".
				DataRow[] rowPanel = m_oPanelType.Select("PanelID = " + oAccountDetails.PanelType);

				// Cloud is allowed only when the operator holds the cloud right and exactly one
				// panel row matches with CloudPanel set to true.
				if((oSecurity.OperationAllowed(SecuredOperations.BtnCloud))&& rowPanel != null && rowPanel.Length == 1 && Convert.ToBoolean(rowPanel[0]["CloudPanel"]))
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
			{}
		}


		public void UpdateRAPBuilderStatus()
		{
			try
			{
			// The menu item and the toolbar button are always set together, so they stay in step.
			if ((m_eLists == Lists.ActivityList) && (SelectedKeys(DeleteItems.SelectedItems)).Count == 1)
			{
				oMIBuildRSCCertificate.Enabled = false;//Feature request for Remote Programmer button for CrossCommond and General panel support
				tbMain.Items[(int)ToolBarItems.RAPBuilder].Enabled = false;

				string sPanelType = MessageStrings.SB_SVM;
				// The panel type is read from the grid's current row, not from SelectedKey. If
				// there is no row, the MessageStrings.SB_SVM value is used instead.
				DataRow row =((DataRowView)dgList.BindingContext[dgList.DataSource, dgList.DataMember].Current).Row;
				if (row != null)
				{
					sPanelType = row["Panel_ID"].ToString();
				}
			
				if (m_oPanelType == null)
				{
					m_oPanelType = new DataTable();
					m_oPanelType = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType);
				}
				DataRow[] rowPanel = m_oPanelType.Select("PanelID = " + sPanelType);
				
				// Both controls are enabled only when the list grants RAPBuilder, exactly one
				// panel row matches, and that row's ProductID is in ProductID.
				if ((bool)(oListOperationSecurity[ToolBarItems.RAPBuilder]) && 
                    rowPanel != null && rowPanel.Length == 1 &&
				ProductID.Contains(Convert.ToInt32(rowPanel[0]["ProductID"].ToString())))
				{
					oMIBuildRSCCertificate.Enabled = true;//Feature request for Remote Programmer button for CrossCommond and General panel support
					tbMain.Items[(int)ToolBarItems.RAPBuilder].Enabled = true;
				}
			}
			else
			{
				oMIBuildRSCCertificate.Enabled = false;//Feature request for Remote Programmer button for CrossCommond and General panel support
				tbMain.Items[(int)ToolBarItems.RAPBuilder].Enabled = false;
		   }
			}
			catch
			{}
		}
		/// <summary>
		/// Update Account Assistant Menu Item enable/disable status according to panel type
		/// </summary>
		public void UpdateAccountAssistantMenuItemStatus()
		{
			try
			{
				// For any selection other than one item in the activity list, this method leaves
				// the item's current state unchanged.
				if (m_eLists == Lists.ActivityList && (SelectedKeys(DeleteItems.SelectedItems)).Count == 1)
				{
					oMIOpenAccountAssistant.Enabled = false;
					//For taking panel type from control
					int iPanelType = 0;
					DataRow row = ((DataRowView)dgList.BindingContext[dgList.DataSource, dgList.DataMember].Current).Row;
					if (row != null)
					{
						// If there is no current row, iPanelType stays 0.
						iPanelType = Convert.ToInt32(row["Panel_ID"].ToString());
					}

					// Enabling Account Assistant only for the supported panels
					if ((bool)oListOperationSecurity[ToolBarItems.AccountAssistant] && 
						list.Contains(iPanelType) && iAppType == 0)
					{
						oMIOpenAccountAssistant.Enabled = true;
					}
					else
					{
						oMIOpenAccountAssistant.Enabled = false;
					}
				}


			}
			catch
			{ }
		}

        /// <summary>
        /// This model is called on popup of operations menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void oMIOperations_Popup(object sender, System.EventArgs e)
		{
			// These three states are recalculated each time the Operations menu opens. The Account
			// Assistant item is not recalculated here.
			UpdateUnattendedStatus();
			UpdateCloudSatus();
			UpdateRAPBuilderStatus();
		}

        /// <summary>
        /// Online help for system->Languages
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void oMILanguages_Select(object sender, System.EventArgs e)
		{
			m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_LANGUAGES, GlobalHeaderManager.DESKTOP_SEARCH));
		}
		/// <summary>
		/// this method is called onclick of oMIStartuoM menu
		/// This method will write the registry value to enable OneUOM settings.
		/// Henceforth while launching RAMV main window will be opened with SI mode.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void oMIStartUOM_Click(object sender, System.EventArgs e)
		{
            try
            {
                // The registry key is created before it is written. Any failure is ignored, and
                // the menu keeps its state.
                CUOMSettings.CreateUOMRegistry();
			CUOMSettings.WriteInUOMRegistry(RAMV.GlobalHeader.GlobalHeaderManager.STARTUOM_SI, RAMV.GlobalHeader.GlobalHeaderManager.STARTUOM_VALUE);			
		}
            catch (Exception)
            {
            }
        }
		/// <summary>
		/// this method is called onclick of oMIStopuoM menu
		/// This method will write in the registry value "false" to disable OneUOM settings.
		/// Henceforth while launching RAMV main window will be opened with Imperial mode.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void oMIStopUOM_Click(object sender, System.EventArgs e)
		{
            try
            {
                CUOMSettings.CreateUOMRegistry();
			CUOMSettings.WriteInUOMRegistry(RAMV.GlobalHeader.GlobalHeaderManager.STARTUOM_SI, RAMV.GlobalHeader.GlobalHeaderManager.STARTUOM_FALSEVALUE);
		}
            catch (Exception)
            {
            }
        }

	/// <summary>
	/// Event By Client from Language->Norwegian
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMINorwegian_Click(object sender, System.EventArgs e)
	{
		SetBusyStatus();
		//Changing the Textual content of the dialog in Norwegian language
		SetLanguageParameters(Languages.NORWEGIAN);
		oMINorwegian.Enabled = false;
		SetNormalStatus();
	}

	/// <summary>
	/// Online help for Language->Norwegian
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void oMINorwegian_Select(object sender, System.EventArgs e)
	{
		m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_LANGUAGES, GlobalHeaderManager.DESKTOP_SEARCH));
	}

		/// <summary>
		/// Runs the advanced locate and shows the found items in the search dialog,
		/// then opens, reports or views the item the user picked.
		/// </summary>
		/// <param name="oDataTable">the complete data table</param>
		/// <param name="oViewedDataTable">the data table currently shown</param>
		/// <param name="m_sAdvanceOptions">the advanced locate options</param>
		/// <returns>false if an item was opened, otherwise true</returns>
		private bool FindPegParameters(System.Data.DataTable oDataTable, System.Data.DataTable oViewedDataTable, CLocateDialog.AdvanceOptions m_sAdvanceOptions)
		{
			try
			{
				DataRow[] foundedRows = null;
				short iMode = m_sAdvanceOptions.A_MatchIfIndex;
				short iLocateWhatLength = m_sAdvanceOptions.A_LocateWhatLength;
				int iSearchCriterio = m_sAdvanceOptions.A_SearchCriterio;
				// A "*" typed by the user is turned into "%" before the text is passed on. For
				// example, "AB*" becomes "AB%".
				string sLocateWhat = (m_sAdvanceOptions.A_LocateWhat).Replace("*","%");
				string sSearchFrom = m_sAdvanceOptions.A_SearchFrom;
				CLocateDialog oLocateDialog = new CLocateDialog();
				if (iSearchCriterio != (int)SearchCriterioSearch.Frame)
				{
					try
					{
						// GetAllData makes the list load every row from the database for this
						// search. The finally block turns it off again, even when the filter
						// throws.
						oCurrentList.GetAllData = true;
						oCurrentList.AdvancedLocate = true;
						((CAccountList)oCurrentList).AdvanceLocateFilter(m_sAdvanceOptions);
						oViewedDataTable = (DataTable)oCurrentList.TableData;// select all rows from Database
						foundedRows =(DataRow[]) oViewedDataTable.Select();
					}
					finally
					{
						oCurrentList.GetAllData = false;
					}
				}
				else
				{
					// For a Frame search, the filter built by AdvanceLocateFilter is rewritten by
					// three replacements. DataTable.Select then applies it to the rows already
					// shown.
					string sFilterExpresison =((CAccountList)oCurrentList).AdvanceLocateFilter(m_sAdvanceOptions);
					 sFilterExpresison = sFilterExpresison.Replace(MessageStrings.SQ_SINGLEQUOTE_REPLACEONE, MessageStrings.LD_EMPTY);
					 sFilterExpresison= sFilterExpresison.Replace(MessageStrings.PRB17533_PercentWildChar, MessageStrings.PRB17533_StarWildChar);
					 sFilterExpresison = sFilterExpresison.Replace(MessageStrings.NET_BLANKSPACE, MessageStrings.NET_UNDERSCORE);
					foundedRows =(DataRow[]) oViewedDataTable.Select(sFilterExpresison);
				}
				// When searching all text finds no rows, nothing is shown and true is returned.
				if ((oViewedDataTable !=null) && (oViewedDataTable.Rows.Count == 0) && (sSearchFrom == MessageStrings.PEG_ALLTEXT))
				{
					return true;
				}

					CSearchItemsDialog oSearchDialog = new CSearchItemsDialog();
					oSearchDialog.TableStyle = oCurrentList.TableStyle;
					SearchItemsDialogResult oResult = SearchItemsDialogResult.Cancel;
					oSearchDialog.SetOperations(oListOperationSecurity);
					oSearchDialog.CurrentList = m_eLists;
                    oSearchDialog.OperatorGUID = m_oLoggedOperator.GUID;
					// The first display happens before the loop. flag makes the first pass reuse
					// that result, and later passes show the dialog again with the two refresh
					// arguments set to true.
					oResult = oSearchDialog.DisplayDialogwithProgressBar(foundedRows, oDataTable, oViewedDataTable,sLocateWhat,false,false,iMode, iLocateWhatLength);
					//if cancel was previously and searched again new search items should be displayed
					//so to avoid exceptions we need to populate it again
					bool flag = false;
					do{
						if (oResult == SearchItemsDialogResult.Cancel)
							return true;
						if (flag == true)
							oResult = oSearchDialog.DisplayDialogwithProgressBar(foundedRows, oDataTable, oViewedDataTable,sLocateWhat,true,true,iMode, iLocateWhatLength);
						else
							flag = true;
						oSearchDialog.SetOperations(oListOperationSecurity);
						oSearchDialog.CurrentList = m_eLists;
						// SelectedKey is refreshed on every pass. View(string) reads SelectedKey,
						// so the View branch acts on the item just picked.
						SelectedKey = oSearchDialog.GetSelectedKey(oCurrentList.KeyName);

						switch (oResult)
						{
							case SearchItemsDialogResult.Open: 
								if (m_eLists == Lists.ActivityList)
								{
									// The navigate-to-connect setting is reset first. It is set to
									// true only when the Account Assistant returns ConnectToCloud.
									Globals.SetNavigateToConnectRegistory(false);
									int iPanelType = ((CAccountData)(IData)oCurrentList.Select(oSearchDialog.GetSelectedKey(oCurrentList.KeyName))).PanelType;
									DataTable dt = CDatabaseManager.GetInstance().GetDataTable(takeTenLines);
									dt.TableName = CMultiDeviceConnectionHelper.OPERATOR_SELECTION;
									// Index [0] requires a row for the logged operator in the
									// selection table. If there is none, it throws and the outer
									// catch returns true.
									if (dt.Select(CMultiDeviceConnectionHelper.operator_panelID + m_oLoggedOperator.GUID + MessageStrings.BRACKET_END)[0][CMultiDeviceConnectionHelper.display_selection_dialog].ToString() == MessageStrings.STR_SHORT_NT &&
										list.Contains(iPanelType)&&  iAppType ==0)
									{
										if (CSecuritySettings.GetInstance().OperationAllowed(SecuredOperations.AccountAssistant))
										{
											Ixdalin.AccountAssistant.Model.ExitActions exitFlag = OpenAccountAssistant(oSearchDialog.GetSelectedKey(oCurrentList.KeyName));
											// The list is refreshed whatever the Account Assistant
											// returns. Only ConnectToRemote and ConnectToCloud go
											// on to open the account.
											RefreshList();
											if (exitFlag == ExitActions.ConnectToRemote)
												Open(oSearchDialog.GetSelectedKey(oCurrentList.KeyName), sLocateWhat);
											else if (exitFlag == ExitActions.ConnectToCloud)
											{
												Globals.SetNavigateToConnectRegistory(true);
												Open(oSearchDialog.GetSelectedKey(oCurrentList.KeyName), sLocateWhat);
											}
										}
										else
											CMessageBox.Show(m_oResourceManger.GetResourceString(GlobalHeaderManager.OPERATOR_SELECTION, GlobalHeaderManager.CLOUD_AA_RIGHT_WARNING) + 
												Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString(GlobalHeaderManager.CAT_GLOBAL_INFORMATION, GlobalHeaderManager.CAT_PLEASE_TRY_AGAIN), 
												m_oResourceManger.GetResourceString(GlobalHeaderManager.REMOTE_OPERATOR_SELECTION, GlobalHeaderManager.SELECT_OPERATOR),
												MessageBoxButtons.OK, MessageBoxIcon.Warning);
									}
									else
										Open(oSearchDialog.GetSelectedKey(oCurrentList.KeyName), sLocateWhat);
								}
								else
									Open(oSearchDialog.GetSelectedKey(oCurrentList.KeyName), sLocateWhat);
								// After an Open result, false is returned even when the assistant
								// opened nothing or the rights warning was shown.
								return false;

							case SearchItemsDialogResult.Report: PanelReportClick(oSearchDialog.GetSelectedKey(oCurrentList.KeyName)); break;
							case SearchItemsDialogResult.View: View(oSearchDialog.GetSelectedKey(oCurrentList.KeyName)); break;
						}
					}while (oResult == SearchItemsDialogResult.Report || oResult == SearchItemsDialogResult.View);
					return true;
			}
			catch(Exception va)
			{
				// Any exception is logged and shown, and true is returned as if nothing had been
				// opened.
				CErrorLog.GetInstance().ShowMessage(va);
				return true;
			}
		}
		/// <summary>
		///  Creates the Export Selection menu item
		/// </summary>
		private void ExportSelection()
		{
			string menu = m_oResourceManger.GetResourceString(GlobalHeaderManager.XML_SAVE, GlobalHeaderManager.SAVEAS_HEADER) + MessageStrings.CM_COLON +
				m_oResourceManger.GetResourceString(GlobalHeaderManager.XML_SAVE, GlobalHeaderManager.SELECTED_ITEMS);
			// The plus sign is removed from the combined menu text. The item is created here and
			// attached to a menu elsewhere.
			menu = menu.Replace(MessageStrings.PN_PLUS, "");
			oMIExportSelected = new MenuItem(menu,new EventHandler(oMIExportSelected_Select));
		}
        /// <summary>
        /// Exports the selected items to an XML file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void oMIExportSelected_Select(object sender, System.EventArgs e)
		{	
            //online help changes
			m_oHelpProvider.SetHelpNavigator(this,HelpNavigator.Topic);
			m_oHelpProvider.SetHelpKeyword(this,m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_EXPORT_TEMPLATES, GlobalHeaderManager.DESKTOP_SEARCH));

			SaveFileDialog oSaveFileDialog = new SaveFileDialog();			
			oSaveFileDialog.Filter = MessageStrings.XML_FILTER ;
			oSaveFileDialog.Title = m_oResourceManger.GetResourceString(GlobalHeaderManager.XML_SAVE, GlobalHeaderManager.SAVEAS_HEADER);
			oSaveFileDialog.ShowDialog();
			// A cancelled dialog leaves FileName empty, which ends the export here.
			if (oSaveFileDialog.FileName == string.Empty)
				return;
			
				CExport oExport = null;
				// If the upper-cased name does not end in the XML extension, the lower-case
				// extension is appended.
				if (!oSaveFileDialog.FileName.ToUpper(new System.Globalization.CultureInfo(MessageStrings.LD_EMPTY)).EndsWith(MessageStrings.XML_EXT))
					oSaveFileDialog.FileName += MessageStrings.XML_LOWEREXT ;
				oExport = new CExportXML();
				ArrayList oSelectedKeys = SelectedKeys(DeleteItems.SelectedItems);
				// This compares the combo index with the Lists enum, so the combo entries must
				// follow the enum order.
				if (cmbLists.SelectedIndex == (int)Lists.TemplateAccountList )
					oExport.ExportTemplate = true;
				oExport.LoggedUser = m_oLoggedOperator.UserName;
				oExport.PanelList = oSelectedKeys;
                
				// The controls stay disabled until Oncomplete fires. EnabletheControls is reached
				// only through that handler.
				DisabletheControls();
				oExport.Oncomplete += new RAMV.Archive.EnableControls(oExport_Oncomplete);
				oExport.ExportData(oSaveFileDialog.FileName);
		}
		/// <summary>
		/// File-> Export-> All: exports every item of the list to an XML file, as the Export Selected item does.
		/// </summary>
		private void oMIExportAll_Click(object sender, System.EventArgs e)
		{
			ExportList(DeleteItems.All);
		}

		/// <summary>
		/// File-> Export-> Selection: exports the selected items of the list to an XML file.
		/// </summary>
		private void oMIExportSelection_Click(object sender, System.EventArgs e)
		{
			ExportList(DeleteItems.SelectedItems);
		}

		/// <summary>
		/// The export of oMIExportSelected_Select for all or the selected keys of the list.
		/// </summary>
		private void ExportList(DeleteItems eItems)
		{
			SaveFileDialog oSaveFileDialog = new SaveFileDialog();
			oSaveFileDialog.Filter = MessageStrings.XML_FILTER;
			oSaveFileDialog.Title = m_oResourceManger.GetResourceString(GlobalHeaderManager.XML_SAVE, GlobalHeaderManager.SAVEAS_HEADER);
			oSaveFileDialog.ShowDialog();
			if (oSaveFileDialog.FileName == string.Empty)
				return;
			if (!oSaveFileDialog.FileName.ToUpper(new System.Globalization.CultureInfo(MessageStrings.LD_EMPTY)).EndsWith(MessageStrings.XML_EXT))
				oSaveFileDialog.FileName += MessageStrings.XML_LOWEREXT;
			CExport oExport = new CExportXML();
			if (cmbLists.SelectedIndex == (int)Lists.TemplateAccountList)
				oExport.ExportTemplate = true;
			oExport.LoggedUser = m_oLoggedOperator.UserName;
			oExport.PanelList = SelectedKeys(eItems);
			DisabletheControls();
			oExport.Oncomplete += new RAMV.Archive.EnableControls(oExport_Oncomplete);
			oExport.ExportData(oSaveFileDialog.FileName);
		}

		/// <summary>
		/// Enables the controls again when the export has completed.
		/// </summary>
		/// <param name="e"></param>
		private void oExport_Oncomplete(EventArgs e)
		{
			EnabletheControls();
		}


		private void CCruxDialog_SizeChanged(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Stores the window position when resizing starts.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CCruxDialog_ResizeBegin(object sender, System.EventArgs e)
		{
			// The value stored is X, Y, Width and Height joined by STR_SYMBOLPIPE. A window at
			// 100,50 sized 1024x768 gives those four numbers in that order.
			if(WindowState == FormWindowState.Maximized || WindowState == FormWindowState.Minimized)
    			CGlobalSettings.WriteUserConfigRegKey(GlobalHeaderManager.REGSECTION_REMEMBER_SETTINGS,GlobalHeaderManager.REGKEY_WINDOW_POSITION,this.Location.X.ToString() + GlobalHeaderManager.STR_SYMBOLPIPE +this.Location.Y.ToString() + GlobalHeaderManager.STR_SYMBOLPIPE +this.Width.ToString() + GlobalHeaderManager.STR_SYMBOLPIPE + this.Height.ToString() );
		}
		/// <summary>
		/// Stores the window position when resizing ends.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CCruxDialog_ResizeEnd(object sender, System.EventArgs e)
		{
			if(WindowState != FormWindowState.Maximized || WindowState != FormWindowState.Minimized)
				CGlobalSettings.WriteUserConfigRegKey(GlobalHeaderManager.REGSECTION_REMEMBER_SETTINGS,GlobalHeaderManager.REGKEY_WINDOW_POSITION,this.Location.X.ToString() + GlobalHeaderManager.STR_SYMBOLPIPE +this.Location.Y.ToString() + GlobalHeaderManager.STR_SYMBOLPIPE +this.Width.ToString() + GlobalHeaderManager.STR_SYMBOLPIPE + this.Height.ToString() );
		}


		/// <summary>
		/// This function updates the panel logo.
		/// </summary>
		private void oMIChangeLogo_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.OpenFileDialog dialog1 = new OpenFileDialog();
				dialog1.Filter = MessageStrings.PSI_GIFandPG;
				dialog1.Title = GlobalHeaderManager.SET_PANEL_LOGO_IMAGE;
				// The registry and the check marks change only when the user confirms a file. The
				// two logo items are kept mutually exclusive.
				if(dialog1.ShowDialog() == DialogResult.OK)
				{
					CUOMSettings.WriteRegistry(GlobalHeaderManager.REGSECTION_COMPANYINFORMATIONOEM, GlobalHeaderManager.REGKEY_LOGOPATH, dialog1.FileName);
                    oMIChangeLogo.Checked = true;
                    oMIUseIxdalinLogo.Checked = false;
                }
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// This function update the logo with the default logo.
		/// </summary>
		private void oMIUseIxdalinLogo_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The default logo path is the console bin folder plus LOGO_NAME. Errors are
                // ignored, and the check marks are then left unchanged.
                CUOMSettings.WriteRegistry(GlobalHeaderManager.REGSECTION_COMPANYINFORMATIONOEM, GlobalHeaderManager.REGKEY_LOGOPATH, CGlobalSettings.GetFolderValue(FolderType.ConsoleInstallationBin) + "\\" + GlobalHeaderManager.LOGO_NAME);
                oMIChangeLogo.Checked = false;
                oMIUseIxdalinLogo.Checked = true;
            }
            catch (Exception)
            {
            }
        }


		/// <summary>
		/// Shows the custom text dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void oMICustomText_Click(object sender, System.EventArgs e)
		{
			// The dialog is modal, so this handler returns only after it is closed.
			CustomTextDetails oCustomTextForm = new CustomTextDetails();
			
			oCustomTextForm.ShowDialog();
					
		}

		/// <summary>
		/// The logo menu and both of its items share the change-logo help topic.
		/// </summary>
		private void oMILogo_Select(object sender, System.EventArgs e)
		{
			m_oHelpProvider.SetHelpNavigator(this,HelpNavigator.Topic);
			m_oHelpProvider.SetHelpKeyword(this,m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_CHANGELOGO,GlobalHeaderManager.DESKTOP_SEARCH));
		}

		private void oMIChangeLogo_Select(object sender, System.EventArgs e)
		{
			m_oHelpProvider.SetHelpNavigator(this,HelpNavigator.Topic);
			m_oHelpProvider.SetHelpKeyword(this,m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_CHANGELOGO,GlobalHeaderManager.DESKTOP_SEARCH));
		}

		private void oMIUseIxdalinLogo_Select(object sender, System.EventArgs e)
		{
			m_oHelpProvider.SetHelpNavigator(this,HelpNavigator.Topic);
			m_oHelpProvider.SetHelpKeyword(this,m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_CHANGELOGO,GlobalHeaderManager.DESKTOP_SEARCH));
		}

		private void oMICustomText_Select(object sender, System.EventArgs e)
		{
			m_oHelpProvider.SetHelpNavigator(this,HelpNavigator.Topic);
			m_oHelpProvider.SetHelpKeyword(this,m_oResourceManger.GetResourceString(GlobalHeaderManager.MENU_CUSTOMTEXT,GlobalHeaderManager.DESKTOP_SEARCH));
		}


   
	}

}
