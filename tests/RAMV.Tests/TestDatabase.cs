/*
 * Gives each test a fresh program database plus reflection helpers for forms. The constructor
 * starts a server, creates RPS and runs the schema script. Use first saves the listed registry
 * values, then points the settings at this database and returns the CDatabaseManager singleton.
 * Dispose closes that manager's connection and restores the saved values only if Use ran, and in
 * every case stops the server and deletes the folder.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using RAMV.DataBaseManager;
using RAMV.Encryption;
using RAMV.GlobalSettings;
using System.Windows.Forms;

namespace RAMV.Tests
{
    // The program's database on the SQL Server stand-in, made the way the configuration dialog makes it: CREATE
    // DATABASE, then the script from the program's Database folder, one batch per GO line. Use points the program's
    // settings at it (HKLM, in the test run's own registry folder); Dispose gives them back.
    sealed class TestDatabase : IDisposable
    {
        /// <summary>
        /// m_saved is filled and restored by index in parallel with this array, so the order
        /// matters.
        /// </summary>
        static readonly string[] Settings = { "SQLServerName", "DatabaseName", "UserName", "Password", "AuthenticationMode", "DatabaseType", "Database" };
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "rpsdb-" + Guid.NewGuid().ToString("N"));
        public readonly string ConnectionString;
        readonly SqlServerStandIn.Server m_server;
        readonly int m_port;
        object[] m_saved;
        CDatabaseManager m_db;

        public TestDatabase()
        {
            m_server = new SqlServerStandIn.Server(Path.Combine(Dir, "sql"), "sa", "secret");
            m_port = m_server.Start(0);
            string master = "Data Source=127.0.0.1," + m_port + ";User ID=sa;Password=secret;Connection Timeout=10;Pooling=false";
            using (var c = new SqlConnection(master)) { c.Open(); new SqlCommand("CREATE DATABASE [RPS]", c).ExecuteNonQuery(); }
            ConnectionString = master + ";Initial Catalog=RPS";
            string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "IxdalinRPSConfig.sql"));
            using (var c = new SqlConnection(ConnectionString))
            {
                c.Open();
                // GO is a client batch separator, not T-SQL, so the script is split on lines
                // holding only GO. Multiline anchors ^ and $ at each line, and empty pieces, such
                // as one after a trailing GO, are skipped.
                foreach (string batch in new Regex(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Split(script))
                    if (batch.Trim().Length > 0) new SqlCommand(batch, c).ExecuteNonQuery();
            }
        }

        /// <summary>CDatabaseManager opened from the program's settings, pointed at this database.</summary>
        public CDatabaseManager Use()
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
                m_saved = Array.ConvertAll(Settings, s => k.GetValue(s));
            CGlobalSettings.SetFolderValue(FolderType.SQLServerName, "127.0.0.1," + m_port);
            CGlobalSettings.SetFolderValue(FolderType.DatabaseName, "RPS");
            CGlobalSettings.SetFolderValue(FolderType.UserName, "sa");
            CGlobalSettings.SetFolderValue(FolderType.Password, new CCrypt().EncryptString("secret"));
            CGlobalSettings.SetFolderValue(FolderType.AuthenticationMode, CGlobalSettings.SQL_AUTHENTICATION_MODE);
            CGlobalSettings.SetFolderValue(FolderType.DatabaseType, "SQL");
            // The Database folder lies under Dir, so Dispose deletes it together with the server
            // files.
            CGlobalSettings.SetFolderValue(FolderType.Database, Path.Combine(Dir, "db"));
            // GetInstance comes after every setting is written so the manager opens against this
            // database.
            return m_db = CDatabaseManager.GetInstance();
        }

        public object Scalar(string sql)
        {
            // Opens a fresh connection each time, bypassing the program's manager.
            using (var c = new SqlConnection(ConnectionString)) { c.Open(); return new SqlCommand(sql, c).ExecuteScalar(); }
        }

        public void Dispose()
        {
            if (m_saved != null)
            {
                // The manager's connection is closed before the server stops and before its
                // settings are replaced.
                m_db.CloseConnection();
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
                    for (int i = 0; i < Settings.Length; i++)
                        if (m_saved[i] == null) k.DeleteValue(Settings[i], false); else k.SetValue(Settings[i], m_saved[i]);
            }
            m_server.Stop();
            Directory.Delete(Dir, true);
        }
    }

    // The reflection and lookup helpers several test classes use on the program's forms.
    static class TestForms
    {
        internal static T Field<T>(object o, string name)
        {
            // Public is included, so public and non-public instance fields are both found.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws unless exactly one control with that name exists anywhere beneath
            // parent, since Find searches all descendants.
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
