namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The activity types the program logs. Each value is the ID of its row in ActivityTypes, the
	/// table that says whether the type is logged.
	/// </summary>
	public enum eActivityTypesID
	{
		AddedTemplate = 1,
		ApplicationExit = 2,
		AttemptsActivityTypeID = 3,
		Authorization = 4,
		CALLBACK_GLOBAL_ADDRESS_AND_PORT_CHANGED = 5,
		CALLBACK_SETTING_UPDATED = 6,
		Cloud_SettingsCloudTab = 7,
		CONFIGURATION_SETTINGS_3 = 8,
		ConnectCloudPanel = 9,
		ConnectLocalPanel = 10,
		ConnectToRegisteredPanel = 11,
		DatabaseBackup = 12,
		DATABASERESTORED = 13,
		DELETE_TIME_WINDOW = 14,
		DeletedTemplate = 15,
		DOWNLOAD = 16,
		eActivityImportExecuted = 17,
		eCONFIG_WS = 18,
		eConnectionToOtherDBID = 19,
		EditedTemplate = 20,
		eEditElementTaken = 21,
		ENTER_TIME_WINDOW = 22,
		eRASDealerInfoChanges = 23,
		eStartRemoteProgrammer = 24,
		ExportDBSelected = 25,
		MODIFY_TIME_WINDOW = 26,
		PANELSIMPORTED = 27,
		ProxyServer_SettingsCBSTab = 28,
		RAM_ID_DATABASE_CHANGE = 29,
		RAM_ID_DEALER_UPDATE = 30,
		RAM_ID_SETTINGS_CONNECTIVITY_PROXY = 31,
		RAMVEventDebug = 32,
		RECORD_ADDED = 33,
		RECORD_DELETED = 34,
		RECORD_EDITED = 35,
		REMOTE_ACCESS_MODEMS_LAUNCHED = 36,
		RPSActiveDeviceActivityCategory = 37,
		RPSCellular_SettingsEWSTab = 38,
		U_RPS_OFFLINE011 = 39,
		USER_LOGOUT = 40,
		USER_MAINTENANCE_1 = 41,
		USER_MAINTENANCE_4 = 42,
		USER_MAINTENANCE_6 = 43,
		UserLogin = 44
	}
}
