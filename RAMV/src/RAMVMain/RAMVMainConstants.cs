using System.ComponentModel;

namespace RAMVMain
{
	// The constant holders the RAMVMain dialogs name. A resource id holds its own name, which the resource
	// manager gives back when it has no text (the texts are missing); a default text that the dialog's other
	// copy (AdvancedSettingsMain.OtherCopy.cs) or its designer spells out is that text. Column, file and property
	// names are the ones the database, the resources folder and the bound classes hold.

	/// <summary>AdvancedSettingsMain and PanelBackupNameChange.</summary>
	public static class Constants
	{
		// WebServices (ID, Name, URL, DefaultURL, Port): cellular 1, cloud 2, RSC 3.
		public const string strID = "ID";
		public const string strURL = "URL";
		public const string URLInitial = "DefaultURL";
		public const string CellID = "1";
		public const string CloudID = "2";
		public const string RSCID = "3";
		/// <summary>What the cloud and cellular boxes show while a row holds its default URL.</summary>
		public const string launchTypeCloud = "https://api.service.example";

		public const string AAId_LblAdvSettingsGroupTitle = "IDS_GRP_ADVSETTING";
		public const string RId_LblAdvSettingsGroupTitle = "&Advanced Settings";
		public const string BtnOk = "IDS_BUTTON_OK";
		public const string RId_BtnOk = "&OK";
		public const string Btn_OkText = "&Ok";
		public const string LblNoMtg = "IDS_BUTTON_CANCEL";
		public const string RId_LblNoMtg = "Cancel";
		public const string BtnReset = "IDS_BTN_RESTORE_DEFAULT";
		public const string RId_BtnReset = "Restore Defaults";
		public const string AAId_LblCloudUrl = "IDS_LBL_URL";
		public const string RId_LblCloudUrl = "URL Address:";
		public const string AAId_LblCellularUrl = AAId_LblCloudUrl;
		public const string RId_LblCellularUrl = RId_LblCloudUrl;
		public const string AAId_LblRSCUrl = AAId_LblCloudUrl;
		public const string RId_LblRSCUrl = RId_LblCloudUrl;
		public const string AAId_LblCloudGroupTitle = "IDS_GRP_CLOUD_CONNECT";
		public const string RId_LblCloudGroupTitle = "Cloud Connection";
		public const string AAId_LblCellularGroupTitle = "IDS_GRP_CELLULAR";
		public const string RId_LblCellularGroupTitle = "Cellular Settings";
		public const string AAId_LblRSCGroupTitle = "IDS_GRP_IXDALIN";
		public const string RId_LblRSCGroupTitle = "Ixdalin Remote Portal - RSC Admin";
		public const string AAId_MsgSpecifyUrl = "IDS_MESSAGE_ENTER_URL";
		public const string RId_MsgSpecifyUrl = "Please enter the URL address.";

		// Panel account backup name: <account type>_<date and time with its separators replaced>.
		public const string PanelAccountBackupGuid = "_";
		public const string PanelAccountBackupDateJoinToReplace = "/";
		public const string PanelAccountBackupTimeJoinToReplace = ":";
		public const string PanelAccountBackupMonthJoinToReplace = " ";
		/// <summary>The characters a panel name may not hold (the panel view's).</summary>
		public const string PanelFilterChar = RAMV.Constants.EXCLUSIONSTRING;
		public const string Label_Empty = "";
		public const string Label_warning = "Label_warning";
		public const string PanelLbl_PanelAccountBackupTitle = "PanelLbl_PanelAccountBackupTitle";
		public const string PanelLbl_PanelAccountNameChange = "PanelLbl_PanelAccountNameChange";
		public const string PanelLbl_PanelAccountNameDescription = "PanelLbl_PanelAccountNameDescription";
		public const string PanelLbl_BackupAccountName = "PanelLbl_BackupAccountName";
		public const string RId_PanelAccBackUp = "RId_PanelAccBackUp";
		public const string AAId_PanelAccBackUp = "AAId_PanelAccBackUp";
		public const string RId_PanelAccBackupChar = "RId_PanelAccBackupChar";
		public const string AAId_PanelAccBackupChar = "AAId_PanelAccBackupChar";
		public const string RId_PanelAccBackupName = "RId_PanelAccBackupName";
		public const string AAId_PanelAccBackupName = "AAId_PanelAccBackupName";
	}
}

