using System;
using System.IO;
using RAMV.GlobalSettings;

namespace RAMV.UTIL
{
	/// <summary>
	/// The application log (RPSApplication.log in the log folder): one line a call, with its time.
	/// </summary>
	public class Logging
	{
		private static Logging sm_oInstance;
		private static readonly object sm_oLock = new object();

		public static Logging GetInstance()
		{
			lock (sm_oLock)
			{
				if (sm_oInstance == null)
					sm_oInstance = new Logging();
				return sm_oInstance;
			}
		}

		public void WriteFile(string sText)
		{
			lock (sm_oLock)
			{
				string sFolder = CGlobalSettings.GetFolderValue(FolderType.LogFileLocation);
				Directory.CreateDirectory(sFolder);
				File.AppendAllText(Path.Combine(sFolder, "RPSApplication.log"), DateTime.Now.ToString("s") + " " + sText + Environment.NewLine);
			}
		}
	}
}
