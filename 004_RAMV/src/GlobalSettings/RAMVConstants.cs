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
	}
}