namespace RAMVMain
{
	/// <summary>DatabaseHealthCheck: its icons (files in the resources folder), log texts and summaries.</summary>
	public static class Resources
	{
		public const string ProgressGif = "Progress.gif";
		public const string GreenTick = "GreenTick.png";
		public const string YellowInfo = "YellowInfo.png";
		public const string RedError = "RedError.png";
		public const string SQLServerCompatibilityCheckTitle = "SQL Server compatibility check";
		public const string SystemExceptionMessage =
			"RPS failed to perform this check due to an internal error. Please refer " +
			"RPSApplication.log file for more details";
		// The progress line ("4 of 8") and the summaries after a run.
		public const string CurrentlyCheckedSystemCount = "{0} of {1}";
		public const string CurrentlyCheckedDatabaseCount = "{0} of {1}";
		public const string CurrentlyCheckedRPSCount = "{0} of {1}";
		public const string LevelSummary = "{0} reports remaining";
		public const string SystemSummary = "{0} of {1} reports remaining";
		public const string DatabaseSummary = "{0} of {1} reports remaining";
		public const string AllLevelSuccessfulMessage = "AllLevelSuccessfulMessage";
		public const string SystemSucessMessage = "SystemSucessMessage";
		public const string DatabaseSucessMessage = "DatabaseSucessMessage";
		public const string ApplicationResource = "ApplicationResource";
		public const string DBHealthCheckFormKeyword = "DBHealthCheckFormKeyword";
		// Where and what the log records.
		public const string DatabaseHealthCheckStatus = "DatabaseHealthCheckStatus";
		public const string SystemExceptionOccured = "SystemExceptionOccured";
		public const string UpdateProgressTextFailure = "UpdateProgressTextFailure";
		public const string OSVersionCheckFailure = "OSVersionCheckFailure";
		public const string SystemLocaleCheckFailure = "SystemLocaleCheckFailure";
		public const string TLSSettingsCheckFailure = "TLSSettingsCheckFailure";
		public const string IsInstanceSupportedFailure = "IsInstanceSupportedFailure";
		public const string IsDBPermissionsAvailableFailure = "IsDBPermissionsAvailableFailure";
		public const string IsUpgradePermissionsAvailableFailure = "IsUpgradePermissionsAvailableFailure";
		public const string IsSupportedCollationAvailableFailure = "IsSupportedCollationAvailableFailure";
		public const string DBBackupSpaceFailure = "DBBackupSpaceFailure";
	}

	/// <summary>DBHealthValidation: what it asks the server and PowerShell, and what a pass looks like.</summary>
	public static class Strings
	{
		// The SQL Server versions the upgrade supports ("2012/2014/2016/2017"), as @@VERSION names them.
		public const string m_DbVersionSupported = "SQL Server 2012";
		public const string m_DbVersionSupported2 = "SQL Server 2014";
		public const string m_DbVersionSupported3 = "SQL Server 2016";
		public const string m_DbVersionSupported4 = "SQL Server 2017";
		public const string m_Sa = "sa";
		/// <summary>IS_SRVROLEMEMBER and IS_ROLEMEMBER answer 1 for a member.</summary>
		public const string m_DbcreatorRole = "1";
		// PowerShell registry reads: Get-ItemProperty with the key (and value) of each command.
		public const string PowershellPathEnvironmentVariable = "powershell.exe";
		public const string GetItemPropertyPowerShell = "Get-ItemProperty -Path ";
		public const string GetLCID = @"'HKLM:\SYSTEM\CurrentControlSet\Control\Nls\Language' -Name Default";
		/// <summary>The system locale en-US (LCID 0409).</summary>
		public const string m_EnglishCA = "0409";
		public const string m_GetLCIDFailed = "m_GetLCIDFailed";
		public const string m_TLS1_2HKLMClientCmd = @"'HKLM:\SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\TLS 1.2\Client'";
		public const string m_TLS1_2HKLMServerCmd = @"'HKLM:\SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\TLS 1.2\Server'";
		public const string m_TLS1_2HKCUPathCmd = @"'HKCU:\SOFTWARE\Microsoft\Windows\CurrentVersion\Internet Settings\WinHttp'";
		public const string m_DisableTLSRegistryKeyValue = "disabledbydefault : 0";
	}

