using System;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using RAMV.Encryption;

namespace RAMV.GlobalSettings
{
	/// <summary>
	/// The program's settings and folders. Settings are values under the program's registry key
	/// (HKEY_LOCAL_MACHINE\SOFTWARE\Ixdalin\RPS\Setup, the key the database manager reads its
	/// timeouts from); a value that is not there gives the default a new machine starts with: the
	/// database is a SQL Server on this machine (127.0.0.1), reached with SQL Server authentication.
	/// </summary>
	public partial class CGlobalSettings
	{
		public const string APPLICATIONREGKEY = @"Ixdalin\RPS";
		public const string REGISTRY_ROOT = @"SOFTWARE\" + APPLICATIONREGKEY;
		public const string RegistryFolderPath = REGISTRY_ROOT + @"\Setup";
		public const string CONFIGDIALOG_REGISTRYKEY_PATH = RegistryFolderPath;
		public const string BACK_SLASH_SEPERATOR = @"\";
		public const string BlankString = "";

		/// <summary>The program's name, as message boxes carry it.</summary>
		public static string ApplicationName
		{
			get { return System.Windows.Forms.Application.ProductName; }
		}

		// Pieces of a SQL Server connection string, as the configuration dialog puts them together.
		public const string SQL_CONNECTION_STRING_SERVER = "Data Source=";
		public const string SQL_CONNECTION_STRING_DATABASE = ";Initial Catalog=";
		public const string SQL_CONNECTION_STRING_UID = ";User ID=";
		public const string SQL_CONNECTION_STRING_PWD = ";Password=";
		public const string SQL_PWD_CONNECT_STRING_SUFFIX = ";";
		public const string SQL_WINNT_CONNECT_STRING_SUFFIX = ";Integrated Security=SSPI;";
		/// <summary>A full backup of database {0} into the file {1}.</summary>
		public const string SQL_BACKUP_COMMAND = "BACKUP DATABASE [{0}] TO DISK = N'{1}' WITH INIT";

		/// <summary>The default of a numeric user setting.</summary>
		public const string TYPE_ZERO = "0";

		/// <summary>
		/// The program's release, in the form the installer writes under VERSION and the database keeps in tblVersion
		/// (CMain.CheckValidDatabase compares the two; the archive compares export versions of three numbers).
		/// </summary>
		public const string PRODUCT_VERSION = "6.14.001";

		/// <summary>The authentication mode that logs in with a user name and password.</summary>
		public const string SQL_AUTHENTICATION_MODE = "1";

		private const string LOCAL_DB_FILE = "RPSLocal.mdb";
		private const string AUDITLOG_DB_FILE = "RPSAuditLog.mdb";
		private const string HELP_FILE = "RAMV.chm";
		private const string ICON_FILE = "RAMV.ico";

		/// <summary>What the views show, and the cloud mapping holds, in place of a value that is not there.</summary>
		public const string sNAREPLACE = "N/A";

		/// <summary>
		/// The time zone regions the panel view offers, by number: this machine's time zones, each
		/// named by its display name without the "(UTC...)" offset in front.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<int, string> _tzRegions = LoadTimeZoneRegions();

		/// <summary>PanelTypes.PanelSource of a standard panel type.</summary>
		public static class PanelSource
		{
			public const short Standard = 1;
		}

		private CGlobalSettings()
		{
		}

		private static System.Collections.Generic.Dictionary<int, string> LoadTimeZoneRegions()
		{
			System.Collections.Generic.Dictionary<int, string> oRegions = new System.Collections.Generic.Dictionary<int, string>();
			foreach (TimeZoneInfo oZone in TimeZoneInfo.GetSystemTimeZones())
			{
				string sName = oZone.DisplayName;
				oRegions.Add(oRegions.Count, sName.Substring(sName.IndexOf(')') + 1).Trim());
			}
			return oRegions;
		}

		/// <summary>
		/// The registry value name of a setting: the first name FolderType declares for it, so all
		/// of a setting's other names read and write the same value.
		/// </summary>
		private static string SettingName(FolderType eFolderType)
		{
			foreach (System.Reflection.FieldInfo oField in typeof(FolderType).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
			{
				if ((FolderType)oField.GetValue(null) == eFolderType)
					return oField.Name;
			}
			return eFolderType.ToString();
		}

		/// <summary>
		/// True unless the database type setting names the local Access database.
		/// </summary>
		public static bool DBTypeSQL
		{
			get { return GetFolderValue(FolderType.DatabaseType) != "Access"; }
		}

		private static string sm_sHelpNamespace;

		/// <summary>
		/// The help file: the one the main window names (in its language's folder), else the resources folder's.
		/// </summary>
		public static string HelpNamespace
		{
			get { return sm_sHelpNamespace ?? Path.Combine(GetResourcesFolder(), HELP_FILE); }
			set { sm_sHelpNamespace = value; }
		}

		/// <summary>
		/// The setting's value from the registry, else its default.
		/// </summary>
		public static string GetFolderValue(FolderType eFolderType)
		{
			using (RegistryKey oKey = Registry.LocalMachine.OpenSubKey(RegistryFolderPath, false))
			{
				object oValue = oKey == null ? null : oKey.GetValue(SettingName(eFolderType));
				if (oValue != null)
					return oValue.ToString();
			}
			return GetDefaultFolderValue(eFolderType);
		}

		public static void SetFolderValue(FolderType eFolderType, string sValue)
		{
			using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(RegistryFolderPath))
			{
				oKey.SetValue(SettingName(eFolderType), sValue);
			}
		}

