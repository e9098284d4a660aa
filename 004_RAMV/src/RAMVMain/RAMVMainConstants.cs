using System.ComponentModel;

namespace RAMVMain
{
	// The constant holders the RAMVMain dialogs name. A resource id holds its own name, which the resource
	// manager gives back when it has no text (the texts are missing); a default text that the dialog's other
	// copy (AdvancedSettingsMain.2.cs) or its designer spells out is that text. Column, file and property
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