	/// <summary>frmBulkPanelConfigFWSend: grid columns (bound to PanelFWMapping), sort orders, log texts.</summary>
	public static class ResourceIDs
	{
		public const string COLUMN_PANEL_ID = "PanelGUID";
		public const string COLUMN_INDIVIDUAL_PANEL_SELECT = "IndividualPanelSelect";
		public const string COLUMN_PANEL_NAME = "PanelName";
		public const string COLUMN_PANEL_TYPE = "PanelType";
		public const string COLUMN_PANEL_CURRENT_FW = "CurrentFirmwareVersion";
		public const string COLUMN_HOSTNAME = "HostName";
		public const string COLUMN_HOST_CHECKPOINT = "HostCheckpoint";
		public const string COLUMN_SELECT = "COLUMN_SELECT";
		public const string SORT_ORDER_ASCENDING = "ASC";
		public const string SORT_ORDER_DESCENDING = "DESC";
		/// <summary>The panel-type list's first entry, no type: empty, which the bulk operation's FilterData takes as no filter.</summary>
		public const string DROPDOWN_DEFAULT_VALUE = "";
		public const string EMPTY_QUOTE = "";
		public const string NEWLINE_CHARACTER = "\n";
		public const string KEYBOARD_TOP = "{TAB}";
		public const string SELECTED_PANELCOUNT = "SELECTED_PANELCOUNT";
		public const string IDC_HELPER_BULK_FW_PANEL_CONFIG = "IDC_HELPER_BULK_FW_PANEL_CONFIG";
		public const string IDC_SELECT_CHECK_BOX_FOR_ONLINE_PANELS = "IDC_SELECT_CHECK_BOX_FOR_ONLINE_PANELS";
		public const string ID_SAVE_PANEL_SELECTION_STATE = "ID_SAVE_PANEL_SELECTION_STATE";
		public const string ID_PANEL_CONFIGURATION_HEADER = "ID_PANEL_CONFIGURATION_HEADER";
		public const string CATEGORY_ERROR_FILE_WRITE = "CATEGORY_ERROR_FILE_WRITE";
		public const string EXCEPTION_LOCATION_BULK_FW_PANEL_CONFIG = "frmBulkPanelConfigFWSend";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_SAVE = "btnSave_Click";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_SEARCH = "btnSearch_Click";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_LOAD = "frmBulkPanelConfigFWSend_Load";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_CLEAR = "btnClear_Click";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_PANEL_TYPE = "LoadPanelTypeDropDown";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_HEADER_CHECKBOX_CHANGED = "Headercheckbox_Checkchange";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_GRIDVIEW_ENTER = "dgvBulkPanelconfigureForFWSend_Enter";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_CELL_CHANGED_STATE = "dgvBulkPanelconfigureForFWSend_CurrentCellDirtyStateChanged";
		public const string EXCEPTION_INFO_PANEL_CONFIG_CELL_VALUE_CHANGED = "dgvBulkPanelconfigureForFWSend_CellValueChanged";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_UPDATE_HEADER = "UpdateHeaderCheckboxState";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_PANEL_COUNT = "UpdatePanelCount";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_PANEL_NAME = "txtPanelName_MouseDown";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_CONFIG_CURRENT_FW = "txtCurrentFirmware";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_DISABLE_CONTROLS = "DisableControls";
		public const string EXCEPTION_INFO_BULK_FW_PANEL_ENABLE_CONTROLS = "EnableControls";
	}

	/// <summary>The panel types of the two groups the bulk send lists (PanelTypes.Name).</summary>
	public static class GlobalSetting
	{
		public const string PREMIUMXB36 = "PREMIUMXB36";
		public const string PREMIUMINTRUSION = "PREMIUMINTRUSION";
		public const string BSERIESICP = "BSERIESICP";
		public const string BSERIESAPHAICP = "BSERIESAPHAICP";
		public const string BSERIESBETAICP = "BSERIESBETAICP";
		public const string BSERIESDELTAICP = "BSERIESDELTAICP";
	}

	/// <summary>The panel groups of the bulk send, numbered as the configuration dialog's PanelSelectionGroup.</summary>
	public enum XBusGroup { Premium = (int)RAMV.GlobalSettings.PanelType.PRS17, B = (int)RAMV.GlobalSettings.PanelType.PRS26 }

