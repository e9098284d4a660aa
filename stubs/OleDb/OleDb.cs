// Stand-in for System.Data.OleDb (stub, not Microsoft's provider): Mono has no OleDb ("OleDb is not implemented",
// and a finalized OleDbConnection ends the process), so these classes, compiled into the program from source,
// take the place of System.Data's (warning CS0436). Only the members the program calls are here.
//
// A Jet/ACE connection string's Data Source file (an Access .mdb) is kept as a SQLite file beside it with the
// extension .sqlite, run through Microsoft.Data.Sqlite (library loaded by ../SqlServer/SqliteNative.cs). When that
// file is missing it is created from the script of the same name that the program carries as a resource
// (RPSLocal.mdb -> RPSLocal.sql, from RAMV/Database). The Access SQL the program sends is run as SQLite after two
// rewrites: Yes/No/True/False become 1/0 and #date# literals become text dates. Values come back typed as Access
// gives them (Long -> Int32, Yes/No -> Boolean, Date/Time -> DateTime, COUNT -> Int32).
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        static OleDbConnection() { SqlServerStandIn.SqliteNative.Init(); }

        internal SqliteConnection Sqlite;
        public string ConnectionString { get; set; }
        public ConnectionState State => Sqlite == null ? ConnectionState.Closed : ConnectionState.Open;

        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public void Open()
        {
            string source = null;
            foreach (string part in (ConnectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    source = part.Substring(eq + 1).Trim().Trim('"', '\'');
            }
            if (string.IsNullOrEmpty(source)) throw new OleDbException("No Data Source in the connection string.", null);
            if (Path.DirectorySeparatorChar == '/') source = source.Replace('\\', '/');
            string file = Path.ChangeExtension(source, ".sqlite");
            bool isNew = !File.Exists(file);
            try
            {
                if (isNew) Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                var c = new SqliteConnection("Data Source=" + file + ";Pooling=False");
                c.Open();
                Sqlite = c;
                if (isNew) CreateFromScript(Path.GetFileNameWithoutExtension(source) + ".sql");
            }
            catch (SqliteException e) { Close(); if (isNew) File.Delete(file); throw new OleDbException(e.Message, e); }
        }

        void CreateFromScript(string name)
        {
            var asm = typeof(OleDbConnection).Assembly;
            foreach (string res in asm.GetManifestResourceNames())
                if (res.Equals(name, StringComparison.OrdinalIgnoreCase))
                    using (var r = new StreamReader(asm.GetManifestResourceStream(res)))
                    using (var k = Sqlite.CreateCommand()) { k.CommandText = r.ReadToEnd(); k.ExecuteNonQuery(); }
        }

        public void Close() { Sqlite?.Dispose(); Sqlite = null; }
        public void Dispose() => Close();
    }

    public sealed class OleDbParameter
    {
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            var p = new OleDbParameter { ParameterName = parameterName, Value = value };
            Add(p); return p;
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        /// <summary>
        /// Run never reads CommandType or CommandTimeout, so every command goes to SQLite as plain
        /// text under the SqliteCommand's own default timeout, whereas the OleDb provider applies
        /// both properties.
        /// </summary>
        public CommandType CommandType { get; set; } = CommandType.Text;
        public int CommandTimeout { get; set; } = 30;
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery() => Run(k => k.ExecuteNonQuery());

        public object ExecuteScalar() => Run(k =>
        {
            using (var r = k.ExecuteReader())
                return r.Read() ? OleDbDataAdapter.Typed(r.GetValue(0), OleDbDataAdapter.TypeOf(r.GetDataTypeName(0), new[] { r.GetValue(0) })) : null;
        });

        internal T Run<T>(Func<SqliteCommand, T> run)
        {
            if (Connection?.Sqlite == null) throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            try
            {
                using (var k = Connection.Sqlite.CreateCommand())
                {
                    k.CommandText = Access(CommandText);
                    // The OleDb provider binds parameters by position to ? placeholders and
                    // ignores their names. Here each parameter is handed to SQLite under its name,
                    // after dates become 'yyyy-MM-dd HH:mm:ss' text, booleans become 1 or 0, and
                    // GUIDs become braced upper-case text.
                    foreach (var p in Parameters)
                    {
                        object v = p.Value;
                        if (v is DateTime d) v = d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        else if (v is bool b) v = b ? 1 : 0;
                        else if (v is Guid g) v = g.ToString("B").ToUpperInvariant();
                        k.Parameters.AddWithValue(p.ParameterName, v ?? DBNull.Value);
                    }
                    return run(k);
                }
            }
            catch (SqliteException e) { throw new OleDbException(e.Message, e); }
        }

        /// <summary>Access SQL to SQLite: Yes/No/True/False -> 1/0, #m/d/yyyy [h:mm]# -> 'yyyy-MM-dd HH:mm:ss'.</summary>
        static string Access(string sql)
        {
            var sb = new StringBuilder(); int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'' || c == '"' || c == '[')
                {
                    char close = c == '[' ? ']' : c; int j = i + 1;
                    for (; j < sql.Length; j++)
                    {
                        if (sql[j] != close) continue;
                        if (close != ']' && j + 1 < sql.Length && sql[j + 1] == close) { j++; continue; }   // '' inside a string
                        break;
                    }
                    sb.Append(sql, i, Math.Min(j + 1, sql.Length) - i); i = j + 1; continue;
                }
                if (c == '#')
                {
                    int j = sql.IndexOf('#', i + 1);
                    if (j > i && DateTime.TryParse(sql.Substring(i + 1, j - i - 1), CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d))
                    { sb.Append('\'').Append(d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append('\''); i = j + 1; continue; }
                }
                if (char.IsLetter(c) || c == '_')
                {
                    int j = i; while (j < sql.Length && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_')) j++;
                    string w = sql.Substring(i, j - i);
                    bool qualified = i > 0 && sql[i - 1] == '.';
                    if (!qualified && (w.Equals("Yes", StringComparison.OrdinalIgnoreCase) || w.Equals("True", StringComparison.OrdinalIgnoreCase))) w = "1";
                    else if (!qualified && (w.Equals("No", StringComparison.OrdinalIgnoreCase) || w.Equals("False", StringComparison.OrdinalIgnoreCase))) w = "0";
                    sb.Append(w); i = j; continue;
                }
                sb.Append(c); i++;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Disposing does nothing in this stub, unlike the provider's command, which releases its
        /// OLE DB resources. The SQLite command lives only for the span of one Run.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand { get; set; }

        /// <summary>Fills the DataSet's table "Table" (as a DbDataAdapter does) and returns the rows read.</summary>
        public int Fill(DataSet dataSet)
        {
            return SelectCommand.Run(k =>
            {
                using (var r = k.ExecuteReader())
                {
                    int n = r.FieldCount; var rows = new List<object[]>();
                    while (r.Read()) { var row = new object[n]; r.GetValues(row); rows.Add(row); }
                    var table = dataSet.Tables.Contains("Table") ? dataSet.Tables["Table"] : dataSet.Tables.Add("Table");
                    var types = new Type[n];
                    for (int i = 0; i < n; i++)
                    {
                        var vals = new List<object>(); foreach (var row in rows) vals.Add(row[i]);
                        // A column's type comes from SQLite's declared type name and the values
                        // read, whereas the provider takes it from the Access column itself. A
                        // column declared INTEGER comes back as Int32, or as String if a value
                        // overflows Int32.
                        types[i] = TypeOf(r.GetDataTypeName(i), vals);
                        string name = r.GetName(i);
                        if (!table.Columns.Contains(name)) table.Columns.Add(name, types[i]);
                    }
                    foreach (var row in rows)
                    {
                        for (int i = 0; i < n; i++) row[i] = Typed(row[i], types[i]);
                        table.Rows.Add(row);
                    }
                    return rows.Count;
                }
            });
        }

        /// <summary>The .NET type Access gives a column of this declared type, if every value fits it.</summary>
        internal static Type TypeOf(string declared, IEnumerable<object> values)
        {
            string d = (declared ?? "").ToUpperInvariant(); Type t;
            if (d.Contains("BIT") || d.Contains("YESNO") || d.Contains("BOOL")) t = typeof(bool);
            else if (d.Contains("SMALLINT") || d.Contains("SHORT")) t = typeof(short);
            else if (d.Contains("BYTE") || d.Contains("TINYINT")) t = typeof(byte);
            else if (d.Contains("INT") || d.Contains("LONG") || d.Contains("COUNTER")) t = typeof(int);
            else if (d.Contains("DATE") || d.Contains("TIME")) t = typeof(DateTime);
            else if (d.Contains("DOUBLE") || d.Contains("REAL") || d.Contains("FLOAT") || d.Contains("SINGLE") || d.Contains("CURRENCY")) t = typeof(double);
            else if (d.Contains("BINARY") || d.Contains("BLOB") || d.Contains("OLEOBJECT") || d.Contains("IMAGE")) t = typeof(byte[]);
            else if (d.Length > 0) t = typeof(string);
            else
            {   // an expression: the type of its values (COUNT(*) is a Long)
                t = null;
                foreach (var v in values)
                {
                    Type vt = v is long l ? (l >= int.MinValue && l <= int.MaxValue ? typeof(int) : typeof(long)) : v is DBNull || v == null ? null : v.GetType();
                    if (vt == null) continue;
                    t = t == null || t == vt ? vt : t == typeof(int) && vt == typeof(long) || t == typeof(long) && vt == typeof(int) ? typeof(long) : typeof(string);
                }
                t = t ?? typeof(string);
            }
            foreach (var v in values)
                try { Typed(v, t); } catch (Exception) { return v is byte[] ? typeof(byte[]) : typeof(string); }
            return t;
        }

        internal static object Typed(object v, Type t)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (t == typeof(string)) return v is byte[] b ? Encoding.UTF8.GetString(b) : Convert.ToString(v, CultureInfo.InvariantCulture);
            if (t == typeof(bool)) return v is string s ? (s == "1" || bool.Parse(s)) : Convert.ToInt64(v) != 0;
            if (t == typeof(DateTime)) return v is string ds ? (DateTime.TryParse(ds, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime d) ? d : DateTime.Parse(ds, CultureInfo.InvariantCulture)) : Convert.ToDateTime(v);
            if (t == typeof(byte[])) return v is byte[] ? v : Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
            return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        public void Dispose() { }
    }

    public sealed class OleDbException : DbException
    {
        public OleDbException(string message, Exception inner) : base(message, inner) { }
    }
}
