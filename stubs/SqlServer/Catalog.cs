// Stand-in SQL Server, part 5 (stub): the server's catalog, from its data folder. Databases are the
// <name>.sqlite files there (each keeps __dbinfo, __procs and __users); master.sqlite keeps the logins and
// server permissions. DDL (CREATE TABLE/INDEX/VIEW/PROCEDURE, scalar CREATE FUNCTION, ALTER TABLE), administration statements
// (CREATE/DROP/ALTER DATABASE, BACKUP/RESTORE as file copies, logins, users, roles, GRANT, DBCC), the
// system procedures (sp_spaceused, xp_fixeddrives, ...), sys views and server functions are answered here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Serves, from the SQLite files in the data folder, the parts of a SQL Server that the
    /// statement engine hands over. It opens connections with T-SQL functions registered as SQLite
    /// functions and checks logins against master.sqlite. It answers server and metadata functions
    /// and rebuilds sys views as temp tables before each use. It runs system procedures and
    /// rewrites DDL and administration statements into SQLite statements. LiteralFunction,
    /// SystemProc and Admin return false for a name or statement they do not handle. Creating,
    /// dropping, renaming or restoring a database file raises that file's count, which Generation
    /// returns.
    /// </summary>
    static class Catalog
    {
        public const string Collation = "SQL_Latin1_General_CP1_CI_AS";
        const string Version = "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64)";
        static readonly Dictionary<string, int> s_generation = new Dictionary<string, int>();
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // ------------------------------------------------------------ files and connections
        public static void InitMaster(Server s)
        {
            string file = Path.Combine(s.DataDir, "master.sqlite");
            using (var c = Open(file))
            using (var k = c.CreateCommand())
            {
                k.CommandText = "CREATE TABLE IF NOT EXISTS __logins(name TEXT PRIMARY KEY COLLATE TSQL, password TEXT, roles TEXT);" +
                                "CREATE TABLE IF NOT EXISTS __perms(name TEXT COLLATE TSQL, permission TEXT COLLATE TSQL);";
                k.ExecuteNonQuery();
                InitDb(c, 1, Collation);
            }
        }

        static void InitDb(SqliteConnection c, int id, string collation)
        {
            using (var k = c.CreateCommand())
            {
                k.CommandText = "CREATE TABLE IF NOT EXISTS __dbinfo(id INTEGER, created TEXT, collation TEXT);" +
                                "CREATE TABLE IF NOT EXISTS __procs(name TEXT PRIMARY KEY COLLATE TSQL, body TEXT, created TEXT);" +
                                "CREATE TABLE IF NOT EXISTS __users(name TEXT PRIMARY KEY COLLATE TSQL, login TEXT, roles TEXT);" +
                                "INSERT INTO __dbinfo SELECT @id, @now, @col WHERE NOT EXISTS (SELECT 1 FROM __dbinfo);";
                k.Parameters.AddWithValue("@id", id); k.Parameters.AddWithValue("@now", DateTime.Now.ToString(Values.DateFmt, Inv)); k.Parameters.AddWithValue("@col", collation);
                k.ExecuteNonQuery();
            }
        }

        public static string DbFile(Server s, string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            name = name.Trim('[', ']');
            foreach (var f in Directory.GetFiles(s.DataDir, "*.sqlite"))
                if (string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }

        static IEnumerable<string> DbFiles(Server s) =>
            Directory.GetFiles(s.DataDir, "*.sqlite").OrderBy(f => Path.GetFileNameWithoutExtension(f).Equals("master", StringComparison.OrdinalIgnoreCase) ? 0 : 1).ThenBy(f => f);

        public static int Generation(string file) { lock (s_generation) return s_generation.TryGetValue(file, out int g) ? g : 0; }
        static void Bump(string file) { lock (s_generation) s_generation[file] = Generation(file) + 1; }

        public static SqliteConnection Open(string file)
        {
            var c = new SqliteConnection("Data Source=" + file + ";Pooling=False");
            c.Open();
            c.CreateCollation("TSQL", Values.CompareText);
            c.CreateCollation("TSQLDATE", Values.CompareDate);
            c.CreateFunction("getdate", () => DateTime.Now.ToString(Values.DateFmt, Inv), false);
            c.CreateFunction("sysdatetime", () => DateTime.Now.ToString(Values.DateFmt, Inv), false);
            c.CreateFunction("getutcdate", () => DateTime.UtcNow.ToString(Values.DateFmt, Inv), false);
            c.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
            c.CreateFunction("tsql_len", (object v) => v == null ? null : (object)(long)Values.ToText(v).TrimEnd(' ').Length);
            // Two bytes are counted for every character of any text, so a five-character varchar
            // gives 10; SQL Server gives 5 for varchar and 10 only for nvarchar.
            c.CreateFunction("datalength", (object v) => v == null ? null : (object)(long)(v is byte[] b ? b.Length : Values.ToText(v).Length * 2));
            // The search is always case-insensitive by ordinal, whatever the collation; SQL
            // Server's CHARINDEX follows the collation in use.
            c.CreateFunction("charindex", (object[] a) => a[0] == null || a[1] == null ? null : (object)(long)(Values.ToText(a[1]).IndexOf(Values.ToText(a[0]), Math.Max(0, a.Length > 2 && a[2] != null ? (int)Convert.ToInt64(a[2]) - 1 : 0), StringComparison.OrdinalIgnoreCase) + 1));
            c.CreateFunction("tsql_left", (object s, object n) => s == null || n == null ? null : Values.ToText(s).Substring(0, Math.Min(Values.ToText(s).Length, (int)Convert.ToInt64(n))));
            c.CreateFunction("tsql_right", (object s, object n) => { if (s == null || n == null) return null; string x = Values.ToText(s); int k = Math.Min(x.Length, (int)Convert.ToInt64(n)); return x.Substring(x.Length - k); });
            c.CreateFunction("dateadd", (string p, object n, object d) => n == null || d == null ? null : Values.DateAdd(p, Convert.ToInt64(n), Values.ToDate(d)).ToString(Values.DateFmt, Inv));
            c.CreateFunction("datediff", (string p, object a, object b) => a == null || b == null ? null : (object)Values.DatePartDiff(p, Values.ToDate(a), Values.ToDate(b)));
            c.CreateFunction("datepart", (string p, object d) => d == null ? null : (object)Values.DatePart(p, Values.ToDate(d)));
            c.CreateFunction("datename", (string p, object d) => d == null ? null : p.StartsWith("m", StringComparison.OrdinalIgnoreCase) && p.Length > 2 ? Values.ToDate(d).ToString("MMMM", Inv) : p.StartsWith("weekday", StringComparison.OrdinalIgnoreCase) || p == "dw" ? Values.ToDate(d).DayOfWeek.ToString() : Values.DatePart(p, Values.ToDate(d)).ToString());
            c.CreateFunction("year", (object d) => d == null ? null : (object)(long)Values.ToDate(d).Year);
            c.CreateFunction("month", (object d) => d == null ? null : (object)(long)Values.ToDate(d).Month);
            c.CreateFunction("day", (object d) => d == null ? null : (object)(long)Values.ToDate(d).Day);
            c.CreateFunction("tsql_convert", (object[] a) => Values.Convert(a[1], (string)a[0], a.Length > 2 && a[2] != null ? (int)Convert.ToInt64(a[2]) : -1));
            c.CreateFunction("tsql_add", (object a, object b) => Values.Add(a, b));
            c.CreateFunction("tsql_norm", (string k, object v) => Values.Norm(k, v));
            c.CreateFunction("isnumeric", (object v) => v is long || v is double || (v is string s && double.TryParse(s, NumberStyles.Any, Inv, out _)) ? 1L : 0L);
            c.CreateFunction("isdate", (object v) => v is string s && Values.TryDate(s, out _) ? 1L : 0L);
            c.CreateFunction("space", (object n) => n == null ? null : new string(' ', (int)Convert.ToInt64(n)));
            c.CreateFunction("replicate", (object s, object n) => s == null || n == null ? null : string.Concat(Enumerable.Repeat(Values.ToText(s), (int)Convert.ToInt64(n))));
            c.CreateFunction("reverse", (object s) => s == null ? null : new string(Values.ToText(s).Reverse().ToArray()));
            c.CreateFunction("stuff", (object s, object st, object len, object ins) => { if (s == null) return null; var x = Values.ToText(s); int a = (int)Convert.ToInt64(st) - 1, l = (int)Convert.ToInt64(len); if (a < 0 || a > x.Length) return null; return x.Remove(a, Math.Min(l, x.Length - a)).Insert(a, Values.ToText(ins) ?? ""); });
            c.CreateFunction("str", (object v) => v == null ? null : Math.Round(Convert.ToDouble(v)).ToString(Inv).PadLeft(10));
            c.CreateFunction("concat", (object[] a) => string.Concat(a.Select(x => Values.ToText(x) ?? "")));
            c.CreateFunction("ceiling", (object v) => v == null ? null : (object)Math.Ceiling(Convert.ToDouble(v)));
            c.CreateFunction("floor", (object v) => v == null ? null : (object)Math.Floor(Convert.ToDouble(v)));
            c.CreateFunction("power", (object a, object b) => a == null || b == null ? null : (object)Math.Pow(Convert.ToDouble(a), Convert.ToDouble(b)));
            c.CreateFunction("sqrt", (object a) => a == null ? null : (object)Math.Sqrt(Convert.ToDouble(a)));
            c.CreateFunction("square", (object a) => a == null ? null : (object)(Convert.ToDouble(a) * Convert.ToDouble(a)));
            using (var k = c.CreateCommand()) { k.CommandText = "PRAGMA foreign_keys = ON"; k.ExecuteNonQuery(); }
            return c;
        }

        // ------------------------------------------------------------ logins
        public static void CheckLogin(Server s, string user, string password)
        {
            if (string.Equals(user, s.AdminUser, StringComparison.OrdinalIgnoreCase))
            {
                // When AdminPassword is empty, the admin login is accepted with any password; SQL
                // Server checks the password of every SQL login.
                if (s.AdminPassword == "" || s.AdminPassword == password) return;
            }
            else using (var c = Open(Path.Combine(s.DataDir, "master.sqlite")))
            using (var k = c.CreateCommand())
            {
                k.CommandText = "SELECT password FROM __logins WHERE name = @n"; k.Parameters.AddWithValue("@n", user);
                if (k.ExecuteScalar() is string pw && pw == password) return;
            }
            throw new SqlError(18456, "Login failed for user '" + user + "'.", 14);
        }

        static List<(string Name, string Roles)> Logins(TSqlEngine e, Server s)
        {
            var r = new List<(string, string)> { (s.AdminUser, "sysadmin") };
            using (var c = Open(Path.Combine(s.DataDir, "master.sqlite")))
            using (var k = c.CreateCommand())
            {
                k.CommandText = "SELECT name, roles FROM __logins ORDER BY rowid";
                using (var rd = k.ExecuteReader()) while (rd.Read()) r.Add((rd.GetString(0), rd.IsDBNull(1) ? "" : rd.GetString(1)));
            }
            return r;
        }

        static void Master(Server s, string sql, params object[] args)
        {
            using (var c = Open(Path.Combine(s.DataDir, "master.sqlite")))
            using (var k = c.CreateCommand())
            {
                k.CommandText = sql;
                for (int i = 0; i < args.Length; i++) k.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                k.ExecuteNonQuery();
            }
        }

        static bool HasRole(TSqlEngine e, Server s, string login, string role)
        {
            var l = Logins(e, s).FirstOrDefault(x => x.Name.Equals(login ?? e.User, StringComparison.OrdinalIgnoreCase));
            if (l.Name == null) return false;
            var roles = (l.Roles ?? "").Split(',');
            return roles.Contains("sysadmin") || roles.Any(r => r.Equals(role, StringComparison.OrdinalIgnoreCase));
        }

        // ------------------------------------------------------------ functions answered before SQLite runs
        public static bool LiteralFunction(TSqlEngine e, Server s, string name, List<object> a, out object v)
        {
            string A(int i) => i < a.Count ? Values.ToText(a[i]) : null;
            v = null;
            switch (name)
            {
                case "@@VERSION": v = Version + " \n\tStand-in on SQLite " + SQLitePCL.raw.sqlite3_libversion().utf8_to_string() + " \n\tExpress Edition (64-bit) on Linux\n"; return true;
                case "@@SERVERNAME": v = Environment.MachineName; return true;
                case "@@SERVICENAME": v = "MSSQLSERVER"; return true;
                case "@@LANGUAGE": v = "us_english"; return true;
                case "@@MAX_CONNECTIONS": v = 32767L; return true;
                case "DB_NAME": v = a.Count == 0 ? e.Database : DbFiles(s).Select(Path.GetFileNameWithoutExtension).Where(n => DbId(s, n) == Convert.ToInt64(a[0])).FirstOrDefault(); return true;
                case "DB_ID": { string f = DbFile(s, a.Count == 0 ? e.Database : A(0)); v = f == null ? null : (object)(long)DbId(s, Path.GetFileNameWithoutExtension(f)); return true; }
                case "OBJECT_ID":
                {
                    string n = A(0)?.Split('.').Last().Trim('[', ']');
                    bool found = n != null && (Convert.ToInt64(e.Scalar("SELECT count(*) FROM sqlite_master WHERE type IN ('table','view') AND name = @p0 COLLATE TSQL", n)) > 0 || Convert.ToInt64(e.Scalar("SELECT count(*) FROM __procs WHERE name = @p0", n)) > 0);
                    v = found ? (object)(long)ObjectId(n) : null; return true;
                }
                case "OBJECT_NAME": v = Objects(e).Where(o => ObjectId(o.Name) == Convert.ToInt64(a[0])).Select(o => o.Name).FirstOrDefault(); return true;
                case "SERVERPROPERTY":
                    switch ((A(0) ?? "").ToLowerInvariant())
                    {
                        case "collation": v = Collation; break;
                        case "productversion": v = "15.0.2000.5"; break;
                        case "productlevel": v = "RTM"; break;
                        case "productmajorversion": v = "15"; break;
                        case "edition": v = "Express Edition (64-bit)"; break;
                        case "engineedition": v = 4L; break;
                        case "machinename": case "computernamephysicalnetbios": case "servername": v = Environment.MachineName; break;
                        case "isintegratedsecurityonly": case "isclustered": case "issingleuser": case "isfulltextinstalled": v = 0L; break;
                        case "processid": v = (long)System.Diagnostics.Process.GetCurrentProcess().Id; break;
                        case "instancedefaultdatapath": case "instancedefaultlogpath": case "instancedefaultbackuppath": v = s.DataDir + "/"; break;
                    }
                    return true;
                case "CONNECTIONPROPERTY":
                    switch ((A(0) ?? "").ToLowerInvariant())
                    {
                        case "local_net_address": case "client_net_address": v = "127.0.0.1"; break;
                        case "net_transport": v = "TCP"; break;
                        case "protocol_type": v = "TSQL"; break;
                        case "auth_scheme": v = "SQL"; break;
                        case "local_tcp_port": v = (long)s.Port; break;
                    }
                    return true;
                case "DATABASEPROPERTYEX":
                {
                    string f = DbFile(s, A(0)); if (f == null) return true;
                    switch ((A(1) ?? "").ToLowerInvariant())
                    {
                        case "collation": v = DbInfo(f).Collation; break;
                        // Status, recovery model, user access, updateability and version are fixed
                        // values for every database here; SQL Server reports each database's real
                        // settings.
                        case "status": v = "ONLINE"; break;
                        case "recovery": v = "SIMPLE"; break;
                        case "useraccess": v = "MULTI_USER"; break;
                        case "updateability": v = "READ_WRITE"; break;
                        case "version": v = 904L; break;
                    }
                    return true;
                }
                case "IS_SRVROLEMEMBER": v = HasRole(e, s, A(1), A(0)) ? 1L : 0L; return true;
                case "IS_ROLEMEMBER": case "IS_MEMBER":
                {
                    string who = A(1) ?? e.User;
                    bool member = HasRole(e, s, who, "sysadmin") || who.Equals("dbo", StringComparison.OrdinalIgnoreCase);
                    if (!member)
                        foreach (var r in e.Rows("SELECT roles FROM __users WHERE name = @p0 OR login = @p0", who))
                            if (((string)r[0] ?? "").Split(',').Any(x => x.Equals(A(0), StringComparison.OrdinalIgnoreCase))) member = true;
                    v = member ? 1L : 0L; return true;
                }
                case "HAS_DBACCESS": v = DbFile(s, A(0)) != null ? 1L : 0L; return true;
                // The securable and permission arguments are ignored, and only sysadmin members
                // get 1; SQL Server checks the named permission on the named object.
                case "HAS_PERMS_BY_NAME": v = HasRole(e, s, null, "sysadmin") ? 1L : 0L; return true;
                case "USER_NAME": case "CURRENT_USER": v = HasRole(e, s, null, "sysadmin") ? "dbo" : e.User; return true;
                case "SUSER_NAME": case "SUSER_SNAME": case "ORIGINAL_LOGIN": v = e.User; return true;
                case "HOST_NAME": v = Environment.MachineName; return true;
                // An empty string is always returned; SQL Server returns the application name the
                // client sent at login.
                case "APP_NAME": v = ""; return true;
                case "IDENT_CURRENT": v = e.Scalar("SELECT seq FROM sqlite_sequence WHERE name = @p0 COLLATE TSQL", A(0)?.Split('.').Last().Trim('[', ']')); return true;
            }
            return false;
        }

        /// <summary>
        /// Ids come from a hash of the lowercased name, not from creation as in SQL Server. A table
        /// therefore keeps its id when dropped and recreated, and equal names in two databases
        /// share one id. For example, "a" gives 17*31+97 = 624, and 624 plus 1000 gives 1624.
        /// </summary>
        public static int ObjectId(string name)
        {
            unchecked { int h = 17; foreach (char ch in name.ToLowerInvariant()) h = h * 31 + ch; return (h & 0x3FFFFFFF) + 1000; }
        }

        static int DbId(Server s, string name)
        {
            if (name.Equals("master", StringComparison.OrdinalIgnoreCase)) return 1;
            string f = DbFile(s, name); return f == null ? 0 : DbInfo(f).Id;
        }

        static (int Id, string Created, string Collation) DbInfo(string file)
        {
            try
            {
                using (var c = Open(file)) using (var k = c.CreateCommand())
                {
                    k.CommandText = "SELECT id, created, collation FROM __dbinfo";
                    using (var r = k.ExecuteReader()) if (r.Read()) return ((int)r.GetInt64(0), r.GetString(1), r.GetString(2));
                }
            }
            catch (SqliteException) { }
            return (0, File.GetCreationTime(file).ToString(Values.DateFmt, Inv), Collation);
        }

        static List<(string Name, string Type, string Sql)> Objects(TSqlEngine e)
        {
            var r = e.Rows("SELECT name, type, sql FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite_%' AND name NOT LIKE '\\_\\_%' ESCAPE '\\' ORDER BY rowid")
                     .Select(x => ((string)x[0], (string)x[1] == "table" ? "U" : "V", (string)x[2])).ToList();
            r.AddRange(e.Rows("SELECT name, body FROM __procs ORDER BY rowid").Select(x => ((string)x[0], "P", (string)x[1])));
            return r;
        }

        // ------------------------------------------------------------ sys views (temp tables filled before each use)
        public static readonly HashSet<string> SysViewNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "databases","sysdatabases","master_files","tables","objects","sysobjects","procedures","views","columns","syscolumns","schemas",
            "sysusers","database_principals","server_principals","sql_logins","syslogins","server_permissions","server_role_members",
            "information_schema_tables","information_schema_columns","information_schema_routines" };

        public static void FillSysViews(TSqlEngine e, Server s, HashSet<string> views)
        {
            foreach (var v in views)
            {
                var (cols, rows) = SysView(e, s, v);
                e.ExecTranslated("DROP TABLE IF EXISTS temp.\"sys_" + v + "\"");
                e.ExecTranslated("CREATE TEMP TABLE \"sys_" + v + "\"(" + string.Join(",", cols.Select(c => "\"" + c.Split(':')[0] + "\" " + (c.Contains(":") ? c.Split(':')[1] : "nvarchar") + " COLLATE TSQL")) + ")");
                foreach (var r in rows)
                    e.Scalar("INSERT INTO temp.\"sys_" + v + "\" VALUES (" + string.Join(",", r.Select((x, i) => "@p" + i)) + ")", r);
            }
        }

        static (string[] Cols, List<object[]> Rows) SysView(TSqlEngine e, Server s, string v)
        {
            var rows = new List<object[]>();
            switch (v.ToLowerInvariant())
            {
                case "databases": case "sysdatabases":
                    foreach (var f in DbFiles(s))
                    {
                        var i = DbInfo(f); string n = Path.GetFileNameWithoutExtension(f);
                        long id = n.Equals("master", StringComparison.OrdinalIgnoreCase) ? 1 : i.Id;
                        rows.Add(v == "databases" ? new object[] { n, id, i.Created, i.Collation, 0L, "ONLINE", "MULTI_USER", "SIMPLE", 150L, 0L, "sa" }
                                                  : new object[] { n, id, i.Created, f, 0L, 150L, 1L });
                    }
                    return (v == "databases" ? new[] { "name", "database_id:int", "create_date:datetime", "collation_name", "state:int", "state_desc", "user_access_desc", "recovery_model_desc", "compatibility_level:int", "is_read_only:bit", "owner" }
                                             : new[] { "name", "dbid:int", "crdate:datetime", "filename", "status:int", "cmptlevel:int", "sid:int" }, rows);
                case "master_files":
                    foreach (var f in DbFiles(s))
                        rows.Add(new object[] { (long)DbId(s, Path.GetFileNameWithoutExtension(f)), 1L, Path.GetFileNameWithoutExtension(f), f, 0L, "ROWS", new FileInfo(f).Length / 8192, "ONLINE" });
                    return (new[] { "database_id:int", "file_id:int", "name", "physical_name", "type:int", "type_desc", "size:int", "state_desc" }, rows);
                case "tables": case "objects": case "sysobjects": case "procedures": case "views":
                {
                    string want = v == "tables" ? "U" : v == "procedures" ? "P" : v == "views" ? "V" : null;
                    foreach (var o in Objects(e).Where(o => want == null || o.Type == want))
                    {
                        string desc = o.Type == "U" ? "USER_TABLE" : o.Type == "V" ? "VIEW" : "SQL_STORED_PROCEDURE";
                        rows.Add(v == "sysobjects" ? new object[] { o.Name, (long)ObjectId(o.Name), o.Type, o.Type, 1L, null }
                                                   : new object[] { o.Name, (long)ObjectId(o.Name), 1L, o.Type, desc, null, null, 0L });
                    }
                    return (v == "sysobjects" ? new[] { "name", "id:int", "xtype", "type", "uid:int", "crdate:datetime" }
                                              : new[] { "name", "object_id:int", "schema_id:int", "type", "type_desc", "create_date:datetime", "modify_date:datetime", "is_ms_shipped:bit" }, rows);
                }
                case "columns": case "syscolumns": case "information_schema_columns":
                    foreach (var o in Objects(e).Where(o => o.Type != "P"))
                        foreach (var c in e.Rows("SELECT cid, name, type, \"notnull\", dflt_value, pk FROM pragma_table_info(@p0)", o.Name))
                        {
                            string type = ((string)c[2] ?? "").ToLowerInvariant(); bool ident = (string)c[2] == "INTEGER" && Convert.ToInt64(c[5]) > 0;
                            string bt = ident ? "int" : type.Split('(')[0]; long? len = type.Contains("(") && long.TryParse(type.Split('(', ')', ',')[1], out long l) ? l : (long?)null;
                            long col = Convert.ToInt64(c[0]) + 1; bool nullable = Convert.ToInt64(c[3]) == 0;
                            rows.Add(v == "information_schema_columns" ? new object[] { e.Database, "dbo", o.Name, c[1], col, c[4], nullable ? "YES" : "NO", bt, len }
                                     : v == "columns" ? new object[] { (long)ObjectId(o.Name), c[1], col, nullable ? 1L : 0L, ident ? 1L : 0L, len ?? 0L, bt }
                                     : new object[] { (long)ObjectId(o.Name), c[1], col, len ?? 0L, nullable ? 1L : 0L });
                        }
                    return (v == "information_schema_columns" ? new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "COLUMN_NAME", "ORDINAL_POSITION:int", "COLUMN_DEFAULT", "IS_NULLABLE", "DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH:int" }
                            : v == "columns" ? new[] { "object_id:int", "name", "column_id:int", "is_nullable:bit", "is_identity:bit", "max_length:int", "type_name" }
                            : new[] { "id:int", "name", "colid:int", "length:int", "isnullable:int" }, rows);
                case "information_schema_tables":
                    foreach (var o in Objects(e).Where(o => o.Type != "P")) rows.Add(new object[] { e.Database, "dbo", o.Name, o.Type == "U" ? "BASE TABLE" : "VIEW" });
                    return (new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }, rows);
                case "information_schema_routines":
                    foreach (var o in Objects(e).Where(o => o.Type == "P")) rows.Add(new object[] { e.Database, "dbo", o.Name, "PROCEDURE", o.Sql });
                    return (new[] { "ROUTINE_CATALOG", "ROUTINE_SCHEMA", "ROUTINE_NAME", "ROUTINE_TYPE", "ROUTINE_DEFINITION" }, rows);
                case "schemas":
                    rows.Add(new object[] { "dbo", 1L, 1L }); rows.Add(new object[] { "sys", 4L, 4L }); rows.Add(new object[] { "INFORMATION_SCHEMA", 3L, 3L });
                    return (new[] { "name", "schema_id:int", "principal_id:int" }, rows);
                case "sysusers": case "database_principals":
                {
                    var users = new List<(string, long, bool)> { ("public", 0, true), ("dbo", 1, false), ("guest", 2, false), ("INFORMATION_SCHEMA", 3, false), ("sys", 4, false) };
                    long id = 5; foreach (var u in e.Rows("SELECT name FROM __users ORDER BY rowid")) users.Add(((string)u[0], id++, false));
                    foreach (var (n, uid, role) in users)
                        rows.Add(v == "sysusers" ? new object[] { n, uid, role ? 1L : 0L, role ? 0L : 1L, n == "dbo" ? 1L : 0L } : new object[] { n, uid, role ? "R" : "S", role ? "DATABASE_ROLE" : "SQL_USER", "dbo" });
                    return (v == "sysusers" ? new[] { "name", "uid:int", "issqlrole:int", "issqluser:int", "hasdbaccess:int" } : new[] { "name", "principal_id:int", "type", "type_desc", "default_schema_name" }, rows);
                }
                case "server_principals": case "sql_logins": case "syslogins":
                {
                    long id = 1;
                    if (v == "server_principals") foreach (var role in new[] { "sysadmin", "dbcreator", "securityadmin", "serveradmin" }) rows.Add(new object[] { role, 100L + id++, "R", "SERVER_ROLE", 0L });
                    id = 1;
                    foreach (var l in Logins(e, s))
                        rows.Add(v == "syslogins" ? new object[] { l.Name, l.Name, (long)(l.Roles.Contains("sysadmin") ? 1 : 0), "master" } : new object[] { l.Name, id++ == 1 ? 1L : 256L + id, "S", "SQL_LOGIN", 0L });
                    return (v == "syslogins" ? new[] { "name", "loginname", "sysadmin:int", "dbname" } : new[] { "name", "principal_id:int", "type", "type_desc", "is_disabled:bit" }, rows);
                }
                case "server_permissions":
                {
                    var logins = Logins(e, s); long id = 1;
                    var ids = logins.ToDictionary(l => l.Name, l => id++ == 1 ? 1L : 256L + id, StringComparer.OrdinalIgnoreCase);
                    foreach (var l in logins) rows.Add(new object[] { ids[l.Name], "CONNECT SQL", "GRANT", "SERVER" });
                    using (var c = Open(Path.Combine(s.DataDir, "master.sqlite"))) using (var k = c.CreateCommand())
                    {
                        k.CommandText = "SELECT name, permission FROM __perms";
                        using (var r = k.ExecuteReader()) while (r.Read()) if (ids.TryGetValue(r.GetString(0), out long pid)) rows.Add(new object[] { pid, r.GetString(1), "GRANT", "SERVER" });
                    }
                    return (new[] { "grantee_principal_id:int", "permission_name", "state_desc", "class_desc" }, rows);
                }
                case "server_role_members":
                {
                    long id = 1; var roleIds = new Dictionary<string, long> { ["sysadmin"] = 101, ["dbcreator"] = 102, ["securityadmin"] = 103, ["serveradmin"] = 104 };
                    foreach (var l in Logins(e, s)) { long pid = id++ == 1 ? 1L : 256L + id; foreach (var r in l.Roles.Split(',')) if (roleIds.TryGetValue(r, out long rid)) rows.Add(new object[] { rid, pid }); }
                    return (new[] { "role_principal_id:int", "member_principal_id:int" }, rows);
                }
            }
            throw new SqlError(208, "Invalid object name 'sys." + v + "'.");
        }

        // ------------------------------------------------------------ system procedures
        public static bool SystemProc(TSqlEngine e, Server s, string name, List<object> a, TdsWriter w)
        {
            string A(int i) => i < a.Count ? Values.ToText(a[i]) : null;
            switch (name.ToLowerInvariant())
            {
                case "sp_spaceused":
                {
                    string f = DbFile(s, e.Database); long size = new FileInfo(f).Length;
                    long pages = Convert.ToInt64(e.Scalar("PRAGMA page_count")), free = Convert.ToInt64(e.Scalar("PRAGMA freelist_count")), psize = Convert.ToInt64(e.Scalar("PRAGMA page_size"));
                    // Reserved and data both show the used pages, and index_size is always 0 KB;
                    // SQL Server reports index pages separately.
                    Result(w, new[] { "database_name", "database_size", "unallocated space" }, new object[] { e.Database, (size / 1048576.0).ToString("0.00", Inv) + " MB", (free * psize / 1048576.0).ToString("0.00", Inv) + " MB" });
                    long used = (pages - free) * psize / 1024;
                    Result(w, new[] { "reserved", "data", "index_size", "unused" }, new object[] { used + " KB", used + " KB", "0 KB", free * psize / 1024 + " KB" });
                    return true;
                }
                case "xp_fixeddrives":
                {
                    var d = new DriveInfo(Path.GetPathRoot(s.DataDir));
                    // One drive named C is always reported, with the free space of the volume
                    // holding the data folder; SQL Server lists every fixed drive of the host.
                    Result(w, new[] { "drive", "MB free" }, new object[] { "C", d.AvailableFreeSpace / 1048576 });
                    return true;
                }
                case "xp_instance_regread": case "xp_regread":
                {
                    string value = A(2) ?? "";
                    if (value.Equals("BackupDirectory", StringComparison.OrdinalIgnoreCase) || value.Equals("DefaultData", StringComparison.OrdinalIgnoreCase) || value.Equals("DefaultLog", StringComparison.OrdinalIgnoreCase))
                        Result(w, new[] { "Value", "Data" }, new object[] { value, s.DataDir });
                    else Result(w, new[] { "Value", "Data" });
                    return true;
                }
                case "sp_helpdb": case "sp_databases":
                {
                    var rows = DbFiles(s).Select(f => new object[] { Path.GetFileNameWithoutExtension(f), (new FileInfo(f).Length / 1048576.0).ToString("0.00", Inv) + " MB", "sa", (long)DbId(s, Path.GetFileNameWithoutExtension(f)), DbInfo(f).Created, "Status=ONLINE", 150L })
                                         .Where(r => A(0) == null || ((string)r[0]).Equals(A(0), StringComparison.OrdinalIgnoreCase)).ToArray();
                    if (name.Equals("sp_databases", StringComparison.OrdinalIgnoreCase)) Result(w, new[] { "DATABASE_NAME", "DATABASE_SIZE", "REMARKS" }, rows.Select(r => new object[] { r[0], new FileInfo(DbFile(s, (string)r[0])).Length / 1024, null }).ToArray());
                    else Result(w, new[] { "name", "db_size", "owner", "dbid", "created", "status", "compatibility_level" }, rows);
                    return true;
                }
                case "sp_addlogin": CreateLogin(s, A(0), A(1) ?? ""); return true;
                case "sp_droplogin": Master(s, "DELETE FROM __logins WHERE name = @p0", A(0)); return true;
                case "sp_password": Master(s, "UPDATE __logins SET password = @p1 WHERE name = @p0", A(2) ?? e.User, A(1)); return true;
                case "sp_adduser": case "sp_grantdbaccess": e.Scalar("INSERT OR IGNORE INTO __users(name, login, roles) VALUES (@p0, @p1, '')", A(1) ?? A(0), A(0)); return true;
                case "sp_dropuser": case "sp_revokedbaccess": e.Scalar("DELETE FROM __users WHERE name = @p0", A(0)); return true;
                case "sp_addrolemember": AddUserRole(e, A(1), A(0)); return true;
                case "sp_addsrvrolemember": AddLoginRole(s, A(0), A(1)); return true;
                // These procedures return without effect or result. Called with no arguments, SQL
                // Server's sp_configure lists the server options; here it lists nothing.
                case "sp_defaultdb": case "sp_configure": case "sp_dboption": case "sp_changedbowner": case "sp_updatestats": case "sp_recompile": return true;
                case "sp_rename":
                {
                    string[] old = (A(0) ?? "").Split('.').Select(x => x.Trim('[', ']')).ToArray();
                    if ((A(2) ?? "").Equals("COLUMN", StringComparison.OrdinalIgnoreCase)) e.ExecTranslated("ALTER TABLE \"" + old[old.Length - 2] + "\" RENAME COLUMN \"" + old.Last() + "\" TO \"" + A(1) + "\"");
                    else e.ExecTranslated("ALTER TABLE \"" + old.Last() + "\" RENAME TO \"" + A(1) + "\"");
                    EnsureTriggers(e, A(2) == null ? A(1) : old[old.Length - 2]);
                    return true;
                }
            }
            return false;
        }

        static void Result(TdsWriter w, string[] cols, params object[][] rows)
        {
            TSqlEngine.SendRows(w, cols, cols.Select(c => "").ToArray(), rows.ToList());
            w.Done(0x11, 0xC1, rows.Length);
        }

        static void CreateLogin(Server s, string name, string password)
        {
            try { Master(s, "INSERT INTO __logins(name, password, roles) VALUES (@p0, @p1, '')", name, password); }
            catch (SqliteException) { throw new SqlError(15025, "The server principal '" + name + "' already exists."); }
        }
        static void AddLoginRole(Server s, string login, string role) => Master(s, "UPDATE __logins SET roles = roles || ',' || @p1 WHERE name = @p0", login, role);
        static void AddUserRole(TSqlEngine e, string user, string role) => e.Scalar("UPDATE __users SET roles = roles || ',' || @p1 WHERE name = @p0", user, role);

        // ------------------------------------------------------------ DDL and administration statements
        static string Name(Tok t) => t.Text;
        static List<Tok> After(List<Tok> t, int i) => t.GetRange(Math.Min(i, t.Count), Math.Max(0, t.Count - i));
        static int NameEnd(List<Tok> t, int i) { while (i + 2 < t.Count && t[i + 1].IsOp(".")) i += 2; while (i + 1 < t.Count && t[i].IsOp(".")) i++; return i; }
        static string Str(List<Tok> t, int i) => i < t.Count ? t[i].Text : "";

        public static bool Admin(TSqlEngine e, Server s, List<Tok> t, Frame f, TdsWriter w)
        {
            string k0 = t[0].Up, k1 = t.Count > 1 ? t[1].Up : "";
            int j = 2; if (k1 == "OR" && t.Count > 3) { k1 = t[3].Up; j = 4; k0 = "CREATE"; }
            bool create = k0 == "CREATE", alter = k0 == "ALTER", drop = k0 == "DROP";
            if ((create || alter) && (k1 == "PROCEDURE" || k1 == "PROC"))
            {
                var p = Parser.ParseProc(t);
                string text = SourceText(t);
                if (create && t[1].Up != "OR" && Convert.ToInt64(e.Scalar("SELECT count(*) FROM __procs WHERE name = @p0", p.Name)) > 0)
                    throw new SqlError(2714, "There is already an object named '" + p.Name + "' in the database.");
                e.Scalar("INSERT OR REPLACE INTO __procs(name, body, created) VALUES (@p0, @p1, getdate())", p.Name, text);
                return true;
            }
            if ((create || alter) && k1 == "FUNCTION")
            {
                var p = Parser.ParseFunc(t);
                // Table-valued functions are refused; SQL Server supports both inline and
                // multi-statement forms.
                if (p.ReturnType.StartsWith("table") || p.ReturnType.StartsWith("@")) throw new SqlError(50000, "Table-valued functions are not supported by the SQL Server stand-in.");
                if (create && t[1].Up != "OR" && Convert.ToInt64(e.Scalar("SELECT count(*) FROM __procs WHERE name = @p0", p.Name)) > 0)
                    throw new SqlError(2714, "There is already an object named '" + p.Name + "' in the database.");
                e.Scalar("INSERT OR REPLACE INTO __procs(name, body, created) VALUES (@p0, @p1, getdate())", p.Name, SourceText(t));
                e.AddFunction(p);
                return true;
            }
            // Triggers and user-defined types are refused, though SQL Server supports both.
            if ((create || alter) && (k1 == "TRIGGER" || k1 == "TYPE"))
                throw new SqlError(50000, "CREATE " + k1 + " is not supported by the SQL Server stand-in.");
            if ((create || alter) && k1 == "VIEW")
            {
                int n = NameEnd(t, j); int asAt = t.FindIndex(n, x => x.Is("AS"));
                string name = t[n].Text;
                if (alter || t[1].Up == "OR") e.ExecTranslated("DROP VIEW IF EXISTS \"" + name + "\"");
                e.ExecTranslated("CREATE VIEW \"" + name + "\" AS " + new Translator(e, s, f, 0).Translate(After(t, asAt + 1)));
                return true;
            }
            if (drop && (k1 == "PROCEDURE" || k1 == "PROC"))
            {
                int n = j; bool ifExists = t[n].Is("IF"); if (ifExists) n += 2;
                foreach (var part in Parser.Split(After(t, n)))
                {
                    string name = part[NameEnd(part, 0)].Text;
                    if (Convert.ToInt64(e.Scalar("SELECT count(*) FROM __procs WHERE name = @p0", name)) == 0 && !ifExists)
                        throw new SqlError(3701, "Cannot drop the procedure '" + name + "', because it does not exist or you do not have permission.");
                    e.Scalar("DELETE FROM __procs WHERE name = @p0", name);
                }
                return true;
            }
            if (drop && (k1 == "TABLE" || k1 == "VIEW"))
            {
                int n = j; bool ifExists = t[n].Is("IF"); if (ifExists) n += 2;
                foreach (var part in Parser.Split(After(t, n)))
                {
                    var tr = new Translator(e, s, f, 0).Tokens(part);
                    e.ExecTranslated("DROP " + k1 + (ifExists ? " IF EXISTS " : " ") + Lexer.Emit(tr));
                }
                return true;
            }
            if (drop && k1 == "INDEX")
            {
                foreach (var part in Parser.Split(After(t, 2)))
                {
                    int on = part.FindIndex(x => x.Is("ON"));
                    string ix = on > 0 ? part[0].Text : part[NameEnd(part, 0)].Text, table = on > 0 ? part[NameEnd(part, on + 1)].Text : part[0].Text;
                    // SQLite index names must be unique across a database, while SQL Server's need
                    // only be unique per table. The table prefix keeps two tables' same-named
                    // indexes apart, so DROP INDEX must rebuild that prefixed name.
                    e.ExecTranslated("DROP INDEX IF EXISTS \"" + table + "_" + ix + "\"");
                }
                return true;
            }
            if (create && (k1 == "TABLE")) { CreateTable(e, s, t, f); return true; }
            if (create && (k1 == "INDEX" || k1 == "UNIQUE" || k1 == "CLUSTERED" || k1 == "NONCLUSTERED"))
            {
                bool unique = t.Take(4).Any(x => x.Is("UNIQUE"));
                int ixAt = t.FindIndex(x => x.Is("INDEX")) + 1, on = t.FindIndex(x => x.Is("ON"));
                int tn = NameEnd(t, on + 1); string table = t[tn].Text;
                int m = Translator.Match(t, tn + 1);
                var cols = t.GetRange(tn + 2, m - tn - 2);
                e.ExecTranslated("CREATE " + (unique ? "UNIQUE " : "") + "INDEX IF NOT EXISTS \"" + table + "_" + t[ixAt].Text + "\" ON \"" + table + "\" (" + Lexer.Emit(cols) + ")");
                return true;
            }
            if (alter && k1 == "TABLE") { AlterTable(e, s, t, f); return true; }
            // TRUNCATE runs a DELETE, so an AUTOINCREMENT counter in sqlite_sequence is kept and
            // new identity values continue from the old ones. SQL Server's TRUNCATE TABLE reseeds
            // the identity.
            if (k0 == "TRUNCATE") { int n = NameEnd(t, 2); e.ExecTranslated("DELETE FROM \"" + t[n].Text + "\""); return true; }

            // databases
            if (create && k1 == "DATABASE")
            {
                string name = t[2].Text;
                if (DbFile(s, name) != null) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
                int c = t.FindIndex(x => x.Is("COLLATE"));
                int id = Math.Max(4, DbFiles(s).Select(x => DbInfo(x).Id).DefaultIfEmpty(4).Max()) + 1;
                string file = Path.Combine(s.DataDir, name + ".sqlite");
                using (var conn = Open(file)) InitDb(conn, id, c > 0 ? t[c + 1].Text : Collation);
                Bump(file);
                return true;
            }
            if (drop && k1 == "DATABASE")
            {
                int n = 2; bool ifExists = t[n].Is("IF"); if (ifExists) n += 2;
                foreach (var part in Parser.Split(After(t, n)))
                {
                    string name = part[0].Text, file = DbFile(s, name);
                    if (file == null) { if (ifExists) continue; throw new SqlError(3701, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission."); }
                    if (name.Equals("master", StringComparison.OrdinalIgnoreCase)) throw new SqlError(3708, "Cannot drop the database 'master' because it is a system database.");
                    if (name.Equals(e.Database, StringComparison.OrdinalIgnoreCase)) throw new SqlError(3702, "Cannot drop database \"" + name + "\" because it is currently in use.");
                    SqliteConnection.ClearAllPools();
                    File.Delete(file); Bump(file);
                }
                return true;
            }
            if (alter && k1 == "DATABASE")
            {
                string name = t[2].Text, file = DbFile(s, name.Equals("CURRENT", StringComparison.OrdinalIgnoreCase) ? e.Database : name);
                if (file == null) throw new SqlError(5011, "User does not have permission to alter database '" + name + "', the database does not exist, or the database is not in a state that allows access checks.");
                if (t.Count > 4 && t[3].Is("COLLATE")) using (var c = Open(file)) using (var k = c.CreateCommand()) { k.CommandText = "UPDATE __dbinfo SET collation = @c"; k.Parameters.AddWithValue("@c", t[4].Text); k.ExecuteNonQuery(); }
                if (t.Count > 6 && t[3].Is("MODIFY") && t[4].Is("NAME")) { SqliteConnection.ClearAllPools(); File.Move(file, Path.Combine(s.DataDir, t[6].Text + ".sqlite")); Bump(file); }
                return true;   // SET SINGLE_USER / MULTI_USER / RECOVERY ...: one SQLite file has nothing to switch
            }
            if (k0 == "BACKUP") { Backup(e, s, t, w); return true; }
            if (k0 == "RESTORE") { Restore(e, s, t, w); return true; }
            if (k0 == "DBCC")
            {
                // Every DBCC SHRINK form vacuums the whole file and ignores any target size or
                // file argument.
                if (k1.StartsWith("SHRINK")) e.ExecTranslated("VACUUM");
                else if (k1 == "CHECKDB")
                {
                    string ok = Convert.ToString(e.Scalar("PRAGMA integrity_check"));
                    if (ok != "ok") throw new SqlError(8928, "CHECKDB found consistency errors in database '" + e.Database + "': " + ok);
                    w.Message(false, 8989, "CHECKDB found 0 allocation errors and 0 consistency errors in database '" + e.Database + "'.", 0, Environment.MachineName, "");
                }
                w.Message(false, 2528, "DBCC execution completed. If DBCC printed error messages, contact your system administrator.", 0, Environment.MachineName, "");
                return true;
            }
            // Both are accepted without effect; SQL Server's KILL ends the named session.
            if (k0 == "CHECKPOINT" || k0 == "KILL") return true;

            // security
            if (create && k1 == "LOGIN")
            {
                int pw = t.FindIndex(x => x.Is("PASSWORD"));
                CreateLogin(s, t[2].Text, pw > 0 ? Convert.ToString(e.EvalTokens(new List<Tok> { t[pw + 2] }, f)) : "");
                return true;
            }
            if (alter && k1 == "LOGIN")
            {
                int pw = t.FindIndex(x => x.Is("PASSWORD"));
                if (pw > 0) Master(s, "UPDATE __logins SET password = @p1 WHERE name = @p0", t[2].Text, Convert.ToString(e.EvalTokens(new List<Tok> { t[pw + 2] }, f)));
                return true;
            }
            if (drop && k1 == "LOGIN") { Master(s, "DELETE FROM __logins WHERE name = @p0", t[2].Text); return true; }
            if (create && k1 == "USER")
            {
                int l = t.FindIndex(x => x.Is("LOGIN"));
                try { e.Scalar("INSERT INTO __users(name, login, roles) VALUES (@p0, @p1, '')", t[2].Text, l > 0 ? t[l + 1].Text : t[2].Text); }
                catch (SqliteException) { throw new SqlError(15023, "User, group, or role '" + t[2].Text + "' already exists in the current database."); }
                return true;
            }
            if (drop && k1 == "USER") { e.Scalar("DELETE FROM __users WHERE name = @p0", t[2].Text); return true; }
            if (alter && (k1 == "ROLE" || k1 == "SERVER"))
            {
                int r = k1 == "SERVER" ? 3 : 2; int m = t.FindIndex(x => x.Is("MEMBER"));
                if (m > 0 && t[m - 1].Is("ADD")) { if (k1 == "SERVER") AddLoginRole(s, t[m + 1].Text, t[r].Text); else AddUserRole(e, t[m + 1].Text, t[r].Text); }
                return true;
            }
            // Nothing is recorded, so a role exists only as a name appended to a login's or user's
            // roles list.
            if (create && (k1 == "ROLE" || k1 == "SCHEMA")) return true;
            if (k0 == "GRANT" || k0 == "REVOKE" || k0 == "DENY")
            {
                int to = t.FindIndex(x => x.Is("TO") || x.Is("FROM"));
                // DENY is accepted and ignored; SQL Server records a denial that overrides any
                // grant.
                if (to > 0 && !t.Any(x => x.Is("ON")) && k0 != "DENY")
                {
                    string perm = string.Join(" ", t.GetRange(1, to - 1).Select(x => x.Text.ToUpperInvariant()));
                    foreach (var p in perm.Split(',').Select(x => x.Trim()))
                        foreach (var who in Parser.Split(After(t, to + 1)))
                        {
                            Master(s, "DELETE FROM __perms WHERE name = @p0 AND permission = @p1", who[0].Text, p);
                            if (k0 == "GRANT") Master(s, "INSERT INTO __perms(name, permission) VALUES (@p0, @p1)", who[0].Text, p);
                        }
                }
                return true;   // object permissions are not kept: every login may use every object
            }
            return false;
        }

        static string SourceText(List<Tok> t)
        {
            // tokens keep their place in the batch text, which the parser does not hold; rebuild it
            return Lexer.Emit(t.Select(x => x.Kind == K.Quoted ? new Tok(K.Word, "[" + x.Text.Replace("]", "]]") + "]") : x).ToList());
        }

        // ------------------------------------------------------------ tables
        static readonly HashSet<string> TextTypes = new HashSet<string> { "char", "nchar", "varchar", "nvarchar", "text", "ntext", "sysname", "xml", "uniqueidentifier", "sql_variant", "time" };
        static readonly HashSet<string> DateTypes = new HashSet<string> { "datetime", "smalldatetime", "date", "datetime2", "datetimeoffset" };

        static void CreateTable(TSqlEngine e, Server s, List<Tok> t, Frame f)
        {
            int n = NameEnd(t, 2); string table = t[n].Text; bool temp = table.StartsWith("#");
            int open = n + 1; if (open >= t.Count || !t[open].IsOp("(")) throw new SqlError(102, "Incorrect syntax near '" + table + "'.");
            int close = Translator.Match(t, open);
            var items = Parser.Split(t.GetRange(open + 1, close - open - 1));
            var defs = new List<string>(); string identity = null;
            foreach (var it in items) if (it.Count > 1 && !IsConstraint(it[0]) && it.Any(x => x.Is("IDENTITY"))) identity = it[0].Text;
            foreach (var it in items)
            {
                if (it.Count == 0) continue;
                if (IsConstraint(it[0])) { string c = TableConstraint(e, s, f, it, identity != null); if (c != null) defs.Add(c); }
                else defs.Add(ColumnDef(e, s, f, it, identity));
            }
            e.ExecTranslated("CREATE " + (temp ? "TEMP " : "") + "TABLE \"" + table + "\" (" + string.Join(", ", defs) + ")");
            EnsureTriggers(e, table);
        }

        static bool IsConstraint(Tok k) => k.Is("CONSTRAINT") || k.Is("PRIMARY") || k.Is("UNIQUE") || k.Is("FOREIGN") || k.Is("CHECK") || k.Is("INDEX");

        static string TableConstraint(TSqlEngine e, Server s, Frame f, List<Tok> it, bool hasIdentity)
        {
            var c = Clean(it);
            int at = c.FindIndex(x => !x.Is("CONSTRAINT") && (c.IndexOf(x) != 1 || !c[0].Is("CONSTRAINT")));
            if (c.Count > 0 && c[0].Is("INDEX")) return null;
            var body = c[0].Is("CONSTRAINT") ? c.GetRange(2, c.Count - 2) : c;
            // The identity column itself becomes the SQLite INTEGER PRIMARY KEY, so a table
            // PRIMARY KEY on such a table is written as UNIQUE. Which column is the key can then
            // differ from SQL Server.
            if (body.Count > 1 && body[0].Is("PRIMARY") && hasIdentity) { body.RemoveAt(0); body[0] = new Tok(K.Word, "UNIQUE"); }
            return Lexer.Emit(new Translator(e, s, f, 0).Tokens(body));
        }

        static List<Tok> Clean(List<Tok> it)
        {
            var c = new List<Tok>();
            for (int i = 0; i < it.Count; i++)
            {
                var k = it[i];
                if (k.Is("CLUSTERED") || k.Is("NONCLUSTERED") || k.Is("ROWGUIDCOL") || k.Is("SPARSE") || k.Is("FILESTREAM")) continue;
                if (k.Is("WITH") && i + 1 < it.Count && it[i + 1].IsOp("(")) { i = Translator.Match(it, i + 1); continue; }
                if (k.Is("ON") && i + 1 < it.Count && (it[i + 1].Is("PRIMARY") || it[i + 1].Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase))) { i++; continue; }
                if (k.Is("COLLATE")) { i++; continue; }
                if (k.Is("NOT") && i + 2 < it.Count && it[i + 1].Is("FOR") && it[i + 2].Is("REPLICATION")) { i += 2; continue; }
                c.Add(k);
            }
            return c;
        }

        static string ColumnDef(TSqlEngine e, Server s, Frame f, List<Tok> it, string identity)
        {
            var c = Clean(it);
            string name = c[0].Text;
            if (c.Count > 1 && c[1].Is("AS"))   // computed column
                return "\"" + name + "\" AS (" + new Translator(e, s, f, 0).Translate(c.GetRange(2, c.Count - 2)) + ")";
            int i = 1; string bt = c[i].Text.ToLowerInvariant(); i++;
            string args = "";
            if (i < c.Count && c[i].IsOp("(")) { int m = Translator.Match(c, i); var a = c.GetRange(i + 1, m - i - 1); if (!a.Any(x => x.Is("MAX"))) args = "(" + string.Join(",", a.Where(x => x.Kind == K.Num).Select(x => x.Text)) + ")"; i = m + 1; }
            bool isIdentity = name == identity;
            var sb = new StringBuilder("\"" + name + "\" ");
            if (isIdentity) sb.Append("INTEGER PRIMARY KEY AUTOINCREMENT");
            else
            {
                sb.Append(bt + args);
                if (TextTypes.Contains(bt)) sb.Append(" COLLATE TSQL"); else if (DateTypes.Contains(bt)) sb.Append(" COLLATE TSQLDATE");
            }
            var rest = new List<Tok>();
            for (; i < c.Count; i++)
            {
                if (c[i].Is("IDENTITY")) { if (i + 1 < c.Count && c[i + 1].IsOp("(")) i = Translator.Match(c, i + 1); continue; }
                if (isIdentity && c[i].Is("PRIMARY") && i + 1 < c.Count && c[i + 1].Is("KEY")) { i++; continue; }
                if (c[i].Is("DEFAULT") && i + 1 < c.Count && c[i + 1].Kind == K.Word && !c[i + 1].Is("NULL") && i + 2 < c.Count && c[i + 2].IsOp("("))
                {   // DEFAULT fn(...) -> DEFAULT (fn(...))
                    int m = Translator.Match(c, i + 2);
                    rest.Add(c[i]); rest.Add(new Tok(K.Op, "(")); rest.AddRange(c.GetRange(i + 1, m - i)); rest.Add(new Tok(K.Op, ")")); i = m; continue;
                }
                rest.Add(c[i]);
            }
            if (rest.Count > 0) sb.Append(' ').Append(Lexer.Emit(new Translator(e, s, f, 0).Tokens(rest)));
            return sb.ToString();
        }

        static void AlterTable(TSqlEngine e, Server s, List<Tok> t, Frame f)
        {
            int n = NameEnd(t, 2); string table = t[n].Text; int i = n + 1;
            if (i < t.Count && t[i].Is("WITH")) i += 2;   // WITH CHECK / NOCHECK
            if (i >= t.Count) return;
            if (t[i].Is("ADD"))
            {
                foreach (var item in Parser.Split(After(t, i + 1)))
                {
                    if (item.Count == 0 || IsConstraint(item[0])) continue;   // constraints cannot be added to a SQLite table afterwards
                    if (item.Any(x => x.Is("IDENTITY"))) throw new SqlError(50000, "ALTER TABLE ADD ... IDENTITY is not supported by the SQL Server stand-in.");
                    string def = ColumnDef(e, s, f, item, null);
                    try { e.ExecTranslated("ALTER TABLE \"" + table + "\" ADD COLUMN " + def); }
                    catch (SqliteException x) when (x.Message.Contains("non-constant default"))
                    {
                        int d = item.FindIndex(k => k.Is("DEFAULT")); var plain = item.Take(d).ToList();
                        e.ExecTranslated("ALTER TABLE \"" + table + "\" ADD COLUMN " + ColumnDef(e, s, f, plain.Where(k => !k.Is("NOT")).Where((k, ix) => true).ToList(), null).Replace(" NULL", ""));
                        e.ExecTranslated("UPDATE \"" + table + "\" SET \"" + item[0].Text + "\" = " + new Translator(e, s, f, 0).Translate(item.Skip(d + 1).ToList()));
                    }
                }
            }
            else if (t[i].Is("DROP") && i + 1 < t.Count && t[i + 1].Is("COLUMN"))
            {
                foreach (var item in Parser.Split(After(t, i + 2))) e.ExecTranslated("ALTER TABLE \"" + table + "\" DROP COLUMN \"" + item[0].Text + "\"");
            }
            // ALTER COLUMN, DROP CONSTRAINT, CHECK/NOCHECK CONSTRAINT: a SQLite column takes any value; nothing to change
            EnsureTriggers(e, table);
        }

        /// <summary>Keeps bit, date and uniqueidentifier columns in one stored form whatever literal was written
        /// ('True', '12/31/2023 10:00 PM', '{guid}'), as SQL Server's typed columns do.</summary>
        public static void EnsureTriggers(TSqlEngine e, string table)
        {
            var sets = new List<string>(); var cols = new List<string>();
            foreach (var c in e.Rows("SELECT name, type FROM pragma_table_info(@p0)", table))
            {
                string type = ((string)c[1] ?? "").ToLowerInvariant().Split('(')[0], kind = type == "bit" ? "bit" : DateTypes.Contains(type) ? "date" : type == "uniqueidentifier" ? "guid" : null;
                if (kind == null) continue;
                sets.Add("\"" + c[0] + "\" = tsql_norm('" + kind + "', \"" + c[0] + "\")"); cols.Add("\"" + c[0] + "\"");
            }
            string q = table.Replace("\"", "\"\"");
            e.ExecTranslated("DROP TRIGGER IF EXISTS \"__norm_i_" + q + "\""); e.ExecTranslated("DROP TRIGGER IF EXISTS \"__norm_u_" + q + "\"");
            if (sets.Count == 0) return;
            string body = " BEGIN UPDATE \"" + q + "\" SET " + string.Join(", ", sets) + " WHERE rowid = NEW.rowid; END";
            e.ExecTranslated("CREATE TRIGGER \"__norm_i_" + q + "\" AFTER INSERT ON \"" + q + "\"" + body);
            e.ExecTranslated("CREATE TRIGGER \"__norm_u_" + q + "\" AFTER UPDATE OF " + string.Join(", ", cols) + " ON \"" + q + "\"" + body);
        }

        // ------------------------------------------------------------ backup and restore: file copies
        /// <summary>A DISK='...' path: Windows paths (C:\dir\x.bak) go under the data folder (data/C/dir/x.bak).</summary>
        static string MapPath(Server s, string p)
        {
            p = p.Replace('\\', '/');
            if (p.Length > 1 && p[1] == ':') p = Path.Combine(s.DataDir, p.Substring(0, 1) + p.Substring(2));
            else if (!Path.IsPathRooted(p)) p = Path.Combine(s.DataDir, p);
            return p;
        }

        static string Disk(TSqlEngine e, Server s, List<Tok> t, Frame f)
        {
            int d = t.FindIndex(x => x.Is("DISK"));
            if (d < 0 || d + 2 >= t.Count) throw new SqlError(3206, "No entry in sysdevices for backup device. Update sysdevices and rerun statement.");
            return MapPath(s, Values.ToText(e.EvalTokens(new List<Tok> { t[d + 2] }, f)));
        }

        static void Backup(TSqlEngine e, Server s, List<Tok> t, TdsWriter w)
        {
            var f = new Frame();
            string name = t[2].Kind == K.Var ? Values.ToText(e.EvalTokens(new List<Tok> { t[2] }, f)) : t[2].Text;
            string file = DbFile(s, name);
            if (file == null) throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            // BACKUP LOG writes no file and reports 0 pages; SQL Server writes a log backup.
            if (t[1].Is("LOG")) { w.Message(false, 4035, "Processed 0 pages for database '" + name + "', file '" + name + "_log' on file 1.", 0, Environment.MachineName, ""); return; }
            string target = Disk(e, s, t, f);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            if (File.Exists(target)) File.Delete(target);
            // The backup is a SQLite database written with VACUUM INTO, not SQL Server media. Only
            // RESTORE here can read it, and a real .bak fails the header check at 949.
            using (var c = Open(file)) using (var k = c.CreateCommand()) { k.CommandText = "VACUUM INTO @p"; k.Parameters.AddWithValue("@p", target); k.ExecuteNonQuery(); }
            long pages = new FileInfo(target).Length / 8192;
            w.Message(false, 3211, "100 percent processed.", 0, Environment.MachineName, "");
            w.Message(false, 4035, "Processed " + pages + " pages for database '" + name + "', file '" + name + "' on file 1.", 0, Environment.MachineName, "");
            // The elapsed time shown is always 0.010 seconds, and pages are counted as 8192-byte
            // blocks of the file, whatever SQLite's page size is.
            w.Message(false, 3014, "BACKUP DATABASE successfully processed " + pages + " pages in 0.010 seconds.", 0, Environment.MachineName, "");
        }

        static void Restore(TSqlEngine e, Server s, List<Tok> t, TdsWriter w)
        {
            var f = new Frame();
            string source = Disk(e, s, t, f);
            if (!File.Exists(source)) throw new SqlError(3201, "Cannot open backup device '" + source + "'. Operating system error 2(The system cannot find the file specified.).");
            var head = new byte[16];
            using (var fs = File.OpenRead(source)) fs.Read(head, 0, 16);
            if (Encoding.ASCII.GetString(head) != "SQLite format 3\0") throw new SqlError(3241, "The media family on device '" + source + "' is incorrectly formed. SQL Server cannot process this media family.");
            string logical = Path.GetFileNameWithoutExtension(source);
            if (t[1].Is("FILELISTONLY"))
            {
                Result(w, new[] { "LogicalName", "PhysicalName", "Type", "FileGroupName", "Size", "MaxSize", "FileId" },
                       new object[] { logical, source, "D", "PRIMARY", new FileInfo(source).Length, 35184372080640L, 1L });
                return;
            }
            if (t[1].Is("HEADERONLY"))
            {
                Result(w, new[] { "BackupName", "BackupType", "DatabaseName", "BackupStartDate", "BackupFinishDate", "Position", "Collation" },
                       new object[] { logical, 1L, logical, File.GetLastWriteTime(source).ToString(Values.DateFmt, Inv), File.GetLastWriteTime(source).ToString(Values.DateFmt, Inv), 1L, DbInfo(source).Collation });
                return;
            }
            if (t[1].Is("VERIFYONLY")) { w.Message(false, 3262, "The backup set on file 1 is valid.", 0, Environment.MachineName, ""); return; }
            string name = t[2].Kind == K.Var ? Values.ToText(e.EvalTokens(new List<Tok> { t[2] }, f)) : t[2].Text;
            if (name.Equals(e.Database, StringComparison.OrdinalIgnoreCase)) throw new SqlError(3101, "Exclusive access could not be obtained because the database is in use.");
            string target = DbFile(s, name) ?? Path.Combine(s.DataDir, name + ".sqlite");
            SqliteConnection.ClearAllPools();
            // MOVE, REPLACE and other WITH options are not read: the copy always goes to the
            // database's current file or a new <name>.sqlite in the data folder. SQL Server honors
            // MOVE targets.
            File.Copy(source, target, true);
            foreach (var x in new[] { "-journal", "-wal", "-shm" }) if (File.Exists(target + x)) File.Delete(target + x);
            Bump(target);
            long pages = new FileInfo(target).Length / 8192;
            w.Message(false, 3211, "100 percent processed.", 0, Environment.MachineName, "");
            w.Message(false, 3014, "RESTORE DATABASE successfully processed " + pages + " pages in 0.010 seconds.", 0, Environment.MachineName, "");
        }
    }
}
