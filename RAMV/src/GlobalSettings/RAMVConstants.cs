using System.IO;

namespace RAMV.GlobalSettings
{
	/// <summary>
	/// Settings files the program looks for.
	/// </summary>
	public static class RAMVConstants
	{
		// The reporting-destination instruction's state and the button that switches it (resource texts
		// are missing: each holds its own name).
		public const string strActive1 = "strActive1";
		public const string strInactive = "strInactive";
		public const string ActivateButtonCaption = "ActivateButtonCaption";
		public const string DeactivateButtonCaption = "DeactivateButtonCaption";

		/// <summary>
		/// The developer profile in the program's application-data folder: one profile a line. A
		/// machine whose file lists the developer profile skips the cloud update after a panel is
		/// saved.
		/// </summary>
		public static string AppDataDMConstantINISettings
		{
			get { return Path.Combine(CGlobalSettings.GetFolderValue(FolderType.ApplicationData), "DMConstant.ini"); }
		}


		// The main window's (CCruxDialog.OpenAndToolbar): the registry values it keeps under the program's key, the operator row
		// it reads (by KeyValue: the column naming the operator's default panel viewer, 1 the account assistant),
		// separators; messages and log names hold their own names.
		public const string ACCOUNTASSISTANT_COMING_SOON = "ACCOUNTASSISTANT_COMING_SOON";
		public const string BUT_COMING_SOON = "BUT_COMING_SOON";
		public const string EASYSERIESLOCATIONSEPERATOR = ",";
		public const string EASYSERIESLOCATIONVALUE = "Location";
		public const string EASYSERIESREGKEYEXPLORER = "EasySeries";
		public const string FALSESTR = "FALSE";
		public const string KEY_EZCONFIG = "KEY_EZCONFIG";
		public const string KEY_PANELTYPE = "KEY_PANELTYPE";
		public const string MMFILE_NAME = "MMFILE_NAME";
		public const string PANELCATEGORYCLOUD = "PANELCATEGORYCLOUD";
		public const string PICTUREVIEW_HTML = "PICTUREVIEW_HTML";
		public const string PICTUREVIEW_NUMCGI = "PICTUREVIEW_NUMCGI";
		public const string RPSMANAGERLOGFILENAME = "RPSMANAGERLOGFILENAME";
		public const string RPSMANAGER_REGISTRY_NOT_FOUND_MSG = "RPSMANAGER_REGISTRY_NOT_FOUND_MSG";
		public const string RPSONLINESERVICEXMLFILENAME = "RPSONLINESERVICEXMLFILENAME";
		public const string RPSSOFTWAREPATH = CGlobalSettings.REGISTRY_ROOT;
		public const string STRING_EMPTY = "";
		public const string STRING_YES = "1";
		public const string TABLE_COLUMN_LOGIN_STATUS = "DefaultPanelViewerID";
		public const string TABLE_LOGIN_INFO = "Operator";
		public const string TABLE_ROW_OPERATOR_GUID = "KeyValue = '";
		public const string TABLE_ROW_OPERATOR_GUID_END_STRING = "'";
		public const string TRUESTR = "TRUE";
	}
}
