using System;
using System.IO;
using RAMV.GlobalSettings;

namespace RAMVDataLogger
{
    /// <summary>
    /// The program's application log: one line per step, appended to RPSApplication.log in the log folder.
    /// </summary>
    public class RPSApplicationLogManager
    {
        public class RPSApplicationLogFileHandler
        {
            private static readonly object sm_oLock = new object();

            /// <summary>
            /// "time|class|method|text"; a log that cannot be written is left out, so logging never stops the caller.
            /// </summary>
            public void WriteLog(string sClass, string sMethod, string sText)
            {
                try
                {
                    string sFolder = CGlobalSettings.GetFolderValue(FolderType.LogFileLocation);
                    Directory.CreateDirectory(sFolder);
                    lock (sm_oLock)
                    {
                        File.AppendAllText(Path.Combine(sFolder, "RPSApplication.log"), DateTime.Now + "|" + sClass + "|" + sMethod + "|" + sText + Environment.NewLine);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
