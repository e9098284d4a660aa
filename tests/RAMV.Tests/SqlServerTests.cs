/*
 * Checks SqlClient against a SqlServerStandIn.Server that each test instance starts and stops,
 * covering typed parameters, stored procedures with default, output and return values, error
 * numbers, and backup and restore. xunit builds a new class instance for every test, so the
 * constructor starts a server in a fresh folder and creates RPS, and Dispose stops it and deletes
 * that folder. Pooling=false means closing a SqlConnection really closes its session, so none is
 * still open when the server stops.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Xunit;

namespace RAMV.Tests
{
    // The program's database through Mono's own SqlClient against the SQL Server stand-in (stubs/SqlServer).
    // TODO when the shared components land: open it through CGlobalSettings.GetServerDBConnectString() too.
    public class SqlServerTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "sqlsrv-" + Guid.NewGuid().ToString("N"));
        readonly SqlServerStandIn.Server m_server;
        readonly string m_master;

        public SqlServerTests()
        {
            m_server = new SqlServerStandIn.Server(m_dir, "sa", "secret");
            // Start(0) returns the port the server listens on, which goes into the "host,port"
            // data source.
            m_master = "Data Source=127.0.0.1," + m_server.Start(0) + ";User ID=sa;Password=secret;Connection Timeout=10;Pooling=false";
            Run(m_master, "CREATE DATABASE [RPS]");
        }

        public void Dispose() { m_server.Stop(); Directory.Delete(m_dir, true); }

        /// <summary>
        /// Same login against the RPS database instead of master.
        /// </summary>
        string Db => m_master + ";Initial Catalog=RPS";

        /// <summary>
        /// Opens its own connection for each call; statements are not shared across calls or
        /// wrapped in a transaction.
        /// </summary>
        static void Run(string cs, string sql)
        {
            using (var c = new SqlConnection(cs)) { c.Open(); new SqlCommand(sql, c).ExecuteNonQuery(); }
        }

        [Fact]
        public void ParameterizedInsertReadsBackEachType()
        {
            // Column types cover ntext, image, bit, bigint, float and a nullable int, so each
            // parameter type is checked against its storage.
            Run(Db, "CREATE TABLE [dbo].[Panel]([ID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY, [GUID] [uniqueidentifier] NOT NULL, [Name] [nvarchar](50) NULL, " +
                    "[Memo] [ntext] NULL, [Enabled] [bit] NULL, [Created] [datetime] NULL, [Size] [bigint] NULL, [Ratio] [float] NULL, [PIFData] [image] NULL, [Missing] [int] NULL)");
            var guid = Guid.NewGuid(); var when = new DateTime(2024, 2, 29, 13, 45, 10);
            using (var c = new SqlConnection(Db))
            {
                c.Open();
                // SCOPE_IDENTITY returns a decimal, hence the Convert.ToInt32. The first row of a
                // new IDENTITY(1,1) column gets 1.
                var ins = new SqlCommand("INSERT INTO Panel (GUID, Name, Memo, Enabled, Created, Size, Ratio, PIFData, Missing) VALUES (@g, @n, @m, @e, @d, @s, @r, @p, @x); SELECT SCOPE_IDENTITY()", c);
                ins.Parameters.Add("@g", SqlDbType.UniqueIdentifier).Value = guid;
                // The quotes check that parameter values are sent apart from the SQL text, not
                // spliced into it.
                ins.Parameters.Add("@n", SqlDbType.NVarChar, 50).Value = "Bank 'North'";
                // 5000 characters exceed nvarchar's 4000 limit, which the ntext column holds.
                ins.Parameters.Add("@m", SqlDbType.NText).Value = new string('x', 5000);
                ins.Parameters.Add("@e", SqlDbType.Bit).Value = true;
                ins.Parameters.Add("@d", SqlDbType.DateTime).Value = when;
                ins.Parameters.Add("@s", SqlDbType.BigInt).Value = 5000000000L;
                ins.Parameters.Add("@r", SqlDbType.Float).Value = 0.25;
                // Size -1 means varbinary(max), sent into the image column.
                ins.Parameters.Add("@p", SqlDbType.VarBinary, -1).Value = new byte[] { 1, 2, 3 };
                // DBNull.Value sends SQL NULL, which IsDBNull(9) confirms on read.
                ins.Parameters.Add("@x", SqlDbType.Int).Value = DBNull.Value;
                Assert.Equal(1, Convert.ToInt32(ins.ExecuteScalar()));

                var sel = new SqlCommand("SELECT TOP 1 ID, GUID, Name, Memo, Enabled, Created, Size, Ratio, PIFData, Missing FROM [dbo].[Panel] WHERE GUID = @g", c);
                sel.Parameters.AddWithValue("@g", guid);
                using (var r = sel.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal(1, r.GetInt32(0));
                    Assert.Equal(guid, r.GetGuid(1));
                    Assert.Equal("Bank 'North'", r.GetString(2));
                    Assert.Equal(5000, r.GetString(3).Length);
                    Assert.True(r.GetBoolean(4));
                    // Exact equality holds because whole seconds are unaffected by datetime's
                    // rounding to 1/300 second.
                    Assert.Equal(when, r.GetDateTime(5));
                    Assert.Equal(5000000000L, r.GetInt64(6));
                    Assert.Equal(0.25, r.GetDouble(7));
                    Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])r[8]);
                    Assert.True(r.IsDBNull(9));
                }
            }
        }

        [Fact]
        public void StoredProcedureRunsWithParametersAndOutput()
        {
            Run(Db, "CREATE TABLE Operator (GUID uniqueidentifier PRIMARY KEY, UserName nvarchar(50), AuthorityLevel int)");
            // @AuthorityLevel defaults to 1 and is never passed, so the stored row gets 1.
            Run(Db, @"CREATE PROCEDURE [dbo].[NET_InsertOperator] @GUID uniqueidentifier, @UserName nvarchar(50), @AuthorityLevel int = 1, @Count int OUTPUT
                      AS BEGIN
                        SET NOCOUNT ON
                        IF EXISTS (SELECT 1 FROM Operator WHERE UserName = @UserName) RETURN 1
                        INSERT INTO Operator (GUID, UserName, AuthorityLevel) VALUES (@GUID, @UserName, @AuthorityLevel)
                        SELECT @Count = COUNT(*) FROM Operator
                        RETURN 0
                      END");
            using (var c = new SqlConnection(Db))
            {
                c.Open();
                var cmd = new SqlCommand("NET_InsertOperator", c) { CommandType = CommandType.StoredProcedure };
                cmd.Parameters.AddWithValue("@GUID", Guid.NewGuid());
                cmd.Parameters.AddWithValue("@UserName", "admin");
                cmd.Parameters.Add("@Count", SqlDbType.Int).Direction = ParameterDirection.Output;
                // A ReturnValue parameter receives the procedure's RETURN value; its name is
                // arbitrary.
                cmd.Parameters.Add("@ret", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();
                Assert.Equal(1, cmd.Parameters["@Count"].Value);
                Assert.Equal(0, cmd.Parameters["@ret"].Value);
                cmd.ExecuteNonQuery();   // same name again: the procedure's IF EXISTS returns 1
                Assert.Equal(1, cmd.Parameters["@ret"].Value);
                // Only one row exists after the duplicate is refused, so the scalar is that row's
                // level.
                Assert.Equal(1, new SqlCommand("SELECT AuthorityLevel FROM Operator", c).ExecuteScalar());
            }
        }

        [Fact]
        public void FailingStatementRaisesSqlException()
        {
            using (var c = new SqlConnection(Db))
            {
                c.Open();
                var e = Assert.Throws<SqlException>(() => new SqlCommand("SELECT * FROM NoSuchTable", c).ExecuteReader());
                // 208 is SQL Server's "invalid object name" error.
                Assert.Equal(208, e.Number);
                Assert.Contains("NoSuchTable", e.Message);
            }
            // Changing the password text in the master string produces a failed login, error
            // 18456.
            var login = Assert.Throws<SqlException>(() => Run(m_master.Replace("secret", "wrong"), "SELECT 1"));
            Assert.Equal(18456, login.Number);
        }

        [Fact]
        public void BackupAndRestoreCopyTheDatabase()
        {
            Run(Db, "CREATE TABLE T (V int); INSERT INTO T VALUES (7)");
            // WITH INIT overwrites any earlier backup set in the file, and the path is resolved by
            // the server. The restore's WITH REPLACE overwrites the existing RPS, bringing back
            // the deleted row.
            Run(m_master, @"BACKUP DATABASE [RPS] TO DISK = N'C:\Backup\RPS.bak' WITH INIT");
            Run(Db, "DELETE FROM T");
            Run(m_master, @"RESTORE DATABASE [RPS] FROM DISK = N'C:\Backup\RPS.bak' WITH REPLACE");
            using (var c = new SqlConnection(Db)) { c.Open(); Assert.Equal(7, new SqlCommand("SELECT V FROM T", c).ExecuteScalar()); }
        }
    }
}
