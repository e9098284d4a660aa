namespace RAMV.GlobalSettings
{
	/// <summary>
	/// The folders and settings CGlobalSettings.GetFolderValue hands out. The parts name the same
	/// setting under several names; each such name stands here once, as an alias of the first.
	/// </summary>
	public enum FolderType
	{
		// Database connection settings (registry values)
		DatabaseType,
		DBType = DatabaseType, DBProvider = DatabaseType, Type = DatabaseType, HolidayDB = DatabaseType,
		DataBaseType = DatabaseType, FolderType_DatabaseType = DatabaseType, DBTYPE = DatabaseType, UserDBType = DatabaseType,
		SQLServerName,
		UserSQLServerName = SQLServerName, SERVERNAME = SQLServerName, DataBaseServerLocation = SQLServerName,
		FolderType_DatabaseServer = SQLServerName,
		DatabaseName,
		UserDatabaseName = DatabaseName, SQLDATABASENAME = DatabaseName, DataBaseName = DatabaseName,
		FolderType_DatabaseName = DatabaseName, UserDatabase = DatabaseName,
		UserName,
		LOGINNAME = UserName, DataBaseUserName = UserName, FolderType_DatabaseUser = UserName,
		Password,
		PASSWORD = Password, DataBasePassword = Password, FolderType_DatabasePassword = Password,
		AuthenticationMode,
		SQLDB_ONLINE_CONN,
		NewDBSQLNameData,
		NewDBFilePath,
		NewDBUserName,
		NewDBPassword,
		UpgradeType,

		// Versions
		// VERSION first: its name is the registry value the installer writes (RPSServicePack reads it too).
		VERSION,
		Version = VERSION, RPSVersion = VERSION, PRODUCT_VERSION = VERSION, ProductRelease = VERSION,
		VersionBuild = VERSION,
		DBVersion,
		DatabaseVersion = DBVersion,

		// Folders of the installation
		AppFolder,
		StartupPath = AppFolder, APPLICATION_ROOT_DIRECTORY = AppFolder, InstallRoot = AppFolder, enumApp = AppFolder,
		ConsoleInstallationBin = AppFolder, SCRP_ROOTFOLDER = AppFolder, DesktopManager = AppFolder, FACP = AppFolder,
		DefaultFolder = AppFolder, Location = AppFolder, eFolderGlobal = AppFolder,
		Resources,
		ResourceFolder = Resources, HelpResources = Resources, LanguageFolder = Resources, Content = Resources,
		eLogoFolder = Resources,
		Templates,
		SCRP_CREATEFILESFOLDER = Templates,
		DatabaseSchemaPath,
		enumSQLDir = DatabaseSchemaPath, SQLServerRoot = DatabaseSchemaPath,

		// Folders of the program's data
		DataFolder,
		Data = DataFolder, DATA = DataFolder, eData = DataFolder, RPSData = DataFolder, VitalStats = DataFolder,
		LocalWorkArea = DataFolder, PATH_WPA_MAIN_DATABASE = DataFolder, VIPERDB_PATH = DataFolder,
		Database,
		DATABASE_FOLDER = Database, CataLog = Database,
		Configuration,
		CONFIG = Configuration, CONFIGURATION = Configuration, ConfigFolder = Configuration, CfgFilePath = Configuration,
		Init = Configuration, APPSETTING_FOLDER = Configuration, UserSettingDateRegistry = Configuration, FT_CONFIG = Configuration,
		ApplicationData,
		APPDATA = ApplicationData, LOCALAPPDATA = ApplicationData, CommonAppDataDirectory = ApplicationData,
		SYSTEM_ARGH = ApplicationData, INTERNAL = ApplicationData, CERTIFICATES = ApplicationData,
		SYSTEM_DRIVE = ApplicationData, USER_PROFILE = ApplicationData, REPORT = ApplicationData,
		TemporaryFiles,
		CACHE = TemporaryFiles, DOWNLOADLOCATION = TemporaryFiles,
		LogFileLocation,
		LogFile = LogFileLocation, DIR_ACTIVITY_LOG = LogFileLocation, m_sLogDir = LogFileLocation,
		ARCHIVE,
		EXPORT_XML = ARCHIVE, m_strArchivePath = ARCHIVE, BACKUP_FOLDER = ARCHIVE, RAMVBackupFolder = ARCHIVE,

		// Display settings: whether the lists show their colours (1) or not (0)
		RAMVColors,
		ShowColorsFolder = RAMVColors, COLORINSTORAGES = RAMVColors,
	}
}
