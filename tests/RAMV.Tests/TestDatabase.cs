using System;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using RAMV.DataBaseManager;
using RAMV.Encryption;
using RAMV.GlobalSettings;

namespace RAMV.Tests
{
    // The SQL Server stand-in on 127.0.0.1 with the program's database made from its script, and the program's
    // settings under HKLM pointed at it (the database folder, which holds the local and audit-log databases, is
    // the test's own). Dispose puts the settings back: HKLM is shared by every worktree on the machine.
    public sealed class TestDatabase : IDisposable
    {
        static readonly string[] Settings = { "SQLServerName", "DatabaseName", "UserName", "Password", "AuthenticationMode", "DatabaseType", "Database" };
        public readonly string Dir;
        readonly SqlServerStandIn.Server m_server;
        readonly int m_port;
        readonly object[] m_saved;

        public TestDatabase(string sPrefix)
        {
            Dir = Path.Combine(Path.GetTempPath(), sPrefix + "-" + Guid.NewGuid().ToString("N"));
            m_server = new SqlServerStandIn.Server(Path.Combine(Dir, "sql"), "sa", "secret");
            m_port = m_server.Start(0);
            Create("RPS");
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
                m_saved = Array.ConvertAll(Settings, s => k.GetValue(s));
            CGlobalSettings.SetFolderValue(FolderType.SQLServerName, "127.0.0.1," + m_port);
            CGlobalSettings.SetFolderValue(FolderType.DatabaseName, "RPS");
            CGlobalSettings.SetFolderValue(FolderType.UserName, "sa");
            CGlobalSettings.SetFolderValue(FolderType.Password, new CCrypt().EncryptString("secret"));
            CGlobalSettings.SetFolderValue(FolderType.AuthenticationMode, CGlobalSettings.SQL_AUTHENTICATION_MODE);
            CGlobalSettings.SetFolderValue(FolderType.DatabaseType, "SQL");
            CGlobalSettings.SetFolderValue(FolderType.Database, Path.Combine(Dir, "db"));
            Db = CDatabaseManager.GetInstance();
        }

        public CDatabaseManager Db { get; private set; }

        // Another database on the same server, made by the program's script.
        public void Create(string sName)
        {
            using (var c = Open(null))
            {
                new SqlCommand("CREATE DATABASE [" + sName + "]", c).ExecuteNonQuery();
                c.ChangeDatabase(sName);
                string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "IxdalinRPSConfig.sql"));
                foreach (string batch in new Regex(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Split(script))
                    if (batch.Trim().Length > 0) new SqlCommand(batch, c).ExecuteNonQuery();
            }
        }

        // Points the program at another database of the server, as the configuration dialog does.
        public CDatabaseManager Use(string sName)
        {
            Db.CloseConnection();
            CGlobalSettings.SetFolderValue(FolderType.DatabaseName, sName);
            return Db = CDatabaseManager.GetInstance();
        }

        // Runs SQL on a database of the server, besides the program.
        public void Execute(string sDatabase, string sSql)
        {
            using (var c = Open(sDatabase))
                new SqlCommand(sSql, c).ExecuteNonQuery();
        }

        SqlConnection Open(string sDatabase)
        {
            var c = new SqlConnection("Data Source=127.0.0.1," + m_port + ";User ID=sa;Password=secret;Pooling=false");
            c.Open();
            if (sDatabase != null)
                c.ChangeDatabase(sDatabase);
            return c;
        }

        public void Dispose()
        {
            Db.CloseConnection();
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
                for (int i = 0; i < Settings.Length; i++)
                    if (m_saved[i] == null) k.DeleteValue(Settings[i], false); else k.SetValue(Settings[i], m_saved[i]);
            m_server.Stop();
            Directory.Delete(Dir, true);
        }
    }
}