		private static string GetDefaultFolderValue(FolderType eFolderType)
		{
			string sAppFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
			string sDataRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Ixdalin", "RPS");

			switch (eFolderType)
			{
				case FolderType.DatabaseType: return "SQL";
				case FolderType.SQLServerName: return "127.0.0.1";
				case FolderType.DatabaseName: return "RPS";
				case FolderType.UserName: return "sa";
				case FolderType.Password: return string.Empty;
				case FolderType.AuthenticationMode: return SQL_AUTHENTICATION_MODE;
				case FolderType.ProductRelease:
				case FolderType.DBVersion:
					return PRODUCT_VERSION;
				case FolderType.AppFolder: return sAppFolder;
				case FolderType.Resources: return Path.Combine(sAppFolder, "Resources") + Path.DirectorySeparatorChar;
				case FolderType.Templates: return Path.Combine(sAppFolder, "Templates");
				case FolderType.DatabaseSchemaPath: return Path.Combine(sAppFolder, "Database");
				case FolderType.DataFolder: return Path.Combine(sDataRoot, "Data");
				case FolderType.Database: return Path.Combine(sDataRoot, "Database");
				case FolderType.Configuration: return Path.Combine(sDataRoot, "Configuration");
				case FolderType.ApplicationData: return sDataRoot;
				case FolderType.TemporaryFiles: return Path.Combine(Path.GetTempPath(), "RPS");
				case FolderType.LogFileLocation: return Path.Combine(sDataRoot, "Log");
				case FolderType.ARCHIVE: return Path.Combine(sDataRoot, "Archive");
				case FolderType.RAMVColors: return "1";
				default: return string.Empty;
			}
		}

		/// <summary>
		/// The connection string of the SQL Server database the settings name.
		/// </summary>
		public static string GetServerDBConnectString()
		{
			return GetServerDBConnectString(GetFolderValue(FolderType.SQLServerName),
				GetFolderValue(FolderType.DatabaseName),
				GetFolderValue(FolderType.UserName),
				new CCrypt().DecryptString(GetFolderValue(FolderType.Password)),
				GetFolderValue(FolderType.AuthenticationMode));
		}

		/// <summary>
		/// A SQL Server connection string for the given server and database: mode "1" logs in with
		/// the user name and password, any other mode with the Windows account.
		/// </summary>
		public static string GetServerDBConnectString(string sServer, string sDatabase, string sUserName, string sPassword, string sMode)
		{
			string sConnect = SQL_CONNECTION_STRING_SERVER + sServer;
			if (!string.IsNullOrEmpty(sDatabase))
				sConnect += SQL_CONNECTION_STRING_DATABASE + sDatabase;
			if (sMode == SQL_AUTHENTICATION_MODE)
				return sConnect + SQL_CONNECTION_STRING_UID + sUserName + SQL_CONNECTION_STRING_PWD + sPassword + SQL_PWD_CONNECT_STRING_SUFFIX;
			return sConnect + SQL_WINNT_CONNECT_STRING_SUFFIX;
		}

		/// <summary>
		/// The OLE DB connection string of the local database (modem strings, supported panels).
		/// </summary>
		public static string GetLocalDBConnectString()
		{
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(GetFolderValue(FolderType.Database), LOCAL_DB_FILE);
		}

		/// <summary>
		/// The OLE DB connection string of the audit log database (tblLog).
		/// </summary>
		public static string GetAuditLogDBConnectString()
		{
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(GetFolderValue(FolderType.Database), AUDITLOG_DB_FILE);
		}

		/// <summary>The database folder, ending in a separator so a file name can follow.</summary>
		public static string GetDataBaseFolder()
		{
			return GetFolderValue(FolderType.Database) + Path.DirectorySeparatorChar;
		}

		/// <summary>The folder for panel data files on their way in or out, ending in a separator.</summary>
		public static string GetTempDATFolder()
		{
			string sFolder = Path.Combine(GetFolderValue(FolderType.TemporaryFiles), "DAT");
			Directory.CreateDirectory(sFolder);
			return sFolder + Path.DirectorySeparatorChar;
		}

		/// <summary>The program's pictures and help; ends in a separator, as its callers add a file name to it.</summary>
		public static string GetResourcesFolder()
		{
			return GetFolderValue(FolderType.Resources);
		}

		/// <summary>
		/// The program's icon from the resources folder, else the system's application icon.
		/// </summary>
		public static Icon GetProjectIcon()
		{
			string sIconFile = Path.Combine(GetResourcesFolder(), ICON_FILE);
			if (File.Exists(sIconFile))
				return new Icon(sIconFile);
			return SystemIcons.Application;
		}

		/// <summary>
		/// A setting of the signed-in Windows user: HKEY_CURRENT_USER\SOFTWARE\Ixdalin\RPS\sGroup.
		/// </summary>
		public static string ReadUserConfigRegKey(string sGroup, string sKey, string sDefault)
		{
			using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(REGISTRY_ROOT + BACK_SLASH_SEPERATOR + sGroup, false))
			{
				object oValue = oKey == null ? null : oKey.GetValue(sKey);
				return oValue == null ? sDefault : oValue.ToString();
			}
		}

		public static void WriteUserConfigRegKey(string sGroup, string sKey, string sValue)
		{
			using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(REGISTRY_ROOT + BACK_SLASH_SEPERATOR + sGroup))
			{
				oKey.SetValue(sKey, sValue);
			}
		}
	}
}
