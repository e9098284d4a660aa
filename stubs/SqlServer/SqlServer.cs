// Stand-in for Microsoft SQL Server (stub, not the real server): a small TDS 7.4 server on 127.0.0.1 that the
// program's own System.Data.SqlClient (Mono's) talks to. Each database is one SQLite file <data>/<name>.sqlite,
// run through Microsoft.Data.Sqlite; TSql.cs translates the T-SQL the program sends (batches, sp_executesql,
// stored procedures kept in the database as T-SQL text) and answers the administration statements
// (CREATE/DROP DATABASE, USE, BACKUP/RESTORE as file copies, sys views, SERVERPROPERTY, sp_spaceused, ...).
//
// Start:  mono stubs/SqlServer/bin/Debug/SqlServer.exe --port 1433 --data /tmp/sqldata [--user sa --password x]
//         (--port 0 takes a free port; the port is printed. With no --password any password is taken for the
//         login; logins made by CREATE LOGIN / sp_addlogin keep theirs.) In a test: new Server(dir).Start(0).
//
// SQLite on Mono (Linux x64 or arm64), the recipe that works (the OleDb stand-in needs the same):
//   - packages Microsoft.Data.Sqlite.Core 8.0.8 + SQLitePCLRaw.provider.dynamic_cdecl + SQLitePCLRaw.lib.e_sqlite3
//     (2.1.6), NOT the bundle: its loader P/Invokes "dl", which Mono cannot find on current Debian (no libdl.so),
//     and it takes Mono on arm64 for another architecture.
//   - copy runtimes/linux-<arch>/native/libe_sqlite3.so beside the assembly (SqlServer.csproj does it for the
//     build machine's arch, as a None item with CopyToOutputDirectory, so projects referencing it get it too).
//   - before the first connection, load that file by full path with dlopen from libdl.so.2 and hand it to
//     SQLite3Provider_dynamic_cdecl (SqliteNative.cs). A plain DllImport("e_sqlite3") is not enough: test
//     runners shadow-copy assemblies away from the .so.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public class Server
    {
        public readonly string DataDir;
        public int Port { get; private set; }
        internal readonly string AdminUser, AdminPassword;
        TcpListener m_listener;
        int m_spid = 50;
        static Server() { SqliteNative.Init(); }

        public Server(string dataDir, string user = "sa", string password = "")
        {
            DataDir = Path.GetFullPath(dataDir);
            AdminUser = user; AdminPassword = password;
            Directory.CreateDirectory(DataDir);
            Catalog.InitMaster(this);
        }

        public int Start(int port)
        {
            // Bound to the loopback address only, so no other machine can connect, unlike SQL
            // Server, which can listen on every interface.
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = m_listener.AcceptTcpClient(); } catch { return; }
                    int spid = Interlocked.Increment(ref m_spid);
                    new Thread(() => new Session(this, c, spid).Run()) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return Port;
        }

        public void Stop() { try { m_listener.Stop(); } catch { } }

        static int Main(string[] args)
        {
            int port = 1433; string data = "sqldata", user = "sa", pw = "";
            for (int i = 0; i + 1 < args.Length; i += 2)
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--user": user = args[i + 1]; break;
                    case "--password": pw = args[i + 1]; break;
                    default: Console.Error.WriteLine("usage: SqlServer.exe [--port N] [--data DIR] [--user U] [--password P]"); return 1;
                }
            var s = new Server(data, user, pw);
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + s.Start(port) + ", data in " + s.DataDir);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    /// <summary>T-SQL column/parameter types the stand-in sends.</summary>
    enum TdsType { Int, BigInt, SmallInt, TinyInt, Bit, Float, Real, Decimal, DateTime, NVarChar, VarBinary, Guid }

    class SqlError : Exception
    {
        public readonly int Number; public readonly byte Class;
        public SqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
    }

    /// <summary>Builds the token stream of one response and sends it in packets.</summary>
    class TdsWriter
    {
        readonly MemoryStream m = new MemoryStream();
        readonly BinaryWriter w;
        public bool InProc;          // statements inside a procedure end with DONEINPROC
        public TdsWriter() { w = new BinaryWriter(m, Encoding.Unicode); }
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // Latin1_General CI_AS, sort 52

        void BVar(string s) { s = s ?? ""; w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        void USVar(string s) { s = s ?? ""; w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var b = new TdsWriter(); b.w.Write(type); b.BVar(newValue); b.BVar(oldValue);
            Token(0xE3, b);
        }
        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            var b = new TdsWriter(); b.w.Write(type);
            b.w.Write((byte)newValue.Length); b.w.Write(newValue); b.w.Write((byte)oldValue.Length); b.w.Write(oldValue);
            Token(0xE3, b);
        }
        void Token(byte token, TdsWriter body) { w.Write(token); w.Write((ushort)body.m.Length); w.Write(body.m.ToArray()); }

        public void LoginAck(string progName)
        {
            var b = new TdsWriter(); b.w.Write((byte)1); b.w.Write(new byte[] { 0x74, 0, 0, 4 }); b.BVar(progName);
            b.w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            Token(0xAD, b);
        }

        public void Message(bool error, int number, string text, byte cls, string server, string proc)
        {
            var b = new TdsWriter(); b.w.Write(number); b.w.Write((byte)1); b.w.Write(error ? cls : (byte)0);
            // The state byte and the line number are always 1 here, where SQL Server reports the
            // error's real state and its line in the batch.
            b.USVar(text); b.BVar(server); b.BVar(proc); b.w.Write(1);
            Token(error ? (byte)0xAA : (byte)0xAB, b);
        }

        public void Done(ushort status, ushort curCmd, long count, byte token = 0)
        {
            w.Write(token != 0 ? token : InProc ? (byte)0xFF : (byte)0xFD);
            w.Write(status); w.Write(curCmd); w.Write(count);
        }

        public void ReturnStatus(int value) { w.Write((byte)0x79); w.Write(value); }

        public void ColMetadata(IList<string> names, IList<TdsType> types)
        {
            w.Write((byte)0x81); w.Write((ushort)names.Count);
            for (int i = 0; i < names.Count; i++)
            {
                // Every column is flagged nullable, even one declared NOT NULL, where SQL Server
                // reports each column's own nullability.
                w.Write(0); w.Write((ushort)0x09);       // user type; flags: nullable, updateable unknown
                TypeInfo(types[i]);
                BVar(names[i]);
            }
        }

        public bool LongText, LongBinary;    // set per result set: nvarchar(max) / varbinary(max)

        void TypeInfo(TdsType t)
        {
            switch (t)
            {
                case TdsType.Int: w.Write((byte)0x26); w.Write((byte)4); break;
                case TdsType.BigInt: w.Write((byte)0x26); w.Write((byte)8); break;
                case TdsType.SmallInt: w.Write((byte)0x26); w.Write((byte)2); break;
                case TdsType.TinyInt: w.Write((byte)0x26); w.Write((byte)1); break;
                case TdsType.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
                case TdsType.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                case TdsType.Real: w.Write((byte)0x6D); w.Write((byte)4); break;
                // Every decimal is described with precision 38. It uses the one DecimalScale the
                // writer holds at that moment, where SQL Server sends each column's declared
                // precision and scale.
                case TdsType.Decimal: w.Write((byte)0x6A); w.Write((byte)17); w.Write((byte)38); w.Write((byte)DecimalScale); break;
                case TdsType.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                case TdsType.Guid: w.Write((byte)0x24); w.Write((byte)16); break;
                // Text columns are declared as 8000 bytes or max, never with the column's own
                // length as SQL Server does.
                case TdsType.NVarChar: w.Write((byte)0xE7); w.Write(LongText ? (ushort)0xFFFF : (ushort)8000); w.Write(Collation); break;
                case TdsType.VarBinary: w.Write((byte)0xA5); w.Write(LongBinary ? (ushort)0xFFFF : (ushort)8000); break;
            }
        }
        public int DecimalScale = 4;

        public void Row(IList<object> values, IList<TdsType> types)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < values.Count; i++) Value(values[i], types[i]);
        }

        public void ReturnValue(int ordinal, string name, object value, TdsType t)
        {
            LongText = value is string s && s.Length > 4000; LongBinary = value is byte[] bb && bb.Length > 8000;
            if (t == TdsType.Decimal) DecimalScale = value is decimal d ? Math.Min(Values.Scale(d), 38) : 0;
            w.Write((byte)0xAC); w.Write((ushort)ordinal); BVar(name); w.Write((byte)1); w.Write(0); w.Write((ushort)0x09);
            TypeInfo(t); Value(value, t);
        }

        void Value(object v, TdsType t)
        {
            bool isNull = v == null || v is DBNull;
            switch (t)
            {
                case TdsType.Int: case TdsType.BigInt: case TdsType.SmallInt: case TdsType.TinyInt:
                    if (isNull) { w.Write((byte)0); break; }
                    long l = Convert.ToInt64(v);
                    if (t == TdsType.Int) { w.Write((byte)4); w.Write((int)l); }
                    else if (t == TdsType.BigInt) { w.Write((byte)8); w.Write(l); }
                    else if (t == TdsType.SmallInt) { w.Write((byte)2); w.Write((short)l); }
                    else { w.Write((byte)1); w.Write((byte)l); }
                    break;
                case TdsType.Bit: if (isNull) w.Write((byte)0); else { w.Write((byte)1); w.Write(Values.ToBool(v) ? (byte)1 : (byte)0); } break;
                case TdsType.Float: if (isNull) w.Write((byte)0); else { w.Write((byte)8); w.Write(Convert.ToDouble(v)); } break;
                case TdsType.Real: if (isNull) w.Write((byte)0); else { w.Write((byte)4); w.Write(Convert.ToSingle(v)); } break;
                case TdsType.Decimal:
                    if (isNull) { w.Write((byte)0); break; }
                    decimal d = Math.Round(Values.ToDecimal(v), DecimalScale);
                    decimal scaled = Math.Truncate(d * (decimal)Math.Pow(10, DecimalScale));
                    int[] bits = decimal.GetBits(scaled);
                    w.Write((byte)17); w.Write(scaled < 0 ? (byte)0 : (byte)1);
                    w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                    break;
                case TdsType.DateTime:
                    if (isNull) { w.Write((byte)0); break; }
                    DateTime dt = Values.ToDate(v);
                    int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                    long ticks = (long)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3);
                    if (ticks >= 300L * 86400) { days++; ticks = 0; }
                    w.Write((byte)8); w.Write(days); w.Write((uint)ticks);
                    break;
                case TdsType.Guid: if (isNull) w.Write((byte)0); else { w.Write((byte)16); w.Write(Values.ToGuid(v).ToByteArray()); } break;
                case TdsType.NVarChar:
                    if (LongText) { Plp(isNull ? null : Encoding.Unicode.GetBytes(Values.ToText(v))); break; }
                    if (isNull) { w.Write((ushort)0xFFFF); break; }
                    byte[] sb = Encoding.Unicode.GetBytes(Values.ToText(v)); w.Write((ushort)sb.Length); w.Write(sb);
                    break;
                case TdsType.VarBinary:
                    if (LongBinary) { Plp(isNull ? null : Values.ToBytes(v)); break; }
                    if (isNull) { w.Write((ushort)0xFFFF); break; }
                    byte[] bb = Values.ToBytes(v); w.Write((ushort)bb.Length); w.Write(bb);
                    break;
            }
        }

        void Plp(byte[] b)
        {
            if (b == null) { w.Write(ulong.MaxValue); return; }
            w.Write((ulong)b.Length);
            for (int o = 0; o < b.Length; o += 8000) { int n = Math.Min(8000, b.Length - o); w.Write(n); w.Write(b, o, n); }
            w.Write(0);
        }

        public void Send(Stream s, int packetSize, int spid)
        {
            byte[] data = m.ToArray(); int max = packetSize - 8; int off = 0; byte id = 1;
            if (data.Length == 0) return;
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                var h = new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), (byte)(spid >> 8), (byte)spid, id++, 0 };
                s.Write(h, 0, 8); s.Write(data, off, n); off += n;
            } while (off < data.Length);
            s.Flush();
            m.SetLength(0);
        }
    }

    /// <summary>One client connection: pre-login, login, then SQL batches, RPCs and transaction requests.</summary>
    class Session
    {
        readonly Server m_server; readonly TcpClient m_client; readonly int m_spid;
        Stream m_stream; int m_packetSize = 4096;
        internal TSqlEngine Engine;
        string m_loginDb;

        public Session(Server server, TcpClient client, int spid) { m_server = server; m_client = client; m_spid = spid; }

        byte[] ReadMessage(out byte type, out byte status)
        {
            var msg = new MemoryStream(); type = 0; status = 0; byte[] h = new byte[8];
            while (true)
            {
                if (!ReadFull(h, 8)) return null;
                type = h[0]; status = h[1];
                int len = (h[2] << 8) | h[3];
                var body = new byte[len - 8];
                if (!ReadFull(body, body.Length)) return null;
                msg.Write(body, 0, body.Length);
                if ((status & 1) != 0) return msg.ToArray();
            }
        }

        bool ReadFull(byte[] b, int n)
        {
            int o = 0;
            while (o < n) { int r = m_stream.Read(b, o, n - o); if (r <= 0) return false; o += r; }
            return true;
        }

        public void Run()
        {
            try
            {
                m_client.NoDelay = true;
                m_stream = m_client.GetStream();
                while (true)
                {
                    byte[] msg = ReadMessage(out byte type, out byte status);
                    if (msg == null) break;
                    var w = new TdsWriter();
                    if (type == 0x12) PreLogin(w);
                    else if (type == 0x10) { if (!Login(msg, w)) { w.Send(m_stream, m_packetSize, m_spid); break; } }
                    else
                    {
                        if ((status & 0x18) != 0) Engine.Reset(m_loginDb);   // pooled connection reset
                        if (type == 0x01) Engine.RunBatch(Encoding.Unicode.GetString(msg, SkipHeaders(msg), msg.Length - SkipHeaders(msg)), null, w);
                        else if (type == 0x03) Rpc(msg, w);
                        else if (type == 0x0E) Transaction(msg, w);
                        else if (type == 0x06) w.Done(0x20, 0, 0);
                        else w.Done(0, 0, 0);
                    }
                    w.Send(m_stream, m_packetSize, m_spid);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("session " + m_spid + ": " + e); }
            finally { Engine?.Dispose(); m_client.Close(); }
        }

        static int SkipHeaders(byte[] msg) => msg.Length >= 4 ? BitConverter.ToInt32(msg, 0) : 0;

        void PreLogin(TdsWriter w)
        {
            // options: VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS; then the data
            var opts = new List<byte[]> { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            var ms = new MemoryStream(); int off = opts.Count * 5 + 1;
            for (int i = 0; i < opts.Count; i++)
            {
                ms.WriteByte((byte)i); ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off);
                ms.WriteByte((byte)(opts[i].Length >> 8)); ms.WriteByte((byte)opts[i].Length); off += opts[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (var o in opts) ms.Write(o, 0, o.Length);
            byte[] b = ms.ToArray();
            var h = new byte[] { 0x04, 1, (byte)((b.Length + 8) >> 8), (byte)(b.Length + 8), 0, 0, 1, 0 };
            m_stream.Write(h, 0, 8); m_stream.Write(b, 0, b.Length);
        }

        static string LoginString(byte[] m, int at)
        {
            int off = BitConverter.ToUInt16(m, at), len = BitConverter.ToUInt16(m, at + 2);
            return Encoding.Unicode.GetString(m, off, len * 2);
        }

        bool Login(byte[] m, TdsWriter w)
        {
            int packetSize = BitConverter.ToInt32(m, 8);
            string user = LoginString(m, 40), db = LoginString(m, 68);
            int pOff = BitConverter.ToUInt16(m, 44), pLen = BitConverter.ToUInt16(m, 46);
            var pw = new byte[pLen * 2];
            for (int i = 0; i < pw.Length; i++) { byte b = (byte)(m[pOff + i] ^ 0xA5); pw[i] = (byte)((b << 4) | (b >> 4)); }
            bool integrated = (m[25] & 0x80) != 0;
            try
            {
                // Integrated security takes the admin login at once, with no SSPI exchange and no
                // check of who the client is, unlike SQL Server.
                if (integrated) user = m_server.AdminUser;
                else Catalog.CheckLogin(m_server, user, Encoding.Unicode.GetString(pw));
                if (string.IsNullOrEmpty(db)) db = "master";
                Engine = new TSqlEngine(m_server, user, m_spid);
                try { Engine.Use(db, null); }
                catch (SqlError) { throw new SqlError(4060, "Cannot open database \"" + db + "\" requested by the login. The login failed.", 11); }
                m_loginDb = Engine.Database;
            }
            catch (SqlError e)
            {
                w.Message(true, e.Number, e.Message, e.Class, Environment.MachineName, "");
                if (e.Number == 4060) w.Message(true, 18456, "Login failed for user '" + user + "'.", 14, Environment.MachineName, "");
                w.Done(0x02, 0, 0);
                return false;
            }
            if (packetSize >= 512 && packetSize <= 32767) m_packetSize = packetSize;
            w.EnvChange(1, Engine.Database, "master");
            w.EnvChangeBytes(7, TdsWriter.Collation, new byte[0]);
            w.EnvChange(2, "us_english", "");
            w.LoginAck("Microsoft SQL Server");
            w.EnvChange(4, m_packetSize.ToString(), m_packetSize.ToString());
            w.Done(0, 0, 0);
            return true;
        }

        void Transaction(byte[] m, TdsWriter w)
        {
            int p = SkipHeaders(m);
            int req = BitConverter.ToUInt16(m, p);
            try
            {
                if (req == 5) Engine.Tran("BEGIN", w);
                else if (req == 7) Engine.Tran("COMMIT", w);
                else if (req == 8) Engine.Tran("ROLLBACK", w);
                // Only begin, commit and rollback requests reach the engine. Any other
                // transaction-manager request, such as save transaction or a
                // distributed-transaction request, still gets a plain DONE with no error, where
                // SQL Server would act on it.
                w.Done(0, 0, 0);
            }
            catch (SqlError e) { w.Message(true, e.Number, e.Message, e.Class, Environment.MachineName, ""); w.Done(0x02, 0, 0); }
        }

        void Rpc(byte[] m, TdsWriter w)
        {
            var r = new BinaryReader(new MemoryStream(m), Encoding.Unicode);
            r.BaseStream.Position = SkipHeaders(m);
            while (r.BaseStream.Position < m.Length)
            {
                string name;
                ushort nameLen = r.ReadUInt16();
                if (nameLen == 0xFFFF)
                {
                    int id = r.ReadUInt16();
                    // Only the well-known procedure ids 10 to 13 get their names. Any other id is
                    // passed on as "proc#" plus the number.
                    name = id == 10 ? "sp_executesql" : id == 13 ? "sp_prepexec" : id == 12 ? "sp_execute" : id == 11 ? "sp_prepare" : "proc#" + id;
                }
                else name = Encoding.Unicode.GetString(r.ReadBytes(nameLen * 2));
                r.ReadUInt16();   // option flags
                var args = new List<RpcParam>();
                while (r.BaseStream.Position < m.Length)
                {
                    byte peek = m[r.BaseStream.Position];
                    if (peek == 0x80 || peek == 0xFF || peek == 0xFE) { r.ReadByte(); break; }
                    var a = new RpcParam { Ordinal = args.Count };
                    int nl = r.ReadByte(); a.Name = Encoding.Unicode.GetString(r.ReadBytes(nl * 2));
                    a.Output = (r.ReadByte() & 1) != 0;
                    a.Value = ReadTypedValue(r, out a.Type);
                    args.Add(a);
                }
                Engine.RunRpc(name, args, w);
            }
        }

        static object ReadTypedValue(BinaryReader r, out TdsType t)
        {
            byte type = r.ReadByte();
            t = TdsType.NVarChar;
            switch (type)
            {
                case 0x30: t = TdsType.TinyInt; return (long)r.ReadByte();
                case 0x34: t = TdsType.SmallInt; return (long)r.ReadInt16();
                case 0x38: t = TdsType.Int; return (long)r.ReadInt32();
                case 0x7F: t = TdsType.BigInt; return r.ReadInt64();
                case 0x32: t = TdsType.Bit; return r.ReadByte() != 0;
                case 0x3E: t = TdsType.Float; return r.ReadDouble();
                case 0x3B: t = TdsType.Real; return (double)r.ReadSingle();
                case 0x3D: t = TdsType.DateTime; return DateTimeValue(r, 8);
                case 0x3A: t = TdsType.DateTime; return DateTimeValue(r, 4);
                case 0x3C: t = TdsType.Decimal; return MoneyValue(r, 8);
                case 0x7A: t = TdsType.Decimal; return MoneyValue(r, 4);
                case 0x26:
                {
                    int max = r.ReadByte(); int len = r.ReadByte();
                    t = max == 8 ? TdsType.BigInt : max == 2 ? TdsType.SmallInt : max == 1 ? TdsType.TinyInt : TdsType.Int;
                    if (len == 0) return null;
                    return len == 1 ? r.ReadByte() : len == 2 ? r.ReadInt16() : len == 4 ? r.ReadInt32() : r.ReadInt64();
                }
                case 0x68: { r.ReadByte(); t = TdsType.Bit; int len = r.ReadByte(); return len == 0 ? null : (object)(r.ReadByte() != 0); }
                case 0x6D: { r.ReadByte(); t = TdsType.Float; int len = r.ReadByte(); return len == 0 ? null : len == 4 ? (double)r.ReadSingle() : (object)r.ReadDouble(); }
                case 0x6E: { r.ReadByte(); t = TdsType.Decimal; int len = r.ReadByte(); return len == 0 ? null : MoneyValue(r, len); }
                case 0x6F: { r.ReadByte(); t = TdsType.DateTime; int len = r.ReadByte(); return len == 0 ? null : DateTimeValue(r, len); }
                case 0x6A: case 0x6C: case 0x37: case 0x3F:
                {
                    r.ReadByte(); r.ReadByte(); int scale = r.ReadByte(); t = TdsType.Decimal;
                    int len = r.ReadByte(); if (len == 0) return null;
                    bool pos = r.ReadByte() == 1; var mag = new int[4];
                    for (int i = 0; i < (len - 1) / 4; i++) mag[i] = r.ReadInt32();
                    return new decimal(mag[0], mag[1], mag[2], !pos, (byte)scale);
                }
                case 0x24: { r.ReadByte(); t = TdsType.Guid; int len = r.ReadByte(); return len == 0 ? null : (object)new Guid(r.ReadBytes(16)); }
                case 0x28: { t = TdsType.DateTime; int len = r.ReadByte(); return len == 0 ? null : (object)DateValue(r); }
                case 0x29: case 0x2A: case 0x2B:
                {
                    int scale = r.ReadByte(); int len = r.ReadByte(); t = type == 0x29 ? TdsType.NVarChar : TdsType.DateTime;
                    if (len == 0) return null;
                    int tlen = type == 0x2B ? len - 5 : type == 0x2A ? len - 3 : len;
                    var tb = new byte[8]; Array.Copy(r.ReadBytes(tlen), tb, tlen);
                    var time = new TimeSpan(BitConverter.ToInt64(tb, 0) * (long)Math.Pow(10, 7 - scale));
                    if (type == 0x29) return time.ToString();
                    DateTime dt = DateValue(r).Add(time);
                    if (type == 0x2B) r.ReadInt16();
                    return dt;
                }
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
                {
                    int max = r.ReadUInt16(); bool text = type != 0xA5 && type != 0xAD;
                    if (text) r.ReadBytes(5);
                    t = text ? TdsType.NVarChar : TdsType.VarBinary;
                    byte[] data;
                    if (max == 0xFFFF) data = ReadPlp(r);
                    else { int len = r.ReadUInt16(); data = len == 0xFFFF ? null : r.ReadBytes(len); }
                    if (data == null) return null;
                    if (!text) return data;
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(1252).GetString(data);
                }
                case 0x63: case 0x23: case 0x22:
                {
                    r.ReadInt32(); if (type != 0x22) r.ReadBytes(5);
                    t = type == 0x22 ? TdsType.VarBinary : TdsType.NVarChar;
                    int len = r.ReadInt32(); if (len == -1) return null;
                    byte[] data = r.ReadBytes(len);
                    return type == 0x22 ? (object)data : type == 0x63 ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(1252).GetString(data);
                }
                case 0xF1: { if (r.ReadByte() != 0) throw new SqlError(8000, "XML schema collections are not supported."); var d = ReadPlp(r); return d == null ? null : Encoding.Unicode.GetString(d); }
                // Parameter types with no case above, such as sql_variant or table-valued
                // parameters, are refused with error 8016, although SQL Server accepts them.
                default: throw new SqlError(8016, "The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x" + type.ToString("X2") + " is not supported.");
            }
        }

        static byte[] ReadPlp(BinaryReader r)
        {
            ulong total = r.ReadUInt64(); if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true) { int n = r.ReadInt32(); if (n == 0) break; ms.Write(r.ReadBytes(n), 0, n); }
            return ms.ToArray();
        }
        static DateTime DateTimeValue(BinaryReader r, int len)
        {
            if (len == 4) { int d = r.ReadUInt16(), min = r.ReadUInt16(); return new DateTime(1900, 1, 1).AddDays(d).AddMinutes(min); }
            int days = r.ReadInt32(); uint ticks = r.ReadUInt32();
            return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3));
        }
        static DateTime DateValue(BinaryReader r) { var b = r.ReadBytes(3); return new DateTime(1, 1, 1).AddDays(b[0] | (b[1] << 8) | (b[2] << 16)); }
        static decimal MoneyValue(BinaryReader r, int len)
        {
            long v = len == 4 ? r.ReadInt32() : ((long)r.ReadInt32() << 32) | r.ReadUInt32();
            return v / 10000m;
        }
    }

    class RpcParam { public int Ordinal; public string Name; public bool Output; public object Value; public TdsType Type; }
}
