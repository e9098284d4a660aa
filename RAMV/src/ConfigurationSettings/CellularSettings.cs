using System.IO;
using RAMV.GlobalSettings;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The cellular web-service state the configuration dialog edits and tests: the call-back (global
	/// exposed) address kept in WSCredentials.ini in the program's application-data folder, the file the
	/// archive backs up and restores it through. Each GetInstance reads the file again.
	/// </summary>
	public class CellularSettings
	{
		/// <summary>The operator who changes the settings.</summary>
		public string LoggedUser;

		private readonly RPSCellular.WSStateInfo m_oCellularDetails = new RPSCellular.WSStateInfo();

		private CellularSettings()
		{
			m_oCellularDetails.INIFilePath = Path.Combine(CGlobalSettings.GetFolderValue(FolderType.SYSTEM_ARGH), "WSCredentials.ini");
			if (File.Exists(m_oCellularDetails.INIFilePath))
				m_oCellularDetails.ReadSettingsFromINI();
		}

		public static CellularSettings GetInstance()
		{
			return new CellularSettings();
		}

		public RPSCellular.WSStateInfo CellularDetails
		{
			get { return m_oCellularDetails; }
		}
	}
}
