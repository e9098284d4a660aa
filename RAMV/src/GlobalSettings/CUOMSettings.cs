using Microsoft.Win32;

namespace RAMV.GlobalSettings
{
	/// <summary>
	/// Settings of the universal output module (UOM) and plain registry access: the UOM values
	/// live under HKEY_LOCAL_MACHINE\SOFTWARE\Ixdalin\RPS\UOM, the key the firmware update checks for.
	/// </summary>
	public class CUOMSettings
	{
		public const string UOM_REGISTRY_PATH = CGlobalSettings.REGISTRY_ROOT + @"\UOM";

		/// <summary>Whether the main window shows the UOM functions; the main window sets it.</summary>
		public static bool bShowUOM;

		// The panel type the UOM works with, as the main window reads it from the modem group.
		public static string UOM_PanelType_ID;
		public static string UOM_Panel_Name;
		public static string UOM_Panel_InitString;
		public static string UOM_Panel_ResetString;

		private CUOMSettings()
		{
		}

		public static void CreateUOMRegistry()
		{
			Registry.LocalMachine.CreateSubKey(UOM_REGISTRY_PATH).Close();
		}

		public static string ReadInUOMRegistry(string sName, string sDefault)
		{
			return ReadValue(UOM_REGISTRY_PATH, sName, sDefault);
		}

		public static void WriteInUOMRegistry(string sName, string sValue)
		{
			WriteRegistry(UOM_REGISTRY_PATH, sName, sValue);
		}

		public static string ReadRegistry(string sKeyPath, string sName)
		{
			return ReadValue(sKeyPath, sName, string.Empty);
		}

		/// <summary>
		/// A value of the key: a full path ("HKEY_CURRENT_USER\...") names its hive, any other path
		/// is under HKEY_LOCAL_MACHINE. A missing key or value gives sDefault.
		/// </summary>
		private static string ReadValue(string sKeyPath, string sName, string sDefault)
		{
			object oValue;
			if (sKeyPath.StartsWith("HKEY_"))
			{
				oValue = Registry.GetValue(sKeyPath, sName, null);
			}
			else
			{
				using (RegistryKey oKey = Registry.LocalMachine.OpenSubKey(sKeyPath, false))
					oValue = oKey == null ? null : oKey.GetValue(sName);
			}
			return oValue == null ? sDefault : oValue.ToString();
		}

		public static void WriteRegistry(string sKeyPath, string sName, string sValue)
		{
			if (sKeyPath.StartsWith("HKEY_"))
			{
				Registry.SetValue(sKeyPath, sName, sValue);
				return;
			}
			using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(sKeyPath))
				oKey.SetValue(sName, sValue);
		}
	}
}
