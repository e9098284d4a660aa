// Stand-in SQL Server, part 3 (stub): one session's execution (TSqlEngine), the T-SQL to SQLite translation of one
// statement (Translator) and the server's catalog kept in its data folder (Catalog: databases are the
// <name>.sqlite files there; logins and server permissions live in master.sqlite).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    class Frame
    {
        public readonly Dictionary<string, (string Type, object Value)> Vars = new Dictionary<string, (string, object)>(StringComparer.OrdinalIgnoreCase);
        public string Proc = ""; public int? Return; public bool Break, Continue; public SqlError LastError;
        public string ReturnType; public object ReturnValue;   // a scalar function's
    }

    class TSqlEngine : IDisposable
    {
        readonly Server m_server; readonly int m_spid;
        public readonly string User;
        public string Database { get; private set; }
        internal SqliteConnection Conn; int m_generation; string m_file;
        int m_tranCount; long m_tranId; bool m_noCount; long m_rowCount; int m_depth;
        static readonly Dictionary<string, ProcDef> s_procCache = new Dictionary<string, ProcDef>();

        public TSqlEngine(Server server, string user, int spid) { m_server = server; User = user; m_spid = spid; }

        public void Dispose() { Conn?.Dispose(); Conn = null; }

        // ------------------------------------------------------------ session
        public void Use(string db, TdsWriter w)
        {
            string file = Catalog.DbFile(m_server, db);
            if (file == null) throw new SqlError(911, "Database '" + db + "' does not exist. Make sure that the name is entered correctly.");
            string name = Path.GetFileNameWithoutExtension(file);
            string old = Database;
            Conn?.Dispose();
            Conn = Catalog.Open(file); Database = name; m_file = file; m_generation = Catalog.Generation(file);
            try { foreach (var row in Rows("SELECT body FROM __procs WHERE body LIKE '%FUNCTION%'")) { var ft = Lexer.Lex((string)row[0]); if (Parser.IsFunction(ft)) AddFunction(Parser.ParseFunc(ft)); } }
            catch (SqliteException) { }
            // USE sets the transaction count back to zero, and the open SQLite transaction is not
            // carried over to the new connection. In SQL Server a transaction stays open across
            // USE and @@TRANCOUNT keeps its value.
            m_tranCount = 0;
            w?.EnvChange(1, name, old ?? "master");
            w?.Message(false, 5701, "Changed database context to '" + name + "'.", 0, Environment.MachineName, "");
        }

        public void Reset(string loginDb)
        {
            if (m_tranCount > 0) { Exec("ROLLBACK"); m_tranCount = 0; }
            m_noCount = false;
            if (!string.Equals(Database, loginDb, StringComparison.OrdinalIgnoreCase)) Use(loginDb, null);
        }

        void CheckReopen()
        {
            if (m_tranCount == 0 && Catalog.Generation(m_file) != m_generation)
            {
                if (Catalog.DbFile(m_server, Database) == null) { string db = Database; Conn?.Dispose(); Conn = null; Use("master", null); throw new SqlError(911, "Database '" + db + "' does not exist. Make sure that the name is entered correctly."); }
                Use(Database, null);
            }
        }

        void Exec(string sql) { using (var c = Conn.CreateCommand()) { c.CommandText = sql; c.ExecuteNonQuery(); } }

        public void Tran(string kind, TdsWriter w)
        {
            if (kind == "BEGIN")
            {
                if (m_tranCount++ == 0) { Exec("BEGIN"); m_tranId = ((long)m_spid << 32) + Environment.TickCount; w.EnvChangeBytes(8, BitConverter.GetBytes(m_tranId), new byte[0]); }
            }
            else if (m_tranCount == 0)
                throw kind == "COMMIT" ? new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.")
                                       : new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            else if (kind == "COMMIT") { if (--m_tranCount == 0) { Exec("COMMIT"); w.EnvChangeBytes(9, new byte[0], BitConverter.GetBytes(m_tranId)); } }
            else { m_tranCount = 0; Exec("ROLLBACK"); w.EnvChangeBytes(10, new byte[0], BitConverter.GetBytes(m_tranId)); }
        }

        static SqlError Map(Exception e)
        {
            if (e is SqlError se) return se;
            string m = e is SqliteException x ? x.Message.Replace("SQLite Error " + x.SqliteErrorCode + ": ", "").Trim('\'', ' ', '.') : e.Message;
            string Tail(string prefix) { int p = m.IndexOf(prefix, StringComparison.Ordinal); return p < 0 ? "" : m.Substring(p + prefix.Length).Trim(); }
            // Only the SQLite messages tested here get SQL Server error numbers. Any other failure
            // comes out as error 50000 with SQLite's own text. These texts also leave out the
            // constraint name and duplicate key value that SQL Server puts in its messages.
            if (m.Contains("no such table")) return new SqlError(208, "Invalid object name '" + Tail("no such table:").Replace("main.", "") + "'.");
            if (m.Contains("no such column")) return new SqlError(207, "Invalid column name '" + Tail("no such column:") + "'.");
            if (m.Contains("UNIQUE constraint failed")) return new SqlError(2627, "Violation of UNIQUE KEY constraint. Cannot insert duplicate key in object '" + Tail("failed:") + "'.", 14);
            if (m.Contains("NOT NULL constraint failed"))
            { string[] tc = Tail("failed:").Split('.'); return new SqlError(515, "Cannot insert the value NULL into column '" + tc.Last() + "', table '" + tc[0] + "'; column does not allow nulls. INSERT fails."); }
            if (m.Contains("FOREIGN KEY constraint failed")) return new SqlError(547, "The statement conflicted with a FOREIGN KEY constraint.");
            if (m.Contains("already exists")) return new SqlError(2714, "There is already an object named '" + m.Split('"', ' ').Where(x => x.Length > 0).Reverse().Skip(2).FirstOrDefault() + "' in the database.");
            if (m.Contains("syntax error")) return new SqlError(102, "Incorrect syntax: " + m + ".");
            if (m.Contains("no such function")) return new SqlError(195, "'" + Tail("no such function:") + "' is not a recognized built-in function name.");
            if (m.Contains("database is locked")) return new SqlError(1222, "Lock request time out period exceeded.");
            return new SqlError(50000, m);
        }

        // ------------------------------------------------------------ entry points
        public void RunBatch(string sql, Frame frame, TdsWriter w)
        {
            try
            {
                CheckReopen();
                var stmts = Parser.ParseBatch(Lexer.Lex(sql));
                frame = frame ?? new Frame();
                RunList(stmts, frame, w);
                w.Done(0, 0, 0);
            }
            catch (Exception e)
            {
                // In this stub any error ends the whole batch. In SQL Server a statement-level
                // error, such as a constraint violation, ends only that statement, and the batch
                // goes on unless XACT_ABORT is on.
                var se = Map(e);
                w.Message(true, se.Number, se.Message, se.Class, Environment.MachineName, "");
                w.Done(0x02, 0, 0);
            }
        }

        public void RunRpc(string name, List<RpcParam> args, TdsWriter w)
        {
            string proc = name.Split('.').Last().Trim('[', ']');
            int? status = 0; var outs = new List<(RpcParam P, object V)>();
            try
            {
                CheckReopen();
                w.InProc = true;
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    if (args.Count == 0) throw new SqlError(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                    var f = new Frame();
                    // The @params definition in the second argument is never read, so each
                    // parameter keeps its bound value and has no declared type. SQL Server
                    // converts each value to the type declared in @params.
                    foreach (var a in args.Skip(2)) f.Vars[a.Name] = (null, Values.Bind(a.Value) is DBNull ? null : Values.Bind(a.Value));
                    RunList(Parser.ParseBatch(Lexer.Lex(Values.ToText(args[0].Value))), f, w);
                    foreach (var a in args.Skip(2).Where(a => a.Output)) outs.Add((a, f.Vars[a.Name].Value));
                }
                else
                {
                    var call = args.Select(a => (a.Name == "" ? null : a.Name, (object)(Values.Bind(a.Value) is DBNull ? null : Values.Bind(a.Value)), a.Output)).ToList();
                    var result = CallProc(proc, call, w, out status);
                    for (int i = 0; i < args.Count; i++) if (args[i].Output) outs.Add((args[i], result[i]));
                }
                w.InProc = false;
                w.ReturnStatus(status ?? 0);
                foreach (var o in outs) w.ReturnValue(o.P.Ordinal, o.P.Name, ForType(o.V, o.P.Type), o.P.Type);
                w.Done(0, 0, 0, 0xFE);
            }
            catch (Exception e)
            {
                var se = Map(e);
                w.InProc = false;
                w.Message(true, se.Number, se.Message, se.Class, Environment.MachineName, proc);
                w.Done(0x02, 0, 0, 0xFE);
            }
        }

        static object ForType(object v, TdsType t)
        {
            if (v == null) return null;
            switch (t)
            {
                case TdsType.Decimal: return Values.ToDecimal(v);
                case TdsType.DateTime: return Values.ToDate(v);
                case TdsType.Guid: return Values.ToGuid(v);
                case TdsType.VarBinary: return Values.ToBytes(v);
                case TdsType.NVarChar: return Values.ToText(v);
                default: return v;
            }
        }

        // ------------------------------------------------------------ statements
        void RunList(List<Stmt> list, Frame f, TdsWriter w)
        {
            foreach (var s in list)
            {
                if (f.Return.HasValue || f.Break || f.Continue) return;
                Run(s, f, w);
            }
        }

        void Run(Stmt s, Frame f, TdsWriter w)
        {
            switch (s)
            {
                case BlockStmt b: RunList(b.Body, f, w); break;
                case IfStmt i:
                    if (Condition(i.Cond, f)) Run(i.Then, f, w); else if (i.Else != null) Run(i.Else, f, w);
                    break;
                case WhileStmt wh:
                    for (int guard = 0; Condition(wh.Cond, f); guard++)
                    {
                        // A WHILE loop is stopped with error 50000 after a million iterations,
                        // while SQL Server sets no iteration limit.
                        if (guard > 1000000) throw new SqlError(50000, "WHILE loop ran too long.");
                        Run(wh.Body, f, w);
                        if (f.Break) { f.Break = false; break; }
                        f.Continue = false;
                        if (f.Return.HasValue) break;
                    }
                    break;
                case DeclareStmt d:
                    foreach (var v in d.Vars)
                    {
                        // DECLARE of a table variable raises error 50000 here. SQL Server supports
                        // table variables.
                        if (v.Type.StartsWith("table")) throw new SqlError(50000, "Table variables are not supported by the SQL Server stand-in.");
                        f.Vars[v.Name] = (v.Type, v.Init == null ? null : Values.Convert(Eval(v.Init, f), v.Type));
                    }
                    break;
                case SetStmt st:
                    if (st.Option != null) { SetOption(st.Option); break; }
                    if (!f.Vars.TryGetValue(st.Var, out var cur)) throw Undeclared(st.Var);
                    object val = Eval(st.Expr, f);
                    if (st.Op == "+=") val = Values.Add(cur.Value, val); else if (st.Op == "-=") val = Eval(new List<Tok> { new Tok(K.Var, st.Var), new Tok(K.Op, "-"), new Tok(K.Op, "(") }.Concat(st.Expr).Concat(new[] { new Tok(K.Op, ")") }).ToList(), f);
                    f.Vars[st.Var] = (cur.Type, cur.Type == null ? val : Values.Convert(val, cur.Type));
                    m_rowCount = 1;
                    break;
                case ReturnStmt r:
                    if (f.ReturnType != null) { f.ReturnValue = Values.Convert(Eval(r.Expr, f), f.ReturnType); f.Return = 0; break; }
                    f.Return = r.Expr == null ? 0 : (int)Convert.ToInt64(Values.Convert(Eval(r.Expr, f), "int") ?? 0L);
                    break;
                case ExecStmt e: RunExec(e, f, w); break;
                case TryStmt t:
                    try { Run(t.Try, f, w); }
                    catch (Exception ex)
                    {
                        if (m_tranCount > 0 && ex is SqliteException) { }
                        f.LastError = Map(ex); Run(t.Catch, f, w);
                    }
                    break;
                case TranStmt tr:
                    if (tr.Kind == "ROLLBACK" && m_tranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    Tran(tr.Kind, w); break;
                case SimpleStmt sm: RunSimple(sm, f, w); break;
                case SqlStmt q: RunSql(q.T, f, w); break;
            }
        }

        static SqlError Undeclared(string v) => new SqlError(137, "Must declare the scalar variable \"" + v + "\".");

        void SetOption(List<Tok> t)
        {
            if (t.Count >= 2 && t[0].Is("NOCOUNT")) m_noCount = t[1].Is("ON");
            // ANSI_NULLS, QUOTED_IDENTIFIER, IDENTITY_INSERT, XACT_ABORT, DATEFORMAT ...: SQLite needs none of them
        }

        void RunSimple(SimpleStmt s, Frame f, TdsWriter w)
        {
            switch (s.Kind)
            {
                case "BREAK": f.Break = true; break;
                case "CONTINUE": f.Continue = true; break;
                case "PRINT": w.Message(false, 0, Values.ToText(Eval(s.Args, f)) ?? "", 0, Environment.MachineName, f.Proc); break;
                case "THROW":
                    // LastError stays in the frame after its CATCH block ends, so a bare THROW
                    // later in the same frame rethrows that error. SQL Server raises 10704 for a
                    // bare THROW anywhere outside a CATCH block.
                    if (s.Args.Count == 0) throw f.LastError ?? new SqlError(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                    var ta = Parser.Split(s.Args);
                    // The error number is not range-checked, and the state argument is ignored.
                    // SQL Server rejects a THROW error number below 50000.
                    throw new SqlError((int)Convert.ToInt64(Eval(ta[0], f)), Values.ToText(Eval(ta[1], f)), 16);
                case "RAISERROR":
                {
                    var a = s.Args; if (a.Count > 0 && a[0].IsOp("(")) { int close = a.FindLastIndex(x => x.IsOp(")")); a = a.GetRange(1, close - 1); }
                    var parts = Parser.Split(a);
                    object first = Eval(parts[0], f);
                    // A numeric message id is not looked up in sys.messages, and the text just
                    // becomes "Error n". SQL Server uses the message stored for that id.
                    string msg = first is long n ? "Error " + n : Values.ToText(first);
                    int sev = parts.Count > 1 ? (int)Convert.ToInt64(Eval(parts[1], f)) : 16;
                    var fmtArgs = parts.Skip(3).Select(p => Eval(p, f)).ToList(); int ai = 0;
                    // Each format specifier is replaced by the argument's plain text, with flags,
                    // width and precision ignored. For example, %5d does not pad the value to five
                    // characters here as it does in SQL Server.
                    msg = System.Text.RegularExpressions.Regex.Replace(msg, @"%[-+ 0#]*\d*(\.\d+)?[sdiuxX]", m => ai < fmtArgs.Count ? Values.ToText(fmtArgs[ai++]) ?? "(null)" : m.Value);
                    if (sev > 10) throw new SqlError(first is long n2 ? (int)n2 : 50000, msg, (byte)sev);
                    w.Message(false, 50000, msg, 0, Environment.MachineName, f.Proc);
                    break;
                }
            }
        }

        void RunExec(ExecStmt e, Frame f, TdsWriter w)
        {
            if (e.Dynamic != null)
            {
                string sql = Values.ToText(Eval(e.Dynamic, f));
                RunList(Parser.ParseBatch(Lexer.Lex(sql)), new Frame(), w);
                return;
            }
            if (e.Proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var inner = new Frame();
                // As on the RPC path, the @params definition in the second argument is ignored, so
                // no parameter is converted to a declared type.
                foreach (var a in e.Args.Skip(2)) inner.Vars[a.Name] = (null, Eval(a.Value, f));
                RunList(Parser.ParseBatch(Lexer.Lex(Values.ToText(Eval(e.Args[0].Value, f)))), inner, w);
                foreach (var a in e.Args.Skip(2).Where(a => a.Output && a.Value.Count == 1 && a.Value[0].Kind == K.Var)) Assign(f, a.Value[0].Text, inner.Vars[a.Name].Value);
                return;
            }
            var args = e.Args.Select(a => (a.Name, a.Value.Count == 1 && a.Value[0].Is("DEFAULT") ? (object)DefaultMarker : Eval(a.Value, f), a.Output)).ToList();
            bool wasInProc = w.InProc; w.InProc = true;
            try
            {
                var result = CallProc(e.Proc, args, w, out int? status);
                for (int i = 0; i < e.Args.Count; i++)
                    if (e.Args[i].Output && e.Args[i].Value.Count == 1 && e.Args[i].Value[0].Kind == K.Var) Assign(f, e.Args[i].Value[0].Text, result[i]);
                if (e.RetVar != null) Assign(f, e.RetVar, (long)(status ?? 0));
            }
            finally { w.InProc = wasInProc; }
        }

        static readonly object DefaultMarker = new object();

        void Assign(Frame f, string name, object v)
        {
            if (!f.Vars.TryGetValue(name, out var cur)) throw Undeclared(name);
            f.Vars[name] = (cur.Type, cur.Type == null ? v : Values.Convert(v, cur.Type));
        }

        /// <summary>Runs a stored procedure (the database's own, or a system one); returns the argument values after the
        /// call, in the order given (output arguments carry the procedure's values).</summary>
        List<object> CallProc(string name, List<(string Name, object Value, bool Output)> args, TdsWriter w, out int? status)
        {
            status = 0;
            if (++m_depth > 32) { m_depth = 0; throw new SqlError(217, "Maximum stored procedure nesting level exceeded (limit 32)."); }
            try
            {
                string text;
                using (var c = Conn.CreateCommand())
                {
                    c.CommandText = "SELECT body FROM __procs WHERE name = @n";
                    c.Parameters.AddWithValue("@n", name);
                    try { text = c.ExecuteScalar() as string; } catch (SqliteException) { text = null; }
                }
                if (text == null)
                {
                    if (Catalog.SystemProc(this, m_server, name, args.Select(a => a.Value == DefaultMarker ? null : a.Value).ToList(), w)) return args.Select(a => a.Value).ToList();
                    throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
                }
                ProcDef p;
                lock (s_procCache) if (!s_procCache.TryGetValue(text, out p)) s_procCache[text] = p = Parser.ParseProc(Lexer.Lex(text));
                var f = new Frame { Proc = p.Name };
                var given = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < args.Count; i++)
                {
                    string pn = args[i].Name ?? (i < p.Params.Count ? p.Params[i].Name : null);
                    if (pn == null) throw new SqlError(8144, "Procedure or function " + p.Name + " has too many arguments specified.");
                    if (!p.Params.Any(x => x.Name.Equals(pn, StringComparison.OrdinalIgnoreCase))) throw new SqlError(8145, pn + " is not a parameter for procedure " + p.Name + ".");
                    if (args[i].Value != DefaultMarker) given[pn] = args[i].Value;
                }
                foreach (var prm in p.Params)
                {
                    object v;
                    if (!given.TryGetValue(prm.Name, out v))
                    {
                        if (prm.Default == null) throw new SqlError(201, "Procedure or function '" + p.Name + "' expects parameter '" + prm.Name + "', which was not supplied.");
                        v = Eval(prm.Default, f);
                    }
                    f.Vars[prm.Name] = (prm.Type, Values.Convert(v, prm.Type));
                }
                RunList(p.Body, f, w);
                status = f.Return ?? 0;
                // The final value of every parameter comes back, and the caller keeps each one it
                // marked OUTPUT, with no check that the procedure declares that parameter OUTPUT.
                // SQL Server raises an error for an OUTPUT argument passed to a parameter not
                // declared OUTPUT.
                return args.Select((a, i) => { string pn = a.Name ?? (i < p.Params.Count ? p.Params[i].Name : null); return f.Vars.TryGetValue(pn, out var v) ? v.Value : a.Value; }).ToList();
            }
            finally { m_depth = Math.Max(0, m_depth - 1); }
        }

        /// <summary>Makes a scalar function callable from this session's SQL: SQLite calls back into its T-SQL body.</summary>
        internal void AddFunction(ProcDef p) => Conn.CreateFunction(p.Name, (object[] a) => CallFunction(p, a));

        object CallFunction(ProcDef p, object[] args)
        {
            if (args.Length != p.Params.Count) throw new SqlError(313, "An insufficient number of arguments were supplied for the procedure or function " + p.Name + ".");
            var f = new Frame { Proc = p.Name, ReturnType = p.ReturnType };
            for (int i = 0; i < args.Length; i++) f.Vars[p.Params[i].Name] = (p.Params[i].Type, Values.Convert(args[i] is DBNull ? null : args[i], p.Params[i].Type));
            RunList(p.Body, f, null);
            return f.ReturnValue;
        }

        // ------------------------------------------------------------ expressions
        bool Condition(List<Tok> cond, Frame f)
        {
            var t = new List<Tok> { new Tok(K.Word, "CASE"), new Tok(K.Word, "WHEN"), new Tok(K.Op, "(") };
            t.AddRange(cond); t.AddRange(new[] { new Tok(K.Op, ")"), new Tok(K.Word, "THEN"), new Tok(K.Num, "1"), new Tok(K.Word, "ELSE"), new Tok(K.Num, "0"), new Tok(K.Word, "END") });
            return Convert.ToInt64(Eval(t, f)) == 1;
        }

        object Eval(List<Tok> expr, Frame f)
        {
            if (expr.Count == 1)
            {
                var k = expr[0];
                if (k.Kind == K.Str) return k.Text;
                if (k.Kind == K.Var && !k.Text.StartsWith("@@")) { if (f.Vars.TryGetValue(k.Text, out var v)) return v.Value; throw Undeclared(k.Text); }
                if (k.Kind == K.Num && long.TryParse(k.Text, out long l)) return l;
                if (k.Is("NULL")) return null;
            }
            var select = new List<Tok> { new Tok(K.Word, "SELECT") }; select.AddRange(expr);
            object r = null;
            Query(select, f, (n, d, rows) => { if (rows.Count > 0) r = rows[0][0]; });
            return r;
        }

        /// <summary>Runs one translated statement; gives its column names, declared types and rows (if it returns
        /// any) to <paramref name="onRows"/>; returns the rows read or the rows changed.</summary>
        int Query(List<Tok> t, Frame f, Action<string[], string[], List<object[]>> onRows)
        {
            var tr = new Translator(this, m_server, f, m_rowCount);
            string sql = tr.Translate(t);
            Catalog.FillSysViews(this, m_server, tr.SysViews);
            using (var c = Conn.CreateCommand())
            {
                c.CommandText = sql;
                foreach (var v in tr.Vars)
                {
                    if (!f.Vars.TryGetValue(v, out var val)) throw Undeclared(v);
                    c.Parameters.AddWithValue(v, Values.Bind(val.Value));
                }
                using (var r = c.ExecuteReader())
                {
                    if (r.FieldCount == 0) return r.RecordsAffected;
                    var rows = new List<object[]>(); int n = r.FieldCount;
                    var names = new string[n]; var decl = new string[n];
                    for (int i = 0; i < n; i++) names[i] = r.GetName(i);
                    while (r.Read())
                    {
                        if (rows.Count == 0) for (int i = 0; i < n; i++) decl[i] = r.GetDataTypeName(i);
                        var row = new object[n]; r.GetValues(row);
                        for (int i = 0; i < n; i++) if (row[i] is DBNull) row[i] = null;
                        rows.Add(row);
                    }
                    if (rows.Count == 0) for (int i = 0; i < n; i++) { try { decl[i] = r.GetDataTypeName(i); } catch { decl[i] = "BLOB"; } }
                    onRows?.Invoke(names, decl, rows);
                    return rows.Count;
                }
            }
        }

        void RunSql(List<Tok> t, Frame f, TdsWriter w)
        {
            if (t.Count == 0) return;
            string k = t[0].Up;
            if (k == "WITH" && t.Count > 1 && t[1].IsOp("(")) k = "";   // a CTE: run as it is
            if (k == "USE") { Use(t.Count > 1 ? t[1].Text : "", w); Done(w, 0, 0, false); return; }
            if (Catalog.Admin(this, m_server, t, f, w)) { Done(w, 0, 0, false); return; }
            if (k == "SELECT" && IsAssignSelect(t)) { AssignSelect(t, f); return; }
            ushort curCmd = k == "INSERT" ? (ushort)0xC3 : k == "DELETE" ? (ushort)0xC4 : k == "UPDATE" || k == "MERGE" ? (ushort)0xC5 : (ushort)0xC1;
            bool select = false;
            int n = Query(t, f, (names, decl, rows) => { select = true; ExpressionNames(t, names); SendRows(w, names, decl, rows); });
            m_rowCount = n;
            if (select) Done(w, 0xC1, n, true);
            else Done(w, curCmd, n, curCmd != 0xC1 && !m_noCount);
        }

        /// <summary>SQL Server names a select-list expression without an alias "" (SQLite names it by its text).</summary>
        static void ExpressionNames(List<Tok> t, string[] names)
        {
            if (!t[0].Is("SELECT")) return;
            int i = 1; if (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
            if (i < t.Count && t[i].Is("TOP")) i += t[i + 1].IsOp("(") ? Translator.Match(t, i + 1) - i + 1 : 2;
            int depth = 0, end = t.Count;
            for (int j = i; j < t.Count; j++) { if (t[j].IsOp("(")) depth++; else if (t[j].IsOp(")")) depth--; else if (depth == 0 && (t[j].Is("FROM") || t[j].Is("INTO") || t[j].Is("WHERE") || t[j].Is("UNION") || t[j].Is("ORDER") || t[j].Is("GROUP"))) { end = j; break; } }
            var items = Parser.Split(t.GetRange(i, end - i));
            if (items.Count != names.Length || items.Any(x => x.Any(k => k.IsOp("*")) && x.Count <= 3 && x.Last().IsOp("*"))) return;
            for (int c = 0; c < items.Count; c++)
            {
                var it = items[c]; int n = it.Count;
                bool column = it.Count > 0 && it.Select((k, ix) => ix % 2 == 0 ? k.IsName : k.IsOp(".")).All(x => x);
                bool alias = n > 1 && it[n - 1].IsName && (it[n - 2].Is("AS") || it[n - 2].IsOp(")") || it[n - 2].IsName || it[n - 2].Kind == K.Str || it[n - 2].Kind == K.Num || it[n - 2].Kind == K.Var);
                if (n > 2 && it[1].IsOp("=") && it[0].IsName) { names[c] = it[0].Text; continue; }
                if (!column && !alias) names[c] = "";
            }
        }

        void Done(TdsWriter w, ushort curCmd, long count, bool withCount) => w.Done((ushort)(0x01 | (withCount ? 0x10 : 0)), curCmd, withCount ? count : 0);

        static bool IsAssignSelect(List<Tok> t)
        {
            int i = 1; if (i < t.Count && t[i].Is("TOP")) i += t[i + 1].IsOp("(") ? 4 : 2;
            return i + 1 < t.Count && t[i].Kind == K.Var && !t[i].Text.StartsWith("@@") && t[i + 1].Kind == K.Op && (t[i + 1].Text == "=" || t[i + 1].Text == "+=");
        }

        void AssignSelect(List<Tok> t, Frame f)
        {
            int i = 1; var head = new List<Tok> { t[0] };
            if (t[i].Is("TOP")) { int n = t[i + 1].IsOp("(") ? 4 : 2; head.AddRange(t.GetRange(i, n)); i += n; }
            int depth = 0, from = t.Count;
            for (int j = i; j < t.Count; j++) { if (t[j].IsOp("(")) depth++; else if (t[j].IsOp(")")) depth--; else if (depth == 0 && t[j].Is("FROM")) { from = j; break; } }
            var targets = new List<(string Var, string Op)>(); var q = new List<Tok>(head);
            foreach (var item in Parser.Split(t.GetRange(i, from - i)))
            {
                targets.Add((item[0].Text, item[1].Text));
                if (q.Count > head.Count) q.Add(new Tok(K.Op, ","));
                q.AddRange(item.Skip(2));
            }
            q.AddRange(t.Skip(from));
            int rows = Query(q, f, (names, decl, rs) =>
            {
                foreach (var row in rs)
                    for (int c = 0; c < targets.Count; c++)
                    {
                        if (!f.Vars.ContainsKey(targets[c].Var)) throw Undeclared(targets[c].Var);
                        Assign(f, targets[c].Var, targets[c].Op == "+=" ? Values.Add(f.Vars[targets[c].Var].Value, row[c]) : row[c]);
                    }
            });
            m_rowCount = rows;
        }

        /// <summary>Sends a result set, choosing each column's SQL Server type from its declared type, or from its values.</summary>
        internal static void SendRows(TdsWriter w, string[] names, string[] decl, List<object[]> rows)
        {
            var types = new TdsType[names.Length]; int scale = 0; bool longText = false, longBin = false;
            for (int c = 0; c < names.Length; c++)
            {
                var vals = rows.Select(r => r[c]).Where(v => v != null).ToList();
                types[c] = TypeOf(decl[c], vals);
                // Expression columns and columns with no declared type get a type inferred from
                // their values. For example, all integers within int range give int and any larger
                // one gives bigint, so the same query can report different types for different
                // data. SQL Server reports types fixed by the query itself.
                if (!vals.All(v => Fits(v, types[c]))) types[c] = vals.All(v => v is byte[]) ? TdsType.VarBinary : TdsType.NVarChar;
                if (types[c] == TdsType.Decimal) foreach (var v in vals) scale = Math.Max(scale, Values.Scale(Values.ToDecimal(v) / 1.0000000000m));
                if (types[c] == TdsType.NVarChar && vals.Any(v => (Values.ToText(v) ?? "").Length > 4000)) longText = true;
                if (types[c] == TdsType.VarBinary && vals.Any(v => Values.ToBytes(v).Length > 8000)) longBin = true;
            }
            // One decimal scale, capped at 10, is shared by every decimal column of the result
            // set. SQL Server gives each decimal column its own precision and scale.
            w.LongText = longText; w.LongBinary = longBin; w.DecimalScale = Math.Min(scale, 10);
            w.ColMetadata(names, types);
            foreach (var r in rows) w.Row(r, types);
        }

        static bool Fits(object v, TdsType t)
        {
            try
            {
                switch (t)
                {
                    case TdsType.Int: return Convert.ToInt64(v, CultureInfo.InvariantCulture) is long l && l >= int.MinValue && l <= int.MaxValue && !(v is double d && d != Math.Floor(d));
                    case TdsType.BigInt: case TdsType.SmallInt: case TdsType.TinyInt: Convert.ToInt64(v, CultureInfo.InvariantCulture); return !(v is string || v is byte[]);
                    case TdsType.Bit: Values.ToBool(v); return true;
                    case TdsType.Float: case TdsType.Real: Convert.ToDouble(v, CultureInfo.InvariantCulture); return !(v is byte[]);
                    case TdsType.Decimal: Values.ToDecimal(v); return !(v is byte[]);
                    case TdsType.DateTime: return !(v is byte[]) && Values.TryDate(v, out _) && !(v is long || v is double);
                    case TdsType.Guid: Values.ToGuid(v); return true;
                    default: return true;
                }
            }
            catch { return false; }
        }

        static TdsType TypeOf(string decl, List<object> vals)
        {
            string d = (decl ?? "").Trim();
            bool computed = d == "" || d == "INTEGER" || d == "REAL" || d == "TEXT" || d == "BLOB";
            if (!computed)
            {
                d = d.ToLowerInvariant();
                if (d.StartsWith("bigint")) return TdsType.BigInt;
                if (d.StartsWith("smallint")) return TdsType.SmallInt;
                if (d.StartsWith("tinyint")) return TdsType.TinyInt;
                if (d.StartsWith("int")) return TdsType.Int;
                if (d.StartsWith("bit")) return TdsType.Bit;
                if (d.StartsWith("float") || d.StartsWith("double")) return TdsType.Float;
                if (d.StartsWith("real")) return TdsType.Real;
                if (d.StartsWith("decimal") || d.StartsWith("numeric") || d.Contains("money")) return TdsType.Decimal;
                if (d.StartsWith("date") || d.StartsWith("smalldatetime")) return TdsType.DateTime;
                if (d.StartsWith("uniqueidentifier")) return TdsType.Guid;
                if (d.Contains("binary") || d.StartsWith("image") || d.StartsWith("timestamp") || d.StartsWith("rowversion")) return TdsType.VarBinary;
                return TdsType.NVarChar;
            }
            if (vals.Count == 0) return d == "TEXT" ? TdsType.NVarChar : d == "REAL" ? TdsType.Float : TdsType.Int;
            if (vals.All(v => v is long)) return vals.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? TdsType.Int : TdsType.BigInt;
            if (vals.All(v => v is long || v is double)) return TdsType.Float;
            if (vals.All(v => v is byte[])) return TdsType.VarBinary;
            if (vals.All(v => v is string s && Values.IsCanonDate(s))) return TdsType.DateTime;
            return TdsType.NVarChar;
        }

        // ------------------------------------------------------------ state read by Catalog / Translator
        internal int TranCount => m_tranCount;
        internal int Spid => m_spid;
        internal void SetDatabaseGone() { Conn?.Dispose(); Conn = null; Use("master", null); }
        internal void RunStatements(string sql) { foreach (var s in sql.Split(new[] { ";\n" }, StringSplitOptions.RemoveEmptyEntries)) Exec(s); }
        internal void ExecTranslated(string sql) => Exec(sql);
        internal object Scalar(string sql, params object[] args)
        {
            using (var c = Conn.CreateCommand())
            {
                c.CommandText = sql;
                for (int i = 0; i < args.Length; i++) c.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                var r = c.ExecuteScalar(); return r is DBNull ? null : r;
            }
        }
        internal List<object[]> Rows(string sql, params object[] args)
        {
            using (var c = Conn.CreateCommand())
            {
                c.CommandText = sql;
                for (int i = 0; i < args.Length; i++) c.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                var rows = new List<object[]>();
                using (var r = c.ExecuteReader()) while (r.Read()) { var row = new object[r.FieldCount]; r.GetValues(row); rows.Add(row.Select(v => v is DBNull ? null : v).ToArray()); }
                return rows;
            }
        }
        internal object EvalTokens(List<Tok> t, Frame f) => Eval(t, f);
    }
}
