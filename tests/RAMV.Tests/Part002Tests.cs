using System;
using System.Collections;
using System.Data;
using System.IO;
using Microsoft.Data.Sqlite;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using Xunit;

namespace RAMV.Tests
{
    // The settings under HKLM point the program at this test's server and database folder, so these run alone.
    [CollectionDefinition("Part002", DisableParallelization = true)]
    public class Part002Collection { }

    // CDatabaseManager opened the way the program opens it: the SQL Server stand-in found through CGlobalSettings'
    // connection string, the local and audit-log databases through the OleDb stand-in in the database folder.
    [Collection("Part002")]
    public class Part002Tests : IDisposable
    {
        readonly TestDatabase m_database = new TestDatabase();
        readonly CDatabaseManager m_db;

        public Part002Tests()
        {
            m_db = m_database.Use();
        }

        public void Dispose() { m_database.Dispose(); }

        static ArrayList Keys(params object[] keys) { return new ArrayList(keys); }

        // A B83 account reached over the network, stored through InsertRecord.
        CAccountData InsertAccount(string sName)
        {
            CAccountData acct = CAccountData.Create();
            acct.GUID = CUtility.GetGUID();
            acct.Name = sName;
            acct.Category = "U";
            acct.PanelType = 83;
            acct.PifDataFile = "b83.dat";
            acct.AccountID = "1234";
            acct.TempPassCode = "10.0.0.5, 7700";
            m_db.InsertRecord(DataType.Account, acct);
            return acct;
        }

        [Fact]
        public void OperatorAndAccountGoInChangeAndGo()
        {
            COperatorData op = COperatorData.Create();
            op.GUID = CUtility.GetGUID();
            op.UserName = "ann";
            op.Name = "Ann";
            op.Password = "pw";
            op.AuthorityLevel = 3;
            m_db.InsertRecord(DataType.Operator, op);
            Assert.Equal("Ann", ((COperatorData)m_db.GetRecord(DataType.Operator, op.GUID)).Name);
            Assert.Single(m_db.GetDataTable(TableType.Operator).Select("KeyValue = '" + op.GUID + "'"));
            op.Name = "Ann B";
            m_db.SetRecord(DataType.Operator, op);
            Assert.Equal("Ann B", ((COperatorData)m_db.GetRecord(DataType.Operator, op.GUID)).Name);
            m_db.DeleteRecord(DataType.Operator, Keys(op.GUID));
            Assert.Throws<NoRecordException>(() => m_db.GetRecord(DataType.Operator, op.GUID));

            CAccountData acct = InsertAccount("Shop");
            Assert.Equal("Shop", ((CAccountData)m_db.GetRecord(DataType.Account, acct.GUID)).Name);
            Assert.Single(m_db.GetDataTable(TableType.PanelAccountAll).Select("GUID = '" + acct.GUID + "'"));
            acct.Name = "Shop 2";
            m_db.SetRecord(DataType.Account, acct);
            Assert.Equal("Shop 2", ((CAccountData)m_db.GetRecord(DataType.Account, acct.GUID)).Name);
            m_db.DeleteRecord(DataType.Account, Keys(acct.GUID));
            Assert.Empty(m_db.GetDataTable(TableType.PanelAccountAll).Rows);
        }

        // The account list deletes all its selected accounts at once: eight keys run past 255 characters.
        [Fact]
        public void EightAccountsAreDeletedAtOnce()
        {
            ArrayList keys = new ArrayList();
            for (int i = 0; i < 8; i++)
                keys.Add(InsertAccount("Shop " + i).GUID);
            m_db.DeleteRecord(DataType.Account, keys);
            Assert.Empty(m_db.GetDataTable(TableType.PanelAccountAll).Rows);
        }

        [Fact]
        public void AuditLogRecordIsWrittenToTheAuditLogDatabase()
        {
            CAuditLogData log = CAuditLogData.Create();
            log.Severity = (int)CAuditLogData.SEVERITY_TYPE.SEV_ERROR;
            log.UserName = "ann";
            log.UserDescription = "Database change failed.";
            log.ApplicationName = "RPS";
            log.Version = "6.14.001";
            m_db.InsertRecord(DataType.AuditLog, log);

            // The OleDb stand-in the audit log was written through has set up SQLite for the process.
            using (var c = new SqliteConnection("Data Source=" + Path.Combine(m_database.Dir, "db", "RPSAuditLog.sqlite")))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = "SELECT UserName || '|' || UserDescription || '|' || Severity FROM tblLog";
                Assert.Equal("ann|Database change failed.|1", cmd.ExecuteScalar());
            }
        }
    }
}
