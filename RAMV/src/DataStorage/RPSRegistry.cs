using RAMV.GlobalSettings;

namespace RAMV.DataStorage
{
	/// <summary>
	/// Registry names the main window keeps its filter settings under: the program's settings key and whether the
	/// panel filter opens by itself at the start (1, or 0 once the operator unticks it).
	/// </summary>
	public static class RPSRegistry
	{
		public const string BKEY_LOCAL_MACHINE_RPS_162 = CGlobalSettings.RegistryFolderPath;
		public const string BPAN_RPS_DISPLAY_GDPR_FILTERBOX = "DisplayGDPRFilterBox";
	}
}
