/*
 * Appends timestamped installation log entries to a file whose folder comes from a registry value
 * under HKEY_LOCAL_MACHINE. GetInstance re-reads that path into static state on every call and
 * returns one shared instance. Each write method creates the file with a header line if it is
 * missing, opens a new appending StreamWriter, writes, and closes it, so no file handle stays open
 * between calls. Errors are caught and shown in message boxes instead of being passed to the
 * caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace RAMV
{
    class CLogFileManagerInstallationLog
    {
        #region Private Members

        /// <summary>
        /// Static, so the path read by GetInstance applies to the single instance. If the registry
        /// read fails, it keeps its earlier value, which is null before any successful read.
        /// </summary>
        private static string m_sLogFileName;
        private StreamWriter sWriter = null;

        private bool m_bCanLog;

        #endregion

        /// <summary>
        /// Private, so callers must go through GetInstance.
        /// </summary>
        private CLogFileManagerInstallationLog() 
        {
        }

        #region CLogFileManager Methods

        public static CLogFileManagerInstallationLog GetInstance()
        {
            try
            {
                // A missing key leaves the path unchanged. A missing LogFilePath value makes
                // ToString throw, and the empty catch swallows that. For example, "C:\Logs" gives
                // "C:\Logs\RAMVInstallationLog.log".
                using (RegistryKey regkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\FENVIVIA\\RAMV"))
                {
                    if (regkey != null)
                    {
                        m_sLogFileName = regkey.GetValue("LogFilePath").ToString() + @"\RAMVInstallationLog.log";
                    }
                }
            }
            catch (Exception)
            {
            }

            // The instance is created once, but the path above is refreshed on every call.
            if (m_soCLogFileManager == null)
            {
                m_soCLogFileManager = new CLogFileManagerInstallationLog();
            }

            return m_soCLogFileManager;
        }

        public void CreateLogFile()
        {
            try
            {
                // Append mode keeps existing content, so calling this on an existing file adds
                // another header line.
                sWriter = new StreamWriter(m_sLogFileName, true);

                sWriter.WriteLine(@"/**************** RAMV Installation Log file *****************/");

                sWriter.Close();

            }
            catch (Exception)
            {
                m_bCanLog = false;
                // Answering Yes continues without a log file. Any other answer exits the
                // application.
                if (MessageBox.Show(DkLocalTables.dk.ask(), DkLocalTables.dk.aas(), MessageBoxButtons.YesNo, MessageBoxIcon.Error) 
                            != DialogResult.Yes)
                {
                   Application.Exit();
                }
            }
        }

        public void WriteLogFileStatus(string sActivity, string sStatus)
        {
            try
            {
                if (!File.Exists(m_sLogFileName))
                {
                   CreateLogFile();
                }

                sWriter = new StreamWriter(m_sLogFileName, true);

                sWriter.Write(DateTime.Now.ToString());
                sWriter.Write(" : ");

                sWriter.Write(sActivity);
                // A null status drops the separator, giving "time : activity" instead of "time :
                // activity : status".
                if (sStatus != null)
                {
                    sWriter.Write(" : ");
                    sWriter.Write(sStatus);
                }
                // Write adds no line ending, so one is appended here to keep one entry per line.
                sWriter.Write(sWriter.NewLine.ToString());
                
                sWriter.Close();


            }
            catch (Exception ex)
            {
                MessageBox.Show(DkLocalTables.dk.asl() + ex.Message);
                m_bCanLog = false;
            }
        }

        /// <summary>
        /// Same flow as the two-argument overload, with the whole text as one field.
        /// </summary>
        public void WriteLogFileStatus( string sLogText)
        {
            try
            {
                if (!File.Exists(m_sLogFileName))
                {
                    CreateLogFile();
                }

                sWriter = new StreamWriter(m_sLogFileName, true);

                sWriter.Write(DateTime.Now.ToString());
                sWriter.Write(" : ");
                
                sWriter.Write(sLogText);                

                sWriter.Write(sWriter.NewLine.ToString());

                sWriter.Close();


            }
            catch (Exception ex)
            {
                MessageBox.Show(DkLocalTables.dk.asl() + ex.Message);
                m_bCanLog = false;
            }
        }

        public void WriteLogFileException(Exception ex, string sClass, string sFunction)
        {
            try
            {
                if (!File.Exists(m_sLogFileName))
                {
                    CreateLogFile();
                }

                sWriter = new StreamWriter(m_sLogFileName, true);

                sWriter.WriteLine(DateTime.Now.ToString() + DkLocalTables.dk.asm() + ex.Message.ToString());

                // This inner try keeps a failure while walking inner exceptions from stopping the
                // stack trace and caller lines below.
                try
                {
                    Exception TmpEx = ex;
                    if (ex.InnerException != null)
                    {
                        // One line is written per nested exception, outermost first. An exception
                        // wrapping A, which wraps B, writes A's message and then B's.
                        while (TmpEx.InnerException != null)
                        {
                            TmpEx = TmpEx.InnerException;
                            sWriter.WriteLine(DateTime.Now.ToString() + DkLocalTables.dk.asn() + Convert.ToString(TmpEx.Message));


                        }
                    }
                }
                catch (Exception)
                {
                }

                // Only the outermost exception's stack trace is written.
                sWriter.WriteLine(DateTime.Now.ToString() + DkLocalTables.dk.aso() + ex.StackTrace.ToString());
                // A null class or function name skips its line, not the whole entry.
                if (sClass != null)
                {
                    sWriter.WriteLine(DateTime.Now.ToString() + DkLocalTables.dk.asp() + sClass);
                }

                if (sFunction != null)
                {
                    sWriter.WriteLine(DateTime.Now.ToString() + DkLocalTables.dk.asq() + sFunction);
                }
                

                sWriter.Close();


            }
            catch (Exception exp)
            {
                MessageBox.Show(DkLocalTables.dk.asl() + exp.Message);
                m_bCanLog = false;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Backing field for the single instance, created lazily in GetInstance.
        /// </summary>
        private static CLogFileManagerInstallationLog m_soCLogFileManager = null;
        
        #endregion
    }
}