	/// <summary>
	/// A panel's unattended firmware update, as Panel.FirmwareUpdateResult holds it: 1 is scheduled (the
	/// database resets it when the target firmware goes), 0 none. The status list shows them in this order.
	/// </summary>
	public enum FwOverUnattendedStatus
	{
		[Description("NA")]
		Default = 0,
		Scheduled = 1,
		Successful = 2,
		Failed = 3,
		Skipped = 4
	}

	/// <summary>FirmwareStatusDialog's text ids.</summary>
	public enum StringIds { PanelNameText, PaneltypeText, StatusText, RadioIDIc536, RadioIDMaxsi1000, RadioIDBx512, RadioIDBx40, RadioIDUeZ3, RadioIDUZ5 }

	public enum MfcStringIds { Search, Clear_Search }

	public enum ResourceType { AllResources }

	public static class HelpStringIds
	{
		public const string HELP_DIG_RAMV_FIRMWARE_STATUS = "HELP_DIG_RAMV_FIRMWARE_STATUS";
		public const string HELP_DIG_RAMV_FIRMWARE_STATUS_NAME = "HELP_DIG_RAMV_FIRMWARE_STATUS_NAME";
	}

	/// <summary>MobileUserManagement: grid columns (bound to RalsaRa's PanelType and MobileUser), texts, log.</summary>
	public static class ResourceText
	{
		public const string PROPERTY_DEVICE_ID = "deviceId";
		public const string PROPERTY_PANEL_NAME = "panelName";
		public const string PROPERTY_PANEL_TYPE = "panelType";
		public const string PROPERTY_CLOUD_ID = "cloudId";
		public const string PROPERTY_USER_ID = "IxdalinGlobalId";
		public const string PROPERTY_FIRST_NAME = "FirstName";
		public const string PROPERTY_LAST_NAME = "LastName";
		public const string USER_GRID_EMAIL = "Email";
		public const string COL_DEVICE_ID = "DeviceID";
		public const string COL_USER_ID = "UserID";
		public const string COL_DELETE = "Delete";
		public const string PANEL_GRID_NAME = "PanelName";
		public const string PANEL_GRID_TYPE = "PanelType";
		public const string PANEL_GRID_CLOUD = "CloudID";
		public const string USER_GRID_FNAME = "FirstName";
		public const string USER_GRID_LNAME = "LastName";
		public const string SORT_ASC = "ASC";
		public const string SORT_DES = "DESC";
		public const string IMG_REMOVE = "Remove.png";
		public const string MOBILE_USERS_LABEL = "Panel Name:";
		public const string PANEL_COUNT = "PANEL_COUNT";
		public const string USER_COUNT = "USER_COUNT";
		public const string MOBILE_USERS = "MOBILE_USERS";
		public const string MOBILE_ACCESS = "MOBILE_ACCESS";
		public const string LOADTEXT = "LOADTEXT";
		public const string ERROR_HEADER = "ERROR_HEADER";
		public const string ADD_OPERATION = "ADD_OPERATION";
		public const string SERVICE_UNAVAILABLE = "SERVICE_UNAVAILABLE";
		public const string SERVICE_UNAVAILABLE_DETAIL = "SERVICE_UNAVAILABLE_DETAIL";
		public const string NO_NETWORK = "NO_NETWORK";
		public const string NO_TOKEN = "NO_TOKEN";
		public const string CELLCLICK_ERROR_MESSAGE = "CELLCLICK_ERROR_MESSAGE";
		public const string CELLCLICK_ERROR_TITLE = "CELLCLICK_ERROR_TITLE";
		public const string REMOVE_SUCCESS_MESSAGE = "REMOVE_SUCCESS_MESSAGE";
		public const string LOG_MobileUserMgmt = "MobileUserManagement";
		public const string LOG_LoadPanelAccountDetail = "LoadPanelAccountDetails";
		public const string LOG_RefreshPanelAccountList = "btnRefresh_Click";
		public const string LOG_ShowUser = "btnShowUsers_Click";
		public const string LOG_RemoveUserfromList_Global = "RemoveUserFromList";
		public const string LOG_NoNetwork = "LOG_NoNetwork";
		public const string LOG_UnableToConnectToInviteSVC = "LOG_UnableToConnectToInviteSVC";
		public const string LOG_AccessTokenEmpty = "LOG_AccessTokenEmpty";
	}
}
