// SQLite loader shared by the stand-ins (stub support, see the recipe at the top of SqlServer.cs): the SQL Server
// stand-in compiles it here, the OleDb stand-in (stubs/OleDb, compiled into the program) links this same file.
using System;
using System.IO;

namespace SqlServerStandIn
{
    /// <summary>Loads libe_sqlite3.so from beside this assembly (see the recipe at the top).</summary>
    sealed class SqliteNative : SQLitePCL.IGetFunctionPointer
    {
        [System.Runtime.InteropServices.DllImport("libdl.so.2")] static extern IntPtr dlopen(string file, int mode);
        [System.Runtime.InteropServices.DllImport("libdl.so.2")] static extern IntPtr dlsym(IntPtr handle, string name);
        readonly IntPtr m_lib;
        SqliteNative(IntPtr lib) { m_lib = lib; }
        public IntPtr GetFunctionPointer(string name) => dlsym(m_lib, name);

        public static void Init()
        {
            var asm = typeof(SqliteNative).Assembly;
            foreach (var dir in new[] { Path.GetDirectoryName(asm.Location), Path.GetDirectoryName(new Uri(asm.CodeBase).LocalPath), AppDomain.CurrentDomain.BaseDirectory })
            {
                string file = Path.Combine(dir, "libe_sqlite3.so");
                IntPtr h = File.Exists(file) ? dlopen(file, 2) : IntPtr.Zero;   // RTLD_NOW
                if (h == IntPtr.Zero) continue;
                SQLitePCL.SQLite3Provider_dynamic_cdecl.Setup("e_sqlite3", new SqliteNative(h));
                SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_dynamic_cdecl());
                return;
            }
            throw new DllNotFoundException("libe_sqlite3.so is not beside " + asm.Location);
        }
    }
}
