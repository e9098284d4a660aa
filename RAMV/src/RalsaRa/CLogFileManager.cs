/*
 * Appends timestamped lines to one log file in the application data folder through a single shared
 * instance that is created on first use. The first GetInstance call deletes any existing log and
 * writes a start line with the current time, so each process run begins a fresh file, and later
 * calls return the same object. Every write method opens the file in append mode, writes, closes
 * it again and swallows any exception, so logging never throws into the caller.
 */
using System;
using System.IO;

namespace RalsaRa
{
    public class CLogFileManager
    {
        /// <summary>
        /// No separator is added here, so the file lands inside the folder only if the folder value
        /// ends with one.
        /// </summary>
        private static string m_sLogFileName = RAMV.GlobalSettings.CGlobalSettings.GetFolderValue(RAMV.GlobalSettings.FolderType.APPDATA) + "ARPS_OnlineService_LOG.txt";
        private static CLogFileManager m_soCLogFileManager = null;
        /// <summary>
        /// Reassigned and closed by each write call, so no handle is held between writes.
        /// </summary>
        private StreamWriter sWriter;

        private CLogFileManager()
        {
        }

        public static CLogFileManager Instance
        {
            get { return GetInstance(); }
        }

        public static CLogFileManager GetInstance()
        {
            if (m_soCLogFileManager == null)
            {
                m_soCLogFileManager = new CLogFileManager();
                try
                {
                    // Deleting before the first write starts a new log on each first use in a
                    // process; if the delete or write fails, the instance is still returned and
                    // later writes append to whatever file exists.
                    if (File.Exists(m_sLogFileName))
                    {
                        File.Delete(m_sLogFileName);
                    }

                    using (StreamWriter sWriter = new StreamWriter(m_sLogFileName, true))
                    {
                        sWriter.WriteLine(DateTime.Now.ToString());
                    }
                }
                catch
                {
                }
            }
            return m_soCLogFileManager;
        }
        public void WriteLog(string sClass, string sFunction, string slogText)
        {
            try
            {
                // Empty class or function names are skipped, e.g. ("", "Ping", "ok") gives
                // "time|Function<Ping|ok".
                sWriter = new StreamWriter(m_sLogFileName, true);

                sWriter.Write(System.DateTime.Now.ToString());

                if (sClass != "")
                    sWriter.Write("|Class<" + sClass);
                if (sFunction != "")
                    sWriter.Write("|Function<" + sFunction); //No i18n
                sWriter.Write("|");

                sWriter.Write(slogText);

                sWriter.Write(sWriter.NewLine.ToString());
                sWriter.Close();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A line stamped with the given time and naming its kind; like WriteLog, failures are swallowed.
        /// </summary>
        public void WriteLog(DateTime dtLogTime, CLogFileData.MessageLogIdEnum eMessageLogId, string slogText)
        {
            try
            {
                sWriter = new StreamWriter(m_sLogFileName, true);
                sWriter.WriteLine(dtLogTime.ToString() + "|" + eMessageLogId + "|" + slogText);
                sWriter.Close();
            }
            catch (Exception)
            {
            }
        }

        public void WriteExceptionLog(Exception ex, string sClass, string sFunction)
        {
            try
            {
                sWriter = new StreamWriter(m_sLogFileName, true);
                // The function part ends the header line, so with an empty function name the class
                // header and the message share one line.
                if (sClass != "")
                    sWriter.Write(System.DateTime.Now.ToString() + "|Class<" + sClass); //No i18n
                if (sFunction != "")
                    sWriter.WriteLine("|Function<" + sFunction); //No i18n
                sWriter.WriteLine(System.DateTime.Now.ToString() + "|Message: " + ex.Message.ToString());
                sWriter.WriteLine(System.DateTime.Now.ToString() + "|StackTrace: " + ex.StackTrace.ToString());

                sWriter.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A line with a heading and its text and no class or function (the template view's).
        /// </summary>
        public void WriteLog(string sHeading, string slogText)
        {
            // Heading and text are joined with no separator, e.g. ("Load: ", "done") logs
            // "time|Load: done".
            WriteLog(string.Empty, string.Empty, sHeading + slogText);
        }
    }
}
