// Stand-in SQL Server, part 2 (stub): the T-SQL the program sends, run on SQLite. Lexer, statement parser
// (IF/ELSE, BEGIN..END, WHILE, DECLARE, SET, SELECT @v = ..., RETURN, EXEC with named/positional/OUTPUT
// arguments, TRY/CATCH, RAISERROR/THROW, PRINT, transactions), procedures and scalar functions stored as T-SQL text
// in each database (table __procs), the per-statement translation to SQLite (dbo./brackets/N'', TOP, ISNULL, CONVERT/CAST,
// string +, date functions, IDENTITY, SCOPE_IDENTITY, sys views, OBJECT_ID, SERVERPROPERTY, ...) and the
// administration statements, answered from the data folder's files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    enum K { Word, Quoted, Str, Num, Var, Op }

    class Tok
    {
        public K Kind; public string Text; public int Pos;
        public string Up => Kind == K.Word ? Text.ToUpperInvariant() : "";
        public bool Is(string word) => Kind == K.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsOp(string op) => Kind == K.Op && Text == op;
        public bool IsName => Kind == K.Word || Kind == K.Quoted;
        public Tok(K k, string t, int pos = 0) { Kind = k; Text = t; Pos = pos; }
        public override string ToString() => Text;
    }

    static class Lexer
    {
        public static List<Tok> Lex(string s)
        {
            var r = new List<Tok>(); int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (i + 1 < s.Length && s[i] == '/' && s[i + 1] == '*') { depth++; i += 2; }
                        else if (i + 1 < s.Length && s[i] == '*' && s[i + 1] == '/') { depth--; i += 2; }
                        else i++;
                    } while (depth > 0 && i < s.Length);
                    continue;
                }
                int start = i;
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    var sb = new StringBuilder(); i++;
                    while (true)
                    {
                        if (i >= s.Length) throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
                        if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(K.Str, sb.ToString(), start)); continue;
                }
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"'; var sb = new StringBuilder(); i++;
                    while (i < s.Length) { if (s[i] == close) { if (i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i += 2; continue; } break; } sb.Append(s[i++]); }
                    i++; r.Add(new Tok(K.Quoted, sb.ToString(), start)); continue;
                }
                if (c == '0' && i + 1 < s.Length && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    i += 2; while (i < s.Length && Uri.IsHexDigit(s[i])) i++;
                    r.Add(new Tok(K.Num, s.Substring(start, i - start), start)); continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < s.Length && (s[i] == 'e' || s[i] == 'E') && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+')) { i += 2; while (i < s.Length && char.IsDigit(s[i])) i++; }
                    r.Add(new Tok(K.Num, s.Substring(start, i - start), start)); continue;
                }
                if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    i++; while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    string w = s.Substring(start, i - start);
                    r.Add(new Tok(c == '@' ? K.Var : K.Word, w, start)); continue;
                }
                string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "+=" || two == "-=" || two == "||" || two == "!<" || two == "!>")
                { r.Add(new Tok(K.Op, two == "!=" ? "<>" : two, start)); i += 2; continue; }
                r.Add(new Tok(K.Op, c.ToString(), start)); i++;
            }
            return r;
        }

        public static string Emit(IList<Tok> t)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                if (i > 0 && !k.IsOp(".") && !t[i - 1].IsOp(".")) sb.Append(' ');
                switch (k.Kind)
                {
                    case K.Quoted: sb.Append('"').Append(k.Text.Replace("\"", "\"\"")).Append('"'); break;
                    case K.Str: sb.Append('\'').Append(k.Text.Replace("'", "''")).Append('\''); break;
                    case K.Num: sb.Append(k.Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? "X'" + k.Text.Substring(2) + (k.Text.Length % 2 == 1 ? "0" : "") + "'" : k.Text); break;
                    default: sb.Append(k.Text); break;
                }
            }
            return sb.ToString();
        }
    }

    // ---------------------------------------------------------------- statements
    abstract class Stmt { }
    class SqlStmt : Stmt { public List<Tok> T; public int SrcEnd; }
    class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }
    class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
    class WhileStmt : Stmt { public List<Tok> Cond; public Stmt Body; }
    class DeclareStmt : Stmt { public List<(string Name, string Type, List<Tok> Init)> Vars = new List<(string, string, List<Tok>)>(); }
    class SetStmt : Stmt { public string Var, Op; public List<Tok> Expr; public List<Tok> Option; }
    class ReturnStmt : Stmt { public List<Tok> Expr; }
    class ExecStmt : Stmt { public string RetVar, Proc; public List<Tok> Dynamic; public List<(string Name, List<Tok> Value, bool Output)> Args = new List<(string, List<Tok>, bool)>(); }
    class TryStmt : Stmt { public BlockStmt Try, Catch; }
    class TranStmt : Stmt { public string Kind; }
    class SimpleStmt : Stmt { public string Kind; public List<Tok> Args; }   // BREAK CONTINUE PRINT RAISERROR THROW GO

    class ProcDef { public string Name, ReturnType; public List<(string Name, string Type, List<Tok> Default, bool Output)> Params = new List<(string, string, List<Tok>, bool)>(); public List<Stmt> Body; }

    static class Parser
    {
        static readonly HashSet<string> Starts = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SELECT","INSERT","UPDATE","DELETE","DECLARE","SET","IF","ELSE","BEGIN","END","WHILE","RETURN","EXEC","EXECUTE",
            "PRINT","USE","CREATE","DROP","ALTER","TRUNCATE","BACKUP","RESTORE","RAISERROR","THROW","COMMIT","ROLLBACK","GO",
            "BREAK","CONTINUE","DBCC","GRANT","DENY","REVOKE","CHECKPOINT","KILL","MERGE","WITH" };

        public static List<Stmt> ParseBatch(List<Tok> t)
        {
            int i = 0; var r = new List<Stmt>();
            while (i < t.Count) { var s = Parse(t, ref i); if (s != null) r.Add(s); }
            return r;
        }

        /// <summary>Where the statement starting at <paramref name="i"/> ends (exclusive).</summary>
        static int End(List<Tok> t, int i, bool expr)
        {
            string kind = expr ? "" : t[i].Up; int depth = 0, cases = 0; bool sawSet = false, sawBody = false;
            for (int j = expr ? i : i + 1; j < t.Count; j++)
            {
                var k = t[j];
                if (k.IsOp("(")) depth++;
                else if (k.IsOp(")")) { if (depth == 0) return j; depth--; }
                else if (k.IsOp(";") && depth == 0) return j;
                else if (k.Is("CASE")) cases++;
                else if (k.Is("END") && cases > 0) cases--;
                else if (depth == 0 && cases == 0 && k.Kind == K.Word && Starts.Contains(k.Text))
                {
                    string u = k.Up, prev = j > 0 ? t[j - 1].Up : "";
                    if (u == "WITH" && !(j == i && expr)) continue;
                    if (prev == "ON" && (u == "DELETE" || u == "UPDATE")) continue;
                    if (prev == "WITH" && u == "ROLLBACK") continue;
                    if (u == "IF" && (prev == "TABLE" || prev == "PROCEDURE" || prev == "PROC" || prev == "VIEW" || prev == "INDEX" || prev == "DATABASE" || prev == "FUNCTION" || prev == "TRIGGER" || prev == "EXISTS")) continue;
                    if (u == "SELECT" && (prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT")) continue;
                    if (kind == "INSERT" && !sawBody && (u == "SELECT" || u == "EXEC" || u == "EXECUTE")) { sawBody = true; continue; }
                    if (kind == "UPDATE" && u == "SET" && !sawSet) { sawSet = true; continue; }
                    if (kind == "ALTER" && (u == "DROP" || u == "SET" || u == "ALTER")) continue;
                    if ((kind == "GRANT" || kind == "DENY" || kind == "REVOKE") && (u == "EXECUTE" || u == "EXEC" || u == "SELECT" || u == "INSERT" || u == "UPDATE" || u == "DELETE" || u == "ALTER" || u == "CREATE")) continue;
                    if (kind == "CREATE" && (u == "SELECT" || u == "WITH")) continue;
                    return j;
                }
                else if (kind == "INSERT" && k.Is("VALUES")) sawBody = true;
            }
            return t.Count;
        }

        static List<Tok> Slice(List<Tok> t, int a, int b) => t.GetRange(a, Math.Max(0, b - a));

        public static Stmt Parse(List<Tok> t, ref int i)
        {
            var k = t[i];
            if (k.IsOp(";")) { i++; return null; }
            switch (k.Up)
            {
                case "GO": i++; return null;
                case "BEGIN":
                    if (i + 1 < t.Count && (t[i + 1].Is("TRAN") || t[i + 1].Is("TRANSACTION") || t[i + 1].Is("DISTRIBUTED")))
                    { i = End(t, i, false); return new TranStmt { Kind = "BEGIN" }; }
                    if (i + 1 < t.Count && t[i + 1].Is("TRY"))
                    {
                        i += 2; var ts = new TryStmt { Try = Block(t, ref i, "TRY") };
                        if (i < t.Count && t[i].Is("BEGIN") && i + 1 < t.Count && t[i + 1].Is("CATCH")) { i += 2; ts.Catch = Block(t, ref i, "CATCH"); }
                        else ts.Catch = new BlockStmt();
                        return ts;
                    }
                    i++; return Block(t, ref i, null);
                case "IF":
                {
                    int e = End(t, i + 1, true);
                    var s = new IfStmt { Cond = Slice(t, i + 1, e) }; i = e;
                    s.Then = ParseNonEmpty(t, ref i);
                    while (i < t.Count && t[i].IsOp(";")) i++;
                    if (i < t.Count && t[i].Is("ELSE")) { i++; s.Else = ParseNonEmpty(t, ref i); }
                    return s;
                }
                case "WHILE":
                {
                    int e = End(t, i + 1, true);
                    var s = new WhileStmt { Cond = Slice(t, i + 1, e) }; i = e;
                    s.Body = ParseNonEmpty(t, ref i); return s;
                }
                case "DECLARE":
                {
                    int e = End(t, i, false); var s = new DeclareStmt();
                    foreach (var part in Split(Slice(t, i + 1, e)))
                    {
                        if (part.Count == 0 || part[0].Kind != K.Var) throw Syntax(part.Count > 0 ? part[0] : k);
                        int eq = part.FindIndex(x => x.IsOp("="));
                        var typeToks = Slice(part, 1, eq < 0 ? part.Count : eq).Where(x => !x.Is("AS")).ToList();
                        s.Vars.Add((part[0].Text, TypeName(typeToks), eq < 0 ? null : Slice(part, eq + 1, part.Count)));
                    }
                    i = e; return s;
                }
                case "SET":
                {
                    int e = End(t, i, false); var s = new SetStmt();
                    if (i + 1 < e && t[i + 1].Kind == K.Var && i + 2 < e && t[i + 2].Kind == K.Op)
                    { s.Var = t[i + 1].Text; s.Op = t[i + 2].Text; s.Expr = Slice(t, i + 3, e); }
                    else s.Option = Slice(t, i + 1, e);
                    i = e; return s;
                }
                case "RETURN":
                {
                    int e = (i + 1 < t.Count && !t[i + 1].IsOp(";") && !(t[i + 1].Kind == K.Word && Starts.Contains(t[i + 1].Text))) ? End(t, i + 1, true) : i + 1;
                    var s = new ReturnStmt { Expr = e > i + 1 ? Slice(t, i + 1, e) : null }; i = e; return s;
                }
                case "EXEC": case "EXECUTE":
                {
                    int e = End(t, i, false); var s = new ExecStmt(); int j = i + 1;
                    if (j < e && t[j].IsOp("(")) { s.Dynamic = Slice(t, j + 1, e - 1); i = e; return s; }
                    if (j + 1 < e && t[j].Kind == K.Var && t[j + 1].IsOp("=")) { s.RetVar = t[j].Text; j += 2; }
                    int n = j; while (n + 1 < e && t[n + 1].IsOp(".")) n += 2; while (n + 1 < e && t[n].IsOp(".") ) n++;
                    s.Proc = t[n].Text; j = n + 1;
                    if (s.Proc.StartsWith("@")) { s.Dynamic = new List<Tok> { t[n] }; i = e; return s; }
                    foreach (var part in Split(Slice(t, j, e)))
                    {
                        if (part.Count == 0) continue;
                        bool output = part.Count > 1 && (part[part.Count - 1].Is("OUTPUT") || part[part.Count - 1].Is("OUT"));
                        var p = output ? Slice(part, 0, part.Count - 1) : part;
                        if (p.Count > 2 && p[0].Kind == K.Var && p[1].IsOp("=")) s.Args.Add((p[0].Text, Slice(p, 2, p.Count), output));
                        else s.Args.Add((null, p, output));
                    }
                    i = e; return s;
                }
                case "COMMIT": case "ROLLBACK":
                { int e = End(t, i, false); var s = new TranStmt { Kind = k.Up }; i = e; return s; }
                // SAVE TRAN is dropped without recording a savepoint, unlike SQL Server, where
                // SAVE TRANSACTION name marks a point that ROLLBACK TRANSACTION name later returns
                // to while the outer transaction stays open.
                case "SAVE": { i = End(t, i, false); return null; }
                case "BREAK": case "CONTINUE": case "PRINT": case "RAISERROR": case "THROW":
                {
                    int e = k.Is("BREAK") || k.Is("CONTINUE") ? i + 1 : End(t, i, false);
                    var s = new SimpleStmt { Kind = k.Up, Args = Slice(t, i + 1, e) }; i = e; return s;
                }
                case "END": case "ELSE": throw Syntax(k);
                case "CREATE": case "ALTER":
                {
                    int j = i + 1; if (t.Count > j + 1 && t[j].Is("OR") && t[j + 1].Is("ALTER")) j += 2;
                    if (j < t.Count && (t[j].Is("PROCEDURE") || t[j].Is("PROC") || t[j].Is("VIEW") || t[j].Is("FUNCTION") || t[j].Is("TRIGGER")))
                    { var s = new SqlStmt { T = Slice(t, i, t.Count) }; i = t.Count; return s; }
                    goto default;
                }
                default:
                { int e = End(t, i, false); var s = new SqlStmt { T = Slice(t, i, e) }; i = e; return s; }
            }
        }

        static Stmt ParseNonEmpty(List<Tok> t, ref int i)
        {
            while (i < t.Count && t[i].IsOp(";")) i++;
            if (i >= t.Count) throw new SqlError(102, "Incorrect syntax near the end of the batch.");
            return Parse(t, ref i);
        }

        static BlockStmt Block(List<Tok> t, ref int i, string kind)
        {
            var b = new BlockStmt();
            while (true)
            {
                if (i >= t.Count) throw new SqlError(102, "Incorrect syntax near the end of the batch: END expected.");
                if (t[i].Is("END")) { i++; if (kind != null && i < t.Count && t[i].Is(kind)) i++; return b; }
                var s = Parse(t, ref i); if (s != null) b.Body.Add(s);
            }
        }

        public static List<List<Tok>> Split(List<Tok> t)
        {
            var r = new List<List<Tok>>(); var cur = new List<Tok>(); int depth = 0;
            foreach (var k in t)
            {
                if (k.IsOp("(")) depth++; else if (k.IsOp(")")) depth--;
                if (k.IsOp(",") && depth == 0) { r.Add(cur); cur = new List<Tok>(); } else cur.Add(k);
            }
            if (cur.Count > 0 || r.Count > 0) r.Add(cur);
            return r;
        }

        public static string TypeName(List<Tok> t) => string.Join("", t.Select(x => x.Text)).ToLowerInvariant();
        public static SqlError Syntax(Tok k) => new SqlError(102, "Incorrect syntax near '" + k.Text + "'.");

        /// <summary>CREATE FUNCTION name (params) RETURNS type AS BEGIN ... END: a procedure with a return type.</summary>
        public static ProcDef ParseFunc(List<Tok> t)
        {
            int r = t.FindIndex(x => x.Is("RETURNS")), asAt = t.FindIndex(r, x => x.Is("AS") || x.Is("WITH"));
            if (r < 0 || asAt < 0) throw new SqlError(156, "Incorrect syntax near the keyword 'FUNCTION'.");
            var p = ParseProc(Slice(t, 0, r).Concat(Slice(t, asAt, t.Count)).ToList());
            p.ReturnType = TypeName(Slice(t, r + 1, asAt));
            return p;
        }

        public static bool IsFunction(List<Tok> t) => t.Count > 3 && (t[1].Is("FUNCTION") || (t[1].Is("OR") && t[3].Is("FUNCTION")));

        public static ProcDef ParseProc(List<Tok> t)
        {
            int i = 1; if (t[i].Is("OR")) i += 2;
            i++;   // PROCEDURE
            var p = new ProcDef(); int n = i; while (n + 1 < t.Count && t[n + 1].IsOp(".")) n += 2;
            p.Name = t[n].Text; i = n + 1;
            if (i < t.Count && t[i].IsOp(";")) i += 2;   // ;1 numbered procedures
            int asAt = i; int depth = 0;
            while (asAt < t.Count && !(depth == 0 && t[asAt].Is("AS"))) { if (t[asAt].IsOp("(")) depth++; if (t[asAt].IsOp(")")) depth--; asAt++; }
            if (asAt >= t.Count) throw new SqlError(156, "Incorrect syntax near the keyword 'AS' (missing) in procedure " + p.Name + ".");
            var head = Slice(t, i, asAt);
            int w = head.FindIndex(x => x.Is("WITH")); if (w >= 0) head = Slice(head, 0, w);
            if (head.Count > 0 && head[0].IsOp("(") && head[head.Count - 1].IsOp(")")) head = Slice(head, 1, head.Count - 1);
            foreach (var part in Split(head))
            {
                if (part.Count == 0) continue;
                bool output = part.Any(x => x.Is("OUTPUT") || x.Is("OUT"));
                var q = part.Where(x => !x.Is("OUTPUT") && !x.Is("OUT") && !x.Is("READONLY") && !x.Is("AS")).ToList();
                int eq = q.FindIndex(x => x.IsOp("="));
                p.Params.Add((q[0].Text, TypeName(Slice(q, 1, eq < 0 ? q.Count : eq)), eq < 0 ? null : Slice(q, eq + 1, q.Count), output));
            }
            p.Body = ParseBatch(Slice(t, asAt + 1, t.Count));
            return p;
        }
    }

    // ---------------------------------------------------------------- values
    static class Values
    {
        public const string DateFmt = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly Regex CanonDate = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public static bool IsCanonDate(string s) => s != null && s.Length == 23 && CanonDate.IsMatch(s);

        public static object Bind(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case bool b: return b ? 1L : 0L;
                case DateTime d: return d.ToString(DateFmt, Inv);
                case Guid g: return g.ToString().ToUpperInvariant();
                // Decimal values are bound as double in this stub, so they lose the exact base-10
                // digits SQL Server keeps for decimal, numeric and money. For example, 0.1 plus
                // 0.2 may no longer be exactly 0.3.
                case decimal m: return (double)m;
                case int n: return (long)n;
                case short n: return (long)n;
                case byte n: return (long)n;
                case float f: return (double)f;
                default: return v;
            }
        }

        public static bool TryDate(object v, out DateTime d)
        {
            d = default;
            if (v is DateTime dt) { d = dt; return true; }
            if (v is long || v is double) { d = new DateTime(1900, 1, 1).AddDays(System.Convert.ToDouble(v)); return true; }
            if (!(v is string s)) return false;
            s = s.Trim();
            if (DateTime.TryParseExact(s, new[] { DateFmt, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyyMMdd HH:mm:ss" }, Inv, DateTimeStyles.None, out d)) return true;
            return DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d) || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d);
        }
        public static DateTime ToDate(object v)
        {
            if (TryDate(v, out DateTime d)) return d;
            throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
        }
        public static bool ToBool(object v)
        {
            switch (v)
            {
                case bool b: return b;
                case long l: return l != 0;
                case double d: return d != 0;
                case string s:
                    s = s.Trim();
                    if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
                    if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return false;
                    if (double.TryParse(s, NumberStyles.Float, Inv, out double x)) return x != 0;
                    break;
            }
            throw new SqlError(245, "Conversion failed when converting the value '" + v + "' to data type bit.");
        }
        public static decimal ToDecimal(object v) => v is string s ? decimal.Parse(s.Trim(), NumberStyles.Float, Inv) : System.Convert.ToDecimal(v, Inv);
        public static Guid ToGuid(object v) => v is Guid g ? g : v is byte[] b && b.Length == 16 ? new Guid(b) : Guid.Parse(v.ToString().Trim());
        public static int Scale(decimal d) => (decimal.GetBits(d)[3] >> 16) & 0xFF;
        public static string ToText(object v)
        {
            switch (v)
            {
                case null: return null;
                case string s: return s;
                case double d: return d.ToString("R", Inv);
                case DateTime dt: return dt.ToString(DateFmt, Inv);
                case byte[] b: return Encoding.UTF8.GetString(b);
                case bool b: return b ? "1" : "0";
                case IFormattable f: return f.ToString(null, Inv);
                default: return v.ToString();
            }
        }
        public static byte[] ToBytes(object v) => v is byte[] b ? b : v is Guid g ? g.ToByteArray() : Encoding.GetEncoding(1252).GetBytes(ToText(v));

        static string BaseType(string type) { int p = type.IndexOf('('); return (p < 0 ? type : type.Substring(0, p)).Trim().ToLowerInvariant(); }
        static int? TypeLength(string type)
        {
            var m = Regex.Match(type, @"\((\d+)\)"); return m.Success ? int.Parse(m.Groups[1].Value) : (int?)null;
        }

        /// <summary>T-SQL CONVERT/CAST and the typing of variables: the result as a value SQLite keeps.</summary>
        public static object Convert(object v, string type, int style = -1)
        {
            if (v == null || v is DBNull) return null;
            string bt = BaseType(type);
            switch (bt)
            {
                // The integer types are not range-checked here: CAST(3000000000 AS int) or
                // CAST(300 AS tinyint) returns the value unchanged as a long. SQL Server raises an
                // arithmetic overflow error for both.
                case "int": case "bigint": case "smallint": case "tinyint": case "integer":
                    if (v is bool b) return b ? 1L : 0L;
                    if (v is long) return v;
                    if (v is double d) return (long)Math.Truncate(d);
                    if (v is decimal m) return (long)Math.Truncate(m);
                    { string s = ToText(v).Trim(); if (long.TryParse(s, NumberStyles.Integer, Inv, out long l)) return l;
                      if (s.Length == 0) return 0L;
                      throw new SqlError(245, "Conversion failed when converting the varchar value '" + s + "' to data type " + bt + "."); }
                case "bit": return ToBool(v) ? 1L : 0L;
                // Every exact and approximate numeric type becomes a double, and any precision or
                // scale in the type is ignored. For example, CAST(1.005 AS decimal(10,2)) stays
                // 1.005 here, while SQL Server rounds it to 1.01. Real is kept at double precision
                // rather than SQL Server's single precision.
                case "float": case "real": case "decimal": case "numeric": case "money": case "smallmoney":
                    if (v is bool bb) return bb ? 1.0 : 0.0;
                    if (v is long || v is double || v is decimal) return System.Convert.ToDouble(v, Inv);
                    { string s = ToText(v).Trim(); if (double.TryParse(s, NumberStyles.Float, Inv, out double x)) return x;
                      throw new SqlError(8114, "Error converting data type varchar to " + bt + "."); }
                // All four types become the same millisecond text. SQL Server rounds datetime to
                // steps of 1/300 second and smalldatetime to the minute. It keeps datetime2 digits
                // below a millisecond and the time-zone offset of datetimeoffset. This stub does
                // none of these.
                case "datetime": case "smalldatetime": case "datetime2": case "datetimeoffset":
                    return ToDate(v).ToString(DateFmt, Inv);
                // The result keeps a 00:00:00.000 time part in the canonical text. A SQL Server
                // date value has no time part and converts to text as yyyy-mm-dd.
                case "date": return ToDate(v).Date.ToString(DateFmt, Inv);
                case "uniqueidentifier":
                    if (Guid.TryParse(ToText(v).Trim(), out Guid g)) return g.ToString().ToUpperInvariant();
                    if (v is byte[] gb && gb.Length == 16) return new Guid(gb).ToString().ToUpperInvariant();
                    throw new SqlError(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion":
                    return ToBytes(v);
                default:   // character types, xml, sql_variant
                {
                    // A double becomes text with round-trip digits through ToText, e.g.
                    // 0.3333333333333333 for a float of one third. SQL Server's default CAST of
                    // float to varchar gives at most six significant digits, 0.333333. For style
                    // 126, the canonical date text passes through with a space, whereas SQL Server
                    // puts a T between the date and the time.
                    string s;
                    if (v is byte[] raw) s = bt.StartsWith("n") ? Encoding.Unicode.GetString(raw) : Encoding.GetEncoding(1252).GetString(raw);
                    else if (v is string str && IsCanonDate(str) && style != 121 && style != 126) s = DateStyle(ToDate(str), style);
                    else s = ToText(v);
                    int? len = TypeLength(type);
                    if (len.HasValue && s.Length > len.Value) s = s.Substring(0, len.Value);
                    else if (!len.HasValue && !type.Contains("(") && (bt == "varchar" || bt == "nvarchar" || bt == "char" || bt == "nchar") && s.Length > 30) s = s.Substring(0, 30);
                    return s;
                }
            }
        }

        static string DateStyle(DateTime d, int style)
        {
            // Any style not listed here falls through to the style 0 layout, including style 23
            // and styles SQL Server does not know. SQL Server gives yyyy-mm-dd for style 23 and
            // raises an error for an undefined style.
            switch (style)
            {
                case 101: return d.ToString("MM/dd/yyyy", Inv);
                case 103: return d.ToString("dd/MM/yyyy", Inv);
                case 102: return d.ToString("yyyy.MM.dd", Inv);
                case 104: return d.ToString("dd.MM.yyyy", Inv);
                case 108: return d.ToString("HH:mm:ss", Inv);
                case 111: return d.ToString("yyyy/MM/dd", Inv);
                case 112: return d.ToString("yyyyMMdd", Inv);
                case 120: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                case 20: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                default:   // style 0/100: mon dd yyyy hh:miAM
                    return d.ToString("MMM", Inv) + " " + d.Day.ToString().PadLeft(2) + " " + d.ToString("yyyy", Inv) + " " +
                           (d.Hour % 12 == 0 ? 12 : d.Hour % 12).ToString().PadLeft(2) + ":" + d.ToString("mm", Inv) + (d.Hour < 12 ? "AM" : "PM");
            }
        }

        /// <summary>The collation every character column gets: case-insensitive, trailing blanks ignored,
        /// a braced GUID equal to the bare one (the server's CI_AS collation and uniqueidentifier conversion).</summary>
        public static int CompareText(string a, string b) => string.Compare(TrimKey(a), TrimKey(b), StringComparison.OrdinalIgnoreCase);
        static string TrimKey(string s)
        {
            s = s.TrimEnd(' ');
            return s.Length == 38 && s[0] == '{' && s[37] == '}' ? s.Substring(1, 36) : s;
        }
        public static int CompareDate(string a, string b) =>
            TryDate(a, out DateTime x) && TryDate(b, out DateTime y) ? x.CompareTo(y) : string.CompareOrdinal(a, b);

        public static long DatePartDiff(string part, DateTime a, DateTime b)
        {
            switch (part.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return b.Year - a.Year;
                case "quarter": case "qq": case "q": return (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3;
                case "month": case "mm": case "m": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "week": case "wk": case "ww": return ((b.Date - a.Date).Days + (int)a.DayOfWeek - (int)b.DayOfWeek) / 7;
                case "day": case "dd": case "d": case "dayofyear": case "dy": case "y": return (b.Date - a.Date).Days;
                case "hour": case "hh": return (long)(new DateTime(b.Year, b.Month, b.Day, b.Hour, 0, 0) - new DateTime(a.Year, a.Month, a.Day, a.Hour, 0, 0)).TotalHours;
                case "minute": case "mi": case "n": return (long)(b.AddSeconds(-b.Second).AddMilliseconds(-b.Millisecond) - a.AddSeconds(-a.Second).AddMilliseconds(-a.Millisecond)).TotalMinutes;
                case "second": case "ss": case "s": return (long)(b.AddMilliseconds(-b.Millisecond) - a.AddMilliseconds(-a.Millisecond)).TotalSeconds;
                default: return (long)(b - a).TotalMilliseconds;
            }
        }
        public static DateTime DateAdd(string part, long n, DateTime d)
        {
            switch (part.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return d.AddYears((int)n);
                case "quarter": case "qq": case "q": return d.AddMonths((int)n * 3);
                case "month": case "mm": case "m": return d.AddMonths((int)n);
                case "week": case "wk": case "ww": return d.AddDays(7 * n);
                case "hour": case "hh": return d.AddHours(n);
                case "minute": case "mi": case "n": return d.AddMinutes(n);
                case "second": case "ss": case "s": return d.AddSeconds(n);
                case "millisecond": case "ms": return d.AddMilliseconds(n);
                default: return d.AddDays(n);
            }
        }
        public static long DatePart(string part, DateTime d)
        {
            switch (part.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return d.Year;
                case "quarter": case "qq": case "q": return (d.Month - 1) / 3 + 1;
                case "month": case "mm": case "m": return d.Month;
                case "dayofyear": case "dy": case "y": return d.DayOfYear;
                case "weekday": case "dw": return (int)d.DayOfWeek + 1;
                case "week": case "wk": case "ww": return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                case "hour": case "hh": return d.Hour;
                case "minute": case "mi": case "n": return d.Minute;
                case "second": case "ss": case "s": return d.Second;
                case "millisecond": case "ms": return d.Millisecond;
                default: return d.Day;
            }
        }

        /// <summary>T-SQL '+': numbers add, strings concatenate, a date plus a number adds days.</summary>
        public static object Add(object a, object b)
        {
            if (a == null || b == null) return null;
            bool an = a is long || a is double, bn = b is long || b is double;
            if (an && bn) return a is long x && b is long y ? (object)(x + y) : System.Convert.ToDouble(a) + System.Convert.ToDouble(b);
            if (a is string sa && IsCanonDate(sa) && bn) return ToDate(sa).AddDays(System.Convert.ToDouble(b)).ToString(DateFmt, Inv);
            if (an && b is string sb2 && double.TryParse(sb2, NumberStyles.Float, Inv, out double db)) return a is long la && long.TryParse(sb2, out long lb) ? (object)(la + lb) : System.Convert.ToDouble(a) + db;
            if (bn && a is string sa2 && double.TryParse(sa2, NumberStyles.Float, Inv, out double da)) return b is long lb2 && long.TryParse(sa2, out long la2) ? (object)(la2 + lb2) : da + System.Convert.ToDouble(b);
            if (an || bn) throw new SqlError(245, "Conversion failed when converting the varchar value '" + ToText(an ? b : a) + "' to data type int.");
            if (a is byte[] ba && b is byte[] bb) return ba.Concat(bb).ToArray();
            return ToText(a) + ToText(b);
        }

        public static object Norm(string kind, object v)
        {
            if (v == null || !(v is string s)) return kind == "bit" && (v is long || v is double) ? (object)(System.Convert.ToDouble(v) != 0 ? 1L : 0L) : v;
            try
            {
                if (kind == "bit") return ToBool(s) ? 1L : 0L;
                if (kind == "date") return TryDate(s, out DateTime d) ? d.ToString(DateFmt, Inv) : s;
                if (kind == "guid") return Guid.TryParse(s.Trim(), out Guid g) ? g.ToString().ToUpperInvariant() : s;
            }
            catch (SqlError) { }
            return s;
        }
    }
}
