using System.IO;

namespace RAMV.GlobalSettings
{
	/// <summary>
	/// Settings files the program looks for.
	/// </summary>
	public static class RAMVConstants
	{
		/// <summary>
		/// The developer profile in the program's application-data folder: one profile a line. A
		/// machine whose file lists the developer profile skips the cloud update after a panel is
		/// saved.
		/// </summary>
		public static string AppDataDMConstantINISettings
		{
			get { return Path.Combine(CGlobalSettings.GetFolderValue(FolderType.ApplicationData), "DMConstant.ini"); }
		}
	}
}
