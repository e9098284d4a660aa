// Stand-in SQL Server, part 4 (stub): translates one T-SQL statement's tokens into SQLite text.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServerStandIn
{
    class Translator
    {
        readonly TSqlEngine m_engine; readonly Server m_server; readonly Frame m_frame; readonly long m_rowCount;
        public readonly HashSet<string> Vars = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public readonly HashSet<string> SysViews = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public Translator(TSqlEngine engine, Server server, Frame frame, long rowCount) { m_engine = engine; m_server = server; m_frame = frame; m_rowCount = rowCount; }

        static readonly HashSet<string> NotOperand = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SELECT","FROM","WHERE","AND","OR","NOT","ON","SET","THEN","ELSE","WHEN","AS","IN","IS","LIKE","BETWEEN","VALUES","BY",
            "CASE","RETURN","IF","WHILE","PRINT","DISTINCT","TOP","ALL","UNION","HAVING","ORDER","GROUP","JOIN","INTO","EXISTS",
            "ESCAPE","LIMIT","INNER","LEFT","RIGHT","OUTER","CROSS","FULL","ASC","DESC","EXEC","EXECUTE","DEFAULT" };
        static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "NOLOCK", "READPAST", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "PAGLOCK", "TABLOCK", "TABLOCKX", "READUNCOMMITTED", "READCOMMITTED", "XLOCK", "NOWAIT", "SERIALIZABLE", "REPEATABLEREAD" };
        public static readonly HashSet<string> BareSys = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "sysdatabases", "sysobjects", "sysusers", "syslogins", "syscolumns" };

        static readonly HashSet<string> LiteralFunctions = new HashSet<string> { "DB_NAME", "DB_ID", "OBJECT_ID", "OBJECT_NAME", "SERVERPROPERTY", "CONNECTIONPROPERTY",
            "DATABASEPROPERTYEX", "IS_SRVROLEMEMBER", "IS_ROLEMEMBER", "IS_MEMBER", "HAS_DBACCESS", "HAS_PERMS_BY_NAME", "USER_NAME", "SUSER_NAME", "SUSER_SNAME",
            "ORIGINAL_LOGIN", "HOST_NAME", "APP_NAME", "IDENT_CURRENT" };
        static Tok W(string s) => new Tok(K.Word, s);
        static Tok O(string s) => new Tok(K.Op, s);
        static Tok Lit(object v) => v == null ? W("NULL") : v is string s ? new Tok(K.Str, s) : v is double d ? new Tok(K.Num, d.ToString("R", System.Globalization.CultureInfo.InvariantCulture)) : new Tok(K.Num, Convert.ToInt64(v).ToString());

        public static int Match(List<Tok> t, int open)
        {
            int depth = 0;
            for (int j = open; j < t.Count; j++) { if (t[j].IsOp("(")) depth++; else if (t[j].IsOp(")") && --depth == 0) return j; }
            throw new SqlError(102, "Incorrect syntax near '('.");
        }

        public string Translate(List<Tok> src) => Lexer.Emit(Tokens(src));

        public List<Tok> Tokens(List<Tok> src)
        {
            var t = new List<Tok>(src);
            Names(t);
            if (t.Count > 1 && t[0].Is("UPDATE")) FixUpdate(t);
            if (t.Count > 1 && t[0].Is("DELETE") && !t[1].Is("FROM")) t.Insert(1, W("FROM"));
            if (t.Count > 1 && t[0].Is("INSERT") && !t[1].Is("INTO")) t.Insert(1, W("INTO"));
            Functions(t);
            Top(t);
            Plus(t);
            foreach (var k in t) if (k.Kind == K.Var) Vars.Add(k.Text);
            return t;
        }

        // dbo., db..x, sys views, [brackets] stay quoted names
        void Names(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsName) continue;
                if (i > 0 && t[i - 1].IsOp(".")) continue;
                var parts = new List<Tok> { t[i] }; int j = i + 1;
                while (j + 1 < t.Count && t[j].IsOp("."))
                {
                    if (t[j + 1].IsOp(".")) { parts.Add(null); j++; }
                    else if (t[j + 1].IsName || t[j + 1].IsOp("*")) { parts.Add(t[j + 1]); j += 2; }
                    else break;
                }
                List<Tok> repl = null;
                string P(int n) => parts[n]?.Text ?? "";
                if (parts.Count == 1)
                {
                    if (BareSys.Contains(P(0)) && !(i + 1 < t.Count && t[i + 1].IsOp("("))) repl = Sys(P(0));
                }
                else if (parts.Count >= 3 && (P(1) == "" || P(1).Equals("dbo", StringComparison.OrdinalIgnoreCase)) && parts.Count == 3)
                    repl = BareSys.Contains(P(2)) ? Sys(P(2)) : new List<Tok> { parts[2] };
                else if (parts.Count >= 3 && (P(1).Equals("sys", StringComparison.OrdinalIgnoreCase) || P(1).Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)))
                    repl = Sys((P(1).Equals("sys", StringComparison.OrdinalIgnoreCase) ? "" : "information_schema_") + P(2));
                else if (P(0).Equals("sys", StringComparison.OrdinalIgnoreCase)) repl = Sys(P(1));
                else if (P(0).Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)) repl = Sys("information_schema_" + P(1));
                else if (P(0).Equals("dbo", StringComparison.OrdinalIgnoreCase)) { t.RemoveRange(i, 2); continue; }
                if (repl == null) continue;
                t.RemoveRange(i, j - i); t.InsertRange(i, repl); i += repl.Count - 1;
            }
        }

        List<Tok> Sys(string view)
        {
            view = view.ToLowerInvariant(); if (view.StartsWith("sys") && BareSys.Contains(view) == false && !view.StartsWith("information_schema_")) view = view.Substring(3);
            if (!Catalog.SysViewNames.Contains(view)) throw new SqlError(208, "Invalid object name 'sys." + view + "' (not kept by the SQL Server stand-in).");
            SysViews.Add(view);
            return new List<Tok> { W("temp"), O("."), new Tok(K.Quoted, "sys_" + view) };
        }

        static void FixUpdate(List<Tok> t)
        {
            int set = t.FindIndex(k => k.Is("SET")); if (set < 0) return;
            int depth = 0;
            for (int j = set + 1; j + 3 < t.Count; j++)
            {
                if (t[j].IsOp("(")) depth++; else if (t[j].IsOp(")")) depth--;
                if (depth == 0 && (t[j].Is("WHERE") || t[j].Is("FROM") || t[j].Is("OUTPUT"))) break;
                if (depth == 0 && (j == set + 1 || t[j - 1].IsOp(",")) && t[j].IsName && t[j + 1].IsOp(".") && t[j + 2].IsName && t[j + 3].IsOp("=")) t.RemoveRange(j, 2);
            }
        }

        void Functions(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                if (k.Kind == K.Var && k.Text.StartsWith("@@")) { t.RemoveAt(i); t.InsertRange(i, Global(k.Text.Substring(2))); continue; }
                // The COLLATE clause and its collation name are dropped, so the named collation
                // has no effect here, unlike SQL Server, which compares and sorts by it.
                if (k.Is("COLLATE") && i + 1 < t.Count) { t.RemoveRange(i, 2); i--; continue; }
                if (k.Is("CURRENT_TIMESTAMP")) { t[i] = W("getdate"); t.InsertRange(i + 1, new[] { O("("), O(")") }); continue; }
                // Table hints such as NOLOCK or UPDLOCK are removed with their parentheses and any
                // WITH before them, so they change nothing here, unlike SQL Server, which applies
                // their locking behaviour.
                if (k.IsOp("(") && i + 2 < t.Count && Hints.Contains(t[i + 1].Text) && (i > 0 && (t[i - 1].IsName || t[i - 1].Is("WITH"))))
                {
                    int m = Match(t, i); int from = i > 0 && t[i - 1].Is("WITH") ? i - 1 : i;
                    t.RemoveRange(from, m - from + 1); i = from - 1; continue;
                }
                if (k.Kind != K.Word || i + 1 >= t.Count || !t[i + 1].IsOp("(")) continue;
                string u = k.Up;
                switch (u)
                {
                    case "ISNULL": t[i] = W("IFNULL"); break;
                    case "LEN": t[i] = W("tsql_len"); break;
                    case "LEFT": t[i] = W("tsql_left"); break;
                    case "RIGHT": t[i] = W("tsql_right"); break;
                    case "SCOPE_IDENTITY": t[i] = W("last_insert_rowid"); break;
                    // NEWSEQUENTIALID is rewritten to newid, so the ids it gives here are not
                    // ensured to increase from one call to the next, as SQL Server's are.
                    case "NEWSEQUENTIALID": t[i] = W("newid"); break;
                    case "DATEADD": case "DATEDIFF": case "DATEPART": case "DATENAME":
                        if (t[i + 2].Kind == K.Word) t[i + 2] = new Tok(K.Str, t[i + 2].Text);
                        break;
                    case "CONVERT": case "TRY_CONVERT":
                    {
                        int m = Match(t, i + 1);
                        var args = Parser.Split(t.GetRange(i + 2, m - i - 2));
                        var r = new List<Tok> { W("tsql_convert"), O("("), new Tok(K.Str, Parser.TypeName(args[0])), O(",") };
                        r.AddRange(args[1]);
                        if (args.Count > 2) { r.Add(O(",")); r.AddRange(args[2]); }
                        r.Add(O(")"));
                        t.RemoveRange(i, m - i + 1); t.InsertRange(i, r);
                        break;
                    }
                    case "CAST": case "TRY_CAST":
                    {
                        int m = Match(t, i + 1), depth = 0, asAt = -1;
                        for (int j = i + 2; j < m; j++) { if (t[j].IsOp("(")) depth++; else if (t[j].IsOp(")")) depth--; else if (depth == 0 && t[j].Is("AS")) asAt = j; }
                        if (asAt < 0) throw new SqlError(102, "Incorrect syntax near 'CAST'.");
                        var r = new List<Tok> { W("tsql_convert"), O("("), new Tok(K.Str, Parser.TypeName(t.GetRange(asAt + 1, m - asAt - 1))), O(",") };
                        r.AddRange(t.GetRange(i + 2, asAt - i - 2)); r.Add(O(")"));
                        t.RemoveRange(i, m - i + 1); t.InsertRange(i, r);
                        break;
                    }
                    case "ERROR_MESSAGE": case "ERROR_NUMBER": case "ERROR_SEVERITY": case "ERROR_STATE": case "ERROR_LINE": case "ERROR_PROCEDURE":
                    {
                        // ERROR_STATE and ERROR_LINE always give 1 here, whereas SQL Server gives
                        // the caught error's own state and line.
                        var e = m_frame.LastError; object v = e == null ? null : u == "ERROR_MESSAGE" ? e.Message : u == "ERROR_NUMBER" ? (object)(long)e.Number : u == "ERROR_SEVERITY" ? (long)e.Class : u == "ERROR_PROCEDURE" ? m_frame.Proc : (object)1L;
                        int m = Match(t, i + 1); t.RemoveRange(i, m - i + 1); t.Insert(i, Lit(v));
                        break;
                    }
                    default:
                    {
                        if (!LiteralFunctions.Contains(u)) break;
                        int m = Match(t, i + 1);
                        var argToks = Parser.Split(t.GetRange(i + 2, m - i - 2));
                        var args = new List<object>(); bool literal = true;
                        foreach (var a in argToks)
                        {
                            if (a.Count == 0) continue;
                            if (a.Count == 1 && (a[0].Kind == K.Str || a[0].Kind == K.Num || a[0].IsName && !a[0].Is("NULL"))) args.Add(a[0].Kind == K.Num ? (object)double.Parse(a[0].Text, System.Globalization.CultureInfo.InvariantCulture) : a[0].Text);
                            else if (a.Count == 1 && a[0].Kind == K.Var && m_frame.Vars.TryGetValue(a[0].Text, out var v)) args.Add(v.Value);
                            else if (a.Count == 1 && a[0].Is("NULL")) args.Add(null);
                            else literal = false;
                        }
                        if (literal && Catalog.LiteralFunction(m_engine, m_server, u, args, out object value)) { t.RemoveRange(i, m - i + 1); t.Insert(i, Lit(value)); }
                        break;
                    }
                }
            }
            // USER, SYSTEM_USER, SESSION_USER, CURRENT_USER without parentheses
            for (int i = 0; i < t.Count; i++)
                if ((t[i].Is("SYSTEM_USER") || t[i].Is("SESSION_USER") || t[i].Is("CURRENT_USER")) && !(i + 1 < t.Count && t[i + 1].IsOp("(")))
                    t[i] = Lit(t[i].Is("SYSTEM_USER") ? m_engine.User : "dbo");
        }

        List<Tok> Global(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "ROWCOUNT": return new List<Tok> { Lit(m_rowCount) };
                case "IDENTITY": return new List<Tok> { W("last_insert_rowid"), O("("), O(")") };
                // @@ERROR always gives 0 here, unlike SQL Server, where it holds the error number
                // of the statement just run (0 only when that statement succeeded).
                case "ERROR": return new List<Tok> { Lit(0L) };
                case "TRANCOUNT": return new List<Tok> { Lit((long)m_engine.TranCount) };
                case "SPID": return new List<Tok> { Lit((long)m_engine.Spid) };
                // @@FETCH_STATUS is always -1 here, whereas SQL Server gives 0 after a FETCH that
                // returned a row.
                case "FETCH_STATUS": return new List<Tok> { Lit(-1L) };
                default:
                    if (Catalog.LiteralFunction(m_engine, m_server, "@@" + name.ToUpperInvariant(), new List<object>(), out object v)) return new List<Tok> { Lit(v) };
                    throw new SqlError(137, "Must declare the scalar variable \"@@" + name + "\".");
            }
        }

        // SELECT [DISTINCT] TOP n ... -> SELECT ... LIMIT n
        static void Top(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("TOP") || i == 0) continue;
                int sel = t[i - 1].Is("DISTINCT") || t[i - 1].Is("ALL") ? i - 2 : i - 1;
                if (sel < 0) continue;
                List<Tok> n; int after;
                if (t[i + 1].IsOp("(")) { int m = Match(t, i + 1); n = t.GetRange(i + 2, m - i - 2); after = m + 1; }
                else { n = new List<Tok> { t[i + 1] }; after = i + 2; }
                // PERCENT is dropped, so TOP 10 PERCENT becomes LIMIT 10 rows here, unlike SQL
                // Server, which returns that share of the rows. WITH TIES is dropped too, so rows
                // that tie with the last row on the ORDER BY values are not added.
                if (after < t.Count && t[after].Is("PERCENT")) after++;
                if (after + 1 < t.Count && t[after].Is("WITH") && t[after + 1].Is("TIES")) after += 2;
                t.RemoveRange(i, after - i);
                if (!t[sel].Is("SELECT")) continue;   // UPDATE/DELETE TOP: every row
                int depth = 0, end = t.Count;
                for (int j = sel + 1; j < t.Count; j++)
                {
                    if (t[j].IsOp("(")) depth++;
                    else if (t[j].IsOp(")")) { if (depth == 0) { end = j; break; } depth--; }
                    else if (depth == 0 && (t[j].Is("UNION") || t[j].Is("EXCEPT") || t[j].Is("INTERSECT") || t[j].IsOp(";"))) { end = j; break; }
                }
                var lim = new List<Tok> { W("LIMIT") }; lim.AddRange(n);
                t.InsertRange(end, lim);
            }
        }

        // T-SQL '+' (number add or string concatenation) -> tsql_add(a, b)
        static bool OperandEnd(Tok k) => k.Kind == K.Num || k.Kind == K.Str || k.Kind == K.Var || k.Kind == K.Quoted || k.IsOp(")") || (k.Kind == K.Word && !NotOperand.Contains(k.Text));

        static void Plus(List<Tok> t)
        {
            while (true)
            {
                int p = -1;
                for (int i = 1; i + 1 < t.Count; i++) if (t[i].IsOp("+") && OperandEnd(t[i - 1])) { p = i; break; }
                if (p < 0) return;
                int l = LeftStart(t, p), r = RightEnd(t, p);
                var repl = new List<Tok> { W("tsql_add"), O("(") };
                repl.AddRange(t.GetRange(l, p - l)); repl.Add(O(",")); repl.AddRange(t.GetRange(p + 1, r - p)); repl.Add(O(")"));
                t.RemoveRange(l, r - l + 1); t.InsertRange(l, repl);
            }
        }

        static int LeftStart(List<Tok> t, int plus)
        {
            int j = plus - 1;
            while (true)
            {
                j = PrimaryStart(t, j);
                if (j >= 2 && t[j - 1].Kind == K.Op && (t[j - 1].Text == "*" || t[j - 1].Text == "/" || t[j - 1].Text == "%" || t[j - 1].Text == "-" || t[j - 1].Text == "||") && OperandEnd(t[j - 2])) { j -= 2; continue; }
                if (j >= 1 && t[j - 1].IsOp("-") && (j == 1 || !OperandEnd(t[j - 2]))) return j - 1;
                return j;
            }
        }

        static int PrimaryStart(List<Tok> t, int j)
        {
            if (t[j].IsOp(")"))
            {
                int depth = 0;
                for (; j >= 0; j--) { if (t[j].IsOp(")")) depth++; else if (t[j].IsOp("(") && --depth == 0) break; }
                if (j > 0 && (t[j - 1].Kind == K.Word || t[j - 1].Kind == K.Quoted) && !NotOperand.Contains(t[j - 1].Text)) j--;
                return j;
            }
            if (t[j].Is("END"))
            {
                int depth = 0;
                for (; j >= 0; j--) { if (t[j].Is("END")) depth++; else if (t[j].Is("CASE") && --depth == 0) break; }
                return Math.Max(j, 0);
            }
            while (j >= 2 && t[j - 1].IsOp(".") && t[j - 2].IsName) j -= 2;
            return j;
        }

        static int RightEnd(List<Tok> t, int plus)
        {
            int j = plus + 1;
            if (t[j].IsOp("-") || t[j].IsOp("+")) j++;
            j = PrimaryEnd(t, j);
            while (j + 2 < t.Count && t[j + 1].Kind == K.Op && (t[j + 1].Text == "*" || t[j + 1].Text == "/" || t[j + 1].Text == "%")) j = PrimaryEnd(t, j + 2);
            return j;
        }

        static int PrimaryEnd(List<Tok> t, int j)
        {
            if (t[j].IsOp("(")) return Match(t, j);
            if (t[j].Is("CASE"))
            {
                int depth = 0;
                for (; j < t.Count; j++) { if (t[j].Is("CASE")) depth++; else if (t[j].Is("END") && --depth == 0) return j; }
                return t.Count - 1;
            }
            while (j + 2 < t.Count && t[j + 1].IsOp(".") && (t[j + 2].IsName || t[j + 2].IsOp("*"))) j += 2;
            if (j + 1 < t.Count && t[j + 1].IsOp("(") && t[j].Kind == K.Word) return Match(t, j + 1);
            return j;
        }
    }
}
