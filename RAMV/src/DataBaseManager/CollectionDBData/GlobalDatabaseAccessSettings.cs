using System.IO;
using RAMV.GlobalSettings;

namespace RAMV.DataBaseManager.CollectionDBData
{
    /// <summary>
    /// Where the database's backup and restore around a program upgrade is recorded.
    /// </summary>
    public static class GlobalDatabaseAccessSettings
    {
        /// <summary>
        /// The status file of the upgrade's database backup and restore, in the program's log folder.
        /// </summary>
        public static string DB_BACKUP_RPSUPGRADE_LOGPATH
        {
            get { return Path.Combine(CGlobalSettings.GetFolderValue(FolderType.LogFileLocation), "RPSUpgradeDBBackup.log"); }
        }
    }
}
