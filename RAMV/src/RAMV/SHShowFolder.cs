using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace RAMV
{
	/// <summary>
	/// Starts programs for the main window and the About box: a program of a folder (System Information), and
	/// the program itself again (after the system configuration asked for a restart).
	/// </summary>
	public static class SHShowFolder
	{
		public static void AppExecute(string sFileName, string sDirectory)
		{
			ProcessStartInfo oStart = new ProcessStartInfo(Path.Combine(sDirectory, sFileName));
			oStart.WorkingDirectory = sDirectory;
			oStart.UseShellExecute = true;
			Process.Start(oStart);
		}

		public static void LaunchApplication()
		{
			Process.Start(Application.ExecutablePath);
		}
	}
}
