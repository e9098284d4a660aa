/*
 * Starts the Windows Forms application. Main filters the command-line switches and stops if a
 * heartbeat process is running. It settles competing instances through a named mutex and process
 * kills, clears long data-lock passwords in the server database, and then either runs the elevated
 * first-time tasks or launches the main dialog. Both paths build a CCruxDialog held by the shared
 * sm_oMain instance and read and reset the MSIUPDATECALL registry flag. After an install update
 * they also merge the exception log and rename backup files before showing configuration.
 * LaunchRAMV reopens configuration until CheckValidDatabase accepts the database, then runs the
 * message loop; a DataPathChanged escaping it makes Main build a fresh dialog and start over.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Bosch.CertMakerComponent.Api;
using Microsoft.Win32;

using System.Collections;

using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using RAMV.DataBaseManager;
using RAMV.UTIL;
using RAMV.ConfigurationSettings;
using RAMV.GlobalSettings;
using System.Text;

namespace RAMV
{
	public class CMain
	{
        /// <summary>
        /// Dialog owned by this instance. LaunchRAMV and ExceuteFirstTimeTasks each clean up, close
        /// and dispose any earlier one before creating a new one, so a restart after
        /// DataPathChanged starts from a fresh dialog.
        /// </summary>
        private CCruxDialog m_oCrux;
		/// <summary>
		/// Named single-instance mutex created in Main. The static field keeps the object reachable
		/// for as long as Main runs.
		/// </summary>
		private static System.Threading.Mutex m_mutex;
        /// <summary>
        /// Registry key and value read by IsUACEnabled. UAC counts as enabled only when the value
        /// equals the integer 1.
        /// </summary>
        private const string uacRegistryKey = "Software\\Microsoft\\Windows\\CurrentVersion\\Policies\\System";
        private const string uacRegistryValue = "EnableLUA";
        public static TokenElevationType UserElevationType;
        private const string strElevated = "-Elevated";


        public CMain()
		{
		}
        /// <summary>
        /// Switch-to-value pairs filled by ParseCMSCmdArgs, sorted by key. It stays null unless a
        /// non-elevated start is left with at least one argument after filtering.
        /// </summary>
        private static SortedList m_oCMSArgs = null;
        /// <summary>
        /// Set in Main only when the parsed arguments contain the ResourceConstants.CMSTYPE key.
        /// </summary>
        private static bool m_bCMSMode = false;
        public static Builder certBuilder = null;
        public static string CertHostName = "RemoteAccessServer";
        public static string CertificateType = "Remote Access";
        /// <summary>
        /// Single CMain reused by Main, so each pass of the relaunch loop goes through the same
        /// m_oCrux field.
        /// </summary>
        private static CMain sm_oMain = null;
       
        /// <summary>
        /// Windows token query used by GetTokenElevation with an int-sized buffer. SetLastError
        /// lets the failure path read the Win32 error code.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern bool GetTokenInformation(IntPtr tokenHandle, [In] TokenInformationClass tokenInformationClass, IntPtr tokenInformation, int tokenInformationLength, out int returnLength);

        /// <summary>
        /// Windows Forms dialogs and the message loop require a single-threaded apartment on the
        /// main thread.
        /// </summary>
        [STAThread]

        public static void Main( string[] sArgs)
		{
            // Set when any argument contains the elevated switch. It selects ExceuteFirstTimeTasks
            // instead of LaunchRAMV.
            bool bFlag = false;
            // Set when an argument contains the CMS CSU application name. It lets this process
            // start even while another instance holds the mutex, and it skips CMS argument
            // parsing.
            bool bCMSelevatedMode = false;

            string strCMSCSU= CResourceManger.GetInstance().GetResourceString(ResourceConstants.APPNAME_CMSCSU, ResourceType.APPNAME);

            if (sArgs != null && sArgs.Length !=0)
            {
                // Matching uses Contains, so a switch embedded in a longer argument is also
                // consumed. Example: with three arguments where only the second contains the
                // elevated switch, Temp keeps the other two and sArgs becomes a two-element array.
                ArrayList Temp = new ArrayList();
                for (int i = 0; i < sArgs.Length; i++)
                {
                    if (sArgs[i].Trim().Contains(ResourceConstants.ELEVATED_ARG))
                    {
                        bFlag = true;
                    }
                    else if(sArgs[i].Trim().Contains(strCMSCSU))
                    {
                        bCMSelevatedMode = true;
                    }
                    else
                    {
                        Temp.Add(sArgs[i]);
                    }
                }
                // When every argument was consumed, sArgs stays null, and later code reads that as
                // "no CMS arguments".
                sArgs = null;
                if (Temp != null && Temp.Count > 0)
                {
                    sArgs = new string[Temp.Count];
                    for (int i = 0; i < Temp.Count; i++)
                    {
                        sArgs[i] = Temp[i].ToString();
                    }
                }
            }     
            

            // Quick check for updater running

            try
            {
                // Any running heartbeat process ends startup before the mutex is touched. If the
                // process list cannot be read, a different notice is shown and startup continues.
                if (Process.GetProcessesByName(ResourceConstants.HEARTBEATNAME).Length >= 1)
                {
                    CResourceManger oResManager = null;
                    oResManager = CResourceManger.GetInstance();
                    CMessageBox.Show(oResManager.GetResourceString(ResourceConstants.HEARTBEAT_INUSE, ResourceType.MESSAGE), oResManager.GetResourceString(ResourceConstants.RAMV, ResourceType.APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch
            {
                CResourceManger oResManager = null;
                oResManager = CResourceManger.GetInstance();
                CMessageBox.Show(oResManager.GetResourceString(ResourceConstants.HEARTBEAT_NOTRUNNING, ResourceType.MESSAGE), oResManager.GetResourceString(ResourceConstants.RAMV, ResourceType.APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Information);
                
            }

            // Allow only one instance of the app to be run

            bool ownsMutex = false;

          

            try
            {
                // ownsMutex is true only when this call created the mutex. Because the name comes
                // from Application.ProductName, every instance competes for the same mutex.
                m_mutex = new System.Threading.Mutex(true, Application.ProductName.ToString(), out ownsMutex);
                Process[] runingProcess = null;
                // This branch is taken when another process already holds the mutex and this is
                // not a CMS elevated start.
                if (!ownsMutex && !bCMSelevatedMode)
                {
                    // multiple instances of ramv is not supported
                      runingProcess = Process.GetProcessesByName("RAMV");
                    if (runingProcess.Length > 0)
                    {
                        CResourceManger oResManager = null;
                        oResManager = CResourceManger.GetInstance();
                        CMessageBox.Show(oResManager.GetResourceString(ResourceConstants.MULTIPLE_INSTANCES_NOT_ALLOWED, ResourceType.MESSAGE), oResManager.GetResourceString(ResourceConstants.RAMV, ResourceType.APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // Sometime mutex held by Misbehaving RAMV Instance. Now we will allow only one instance do it by its own
                    runingProcess = Process.GetProcessesByName("RAMV.vshost");

                    // Creating the List<type>
                    List<DateTime> dateTimeList = new List<DateTime>();

                    // Start times are used below as the key for deciding which vshost processes
                    // survive.
                    foreach (Process item in runingProcess)
                    {
                        dateTimeList.Add(item.StartTime);
                    }

                    // Sorting the List<Type>
                    dateTimeList.Sort(delegate (DateTime x, DateTime y)
                    {
                        return y.CompareTo(x);
                    });
                    dateTimeList.Reverse();

                    // Removing the most recently started process
                    if (dateTimeList.Count > 0)
                    {
                        // Example: start times t1 < t2 < t3 become [t1, t2, t3] and t3 is removed.
                        // The processes started at t1 and t2 are killed, and the newest one is
                        // left running.
                        dateTimeList.RemoveAt(dateTimeList.Count - 1);
                    }


                    foreach (Process item in runingProcess)
                    {
                        if (dateTimeList.Contains(item.StartTime))
                        {
                            try
                            {
                                // A failed kill, such as one for a process that has already
                                // exited, is ignored so the remaining processes are still handled.
                                item.Kill();
                            }
                            catch
                            {
                            }
                        }
                    }

                }
                else
                {
                    // This branch runs when this process owns the mutex or runs in CMS elevated
                    // mode. Every other process with the plain name is killed (this one carries the
                    // name too), and failures to kill are ignored.
                    runingProcess = Process.GetProcessesByName("RAMV");
                    foreach (Process process in runingProcess)
                    {
                        try
                        {
                            // Comparing Ids spares this process, which also carries the plain
                            // name.
                            if (process.Id != Process.GetCurrentProcess().Id)
                                process.Kill();
                        }
                        catch
                        {
                        }
                    }

                }
            }
            catch
            {
            }


            // Runs on every start, including elevated runs, before any dialog is created. Any
            // database failure inside it is swallowed.
            Update_Datalocks();



            // An elevated start only performs the first-time tasks and then returns. The normal
            // launch and CMS parsing are not run.
            if (bFlag) //To Execute Elevated Task
            {
                if (sm_oMain == null)
                {
                    sm_oMain = new CMain();
                }
                // A DataPathChanged here simply ends the elevated run; nothing is relaunched.
                try
                {
                    sm_oMain.ExceuteFirstTimeTasks();
                }
                catch (ExceptionHandler.DataPathChanged)
                {
                    
                }
            }
            else
            {
                /*Check for Valid CMS CSU mode and arguments*/
                if (!bCMSelevatedMode && sArgs!=null)
                {
                    // On invalid CMS arguments Main returns. ParseCMSCmdArgs has already shown the
                    // error when required switches are missing.
                    if (sArgs.Length != 0) {
                        m_oCMSArgs = new SortedList();
                        if (!ParseCMSCmdArgs(sArgs)) {
                            return;
                        }
                        if (m_oCMSArgs.ContainsKey(ResourceConstants.CMSTYPE)) {
                            m_bCMSMode = true;
                        }
                    }
                }                

                // The key is opened writable because the notice below may reset its values. The
                // notice appears only when UPGRADEDATETIME equals the TRUE constant, and the log
                // file path is appended to its text.
                RegistryKey oRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CRegRAMV.CRUXREGPATH, true);
                if (oRegKey != null && !string.IsNullOrEmpty(Convert.ToString(oRegKey.GetValue(CRegRAMV.UPGRADEDATETIME))) && (oRegKey.GetValue(CRegRAMV.UPGRADEDATETIME).ToString() == ResourceConstants.TRUE))
                {
                    string strLogFilePath = GetLogFilePath();

                    if (CMessageBoxExtended.Show(CResourceManger.GetInstance().GetResourceString(ResourceConstants.RAMPREVIOUSINSTANCEIGRACEFULLTERMINATION, ResourceType.MESSAGE)
                                                + Environment.NewLine + Environment.NewLine
                                                + CResourceManger.GetInstance().GetResourceString(ResourceConstants.GRACEFUL_SHUTDOWN_PROPOSAL, ResourceType.MESSAGE)
                                                + Environment.NewLine + Environment.NewLine
                                                + CResourceManger.GetInstance().GetResourceString(ResourceConstants.GRACEFUL_SHUTDOWN_MSG_1, ResourceType.MESSAGE)
                                                + strLogFilePath,
                                                CResourceManger.GetInstance().GetResourceString(ResourceConstants.GRACEFUL_SHUTDOWN_CAPTION, ResourceType.MESSAGE),
                                                MessageBoxButtons.OK, MessageBoxIcon.Information, false) == DialogResult.OK)
                    {
                        // Only when the user ticks the "don't show" box are both values set to
                        // FALSE, which stops the notice on later starts.
                        if (CMessageBoxExtended.DontShowCheckboxChecked)
                        {
                            oRegKey.SetValue(CRegRAMV.UPGRADEMSG, ResourceConstants.FALSE);
                            oRegKey.SetValue(CRegRAMV.UPGRADEDATETIME, ResourceConstants.FALSE);
                        }
                    }
                }

                // A DataPathChanged from LaunchRAMV restarts the launch with a new dialog. A
                // normal return, or any other exception LaunchRAMV handled itself, breaks out and
                // ends Main.
                do
                {
                    if (sm_oMain == null)
                    {
                        sm_oMain = new CMain();
                    }
                    try
                    {
                        sm_oMain.LaunchRAMV();
                    }
                    catch (ExceptionHandler.DataPathChanged)
                    {
                        continue;
                    }
                    break;

                } while (true);
            }
		}

        /// <summary>
        /// The protocol version the program names itself with to the cloud service (the application
        /// settings' ApplicationRPSVersion, as the main window's cloud calls give it).
        /// </summary>
        public static string GetProtocolVersion()
        {
            return RpsConfigurationServices.GetAppConfig.ApplicationRPSVersion();
        }

        /// <summary>
        /// Returns the path of the log file from registry
        /// </summary>
        /// <returns></returns>
        private static string GetLogFilePath()
        {
            string strLogFilePath = string.Empty;
            try
            {
                // The path is the install location plus LOGFILEPATH. A missing key throws
                // explicitly, and a missing value throws when ToString is called on null; both
                // cases fall back to LOGFILEINPROGRAMFILE.
                RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CRegRAMV.CRUXINSTALLPATH);
                if (subKey != null)
                {
                    strLogFilePath = subKey.GetValue(CRegRAMV.INSTALLLOCREGPATH).ToString() + @"\" + RAMVMainConstants.LOGFILEPATH;
                }
                else
                {
                    throw new Exception();
                }
                return strLogFilePath;
            }
            catch (Exception)
            {
                strLogFilePath = ResourceConstants.LOGFILEINPROGRAMFILE;
                return strLogFilePath;
            }
        }


        /// <summary>
        /// An argument starting with the switch prefix opens a new key, and its characters are
        /// accumulated until the prefix equals one of six known switches. The rest of that argument
        /// becomes the value, and each following plain argument is appended to it after a space. A
        /// repeated switch makes SortedList.Add throw, so the method returns false without a
        /// message.
        /// </summary>
        private static bool ParseCMSCmdArgs(string[] sArgs)
        {
            try {
                string strKey = ResourceConstants.STRINGEMPTY;
                string argsPart = ResourceConstants.STRINGEMPTY;
                string strArg = ResourceConstants.STRINGEMPTY;

                for (int i = 0; i < sArgs.Length; i++) {
                    strArg = sArgs[i].Trim();
                    if (strArg.Trim().StartsWith(CmdArgConstants.SWITCH)) {
                        strKey = ResourceConstants.STRINGEMPTY;
                        argsPart = ResourceConstants.STRINGEMPTY;
                        for (int j = 0; j < strArg.Length; j++) {
                            strKey += strArg[j];
                            // Trimming after each character drops blanks, so a space between the
                            // switch and its value does not stop the key from matching.
                            strKey = strKey.Trim();
                            if (strKey == CmdArgConstants.CMSTYPE ||
                                strKey == CmdArgConstants.INSTANCETYPE ||
                                strKey == CmdArgConstants.EMAIL ||
                                strKey == CmdArgConstants.PASSWD ||
                                strKey == CmdArgConstants.UTILITY ||
                                strKey == CmdArgConstants.VSTREAM) {
                                // j + 1 is the index just past the matched switch. A switch with
                                // nothing after it is stored with an empty value.
                                if (strArg.Length > j + 1) {
                                    strArg = strArg.Remove(0, j + 1);
                                }
                                else {
                                    strArg = ResourceConstants.STRINGEMPTY;
                                }
                                argsPart = strArg.Trim();
                                m_oCMSArgs.Add(strKey, argsPart);
                                break;
                            }
                        }

                    }
                    else {
                        // Plain arguments extend the last matched key. If the current switch never
                        // matched a known name, strKey is not in the list and the argument is
                        // dropped.
                        if (m_oCMSArgs.ContainsKey(strKey)) {
                            argsPart = argsPart + CmdArgConstants.SPACE + strArg;
                            m_oCMSArgs[strKey] = argsPart;
                        }
                    }
                }

                // CMSTYPE, INSTANCETYPE and VSTREAM are required; missing any of them shows the
                // error and fails the parse.
                if (m_oCMSArgs == null || !m_oCMSArgs.ContainsKey(CmdArgConstants.CMSTYPE) || !m_oCMSArgs.ContainsKey(CmdArgConstants.INSTANCETYPE) || !m_oCMSArgs.ContainsKey(CmdArgConstants.VSTREAM)) {
                    CMessageBox.Show(CResourceManger.GetInstance().GetResourceString(ResourceConstants.MSG_IN_Valid_CMSCMDARGS, ResourceType.MESSAGE),
                                    CmdArgConstants.MSG_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;;
                }
                else {
                    return true;
                }
                
                
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Returns true at the first argument containing the elevated switch. A null array throws
        /// inside the try and yields false.
        /// </summary>
        private static bool ParseElevatedCmdArgs(string[] sArgs)
        {
            try
            {
                for (int i = 0; i < sArgs.Length; i++)
                {
                    if (sArgs[i].Trim().Contains(ResourceConstants.ELEVATED_ARG))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }


        /// <summary>
        /// The key is opened read-only. A DWORD value comes back as a boxed int, so only a numeric
        /// 1 satisfies Equals(1).
        /// </summary>
        public static bool IsUACEnabled
        {
            get
            {
                RegistryKey oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(uacRegistryKey, false);
                return oKey != null && oKey.GetValue(uacRegistryValue) != null && oKey.GetValue(uacRegistryValue).Equals(1);
            }
        }



        /// <summary>
        /// When UAC is off, the result is TokenElevationTypeDefault without calling Windows.
        /// Otherwise the token's elevation type is read as an int from an unmanaged buffer, and a
        /// failed call raises InvalidOperationException wrapping the Win32 error. The buffer is
        /// freed in finally on both paths.
        /// </summary>
        private static TokenElevationType GetTokenElevation()
        {

            if (IsUACEnabled)
            {
                int tokenInfLength = Marshal.SizeOf(typeof(int));
                IntPtr tokenInformation = Marshal.AllocHGlobal(tokenInfLength);

                try
                {
                    if (!GetTokenInformation(WindowsIdentity.GetCurrent().Token, TokenInformationClass.TokenElevationType, tokenInformation, tokenInfLength, out tokenInfLength))
                    {
                        Exception exception = Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());
                        throw new InvalidOperationException("Couldn't get token information", exception);
                    }

                    return (TokenElevationType)Marshal.ReadInt32(tokenInformation);
                }
                finally
                {
                    if (tokenInformation != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(tokenInformation);
                    }
                }
            }
            return TokenElevationType.TokenElevationTypeDefault;
        }

        /// <summary>
        /// This function will append the contents of Child file to the master file
        /// </summary>
        /// <param name="sMaster"></param>
        /// <param name="sChild"></param>
        private void AppendMasterFileWithChild(string sMaster, string sChild)
        {
            try
            {
                System.IO.StreamReader oStreamReader = new System.IO.StreamReader(sChild, System.Text.Encoding.Default);
                string strContent = oStreamReader.ReadToEnd();
                oStreamReader.Close();

                System.IO.StreamWriter oStreamwriter = new System.IO.StreamWriter(sMaster, true, System.Text.Encoding.Default);
                oStreamwriter.Write(strContent);
                oStreamwriter.Close();
            }
            catch (Exception exe)
            {
                CErrorLog.GetInstance().ShowMessage(exe);
            }
        }
        /// <summary>
        /// This function appends the exception log file to the combined log file in the debug folder
        /// </summary>
        private void WriteLogFilesinSingleLocation()
        {
            try
            {
                string SDirectoryStrings = CGlobalSettings.GetFolderValue(FolderType.DIR_ACTIVITY_LOG) + ResourceConstants.DEBUGPATH;
                if (!System.IO.Directory.Exists(SDirectoryStrings))
                {
                    System.IO.Directory.CreateDirectory(SDirectoryStrings);
                }
                string strMasterFile = SDirectoryStrings + ResourceConstants.ALL_LOGDATAFILE;
                string strExcepionLogFile = ResourceConstants.EXCEPTION_FILE_100;
                if (System.IO.File.Exists(strExcepionLogFile))
                {
                    AppendMasterFileWithChild(strMasterFile, strExcepionLogFile);
                }
            }
            catch (Exception exe)
            {
                CErrorLog.GetInstance().ShowMessage(exe);
            }
        }

        /// <summary>
        /// Does nothing beyond creating the dialog unless the registry key exists and MSIUPDATECALL
        /// equals TRUE. In that case it shows the splash, merges the logs, renames backup files,
        /// runs first-time configuration, resets the flag, and shows the first-time dialog.
        /// DataPathChanged is rethrown with the same message, while other errors are shown and the
        /// dialog is cleaned up.
        /// </summary>
        private void ExceuteFirstTimeTasks()
        {
            try
            {
                if (m_oCrux != null)
                {
                    m_oCrux.CleanUp();
                    m_oCrux.Close();
                    m_oCrux.Dispose();
                }
                m_oCrux = new CCruxDialog();
                bool breInstall = false;



                RegistryKey oRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BOSCH SECURITY SYSTEMS\RAMV", true);
                if (oRegKey == null)
                {
                    breInstall = false;
                }
                else if (oRegKey.GetValue("MSIUPDATECALL", ResourceConstants.FALSE).ToString() == ResourceConstants.TRUE)
                {
                    breInstall = true;
                }



                if (breInstall == true)
                {
                    m_oCrux.CreateSplashScreen();

                    WriteLogFilesinSingleLocation();

                    CheckForRPSBackupFiles();
                    m_oCrux.ShowSystemConfigurationForFirstTime(false, breInstall);
                    // The flag is cleared only after configuration returns, so an exception in an
                    // earlier step leaves it set for the next start.
                    oRegKey.SetValue("MSIUPDATECALL", ResourceConstants.FALSE);
                    oRegKey.Close();
                    oRegKey = null;
                    m_oCrux.DisplayFirstTimeDialog();
                }
            }
            catch (ExceptionHandler.DataPathChanged oDataPexe)
            {
                throw new ExceptionHandler.DataPathChanged(oDataPexe.Message);
            }
            catch (Exception exe)
            {
                try
                {
                    CErrorLog.GetInstance().ShowMessage(exe);
                    m_oCrux.CleanUp();
                    m_oCrux.Dispose();
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// Builds a fresh dialog, reads MSIUPDATECALL, and shows the splash. After an update it
        /// runs configuration once, then keeps offering configuration until the database checks
        /// pass, and finally runs the main form. Cancel in any configuration dialog ends the
        /// launch.
        /// </summary>
        private void LaunchRAMV()
        {
            try
            {
                if (m_oCrux != null)
                {
                    m_oCrux.CleanUp();
                    m_oCrux.Close();
                    m_oCrux.Dispose();
                }
                m_oCrux = new CCruxDialog();
                bool breInstall = false;
                RegistryKey oRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BOSCH SECURITY SYSTEMS\RAMV", true);
                if (oRegKey == null)
                {
                    breInstall = false;
                }
                else
                {
                    if (oRegKey.GetValue("MSIUPDATECALL", ResourceConstants.FALSE).ToString() == ResourceConstants.TRUE)
                    {
                        breInstall = true;
                    }
                    // The flag is reset whether or not it was set, so update steps are not
                    // repeated on the next start even if this launch fails later.
                    oRegKey.SetValue("MSIUPDATECALL", ResourceConstants.FALSE);
                    oRegKey.Close();
                    oRegKey = null;

                }
                m_oCrux.DisplaySplashScreen(ResourceConstants.HANDLELOADED);
                if (breInstall)
                {
                    WriteLogFilesinSingleLocation();
                    CheckForRPSBackupFiles();

                    // Cancel ends the launch without showing the main dialog, and Main's loop then
                    // exits.
                    if (m_oCrux.ShowSystemConfiguration(false, breInstall, false) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                    // Clearing the flag makes the configuration calls in the loop below run as
                    // ordinary reconfiguration instead of post-update configuration.
                    breInstall = false;
                }

                // Reconfigure until a valid database is available
                while (!CheckValidDatabase())
                {
                    if (m_oCrux.ShowSystemConfiguration(false, breInstall, false) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                }
              
                m_oCrux.DisplayDialog();
                m_oCrux.DestroySplashScreen();
                // Application.Run blocks until the form closes. It is skipped when the dialog has
                // already requested an exit.
                if (!CCruxDialog.ExitApplication)
                {
                    Application.Run(m_oCrux);
                }
            }
            catch (ExceptionHandler.DataPathChanged oDataPexe)
            {
                // Rethrown so Main's loop can catch it and relaunch with a new dialog.
                throw new ExceptionHandler.DataPathChanged(oDataPexe.Message);
            }
            catch (Exception exe)
            {
                try
                {
                    CErrorLog.GetInstance().ShowMessage(exe);
                    m_oCrux.CleanUp();
                    m_oCrux.Dispose();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// This function is to be called for the first time when
        /// we are updating RAMV from 5.3.2 to 5.3.3 version. 
        /// </summary>
        private void CheckForRPSBackupFiles()
        {

            // Acts only when UPDATECALLFROM532 equals TRUE. Each backup file is copied with
            // overwrite to its _532 name and the original is deleted. The flag is then reset so
            // this runs once, and errors are shown in a plain message box.
            try
            {
                RegistryKey oRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CRegRAMV.CRUXREGPATH, true);
                if (oRegKey != null)
                {
                    if ((oRegKey.GetValue("UPDATECALLFROM532", null) != null) &&
                        (oRegKey.GetValue("UPDATECALLFROM532").ToString() == ResourceConstants.TRUE))
                    {
                        string strPath = oRegKey.GetValue("INS_LOCATION").ToString() + ResourceConstants.BACKSLASH;
                        string strBatchFile = strPath + "RPSSQLBackUpData.bat";
                        string strSPLBackupFileName = strPath + "RPS.bak";
                        string strBatchFileCopy = strPath + "RPSSQLBackUpData_532.bat";
                        string strSPLBackupFileCopy = strPath + "RPS_532.bak";

                        if (File.Exists(strSPLBackupFileName))
                        {
                            File.Copy(strSPLBackupFileName, strSPLBackupFileCopy, true);
                            File.Delete(strSPLBackupFileName);
                        }

                        if (File.Exists(strBatchFile))
                        {
                            File.Copy(strBatchFile, strBatchFileCopy, true);
                            File.Delete(strBatchFile);
                        }

                        oRegKey.SetValue("UPDATECALLFROM532", ResourceConstants.FALSE);
                    }
                    oRegKey.Close();
                }
            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message);
            }
        }

        /// <summary>
        /// Invalid SQL settings return false with no message here. A missing database shows
        /// DB_NOTFOUND. An empty operator table shows DB_EMPTY, and a version mismatch is accepted
        /// only when SQLDB_ONLINE_CONN is TRUE; otherwise DB_OLD is shown. LaunchRAMV reopens
        /// configuration on each false.
        /// </summary>
        private bool CheckValidDatabase()
        {
            if (CUtility.CheckSQLSettings() == false)
            {
                return false;
            }
            bool bExistORUpgraded = CUtility.CheckDBExists();
            if (bExistORUpgraded)
            {
                try
                {
                    // Reading the operator record with the fixed GUID detects an empty database
                    // through NoRecordException.
                    CDatabaseManager.GetInstance().GetRecord(DataType.Operator, RAMVMainConstants.GUID);
                    try
                    {
                        // The stored version number is trimmed before being compared with the
                        // VERSION folder setting.
                        if (((RAMV.DataStorage.CVersionData)CDatabaseManager.GetInstance().GetRecord(DataType.tblVersion, string.Empty)).VersionNo.Trim() == CGlobalSettings.GetFolderValue(FolderType.VERSION))
                        {
                            bExistORUpgraded = true;
                        }
                        else
                        {
                            // The throw routes a mismatch into the same fallback as a failed
                            // version read.
                            throw new System.ApplicationException();
                        }
                    }
                    catch
                    {
                        try
                        {
                            if (CGlobalSettings.GetFolderValue(FolderType.SQLDB_ONLINE_CONN) == ResourceConstants.TRUE)
                            {
                                bExistORUpgraded = true;
                            }
                            else
                            {
                                bExistORUpgraded = false;
                            }
                        }
                        catch
                        {
                            bExistORUpgraded = false;
                        }
                    }
                    if (!bExistORUpgraded)
                    {
                        CErrorLog.GetInstance().ShowMessage(new ExceptionHandler.DataBaseConnectionFailed(CResourceManger.GetInstance().GetResourceString(ResourceConstants.DB_OLD, ResourceType.MESSAGE)));
                        bExistORUpgraded = false;
                    }
                }
                catch (ExceptionHandler.NoRecordException)
                {
                    CErrorLog.GetInstance().ShowMessage(new ExceptionHandler.DataBaseConnectionFailed(CResourceManger.GetInstance().GetResourceString(ResourceConstants.DB_EMPTY, ResourceType.MESSAGE)));
                    bExistORUpgraded = false;
                }
                catch (Exception exe)
                {
                    CErrorLog.GetInstance().ShowMessage(exe);
                    bExistORUpgraded = false;
                }
            }
            else
            {
                FileNotFoundException oFNFException = new FileNotFoundException(CResourceManger.GetInstance().GetResourceString(ResourceConstants.DB_NOTFOUND, ResourceType.MESSAGE));
                CErrorLog.GetInstance().ShowMessage(oFNFException);
            }
            return bExistORUpgraded;
        }

        /// <summary>
        /// For each configured data lock, the stored value is decrypted. Values longer than five
        /// characters are cleared to an empty password in DatalockData, so "abcdef" is cleared
        /// while "abcde" is kept. A value that fails to decrypt skips only that lock, and
        /// connection failures are swallowed. The command and connection are released in finally.
        /// </summary>
        private static void Update_Datalocks()
        {
            CDatalockSettings DataLockIntances = null;
            RAMV.Encryption.CCrypt objCrypt = new RAMV.Encryption.CCrypt();
            SqlConnection oCon = new SqlConnection(CGlobalSettings.GetServerDBConnectString());
            SqlCommand oCmd = new SqlCommand();
            try
            {
                oCon.Open();
                // Setting up the objects
                oCmd.Connection = oCon;
                oCmd.CommandType = CommandType.Text;
                DataLockIntances = CDatalockSettings.GetInstance();
                foreach (Int16 nKey in DataLockIntances.Keys)
                {
                    try
                    {
                        if (objCrypt.DecryptString(DataLockIntances.Items(nKey).Value).Length > 5)
                        {
                            oCmd.CommandText = "Update DatalockData Set password='' Where Nr=@Nr";
                            oCmd.Parameters.Clear();
                            // The lock number is passed as a parameter, and the parameters are
                            // cleared first because the same command object is reused for every
                            // key.
                            oCmd.Parameters.AddWithValue("@Nr", nKey);
                            oCmd.ExecuteNonQuery();
                        }
                    }
                    catch
                    {
                        string strPassword = DataLockIntances.Items(nKey).Value;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                oCmd.Dispose();
                oCon.Close();
                oCon.Dispose();
            }
        }
    }
}
