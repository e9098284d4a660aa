/*
 * Runs a set of pre-install health checks and answers each one with a yes or no: OS locale, SQL
 * Server version, login permissions, server collation, TLS registry settings, backup disk space,
 * virtual machine detection and OS version. Database checks read DataTables from the shared
 * CDatabaseManager singleton, each chosen by a TableType value, and read the first row. Registry
 * and locale checks run PowerShell through RunCommand and search its text output. The backup space
 * check chains three private helpers: used database size, default backup path, then drive free
 * space. Most failures are rethrown to the caller, but some helpers swallow errors and return a
 * fallback value.
 */
using RAMV;
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;
using RalsaRa;
using System;
using System.Diagnostics;
using System.Linq;
using System.Data;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RAMVMain
{
    /// <summary>
    /// Summary description for DBHealthValidation.
    /// </summary>

    public class DBHealthValidation
    {
        /// <summary>
        /// The server collation must equal this value exactly, using an ordinal and case-sensitive
        /// string comparison, for IsDBCollationSupported to pass.
        /// </summary>
        private const string DatabaseCollation = "SQL_Latin1_General_CP1_CI_AI";
        private CResourceManger m_oResourceManger = null;
        private readonly string ServerName = string.Empty;
        private string DatabaseName = string.Empty;
        private string UserName = string.Empty;
        private string Password = string.Empty;
        private string AuthMode = string.Empty;
        private string sConnectionString = string.Empty;
        private HelpProvider oHelp = new HelpProvider();
        private CLogFileManager m_logFileManager = null;

        /// <summary>
        /// Stores the credentials and builds a connection string from them. The permission checks
        /// later use the stored UserName, both as the key for their queries and for the shortcut
        /// match against the built-in admin name.
        /// </summary>
        public DBHealthValidation(string serverName, string databaseName, string userName, string password, string authMode)
        {
            
            m_oResourceManger = CResourceManger.GetInstance();
            m_logFileManager = CLogFileManager.GetInstance();
            ServerName = serverName;
            DatabaseName = databaseName;
            UserName = userName;
            Password = password;
            AuthMode = authMode;
            sConnectionString = CGlobalSettings.GetServerDBConnectString(ServerName, DatabaseName, UserName, Password, AuthMode);
        }

        /// <summary>
        /// With this constructor UserName stays empty, so the permission checks query with an empty
        /// key and never take the admin shortcut.
        /// </summary>
        public DBHealthValidation()
        {
            m_oResourceManger = CResourceManger.GetInstance();
            m_logFileManager = CLogFileManager.GetInstance();
        }

        /// <summary>
        /// Passes when the PowerShell locale query output contains the expected locale marker. The
        /// comparison is a substring match, so extra text around the marker is ignored.
        /// </summary>
        public bool IsSystemLocaleSupported()
        {
            try
            {
                string commandString = Strings.GetLCID;
                string retValue = RunCommand(commandString);

                // A null result is turned into an ArgumentNullException carrying the lookup-failed
                // message, which reaches the caller through the catch block.
                if (retValue != null)
                    retValue = retValue.ToString();
                else
                    throw new ArgumentNullException(Strings.m_GetLCIDFailed);

                if (retValue.Contains(Strings.m_EnglishCA))
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Reads the server property table and accepts the instance if its version text contains
        /// any of four supported version markers. If the table is missing or has no rows, the check
        /// returns false rather than throwing.
        /// </summary>
        public bool IsInstanceSupported()
        {
            try
            {
                DataTable dtbl = CDatabaseManager.GetInstance().GetDataTable(TableType.ServerProperty);

                if (dtbl != null && dtbl.Rows != null && dtbl.Rows.Count > 0 )
                {
                    // Replaces CRLF pairs first and then keeps only the text before any remaining
                    // '\n'. This limits the marker search to the first line of the version string,
                    // so a marker in later lines does not count.
                    string dbVersion = dtbl.Rows[0][0].ToString().Replace(Environment.NewLine, RPSConstants.m_TwoQuotes)
                    .Split('\n')[0];

                    if (dbVersion.Contains(Strings.m_DbVersionSupported) || dbVersion.Contains(Strings.m_DbVersionSupported2) || dbVersion.Contains(Strings.m_DbVersionSupported3) || dbVersion.Contains(Strings.m_DbVersionSupported4))
                        return true;
                    else
                        return false;

                }
                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// The permission is granted by one of three routes, tried in order: the login is the admin
        /// account, the login's first role is the dbcreator role, or the control-server query
        /// returns rows.
        /// </summary>
        public bool IsCreateDatabasePermissionAvailable()
        {
            try
            {
                // ToLower makes the admin name match case-insensitive. A match returns true
                // without querying the server.
                if (UserName.ToLower() == Strings.m_Sa)
                    return true;

                DataTable dbroles = CDatabaseManager.GetInstance().GetDataTable(TableType.CreateDatabasePermission);
                if (dbroles !=null && dbroles.Rows != null && dbroles.Rows.Count >0)
                {
                    DataRow dr = dbroles.Rows[0];
                    if (dr != null)
                    {
                        // Only the first cell of the first row is compared. A different role, a
                        // null row or an empty table all fall through to the control-server check.
                        if (dr[0].ToString() == Strings.m_DbcreatorRole)
                            return true;
                        else
                            return IsControlServerPermissionsAvailable();
                    }
                    else
                        return IsControlServerPermissionsAvailable();

                }
                return IsControlServerPermissionsAvailable();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Any returned row counts as holding the permission. The row's contents are not inspected.
        /// </summary>
        private bool IsControlServerPermissionsAvailable()
        {
            try
            {
                DataTable dbroles = CDatabaseManager.GetInstance().GetDataTable(TableType.ControlServerPermission, ConditionType.Key, UserName);

                if (dbroles != null && dbroles.Rows != null && dbroles.Rows.Count > 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Unlike the create check, there is no admin shortcut and no fallback. The check passes
        /// only when the first cell of the first row equals the dbcreator role.
        /// </summary>
        public bool IsUpgradePermissionsAvailable()
        {
            try
            {
                DataTable dbroles = CDatabaseManager.GetInstance().GetDataTable(TableType.UpgradeDatabasePermission, ConditionType.Key, UserName);
                if (dbroles != null && dbroles.Rows != null && dbroles.Rows.Count > 0)
                {
                    DataRow dr = dbroles.Rows[0];
                    if (dr != null)
                    {
                        return dr[0].ToString() == Strings.m_DbcreatorRole;
                    }
                    else
                        return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Reads the server collation from the first cell and compares it with DatabaseCollation.
        /// An empty or missing table gives false.
        /// </summary>
        public bool IsDBCollationSupported()
        {
            try
            {
                DataTable dbroles = CDatabaseManager.GetInstance().GetDataTable(TableType.ServerCollation);

                if (dbroles != null && dbroles.Rows != null && dbroles.Rows.Count > 0)
                    return dbroles.Rows[0][0].ToString() == DatabaseCollation;

                return false;
            }
            catch (Exception ex)
            {
                throw ex; ;
            }
        }


        public bool CheckTLSSettings()
        {
            try
            {
                // The three registry queries are client-side HKLM, server-side HKLM and HKCU.
                // Their order matters, because the logic below indexes the results by position.
                string[] comands = { Strings.m_TLS1_2HKLMClientCmd, Strings.m_TLS1_2HKLMServerCmd, Strings.m_TLS1_2HKCUPathCmd };
                string[] results = comands.Select<string, string>(RunCommand).ToArray<string>();

                // When all three queries return nothing, no TLS override is configured and the
                // check passes.
                if (results.All(string.IsNullOrEmpty))
                    return true;


                // A client HKLM value containing the marker passes, whatever the other two queries
                // return. A non-empty client value without the marker fails. For example, results
                // {"x", "", ""} lead to the final else and return false.
                if (results[0].ToLower().Contains(Strings.m_DisableTLSRegistryKeyValue))
                    return true;
                else if (string.IsNullOrEmpty(results[0]))
                {
                    // With no client HKLM value, the check fails if either the server HKLM or the
                    // HKCU value contains the marker. For example, {"", "marker", ""} returns
                    // false and {"", "other", ""} returns true.
                    if ((!string.IsNullOrEmpty(results[1]) && results[1].ToLower().Contains(Strings.m_DisableTLSRegistryKeyValue)) ||
                        (!string.IsNullOrEmpty(results[2]) && results[2].ToLower().Contains(Strings.m_DisableTLSRegistryKeyValue)))
                        return false;
                    else
                        return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex; ;
            }
        }
        /// <summary>
        /// Compares the free space on the drive that holds the default backup folder against the
        /// used database size. Both figures are first divided by 1024 so they are on the same
        /// scale.
        /// </summary>
        public bool IsBackupSpaceAvailable()
        {
            double dblDriveSpace = 0;
            string backupPath = string.Empty;
            double dbDataSpace = 0;

            try
            {
                // A size of zero also covers the helper's own fallback when the size cell is
                // empty. Zero is treated as unknown and raised as an error.
                dblDriveSpace = GetUsedDatabaseSpace();
                if (dblDriveSpace == 0)
                    throw new ArgumentException("Database size not available");

                backupPath = GetDefaultBackupPath();
                // The drive letter is the text before the first colon. For example, "D:\Backup"
                // gives "D", which must match the drive column exactly, including case.
                string InstalledSQLDrive = backupPath.Split(':')[0];

                if (string.IsNullOrEmpty(backupPath))
                    throw new ArgumentNullException("Default Backup directory not found");

                DataTable dt = GetDriveFreeSpace();

                if (dt == null)
                    throw new ArgumentNullException("Drive free space not available");

                // Keeps only the drive rows whose name column, the literal shown, equals the drive
                // letter. Field<string> throws if that column is absent or is not a string.
                var drives = dt.AsEnumerable().Where(x => x.Field<string>("라벨\n볼륨 이름"+ "\n") == InstalledSQLDrive);


                if (drives.Count() == 0)
                {
                    throw new Exception("SQL Drive not found");
                }
                // If several rows match, each assignment overwrites the last, so only the final
                // matching row's free space is used.
                foreach (var drv in drives)
                {
                   dbDataSpace = Convert.ToDouble(drv["사용 가능한 MB"]) / 1024;
                }

                // The comparison is strict. For example, 2.50 free against 2.50 used returns
                // false.
                return dbDataSpace > dblDriveSpace;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        
        /// <summary>
        /// Returns the space table only when it has at least one row. An empty or null result is
        /// logged and rethrown, and the catch block writes the log line again before rethrowing.
        /// </summary>
        private DataTable GetDriveFreeSpace()
        {
            DataTable dt = null;
            try
            {
                dt =  CDatabaseManager.GetInstance().GetDataTable(TableType.DatabaseSpace);

                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    return dt;
                else
                {
                    m_logFileManager.WriteLog(DateTime.Now,
                                                           RalsaRa.CLogFileData.MessageLogIdEnum.SelfService,
                                                                   "DB Health Check : Query Results Error");
                    throw new ArgumentNullException();
                }

            }
            catch (Exception ex)
            {
                m_logFileManager.WriteLog(DateTime.Now,
                                                       RalsaRa.CLogFileData.MessageLogIdEnum.SelfService,
                                                               "DB Health Check : Query Results Error");
                throw ex;
            }
        }

       
        /// <summary>
        /// Reports true when the computer-system model contains one of several known hypervisor
        /// names, matched case-insensitively. The result is reassigned for each returned object.
        /// </summary>
        public bool IsRPSInstalledinVM()
        {
            bool result = false;
            try
            {
                using (ManagementObjectSearcher moSearch = new ManagementObjectSearcher("SELECT Description,Model FROM Win32_ComputerSystem"))
                {
                    foreach (ManagementObject mo in moSearch.Get())
                    {
                        string description = mo["Description"]?.ToString();
                        string model = mo["Model"]?.ToString() ?? "";
                        if (model.ToLower().Contains("vmware") || model.ToLower().Contains("virtualbox") || model.ToLower().Contains("qemu") || model.ToLower().Contains("innotek") || model.ToLower().Contains("virtual machine"))
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Starts PowerShell with the property-query prefix followed by the given command and waits
        /// for it to exit. It then returns standard output with the surrounding whitespace trimmed.
        /// </summary>
        private string RunCommand(string command)
        {
            try
            {
                Process process = new Process
                {
                    StartInfo =
                    {
                        FileName = Strings.PowershellPathEnvironmentVariable,
                        UseShellExecute = false, // Don't use shell execute.  
                        RedirectStandardOutput = true,//Redirect the output  
                        Arguments = Strings.GetItemPropertyPowerShell + command,
                        CreateNoWindow = true,//Don't create a window.  
                    }
                };
                process.Start();//Start Process.  
                // Output is read only after the process has exited. An empty string means the
                // queried item produced no output.
                process.WaitForExit();

                string output = process.StandardOutput.ReadToEnd().Trim();


                return output;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Reads the backup path from the second column of the first row. Any failure returns an
        /// empty string instead of throwing, including an exception, a missing table or zero rows
        /// (where Rows[0] throws and is caught).
        /// </summary>
        private string GetDefaultBackupPath()
        {
            string backupPath = string.Empty;
            try
            {
                DataTable dbroles = CDatabaseManager.GetInstance().GetDataTable(TableType.DefaultBackupPath);

                // The guard checks the column count, not the row count, so an empty result set
                // reaches Rows[0] and takes the catch path.
                if (dbroles != null && dbroles.Rows != null && dbroles.Columns.Count > 0)
                {
                    backupPath = dbroles.Rows[0][1].ToString();
                    return !string.IsNullOrEmpty(backupPath) ? backupPath : string.Empty;
                }

                throw new ArgumentException();
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        
        /// <summary>
        /// Returns 0 when the size cell is empty or the table has no columns. The caller treats 0
        /// as unknown and throws.
        /// </summary>
        private double GetUsedDatabaseSpace()
        {
            double _dbSizeRounded = 0.0;
            try
            {
                DataTable dbroles = CDatabaseManager.GetInstance().GetDataTable(TableType.DatabaseSpace);

                if (dbroles != null && dbroles.Rows != null && dbroles.Columns.Count > 0)
                {
                    DataRow dr = dbroles.Rows[0];
                    if(dr != null && !string.IsNullOrEmpty(Convert.ToString(dr[1])))
                    {
                        // Only the first space-separated token is parsed. For example, "3072.50
                        // MB" gives 3072.50, which becomes 3.00 after dividing by 1024 and
                        // rounding to two decimals.
                        _dbSizeRounded = Convert.ToDouble(Convert.ToString(dr[1]).Split(' ')[0]);

                        _dbSizeRounded = Math.Round(_dbSizeRounded / 1024, 2);
                    }
                    
                }
                return _dbSizeRounded;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Reads the version from the third space-separated word of the OS description. For
        /// example, "Microsoft Windows 10.0.19045" gives major 10, minor 0 and build 19045.
        /// </summary>
        public bool IsSupportedOSVersion()
        {
            try {
                // A description with fewer than three words, or a version with fewer than three
                // parts, throws here. The exception then propagates out of the method.
                string[] versions = RuntimeInformation.OSDescription.Split(' ')[2].Split('.');

                int majorversion = Convert.ToInt32(versions[0]);
                int buildversion = Convert.ToInt32(versions[2]);
                int minorversion = Convert.ToInt32(versions[1]);
                if (IsWindowsServer())
                {
                    // On servers, any version 10 with a build of 14393 or later passes, and so
                    // does version 6.3. For example, 10.0.17763 passes, while 6.1 or 10.0.10240
                    // fails.
                    return ((majorversion == 10 && buildversion >= 20348) ||
                           (majorversion == 10 && buildversion >= 17763) ||
                           (majorversion == 10 && buildversion >= 14393) ||
                           (majorversion == 6 && minorversion == 3));
                }
                else
                {
                    // On clients, any version 10 with a build of 10240 or later passes. For
                    // example, 10.0.22631 passes and 6.3.9600 fails.
                    return ((majorversion == 10 && buildversion >= 22000) || (majorversion == 10 && buildversion >= 10240 && buildversion < 22000));
                }
                

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool GetProductInfo(
            Int32 dwOSMajorVersion,
            Int32 dwOSMinorVersion,
            Int32 dwSpMajorVersion,
            Int32 dwSpMinorVersion,
            out Int32 pdwReturnedProductType);
        /// <summary>
        /// Asks kernel32 GetProductInfo for the product type, passing the parsed major and minor
        /// version with service pack 0.0. Returns -1 if the call reports failure or if parsing
        /// throws.
        /// </summary>
        private static Int32 GetProductType()
        {
            try {
                string[] versions = RuntimeInformation.OSDescription.Split(' ')[2].Split('.');
                int productType;
                int majorVersion = Convert.ToInt32(versions[0]);
                int minorVersion = Convert.ToInt32(versions[1]);
                return (GetProductInfo(majorVersion, minorVersion, 0, 0, out productType)) ? productType : -1;

            } catch(Exception ex) { return -1; }
        }


        /// <summary>
        /// Win32_OperatingSystem product type 2 (domain controller) or 3 (server) counts as a server.
        /// Any failure reports the machine as a client.
        /// </summary>
        public static bool IsWindowsServer()
        {
            try
            {
                using (ManagementObjectSearcher moSearch = new ManagementObjectSearcher("SELECT ProductType FROM Win32_OperatingSystem"))
                {
                    foreach (ManagementObject mo in moSearch.Get())
                    {
                        // The value is returned from the first object, so any further instances
                        // are never read.
                        uint productType = Convert.ToUInt32(mo["ProductType"]);
                        return productType == 2 || productType == 3;
                    }
                }
                return false;
            }catch(Exception ex) { return false; }
        }
    }
}
